/*
 * Client maintenance page limited to sessions whose USU_MASTER is "9". Saving posts the form,
 * inserts through Cliente.insere_cliente, stashes the status in session and redirects to
 * cadastroCliente.aspx?Cliente=N. The next load reads that client back into the text boxes, shows
 * the stashed status once and removes it. Grid row commands load a client into the same boxes, and
 * the new button clears them.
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
using System.Data.OleDb;
using iTextSharp.text.pdf;


using WELREREL.dll;

namespace WELREREL
{
    public partial class cadastroCliente : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["USU_MASTER"] != null)
            {
                // The comparison is on the string form, so the stored value must be exactly "9";
                // any other value goes to login.
                if (Session["USU_MASTER"].ToString() != "9")
                {
                    Response.Redirect("LOGIN.aspx");
                }
                else
                {
                    // This also runs on postbacks whenever the URL carries Cliente, refilling the
                    // boxes from the database before any click handler runs.
                    if (Request.QueryString["Cliente"] != null && Request.QueryString["Cliente"] != "")
                    {
                        int cliente = Convert.ToInt32(Request.QueryString["Cliente"]);

                        Cliente Cli = new Cliente();
                        Cli.Cod_cliente = cliente;
                        Cli.pegaCliente();
                        pegaCliente(Cli);
                        lblMensagem.Text = HttpUtility.HtmlEncode(Convert.ToString(Session["status_cliente"]));
                        // Removing the key makes the status appear only on the first load after a
                        // save.
                        Session.Remove("status_cliente");
                    }

                }
            }
            else
            {
                Response.Redirect("LOGIN.aspx");
            }

        }


        protected void btGravar_Click(object sender, ImageClickEventArgs e)
        {

            Cliente Cli = new Cliente();
            // Values come from Request.Form rather than the TextBox properties, so the posted text
            // is kept even when Page_Load has refilled the boxes; a missing field makes ToString
            // throw.
            Cli.Cnpj = Request.Form["txtCNPJ"].ToString();
            Cli.Nome_razao = Request.Form["txtNome"].ToString();
            Cli.Nome_fantasia = Request.Form["txtNomeFantasia"].ToString();
            Cli.Nome_responsavel = Request.Form["txtNomeResp"].ToString();
            Cli.Telefone_resp = Request.Form["txtTelResp"].ToString();
            Cli.Email_responsavel = Request.Form["txtEmailResp"].ToString();

            Cli.insere_cliente();
            Session["status_cliente"] = Cli.Status;
            // Cod_cliente is read after insere_cliente, so the redirect targets whatever code that
            // call leaves on the object.
            Response.Redirect("cadastroCliente.aspx?Cliente=" + Cli.Cod_cliente);
        }



        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("principal.aspx");
        }


        public void pegaCliente(Cliente Cli)
        {
            txtNome.Text = Cli.Nome_razao;
            txtCNPJ.Text = Cli.Cnpj;
            txtNomeFantasia.Text = Cli.Nome_fantasia;
            txtNomeResp.Text = Cli.Nome_responsavel;
            txtEmailResp.Text = Cli.Email_responsavel;
            txtTelResp.Text = Cli.Telefone_resp;
            txtStatus.Text = Cli.Status_cliente;
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string cliente = e.CommandArgument.ToString();
            Cliente Cli = new Cliente();
            Cli.Cod_cliente = Convert.ToInt32(cliente);
            Cli.pegaCliente();
            pegaCliente(Cli);
        }

        protected void btnovo_Click(object sender, ImageClickEventArgs e)
        {
            txtNome.Text = "";
            txtCNPJ.Text = "";
            txtNomeFantasia.Text = "";
            txtNomeResp.Text = "";
            txtEmailResp.Text = "";
            txtTelResp.Text = "";
            txtStatus.Text = "";

            txtNome.Focus();
        }

    }
}
