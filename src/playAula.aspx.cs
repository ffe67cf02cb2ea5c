/*
 * Plays a Flash lesson whose path comes from the session's cod_cliente and the nomeaula query
 * value; with no client in the session the page redirects to default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WELREREL
{
    public partial class playAula : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["cod_cliente"] != null)
            {
                abrecurso();
            }
            else
            {
                Response.Redirect("default.aspx");
            }
        }

        public void abrecurso()
        {
             
            string cod_cliente = Session["cod_cliente"].ToString();
            string nomearq = Convert.ToString(Request.QueryString["nomeaula"]);

            // For client 7 and nomeaula "x" the path is ~/cursos_clientes/7/x/x.swf; a missing
            // nomeaula leaves both segments empty.
            flashAula.MovieUrl = @"~/cursos_clientes/" + cod_cliente + "/" + nomearq + "/" + nomearq + ".swf";
        }
    }

}
