// Stand-in for the commercial Telerik.Web.UI assembly: a multiple-selection list box whose items
// live in view state and, with AllowTransfer, the -> and <- buttons that move the selected items
// to and from the list box named by TransferToID.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadListBoxItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }

    public class RadListBoxItemCollection : List<RadListBoxItem>
    {
        public RadListBoxItemCollection(Control owner)
        {
        }
    }

    public class RadListBox : CompositeControl, IPostBackDataHandler
    {
        public RadListBox()
        {
            Items = new RadListBoxItemCollection(this);
        }

        public RadListBoxItemCollection Items { get; private set; }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public bool AllowTransfer { get; set; }
        public string TransferToID { get; set; }

        public override void DataBind()
        {
            if (DataSource == null)
                return;
            Items.Clear();
            foreach (object dataItem in (IEnumerable)DataSource)
            {
                Items.Add(new RadListBoxItem
                {
                    Text = DataBinder.Eval(dataItem, DataTextField, "{0}"),
                    Value = DataBinder.Eval(dataItem, DataValueField, "{0}")
                });
            }
        }

        protected override void CreateChildControls()
        {
            if (AllowTransfer)
            {
                Controls.Add(new Button { ID = "btnTransferFrom", Text = "<-" });
                Controls.Add(new Button { ID = "btnTransferTo", Text = "->" });
            }
        }

        // A transfer button's click bubbles up to here.
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            // In this stub a transfer runs on the server at each post-back from a transfer button.
            // The Telerik list box moves items in the browser and posts back for it only when
            // AutoPostBackOnTransfer is set.
            RadListBox other = (RadListBox)NamingContainer.FindControl(TransferToID);
            if (((Control)source).ID == "btnTransferTo")
                MoveSelected(this, other);
            else
                MoveSelected(other, this);
            return true;
        }

        private static void MoveSelected(RadListBox from, RadListBox to)
        {
            to.Items.AddRange(from.Items.FindAll(item => item.Selected));
            from.Items.RemoveAll(item => item.Selected);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string[] selected = postCollection.GetValues(postDataKey) ?? new string[0];
            foreach (RadListBoxItem item in Items)
                item.Selected = selected.Contains(item.Value);
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), Items.SelectMany(item => new[] { item.Text, item.Value }).ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            string[] textsAndValues = (string[])state.Second;
            Items.Clear();
            for (int i = 0; i < textsAndValues.Length; i += 2)
                Items.Add(new RadListBoxItem { Text = textsAndValues[i], Value = textsAndValues[i + 1] });
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // This stub renders a native multiple select followed by the transfer buttons, unlike
            // the Telerik list box, which renders its own div-based markup.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute("multiple", "multiple");
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (RadListBoxItem item in Items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Value);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(item.Text);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            RenderChildren(writer);
        }
    }
}
