namespace WELREREL
{
    public partial class login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtUsuario;
        protected global::System.Web.UI.WebControls.TextBox txtSenha;
        protected global::System.Web.UI.WebControls.ImageButton btEntrar;
        protected global::System.Web.UI.WebControls.Label lblStatus;
    }
}
