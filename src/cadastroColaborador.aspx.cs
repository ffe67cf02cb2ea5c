/*
 * Collaborator maintenance for the session's client. A grid lists collaborators; a row command
 * loads one into the edit fields and remembers its code in lblCodCliente, which save passes to
 * insere_Colaborador when set, along with the access type. A name filter narrows the list, and the
 * clear and OK buttons restore it. Radio buttons switch between typing and import panels through
 * startup scripts, and results appear in a dialog opened by the client-side ativar_Div function.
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

using System.Web.UI.DataVisualization.Charting;
using System.Data.OleDb;
using iTextSharp.text.pdf;

using WELREREL.dll;
namespace WELREREL
{
    public partial class cadastroColaborador : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["cod_cliente"] != null)
            {
                // While the filter box is empty, the full list is rebound on every request,
                // postbacks included, and LblSelecao is reset to the typing caption. With filter
                // text present, the list is left to ImageButton3_Click.
                if (txtFiltroNome.Text == "")
                {
                    Colaborador Col = new Colaborador();
                    Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                    SqlColaboradores.SelectCommand = Col.pegaColaboradores();
                    SqlColaboradores.DataBind();
                    LblSelecao.Text = "Cadastro de Colaboradores - Digitação";
                }
            }
            else
            {
                Response.Redirect("LOGIN.aspx");
            }


        }


        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("principal.aspx");
        }

        protected void btGravar_Click(object sender, ImageClickEventArgs e)
        {
            Colaborador Col = new Colaborador();
            // Reads raw posted values by field name. Convert.ToDateTime parses with the server's
            // current culture: a missing field gives DateTime.MinValue, and unparseable text
            // throws out of the handler.
            Col.Nome = Request.Form["txtNome"].ToString();
            Col.Email = Request.Form["txtEmail"].ToString();
            Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
            Col.Matricula = Request.Form["txtMatricula"].ToString();
            Col.Nascimento = Convert.ToDateTime(Request.Form["txtNascimento"]);
            // lblCodCliente holds the code chosen in the grid; when it is empty, Cod_colaborador
            // keeps its default.
            if (lblCodCliente.Text != "")
            {
                Col.Cod_colaborador = Convert.ToInt32(lblCodCliente.Text);
            }
            Col.insere_Colaborador();

            // Tipo_acesso is assigned only after insere_Colaborador, so the drop-down value is set
            // only for insere_ColaboradorAcesso.
            Col.Tipo_acesso = Convert.ToInt32(Request.Form["drpTipoUsuario"]);

            Col.insere_ColaboradorAcesso();


            // Only a Result of 1 gives feedback; any other result leaves the page without a
            // message.
            if (Col.Result == 1)
            {
                Colaborador LstCl = new Colaborador();
                LstCl.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                SqlColaboradores.SelectCommand = LstCl.pegaColaboradores();
                SqlColaboradores.DataBind();


                lblMensagem.Text = "Operação concluida corretamente!";
                // A non-null Novo_acesso_usu is appended after an HTML line break, so the initial
                // password appears in the dialog.
                if (Col.Novo_acesso_usu != null)
                {
                    lblMensagem.Text = lblMensagem.Text + "<br>Senha inicial: " + Col.Novo_acesso_usu;
                }
                btexcluir.Visible = false;
                ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script", "<script language=JavaScript> ativar_Div('#dialog11'); </script>");
            }
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {

        }

 

        /// <summary>
        /// Each toggle registers two scripts under different keys, "script" and "script2"; a key
        /// registers only once per type, so sharing one key would drop the second script.
        /// </summary>
        protected void RdTipoD_CheckedChanged(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script", "<script language=JavaScript> document.getElementById('div_Digitacao').style.display='block'; </script>");
            ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script2", "<script language=JavaScript> document.getElementById('div_Importacao').style.display='none'; </script>");
            LblSelecao.Text = "Cadastro de Colaboradores - Digitação";
        }

        protected void RdTipoI_CheckedChanged(object sender, EventArgs e)
        {

            ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script", "<script language=JavaScript> document.getElementById('div_Digitacao').style.display='none'; </script>");
            ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script2", "<script language=JavaScript> document.getElementById('div_Importacao').style.display='block'; </script>");
            LblSelecao.Text = "Cadastro de Colaboradores - Importação";
        }

        /// <summary>
        /// Loads the clicked collaborator into the edit fields, showing the birth date as
        /// dd/MM/yyyy, and keeps its code in lblCodCliente for the next save, reset or delete.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string codColaborador = e.CommandArgument.ToString();
            lblCodCliente.Text = codColaborador;

            Colaborador Col = new Colaborador();
            Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            Col.Cod_colaborador = Convert.ToInt32(codColaborador);
            Col.pegaColabradorGrid();
            
            txtNome.Text = Col.Nome;
            txtNascimento.Text = Col.Nascimento.ToString("dd/MM/yyyy");
            txtEmail.Text = Col.Email;
            txtMatricula.Text = Col.Matricula;
            drpTipoUsuario.SelectedValue = Col.Tipo_acesso.ToString();

        }

        /// <summary>
        /// Clears the fields and lblCodCliente so the next save goes without a collaborator code;
        /// drpTipoUsuario keeps its selection.
        /// </summary>
        protected void btnovo_Click(object sender, ImageClickEventArgs e)
        {
            txtNome.Text = "";
            txtMatricula.Text = "";
            txtEmail.Text = "";
            txtNascimento.Text = "";
            lblCodCliente.Text = "";
            txtNome.Focus();
        }

        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {

            // An empty filter does nothing here because Page_Load has already rebound the full
            // list.
            if(txtFiltroNome.Text != "")
            {
                Colaborador Col = new Colaborador();
                Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                Col.Nome = txtFiltroNome.Text;
                SqlColaboradores.SelectCommand = Col.pegaColaboradoresFiltro();
                SqlColaboradores.DataBind();
            }
            


        }

        protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
        {
            txtFiltroNome.Text = "";
            Colaborador Col = new Colaborador();
            Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            Col.Nome = txtFiltroNome.Text;
            SqlColaboradores.SelectCommand = Col.pegaColaboradores();
            SqlColaboradores.DataBind();
        }

        /// <summary>
        /// Does nothing unless a collaborator is selected; only the code is set before resetSenha,
        /// and no message is shown.
        /// </summary>
        protected void btResetSenha_Click(object sender, ImageClickEventArgs e)
        {
            if (lblCodCliente.Text != "")
            {
                Colaborador Col = new Colaborador();
                Col.Cod_colaborador = Convert.ToInt32(lblCodCliente.Text);
                Col.resetSenha();
            }
        }

        /// <summary>
        /// Only asks for confirmation: the name is HTML-encoded into the message and the dialog
        /// opens, but no record is removed here.
        /// </summary>
        protected void excluir_Click(object sender, ImageClickEventArgs e)
        {
            lblMensagem.Text = "Você está prestes a excluir o colaborador(a),<br>" + HttpUtility.HtmlEncode(txtNome.Text) + " confirma?<br><br>";
            ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script", "<script language=JavaScript> ativar_Div('#dialog11'); </script>");

        }

        /// <summary>
        /// Closing the dialog clears the filter and rebinds the full collaborator list.
        /// </summary>
        protected void btOK_Click(object sender, ImageClickEventArgs e)
        {
            txtFiltroNome.Text = "";
            Colaborador Col = new Colaborador();
            Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            Col.Nome = txtFiltroNome.Text;
            SqlColaboradores.SelectCommand = Col.pegaColaboradores();
            SqlColaboradores.DataBind();
        }
    }
}
