namespace WELREREL
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtNomeColaboradr;
        protected global::System.Web.UI.WebControls.Label LBLSELECAO;
        protected global::System.Web.UI.WebControls.Image FotoUsuario;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlMenuAcesso;
        protected global::System.Web.UI.WebControls.GridView grdCursos;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlCursos;
        protected global::System.Web.UI.WebControls.Label lblErroFoto;
        protected global::System.Web.UI.WebControls.FileUpload fileAlteraFoto;
        protected global::System.Web.UI.WebControls.ImageButton cmdAlterafOTO;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
