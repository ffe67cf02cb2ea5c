/*
 * Login page. The button handler requires both fields, asks Colaborador.ValidaAcesso to check the
 * credentials, and on success copies the user's codes, access level and name into session before
 * redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Management;
using System.Data.SqlClient;

using WELREREL.dll;

namespace WELREREL
{
    public partial class _default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btEntrar_Click(object sender, ImageClickEventArgs e)
        {

            Colaborador Col = new Colaborador();

            // The password is checked first, so with both fields empty the message is the password
            // one.
            if (txtSenha.Text != "")
            {
                if (txtUsuario.Text != "")
                {
                    Col.Usuario = txtUsuario.Text;
                    Col.Usu_acesso = txtSenha.Text;
                    Col.ValidaAcesso();
                    //Se encotrou login
                    if (Col.Result == 1)
                    {
                        // Values are stored as strings; other pages convert them back with
                        // Convert.ToInt32 or compare USU_MASTER with "9".
                        Session["cod_cliente"] = Col.Cod_cliente.ToString();
                        Session["cod_colaborador"] = Col.Cod_colaborador.ToString();
                        Session["USU_MASTER"] = Col.Usu_master.ToString();
                        Session["TIPO_ACESSO"] = Col.Tipo_acesso.ToString();
                        Session["NOME"] = Col.Nome;
                        // An empty Crpt_usuario sends the user to the change-password page instead
                        // of the home page.
                        if (Col.Crpt_usuario == "")
                        {
                            Response.Redirect("frmAlterarSenha.aspx");
                        }
                        else
                        {
                            Response.Redirect("principal.aspx");
                        }

                    }
                    else
                    {
                        lblStatus.Text = Col.Status;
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
