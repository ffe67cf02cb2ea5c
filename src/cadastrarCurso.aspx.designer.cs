namespace WELREREL
{
    public partial class cadastrarCurso
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.TextBox txtNomedoCurso;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtPasta;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.ImageButton btGravar1;
        protected global::System.Web.UI.WebControls.Label lblErro;
        protected global::System.Web.UI.WebControls.FileUpload UplArqCursos;
        protected global::System.Web.UI.WebControls.ListBox lstArquivos;
        protected global::System.Web.UI.WebControls.ImageButton btGravarcurso;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlCursos;
    }
}
