/*
 * Holds one course or training record for a client in plain fields and moves it to and from SQL
 * Server tables. Callers set the key fields (cod_cliente, id_curso, cod_treinamento,
 * cod_colaborador) and then call a method. The insere and atualiza methods run a lookup on a
 * Conexao connection, then an update or an insert. The pega methods that return void fill fields
 * from one row. The lista, carrega and pegaCursos methods only build SQL text for a caller's data
 * source. Write methods report through Result, 1 on success and 0 otherwise, with a message in
 * Status, so callers read both afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data.Odbc;


namespace WELREREL.dll
{
    public class Cursos
    {
        private System.Int32 id_curso;

        public System.Int32 Id_curso
        {
            get { return id_curso; }
            set { id_curso = value; }
        }
        /// <summary>
        /// Zero until a caller sets it or insere_Treinamento stores a new identity;
        /// insere_Treinamento uses it to choose between update and insert.
        /// </summary>
        private System.Int32 cod_treinamento ;

        public System.Int32 Cod_treinamento
        {
            get { return cod_treinamento; }
            set { cod_treinamento = value; }
        }
        private System.Int32 cod_colaborador;

        public System.Int32 Cod_colaborador
        {
            get { return cod_colaborador; }
            set { cod_colaborador = value; }
        }
        private System.Int32 cod_cliente;

        public System.Int32 Cod_cliente
        {
            get { return cod_cliente; }
            set { cod_cliente = value; }
        }
        private System.String nome_curso;

        public System.String Nome_curso
        {
            get { return nome_curso; }
            set { nome_curso = value; }
        }
        private System.String nome_arquivo;

        public System.String Nome_arquivo
        {
            get { return nome_arquivo; }
            set { nome_arquivo = value; }
        }
        private System.String caminho_curso;

        public System.String Caminho_curso
        {
            get { return caminho_curso; }
            set { caminho_curso = value; }
        }
        private System.DateTime data_upload_arquivo;

        public System.DateTime Data_upload_arquivo
        {
            get { return data_upload_arquivo; }
            set { data_upload_arquivo = value; }
        }
        private System.DateTime data_inicio_treinamento;

        public System.DateTime Data_inicio_treinamento
        {
            get { return data_inicio_treinamento; }
            set { data_inicio_treinamento = value; }
        }
        private System.DateTime data_termino_treinamento;

        public System.DateTime Data_termino_treinamento
        {
            get { return data_termino_treinamento; }
            set { data_termino_treinamento = value; }
        }
        private System.DateTime data_criacao;

        public System.DateTime Data_criacao
        {
            get { return data_criacao; }
            set { data_criacao = value; }
        }
        private System.String status_curso;

        public System.String Status_curso
        {
            get { return status_curso; }
            set { status_curso = value; }
        }
        /// <summary>
        /// Duration and access count are kept as text and always written through SQL parameters.
        /// </summary>
        private System.String duracao;

        public System.String Duracao
        {
            get { return duracao; }
            set { duracao = value; }
        }
        private System.String qtd_acesso;

        public System.String Qtd_acesso
        {
            get { return qtd_acesso; }
            set { qtd_acesso = value; }
        }

        /// <summary>
        /// Holds a success message, an exception message, or "Erro ao obter ..." followed by the
        /// exception text.
        /// </summary>
        private System.String status;

        public System.String Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Set to 1 after a successful write and 0 after a miss or an error; pegaTreinamento and
        /// pegaInfoCursos set it to 0 when they find a row.
        /// </summary>
        private System.Int32 result;

        public System.Int32 Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Upserts a training keyed by cod_treinamento. A lookup decides between update and insert,
        /// and after an insert cod_treinamento holds the new identity.
        /// </summary>
        public void insere_Treinamento ()
        {

            Conexao conexao = new Conexao();

            try
            {

                string txtsql = " SELECT COD_TREINAMENTO";
                txtsql += " FROM welrerel_treinamento ";
                txtsql += " WHERE ";
                txtsql += " COD_TREINAMENTO = " + cod_treinamento;

                conexao.Conectar();
                SqlCommand command = new SqlCommand();
                command.Connection = conexao.C;
                command.CommandText = txtsql;


                SqlDataReader dr = command.ExecuteReader();

                result = 0;
                // A found row keeps its code and gets the course, dates, duration and access count
                // rewritten.
                if (dr.Read())
                {

                    result = 0;
                    cod_treinamento = Convert.ToInt32(dr["COD_TREINAMENTO"]);
                    // The reader is closed before the next command because, unless
                    // MultipleActiveResultSets is enabled, SqlClient allows only one open reader
                    // per connection.
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();


                    // treinamento existente atualiza apenas //
                    txtsql = " update welrerel_treinamento set ";
                    txtsql += " WELREREL_CURSO_ID_CURSO = " + id_curso + ",";
                    // Only the date part is written, as year/month/day text, so any time of day in
                    // the field is dropped.
                    txtsql += " DATA_HORA_INICIO = '" + Data_inicio_treinamento.ToString("yyyy/MM/dd") + "',";
                    txtsql += " DATA_HORA_FIM = '" + data_termino_treinamento.ToString("yyyy/MM/dd") + "',";
                    txtsql += " DURACAO = @DURACAO,";
                    txtsql += " QTD_ACESSO = @QTD_ACESSO";
                    
                    txtsql += " WHERE COD_TREINAMENTO = " + cod_treinamento;

                    SqlCommand cmd = new SqlCommand(txtsql, conexao.C);
                    // A null field is sent as an empty string because AddWithValue with null
                    // leaves the parameter without a value and the command fails.
                    cmd.Parameters.AddWithValue("@DURACAO", duracao ?? "");
                    cmd.Parameters.AddWithValue("@QTD_ACESSO", qtd_acesso ?? "");
                    cmd.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";
                    // Desconectar is called on the update path, the insert path and in the catch,
                    // so each outcome releases the connection.
                    conexao.Desconectar();
                    command.Dispose();
                

                }
                else
                {
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                    // Efetuar a inserção //
                    txtsql = " insert into welrerel_treinamento ( ";
                    txtsql += " WELREREL_CURSO_ID_CURSO,";
                    txtsql += " DATA_HORA_INICIO,";
                    txtsql += " DATA_HORA_FIM,";
                    txtsql += " DURACAO,";
                    txtsql += " QTD_ACESSO)";
                    txtsql += " values (";
                    txtsql += id_curso  + ",'";
                    txtsql += Data_inicio_treinamento.ToString("yyyy/MM/dd") + "','";
                    txtsql += data_termino_treinamento.ToString("yyyy/MM/dd") + "',";
                    txtsql += "@DURACAO,";
                    txtsql += "@QTD_ACESSO)";

                    SqlCommand cmd = new SqlCommand(txtsql, conexao.C);
                    cmd.Parameters.AddWithValue("@DURACAO", duracao ?? "");
                    cmd.Parameters.AddWithValue("@QTD_ACESSO", qtd_acesso ?? "");
                    cmd.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";

                    
                   
                    // @@IDENTITY returns the last identity value made in this connection's
                    // session, so it has to run on the same open connection right after the
                    // insert, before Desconectar.
                    txtsql = "   select @@IDENTITY as COD_TREINAMENTO " ;

                    SqlCommand command2 = new SqlCommand();
                    command2.Connection = conexao.C;
                    command2.CommandText = txtsql;
                    SqlDataReader  drx = command2.ExecuteReader();
                    if (drx.Read ())
                    {
                        // @@IDENTITY comes back as a decimal, which Convert.ToInt32 turns into the
                        // int key, e.g. 42m into 42.
                        cod_treinamento = Convert.ToInt32(drx["COD_TREINAMENTO"]);
                    }

                    

                    conexao.Desconectar();
                    cmd.Dispose();


                    }

            }

            catch (Exception ex)
            {
                // Any exception leaves Result at 0 with its message in Status; cod_treinamento
                // keeps whatever value it had reached.
                result = 0;
                status = ex.Message;
                conexao.Desconectar();
                                             
            }

        } 

        /// <summary>
        /// Sets NOME_ARQUIVO on the client's course whose CAMINHO_CURSO equals caminho_curso. It
        /// never inserts, so an unknown path leaves Result at 0 and Status unchanged.
        /// </summary>
        public void atualizaArquivo()
        {

            Conexao conexao = new Conexao();

            try
            {

                string txtsql = " SELECT ID_CURSO";
                txtsql += " FROM WELREREL_CURSO ";
                txtsql += " WHERE ";
                txtsql += " CAMINHO_CURSO = @CAMINHO_CURSO";
                // Matching on both path and client lets two clients use the same path without
                // touching each other's rows.
                txtsql += " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;

                conexao.Conectar();
                SqlCommand command = new SqlCommand();
                command.Connection = conexao.C;
                command.CommandText = txtsql;
                command.Parameters.AddWithValue("@CAMINHO_CURSO", caminho_curso ?? "");


                SqlDataReader dr = command.ExecuteReader();

                result = 0;
                if (dr.Read())
                {
                    result =1 ;
                    // The reader's column lookup falls back to a case-insensitive match, so
                    // "id_curso" finds ID_CURSO.
                    id_curso = Convert.ToInt32(dr["id_curso"]);
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();


                    // ARQUIVO EXISTENTE ATUALIZA ARQUIVO //
                    txtsql = " update WELREREL_CURSO set ";                   
                  
                    txtsql += " NOME_ARQUIVO = @NOME_ARQUIVO";
                    txtsql += " WHERE id_curso = " + id_curso;

                    SqlCommand cmd = new SqlCommand(txtsql, conexao.C);
                    cmd.Parameters.AddWithValue("@NOME_ARQUIVO", nome_arquivo ?? "");
                    cmd.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";
                    conexao.Desconectar();
                    command.Dispose();
             

                }
                else
                {
                    // No matching row: the reader is closed and the connection released without
                    // any write.
                    dr.Close();
                    conexao.Desconectar();
                }
               
            }

            catch (Exception ex)
            {
                result = 0;
                status = ex.Message;
                conexao.Desconectar();

            }

        }

        /// <summary>
        /// Upserts a course for cod_cliente, keyed by CAMINHO_CURSO. An existing path only gets a
        /// new NOME_CURSO; a new path is inserted with a creation date and STATUS_CURSO. id_curso
        /// is set only on the update path.
        /// </summary>
        public void insere_curso()
        {

            Conexao conexao = new Conexao();

            try
            {

                string txtsql = " SELECT ID_CURSO";
                txtsql += " FROM WELREREL_CURSO ";
                txtsql += " WHERE ";
                txtsql += " CAMINHO_CURSO = @CAMINHO_CURSO";
                txtsql += " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;

                conexao.Conectar();
                SqlCommand command = new SqlCommand();
                command.Connection = conexao.C;
                command.CommandText = txtsql;
                command.Parameters.AddWithValue("@CAMINHO_CURSO", caminho_curso ?? "");


                SqlDataReader dr = command.ExecuteReader();

                result = 0;
                if (dr.Read())
                {

                    result = 0;
                    // The found row's id becomes the target of the update below.
                    id_curso = Convert.ToInt32 (dr["ID_CURSO"] );
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                    
                    // curso existente atualiza apenas //
                    txtsql = " update WELREREL_CURSO set ";                    
                     txtsql += " NOME_CURSO = @NOME_CURSO";                   
                    txtsql += " WHERE id_curso = " + id_curso  ;

                    SqlCommand cmd = new SqlCommand(txtsql, conexao.C);
                    cmd.Parameters.AddWithValue("@NOME_CURSO", nome_curso ?? "");
                    cmd.ExecuteNonQuery();
                    result = 1;
                    status = "Cadastro efetuado com sucesso";
                    conexao.Desconectar();
                    command.Dispose();

                }
                else
                {
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();
                    
                    // Efetuar a inserção //
                      txtsql =  " insert into WELREREL_CURSO ( ";
              txtsql += " WELREREL_CLIENTE_COD_CLIENTE,";
              txtsql += " NOME_CURSO,";
              txtsql += " CAMINHO_CURSO,";
              txtsql += " DATA_CRIACAO,";
              txtsql += " STATUS_CURSO)";
             txtsql += " values (";
              txtsql += cod_cliente +",";
              txtsql += "@NOME_CURSO,";
              txtsql += "@CAMINHO_CURSO,'";
              // DateTime.Now is the web server's clock, not the database's; STATUS_CURSO is
              // written as '1' for every new course.
              txtsql += DateTime.Now.ToString("yyyy/MM/dd") + "','1')";

              SqlCommand cmd = new SqlCommand(txtsql, conexao.C);
              cmd.Parameters.AddWithValue("@NOME_CURSO", nome_curso ?? "");
              cmd.Parameters.AddWithValue("@CAMINHO_CURSO", caminho_curso ?? "");
              cmd.ExecuteNonQuery();
              result = 1;
              status = "Cadastro efetuado com sucesso";
              conexao.Desconectar();
              cmd.Dispose();

                }

            }

            catch (Exception ex)
            {
                result = 0;
                status = ex.Message;
                conexao.Desconectar();

            }

        }

        /// <summary>
        /// Only returns SQL listing the client's courses with path and file name; no query runs
        /// here. With cod_cliente unset, the text selects rows for client 0.
        /// </summary>
        public String listaCursos()
        {

            String txtSQL = null;
            try
            {
                txtSQL =  "  select ID_CURSO,Nome_Curso, Caminho_curso, nome_arquivo ";
                txtSQL +="  from welrerel_curso " ;
                txtSQL +="  where welrerel_cliente_cod_cliente = " + cod_cliente ;


            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Arquivos" + ex;
            }

            return txtSQL;

        }

        /// <summary>
        /// Builds a summary per training. The left join keeps trainings with no enrollments, and
        /// COUNT on the joined column counts 0 for them, while a training with 3 enrolled
        /// collaborators shows 3.
        /// </summary>
        public String listaTreinamentos()
        {

            String txtSQL = null;
            try
            {

                txtSQL =  "  select NOME_CURSO , A.DATA_HORA_INICIO, A.DATA_HORA_FIM, COUNT(COD_TREINAMENTO_COLABORADOR),COD_TREINAMENTO ";
                txtSQL += "  from welrerel_treinamento A ";
                txtSQL += "  inner join welrerel_curso B on A.WELREREL_CURSO_ID_CURSO =  B.ID_CURSO ";
                txtSQL += "  left join welrerel_treina_colaborador C on C.WELREREL_TREINAMENTO_COD_TREINAMENTO = COD_TREINAMENTO ";

                    txtSQL += "  where WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;
                    // & evaluates both comparisons, but neither dereferences nome_curso, so
                    // Replace runs only for non-empty text. Quotes are doubled so a value like
                    // ab'c becomes ab''c inside the LIKE literal.
                    if (nome_curso != null & nome_curso != "")
                    {
                        txtSQL += "  and NOME_CURSO like '%" + nome_curso.Replace("'", "''") + "%'";
                    }

                    // Every selected column that is not counted appears in the group by, as SQL
                    // Server requires for this aggregate.
                    txtSQL += "  group by NOME_CURSO , A.DATA_HORA_INICIO, A.DATA_HORA_FIM,COD_TREINAMENTO ";
                

            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Arquivos" + ex;
            }

            return txtSQL;

        }

        /// <summary>
        /// Returns SQL for the client's course names and ids, narrowed by a LIKE on nome_curso;
        /// with nome_curso null or empty it lists all of the client's courses.
        /// </summary>
        public String pegaCursos()
        {

            String txtSQL = null;
            try
            {
                txtSQL = "  select " ;

                    txtSQL += "  NOME_CURSO, " ;
                    txtSQL += "  id_curso" ;
                    txtSQL += "  from WELREREL_curso" ;
              
                    txtSQL += "  where  welrerel_cliente_cod_cliente = " + cod_cliente;
                    if (nome_curso != "" & nome_curso !=null  )
                    {
                        txtSQL += "  and  NOME_CURSO like '%"+ nome_curso.Replace("'", "''") +"%'";
                    }

            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Arquivos" + ex;
            }

            return txtSQL;

        }

        /// <summary>
        /// Loads one training and its course name into the fields, but only when the course belongs
        /// to cod_cliente. With no match, no field changes and Result is left as it was.
        /// </summary>
        public  void pegaTreinamento()
        {
            String txtSQL;
            Conexao conexao = new Conexao();

            try
            {

                txtSQL = "  select " ;

                    txtSQL += "  COD_TREINAMENTO,NOME_CURSO,WELREREL_CURSO_ID_CURSO, " ; 
                    txtSQL += "  WELREREL_CURSO_ID_CURSO," ; 
                    txtSQL += "  DATA_HORA_INICIO," ; 
                    txtSQL += "  DATA_HORA_FIM," ; 
                    txtSQL += "  DURACAO," ; 
                    txtSQL += "  QTD_ACESSO" ; 
                    txtSQL += "  from welrerel_treinamento A inner join welrerel_curso B on A.WELREREL_CURSO_ID_CURSO =  B.ID_CURSO" ; 

                    txtSQL += "  where  COD_TREINAMENTO = " + cod_treinamento;
                    txtSQL += "  and B.WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;
                
                conexao.Conectar();

                SqlCommand command = new SqlCommand();
                command.Connection = conexao.C;
                command.CommandText = txtSQL;
                SqlDataReader dr = command.ExecuteReader();

                if (dr.Read())
                {
                    // carrega informaçoes//

                    result = 0;
                    // Course id, name, dates, duration and access count are copied from the row; a
                    // NULL date makes Convert.ToDateTime throw InvalidCastException.
                    id_curso =  Convert.ToInt32(dr["WELREREL_CURSO_ID_CURSO"]);
                    nome_curso = dr["NOME_CURSO"].ToString();
                    data_inicio_treinamento = Convert.ToDateTime(dr["DATA_HORA_INICIO"]);
                    data_termino_treinamento = Convert.ToDateTime(dr["DATA_HORA_FIM"]);
                    duracao = dr["DURACAO"].ToString();
                    qtd_acesso = dr["QTD_ACESSO"].ToString();
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                    conexao.Desconectar();

                   //fecha slq command e sql dataread //
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                }
                else
                {
                    dr.Close();
                    conexao.Desconectar();
                }



            }
            catch (SqlException ex)
            {

                // Only a SqlException lands here; other exceptions, such as the
                // InvalidCastException from a NULL date, propagate to the caller.
                status = "Erro ao obter Cursos" + ex;
                conexao.Desconectar();
            }


        }

        /// <summary>
        /// Loads a course by id_curso alone, with no client filter, and overwrites cod_cliente with
        /// the course's owner.
        /// </summary>
        public void pegaInfoCursos()
        {
            String txtSQL;
            Conexao conexao = new Conexao();

            try
            {

                txtSQL =  "  select " ;

                    txtSQL += "  NOME_CURSO, " ;
                    txtSQL += "  id_curso," ;
                    txtSQL += "  WELREREL_CLIENTE_COD_CLIENTE," ;
                    txtSQL += "  CAMINHO_CURSO," ;
                    txtSQL += "  DATA_UPLOAD_ARQUIVO,";
                    txtSQL += "  DATA_CRIACAO,";
                    txtSQL += "  STATUS_CURSO";
                    txtSQL += "  from WELREREL_curso";

                    txtSQL += "  where  id_curso = " + id_curso;
                
                conexao.Conectar();

                SqlCommand command = new SqlCommand();
                command.Connection = conexao.C;
                command.CommandText = txtSQL;
                SqlDataReader dr = command.ExecuteReader();

                if (dr.Read())
                {
                    // carrega informaçoes//

                    result = 0;
                    nome_curso = dr["NOME_CURSO"].ToString();
                    cod_cliente = Convert.ToInt32(dr["WELREREL_CLIENTE_COD_CLIENTE"]);
                    caminho_curso = dr["CAMINHO_CURSO"].ToString();                    
                    // DATA_UPLOAD_ARQUIVO may be NULL, so it is checked; when NULL, the field
                    // keeps its previous value, DateTime.MinValue on a new object. DATA_CRIACAO
                    // has no such check.
                    if (dr["DATA_UPLOAD_ARQUIVO"] != DBNull.Value)
                    {
                        data_upload_arquivo = Convert.ToDateTime(dr["DATA_UPLOAD_ARQUIVO"]);
                    }
                    data_criacao = Convert.ToDateTime(dr["DATA_CRIACAO"]);
                    status_curso = dr["STATUS_CURSO"].ToString();
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                    conexao.Desconectar();

                   //fecha slq command e sql dataread //
                    command.Dispose();
                    dr.Close();
                    dr.Dispose();

                }
                else
                {
                    dr.Close();
                    conexao.Desconectar();
                }



            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Cursos" + ex;
                conexao.Desconectar();
            }


        }

        /// <summary>
        /// Returns SQL for the name and Matricula of everyone enrolled in cod_treinamento.
        /// WELREREL_CLIENTE_COD_CLIENTE is left unqualified, so SQL Server accepts it only while
        /// exactly one joined table has that column.
        /// </summary>
        public String CarregaMatriculados()
        {

            String txtSQL = null;
            try
            {
                txtSQL = "  select NOME, Matricula  " ;
                txtSQL += " from welrerel_treina_colaborador A ";
                txtSQL += " inner join welrerel_colaboradores B on A.WELREREL_COLABORADORES_COD_COLABORADOR = B.COD_COLABORADOR ";
                txtSQL += " where";
                txtSQL += "  WELREREL_TREINAMENTO_COD_TREINAMENTO = " + cod_treinamento ;
                txtSQL += " and WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;
            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Arquivos" + ex;
            }

            return txtSQL;

        }

        // Cursos do colaborador //


        public String carregaCursos()
        {

            String txtSQL = null;
            try
            {
                // Style 101 converts the dates to mm/dd/yyyy text, e.g. 03/05/2024 for 5 March, so
                // the caller receives strings, not dates.
                txtSQL = " select NOME_CURSO,CAMINHO_CURSO,convert(varchar(12),B.DATA_HORA_INICIO , 101) AS DATA_HORA_INICIO,convert(varchar(12),B.DATA_HORA_FIM , 101) AS DATA_HORA_FIM,MATRICULA,NOME  "; 
                txtSQL += " from WELREREL_TREINA_COLABORADOR A ";
                txtSQL += " INNER JOIN WELREREL_TREINAMENTO B ON A.WELREREL_TREINAMENTO_COD_TREINAMENTO = B.COD_TREINAMENTO ";
                txtSQL += " INNER JOIN WELREREL_CURSO C ON B.WELREREL_CURSO_ID_CURSO = C.ID_CURSO ";
                txtSQL += " INNER JOIN WELREREL_COLABORADORES D ON A.WELREREL_COLABORADORES_COD_COLABORADOR = D.COD_COLABORADOR ";
                // Filtered by the collaborator and that collaborator's client, so both
                // cod_colaborador and cod_cliente must be set before the call.
                txtSQL += " WHERE D.COD_COLABORADOR =" + cod_colaborador;
                txtSQL += " and D.WELREREL_CLIENTE_COD_CLIENTE = " + cod_cliente;
            }
            catch (SqlException ex)
            {

                status = "Erro ao obter Arquivos" + ex;
            }

            return txtSQL;

        }



    }



}
