using System;
using System.Web.UI.WebControls;

namespace WELREREL.dll
{
    // Mono's GridView listens to its data source only from its own OnLoad, after Page_Load has set the
    // SelectCommand: on a postback it would keep the rows of its view state. As the pages expect, it binds
    // again before rendering, after the postback's events (Web.config maps every GridView to this class).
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
    }
}
