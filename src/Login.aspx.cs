/*
 * Checks the typed user name and password through Colaborador.ValidaAcesso. On success it copies
 * the account's codes, master flag, access type and name into the session, where other pages read
 * them, and then redirects. Missing input or a failed check stays on the page with a message in
 * lblStatus.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WELREREL.dll;

namespace WELREREL
{
    public partial class login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
       
        }

        protected void btEntrar_Click(object sender, ImageClickEventArgs e)
        {
            Colaborador colab = new Colaborador();
            // The password is checked before the user name, so with both boxes empty the message
            // asks for the password.
            if (txtSenha.Text != "")
            {
                if (txtUsuario.Text != "")
                {
                    colab.Usuario = txtUsuario.Text;
                    colab.Usu_acesso = txtSenha.Text;
                    colab.ValidaAcesso();

                    // Result 1 is the only value treated as a successful login; any other value
                    // shows the Status text that ValidaAcesso left.
                    if (colab.Result == 1)
                    {
                        

                        Session["cod_cliente"] = colab.Cod_cliente.ToString();
                        Session["cod_colaborador"] = colab.Cod_colaborador.ToString();
                        Session["USU_MASTER"] = colab.Usu_master.ToString();
                        Session["TIPO_ACESSO"] = colab.Tipo_acesso.ToString();
                        Session["NOME"] = colab.Nome;

                        // An empty Crpt_usuario sends the user to frmAlterarSenha.aspx instead of
                        // principal.aspx.
                        if (colab.Crpt_usuario == "")
                        {
                            Response.Redirect("frmAlterarSenha.aspx");
                        }
                        else
                        { Response.Redirect("principal.aspx"); }

                       
                    }
                    else
                    {
                        lblStatus.Text = colab.Status;
                    }
                }
                else
                {
                    lblStatus.Text = "Usuário obrigatório!";
                }
            }
            else
            {
                lblStatus.Text = "Senha obrigatória!"; 
            }
        }
    }
}
