/*
 * Creates or edits a training for the client held in the session and enrolls that client's
 * collaborators in it. Page_Load fills the course list. When cod_treinamento is in the query
 * string, Page_Load also loads that training, the collaborators not yet enrolled and those already
 * enrolled; otherwise it blanks the fields. The course and collaborator pickers are client-side
 * dialogs, reopened by startup scripts after each filter postback. Saving a training or its
 * enrollments redirects back here with the training code, so the grids rebind from the database.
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
    public partial class cadastroTreinamento : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without cod_cliente in the session the page goes to LOGIN.aspx; the course list and
            // the loaded training are scoped by that code.
            if (Session["cod_cliente"] != null)
            {
                Cursos curso = new Cursos();
                curso.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                // pegaCursos returns SQL text rather than rows; the data source runs the query
                // when it is bound.
                SqlCursos.SelectCommand = curso.pegaCursos();
                SqlCursos.DataBind();

                if (Request.QueryString["cod_treinamento"] != null)
                {
                    Colaborador colsulta = new Colaborador();
                    colsulta.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                    // A non-numeric cod_treinamento makes Convert.ToInt32 throw FormatException
                    // before anything is loaded.
                    SqlColaboradores.SelectCommand = colsulta.pegaColaboradoresNaoMatriculados(Convert.ToInt32(Request.QueryString["cod_treinamento"]));
                    SqlColaboradores.DataBind();

                    //carrega treinainamento//
                    txtCod_treinamento.Text = Request.QueryString["cod_treinamento"];
                    curso.Cod_treinamento = Convert.ToInt32(Request.QueryString["cod_treinamento"]);
                    // pegaTreinamento fills curso only when the training's course belongs to
                    // curso.Cod_cliente. With no match, the fields below get the object's
                    // defaults, so both dates show 01/01/0001.
                    curso.pegaTreinamento();

                    txtCursoSel.Text = curso.Id_curso.ToString();
                    txtNomedoCurso.Text = curso.Nome_curso;
                    txtDuracao.Text = curso.Duracao;
                    txtQtdAcessos.Text = curso.Qtd_acesso;
                    // Dates are shown as dd/MM/yyyy and read back in ImageButton5_Click1 with
                    // Convert.ToDateTime under the current culture, so the round trip holds only
                    // where that culture reads the day first, e.g. 05/03/2024 as 5 March.
                    txtDatainicio.Text = curso.Data_inicio_treinamento.ToString("dd/MM/yyyy");
                    txtValidoAte.Text = curso.Data_termino_treinamento.ToString("dd/MM/yyyy");

                    //carrega relação de colaboradores matriculados//
                    curso.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                    curso.Cod_treinamento = Convert.ToInt32(Request.QueryString["cod_treinamento"]);
                    // CarregaMatriculados yields the name and Matricula of each collaborator
                    // enrolled in this training.
                    SqlColabMatriculados.SelectCommand = curso.CarregaMatriculados();
                    SqlColabMatriculados.DataBind();
                }
                else
                {
                    // txtCod_treinamento stays empty here, so a save leaves Cod_treinamento at 0
                    // and insere_Treinamento inserts a new training unless a row with code 0
                    // exists.
                    txtCursoSel.Text = "";
                    txtNomedoCurso.Text = "";
                    txtDuracao.Text = "";
                    txtQtdAcessos.Text = "";
                    txtDatainicio.Text = "";
                    txtValidoAte.Text = "";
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

        protected void btBuscarcurso_Click(object sender, ImageClickEventArgs e)
        {
            // Only registers a startup script that calls ativar_Div for #dialog12, which shows the
            // course picker once the response loads.
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog12'); </script>");
        }

        /// <summary>
        /// The row's CommandArgument is taken as the course id; pegaInfoCursos loads that course so
        /// its name can fill txtNomedoCurso.
        /// </summary>
        protected void grdCursos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string cod_curso = e.CommandArgument.ToString();
            txtCursoSel.Text = cod_curso;
            Cursos curso = new Cursos();
            curso.Id_curso = Convert.ToInt32(cod_curso);
            curso.pegaInfoCursos();

            txtNomedoCurso.Text = curso.Nome_curso;
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        protected void ImageButton5_Click(object sender, ImageClickEventArgs e)
        {
            string codigosString = "";
            //percorre todas as rows do gridview
            foreach (GridViewRow rowSelecionada in grdColaboradores.Rows)
            {
                //acessa o checkbox da row e verifica se esta marcado
                System.Web.UI.WebControls.CheckBox chk = (CheckBox)rowSelecionada.FindControl("chkUsuarios");
                if (chk != null && chk.Checked)
                {
                    if (codigosString == "")
                    {
                        codigosString += rowSelecionada.Cells[2].Text;
                    }
                    else
                    {
                        codigosString = codigosString + "," + rowSelecionada.Cells[2].Text;
                    }
                }
            }
        }
        /// <summary>
        /// Saves the training and reloads the page with its code. Values are read by control ID
        /// from Request.Form instead of from the TextBox properties, so these keys match only while
        /// each control's posted name equals its ID.
        /// </summary>
        protected void ImageButton5_Click1(object sender, ImageClickEventArgs e)
        {
            Cursos curso = new Cursos();
            // A field absent from the post gives null, which Convert.ToInt32 turns into 0; a
            // posted empty string throws FormatException.
            curso.Id_curso = Convert.ToInt32(Request.Form["txtCursoSel"]);
            if (txtCod_treinamento.Text != "")
            {
                curso.Cod_treinamento = Convert.ToInt32(txtCod_treinamento.Text);
            }
            // If txtDuracao is absent from the post, calling ToString on the null value throws
            // NullReferenceException.
            curso.Duracao = Request.Form["txtDuracao"].ToString();
            curso.Qtd_acesso = Request.Form["txtQtdAcessos"].ToString();
            curso.Data_inicio_treinamento = Convert.ToDateTime(Request.Form["txtDatainicio"]);
            curso.Data_termino_treinamento = Convert.ToDateTime(Request.Form["txtValidoAte"]);
            // On an insert, Cod_treinamento becomes the new identity. If an error is caught
            // inside, it keeps its earlier value (0 for a new training), and the redirect below
            // still runs.
            curso.insere_Treinamento();
            txtCod_treinamento.Text = curso.Cod_treinamento.ToString();
            // Redirecting to the GET URL makes Page_Load reload the saved training, the course
            // data and both collaborator grids.
            Response.Redirect("cadastroTreinamento.aspx?cod_treinamento=" + txtCod_treinamento.Text);
        }
        protected void btBuscarAluno_Click(object sender, ImageClickEventArgs e)
        {
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog11'); </script>");
        }
        /// <summary>
        /// Runs after Page_Load, so this SelectCommand replaces the unfiltered one set there.
        /// Without cod_treinamento in the URL, Convert.ToInt32(null) passes 0.
        /// </summary>
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            // executa busca de colaboradores //

            Colaborador colab = new Colaborador();
            colab.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            colab.Nome = txtFiltroNome.Text;
            SqlColaboradores.SelectCommand = colab.pegaColaboradoresNaoMatriculados(Convert.ToInt32(Request.QueryString["cod_treinamento"]));
            SqlColaboradores.DataBind();
            // Reopens #dialog11 so the filtered results stay in view after the postback.
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog11'); </script>");            
        }
        /// <summary>
        /// Clears the name filter and rebinds the full not-enrolled list for this training, keeping
        /// the dialog open.
        /// </summary>
        protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
        {
            Colaborador colab = new Colaborador();
            colab.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            txtFiltroNome.Text = "";
            colab.Nome = "";
            SqlColaboradores.SelectCommand = colab.pegaColaboradoresNaoMatriculados(Convert.ToInt32(Request.QueryString["cod_treinamento"]));
            SqlColaboradores.DataBind();
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog11'); </script>");
        }
        /// <summary>
        /// Same filter pattern for courses: pegaCursos adds a LIKE on Nome_curso when the box has
        /// text, and #dialog12 is reopened.
        /// </summary>
        protected void btFiltrarCurso_Click(object sender, ImageClickEventArgs e)
        {
            Cursos curso = new Cursos();
            curso.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            curso.Nome_curso = txtCurso.Text;
            SqlCursos.SelectCommand = curso.pegaCursos();
            SqlCursos.DataBind();
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog12'); </script>");
        }
        protected void btLimparCurso_Click(object sender, ImageClickEventArgs e)
        {
            Cursos curso = new Cursos();
            curso.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            txtCurso.Text = "";
            curso.Nome_curso = "";
            SqlCursos.SelectCommand = curso.pegaCursos();
            SqlCursos.DataBind();
            ClientScript.RegisterStartupScript(typeof(Page), "script", "<script language=JavaScript> ativar_Div('#dialog12'); </script>");
        }

        /// <summary>
        /// Enrolls each checked collaborator in the current training, one insert per row, then
        /// reloads. With no training code yet, the click does nothing.
        /// </summary>
        protected void btGravar_Click(object sender, ImageClickEventArgs e)
        {
            if (txtCod_treinamento.Text != null && txtCod_treinamento.Text != "")
            {
                string codigosString = "";

                
                // One Colaborador is reused for all rows; only Cod_colaborador changes before each
                // insert.
                Colaborador colab = new Colaborador();
                
                //percorre todas as rows do gridview
                foreach (GridViewRow rowSelecionada in grdColaboradores.Rows)
                {
                    //acessa o checkbox da row e verifica se esta marcado
                    System.Web.UI.WebControls.CheckBox chk = (CheckBox)rowSelecionada.FindControl("chkUsuarios");
                    if (chk != null && chk.Checked)
                    {
                        // Cell index 2 must hold the collaborator code as plain text. A
                        // non-numeric cell throws FormatException and stops the loop after earlier
                        // rows were already inserted.
                        colab.Cod_colaborador = Convert.ToInt32(rowSelecionada.Cells[2].Text);
                        colab.insere_ColaboradorTreinamento(Convert.ToInt32(txtCod_treinamento.Text));

                        if (codigosString == "")
                        {
                            codigosString += rowSelecionada.Cells[2].Text;
                        }
                        else
                        {
                            codigosString = codigosString + "," + rowSelecionada.Cells[2].Text;
                        }

                    }
                }

                // Reloading the page rebinds both grids, so newly enrolled people leave the
                // not-enrolled list and appear among the enrolled.
                Response.Redirect("cadastroTreinamento.aspx?cod_treinamento=" + txtCod_treinamento.Text);
            }
        }
    }
}
