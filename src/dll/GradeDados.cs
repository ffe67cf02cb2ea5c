using System;
using System.Web.UI.WebControls;

namespace WELREREL.dll
{
    // What the pages expect of a GridView, and Mono's lacks (Web.config maps every GridView to this class):
    // Mono's listens to its data source only from its own OnLoad, after Page_Load has set the SelectCommand,
    // so on a postback it binds again before rendering, after the postback's events; and a data source whose
    // SelectCommand the page has not set yet gives no rows instead of an error.
    public class GradeDados : GridView
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.IsPostBack)
            {
                RequiresDataBinding = true;
            }
        }

        protected override void PerformSelect()
        {
            SqlDataSource fonte = GetDataSource() as SqlDataSource;
            if (fonte == null || fonte.SelectCommand != "")
            {
                base.PerformSelect();
            }
        }
    }
}
