/*
 * Wraps one SqlConnection opened from the "welrerel" connection string, tracking a status text and
 * a state code (1 open, 2 closed).
 */
using System.Web;
using System.Data.SqlClient;

namespace WELREREL.dll
{
    public class Conexao
    {
        public string Status;
        public int estado;
        public SqlConnection C = new SqlConnection();

        private string cs;

        public string Cs
        {
            get { return cs; }
            set { cs = value; }
        }


        public void Conectar()
        {
            string l_server = "";

            l_server = System.Configuration.ConfigurationManager.ConnectionStrings["welrerel"].ConnectionString;
            cs = l_server;
            C.ConnectionString = l_server;

            C.Open();
            Status = "Conexão aberta!";
            estado = 1;
        }

        public void Desconectar()
        {
            C.Close();
            Status = "Conexao fechada!";
            estado = 2;
            C.Dispose();
            // C is set to null, so this instance cannot call Conectar again; create a new Conexao
            // for each connection.
            C = null;
        }
    }
}
