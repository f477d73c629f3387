// Stand-in for the commercial Telerik.Web.UI assembly: a data-bound grid that renders a table with
// a header row and one row a data item, edits one row at a time in a form under it, raises
// UpdateCommand from that form's button and sorts by a column's DataField from its header button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void GridCommandEventHandler(object source, GridCommandEventArgs e);

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, CommandEventArgs originalArgs) : base(originalArgs)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public class RadGrid : CompositeDataBoundControl
    {
        private GridTableView m_masterTableView;

        public RadGrid()
        {
            MasterTableView = new GridTableView();
        }

        // The page parser builds the inner <MasterTableView> as a new object and sets it here.
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return m_masterTableView; }
            set { m_masterTableView = value; value.Owner = this; }
        }
        /// <summary>
        /// AutoGenerateColumns, AllowPaging, GridLines, ShowStatusBar, AllowAutomaticUpdates,
        /// AllowAutomaticInserts and AutoGenerateEditColumn are stored but never read in this stub.
        /// AutoGenerateColumns also defaults to false here. The Telerik grid acts on each of them,
        /// and it generates columns by default.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        public bool AllowPaging { get; set; }
        public GridLines GridLines { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool AllowAutomaticUpdates { get; set; }
        public bool AllowAutomaticInserts { get; set; }
        public bool AllowSorting { get; set; }
        public bool AutoGenerateEditColumn { get; set; }

        public event GridCommandEventHandler UpdateCommand;

        internal int EditIndex
        {
            get { return (int?)ViewState["EditIndex"] ?? -1; }
            set { ViewState["EditIndex"] = value; }
        }

        private string SortField
        {
            get { return (string)ViewState["SortField"]; }
        }

        private bool SortDescending
        {
            get { return (bool?)ViewState["SortDescending"] ?? false; }
        }

        public void Rebind()
        {
            RequiresDataBinding = true;
        }

        /// <summary>
        /// This stub renders the grid as a bare table, while the Telerik grid wraps its table in a
        /// div.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Table; }
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            List<GridColumn> columns = MasterTableView.Columns;
            GridItem header = new GridItem { ID = "header" };
            Controls.Add(header);
            for (int i = 0; i < columns.Count; i++)
            {
                TableHeaderCell cell = new TableHeaderCell();
                header.Cells.Add(cell);
                if (AllowSorting && columns[i].DataField != null)
                    cell.Controls.Add(new Button { ID = "btnSort" + i, Text = columns[i].HeaderText, CommandName = "Sort", CommandArgument = columns[i].DataField });
                else
                    cell.Text = columns[i].HeaderText;
            }

            IEnumerable<object> dataItems = dataSource.Cast<object>();
            if (dataBinding && SortField != null)
            {
                Func<object, object> key = dataItem => DataBinder.Eval(dataItem, SortField);
                dataItems = SortDescending ? dataItems.OrderByDescending(key) : dataItems.OrderBy(key);
            }
            int count = 0;
            foreach (object dataItem in dataItems)
            {
                GridDataItem row = new GridDataItem();
                AddItem(row, "row", count, dataItem, dataBinding);
                if (count == EditIndex)
                    AddItem(new GridEditFormItem { ParentItem = row }, "editForm", count, dataItem, dataBinding);
                count++;
            }
            return count;
        }

        private void AddItem(GridEditableItem item, string idPrefix, int index, object dataItem, bool dataBinding)
        {
            item.ID = idPrefix + index;
            item.ItemIndex = index;
            Controls.Add(item);
            foreach (GridColumn column in MasterTableView.Columns)
            {
                TableCell cell = new TableCell();
                item.Cells.Add(cell);
                column.InitializeCell(cell, item);
            }
            if (dataBinding)
            {
                item.DataItem = dataItem;
                foreach (string keyName in MasterTableView.DataKeyNames)
                    item.SetDataKeyValue(keyName, DataBinder.Eval(dataItem, keyName));
                item.DataBind();
            }
        }

        // The rows turn their buttons' commands into GridCommandEventArgs on the way up.
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            // Of the command events, this stub raises only UpdateCommand. The Telerik grid also
            // raises ItemCommand for every command, and EditCommand and SortCommand for those
            // commands.
            GridCommandEventArgs e = args as GridCommandEventArgs;
            if (e == null)
                return false;
            if (e.CommandName == "Edit")
            {
                EditIndex = e.Item.ItemIndex;
            }
            else if (e.CommandName == "Update" && UpdateCommand != null)
            {
                UpdateCommand(this, e);
            }
            else if (e.CommandName == "Sort")
            {
                string field = (string)e.CommandArgument;
                ViewState["SortDescending"] = field == SortField && !SortDescending;
                ViewState["SortField"] = field;
            }
            Rebind();
            return true;
        }
    }

    public class GridTableView
    {
        public GridTableView()
        {
            DataKeyNames = new string[0];
            Columns = new GridColumnCollection();
        }

        internal RadGrid Owner { get; set; }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }
        public bool EnableViewState { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get; private set; }

        public void ClearEditItems()
        {
            Owner.EditIndex = -1;
        }
    }

    public class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        public object DataItem { get; set; }
        public int ItemIndex { get; set; }

        int IDataItemContainer.DataItemIndex
        {
            get { return ItemIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs e = args as CommandEventArgs;
            if (e != null)
                RaiseBubbleEvent(this, new GridCommandEventArgs(this, e));
            return e != null;
        }
    }

    public class GridEditableItem : GridItem
    {
        // Kept in view state, so the key is known on a post-back where the rows were rebuilt
        // without data.
        public object GetDataKeyValue(string keyName)
        {
            return ViewState[keyName];
        }

        internal void SetDataKeyValue(string keyName, object value)
        {
            ViewState[keyName] = value;
        }
    }

    public class GridDataItem : GridEditableItem
    {
    }

    public class GridEditFormItem : GridEditableItem
    {
        public GridItem ParentItem { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }

    [ParseChildren(true)]
    public abstract class GridColumn
    {
        public string DataField { get; set; }
        public string HeaderText { get; set; }
        public string UniqueName { get; set; }

        internal abstract void InitializeCell(TableCell cell, GridEditableItem item);
    }

    public class GridBoundColumn : GridColumn
    {
        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            cell.DataBinding += delegate { cell.Text = HttpUtility.HtmlEncode(DataBinder.Eval(item.DataItem, DataField, "{0}")); };
        }
    }

    public class GridTemplateColumn : GridColumn
    {
        public ITemplate ItemTemplate { get; set; }
        public ITemplate EditItemTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            ITemplate template = item is GridEditFormItem ? EditItemTemplate : ItemTemplate;
            if (template != null)
                template.InstantiateIn(cell);
        }
    }

    public class GridEditCommandColumn : GridColumn
    {
        public string ButtonType { get; set; }
        public string EditText { get; set; }
        public string UpdateText { get; set; }

        internal override void InitializeCell(TableCell cell, GridEditableItem item)
        {
            bool editForm = item is GridEditFormItem;
            cell.Controls.Add(new Button { ID = editForm ? "btnUpdate" : "btnEdit", Text = editForm ? UpdateText : EditText, CommandName = editForm ? "Update" : "Edit" });
        }
    }
}
