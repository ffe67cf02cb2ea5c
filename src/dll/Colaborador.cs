/*
 * Data object for a collaborator and its access record, whose public properties act as both inputs
 * and outputs of the SQL Server operations below. Callers set the key properties (mostly
 * Cod_colaborador and Cod_cliente), call a method, then read Result and Status: Result generally
 * ends as 1 after a write or a successful read and 0 when a lookup finds nothing, and Status
 * carries a message or the text of a caught exception. Each method that talks to the database
 * creates its own Conexao, runs its commands over cx.C and calls Desconectar on each branch and in
 * the catch. The methods returning a string only build a query for the caller to run, while the
 * others execute at once and copy the columns they read back into the fields.
 */
namespace WELREREL.dll
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;

    public class Colaborador
    {
        /// <summary>
        /// Key of the collaborator row; most queries filter on it, and insere_Colaborador,
        /// insere_ColaboradorTreinamento, insere_ColaboradorAcesso and ValidaAcesso overwrite it
        /// from what they read.
        /// </summary>
        private int cod_colaborador;
        /// <summary>
        /// Client key; most lookups also require WELREREL_CLIENTE_COD_CLIENTE to equal it, and
        /// ValidaAcesso fills it in on success.
        /// </summary>
        private int cod_cliente;
        private String matricula;
        private int status_colaborador;
        private DateTime data_inclusao;
        private String nome;
        private DateTime nascimento;
        private String foto;
        private String email;
        /// <summary>
        /// Plain password text given to ValidaAcesso; it becomes the Criptografia Senha that
        /// Confere_senha checks against the stored ACESSO_USU.
        /// </summary>
        private String usu_acesso;
        private String usuario;
        private int status_acesso;
        /// <summary>
        /// Outcome flag read by callers after each call: 1 for success, 0 for not found or an
        /// existing row, and in alterarSenha and alteraArquivo also for a caught error.
        /// </summary>
        private int result;
        private int tipo_acesso;
        /// <summary>
        /// Input of alterarSenha (the new password) and output of insere_ColaboradorAcesso, which
        /// stores the Gera_senha result here for the caller to read.
        /// </summary>
        private String novo_acesso_usu;
        /// <summary>
        /// Filled by alterarSenha from Criptografa_senha before it is written; crpt_usuario below
        /// comes from Criptografa_usuario there and from CRPT_USUARIO in ValidaAcesso.
        /// </summary>
        private String crpt_usu_acesso;
        private String crpt_usuario;
        /// <summary>
        /// User message or exception text; it is not cleared at the start of a call, so a success
        /// that sets no message leaves an earlier text in place.
        /// </summary>
        private String status;
        /// <summary>
        /// Set only by ValidaAcesso from USU_MASTER, with a NULL column read as 0.
        /// </summary>
        private int usu_master;
        private int id_usuario;
        public int Cod_colaborador
        {
            get { return cod_colaborador; }
            set { cod_colaborador = value; }
        }
        public int Cod_cliente
        {
            get { return cod_cliente; }
            set { cod_cliente = value; }
        }
        public int Id_usuario
        {
            get { return id_usuario; }
            set { id_usuario = value; }
        }
        public String Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }
        public String Crpt_usu_acesso
        {
            get { return crpt_usu_acesso; }
            set { crpt_usu_acesso = value; }
        }
        public String Crpt_usuario
        {
            get { return crpt_usuario; }
            set { crpt_usuario = value; }
        }
        public String Novo_acesso_usu
        {
            get { return novo_acesso_usu; }
            set { novo_acesso_usu = value; }
        }
        public int Status_colaborador
        {
            get { return status_colaborador; }
            set { status_colaborador = value; }
        }
        public DateTime Data_inclusao
        {
            get { return data_inclusao; }
            set { data_inclusao = value; }
        }
        public String Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public DateTime Nascimento
        {
            get { return nascimento; }
            set { nascimento = value; }
        }
        public String Foto
        {
            get { return foto; }
            set { foto = value; }
        }
        public String Email
        {
            get { return email; }
            set { email = value; }
        }
        public String Usu_acesso
        {
            get { return usu_acesso; }
            set { usu_acesso = value; }
        }
        public String Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }
        public String Status
        {
            get { return status; }
            set { status = value; }
        }
        public int Result
        {
            get { return result; }
            set { result = value; }
        }
        public int Tipo_acesso
        {
            get { return tipo_acesso; }
            set { tipo_acesso = value; }
        }
        public int Status_acesso
        {
            get { return status_acesso; }
            set { status_acesso = value; }
        }
        public int Usu_master
        {
            get { return usu_master; }
            set { usu_master = value; }
        }
        /// <summary>
        /// Links the current collaborator to training cod_treinamento only if that link is absent:
        /// a found link gives Result 0 and no message, otherwise one row is inserted and Result
        /// becomes 1. Both codes go into the SQL as integer text.
        /// </summary>
        public void insere_ColaboradorTreinamento(int cod_treinamento)
        {
            Conexao cx = new Conexao();
            try
            {
                String comandSql = " SELECT WELREREL_TREINAMENTO_COD_TREINAMENTO, WELREREL_COLABORADORES_COD_COLABORADOR AS COD_COLABORADOR";
                comandSql = comandSql + " FROM welrerel_treina_colaborador ";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " WELREREL_COLABORADORES_COD_COLABORADOR = " + cod_colaborador + "";
                comandSql = comandSql + " and WELREREL_TREINAMENTO_COD_TREINAMENTO = " + cod_treinamento + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                myCommand.CommandText = comandSql;
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    result = 0;
                    // Reads back the same code used in the filter, so cod_colaborador keeps its
                    // value.
                    cod_colaborador = Convert.ToInt32(myReader["COD_COLABORADOR"]);
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    cx.Desconectar();
                }
                else
                {
                    // The reader is disposed before the insert runs, since SqlClient rejects a new
                    // command on a connection that still has an open reader unless MARS is
                    // enabled.
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    comandSql = " insert into welrerel_treina_colaborador ( ";
                    comandSql = comandSql + " WELREREL_TREINAMENTO_COD_TREINAMENTO,";
                    comandSql = comandSql + " WELREREL_COLABORADORES_COD_COLABORADOR)";
                    comandSql = comandSql + " values (";
                    comandSql = comandSql + cod_treinamento + ",";
                    comandSql = comandSql + Cod_colaborador + ")";
                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);

                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";
                    cx.Desconectar();
                    myCommand1.Dispose();
                }
            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                // Any failure, from connecting or from either command, leaves Result as it was and
                // puts the exception text in Status.
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Saves the collaborator as an upsert keyed by both cod_colaborador and cod_cliente: a
        /// matching row has NOME, EMAIL and DATA_INCLUSAO updated, otherwise a new row is inserted
        /// and cod_colaborador is replaced by its generated identity. A code that matches no row
        /// for this client, such as 0, leads to the insert branch.
        /// </summary>
        public void insere_Colaborador()
        {
            Conexao cx = new Conexao();
            try
            {
                String comandSql = " SELECT COD_COLABORADOR";
                comandSql = comandSql + " FROM WELREREL_COLABORADORES ";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " cod_colaborador = " + cod_colaborador + "";
                comandSql = comandSql + " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                myCommand.CommandText = comandSql;
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    // Set to 0 here but back to 1 once the update runs, so a caller sees 0 only if
                    // the update throws.
                    result = 0;
                    cod_colaborador = Convert.ToInt32(myReader["COD_COLABORADOR"]);
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    comandSql = " update WELREREL_COLABORADORES set ";
                    comandSql = comandSql + " NOME = @nome";
                    comandSql = comandSql + " ,EMAIL = @email";
                    // DATA_INCLUSAO receives the local time as text in the current culture's
                    // default format, which the server must parse, unlike the fixed pattern used
                    // on insert.
                    comandSql = comandSql + " ,DATA_INCLUSAO = '" + DateTime.Now + "'";
                    comandSql = comandSql + " WHERE ";
                    comandSql = comandSql + " COD_COLABORADOR = " + cod_colaborador + "";
                    comandSql = comandSql + " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                    myCommand1.Parameters.AddWithValue("@nome", nome ?? "");
                    myCommand1.Parameters.AddWithValue("@email", email ?? "");
                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro alterado com sucesso";
                    cx.Desconectar();
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                }
                else
                {
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    // New rows start with STATUS_COLABORADOR 1, which ValidaAcesso requires for a
                    // login; MATRICULA, NOME and EMAIL go through parameters, null becoming an
                    // empty string.
                    comandSql = " insert into WELREREL_COLABORADORES ( ";
                    comandSql = comandSql + " WELREREL_CLIENTE_COD_CLIENTE,";
                    comandSql = comandSql + " MATRICULA,";
                    comandSql = comandSql + " STATUS_COLABORADOR,";
                    comandSql = comandSql + " DATA_INCLUSAO,";
                    comandSql = comandSql + " NOME,";
                    comandSql = comandSql + " NASCIMENTO,";
                    comandSql = comandSql + " EMAIL)";
                    comandSql = comandSql + " values (";
                    comandSql = comandSql + cod_cliente + ",";
                    comandSql = comandSql + "@matricula,";
                    comandSql = comandSql + "1,'";
                    // A '/' in a .NET format string stands for the current culture's date
                    // separator, so the literal sent depends on the thread culture; NASCIMENTO
                    // below is formatted the same way, with no time part.
                    comandSql = comandSql + DateTime.Now.ToString("yyyy/MM/dd") + "',";
                    comandSql = comandSql + "@nome,'";
                    comandSql = comandSql + nascimento.ToString("yyyy/MM/dd") + "',";
                    comandSql = comandSql + "@email)";

                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                    myCommand1.Parameters.AddWithValue("@matricula", matricula ?? "");
                    myCommand1.Parameters.AddWithValue("@nome", nome ?? "");
                    myCommand1.Parameters.AddWithValue("@email", email ?? "");

                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";

                    // @@IDENTITY is read on the same connection straight after the insert, giving
                    // the last identity value generated in that session; if no row comes back,
                    // cod_colaborador keeps its earlier value.
                    comandSql = " select @@IDENTITY AS COD_COLABORADOR ";

                    SqlCommand myCommand2 = new SqlCommand();
                    myCommand2.Connection = cx.C;
                    myCommand2.CommandText = comandSql;
                    SqlDataReader myReader1 = myCommand2.ExecuteReader();
                    if (myReader1.Read())
                    {
                        cod_colaborador = Convert.ToInt32(myReader1["COD_COLABORADOR"]);
                    }
                    cx.Desconectar();
                    myCommand1.Dispose();
                }
            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                status = error.Message;
                cx.Desconectar();
            }
        }

        //METODOS
        public void alterarSenha()
        {
            // Changes the password of the collaborator in cod_colaborador to novo_acesso_usu,
            // which the caller must set first. The lookup only checks that an access row joined to
            // a collaborator exists for the code; none of the selected columns are read.
            Conexao cx = new Conexao();
            try
            {
                String comandSql = " SELECT ID_ACESSO, WELREREL_COLABORADORES_COD_COLABORADOR,WELREREL_CLIENTE_COD_CLIENTE, USU_MASTER,TIPO_ACESSO ,CRPT_USUARIO ";
                comandSql = comandSql + " FROM WELREREL_COLABORADOR_ACESSO  A ";
                comandSql = comandSql + " inner join WELREREL_COLABORADORES B ON B.COD_COLABORADOR = A.WELREREL_COLABORADORES_COD_COLABORADOR";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " COD_COLABORADOR = " + cod_colaborador + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                myCommand.CommandText = comandSql;
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    // The Criptografia instance gets the new password as Senha and the
                    // collaborator code as text as Usuario; both results are also left in the
                    // public Crpt_usu_acesso and Crpt_usuario properties.
                    Criptografia cripto = new Criptografia();
                    cripto.Senha = novo_acesso_usu;
                    cripto.Usuario = cod_colaborador.ToString();
                    Crpt_usu_acesso = cripto.Criptografa_senha();
                    Crpt_usuario = cripto.Criptografa_usuario();

                    // ACESSO_USU and CRPT_USU_ACESSO both receive the Criptografa_senha result,
                    // and data_altera takes the server clock through getdate().
                    comandSql = " update WELREREL_COLABORADOR_ACESSO set ACESSO_USU = @acesso_usu";
                    comandSql = comandSql + ", data_altera = getdate() , CRPT_USUARIO = @crpt_usuario, CRPT_USU_ACESSO = @crpt_usu_acesso";
                    comandSql = comandSql + " where WELREREL_COLABORADORES_COD_COLABORADOR = " + cod_colaborador;
                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                    myCommand1.Parameters.AddWithValue("@acesso_usu", Crpt_usu_acesso ?? "");
                    myCommand1.Parameters.AddWithValue("@crpt_usuario", Crpt_usuario ?? "");
                    myCommand1.Parameters.AddWithValue("@crpt_usu_acesso", Crpt_usu_acesso ?? "");

                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Alteração efetuada com sucesso";
                    cx.Desconectar();
                }
                else
                {
                    // No access row for the code: Result 0 with the message, and nothing is
                    // written.
                    result = 0;
                    status = "Senha anterior não confere!";
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    cx.Desconectar();
                }
            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                // Unlike most methods here, a failure also forces Result to 0, so a caller testing
                // Result == 1 treats it as failed.
                result = 0;
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Sets CRPT_USUARIO and CRPT_USU_ACESSO to NULL on the collaborator's access row and
        /// leaves ACESSO_USU as it is; Result becomes 1 once the update runs, whether or not a row
        /// matched.
        /// </summary>
        public void resetSenha()
        {
            Conexao cx = new Conexao();
            try
            {
                cx.Conectar();

                String comandSql = " update WELREREL_COLABORADOR_ACESSO set ";
                comandSql = comandSql + " CRPT_USUARIO = null";
                comandSql = comandSql + " ,CRPT_USU_ACESSO = null";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " WELREREL_COLABORADORES_COD_COLABORADOR = " + cod_colaborador + "";
                System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                myCommand1.ExecuteNonQuery();
                result = 1;
                status = "Cadastro alterado com sucesso";
                cx.Desconectar();

            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                // A failure keeps the previous Result and only sets Status.
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Creates or updates the collaborator's access row. The lookup joins to
        /// WELREREL_COLABORADORES and filters by cod_cliente, so an access row only counts as
        /// existing when its collaborator belongs to this client; otherwise the insert branch runs.
        /// </summary>
        public void insere_ColaboradorAcesso()
        {
            Conexao cx = new Conexao();
            try
            {
                String comandSql = " SELECT WELREREL_COLABORADORES_COD_COLABORADOR";
                comandSql = comandSql + " FROM WELREREL_COLABORADOR_ACESSO A ";
                comandSql = comandSql + " INNER JOIN WELREREL_COLABORADORES B ON A.WELREREL_COLABORADORES_COD_COLABORADOR = B.COD_COLABORADOR ";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " cod_colaborador = " + cod_colaborador + "";
                comandSql = comandSql + " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                myCommand.CommandText = comandSql;
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    result = 0;
                    cod_colaborador = Convert.ToInt32(myReader["WELREREL_COLABORADORES_COD_COLABORADOR"]);
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    comandSql = " update WELREREL_COLABORADOR_ACESSO set ";
                    // An existing row only has TIPO_ACESSO and DATA_ALTERA changed, the integer
                    // being written as a quoted literal.
                    comandSql = comandSql + " tipo_ACESSO = '" + tipo_acesso + "'";
                    comandSql = comandSql + " ,DATA_ALTERA = '" + DateTime.Now.ToString("yyyy/MM/dd") + "'";
                    comandSql = comandSql + " WHERE ";
                    comandSql = comandSql + " WELREREL_COLABORADORES_COD_COLABORADOR = " + cod_colaborador + "";
                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro alterado com sucesso";
                    cx.Desconectar();
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                }
                else
                {
                    myCommand.Dispose();
                    myReader.Close();
                    myReader.Dispose();
                    // A new access row gets a password from Gera_senha, kept in novo_acesso_usu so
                    // the caller can read it afterwards; ACESSO_USU stores what Criptografa_senha
                    // returns on the same Criptografia instance.
                    Criptografia cripto = new Criptografia();
                    novo_acesso_usu = cripto.Gera_senha();
                    comandSql = " insert into WELREREL_COLABORADOR_ACESSO ( ";
                    comandSql = comandSql + " WELREREL_COLABORADORES_COD_COLABORADOR,";
                    comandSql = comandSql + " TIPO_ACESSO,";
                    comandSql = comandSql + " ACESSO_USU,";
                    comandSql = comandSql + " CRPT_USUARIO,";
                    comandSql = comandSql + " CRPT_USU_ACESSO,";
                    comandSql = comandSql + " STATUS_ACESSO,";
                    comandSql = comandSql + " DATA_INC)";
                    comandSql = comandSql + " values (";
                    comandSql = comandSql + cod_colaborador + ",";
                    comandSql = comandSql + tipo_acesso + ",";
                    comandSql = comandSql + "@acesso_usu,";
                    // CRPT_USUARIO and CRPT_USU_ACESSO start as NULL, the same state resetSenha
                    // leaves them in, and STATUS_ACESSO starts as '1'.
                    comandSql = comandSql + "NULL,";
                    comandSql = comandSql + "NULL,'";
                    comandSql = comandSql + "1','";
                    comandSql = comandSql + DateTime.Now.ToString("yyyy/MM/dd") + "')";

                    System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                    myCommand1.Parameters.AddWithValue("@acesso_usu", cripto.Criptografa_senha());

                    myCommand1.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";
                    cx.Desconectar();
                    myCommand1.Dispose();
                }
            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                // A failure leaves Result unchanged; only Status shows it.
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Builds, but does not run, a query for menu entries whose type is in tipos_menu, sorted
        /// by DESCRICAO. tipos_menu is placed verbatim inside IN ( ), so it must be a
        /// comma-separated list: "1,3" gives "in (1,3)".
        /// </summary>
        public String pegaMenu(String tipos_menu)
        {
            String sql;
            string SQL = null;
            try
            {
                //cria a string sql, com o comando SQL.
                sql = "  select ";
                sql = sql + "  ID_MENU, ";
                sql = sql + "  WELREREL_TIPO_MENU_ID_TIPO_MENU,";
                sql = sql + "  DESCRICAO,";
                sql = sql + "  STATUS_MENU,";
                sql = sql + "  LINK_MENU";
                sql = sql + "  from WELREREL_MENU";
                sql = sql + "  where  WELREREL_TIPO_MENU_ID_TIPO_MENU in (" + tipos_menu + ") ORDER BY DESCRICAO";

                SQL = sql;
            }
            //se houver algum erro, mostra a mensagem
            catch (System.Data.SqlClient.SqlException ex)
            {
                status = "Erro ao obter Arquivos" + ex;
            }
            //retorna a string sql
            return SQL;
        }
        /// <summary>
        /// Loads NOME, EMAIL, NASCIMENTO and FOTO of the collaborator matching both cod_colaborador
        /// and Cod_cliente into the fields; Result 1 when found, 0 with a not-found message
        /// otherwise.
        /// </summary>
        public void pegaDadosColabrador()
        {

            Conexao cx = new Conexao();
            try
            {
                //cria a string sql, com o comando SQL.
                String comandSql = " SELECT NOME,EMAIL,NASCIMENTO,FOTO";
                comandSql = comandSql + " FROM WELREREL_COLABORADORES  ";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " COD_COLABORADOR= " + cod_colaborador + "";
                comandSql = comandSql + " AND WELREREL_CLIENTE_COD_CLIENTE = " + Cod_cliente + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                //atribui a string, a variavel myCommand
                myCommand.CommandText = comandSql;
                //executa a string sql
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    result = 1;
                    // ToString on a NULL column yields an empty string, so a NULL NOME, EMAIL or
                    // FOTO becomes "".
                    nome = myReader["NOME"].ToString();
                    email = myReader["EMAIL"].ToString();
                    nascimento = Convert.ToDateTime(myReader["NASCIMENTO"]);
                    foto = myReader["FOTO"].ToString();

                    cx.Desconectar();
                }
                //caso contrario, dispara uma mensagem.
                else
                {
                    result = 0;
                    status = "Informações não encontradas.";
                    cx.Desconectar();
                }
                myCommand.Dispose();
                myReader.Close();
                myReader.Dispose();
            }
            catch (Exception error)
            {
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Like pegaDadosColabrador, but also reads MATRICULA and TIPO_ACESSO and goes through the
        /// inner join with WELREREL_COLABORADOR_ACESSO, so a collaborator without an access row
        /// gives Result 0. DESC_TIPO_ACESSO is selected but not copied into any field.
        /// </summary>
        public void pegaColabradorGrid()
        {

            Conexao cx = new Conexao();
            try
            {
                //cria a string sql, com o comando SQL.
                String comandSql = "SELECT ";
                comandSql = comandSql + " COD_COLABORADOR,";
                comandSql = comandSql + " NOME, ";
                comandSql = comandSql + " EMAIL,";
                comandSql = comandSql + " NASCIMENTO,";
                comandSql = comandSql + " MATRICULA,";
                comandSql = comandSql + " FOTO,";
                comandSql = comandSql + " TIPO_ACESSO,";
                // The nested CASE maps TIPO_ACESSO 1, 2 and 3 to labels; any other value passes
                // every branch, none of which has an ELSE, and yields NULL.
                comandSql = comandSql + " CASE WHEN TIPO_ACESSO = 1 THEN 'PADRÃO' ";
                comandSql = comandSql + " ELSE ";
                comandSql = comandSql + " CASE WHEN TIPO_ACESSO = 2 THEN 'ADMINISTRADOR' ";
                comandSql = comandSql + " ELSE";
                comandSql = comandSql + " CASE WHEN TIPO_ACESSO = 3 THEN 'ADMINISTRADOR FERRAMENTA'";
                comandSql = comandSql + " END";
                comandSql = comandSql + " END";
                comandSql = comandSql + " END AS DESC_TIPO_ACESSO";
                comandSql = comandSql + " FROM WELREREL_COLABORADOR_ACESSO  A";
                comandSql = comandSql + " inner join WELREREL_COLABORADORES B ON B.COD_COLABORADOR = A.WELREREL_COLABORADORES_COD_COLABORADOR ";
                comandSql = comandSql + " WHERE  WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                comandSql = comandSql + " AND COD_COLABORADOR = " + cod_colaborador + "";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                //atribui a string, a variavel myCommand
                myCommand.CommandText = comandSql;
                //executa a string sql
                SqlDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    result = 1;
                    nome = myReader["NOME"].ToString();
                    email = myReader["EMAIL"].ToString();
                    matricula = myReader["MATRICULA"].ToString();
                    // TIPO_ACESSO goes through ToString and then Convert.ToInt32, so a NULL
                    // column, read as "", throws and lands in the catch.
                    tipo_acesso = Convert.ToInt32(myReader["TIPO_ACESSO"].ToString());
                    nascimento = Convert.ToDateTime(myReader["NASCIMENTO"]);
                    foto = myReader["FOTO"].ToString();
                    cx.Desconectar();
                }
                //caso contrario, dispara uma mensagem.
                else
                {
                    result = 0;
                    status = "Informações não encontradas.";
                    cx.Desconectar();
                }
                myCommand.Dispose();
                myReader.Close();
                myReader.Dispose();
            }
            catch (Exception error)
            {
                status = error.Message;
                cx.Desconectar();
            }
        }
        //metodos
        public void alteraArquivo()
        {
            // Writes foto into FOTO of the row with cod_colaborador, null being stored as an empty
            // string, with no cod_cliente filter; the affected-row count is not checked, so Result
            // is 1 whenever the update runs.
            Conexao cx = new Conexao();
            try
            {
                cx.Conectar();

                String comandSql = " update WELREREL_COLABORADORES set FOTO = @foto";
                comandSql = comandSql + " where COD_COLABORADOR = " + cod_colaborador;
                System.Data.SqlClient.SqlCommand myCommand1 = new System.Data.SqlClient.SqlCommand(comandSql, cx.C);
                myCommand1.Parameters.AddWithValue("@foto", foto ?? "");

                myCommand1.ExecuteNonQuery();
                result = 1;
                status = "Foto alterada com sucesso!";
                cx.Desconectar();
            }
            //se houver algum erro de aplicação... apresentar a mensagem.
            catch (Exception error)
            {
                result = 0;
                status = error.Message;
                cx.Desconectar();
            }
        }
        /// <summary>
        /// Builds a query for this client's collaborators not yet linked to training
        /// cod_treinamento; the subquery counts only links whose collaborator belongs to the same
        /// client.
        /// </summary>
        public String pegaColaboradoresNaoMatriculados(int cod_treinamento)
        {
            string sql ;
            string SQL = null;
            try
            {
                //cria a string sql, com o comando SQL.
                sql = " select";
                sql = sql + " COD_COLABORADOR,";
                sql = sql + " NOME,";
                sql = sql + " EMAIL";
                sql = sql + " FROM WELREREL_COLABORADORES  A";
                sql = sql + " where COD_COLABORADOR not in (select WELREREL_COLABORADORES_COD_COLABORADOR from welrerel_treina_colaborador A";
                sql = sql + " inner join welrerel_colaboradores B on A.WELREREL_COLABORADORES_COD_COLABORADOR = B.COD_COLABORADOR";
                sql = sql + " where";
                sql = sql + " WELREREL_TREINAMENTO_COD_TREINAMENTO = " + cod_treinamento + "";
                sql = sql + " and WELREREL_CLIENTE_COD_CLIENTE =" + cod_cliente + "";
                sql = sql + " )";
                sql = sql + " and WELREREL_CLIENTE_COD_CLIENTE =" + cod_cliente + "";
                // A non-empty nome adds a contains-style LIKE filter; single quotes are doubled,
                // so a'b reaches SQL as a''b inside the pattern, while % and _ in nome still act
                // as LIKE wildcards.
                if (nome != "" && nome != null)
                {
                    sql = sql + " and nome like '%" + nome.Replace("'", "''") + "%'";
                }
                SQL = sql;
            }
            //se houver algum erro, mostra a mensagem
            catch (System.Data.SqlClient.SqlException ex)
            {
                status = "Erro ao obter dados" + ex;
            }
            //retorna a string sql
            return SQL;

        }
        /// <summary>
        /// Builds the listing query for the client's collaborators that have an access row, with
        /// the same TIPO_ACESSO labels as pegaColabradorGrid.
        /// </summary>
        public String pegaColaboradores()
        {
            string sql;
            string SQL = null;
            try
            {
                //cria a string sql, com o comando SQL.
                sql = "SELECT ";
                sql = sql + " COD_COLABORADOR,";
                sql = sql + " NOME, ";
                sql = sql + " EMAIL,";
                sql = sql + " TIPO_ACESSO,";
                sql = sql + " CASE WHEN TIPO_ACESSO = 1 THEN 'PADRÃO' ";
                sql = sql + " ELSE ";
                sql = sql + " CASE WHEN TIPO_ACESSO = 2 THEN 'ADMINISTRADOR' ";
                sql = sql + " ELSE";
                sql = sql + " CASE WHEN TIPO_ACESSO = 3 THEN 'ADMINISTRADOR FERRAMENTA'";
                sql = sql + " END";
                sql = sql + " END";
                sql = sql + " END AS DESC_TIPO_ACESSO";
                sql = sql + " FROM WELREREL_COLABORADOR_ACESSO  A";
                sql = sql + " inner join WELREREL_COLABORADORES B ON B.COD_COLABORADOR = A.WELREREL_COLABORADORES_COD_COLABORADOR ";
                sql = sql + " WHERE  WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                // Only an empty string skips the filter: a null nome passes the test and, through
                // ?? "", adds LIKE '%%', which drops rows whose NOME is NULL but keeps every other
                // row.
                if (nome != "")
                {
                    sql = sql + " and nome like '%" + (nome ?? "").Replace("'", "''") + "%'";
                }
                SQL = sql;
            }
            //se houver algum erro, mostra a mensagem
            catch (System.Data.SqlClient.SqlException ex)
            {
                status = "Erro ao obter dados" + ex;
            }
            //retorna a string sql
            return SQL;
        }
        //metodos
        public String pegaColaboradoresFiltro()
        {
            // Same query as pegaColaboradores except that the NOME filter is always added; a null
            // or empty nome gives LIKE '%%', which matches every row whose NOME is not NULL.
            string sql;
            string SQL = null;
            try
            {
                //cria a string sql, com o comando SQL.
                sql = "SELECT ";
                sql = sql + " COD_COLABORADOR,";
                sql = sql + " NOME, ";
                sql = sql + " EMAIL,";
                sql = sql + " TIPO_ACESSO,";
                sql = sql + " CASE WHEN TIPO_ACESSO = 1 THEN 'PADRÃO' ";
                sql = sql + " ELSE ";
                sql = sql + " CASE WHEN TIPO_ACESSO = 2 THEN 'ADMINISTRADOR' ";
                sql = sql + " ELSE";
                sql = sql + " CASE WHEN TIPO_ACESSO = 3 THEN 'ADMINISTRADOR FERRAMENTA'";
                sql = sql + " END";
                sql = sql + " END";
                sql = sql + " END AS DESC_TIPO_ACESSO";
                sql = sql + " FROM WELREREL_COLABORADOR_ACESSO  A";
                sql = sql + " inner join WELREREL_COLABORADORES B ON B.COD_COLABORADOR = A.WELREREL_COLABORADORES_COD_COLABORADOR ";
                sql = sql + " WHERE  WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente + "";
                sql = sql + " and NOME like '%" + (nome ?? "").Replace("'", "''") + "%'";
                SQL = sql;
            }
            //se houver algum erro, mostra a mensagem
            catch (System.Data.SqlClient.SqlException ex)
            {
                status = "Erro ao obter dados" + ex;
            }
            //retorna a string sql
            return SQL;
        }
        /// <summary>
        /// Checks a login: finds the access row of an active collaborator (status_colaborador = 1)
        /// whose code equals usuario, then asks Confere_senha whether usu_acesso matches the stored
        /// ACESSO_USU. On success it copies the client, code, CRPT_USUARIO, name, master flag and
        /// access type into the fields and sets Result 1.
        /// </summary>
        public void ValidaAcesso()
        {
            Conexao cx = new Conexao();
            try
            {
                String comandSql = " SELECT WELREREL_COLABORADORES_COD_COLABORADOR,CRPT_USUARIO,NOME,WELREREL_CLIENTE_COD_CLIENTE, USU_MASTER,TIPO_ACESSO,ACESSO_USU ";
                comandSql = comandSql + " FROM WELREREL_COLABORADOR_ACESSO  A ";
                comandSql = comandSql + " inner join WELREREL_COLABORADORES B ON B.COD_COLABORADOR = A.WELREREL_COLABORADORES_COD_COLABORADOR";
                comandSql = comandSql + " WHERE ";
                comandSql = comandSql + " COD_COLABORADOR = @usuario";
                comandSql = comandSql + " and status_colaborador = 1";
                cx.Conectar();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = cx.C;
                myCommand.CommandText = comandSql;
                myCommand.Parameters.AddWithValue("@usuario", usuario ?? "");
                SqlDataReader myReader = myCommand.ExecuteReader();
                Criptografia cripto = new Criptografia();
                cripto.Senha = usu_acesso ?? "";

                // && short-circuits, so Confere_senha runs only when a row was read; an unknown
                // user and a wrong password end in the same branch with the same message.
                if (myReader.Read() && cripto.Confere_senha(myReader["ACESSO_USU"].ToString()))
                {
                    result = 1;
                    cod_cliente = Convert.ToInt32(myReader["WELREREL_CLIENTE_COD_CLIENTE"]);
                    cod_colaborador = Convert.ToInt32(myReader["WELREREL_COLABORADORES_COD_COLABORADOR"]);
                    crpt_usuario = myReader["CRPT_USUARIO"].ToString();
                    nome = myReader["NOME"].ToString();
                    // A NULL USU_MASTER comes back as DBNull, whose ToString is empty, so the else
                    // branch sets 0 where Convert.ToInt32 would throw.
                    if (myReader["USU_MASTER"] != null && myReader["USU_MASTER"].ToString() != "")
                    {
                        usu_master = Convert.ToInt32(myReader["USU_MASTER"]);
                    }
                    else
                    {
                        usu_master = 0;
                    }
                    tipo_acesso = Convert.ToInt32(myReader["TIPO_ACESSO"]);
                    cx.Desconectar();
                }
                else
                {
                    // On either failure Result is 0 and the other fields keep their earlier
                    // values.
                    result = 0;
                    status = "usuário ou senha inválidos.";
                    cx.Desconectar();
                }
                myCommand.Dispose();
                myReader.Close();
                myReader.Dispose();
            }
            catch (Exception error)
            {
                // A failure leaves Result unchanged; only Status shows it.
                status = error.Message;
                cx.Desconectar();
            }
        }
    }
}
