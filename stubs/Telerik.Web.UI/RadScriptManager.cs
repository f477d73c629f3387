// Stand-in for the commercial Telerik.Web.UI assembly: the script manager. No page here needs
// client script, so it renders nothing.
using System.Web.UI;

namespace Telerik.Web.UI
{
    public class RadScriptManager : Control
    {
    }
}
