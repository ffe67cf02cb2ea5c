namespace WELREREL
{
    public partial class cadastroColaborador
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label LblSelecao;
        protected global::System.Web.UI.WebControls.RadioButton RdTipoD;
        protected global::System.Web.UI.WebControls.RadioButton RdTipoI;
        protected global::System.Web.UI.WebControls.FileUpload flpIMportacao;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.Label lblCodCliente;
        protected global::System.Web.UI.WebControls.ImageButton btnovo;
        protected global::System.Web.UI.WebControls.TextBox txtNome;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtNascimento;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtMatricula;
        protected global::System.Web.UI.WebControls.DropDownList drpTipoUsuario;
        protected global::System.Web.UI.WebControls.ImageButton btResetSenha;
        protected global::System.Web.UI.WebControls.ImageButton btGravar;
        protected global::System.Web.UI.WebControls.ImageButton excluir;
        protected global::System.Web.UI.WebControls.TextBox txtFiltroNome;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton4;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlColaboradores;
        protected global::System.Web.UI.WebControls.Label lblMensagem;
        protected global::System.Web.UI.WebControls.ImageButton btexcluir;
        protected global::System.Web.UI.WebControls.ImageButton btOK;
    }
}
