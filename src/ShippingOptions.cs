/*
 * Holds the fixed catalog of five shipping options, built once by the static constructor, and
 * hands out copies of it. It also implements the splitting rule the selector uses: given all
 * options and a set of links, an option counts as used when its ID appears as some link's detail
 * ID, otherwise it is free.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LBInGrid
{
    public class ShippingOptions: INameIDPair
    {
        private static List<ShippingOptions> m_lAvailabelOptions;

        private string m_strName;
        private int m_nID;

        public string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }

        public int ID
        {
            get
            {
                return m_nID;
            }

            set
            {
                m_nID = value;
            }
        }

        static ShippingOptions()
        {
            m_lAvailabelOptions = new List<ShippingOptions>();
            m_lAvailabelOptions.Add(new ShippingOptions(1, "Overnight"));
            m_lAvailabelOptions.Add(new ShippingOptions(2, "Fast Track"));
            m_lAvailabelOptions.Add(new ShippingOptions(3, "Insurance"));
            m_lAvailabelOptions.Add(new ShippingOptions(4, "GPS tracked"));
            m_lAvailabelOptions.Add(new ShippingOptions(5, "Expensive"));
        }

        public ShippingOptions()
        {

        }

        public ShippingOptions(int nID, string strName)
        {
            m_nID = nID;
            m_strName = strName;
        }

        public List<ShippingOptions> GetAvailableOptions()
        {
            // Returns a new list so callers can add or remove entries without touching the shared
            // catalog; the option objects inside are the same instances.
            return new List<ShippingOptions>(m_lAvailabelOptions);
        }

        #region INameIDPair Members

        public List<INameIDPair> GetFreeOptions(List<INameIDPair> lAvail, List<IIDMasterIDDetailPair> lI)
        {
            // The query is deferred and rescanned for each option; for an item linked to options 2
            // and 3, options 1, 4 and 5 come back as free and 2 and 3 as used.
            var lIDS = from A in lI select A.IDDetail;

            var avalInfo = from X in lAvail where !lIDS.Contains(X.ID) select X;
            return avalInfo.ToList();
        }

        public List<INameIDPair> GetUsedOptions(List<INameIDPair> lAvail, List<IIDMasterIDDetailPair> lI)
        {
            var lIDS = from A in lI select A.IDDetail;

            var avalInfo = from X in lAvail where lIDS.Contains(X.ID) select X;
            return avalInfo.ToList();
        }

        #endregion
    }
}
