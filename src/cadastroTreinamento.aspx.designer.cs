namespace WELREREL
{
    public partial class cadastroTreinamento
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.TextBox txtCod_treinamento;
        protected global::System.Web.UI.WebControls.ImageButton btBuscarcurso;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtCursoSel;
        protected global::System.Web.UI.WebControls.TextBox txtNomedoCurso;
        protected global::System.Web.UI.WebControls.TextBox txtDuracao;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtQtdAcessos;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtDatainicio;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox txtValidoAte;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton5;
        protected global::System.Web.UI.WebControls.Label lblSelTreinandos;
        protected global::System.Web.UI.WebControls.GridView grdColaboradoresExistentes;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlColabMatriculados;
        protected global::System.Web.UI.WebControls.TextBox txtCurso;
        protected global::System.Web.UI.WebControls.ImageButton btFiltrarCurso;
        protected global::System.Web.UI.WebControls.ImageButton btLimparCurso;
        protected global::System.Web.UI.WebControls.GridView grdCursos;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlCursos;
        protected global::System.Web.UI.WebControls.TextBox txtFiltroNome;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton4;
        protected global::System.Web.UI.WebControls.GridView grdColaboradores;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlColaboradores;
        protected global::System.Web.UI.WebControls.ImageButton btGravar;
    }
}
