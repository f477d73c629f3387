namespace LBInGrid {
    
    
    public partial class _Default {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// RadScriptManager1 control.
        /// </summary>
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        
        /// <summary>
        /// rgContent control.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid rgContent;
        
        /// <summary>
        /// btnResetData control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnResetData;
        
        /// <summary>
        /// odsShippingItems control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ObjectDataSource odsShippingItems;

        /// <summary>
        /// odsAvailableShippingOptions control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ObjectDataSource odsAvailableShippingOptions;
    }
}
