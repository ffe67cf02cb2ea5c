// Stand-in for Bewise.Web.UI.WebControls.FlashControl, an outside control that no registry serves:
// it renders the Flash player markup (object/embed) for MovieUrl, resolved from "~/".
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bewise.Web.UI.WebControls
{
    public class FlashControl : WebControl
    {
        public string MovieUrl
        {
            get { return (string)ViewState["MovieUrl"] ?? ""; }
            set { ViewState["MovieUrl"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string url = HttpUtility.HtmlAttributeEncode(ResolveUrl(MovieUrl));
            writer.Write("<object id=\"" + ClientID + "\" type=\"application/x-shockwave-flash\" data=\"" + url + "\" width=\"" + Width + "\" height=\"" + Height + "\">");
            writer.Write("<param name=\"movie\" value=\"" + url + "\" />");
            writer.Write("<embed src=\"" + url + "\" type=\"application/x-shockwave-flash\" width=\"" + Width + "\" height=\"" + Height + "\" />");
            writer.Write("</object>");
        }
    }
}
