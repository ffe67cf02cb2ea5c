/*
 * Lists the logged-in client's trainings in a grid and filters them by name. Each handler builds a
 * Cursos object with the session client number, replaces the data source's query with the one
 * listaTreinamentos returns, then rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace WELREREL
{
    public partial class listaCursos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect ends the request for visitors without a client number, so the click
            // handlers, which read the session unchecked, only run for logged-in clients.
            if (Session["cod_cliente"] != null)
            {
                WELREREL.dll.Cursos c = new dll.Cursos();
                c.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
                // Nome_curso is unset here, giving the unfiltered list; on postbacks a click
                // handler replaces this query afterwards.
                SqlCursosClientes.SelectCommand = c.listaTreinamentos();
                SqlCursosClientes.DataBind();
                
            }
            else
            {
                Response.Redirect("LOGIN.aspx");
            }
         }

        protected void btSair_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("principal.aspx");
        }    

        protected void btFiltrarCurso_Click(object sender, ImageClickEventArgs e)
        {
            WELREREL.dll.Cursos c = new dll.Cursos();
            c.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            c.Nome_curso = txtTreinamento.Text;
            SqlCursosClientes.SelectCommand = c.listaTreinamentos();
            SqlCursosClientes.DataBind();
            
        }

        protected void btLimparCurso_Click(object sender, ImageClickEventArgs e) 
        {
            WELREREL.dll.Cursos c = new dll.Cursos();
            c.Cod_cliente = Convert.ToInt32(Session["cod_cliente"].ToString());
            txtTreinamento.Text = "";
            // Clearing both the box and Nome_curso restores the unfiltered list.
            c.Nome_curso = "";
            SqlCursosClientes.SelectCommand = c.listaTreinamentos();
            SqlCursosClientes.DataBind();
        }

        protected void btNovoTreinamento_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("cadastroTreinamento.aspx");
        }


    }
}
