namespace WELREREL
{
    public partial class playAula
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Bewise.Web.UI.WebControls.FlashControl flashAula;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
