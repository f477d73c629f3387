/*
 * Models a shipment item with a name, an ID and a list of links to the shipping options assigned
 * to it. A static counter shared by every instance gives each new item one of three fixed option
 * sets in turn. GetTestItems builds five such items once per session and keeps them in session
 * state, so grid binding and edit handlers work on the same list. RemoveItemFromUsed and
 * AddItemToUsed change the links by option ID, and ResetCounter restarts the rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LBInGrid
{
    public class ShipingItem
    {
        /// <summary>
        /// Rotation position for the option sets; it is static, so it is shared across sessions,
        /// and the shown code reads and writes it only under oOptionSetLock.
        /// </summary>
        static int nOptionSetCnt = 0;
        static readonly object oOptionSetLock = new object();

        private string m_strName;
        private int m_nID;
        private List<ShippingOptions2ShippingItem> m_lSOptions;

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

        public List<ShippingOptions2ShippingItem> SOptions
        {
            get
            {
                return m_lSOptions;
            }

            set
            {
                m_lSOptions = value;
            }
        }

        public ShipingItem()
        {
            m_lSOptions = new List<ShippingOptions2ShippingItem>();
        }

        public ShipingItem(int nID, string strName)
        {
            m_lSOptions = new List<ShippingOptions2ShippingItem>();
            m_nID = nID;
            m_strName = strName;
            
            int nOptionSet;
            lock (oOptionSetLock) // the counter is shared by all sessions' request threads
            {
                nOptionSetCnt++;
                // The counter is incremented before it is read: from 0, the first item gets set 1,
                // the second set 2, and the third wraps 3 to 0 and gets set 0.
                if (nOptionSetCnt == 3) // cycle through three different combinations of shipping options
                {
                    nOptionSetCnt = 0;
                }
                // The value is copied while still inside the lock so that another thread's
                // increment cannot change which set this item receives.
                nOptionSet = nOptionSetCnt;
            }
            if (nOptionSet == 0)
            {
                m_lSOptions.Add(new ShippingOptions2ShippingItem(1, m_nID));
                m_lSOptions.Add(new ShippingOptions2ShippingItem(3, m_nID));
            } else if (nOptionSet == 1)
            {
                m_lSOptions.Add(new ShippingOptions2ShippingItem(2, m_nID));
                m_lSOptions.Add(new ShippingOptions2ShippingItem(3, m_nID));
            } else if (nOptionSet == 2)
            {
                m_lSOptions.Add(new ShippingOptions2ShippingItem(2, m_nID));
                m_lSOptions.Add(new ShippingOptions2ShippingItem(4, m_nID));
                m_lSOptions.Add(new ShippingOptions2ShippingItem(5, m_nID));
            } else
            {

            }
            
        }

        public List<ShipingItem> GetTestItems()
        {
            List<ShipingItem> retval = HttpContext.Current.Session["TestItems"] as List<ShipingItem>;
            // A new list is built only when the session has none; with the counter at 0, items One
            // to Five get sets 1, 2, 0, 1, 2, for example One links options 2 and 3.
            if (retval == null)
            {
                retval = new List<ShipingItem>();
                HttpContext.Current.Session["TestItems"] = retval;
                retval.Add(new ShipingItem(1, "One"));
                retval.Add(new ShipingItem(2, "Two"));
                retval.Add(new ShipingItem(3, "Three"));
                retval.Add(new ShipingItem(4, "Four"));
                retval.Add(new ShipingItem(5, "Five"));
            }
            return retval;
        }

        public void RemoveItemFromUsed(int nID)
        {
            var sOption = from X in this.m_lSOptions where X.ShippingOptionID == nID select X;
            // Only the first matching link is removed, so any duplicates for the same option stay;
            // no match leaves the list unchanged.
            if (sOption.Count() > 0)
            {
                this.m_lSOptions.Remove(sOption.First());
            }
        }

        public void AddItemToUsed(int nID)
        {
            var sOption = from X in this.m_lSOptions where X.ShippingOptionID == nID select X;
            // Adding an option that is already linked does nothing, so posting the same used item
            // again creates no duplicate link.
            if (sOption.Count() == 0)
            {
                this.m_lSOptions.Add(new ShippingOptions2ShippingItem(nID, ID));
            }
        }

        public static void  ResetCounter()
        {
            lock (oOptionSetLock)
            {
                nOptionSetCnt = 0;
            }
        }

    }
}
