/*
 * Lets a logged-in client register a course, create its folder under the client's cursos_clientes
 * directory and upload course files into it. Every action reads the client number from
 * Session["cod_cliente"]. Registering a course creates the folder first and inserts the course row
 * only after that, and a successful insert enables the upload control and file list. Each folder
 * or file path is checked against the client folder by verificaCaminho before any disk access, and
 * choosing a grid row reloads that course's name, folder and files.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;



namespace WELREREL
{
    public partial class cadastrarCurso : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a client number in session nothing on the page can work, so the visitor is
            // sent to log in.
            if (Session["cod_cliente"] != null)
            {
                // Page_Load runs before the postback's click handlers, so the list reflects the
                // folder name as posted; handlers that change the folder relist it afterwards.
                if (txtPasta.Text != "")
                {
                    PopulaListBox();
                }
                
                WELREREL.dll.Cursos C = new dll.Cursos();
                
                C.Cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
                // The grid's query text comes from the course object for this client and is
                // rebound on every request, postbacks included.
                SqlCursos.SelectCommand = C.listaCursos();
                SqlCursos.DataBind();
                
                
            }
            else
            {
                Response.Redirect("LOGIN.aspx");
            }
         }

        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("PRINCIPAL.ASPX");
        }

    

      

        public void criarDiretorio(String nome_pasta)
        {
            String cod_cliente = Session["cod_cliente"].ToString();
            // The path of principal.aspx has the page name stripped and every "Web" removed, then
            // \cursos_clientes\<client number>\ appended, so client 7 gets ...\cursos_clientes\7\.
            String pastaCliente = Server.MapPath("principal.aspx").Replace("principal.aspx", "").Replace("Web", "") + "\\cursos_clientes\\" + cod_cliente + "\\";
            DirectoryInfo nDiretorio = new DirectoryInfo(pastaCliente + nome_pasta + "\\");            
          
            try
            {
                // A folder name resolving outside the client folder, such as ..\8, throws here and
                // the message lands in lblStatus.
                verificaCaminho(pastaCliente, nDiretorio.FullName);
                // An existing folder is not an error: lblStatus keeps the empty text the caller
                // set, which the caller reads as success.
                if (!nDiretorio.Exists)
                {
                    nDiretorio.Create();

                    System.Console.WriteLine("Diretório criado com sucesso.");
                    lblStatus.Text = "";
                }               
               
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Não foi possível criar o diretório: " + ex.Message;
               
            }

        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            int cod_cliente = Convert.ToInt32(Session["cod_cliente"]);
            dll.Cursos curso = new dll.Cursos();
            curso.Cod_cliente = cod_cliente;
            curso.Nome_curso = txtNomedoCurso.Text;
            curso.Caminho_curso = txtPasta.Text;            
            // Cleared so that any text after criarDiretorio means the folder failed; only then is
            // the course insert skipped.
            lblStatus.Text = "";
            criarDiretorio(txtPasta.Text);
            if (lblStatus.Text == "")
            {
                curso.insere_curso();
            }
            // Upload and the file list stay disabled unless the insert reported Result 1.
            if (curso.Result == 1)
            {                
                UplArqCursos.Enabled = true;
                lstArquivos.Enabled = true;                
            }
        }

        private void sobeArquivo(String nome_pasta)
        {
            if (UplArqCursos.PostedFile != null)
            {
                try
                {
                    String cod_cliente = Session["cod_cliente"].ToString();
                    
                    // Keeps only the text after the last backslash, so a full client path like
                    // C:\docs\aula.swf yields aula.swf.
                    String strNomeArq = Path.GetFileName(UplArqCursos.PostedFile.FileName.Substring(UplArqCursos.PostedFile.FileName.LastIndexOf("\\") + 1));
                    double tamanho = Convert.ToDouble(UplArqCursos.PostedFile.ContentLength);
                    if (tamanho <= 0)
                    {
                        Response.Write(" <font color=’Red’>A tentativa de upLoad do arquivo " + strNomeArq + " falhou! </font>");
                    }
                    else
                    {                    
                        String nomeOriginalArquivo = UplArqCursos.FileName;
                        String nomeExtensaoArquivo = Path.GetExtension(nomeOriginalArquivo).ToUpper();

                        // The extension is compared upper-cased, so aula.Swf passes and anything
                        // but .js, .html or .swf goes to lblErro.
                        if (nomeExtensaoArquivo == ".JS" || nomeExtensaoArquivo == ".HTML" || nomeExtensaoArquivo == ".SWF")
                        {
                            String pastaCliente = Server.MapPath("frmPrincipal.aspx").Replace("frmPrincipal.aspx", "").Replace("Web", "") + "\\cursos_clientes\\" + cod_cliente + "\\";
                            String strCaminho = pastaCliente + nome_pasta + "\\";
                            // The course folder must stay inside the client folder and the file
                            // inside the course folder before SaveAs writes.
                            verificaCaminho(pastaCliente, strCaminho);
                            verificaCaminho(strCaminho, strCaminho + strNomeArq);
                            UplArqCursos.PostedFile.SaveAs(strCaminho + strNomeArq);
                            PopulaListBox();   
                            
                            // Only .swf uploads are recorded on the course, by file name and the
                            // folder typed in txtPasta.
                            if (nomeExtensaoArquivo == ".SWF")
                            {
                                WELREREL.dll.Cursos curso = new dll.Cursos();
                                curso.Nome_arquivo = strNomeArq;
                                curso.Cod_cliente = Convert.ToInt32(cod_cliente);
                                curso.Caminho_curso = txtPasta.Text;
                                curso.atualizaArquivo();
                            }
                            
                            lblErro.Text = "";
                            lblStatus.Text = "Arquivo incluído corretamente";
                        }                                 
                        else
                        {
                            lblErro.Text = "Apenas os arquivos do tipo (.js, .html e .swf), são válidos paa o curso!";
                        }
                                             
                        
                        
                    }

                }

                catch (Exception eX)
                {
                    lblStatus.Text = eX.Message;
                }
            }

        }

        /// <summary>
        /// Lists bare file names of the current course folder; a missing folder or an escaping path
        /// shows the exception message in lblStatus instead.
        /// </summary>
        private void PopulaListBox()
        {
            try
            {
                String cod_cliente = Session["cod_cliente"].ToString();
                String pasta = txtPasta.Text;
                String pastaCliente = Server.MapPath("Principal.aspx").Replace("Principal.aspx", "").Replace("Web", "") + "\\cursos_clientes\\" + cod_cliente + "\\";
                String strCaminho = pastaCliente + pasta + "\\";
                verificaCaminho(pastaCliente, strCaminho);
                System.Collections.ArrayList _Arr = new System.Collections.ArrayList();
                String[] strArquivos = Directory.GetFiles(strCaminho, "*");
                foreach (string file in strArquivos)
                {
                    FileInfo _objInf = new FileInfo(file);
                    _Arr.Add(_objInf.Name);
                }
                lstArquivos.DataSource = _Arr;
                lstArquivos.DataBind();
            }
            catch (Exception x)
            {
                lblStatus.Text = x.Message;
            }
        }

        /// <summary>
        /// Both paths are made absolute, resolving .. segments, and get exactly one trailing
        /// separator, so base ...\7\ matches ...\7 and ...\7\curso\a.js but not ...\70\ or
        /// ...\7\..\8\; case is ignored and a mismatch throws.
        /// </summary>
        private static void verificaCaminho(String pastaBase, String caminho)
        {
            String b = Path.GetFullPath(pastaBase).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            String c = Path.GetFullPath(caminho).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!c.StartsWith(b, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Caminho inválido.");
            }
        }

        
        
        protected void btGravarcurso_Click(object sender, ImageClickEventArgs e)
        {
            sobeArquivo(txtPasta.Text);            
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The command argument is the course id; a non-numeric value makes Convert.ToInt32
            // throw.
            String id_curso = e.CommandArgument.ToString();            
            WELREREL.dll.Cursos curso = new dll.Cursos();

            curso.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            curso.Id_curso = Convert.ToInt32(id_curso);
            // Fills name and folder for this course and client, which then drive the text boxes
            // and the file listing.
            curso.pegaInfoCursos();
            txtNomedoCurso.Text = curso.Nome_curso;
            txtPasta.Text = curso.Caminho_curso;
            PopulaListBox();
        }   
     }
}
