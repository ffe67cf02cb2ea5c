namespace WELREREL
{
    public partial class cadastroCliente
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.ImageButton btnovo;
        protected global::System.Web.UI.WebControls.TextBox txtNome;
        protected global::System.Web.UI.WebControls.TextBox txtCNPJ;
        protected global::System.Web.UI.WebControls.TextBox txtNomeFantasia;
        protected global::System.Web.UI.WebControls.TextBox txtNomeResp;
        protected global::System.Web.UI.WebControls.TextBox txtEmailResp;
        protected global::System.Web.UI.WebControls.TextBox txtTelResp;
        protected global::System.Web.UI.WebControls.TextBox txtStatus;
        protected global::System.Web.UI.WebControls.Label lblMensagem;
        protected global::System.Web.UI.WebControls.ImageButton btGravar;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlClientes;
    }
}
