/*
 * Code-behind for the site's master page; its Page_Load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MelnoRel.net
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }


    }
}
