/*
 * A user control with two list boxes, free options and used options, for one record. It reads all
 * options from one data source and the record's links from either a named data source or an object
 * set directly; two hidden data-bound holder controls collect those rows, and the first option
 * object then splits the options into the two lists. Binding runs on the first load and again
 * whenever AssignedValsDataSource is assigned; on postback the list boxes keep their items, which
 * the page reads back through AvailItems and UsedItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;
using LBInGrid;

namespace LBInGrid
{   // the control looks like this
    // <SELECT BOX 1 AVAL>  [<-][->] <SELECT BOX 2 USED>

    public partial class UCOptionSelector : System.Web.UI.UserControl
    {
        private bool m_bShowOnlyUsed;
        private IDNamePairHolder m_dHolderAvaliVals;
        private MasterDetailHolder m_dHolderAssignedVals;
        private string m_strAvailDSID, m_strAssignedDSID;
        private Object m_oAssignedValsDataSource;

        public bool ShowOnlyUsed
        {
            get
            {
                return m_bShowOnlyUsed;
            }

            set
            {
                m_bShowOnlyUsed = value;
            }
        }

        public string AvailValsDataSourceID // what are the possible options
        {
            get
            {
                return m_strAvailDSID;
            }

            set
            {
                m_strAvailDSID = value;
                
            }
        }

        public string AssignedValsDataSourceID   // what options are already assigned. no it's a pair of master-detail ids
        {
            get
            {
                return m_strAssignedDSID;
            }

            set
            {
                m_strAssignedDSID = value;
            }
        }

        public object AssignedValsDataSource
        {
            get
            {
                return m_oAssignedValsDataSource;
            }

            set
            {
                m_oAssignedValsDataSource = value;
                // Setting this binds at once, so AvailValsDataSourceID must already be set, or
                // binding returns early and the lists stay empty.
                BindTheData();
            }
        }
        
        public RadListBoxItemCollection AvailItems
        {
             get
             {
                 // Returns an empty collection when the list box is absent, so callers can count
                 // and enumerate without a null check.
                 if (rlbAvail != null)
                     return rlbAvail.Items;
                 else
                     return new RadListBoxItemCollection(this);
             }
        }

        public RadListBoxItemCollection UsedItems
        {
            get
            {
                if (rlbUsed != null)
                    return rlbUsed.Items;
                else
                    return new RadListBoxItemCollection(this);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindTheData();
            }
        }

        private void BindTheData()
        {

            // ShowOnlyUsed hides the free list but it is still bound below.
            if (ShowOnlyUsed)
            {
                rlbAvail.Visible = false;
            }
            // Binding needs the options source plus either a links source ID or a links object;
            // when both are given, the ID is used.
            if (String.IsNullOrEmpty(m_strAvailDSID) || (String.IsNullOrEmpty(m_strAssignedDSID) && m_oAssignedValsDataSource == null))
            {
                return;
            }
            // get the datasources populate the lists
            m_dHolderAvaliVals = new IDNamePairHolder();
            m_dHolderAvaliVals.DataSourceID = m_strAvailDSID;
            m_dHolderAssignedVals = new MasterDetailHolder();
            if (String.IsNullOrEmpty(m_strAssignedDSID))
            {
                m_dHolderAssignedVals.DataSource = m_oAssignedValsDataSource;
            }
            else
            {
                m_dHolderAssignedVals.DataSourceID = m_strAssignedDSID;
            }
            // The holders join the control tree before DataBind so they can resolve their
            // DataSourceID from the page; each binding adds two new holders.
            this.Controls.Add(m_dHolderAvaliVals);
            this.Controls.Add(m_dHolderAssignedVals);

            m_dHolderAvaliVals.DataBind();
            m_dHolderAssignedVals.DataBind();
            
            INameIDPair sampleItem = null;
            // With no options there is no object to call the split methods on, so both list boxes
            // are left unbound.
            if (m_dHolderAvaliVals.TheData.Count == 0)
                return;
            // Any option object would do here, since the split methods use only their arguments.
            sampleItem = m_dHolderAvaliVals.TheData.First();
            rlbAvail.DataSource = sampleItem.GetFreeOptions(m_dHolderAvaliVals.TheData, m_dHolderAssignedVals.TheData);
            rlbUsed.DataSource = sampleItem.GetUsedOptions(m_dHolderAvaliVals.TheData, m_dHolderAssignedVals.TheData);
            rlbAvail.DataBind();
            rlbUsed.DataBind();
        }

        
    }


    // utility classes

    // take items from a source of data that are of type INameIDPair
    internal class IDNamePairHolder : DataBoundControl
    {
        private List<INameIDPair> m_lTheData;
        public List<INameIDPair> TheData
        {
            get
            {
                return m_lTheData;
            }
            set
            {
                m_lTheData = value;
            }
        }

        internal IDNamePairHolder()
        {
            this.EnableViewState = true;
            m_lTheData = new List<INameIDPair>();   
        }

        /// <summary>
        /// Keeps only rows that implement INameIDPair and skips the rest; rows are appended to the
        /// existing list, which is not cleared first.
        /// </summary>
        protected override void PerformDataBinding(System.Collections.IEnumerable data)
        {
            if (data != null)
            {
                System.Collections.IEnumerator xEnum = data.GetEnumerator();
                while (xEnum.MoveNext())
                {
                    INameIDPair dItem = xEnum.Current as INameIDPair;
                    if (dItem != null)
                    {
                        m_lTheData.Add(dItem);
                    }
                }
            }
        }
    }


    class MasterDetailHolder : DataBoundControl
    {
        private List<IIDMasterIDDetailPair> m_lTheData;
        public List<IIDMasterIDDetailPair> TheData
        {
            get
            {
                return m_lTheData;
            }
            set
            {
                m_lTheData = value;
            }
        }

        internal MasterDetailHolder()
        {
            this.EnableViewState = true;
            m_lTheData = new List<IIDMasterIDDetailPair>();
        }

        /// <summary>
        /// Same as the option holder but for link rows; a null data source leaves the list empty.
        /// </summary>
        protected override void PerformDataBinding(System.Collections.IEnumerable data)
        {
            if (data != null)
            {
                System.Collections.IEnumerator xEnum = data.GetEnumerator();
                while (xEnum.MoveNext())
                {
                    IIDMasterIDDetailPair dItem = xEnum.Current as IIDMasterIDDetailPair;
                    if (dItem != null)
                    {
                        m_lTheData.Add(dItem);
                    }
                }
            }
        }
    }
  
}
