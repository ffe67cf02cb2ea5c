/*
 * Password and user-name hashing helpers that keep plain and hashed values in properties. A stored
 * password is the base64 salt, a colon, then the base64 PBKDF2 key, and Confere_senha re-derives
 * the key from Senha to compare. Gera_senha also sets Senha, so Criptografa_senha called next
 * hashes the generated password.
 */
using System;
using System.Security.Cryptography;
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

        // guarda a senha como sal:hash, com sal aleatório e PBKDF2
        public string Criptografa_senha()
        {
            byte[] sal = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(sal);
            // A 16-byte salt and a 32-byte key encode to 24 and 44 base64 characters, so the
            // stored string is 69 characters long.
            this.senha_cripto = Convert.ToBase64String(sal) + ":" + Convert.ToBase64String(Deriva(this.senha, sal));
            return this.senha_cripto;
        }
        public bool Confere_senha(string senha_guardada)
        {
            string[] partes = senha_guardada.Split(':');
            // Text without exactly one colon fails, while malformed base64 in either part throws
            // instead of returning false.
            if (partes.Length != 2)
            {
                return false;
            }
            byte[] esperado = Convert.FromBase64String(partes[1]);
            byte[] calculado = Deriva(this.senha, Convert.FromBase64String(partes[0]));
            // Starting from the length difference and OR-ing every byte XOR avoids early exits, so
            // the loop's run time does not depend on where a mismatch falls.
            int diferenca = esperado.Length ^ calculado.Length;
            for (int i = 0; i < esperado.Length && i < calculado.Length; i++)
            {
                diferenca |= esperado[i] ^ calculado[i];
            }
            return diferenca == 0;
        }
        // senha inicial de um novo acesso: aleatória, mostrada uma vez a quem o criou
        public string Gera_senha()
        {
            byte[] aleatorio = new byte[6];
            new RNGCryptoServiceProvider().GetBytes(aleatorio);
            // Six random bytes encode to exactly eight base64 characters with no padding.
            this.senha = Convert.ToBase64String(aleatorio);
            return this.senha;
        }
        private static byte[] Deriva(string senha, byte[] sal)
        {
            // The iteration count, hash and key length must stay fixed, since changing any of them
            // makes every stored hash fail verification.
            return new Rfc2898DeriveBytes(senha, sal, 10000, HashAlgorithmName.SHA256).GetBytes(32);
        }
        public string Criptografa_usuario()
        {
            // Unsalted: the same user name always yields the same 32-character uppercase hex
            // string.
            this.usuario_cripto = FormsAuthentication.HashPasswordForStoringInConfigFile(this.usuario, "MD5");
            return this.usuario_cripto;
        }




    }
}
