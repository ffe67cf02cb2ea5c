/*
 * Password-change page: it shows the session's NOME HTML-encoded, and on the button click, when
 * both boxes are filled and equal, passes the new text to Colaborador.alterarSenha for the
 * collaborator code kept in session. It then redirects to principal.aspx on Result 1 or back to
 * this page otherwise, and the exit button goes to LOGIN.ASPX.
 */
namespace lorrator
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;

    public class frmAlterarSenha : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ImageButton ImageButton3;
        protected Label lblNome;
        protected TextBox txtStatus;
        protected TextBox txtSenha;
        protected TextBox txtConfSenha;
        protected ImageButton btAlterarSenhaFavorecido;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["NOME"] != null)
            {
                lblNome.Text = HttpUtility.HtmlEncode(Session["NOME"].ToString());
            }

        }
        protected void btAlterarSenhaFavorecido_Click(object sender, ImageClickEventArgs e)
        {
            // A blank or mismatched pair does nothing: no message is set and no redirect happens.
            if (txtConfSenha.Text != "" && txtSenha.Text != "" && txtSenha.Text == txtConfSenha.Text)
            {
                WELREREL.dll.Colaborador cl = new WELREREL.dll.Colaborador();
                // Convert.ToInt32 of a missing session value gives 0, so alterarSenha then looks
                // up code 0.
                cl.Cod_colaborador = Convert.ToInt32(Session["cod_colaborador"]);
                cl.Novo_acesso_usu = txtSenha.Text;
                cl.alterarSenha();
                if (cl.Result ==1)
                {
                    Response.Redirect("principal.aspx");
                }
                else
                {
                    Response.Redirect("frmAlterarSenha.aspx");
                }
            }
        }
        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("LOGIN.ASPX");
        }
    }
}
