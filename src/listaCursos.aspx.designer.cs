namespace WELREREL
{
    public partial class listaCursos
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.ImageButton btNovoTreinamento;
        protected global::System.Web.UI.WebControls.TextBox txtTreinamento;
        protected global::System.Web.UI.WebControls.ImageButton btFiltrarTreinamento;
        protected global::System.Web.UI.WebControls.ImageButton btLimparTreinamento;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlCursosClientes;
    }
}
