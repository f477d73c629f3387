/*
 * Declares an empty class whose constructor does nothing and holds no state.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

namespace LBInGrid
{
    public class SampleData
    {
        public SampleData()
        {
           
        }
    }
}
