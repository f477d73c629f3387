using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

namespace LBInGrid
{
    public partial class _Default : System.Web.UI.Page
    {
         protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnResetData_Click(object sender, EventArgs e)
        {
            // Clearing the session list and the counter makes the next read rebuild the same five
            // items with the same option sets.
            Session["TestItems"] = null;
            ShipingItem.ResetCounter();
            this.rgContent.Rebind();
        }

        protected void rgContent_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditFormItem item = (GridEditFormItem)e.Item;
            // The key is read from the grid row being edited, because the edit form item does not
            // carry the data key itself.
            int nID = (int)(((GridEditableItem)item.ParentItem).GetDataKeyValue("ID"));
            UCOptionSelector ucOS = e.Item.FindControl("ucEditSelector") as UCOptionSelector;
            
            // now find the appropriate class item
            List<ShipingItem> lItems = Session["TestItems"] as List<ShipingItem>;
            // An item that is no longer in the session list, for example after a reset, or a list
            // that is gone with an expired session, is skipped and its changes are dropped.
            ShipingItem xItem = lItems?.Find(p => p.ID == nID);
            if (xItem != null)
            {
                // Removals run before additions, so an option the user moved back ends up assigned
                // exactly once.
                if (ucOS.AvailItems.Count > 0)
                {
                    foreach (RadListBoxItem item2 in ucOS.AvailItems)
                    {
                        int val = Int32.Parse(item2.Value);
                        xItem.RemoveItemFromUsed(val);
                        
                    }
                }
                if (ucOS.UsedItems.Count > 0)
                {
                    foreach (RadListBoxItem item2 in ucOS.UsedItems)
                    {

                        int val = Int32.Parse(item2.Value);
                        xItem.AddItemToUsed(val);
                    }
                }

            }

            // Leaves edit mode after every update, even when no item matched.
            rgContent.MasterTableView.ClearEditItems();

        }

    }
}
