/*
 * Links one shipping option to one shipment item by their IDs. The generic pair interface maps
 * onto the same two fields, IDMaster to the item ID and IDDetail to the option ID, so setting
 * either name changes the other.
 */
using System.Web;

namespace LBInGrid
{
    public class ShippingOptions2ShippingItem: IIDMasterIDDetailPair
    {
        private int m_nShippingItemID;
        private int m_nShippingOptionID;

        public int ShippingItemID
        {
            get
            {
                return m_nShippingItemID;
            }

            set
            {
                m_nShippingItemID = value;
            }
        }

        public int ShippingOptionID
        {
            get
            {
                return m_nShippingOptionID;
            }

            set
            {
                m_nShippingOptionID = value;
            }
        }

        public ShippingOptions2ShippingItem()
        {

        }

        /// <summary>
        /// Arguments come option first, then item, the reverse of the master-detail order the
        /// interface uses.
        /// </summary>
        public ShippingOptions2ShippingItem(int nOptionID, int nItemID)
        {
            m_nShippingOptionID = nOptionID;
            m_nShippingItemID = nItemID;
        }

        #region IIDMasterIDDetailPair Members

        public int IDMaster
        {
            get
            {
                return m_nShippingItemID;
            }
            set
            {
                m_nShippingItemID = value;
            }
        }

        /// <summary>
        /// The option splitter matches option IDs against this value.
        /// </summary>
        public int IDDetail
        {
            get
            {
                return m_nShippingOptionID;
            }
            set
            {
                m_nShippingOptionID = value;
            }
        }

        #endregion

    }
}
