/*
 * On each load, points RegisterHyperLink at Register.aspx with the incoming ReturnUrl query value
 * appended URL-encoded; a missing value leaves ReturnUrl empty.
 */
namespace WELREREL.Account
{
    using System;
    using System.Web;
    using System.Web.UI;

    public class Login : Page
    {
        protected System.Web.UI.WebControls.HyperLink RegisterHyperLink;
        protected System.Web.UI.WebControls.Login LoginUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
