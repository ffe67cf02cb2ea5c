/*
 * Holds one client's registration data and reads or writes it in the welrerel_cliente table
 * through a Conexao connection. insere_cliente treats the CNPJ as the key: a matching row is
 * updated, otherwise a new active row is inserted, its generated code is read back and an
 * administrator collaborator with access is created for it. pegaCliente copies every column of the
 * row matching Cod_cliente into the fields. Both methods catch exceptions and report through
 * Result and Status, closing the connection on each path.
 */
using System;
using System.Data.SqlClient;

namespace WELREREL.dll
{
    public class Cliente
    {
        private Int32 cod_cliente;
        private Int32 cod_colaborador;
        private string nome_razao;
        private string cnpj;
        private string imagem_logo;
        private string cor_fundo;
        private string cor_menu;
        private DateTime dt_inclusao;
        private string status_cliente;
        private string nome_fantasia;
        private string nome_responsavel;
        private string email_responsavel;
        private string telefone_resp;
        /// <summary>
        /// 1 after a successful insert, update or load and 0 after a failure; Status carries the
        /// matching message.
        /// </summary>
        private int result;
        private string status;

        public Int32 Cod_colaborador
        {
            get { return cod_colaborador; }
            set { cod_colaborador = value; }
        }
        public Int32 Cod_cliente {
            get { return cod_cliente; }
            set { cod_cliente = value; }
        }
        public string Nome_razao {
            get { return nome_razao; }
            set { nome_razao = value; }
        }
        public string Cnpj {
            get { return cnpj; }
            set { cnpj = value; }
        }
        public string Imagem_logo {
            get { return imagem_logo; }
            set { imagem_logo = value; }
        }
        public DateTime Dt_inclusao {
            get { return dt_inclusao; }
            set { dt_inclusao = value; }
        }
        public string Status_cliente {
            get { return status_cliente; }
            set { status_cliente = value; }
        }
        public string Nome_fantasia {
              get { return nome_fantasia; }
            set { nome_fantasia = value; }
        }
        public string Nome_responsavel {
              get { return nome_responsavel; }
            set { nome_responsavel = value; }
        }
        public string Email_responsavel
        {
            get { return email_responsavel; }
            set { email_responsavel = value; }
        }
        public string Telefone_resp {
            get { return telefone_resp; }
            set { telefone_resp = value; }
        }
        public int Result
        {
            get { return result; }
            set { result = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }        

        /// <summary>
        /// Binds the six fields shared by the insert and update; a null field is sent as an empty
        /// string, so every parameter gets a value.
        /// </summary>
        private void adicionaParametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@nome_razao", nome_razao ?? "");
            cmd.Parameters.AddWithValue("@cnpj", cnpj ?? "");
            cmd.Parameters.AddWithValue("@nome_fantasia", nome_fantasia ?? "");
            cmd.Parameters.AddWithValue("@nome_responsavel", nome_responsavel ?? "");
            cmd.Parameters.AddWithValue("@email_responsavel", email_responsavel ?? "");
            cmd.Parameters.AddWithValue("@telefone_resp", telefone_resp ?? "");
        }

        //insere clientes
        public void insere_cliente()
        {
            // A null CNPJ is looked up as the empty string, so it matches a row stored with an
            // empty CNPJ.
            string query;
            Conexao Con = new Conexao();
            try
            {
               query = " Select cod_cliente from welrerel_cliente ";
               query += " Where cnpj = @cnpj";
               Con.Conectar();
               SqlCommand command = new SqlCommand();
               command.Connection = Con.C;
               command.CommandText = query;
               command.Parameters.AddWithValue("@cnpj", cnpj ?? "");
               SqlDataReader dr = command.ExecuteReader();
               if (dr.Read())
               {
                   
                   //cliente já cadastrado, apenas altera os dados!
                   cod_cliente = Convert.ToInt32(dr["cod_cliente"]);
                   // The reader is closed before the next command because SqlClient allows one
                   // open reader per connection unless multiple active result sets are enabled.
                   command.Dispose();
                   dr.Close();
                   dr.Dispose();
                   query = " update welrerel_cliente set ";
                   query += " NOME_RAZAO = @nome_razao,";
                   query += " NOME_FANTASIA = @nome_fantasia,";
                   query += " NOME_RESPONSAVEL = @nome_responsavel,";
                   query += " EMAIL_RESPONSAVEL = @email_responsavel,";
                   query += " TELEFONE_RESP = @telefone_resp";
                   // The update is keyed on CNPJ as well; the code read above only refreshes
                   // cod_cliente.
                   query += " where cnpj = @cnpj";
                   SqlCommand cmd = new SqlCommand(query, Con.C);
                   adicionaParametros(cmd);
                   cmd.ExecuteNonQuery();
                   result = 1;
                   status = "Cadastro efetuado com sucesso";
                   Con.Desconectar(); cmd.Dispose();
               }
               else
               {
                   command.Dispose();
                   dr.Close();
                   dr.Dispose();
                   query = " insert into welrerel_cliente (";
                   query += " NOME_RAZAO,CNPJ, NOME_FANTASIA,NOME_RESPONSAVEL,EMAIL_RESPONSAVEL,TELEFONE_RESP, STATUS_CLIENTE,DT_INCLUSAO)";
                   // New clients start as 'ATIVO' dated by the server clock; cod_cliente is not
                   // supplied, so the code the database assigns is read back by CNPJ below.
                   query += " values (@nome_razao,@cnpj,@nome_fantasia,@nome_responsavel,@email_responsavel,@telefone_resp,'ATIVO',getdate())";
                   SqlCommand cmd = new SqlCommand(query, Con.C);
                   adicionaParametros(cmd);
                   cmd.ExecuteNonQuery();
                   result = 1;
                   status = "Cadastro efetuado com sucesso";
                   query = " Select cod_cliente from welrerel_cliente ";
                   query += " Where cnpj = @cnpj";
                   command = new SqlCommand();
                   command.Connection = Con.C;
                   command.CommandText = query;
                   command.Parameters.AddWithValue("@cnpj", cnpj ?? "");
                   dr = command.ExecuteReader();
                   // If the read-back finds no row, no administrator is created while Result stays
                   // 1.
                   if (dr.Read())
                   {
                       cod_cliente = Convert.ToInt32(dr["cod_cliente"]);
                       // The responsible person becomes the client's first collaborator,
                       // registration "01", birth date set to now.
                       WELREREL.dll.Colaborador coladm = new WELREREL.dll.Colaborador();
                       coladm.Nome = nome_responsavel;
                       coladm.Email = email_responsavel;
                       coladm.Cod_cliente = cod_cliente;
                       coladm.Matricula = "01";
                       coladm.Nascimento = DateTime.Now;
                       coladm.insere_Colaborador();
                       // Access type 2 is set after the collaborator insert and before the access
                       // row is inserted; the Novo_acesso_usu value left afterwards is appended to
                       // Status.
                       coladm.Tipo_acesso = 2;
                       coladm.insere_ColaboradorAcesso();
                       status = status + ". Senha inicial do administrador: " + coladm.Novo_acesso_usu;
                   }
                    Con.Desconectar(); cmd.Dispose();
               }

             
            }
            catch (Exception E)
            {
                // Any failure, including one inside the collaborator calls, ends with Result 0 and
                // the exception text in Status; statements executed before it have already run.
                result = 0;
                status = E.Message;
                Con.Desconectar();
            }
        }

        /// <summary>
        /// Loads the row whose code equals Cod_cliente; being an integer, the code is concatenated
        /// into the SQL as digits.
        /// </summary>
        public void pegaCliente()
        {
            string query;
            Conexao Con = new Conexao();
            try
            {
                query = " SELECT COD_CLIENTE,";
                query += " NOME_RAZAO,";
                query += " CNPJ,";
                query += " IMAGEM_LOGO,";
                query += " COR_FUNDO,";
                query += " COR_MENU,";
                query += " DT_INCLUSAO,";
                query += " STATUS_CLIENTE,";
                query += " NOME_FANTASIA,";
                query += " NOME_RESPONSAVEL,";
                query += " EMAIL_RESPONSAVEL,";
                query += " TELEFONE_RESP";
                query += " FROM WELREREL_CLIENTE  ";
                query += " WHERE ";
                query += " COD_CLIENTE= " + cod_cliente;
                Con.Conectar();
                SqlCommand command = new SqlCommand();
                command.Connection = Con.C;
                command.CommandText = query;
                SqlDataReader dr = command.ExecuteReader();
                // NULL text columns become empty strings through ToString, but a NULL DT_INCLUSAO
                // makes Convert.ToDateTime throw InvalidCastException, which the catch turns into
                // Result 0.
                if (dr.Read())
                {
                    // On success Status is left as any earlier call set it.
                    result = 1;
                    cod_cliente = Convert.ToInt32(dr["COD_CLIENTE"]);
                    nome_razao = dr["NOME_RAZAO"].ToString();
                    cnpj = dr["CNPJ"].ToString();
                    imagem_logo = dr["IMAGEM_LOGO"].ToString();
                    cor_fundo = dr["COR_FUNDO"].ToString();
                    cor_menu = dr["COR_MENU"].ToString();
                    dt_inclusao = Convert.ToDateTime(dr["DT_INCLUSAO"]);
                    status_cliente= dr["STATUS_CLIENTE"].ToString();
                    nome_fantasia = dr["NOME_FANTASIA"].ToString();
                    nome_responsavel = dr["NOME_RESPONSAVEL"].ToString();
                    email_responsavel = dr["EMAIL_RESPONSAVEL"].ToString();
                    telefone_resp = dr["TELEFONE_RESP"].ToString();                    
                    Con.Desconectar();
                }
                else
                {
                    result = 0;
                    status = "Informações não encontradas.";
                    Con.Desconectar();
                }
                command.Dispose(); dr.Close(); dr.Dispose();
            }
            catch (Exception E)
            {
                result = 0;
                status = E.Message;
                Con.Desconectar();
            }
        }
    }
}
