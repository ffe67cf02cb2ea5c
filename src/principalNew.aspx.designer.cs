namespace WELREREL
{
    public partial class principalNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
