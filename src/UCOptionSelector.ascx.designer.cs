namespace LBInGrid {
    
    
    /// <summary>
    /// UCOptionSelector class.
    /// </summary>
    public partial class UCOptionSelector {
        
        /// <summary>
        /// rlbAvail control.
        /// </summary>
        protected global::Telerik.Web.UI.RadListBox rlbAvail;
        
        /// <summary>
        /// rlbUsed control.
        /// </summary>
        protected global::Telerik.Web.UI.RadListBox rlbUsed;
    }
}
