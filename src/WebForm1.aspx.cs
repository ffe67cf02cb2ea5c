/*
 * Code-behind for the signed-in home page. On each load it checks the session, shows the
 * collaborator's name and photo, and binds the menu grid, plus the course grid unless the query
 * string sends the user elsewhere. It reads the cod_cliente, cod_colaborador and TIPO_ACESSO
 * session keys set at login and turns them, through Colaborador and Cursos, into SELECT text
 * assigned to SqlDataSource controls before DataBind. Menu clicks redirect to
 * principal.aspx?item=N, which Page_Load dispatches on. A photo upload ensures a per-collaborator
 * folder, saves the file, records its name and redirects.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Management;
using System.Data.SqlClient;
using System.Web.UI.DataVisualization.Charting;
using System.IO;
using System.Data.OleDb;
using iTextSharp.text.pdf;


using WELREREL.dll;

namespace WELREREL
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only cod_cliente is tested here; the other keys are converted inside the loaders,
            // whose catch blocks turn a bad or missing value into lblStatus text.
            if (Session["cod_cliente"] != null)
            {
                pegaDadosColaborador();
                // Both loaders run before the item switch, so they execute even when the chosen
                // item then redirects away.
                pegaMenu();

                if (Request.QueryString["item"] != null)
                {
                    // A non-numeric item makes Convert.ToInt32 throw out of Page_Load; items 2, 5
                    // and 6 and any value outside 1 to 8 fall through with no course list bound
                    // and LBLSELECAO unchanged.
                    switch (Convert.ToInt32(Request.QueryString["item"]))
                    {
                        case 1:
                            {
                                 pegaCursos();
                                 LBLSELECAO.Text = "MEUS CURSOS";
                                 break;
                            }
                        case 2:
                            {
                                break;
                            }

                            //cadastro usuario
                        case 3:
                            {
                                // Response.Redirect(string) ends the response by aborting the
                                // request, so the break after it is never reached; the same holds
                                // for items 4, 7 and 8.
                                Response.Redirect("cadastroColaborador.aspx");
                                break;
                            }

                            //cadastro de curso
                        case 4:
                            {
                                Response.Redirect("cadastrarCurso.aspx");
                                break;
                            }

                        case 5:
                            {
                                break;
                            }
                        case 6:
                            {
                                break;
                            }
                            //novo cleinte
                        case 7:
                            {
                                Response.Redirect("cadastroCliente.aspx");
                                break;
                            }
                        case 8:
                            {
                                Response.Redirect("listaCursos.aspx");
                                break;
                            }
                    }
                }
                else
                {
                    // With no item, the page shows the same view as item 1.
                    pegaCursos();
                    LBLSELECAO.Text = "MEUS CURSOS";
                }




            }
            else
            {
                // Any request without cod_cliente in session, including one after btSair_Click
                // abandons the session, goes back to login.
                Response.Redirect("LOGIN.aspx");
            }



        }

        /// <summary>
        /// Builds the course query for the current client and collaborator. carregaCursos returns
        /// SQL text that replaces SqlCursos.SelectCommand before DataBind runs it; any failure in
        /// conversion, query building or binding surfaces only as lblStatus text.
        /// </summary>
        public void pegaCursos()
        {
            try
            {
                Cursos Cl = new Cursos();
                Cl.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
                Cl.Cod_colaborador = Convert.ToInt32(Session["cod_colaborador"]);
                SqlCursos.SelectCommand = Cl.carregaCursos();
                SqlCursos.DataBind();
            }
            catch (Exception erro)
            {
                lblStatus.Text = erro.Message;
            }
        }


        /// <summary>
        /// Maps TIPO_ACESSO to a comma-separated list of menu levels for Col.pegaMenu: 1 gives "1",
        /// 2 gives "1,2", 3 gives "1,2,3", so each list includes every lower level. Any other
        /// number, including 0 from a missing key, keeps "0".
        /// </summary>
        public void pegaMenu()
        {
            try
            {
                Colaborador Col = new Colaborador();
                string tipos_menu = "0";
                Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
                Col.Cod_colaborador = Convert.ToInt32(Session["cod_colaborador"]);
                Col.pegaDadosColabrador();
                int tipo_menu = Convert.ToInt32(Session["TIPO_ACESSO"]);
                switch (tipo_menu)
                {
                    case 1:
                        {
                            tipos_menu = "1";
                            break;
                        }
                    case 2:
                        {
                            tipos_menu = "1,2";
                            break;
                        }
                    case 3:
                        {
                            tipos_menu = "1,2,3";
                            break;
                        }


                }

                SqlMenuAcesso.SelectCommand = Col.pegaMenu(tipos_menu);
                SqlMenuAcesso.DataBind();
            }
            catch (Exception e)
            {
                lblStatus.Text = e.Message;
            }
        }


        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the header with the collaborator's name and, when a photo name is stored, its URL
        /// ~/fotos_colaborador/{cod_colaborador}/{Foto}. For collaborator 42 with Foto "eu.png"
        /// that is ~/fotos_colaborador/42/eu.png, the folder sobeArquivo saves into.
        /// </summary>
        public void pegaDadosColaborador()
        {

            try
            {
                Colaborador Col = new Colaborador();
                // ToString on a missing session value throws, and the catch turns that into
                // lblStatus text.
                string codUsuario = Session["cod_colaborador"].ToString();
                Col.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
                Col.Cod_colaborador = Convert.ToInt32(Session["cod_colaborador"]);
                Col.pegaDadosColabrador();
                txtNomeColaboradr.Text = Col.Nome;



                // A null or empty Foto leaves FotoUsuario's ImageUrl unchanged.
                if (Col.Foto != null && Col.Foto != "")
                {
                    FotoUsuario.ImageUrl = @"~/fotos_colaborador/" + codUsuario + @"/" + Col.Foto;

                }

                Cliente Cli = new Cliente();
                Cli.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
                Cli.pegaCliente();


            }
            catch (Exception e)
            {
                lblStatus.Text = e.Message;
            }
        }

        /// <summary>
        /// Saves the posted photo into the folder named by pasta_cliente, which
        /// cmdAlteraArquivo_Click passes as the collaborator code. It then stores the file name on
        /// that collaborator and redirects. pasta_cliente must be numeric because it is also
        /// converted to Cod_colaborador.
        /// </summary>
        private void sobeArquivo(string pasta_cliente)
        {

            if (fileAlteraFoto.PostedFile != null)
            {
                try
                {

                    // Path.GetFileName drops any directory part of the client's file name, so only
                    // the bare name is saved and stored.
                    string nomeArq = Path.GetFileName(fileAlteraFoto.PostedFile.FileName);
                    double tamanho = Convert.ToDouble(fileAlteraFoto.PostedFile.ContentLength);

                    // A zero-length post writes a red message straight into the response instead
                    // of lblStatus, and saves nothing.
                    if (tamanho <= 0)
                    {
                        Response.Write(" <font color=’Red’>" + "A tentativa de upLoad do arquivo " + nomeArq + " falhou! " + "</font>");
                    }
                    else
                    {
                        // Derives the physical folder from this page's mapped path: it strips
                        // principal.aspx, appends fotos_colaborador and the folder name, then
                        // removes a "Web\" segment and collapses a triple backslash. The result
                        // must be the folder criarDiretorio creates and pegaDadosColaborador's URL
                        // points at.
                        string strCaminho = Server.MapPath("principal.aspx").Replace("principal.aspx", "") + @"\fotos_colaborador\" + pasta_cliente + @"\";
                        strCaminho = strCaminho.Replace("Web\\", "");
                        strCaminho = strCaminho.Replace(@"\\\", @"\");
                        fileAlteraFoto.PostedFile.SaveAs(strCaminho + nomeArq);

                        Colaborador Col = new Colaborador();

                        Col.Cod_colaborador = Convert.ToInt32(pasta_cliente);
                        Col.Foto = nomeArq;

                        // Only Cod_colaborador and Foto are set before alteraArquivo; the rest of
                        // the Colaborador is fresh.
                        Col.alteraArquivo();
                        lblStatus.Text = "Arquivo incluído corretamente";


                        // The redirect ends the request, so the lblStatus text above is not
                        // rendered; the reloaded page shows the new photo through
                        // pegaDadosColaborador.
                        Response.Redirect("principal.aspx");
                    }
                }
                catch (Exception e)
                {
                    lblStatus.Text = e.Message;
                }
            }
        }



        /// <summary>
        /// Ensures the photo folder for dir_cliente exists. It clears lblStatus only when it
        /// creates the folder and writes the error there on failure; cmdAlteraArquivo_Click reads
        /// lblStatus afterwards to decide whether to upload.
        /// </summary>
        public void criarDiretorio(string dir_cliente)
        {

            // Removes every occurrence of "Web" from the mapped path, while sobeArquivo removes
            // only "Web\"; any change to either path must keep both on the same folder.
            DirectoryInfo di = new DirectoryInfo(Server.MapPath("principal.aspx").Replace("principal.aspx", "").Replace("Web", "") + "\\fotos_colaborador\\" + dir_cliente);
            try
            {
                if (!di.Exists)
                {
                    di.Create(); Console.WriteLine("Diretório criado com sucesso.");
                    lblStatus.Text = "";
                }

            }
            catch (Exception e)
            {
                lblStatus.Text = "Não foi possível criar o diretório: " + e.Message;
            }

        }

        /// <summary>
        /// Validates the chosen file before uploading. An empty name stops with a message. The
        /// extension is compared after ToUpper, so "foto.jpg" gives ".JPG" and passes, while
        /// "foto.jpeg" gives ".JPEG" and is rejected.
        /// </summary>
        protected void cmdAlteraArquivo_Click(object sender, ImageClickEventArgs e)
        {

            if (fileAlteraFoto.FileName == "")
            {
                lblErroFoto.Text = "Selecione um arquivo!"; return;
            }

            string codUsuario = Session["cod_colaborador"].ToString();
            string nomeArq = fileAlteraFoto.FileName;
            string extenseArq = Path.GetExtension(nomeArq).ToUpper();

            if (extenseArq == ".PNG" || extenseArq == ".JPG" || extenseArq == ".GIF")
            {
                lblErroFoto.Text = "";
                criarDiretorio(codUsuario);
                // The upload runs only if lblStatus is empty here. criarDiretorio empties it just
                // when it creates the folder, so earlier text such as a loader error also blocks
                // the upload.
                if (lblStatus.Text == "")
                {
                    sobeArquivo(codUsuario);
                    // This script has an effect only when sobeArquivo returns without redirecting,
                    // that is, for an empty file or a caught error.
                    ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "script", "<script language=JavaScript> __loadAnima(); </script>");
                }
            }
            else
            {
                lblErroFoto.Text = "O arquivo selecionado possui uma extenção inválida:" + extenseArq;
            }
        }





        /// <summary>
        /// Empties the login keys before Abandon because the session is discarded only at the end
        /// of this request; the redirect then sends the user to the login page.
        /// </summary>
        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {

            Session["cod_cliente"] = "";
            Session["cod_colaborador"] = "";
            Session["USU_MASTER"] = "";
            Session["TIPO_ACESSO"] = "";
            Session.Abandon();

            Response.Redirect("LOGIN.aspx");


        }

        /// <summary>
        /// CommandArgument is URL-encoded into nomeaula, so a course named "Aula 1" travels as
        /// nomeaula=Aula+1.
        /// </summary>
        protected void grdCursos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string nomeAula = e.CommandArgument.ToString();
            Response.Redirect("playAula.aspx?nomeaula=" + HttpUtility.UrlEncode(nomeAula) );
        }

        /// <summary>
        /// Menu rows carry the item number as CommandArgument. It is sent unencoded to
        /// principal.aspx?item=, and Page_Load converts it with Convert.ToInt32, so it must be an
        /// integer.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string codMenu = e.CommandArgument.ToString();
             Response.Redirect("principal.aspx?item=" + codMenu);
        }
    }
}
