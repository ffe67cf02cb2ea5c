using System.Web;
using System.Web.Security;

using System.Data.SqlClient;

namespace WELREREL.dll
{
    public class Criptografia
    {
        private string senha;

        public string Senha
        {
            get { return senha; }
            set { senha = value; }
        }
        private string senha_cripto;

        public string Senha_cripto
        {
            get { return senha_cripto; }
            set { senha_cripto = value; }
        }
        private string usuario;

        public string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }
        private string usuario_cripto;

        public string Usuario_cripto
        {
            get { return usuario_cripto; }
            set { usuario_cripto = value; }
        }

        public string Criptografa_senha()
        {
            this.senha_cripto = FormsAuthentication.HashPasswordForStoringInConfigFile(this.senha, "MD5");
            return this.senha_cripto;
        }
        public string Criptografa_usuario()
        {
            this.usuario_cripto = FormsAuthentication.HashPasswordForStoringInConfigFile(this.usuario, "MD5");
            return this.usuario_cripto;
        }




    }
}
