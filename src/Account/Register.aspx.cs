/*
 * Lets a new user register through a CreateUserWizard, then signs them in and redirects them,
 * either to a local path taken from ReturnUrl or to the application root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WELREREL.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // volta só a um caminho deste site, nunca a outro endereço
            string retorno = Request.QueryString["ReturnUrl"];
            // Accepts only paths that start with a single slash; "//host" and "/\host" are refused
            // because browsers read them as links to another host, while "/x" passes.
            if (retorno != null && retorno.StartsWith("/") && !retorno.StartsWith("//") && !retorno.StartsWith("/\\"))
            {
                RegisterUser.ContinueDestinationPageUrl = retorno;
            }
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (String.IsNullOrEmpty(continueUrl))
            {
                // When Page_Load accepted no ReturnUrl, the destination is empty, so the user
                // lands on the root.
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
