/*
 * Copies data both ways between the Gerencial database, reached through the shared conn field, and
 * the BancoPDV database of each terminal listed in Gerencial's PDV table. The carga methods read
 * one Gerencial table once, then for each terminal either delete and bulk-copy it, update the
 * parameters row, or pass it to a stored procedure as a table-valued parameter. The Importar
 * methods copy each unsent terminal header and its child rows into Gerencial in one transaction,
 * remapping child keys to the new identity, then mark the header sent. Each terminal has its own
 * try/catch. ImportarVendas must run before ImportarCancelamentos, because a cancellation whose
 * sale is missing is marked sent without being copied.
 */
using CriptografiaValdir;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static Principal.Classes.CargaPDV;
using System.Windows;
using System.Drawing;
using System.Runtime.InteropServices.WindowsRuntime;

namespace Principal.Classes
{
    /// <summary>
    /// Holds a logging callback and the terminal login for its whole lifetime. Every public method
    /// rebuilds its terminal connections from the PDV table on each call, so one instance can run
    /// several loads in a row. The Gerencial connection held in conn is shared by all of its
    /// methods.
    /// </summary>
    public class CargaPDV
    {
        /// <summary>
        /// Receives every progress and error message. The second argument is a colour, and every
        /// Log call in this class leaves it null.
        /// </summary>
        private readonly Action<string, Color?> log;

        /// <summary>
        /// The terminals' SQL Server login, from Parametros.ini [CONEXAO] Usuario and Senha.
        /// </summary>
        private readonly string login;

        /// <summary>
        /// Reads Parametros.ini from Environment.CurrentDirectory, which is the process working
        /// directory and not necessarily the executable's folder. The file is read only here, so
        /// edits made after construction are not seen by this instance.
        /// </summary>
        public CargaPDV(Action<string, Color?> logMethod)
        {
            log = logMethod;
            IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
            // The trailing semicolon lets login follow Database=BancoPDV; directly. For example,
            // Usuario u and Senha p give Server=CAIXA01;Database=BancoPDV;User Id=u;Password=p;
            // for a terminal whose Servidor is CAIXA01.
            login = "User Id=" + ini.IniReadValue("CONEXAO", "Usuario") + ";Password=" + ini.IniReadValue("CONEXAO", "Senha") + ";";
        }

        // Método auxiliar para disparar o log
        private void Log(string msg, Color? cor = null)
        {
            // The null-conditional call makes a null logMethod harmless, and messages are then
            // simply dropped.
            log?.Invoke(msg, cor);
        }

        /// <summary>
        /// Gerencial connection helper used by every Busca method and by the three Importar flows.
        /// The reader methods call desconectar before conectar and again in finally, so each read
        /// is bracketed the same way whatever an earlier use left behind.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Replaces each terminal's Usuario table with Gerencial's rows, then runs
        /// cargaPermissaoUsuario so that permissions are reloaded after the users, even if some
        /// terminals failed. It has no early return on an empty terminal list, so with no terminals
        /// the loop does nothing and the permission load still runs.
        /// </summary>
        public void cargaUsuario()
        {
            // buscaPDV runs outside any try. A failure reading the PDV table, for example a NULL
            // Terminal that int.Parse rejects, escapes this method before any terminal is touched,
            // and cargaPermissaoUsuario is not reached.
            List<Classes.CargaPDV.pdv> pdvs = buscaPDV();

            // 2) Obter todos os Usuarios do GERENCIAL uma única vez
            DataTable tabelaUsuariosGerencial = BuscaUsuariosGerencial();

            // 4) Loop pelos PDVs (conexões remotas)
            foreach (var pdv in pdvs)
            {
                // Each terminal gets its own try, so an unreachable server or a failed copy is
                // logged and the loop goes on with the next terminal.
                try
                {
                    // usa connection direta (não seu Conexao.conectar())
                    string connStr = $"Server={pdv.servidor};Database=BancoPDV;{login}";
                    // A new SqlConnection is opened here instead of going through conn, which
                    // keeps the terminal connection independent of the shared Gerencial one. The
                    // using block closes it even when the delete or the copy throws.
                    using (SqlConnection remoteConn = new SqlConnection(connStr))
                    {
                        remoteConn.Open();

                        // 4.1) limpar tabela Usuario no PDV
                        using (SqlCommand cmdDel = new SqlCommand("DELETE FROM Usuario", remoteConn))
                            cmdDel.ExecuteNonQuery();


                        // 4.3) Bulk insert
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoteConn))
                        {
                            // No ColumnMappings are added, so SqlBulkCopy matches columns by
                            // ordinal position. Gerencial's Usuario, read with SELECT *, must
                            // therefore have the same column order as the terminal's Usuario
                            // table.
                            bulk.DestinationTableName = "Usuario";
                            // The delete and this copy run without a transaction. If the copy
                            // throws, the terminal keeps the table as the delete left it until a
                            // later run succeeds. The same DataTable instance is written to every
                            // terminal.
                            bulk.WriteToServer(tabelaUsuariosGerencial);
                        };
                    }

                    // Logged only after the using block has finished, which means both the delete
                    // and the copy completed for this terminal.
                    Log($"✅ Usuarios sincronizados no PDV {pdv.servidor}");
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged. The stack trace and any inner exception are not
                    // kept.
                    Log($"❌ Erro no PDV {pdv.servidor}: {ex.Message}");
                }
            }
            // Runs after the loop no matter which terminals succeeded. It reads the PDV list again
            // on its own.
            cargaPermissaoUsuario();
        }

        /// <summary>
        /// Replaces each terminal's UsuarioPermissao table by delete and bulk copy, in the same way
        /// as cargaUsuario. Unlike BuscaUsuariosGerencial, a read error in BuscaPermissoesGerencial
        /// is not caught and propagates to the caller before any terminal is contacted.
        /// </summary>
        public void cargaPermissaoUsuario()
        {
            // 1) Buscar permissões no GERENCIAL
            DataTable dtPerm = BuscaPermissoesGerencial();

            // 2) Buscar PDVs
            List<pdv> listaPDV = buscaPDV();
            // With no terminals there is nothing to write. Gerencial has already been read by this
            // point, because the permission query runs before the PDV list is fetched.
            if (listaPDV.Count == 0)
                return;

            // 3) Loop nos PDVs
            foreach (pdv p in listaPDV)
            {
                try
                {
                    // The connection string is the same one built in every carga method: the PDV
                    // row's Servidor, the fixed BancoPDV database and the ini login.
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // 3.1) Limpa tabela de permissões
                        new SqlCommand("DELETE FROM UsuarioPermissao", remoto)
                            .ExecuteNonQuery();

                        // 3.2) Bulk insert
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            // The mapping is ordinal here too, so Gerencial's UsuarioPermissao
                            // columns must line up by position with the terminal's columns.
                            bulk.DestinationTableName = "UsuarioPermissao";
                            bulk.WriteToServer(dtPerm);
                        }
                    }

                    // Unlike cargaUsuario's message, this one includes NumeroPDV, the Terminal
                    // value read from the PDV table.
                    Log($"✅ Permissões sincronizadas: PDV {p.NumeroPDV} - {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro PDV {p.NumeroPDV} - {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Loads all of Gerencial's UsuarioPermissao into a DataTable. There is no catch, so a
        /// query error propagates after finally has run desconectar. An empty table still yields a
        /// DataTable with its columns and no rows.
        /// </summary>
        public DataTable BuscaPermissoesGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                // Called before conectar, so the read does not depend on what an earlier use of
                // the shared conn left in place.
                conn.desconectar();

                string sql = "SELECT * FROM UsuarioPermissao";

                // The command and the reader are disposed by their using blocks before finally
                // calls desconectar.
                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    // DataTable.Load reads every row and builds the columns from the reader's
                    // schema, so the result mirrors UsuarioPermissao's columns in their table
                    // order. That order is the one the positional bulk copy depends on.
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Performs the same full-table read as the other Busca methods, but catches errors and
        /// shows them in a message box instead of propagating them. The caller then receives an
        /// empty or partly filled table, and cargaUsuario still deletes each terminal's Usuario
        /// rows before writing it.
        /// </summary>
        public DataTable BuscaUsuariosGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM Usuario";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }

            }
            catch (Exception ex)
            {

                // MessageBox.Show blocks the calling thread until the box is dismissed, so the
                // load pauses here when an error occurs.
                System.Windows.Forms.MessageBox.Show("Erro ao buscar usuários: " + ex.Message);
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Reads every row of Gerencial's PDV table into pdv objects. The query has no ORDER BY, so
        /// terminals are visited in whatever order SQL Server returns them, and an empty table
        /// gives an empty list.
        /// </summary>
        List<pdv> buscaPDV()
        {

            List<pdv> listaPDV = new List<pdv>();
            comando.Connection = conn.conectar();
            conn.desconectar();
            string SQL = "select Terminal, Servidor from PDV";
            SqlCommand pesquisa = new SqlCommand(SQL, conn.conectar());
            conn.conectar();
            SqlDataReader dados = pesquisa.ExecuteReader();

            // HasRows only guards the loop. Read would already return false at once when there are
            // no rows.
            if (dados.HasRows)
            {
                while (dados.Read())
                {
                    pdv novoPDV = new pdv();
                    // Terminal goes through ToString and int.Parse. A NULL becomes an empty string
                    // and int.Parse throws FormatException, so a single row with Terminal NULL
                    // stops the whole list and the caller's load.
                    novoPDV.NumeroPDV = int.Parse(dados["Terminal"].ToString());
                    // Servidor is stored as it is and placed after Server= in every terminal
                    // connection string. A NULL value becomes an empty server name.
                    novoPDV.servidor = dados["Servidor"].ToString();

                    listaPDV.Add(novoPDV);
                }

            }

            conn.desconectar();
            return listaPDV;

        }

        /// <summary>
        /// Loads all of Gerencial's Empresa. Errors propagate to cargaEmpresa, which then stops
        /// before contacting any terminal.
        /// </summary>
        public DataTable BuscaEmpresaGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM Empresa";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Replaces each terminal's Empresa table with Gerencial's rows. Empresa is read before the
        /// PDV list, so a failing Empresa read stops the load even when there are no terminals.
        /// </summary>
        public void cargaEmpresa()
        {
            // 1) Buscar empresa no GERENCIAL
            DataTable dtEmpresa = BuscaEmpresaGerencial();

            // 2) Buscar lista de PDVs
            List<pdv> listaPDV = buscaPDV();
            // With no terminals the method returns after reading Empresa, and nothing is logged.
            if (listaPDV.Count == 0)
                return;

            // 3) Loop nos PDVs
            foreach (pdv p in listaPDV)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // 3.1) Limpar tabela remota
                        new SqlCommand("DELETE FROM Empresa", remoto)
                            .ExecuteNonQuery();

                        // 3.2) Bulk Insert
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "Empresa";
                            // Columns are mapped by position. A column added to Gerencial's
                            // Empresa without a matching column at the same position on the
                            // terminal makes WriteToServer fail or, when the types happen to
                            // convert, puts values into the wrong columns.
                            bulk.WriteToServer(dtEmpresa);
                        }
                    }

                    Log($"✅ Empresa sincronizada no PDV {p.NumeroPDV} - {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar PDV {p.NumeroPDV} - {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Replaces each terminal's ParametroDinamico with Gerencial's rows by delete and bulk
        /// copy. A terminal that fails keeps its old rows if the delete failed, or an empty table
        /// if only the copy failed.
        /// </summary>
        public void cargaParametroDinamico()
        {
            // 1) Buscar parâmetros no GERENCIAL
            DataTable dtParam = BuscaParametroDinamicoGerencial();

            // 2) Buscar lista de PDVs
            List<pdv> listaPDV = buscaPDV();
            // The early return comes after the Gerencial read, so an empty terminal list still
            // costs one full read of ParametroDinamico.
            if (listaPDV.Count == 0)
                return;

            // 3) Loop nos PDVs
            foreach (pdv p in listaPDV)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // 3.1) Limpa tabela remota
                        new SqlCommand("DELETE FROM ParametroDinamico", remoto)
                            .ExecuteNonQuery();

                        // 3.2) Bulk Insert
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ParametroDinamico";
                            // Default SqlBulkCopy options are used. With BatchSize left at 0, all
                            // rows are sent as a single batch.
                            bulk.WriteToServer(dtParam);
                        }
                    }

                    Log($"✅ ParametroDinamico sincronizado no PDV {p.NumeroPDV} - {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar PDV {p.NumeroPDV} - {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Full SELECT * read of ParametroDinamico. Its column order must match the terminal table
        /// because the copy in cargaParametroDinamico is positional.
        /// </summary>
        public DataTable BuscaParametroDinamicoGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ParametroDinamico";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Does not replace rows like the other carga methods. It copies five columns from one
        /// Gerencial parametros_tb row into the terminal's parametros_tb and leaves the terminal's
        /// other columns unchanged. If Gerencial has no row, no terminal is contacted.
        /// </summary>
        public void cargaParametros()
        {
            // 1) Buscar parametros no GERENCIAL
            DataRow linha = BuscaParametrosGerencial();
            if (linha == null)
                return;

            // Values are turned into strings. A NULL in Gerencial (DBNull) therefore reaches the
            // terminal as an empty string rather than NULL, and SQL Server must convert the text
            // back to each column's type during the UPDATE.
            string baixaCartao = linha["BaixaCartaoAutomatico"].ToString();
            string fechaConsumer = linha["FechaVendaConsumer"].ToString();
            string estoqueNeg = linha["EstoqueNegativo"].ToString();
            // The query selects descricaoPrecoVista in lower camel case. DataRow lookup by name
            // ignores case when only one column matches, so DescricaoPrecoVista still finds it,
            // and the same holds for DescricaoPrecoPrazo.
            string descricaoPrecoVista = linha["DescricaoPrecoVista"].ToString();
            string descricaoPrecoPrazo = linha["DescricaoPrecoPrazo"].ToString();


            // 2) Buscar lista de PDVs
            List<pdv> listaPDV = buscaPDV();

            // 3) Loop em PDVs
            foreach (pdv p in listaPDV)
            {
                try
                {
                    // Connects per terminal in the same way as the other carga methods. Nothing is
                    // deleted or inserted here.
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // UPDATE APENAS OS CAMPOS ENVOLVIDOS
                        string updateSql = @"
                    UPDATE parametros_tb SET 
                        BaixaCartaoAutomatico = @p1,
                        FechaVendaConsumer = @p2,
                        EstoqueNegativo = @p3,
DescricaoPrecoVista = @p4,
DescricaoPrecoPrazo = @p5";
                        // The UPDATE has no WHERE clause, so every row of the terminal's
                        // parametros_tb receives the same five values. If the terminal's table is
                        // empty, nothing is updated and success is still logged.
                        using (SqlCommand cmd = new SqlCommand(updateSql, remoto))
                        {
                            // AddWithValue with a string argument infers an nvarchar parameter,
                            // whatever type the destination column has.
                            cmd.Parameters.AddWithValue("@p1", baixaCartao);
                            cmd.Parameters.AddWithValue("@p2", fechaConsumer);
                            cmd.Parameters.AddWithValue("@p3", estoqueNeg);
                            cmd.Parameters.AddWithValue("@p4", descricaoPrecoVista);
                            cmd.Parameters.AddWithValue("@p5", descricaoPrecoPrazo);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    Log($"✅ Parametros atualizados no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Returns the first row of Gerencial's parametros_tb, or null when the table is empty. TOP
        /// 1 has no ORDER BY, so when several rows exist, which one is returned is not fixed.
        /// </summary>
        public DataRow BuscaParametrosGerencial()
        {
            DataTable dt = new DataTable();

            conn.desconectar();

            string sql = @"
        SELECT TOP 1 
            BaixaCartaoAutomatico,
            FechaVendaConsumer,
            EstoqueNegativo,
descricaoPrecoVista,
descricaoPrecoPrazo
        FROM parametros_tb";

            using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                dt.Load(dr);
            }

            conn.desconectar();

            // The returned DataRow stays attached to dt through its Table reference, so the caller
            // can still read its columns after this method returns.
            if (dt.Rows.Count > 0)
                return dt.Rows[0];

            return null;
        }

        /// <summary>
        /// Sends Gerencial's whole Produto table to each terminal's SincronizaProduto stored
        /// procedure as one table-valued parameter. What happens to existing terminal rows is
        /// decided by that procedure, not here. There is no early return on an empty terminal list.
        /// </summary>
        public void cargaProduto()
        {
            // 1) Buscar DataTable no Gerencial
            DataTable dt = BuscaProdutosGerencial();

            // 2) Buscar PDVs
            List<pdv> pdvs = buscaPDV();

            // 3) Loop nos PDVs
            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoteConn = new SqlConnection(
                        $"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoteConn.Open();

                        // Executa procedure passando o parâmetro TVP

                        using (SqlCommand cmd = new SqlCommand("SincronizaProduto", remoteConn))
                        {
                            // CommandType.StoredProcedure makes the command text a procedure name,
                            // with parameters bound by name.
                            cmd.CommandType = CommandType.StoredProcedure;

                            // The parameter name @Produtos must match the procedure's parameter
                            // name on each terminal.
                            SqlParameter param = cmd.Parameters.AddWithValue("@Produtos", dt);
                            // Structured together with TypeName makes SqlClient send the DataTable
                            // as a value of the user-defined table type TipoProdutoCarga, which
                            // must exist in the terminal's BancoPDV. DataTable columns are matched
                            // to the type's columns by position, so the SELECT order in
                            // BuscaProdutosGerencial must follow the type definition.
                            param.SqlDbType = SqlDbType.Structured;
                            param.TypeName = "TipoProdutoCarga";

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Reached only if the procedure call did not throw. Any error raised inside
                    // SincronizaProduto goes to the catch below.
                    Log($"✔ Produto sincronizado com PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads an explicit list of 48 columns instead of SELECT *. The DataTable therefore has
        /// exactly these columns in this order, and that order must match TipoProdutoCarga.
        /// </summary>
        public DataTable BuscaProdutosGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = @"
    SELECT
        Codigo,
        EAN,
        Descricao,
        CodSecao,
        NomeSecao,
        Unidade,
        NCM,
        DescricaoNCM,
        CFOP,
        DescricaoCFOP,
        ProdutoBal,
        TipoBalanca,
        CodigoBalanca,
        Ativo,
        Margem,
        UsuarioUltimaGravacao,
        DataHoraUltimaGravacao,
        CodTributacao,
        NomeTributacao,
        DescricaoBalanca,
        PermiteDecimal,
        MargemPrazo,
        DescricaoResumida,
        BotaoConsumer,
        DescricaoConsumer,
        CodFabricante,
        UtilizaComponentes,
        UtilizaUsoContinuo,
        DiasUsoContinuo,
        CodFamilia,
        DescricaoCompleta,
        CSTPisCofins,
        CodPontoImpressao,
        CodVasilhame,
        QuantidadeEmbalagem,
        Imagem,
        DataHoraIntegracao,
        EnviaForcaVendas,
        ProdutoTransferido,
        CodProdutoANP,
        DescricaoProdutoANP,
        TipoProduto,
        ValidadeBalanca,
        Corredor,
        Prateleira,
        CodClassificacaoTributaria,
        CodCSTIBSCBC,
        ImprimirFicha
    FROM Produto
";



                // The full product table is loaded into memory once, and the same DataTable is
                // then sent to every terminal.
                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Uses the same table-valued-parameter pattern as cargaProduto: Gerencial's ProdutoPreco
        /// is sent as TipoProdutoPrecoCarga to SincronizaProdutoPreco. It has no early return on an
        /// empty terminal list.
        /// </summary>
        public void cargaProdutoPreco()
        {
            DataTable dt = BuscaProdutoPrecoGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto = new SqlConnection(
                        $"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand cmd = new SqlCommand("SincronizaProdutoPreco", remoto))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            // The 12 selected columns, CodProduto through ValorDescontoMultiplo,
                            // must follow TipoProdutoPrecoCarga's column order, and @Precos must
                            // match the procedure's parameter name.
                            SqlParameter prm = cmd.Parameters.AddWithValue("@Precos", dt);
                            prm.SqlDbType = SqlDbType.Structured;
                            prm.TypeName = "TipoProdutoPrecoCarga";

                            cmd.ExecuteNonQuery();
                        }

                    }

                    Log($"✔ Preços sincronizados no PDV {p.servidor}");

                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");

                }

            }
        }
        /// <summary>
        /// Reads every ProdutoPreco row with no filter on CodEmp, so each terminal receives the
        /// prices of every company stored in Gerencial.
        /// </summary>
        public DataTable BuscaProdutoPrecoGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = @"SELECT CodProduto, CodEmp, PrecoCusto, PrecoVenda, PrecoVendaPrazo, PrecoPromocao, DataInicioPromocao, DataFimPromocao, DiferencaGelado, CodPromocaoC, Multiplo, ValorDescontoMultiplo FROM ProdutoPreco";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Sends Gerencial's ProdutoEstoque to SincronizaProdutoEstoque as TipoProdutoEstoqueCarga.
        /// The stock figures are a snapshot taken before the loop, so every terminal receives the
        /// same values even if Gerencial changes in the meantime.
        /// </summary>
        public void cargaProdutoEstoque()
        {
            // 1) Buscar tabela no Gerencial
            DataTable dt = BuscaProdutoEstoqueGerencial();

            // 2) Buscar PDVs
            List<pdv> pdvs = buscaPDV();

            // 3) Loop pelos PDVs e chamar procedure sincronizadora
            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoteConn = new SqlConnection(
                        $"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoteConn.Open();

                        using (SqlCommand cmd = new SqlCommand("SincronizaProdutoEstoque", remoteConn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            // @Estoque carries seven columns, from CodProduto to EstoqueCongelado,
                            // which must line up by position with TipoProdutoEstoqueCarga.
                            SqlParameter prm = cmd.Parameters.AddWithValue("@Estoque", dt);
                            prm.SqlDbType = SqlDbType.Structured;
                            prm.TypeName = "TipoProdutoEstoqueCarga";

                            cmd.ExecuteNonQuery();
                        }
                    }

                    Log($"✔ Estoque sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads ProdutoEstoque for every CodEmp. Errors propagate to cargaProdutoEstoque before
        /// any terminal is contacted.
        /// </summary>
        public DataTable BuscaProdutoEstoqueGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = @"
            SELECT 
                CodProduto,
                CodEmp,
                EstoqueAtual,
                EstoqueMinimo,
                EstoqueMaximo,
                MediaVendas,
                EstoqueCongelado
            FROM ProdutoEstoque";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Sends the barcode-to-product pairs from Gerencial's EAN table to SincronizaEAN. These
        /// rows are separate from the EAN column that cargaProduto already sends with each product.
        /// </summary>
        public void cargaEAN()
        {
            // 1) Obter todos os EANs do GERENCIAL
            DataTable tabelaEANGerencial = BuscaEANGerencial();

            // 2) Buscar todos os PDVs
            List<pdv> pdvs = buscaPDV();

            // 3) Loop nos PDVs e chamar a procedure SincronizaEAN
            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoteConn = new SqlConnection(
                        $"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoteConn.Open();

                        using (SqlCommand cmd = new SqlCommand("SincronizaEAN", remoteConn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            // The DataTable has two columns, EAN then CodProduto, and TipoEANCarga
                            // must declare them in that order.
                            SqlParameter param = cmd.Parameters.AddWithValue("@EAN", tabelaEANGerencial);
                            param.SqlDbType = SqlDbType.Structured;
                            param.TypeName = "TipoEANCarga";

                            cmd.ExecuteNonQuery();
                        }
                    }

                    Log($"✔ EAN sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads only EAN and CodProduto, so any other column the EAN table has is not sent to the
        /// terminals.
        /// </summary>
        public DataTable BuscaEANGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = @"
            SELECT 
                EAN,
                CodProduto
            FROM EAN";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }


        /// <summary>
        /// Sends Gerencial's ProdutoAcrescimoDesconto to SincronizaProdutoAcrescimoDesconto as
        /// TipoProdutoAcrescimoDescontoCarga, using the same per-terminal try and logging as the
        /// other procedure loads.
        /// </summary>
        public void cargaProdutoAcrescimoDesconto()
        {
            // 1) Buscar tabela no Gerencial
            DataTable dt = BuscaProdutoAcrescimoDescontoGerencial();

            // 2) Buscar PDVs
            List<pdv> pdvs = buscaPDV();

            // 3) Loop pelos PDVs e chamar a procedure sincronizadora
            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoteConn = new SqlConnection(
                        $"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoteConn.Open();

                        using (SqlCommand cmd = new SqlCommand("SincronizaProdutoAcrescimoDesconto", remoteConn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;

                            // The column order CodProduto, Valor, CodEmp, FormaPagamento must
                            // match the table type. Here Valor comes before CodEmp, unlike the
                            // price and stock loads.
                            SqlParameter prm = cmd.Parameters.AddWithValue("@Dados", dt);
                            prm.SqlDbType = SqlDbType.Structured;
                            prm.TypeName = "TipoProdutoAcrescimoDescontoCarga";

                            cmd.ExecuteNonQuery();
                        }
                    }

                    Log($"✔ ProdutoAcrescimoDesconto sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads four columns with no filter. An empty source table still calls the procedure on
        /// every terminal, with a table-valued parameter that has no rows.
        /// </summary>
        public DataTable BuscaProdutoAcrescimoDescontoGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = @"
            SELECT 
                CodProduto,
                Valor,
                CodEmp,
                FormaPagamento
            FROM ProdutoAcrescimoDesconto";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors one Gerencial table into the terminal table of the same name by delete and bulk
        /// copy. No mappings are set, so both tables must share the same column order.
        /// </summary>
        public void cargaScanntech()
        {
            DataTable dtGerencial = BuscaScanntechGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // Deleta tabela do PDV
                        using (SqlCommand del = new SqlCommand("DELETE FROM Scanntech", remoto))
                            del.ExecuteNonQuery();

                        // BULK INSERT
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "Scanntech";
                            // An empty Gerencial table still empties the terminal table, because
                            // the delete runs first and WriteToServer then writes no rows.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ Scanntech sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar Scanntech no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Full SELECT * read whose column order drives the positional copy above. Errors propagate
        /// and stop the load before any terminal.
        /// </summary>
        public DataTable BuscaScanntechGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM Scanntech";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Uses the same delete-then-copy mirror as the method above, for the resend table. Each
        /// method reads its own PDV list, so calling both in a row queries the PDV table twice.
        /// </summary>
        public void cargaScanntechReenvio()
        {
            DataTable dtGerencial = BuscaScanntechReenvioGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // Deleta tabela do PDV
                        using (SqlCommand del = new SqlCommand("DELETE FROM ScanntechReenvio", remoto))
                            del.ExecuteNonQuery();

                        // BULK INSERT
                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ScanntechReenvio";
                            // Written once per terminal from the same DataTable, so all terminals
                            // receive identical rows.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ScanntechReenvio sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ScanntechReenvio no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads the resend table in full. If the read throws, cargaScanntechReenvio stops before
        /// touching any terminal.
        /// </summary>
        public DataTable BuscaScanntechReenvioGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ScanntechReenvio";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors the promotion benefits table. It and the two promotion tables loaded by the next
        /// methods are refreshed by separate calls with separate deletes, so a terminal can briefly
        /// hold new rows in one table and old rows in another.
        /// </summary>
        public void cargaPromocoesScanntechBeneficios()
        {
            DataTable dtGerencial = BuscaPromocoesScanntechBeneficiosGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        // Deletes every terminal row of this table. The catch below does not
                        // restore them if the copy then fails.
                        using (SqlCommand del = new SqlCommand("DELETE FROM PromocoesScanntechBeneficios", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "PromocoesScanntechBeneficios";
                            // Positional copy with default options, so the source column order
                            // must match the terminal table.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ PromocoesScanntechBeneficios sincronizada no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar PromocoesScanntechBeneficios no PDV {p.servidor}: {ex.Message}");
                }
            }
        }


        /// <summary>
        /// SELECT * read. A column added in Gerencial changes the positional layout sent by the
        /// copy.
        /// </summary>
        public DataTable BuscaPromocoesScanntechBeneficiosGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM PromocoesScanntechBeneficios";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors the promotion table ending in C. Nothing here checks its relationship with the
        /// table ending in D, which the next method loads on its own.
        /// </summary>
        public void cargaPromocoesScanntechC()
        {
            DataTable dtGerencial = BuscaPromocoesScanntechCGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM PromocoesScanntechC", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "PromocoesScanntechC";
                            // The same DataTable goes to every terminal. A terminal whose delete
                            // succeeded but whose copy failed is left with an empty table.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ PromocoesScanntechC sincronizada no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar PromocoesScanntechC no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Full read of the C promotion table. Its errors propagate to the caller before any
        /// terminal is contacted.
        /// </summary>
        public DataTable BuscaPromocoesScanntechCGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM PromocoesScanntechC";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors the promotion table ending in D with the same delete-then-copy steps. It does
        /// not depend on the C table having been loaded first.
        /// </summary>
        public void cargaPromocoesScanntechD()
        {
            DataTable dtGerencial = BuscaPromocoesScanntechDGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM PromocoesScanntechD", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "PromocoesScanntechD";
                            // Positional bulk copy, so the column order must match between
                            // Gerencial and the terminal.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ PromocoesScanntechD sincronizada no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar PromocoesScanntechD no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// SELECT * read whose column order the copy relies on.
        /// </summary>
        public DataTable BuscaPromocoesScanntechDGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM PromocoesScanntechD";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors ReceitaC into each terminal. ReceitaD is refreshed by a separate call, so
        /// running only one of the two leaves the other table as it was.
        /// </summary>
        public void cargaReceitaC()
        {
            DataTable dtGerencial = BuscaReceitaCGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM ReceitaC", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ReceitaC";
                            // The copy writes with default options, so if the terminal's ReceitaC
                            // has an identity column, the terminal generates its values instead of
                            // keeping Gerencial's.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ReceitaC sincronizada no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ReceitaC no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads all of ReceitaC. An empty table produces an empty DataTable, which then empties
        /// every terminal's ReceitaC.
        /// </summary>
        public DataTable BuscaReceitaCGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ReceitaC";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors ReceitaD by delete and bulk copy, using the same per-terminal error handling as
        /// ReceitaC.
        /// </summary>
        public void cargaReceitaD()
        {
            DataTable dtGerencial = BuscaReceitaDGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM ReceitaD", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ReceitaD";
                            // No ColumnMappings are set, so the ordinal positions of Gerencial's
                            // ReceitaD must match the terminal's.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ReceitaD sincronizada no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ReceitaD no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Full ReceitaD read. Exceptions reach cargaReceitaD outside its loop and stop it.
        /// </summary>
        public DataTable BuscaReceitaDGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ReceitaD";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors ProdutoComponentes into each terminal, independently of cargaProduto, so
        /// component rows may refer to products the terminal has not received yet.
        /// </summary>
        public void cargaProdutoComponentes()
        {
            DataTable dtGerencial = BuscaProdutoComponentesGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM ProdutoComponentes", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ProdutoComponentes";
                            // Positional copy. An empty source empties the terminal table.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ProdutoComponentes sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ProdutoComponentes no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads ProdutoComponentes in full, with no filter.
        /// </summary>
        public DataTable BuscaProdutoComponentesGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ProdutoComponentes";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Pulls unsent sales from every terminal into Gerencial, one terminal at a time. An
        /// exception that escapes ImportarVendasDoPDV, such as an unreachable terminal, abandons
        /// the rest of that terminal's sales but not the other terminals.
        /// </summary>
        public void ImportarVendas()
        {
            List<pdv> pdvs = buscaPDV();   // pega PDV conectores

            foreach (var p in pdvs)
            {
                try
                {
                    Log($"🔵 Importando vendas do PDV {p.NumeroPDV} - {p.servidor}...");

                    ImportarVendasDoPDV(p);

                    Log($"🟢 PDV {p.NumeroPDV} concluído.");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.NumeroPDV}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads the terminal's pending VendaC rows, imports each one through
        /// ImportarVendaCompleta, and marks each success with EnviadoServidor='S'. A sale that
        /// fails stays pending and is retried on the next run, while later sales on the same
        /// terminal are still attempted.
        /// </summary>
        private void ImportarVendasDoPDV(pdv pdv)
        {
            // conn.conectar() supplies the Gerencial connection for every sale of this terminal.
            // BeginTransaction in ImportarVendaCompleta requires it to be open.
            var connServidor = conn.conectar(); // seu método

            string connStr = $"Server={pdv.servidor};Database=BancoPDV;{login}";

            using (SqlConnection connPDV = new SqlConnection(connStr))
            {
                // This terminal connection is used for reading the sale's child rows and for
                // marking sales sent. It takes no part in the Gerencial transaction.
                connPDV.Open();
                Log("Conectado ao PDV: " + pdv.servidor);

                // Consultar vendas não enviadas
                DataTable tabela = new DataTable();
                // SqlDataAdapter loads all pending rows up front and releases its reader, which
                // leaves connPDV free for the per-sale reads and updates that follow on the same
                // connection.
                using (SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT * FROM VendaC WHERE EnviadoServidor IS NULL OR EnviadoServidor = 'N'", connPDV))
                {
                    da.Fill(tabela);
                }

                // Returning inside the using block still closes connPDV.
                if (tabela.Rows.Count == 0)
                {
                    Log("Nenhuma venda pendente.");
                    return;
                }

                foreach (DataRow venda in tabela.Rows)
                {
                    // Codigo is the terminal's own key. It is used to find the sale's items,
                    // receivables and stock rows on the terminal, and it is stored in Gerencial as
                    // CodVendaCPDV.
                    int codVendaPDV = Convert.ToInt32(venda["Codigo"]);
                    Log($"➡ Importando venda {codVendaPDV}");

                    bool sucesso = ImportarVendaCompleta(
                        venda,
                        codVendaPDV,
                        connPDV,
                        connServidor
                    );

                    if (sucesso)
                    {
                        // The mark is written after the Gerencial commit and outside its
                        // transaction. If this update fails, the exception leaves the loop and the
                        // sale stays pending, so it is read again on the next run.
                        using (SqlCommand up = new SqlCommand(
                            "UPDATE VendaC SET EnviadoServidor='S' WHERE Codigo=@Codigo", connPDV))
                        {
                            up.Parameters.AddWithValue("@Codigo", codVendaPDV);
                            up.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one sale into Gerencial inside a single transaction. The header goes first
        /// because its new identity Codigo is the key that every child insert uses, then come
        /// items, receivables and stock movements. Any exception rolls back every write and returns
        /// false, so the terminal row stays unsent.
        /// </summary>
        private bool ImportarVendaCompleta(
            DataRow venda,
            int codVendaPDV,
            SqlConnection connPDV,
            SqlConnection connServidor)
        {
            // Only the Gerencial writes take part in this transaction, and the reads on connPDV
            // are outside it. Every command on connServidor must be given t, or SqlClient rejects
            // it while the transaction is pending.
            SqlTransaction t = connServidor.BeginTransaction();

            try
            {
                // -------------------------------------------------------
                // 1) VendaC – retornando o Codigo IDENTITY do servidor
                // -------------------------------------------------------
                int novoCodVenda = InserirVendaC(venda, connServidor, t);

                // -------------------------------------------------------
                // 2) VendaD (itens)
                // -------------------------------------------------------
                InserirVendaD(codVendaPDV, novoCodVenda, connPDV, connServidor, t);

                // -------------------------------------------------------
                // 3) Financeiro
                // -------------------------------------------------------
                InserirFinanceiro(codVendaPDV, novoCodVenda, connPDV, connServidor, t);

                // Stock movements are copied last. Like the other child steps, they receive
                // novoCodVenda, so they point to the Gerencial sale rather than the terminal one.
                ImportarEstoque(connServidor, connPDV, codVendaPDV, novoCodVenda, t);

                t.Commit();

                Log($"✔ Venda {codVendaPDV} integrada como {novoCodVenda}");
                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every insert made under t for this sale, including any child
                // rows already written.
                t.Rollback();
                Log($"❌ Erro na venda {codVendaPDV}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Inserts the sale header and returns the identity Codigo that SQL Server assigns. Codigo
        /// is not in the column list. The terminal's Codigo goes to CodVendaCPDV, and
        /// BuscarVendaServidor later matches that column together with Terminal. DBNull values in
        /// the row are sent as NULL.
        /// </summary>
        private int InserirVendaC(DataRow venda, SqlConnection connServidor, SqlTransaction t)
        {
            // OUTPUT inserted.Codigo INTO a table variable works even if VendaC has enabled
            // triggers, whereas a bare OUTPUT clause is rejected in that case.
            using (SqlCommand cmd = new SqlCommand(@"
        DECLARE @NovoId TABLE (Codigo INT);

        INSERT INTO VendaC (
            CodCliente, NomeCliente, FormaPagamento, TotalVenda, CPF,
            Agencia, Conta, Cheque, NomeCheque, DataMovimento,
            DataVencimento, CodEmp, SubTotal, Desconto, StatusSAT,
            CodVendedor, NomeVendedor, DataHora, Usuario, Mensalidade,
            TipoFiscal, CodNotaFiscalC, CodOrdemServicoC, CodTrocaC, Status,
            Observacao, CodIncentivoC, CodVendaPDVOFF, Divergencia, Terminal,
            CodComandaC, CodAgenteVendedor, Troco, CodFaturamentoC, Acrescimo,
            CodVendaIntegracaoC, CodTipoNotaFiscal, CodDestinoOperacao,
            NomeTipoNotaFiscal, NomeDestinoOperacao,
            Delivery, NumeroPedidoCliente, EmitiuBoleto, CodBoletoBancario,
            EnviadoScanntech, LoteScanntech, CodVendaCPDV
        )
        OUTPUT inserted.Codigo INTO @NovoId
        VALUES (
            @CodCliente, @NomeCliente, @FormaPagamento, @TotalVenda, @CPF,
            @Agencia, @Conta, @Cheque, @NomeCheque, @DataMovimento,
            @DataVencimento, @CodEmp, @SubTotal, @Desconto, @StatusSAT,
            @CodVendedor, @NomeVendedor, @DataHora, @Usuario, @Mensalidade,
            @TipoFiscal, @CodNotaFiscalC, @CodOrdemServicoC, @CodTrocaC, @Status,
            @Observacao, @CodIncentivoC, @CodVendaPDVOFF, @Divergencia, @Terminal,
            @CodComandaC, @CodAgenteVendedor, @Troco, @CodFaturamentoC, @Acrescimo,
            @CodVendaIntegracaoC, @CodTipoNotaFiscal, @CodDestinoOperacao,
            @NomeTipoNotaFiscal, @NomeDestinoOperacao,
            @Delivery, @NumeroPedidoCliente, @EmitiuBoleto, @CodBoletoBancario,
            @EnviadoScanntech, @LoteScanntech, @CodVendaCPDV
        );

        SELECT Codigo FROM @NovoId;
    ", connServidor, t))
            {
                cmd.Parameters.AddWithValue("@CodCliente", venda["CodCliente"]);
                cmd.Parameters.AddWithValue("@NomeCliente", venda["NomeCliente"]);
                cmd.Parameters.AddWithValue("@FormaPagamento", venda["FormaPagamento"]);
                cmd.Parameters.AddWithValue("@TotalVenda", venda["TotalVenda"]);
                cmd.Parameters.AddWithValue("@CPF", venda["CPF"]);
                cmd.Parameters.AddWithValue("@Agencia", venda["Agencia"]);
                cmd.Parameters.AddWithValue("@Conta", venda["Conta"]);
                cmd.Parameters.AddWithValue("@Cheque", venda["Cheque"]);
                cmd.Parameters.AddWithValue("@NomeCheque", venda["NomeCheque"]);
                cmd.Parameters.AddWithValue("@DataMovimento", venda["DataMovimento"]);
                cmd.Parameters.AddWithValue("@DataVencimento", venda["DataVencimento"]);
                cmd.Parameters.AddWithValue("@CodEmp", venda["CodEmp"]);
                cmd.Parameters.AddWithValue("@SubTotal", venda["SubTotal"]);
                cmd.Parameters.AddWithValue("@Desconto", venda["Desconto"]);
                cmd.Parameters.AddWithValue("@StatusSAT", venda["StatusSAT"]);
                // This parameter carries the terminal's Codigo and is the only link from the
                // Gerencial row back to the terminal sale.
                cmd.Parameters.AddWithValue("@CodVendaCPDV", venda["Codigo"]);

                cmd.Parameters.AddWithValue("@CodVendedor", venda["CodVendedor"]);
                cmd.Parameters.AddWithValue("@NomeVendedor", venda["NomeVendedor"]);
                cmd.Parameters.AddWithValue("@DataHora", venda["DataHora"]);
                cmd.Parameters.AddWithValue("@Usuario", venda["Usuario"]);
                cmd.Parameters.AddWithValue("@Mensalidade", venda["Mensalidade"]);
                cmd.Parameters.AddWithValue("@TipoFiscal", venda["TipoFiscal"]);
                cmd.Parameters.AddWithValue("@CodNotaFiscalC", venda["CodNotaFiscalC"]);
                cmd.Parameters.AddWithValue("@CodOrdemServicoC", venda["CodOrdemServicoC"]);
                cmd.Parameters.AddWithValue("@CodTrocaC", venda["CodTrocaC"]);
                cmd.Parameters.AddWithValue("@Status", venda["Status"]);
                cmd.Parameters.AddWithValue("@Observacao", venda["Observacao"]);
                cmd.Parameters.AddWithValue("@CodIncentivoC", venda["CodIncentivoC"]);
                cmd.Parameters.AddWithValue("@CodVendaPDVOFF", venda["CodVendaPDVOFF"]);
                cmd.Parameters.AddWithValue("@Divergencia", venda["Divergencia"]);
                // Terminal is copied from the sale row, not from NumeroPDV in the PDV table. The
                // cancellation lookup matches this stored value.
                cmd.Parameters.AddWithValue("@Terminal", venda["Terminal"]);
                cmd.Parameters.AddWithValue("@CodComandaC", venda["CodComandaC"]);
                cmd.Parameters.AddWithValue("@CodAgenteVendedor", venda["CodAgenteVendedor"]);
                cmd.Parameters.AddWithValue("@Troco", venda["Troco"]);
                cmd.Parameters.AddWithValue("@CodFaturamentoC", venda["CodFaturamentoC"]);
                cmd.Parameters.AddWithValue("@Acrescimo", venda["Acrescimo"]);
                cmd.Parameters.AddWithValue("@CodVendaIntegracaoC", venda["CodVendaIntegracaoC"]);
                cmd.Parameters.AddWithValue("@CodTipoNotaFiscal", venda["CodTipoNotaFiscal"]);
                cmd.Parameters.AddWithValue("@CodDestinoOperacao", venda["CodDestinoOperacao"]);
                cmd.Parameters.AddWithValue("@NomeTipoNotaFiscal", venda["NomeTipoNotaFiscal"]);
                cmd.Parameters.AddWithValue("@NomeDestinoOperacao", venda["NomeDestinoOperacao"]);
                cmd.Parameters.AddWithValue("@Delivery", venda["Delivery"]);
                cmd.Parameters.AddWithValue("@NumeroPedidoCliente", venda["NumeroPedidoCliente"]);
                cmd.Parameters.AddWithValue("@EmitiuBoleto", venda["EmitiuBoleto"]);
                cmd.Parameters.AddWithValue("@CodBoletoBancario", venda["CodBoletoBancario"]);
                cmd.Parameters.AddWithValue("@EnviadoScanntech", venda["EnviadoScanntech"]);
                cmd.Parameters.AddWithValue("@LoteScanntech", venda["LoteScanntech"]);

                // ExecuteScalar returns the first column of the first row of the first result set.
                // The INSERT produces none, so the value comes from the SELECT on @NovoId. For
                // example, terminal sale 57 stored as Gerencial sale 10234 returns 10234.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Copies every VendaD row whose CodigoVendaC is the terminal sale code and replaces that
        /// key with the Gerencial code. A sale with no items inserts nothing and still logs
        /// success.
        /// </summary>
        private void InserirVendaD(
     int codVendaPDV,
     int novoCodVendaServidor,
     SqlConnection connPDV,
     SqlConnection connServidor,
     SqlTransaction t)
        {
            DataTable tabelaD = new DataTable();

            // Carregar todos os itens da venda
            using (SqlDataAdapter da = new SqlDataAdapter(
                "SELECT * FROM VendaD WHERE CodigoVendaC = @Cod", connPDV))
            {
                da.SelectCommand.Parameters.AddWithValue("@Cod", codVendaPDV);
                // The items are read from the terminal as they stand at this moment, outside the
                // Gerencial transaction.
                da.Fill(tabelaD);
            }

            foreach (DataRow item in tabelaD.Rows)
            {
                string insertSql = @"
            INSERT INTO VendaD 
            (CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten,
             CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, CodComanda, CodigoBarras)
            VALUES
            (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten,
             @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal, @CodComanda, @CodigoBarras)";

                // Each item gets its own INSERT under t, so a sale of 12 items means 12 round
                // trips inside the transaction.
                using (SqlCommand cmd = new SqlCommand(insertSql, connServidor, t))
                {
                    // APENAS O NOVO CODIGO INTEGRADO
                    cmd.Parameters.AddWithValue("@CodigoVendaC", novoCodVendaServidor);

                    cmd.Parameters.AddWithValue("@CodProduto", item["CodProduto"]);
                    cmd.Parameters.AddWithValue("@NomeProduto", item["NomeProduto"]);
                    cmd.Parameters.AddWithValue("@Quantidade", item["Quantidade"]);
                    cmd.Parameters.AddWithValue("@PrecoVenda", item["PrecoVenda"]);
                    cmd.Parameters.AddWithValue("@Unidade", item["Unidade"]);
                    cmd.Parameters.AddWithValue("@Iten", item["Iten"]);
                    cmd.Parameters.AddWithValue("@CodEmp", item["CodEmp"]);
                    cmd.Parameters.AddWithValue("@PrecoTotal", item["PrecoTotal"]);
                    cmd.Parameters.AddWithValue("@PrecoCusto", item["PrecoCusto"]);
                    cmd.Parameters.AddWithValue("@DescontoTotal", item["DescontoTotal"]);
                    cmd.Parameters.AddWithValue("@CodComanda", item["CodComanda"]);
                    cmd.Parameters.AddWithValue("@CodigoBarras", item["CodigoBarras"]);

                    cmd.ExecuteNonQuery();
                }
            }

            Log($"   ✔ VendaD importado");
        }

        /// <summary>
        /// Copies the sale's ContaReceber rows, linked on the terminal by CodVendaC to the terminal
        /// sale code, and inserts them with CodVendaC pointing to the Gerencial sale. A sale
        /// without receivables is logged and does not count as an error.
        /// </summary>
        private void InserirFinanceiro(
    int codVendaPDV,
    int novoCodVendaServidor,
    SqlConnection connPDV,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            DataTable fin = new DataTable();

            using (SqlDataAdapter da = new SqlDataAdapter(
                "SELECT * FROM ContaReceber WHERE CodVendaC = @Cod", connPDV))
            {
                da.SelectCommand.Parameters.AddWithValue("@Cod", codVendaPDV);
                da.Fill(fin);
            }

            // Returning here leaves the transaction open for ImportarEstoque and the commit in
            // ImportarVendaCompleta.
            if (fin.Rows.Count == 0)
            {
                Log("   (i) Venda sem financeiro.");
                return;
            }

            foreach (DataRow f in fin.Rows)
            {
                string sql = @"
            INSERT INTO ContaReceber
            (
                CodTipoConta,
                NomeTipoConta,
                DataMovimento,
                DataVencimento,
                CodCliente,
                NomeCliente,
                Valor,
                Parcela,
                TotalParcela,
                Observacao,
                DataPagamento,
                ValorPago,
                TipoPagamento,
                CPFCNPJ,
                Agencia,
                Conta,
                NumeroCheque,
                NomeCheque,
                CodEmp,
                CodVendaC, -- AJUSTADO PARA O NOVO ID NO SERVIDOR
                DataHoraUltimaGravacao,
                UsuarioUltimaGravacao,
                DataVencimentoAnterior,
                CodOrdemServicoC,
                AutorizacaoCartao,
                IDTransacaoPIX,
                DebitoCredito,
                CodDevolucaoC,
                CodTrocaC,
                DataHoraAgendamento,
                ObservacaoAgendamento,
                ContatoCobranca,
                CodFaturamentoC,
                CodConta,
                Troco,
                CodBoletoBancario,
                NossoNumero,
                NSUHost,
                NSUPos,
                Bandeira
            )
            VALUES
            (
                @CodTipoConta,
                @NomeTipoConta,
                @DataMovimento,
                @DataVencimento,
                @CodCliente,
                @NomeCliente,
                @Valor,
                @Parcela,
                @TotalParcela,
                @Observacao,
                @DataPagamento,
                @ValorPago,
                @TipoPagamento,
                @CPFCNPJ,
                @Agencia,
                @Conta,
                @NumeroCheque,
                @NomeCheque,
                @CodEmp,
                @CodVendaC,
                @DataHoraUltimaGravacao,
                @UsuarioUltimaGravacao,
                @DataVencimentoAnterior,
                @CodOrdemServicoC,
                @AutorizacaoCartao,
                @IDTransacaoPIX,
                @DebitoCredito,
                @CodDevolucaoC,
                @CodTrocaC,
                @DataHoraAgendamento,
                @ObservacaoAgendamento,
                @ContatoCobranca,
                @CodFaturamentoC,
                @CodConta,
                @Troco,
                @CodBoletoBancario,
                @NossoNumero,
                @NSUHost,
                @NSUPos,
                @Bandeira
            )";

                using (SqlCommand cmd = new SqlCommand(sql, connServidor, t))
                {
                    cmd.Parameters.AddWithValue("@CodTipoConta", f["CodTipoConta"]);
                    cmd.Parameters.AddWithValue("@NomeTipoConta", f["NomeTipoConta"]);
                    cmd.Parameters.AddWithValue("@DataMovimento", f["DataMovimento"]);
                    cmd.Parameters.AddWithValue("@DataVencimento", f["DataVencimento"]);
                    cmd.Parameters.AddWithValue("@CodCliente", f["CodCliente"]);
                    cmd.Parameters.AddWithValue("@NomeCliente", f["NomeCliente"]);
                    cmd.Parameters.AddWithValue("@Valor", f["Valor"]);
                    cmd.Parameters.AddWithValue("@Parcela", f["Parcela"]);
                    cmd.Parameters.AddWithValue("@TotalParcela", f["TotalParcela"]);
                    cmd.Parameters.AddWithValue("@Observacao", f["Observacao"]);
                    cmd.Parameters.AddWithValue("@DataPagamento", f["DataPagamento"]);
                    cmd.Parameters.AddWithValue("@ValorPago", f["ValorPago"]);
                    cmd.Parameters.AddWithValue("@TipoPagamento", f["TipoPagamento"]);
                    cmd.Parameters.AddWithValue("@CPFCNPJ", f["CPFCNPJ"]);
                    cmd.Parameters.AddWithValue("@Agencia", f["Agencia"]);
                    cmd.Parameters.AddWithValue("@Conta", f["Conta"]);
                    cmd.Parameters.AddWithValue("@NumeroCheque", f["NumeroCheque"]);
                    cmd.Parameters.AddWithValue("@NomeCheque", f["NomeCheque"]);
                    cmd.Parameters.AddWithValue("@CodEmp", f["CodEmp"]);
                    // Only CodVendaC is remapped. Other codes such as CodCliente, CodOrdemServicoC
                    // or CodTrocaC are copied as stored on the terminal.
                    cmd.Parameters.AddWithValue("@CodVendaC", novoCodVendaServidor);
                    cmd.Parameters.AddWithValue("@DataHoraUltimaGravacao", f["DataHoraUltimaGravacao"]);
                    cmd.Parameters.AddWithValue("@UsuarioUltimaGravacao", f["UsuarioUltimaGravacao"]);
                    cmd.Parameters.AddWithValue("@DataVencimentoAnterior", f["DataVencimentoAnterior"]);
                    cmd.Parameters.AddWithValue("@CodOrdemServicoC", f["CodOrdemServicoC"]);
                    cmd.Parameters.AddWithValue("@AutorizacaoCartao", f["AutorizacaoCartao"]);
                    cmd.Parameters.AddWithValue("@IDTransacaoPIX", f["IDTransacaoPIX"]);
                    cmd.Parameters.AddWithValue("@DebitoCredito", f["DebitoCredito"]);
                    cmd.Parameters.AddWithValue("@CodDevolucaoC", f["CodDevolucaoC"]);
                    cmd.Parameters.AddWithValue("@CodTrocaC", f["CodTrocaC"]);
                    cmd.Parameters.AddWithValue("@DataHoraAgendamento", f["DataHoraAgendamento"]);
                    cmd.Parameters.AddWithValue("@ObservacaoAgendamento", f["ObservacaoAgendamento"]);
                    cmd.Parameters.AddWithValue("@ContatoCobranca", f["ContatoCobranca"]);
                    cmd.Parameters.AddWithValue("@CodFaturamentoC", f["CodFaturamentoC"]);
                    cmd.Parameters.AddWithValue("@CodConta", f["CodConta"]);
                    cmd.Parameters.AddWithValue("@Troco", f["Troco"]);
                    cmd.Parameters.AddWithValue("@CodBoletoBancario", f["CodBoletoBancario"]);
                    cmd.Parameters.AddWithValue("@NossoNumero", f["NossoNumero"]);
                    cmd.Parameters.AddWithValue("@NSUHost", f["NSUHost"]);
                    cmd.Parameters.AddWithValue("@NSUPos", f["NSUPos"]);
                    cmd.Parameters.AddWithValue("@Bandeira", f["Bandeira"]);

                    cmd.ExecuteNonQuery();
                }
            }

            Log("   ✔ ContaReceber importado com todos os campos.");
        }

        /// <summary>
        /// Copies the terminal's Estoque rows for the sale, found by Venda equal to the terminal
        /// code, into Gerencial with Venda set to the Gerencial code. Unlike the other child
        /// copies, it streams through a SqlDataReader instead of filling a DataTable, and it logs
        /// nothing.
        /// </summary>
        private void ImportarEstoque(
    SqlConnection connServidor,
    SqlConnection connPDV,
    int codigoVendaPDV,
    int novoCodigoServidor,
    SqlTransaction trans)
        {
            // PASSO 1 — Buscar movimentos da venda na origem (PDV)
            string sqlSelect = @"
        SELECT CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data,
               Observacao, CodProdutoBase, CodTrocaC, CodDevolucaoC, DataHora,
               CodCondicionalC, Usuario
        FROM Estoque
        WHERE Venda = @Venda";

            using (SqlCommand cmd = new SqlCommand(sqlSelect, connPDV))
            {
                // The name is given without @. SqlClient adds the prefix, so it binds to @Venda in
                // the query.
                cmd.Parameters.AddWithValue("Venda", codigoVendaPDV);

                // The reader keeps connPDV busy until it is closed. Every insert in the loop runs
                // on connServidor, so the two never compete for the same connection.
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // PASSO 2 — Inserir no destino (Servidor)
                        using (SqlCommand insert = new SqlCommand(@"
                    INSERT INTO Estoque(
                        CodProduto, TipoMovimento, Quantidade, Entrada, Venda,
                        CodEmp, Data, Observacao, CodProdutoBase, CodTrocaC,
                        CodDevolucaoC, DataHora, CodCondicionalC, Usuario
                    ) VALUES (
                        @CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda,
                        @CodEmp, @Data, @Observacao, @CodProdutoBase, @CodTrocaC,
                        @CodDevolucaoC, @DataHora, @CodCondicionalC, @Usuario
                    )", connServidor, trans))
                        {
                            insert.Parameters.AddWithValue("@CodProduto", dr["CodProduto"]);
                            insert.Parameters.AddWithValue("@TipoMovimento", dr["TipoMovimento"]);
                            insert.Parameters.AddWithValue("@Quantidade", dr["Quantidade"]);
                            insert.Parameters.AddWithValue("@Entrada", dr["Entrada"]);
                            // Venda is the only remapped column. A sale with no stock rows inserts
                            // nothing here.
                            insert.Parameters.AddWithValue("@Venda", novoCodigoServidor);
                            insert.Parameters.AddWithValue("@CodEmp", dr["CodEmp"]);
                            insert.Parameters.AddWithValue("@Data", dr["Data"]);
                            insert.Parameters.AddWithValue("@Observacao", dr["Observacao"]);
                            insert.Parameters.AddWithValue("@CodProdutoBase", dr["CodProdutoBase"]);
                            insert.Parameters.AddWithValue("@CodTrocaC", dr["CodTrocaC"]);
                            insert.Parameters.AddWithValue("@CodDevolucaoC", dr["CodDevolucaoC"]);
                            insert.Parameters.AddWithValue("@DataHora", dr["DataHora"]);
                            insert.Parameters.AddWithValue("@CodCondicionalC", dr["CodCondicionalC"]);
                            insert.Parameters.AddWithValue("@Usuario", dr["Usuario"]);

                            insert.ExecuteNonQuery();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Mirrors Gerencial's Cliente into each terminal. Unlike the ordinal copies, it maps every
        /// source column to the destination column with the same name, so the terminal may order
        /// its columns differently but must have every Gerencial column.
        /// </summary>
        public void cargaCliente()
        {
            DataTable dtGerencial = BuscaClienteGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM Cliente", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "Cliente";

                            // Mappings are added inside the loop because each SqlBulkCopy instance
                            // starts empty. If Gerencial has a column that the terminal lacks,
                            // WriteToServer throws and the error is logged for that terminal.
                            foreach (DataColumn col in dtGerencial.Columns)
                                bulk.ColumnMappings.Add(col.ColumnName, col.ColumnName);

                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ Cliente sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar Cliente no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// SELECT * read whose column names, not positions, drive the copy in cargaCliente.
        /// </summary>
        public DataTable BuscaClienteGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM Cliente";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Pulls unsent cancellations from every terminal into Gerencial. It should run after
        /// ImportarVendas, because a cancellation whose sale is not yet in Gerencial is marked sent
        /// without being copied.
        /// </summary>
        public void ImportarCancelamentos()
        {
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    Log($"🔵 Importando CANCELAMENTOS do PDV {p.NumeroPDV} - {p.servidor}...");

                    ImportarCancelamentosDoPDV(p);

                    Log($"🟢 Cancelamentos do PDV {p.NumeroPDV} concluídos.");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.NumeroPDV}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads the terminal's pending VendaCancelamentoC rows, imports each one through
        /// ImportarCancelamentoCompleto, and marks it sent on success, following the same flow as
        /// ImportarVendasDoPDV.
        /// </summary>
        private void ImportarCancelamentosDoPDV(pdv pdv)
        {
            // Shared Gerencial connection. Each cancellation opens its own transaction on it.
            var connServidor = conn.conectar();
            string connStr = $"Server={pdv.servidor};Database=BancoPDV;{login}";

            using (SqlConnection connPDV = new SqlConnection(connStr))
            {
                connPDV.Open();
                Log("Conectado ao PDV " + pdv.servidor);

                // Selecionar apenas os não enviados
                DataTable tabela = new DataTable();
                // The pending rows are fully loaded before the loop, so connPDV is free for the
                // child reads and the sent-flag updates.
                using (SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT * FROM VendaCancelamentoC WHERE EnviadoServidor IS NULL OR EnviadoServidor = 'N'", connPDV))
                {
                    da.Fill(tabela);
                }

                if (tabela.Rows.Count == 0)
                {
                    Log("Nenhum cancelamento pendente.");
                    return;
                }

                // Loop das instâncias canceladas
                foreach (DataRow instancia in tabela.Rows)
                {
                    // The cancellation's own terminal code is the key its item and receivable rows
                    // use on the terminal, and the key that the sent flag updates.
                    int codInstParaEnviar = Convert.ToInt32(instancia["Codigo"]);
                    Log($"➡ Importando CANCELAMENTO {codInstParaEnviar}");

                    bool sucesso = ImportarCancelamentoCompleto(
                        instancia,
                        connPDV,
                        connServidor
                    );

                    // A true result also covers a sale that was missing in Gerencial, so that
                    // cancellation is marked sent as well and is not retried.
                    if (sucesso)
                    {
                        using (SqlCommand up = new SqlCommand(
                            "UPDATE VendaCancelamentoC SET EnviadoServidor='S' WHERE Codigo=@Codigo", connPDV))
                        {
                            up.Parameters.AddWithValue("@Codigo", codInstParaEnviar);
                            up.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the Gerencial copy of the cancelled sale, records the cancellation with its items
        /// and receivables, and then deletes the sale's items, receivables and header from
        /// Gerencial, all within one transaction.
        /// </summary>
        private bool ImportarCancelamentoCompleto(
    DataRow vendaCancel,
    SqlConnection connPDV,
    SqlConnection connServidor)
        {
            // -----------------------------
            // 1) OBTENDO A VENDA NO SERVIDOR
            // -----------------------------
            int codVendaPDV = Convert.ToInt32(vendaCancel["CodVendaC"]);
            // These conversions run before the try. A NULL CodVendaC or Terminal throws here with
            // no transaction open, and the exception ends this terminal's cancellation run through
            // the caller's catch.
            int terminalPDV = Convert.ToInt32(vendaCancel["Terminal"]);

            SqlTransaction t = connServidor.BeginTransaction();

            try
            {
                // The lookup runs under t because every command on connServidor must carry the
                // pending transaction.
                int codVendaServidor = BuscarVendaServidor(
                    codVendaPDV,
                    terminalPDV,
                    connServidor,
                    t);

                // For example, a cancellation of terminal sale 57 on terminal 3 whose sale was
                // never imported finds 0 here, commits an empty transaction and returns true.
                if (codVendaServidor == 0)
                {
                    Log($"⚠ Cancelamento {vendaCancel["Codigo"]}: venda {codVendaPDV} não existe no servidor. Apenas marcando como enviada.");
                    t.Commit();
                    return true;
                }

                // -----------------------------
                // 2) Inserir cancelamento no servidor (novo ID)
                // -----------------------------
                int novoCodServidor = InserirVendaCancelamentoC(
                    vendaCancel,
                    codVendaServidor,
                    connServidor,
                    t);

                // -----------------------------
                // 3) Inserir itens cancelados (VendaCancelamentoD)
                // -----------------------------
                InserirVendaCancelamentoD(
                    Convert.ToInt32(vendaCancel["Codigo"]),
                    novoCodServidor,
                    connPDV,
                    connServidor,
                    t);

                // -----------------------------
                // 4) Inserir ContaReceberCancelamento
                // -----------------------------
                InserirFinanceiroCancelamento(
                    Convert.ToInt32(vendaCancel["Codigo"]),
                    novoCodServidor,
                    connPDV,
                    connServidor,
                    t);

                // -----------------------------
                // 5) Cancelar a venda no servidor (remover de VendaD e ContaReceber)
                // -----------------------------
                CancelarVendaServidor(codVendaServidor, connServidor, t);

                // Commit makes the new cancellation rows and the deletion of the original sale
                // take effect together.
                t.Commit();

                Log($"✔ Cancelamento {vendaCancel["Codigo"]} integrado como {novoCodServidor}");
                return true;
            }
            catch (Exception ex)
            {
                // Rollback restores the Gerencial sale and discards any cancellation rows inserted
                // so far. The terminal row stays pending.
                t.Rollback();
                Log($"❌ Erro no cancelamento {vendaCancel["Codigo"]}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Looks up the Gerencial sale by the terminal code saved in CodVendaCPDV together with the
        /// Terminal column. With several matches, ExecuteScalar takes the first row returned. With
        /// none it yields 0, which the caller treats as not found.
        /// </summary>
        private int BuscarVendaServidor(
    int codPDV,
    int terminal,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            using (SqlCommand cmd = new SqlCommand(@"
        SELECT Codigo
        FROM VendaC
        WHERE CodVendaCPDV = @CodPDV
          AND Terminal = @Terminal", connServidor, t))
            {
                cmd.Parameters.AddWithValue("@CodPDV", codPDV);
                cmd.Parameters.AddWithValue("@Terminal", terminal);

                object result = cmd.ExecuteScalar();

                // Se não existir → retorna 0
                if (result == null || result == DBNull.Value)
                    return 0;

                return Convert.ToInt32(result);
            }
        }

        private int InserirVendaCancelamentoC(
    DataRow c,
    int codVendaServidor,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            string ins = @"
        DECLARE @NovoId TABLE (Codigo INT);

        INSERT INTO VendaCancelamentoC (
            CodVendaC, CodCliente, NomeCliente, SubTotal, Desconto,
            CodVendedor, Usuario, DataHora, CodNotaFiscalC,
            CodOrdemServicoC, Status, Terminal, Acrescimo, TotalVenda,
            UsuarioCancelamento, DataHoraCancelamento, CodEmp,
            DataCancelamento, CodCaixaC, EnviadoScanntech,
            LoteScanntech, DataMovimento, ReenvioScanntech,
            VendaEnviadaScanntechAnteriormente
        )
        OUTPUT inserted.Codigo INTO @NovoId
        VALUES (
            @CodVendaServidor, @CodCliente, @NomeCliente, @SubTotal, @Desconto,
            @CodVendedor, @Usuario, @DataHora, @CodNotaFiscalC,
            @CodOrdemServicoC, @Status, @Terminal, @Acrescimo, @TotalVenda,
            @UsuarioCancelamento, @DataHoraCancelamento, @CodEmp,
            @DataCancelamento, @CodCaixaC, @EnviadoScanntech,
            @LoteScanntech, @DataMovimento, @ReenvioScanntech,
            @VendaAnterior
        );

        SELECT Codigo FROM @NovoId;
    ";

            using (SqlCommand cmd = new SqlCommand(ins, connServidor, t))
            {
                // The terminal sale code is not stored. CodVendaC holds the Gerencial sale code,
                // and CancelarVendaServidor deletes that sale later in the same transaction.
                cmd.Parameters.AddWithValue("@CodVendaServidor", codVendaServidor);
                cmd.Parameters.AddWithValue("@CodCliente", c["CodCliente"]);
                cmd.Parameters.AddWithValue("@NomeCliente", c["NomeCliente"]);
                cmd.Parameters.AddWithValue("@SubTotal", c["SubTotal"]);
                cmd.Parameters.AddWithValue("@Desconto", c["Desconto"]);
                cmd.Parameters.AddWithValue("@CodVendedor", c["CodVendedor"]);
                cmd.Parameters.AddWithValue("@Usuario", c["Usuario"]);
                cmd.Parameters.AddWithValue("@DataHora", c["DataHora"]);
                cmd.Parameters.AddWithValue("@CodNotaFiscalC", c["CodNotaFiscalC"]);
                cmd.Parameters.AddWithValue("@CodOrdemServicoC", c["CodOrdemServicoC"]);
                cmd.Parameters.AddWithValue("@Status", c["Status"]);
                cmd.Parameters.AddWithValue("@Terminal", c["Terminal"]);
                cmd.Parameters.AddWithValue("@Acrescimo", c["Acrescimo"]);
                cmd.Parameters.AddWithValue("@TotalVenda", c["TotalVenda"]);
                cmd.Parameters.AddWithValue("@UsuarioCancelamento", c["UsuarioCancelamento"]);
                cmd.Parameters.AddWithValue("@DataHoraCancelamento", c["DataHoraCancelamento"]);
                cmd.Parameters.AddWithValue("@CodEmp", c["CodEmp"]);
                cmd.Parameters.AddWithValue("@DataCancelamento", c["DataCancelamento"]);
                cmd.Parameters.AddWithValue("@CodCaixaC", c["CodCaixaC"]);
                cmd.Parameters.AddWithValue("@EnviadoScanntech", c["EnviadoScanntech"]);
                cmd.Parameters.AddWithValue("@LoteScanntech", c["LoteScanntech"]);
                cmd.Parameters.AddWithValue("@DataMovimento", c["DataMovimento"]);
                cmd.Parameters.AddWithValue("@ReenvioScanntech", c["ReenvioScanntech"]);
                cmd.Parameters.AddWithValue("@VendaAnterior", c["VendaEnviadaScanntechAnteriormente"]);

                // Returns the new cancellation Codigo, which both child copies below use as their
                // CodVendaC.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Reads the terminal's VendaCancelamentoD rows whose CodVendaC equals the cancellation's
        /// own Codigo, not the sale code, and inserts them under the new Gerencial cancellation
        /// code.
        /// </summary>
        private void InserirVendaCancelamentoD(
    int codCancelPDV,
    int novoCod,
    SqlConnection connPDV,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter(
                "SELECT * FROM VendaCancelamentoD WHERE CodVendaC = @Cod", connPDV))
            {
                da.SelectCommand.Parameters.AddWithValue("@Cod", codCancelPDV);
                da.Fill(dt);
            }

            foreach (DataRow r in dt.Rows)
            {
                string ins = @"
            INSERT INTO VendaCancelamentoD
            (CodVendaC, CodProduto, NomeProduto, Quantidade,
             PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal,
             PrecoCusto, DescontoTotal, AcrescimoTotal, CodigoBarras)
            VALUES
            (@CodVendaC, @CodProduto, @NomeProduto, @Quantidade,
             @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal,
             @PrecoCusto, @DescontoTotal, @AcrescimoTotal, @CodigoBarras)
        ";

                using (SqlCommand cmd = new SqlCommand(ins, connServidor, t))
                {
                    // The only remapped column. The other item values are copied unchanged.
                    cmd.Parameters.AddWithValue("@CodVendaC", novoCod);
                    cmd.Parameters.AddWithValue("@CodProduto", r["CodProduto"]);
                    cmd.Parameters.AddWithValue("@NomeProduto", r["NomeProduto"]);
                    cmd.Parameters.AddWithValue("@Quantidade", r["Quantidade"]);
                    cmd.Parameters.AddWithValue("@PrecoVenda", r["PrecoVenda"]);
                    cmd.Parameters.AddWithValue("@Unidade", r["Unidade"]);
                    cmd.Parameters.AddWithValue("@Iten", r["Iten"]);
                    cmd.Parameters.AddWithValue("@CodEmp", r["CodEmp"]);
                    cmd.Parameters.AddWithValue("@PrecoTotal", r["PrecoTotal"]);
                    cmd.Parameters.AddWithValue("@PrecoCusto", r["PrecoCusto"]);
                    cmd.Parameters.AddWithValue("@DescontoTotal", r["DescontoTotal"]);
                    cmd.Parameters.AddWithValue("@AcrescimoTotal", r["AcrescimoTotal"]);
                    cmd.Parameters.AddWithValue("@CodigoBarras", r["CodigoBarras"]);
                    cmd.ExecuteNonQuery();
                }
            }

            Log($"   ✔ VendaCancelamentoD importado");
        }

        /// <summary>
        /// Copies the terminal's ContaReceberCancelamento rows for the cancellation, linked by
        /// CodVendaC to the cancellation's terminal Codigo, and inserts them with CodVendaC set to
        /// the new Gerencial cancellation code. Having no rows is logged and is not an error.
        /// </summary>
        private void InserirFinanceiroCancelamento(
    int codCancelPDV,
    int novoCodServidor,
    SqlConnection connPDV,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter(
                "SELECT * FROM ContaReceberCancelamento WHERE CodVendaC = @Cod", connPDV))
            {
                da.SelectCommand.Parameters.AddWithValue("@Cod", codCancelPDV);
                da.Fill(dt);
            }

            if (dt.Rows.Count == 0)
            {
                Log("   (i) Cancelamento sem financeiro.");
                return;
            }

            foreach (DataRow r in dt.Rows)
            {
                string ins = @"
            INSERT INTO ContaReceberCancelamento (
                CodContaReceber, CodCliente, NomeCliente, Valor, ValorPago,
                DataMovimento, DataVencimento, DataPagamento, CodEmp,
                Observacao, TipoPagamento, CodVendaC, DataCancelamento,
                DataHoraCancelamento, UsuarioCancelamento, DebitoCredito
            ) VALUES (
                @CodContaReceber, @CodCliente, @NomeCliente, @Valor, @ValorPago,
                @DataMovimento, @DataVencimento, @DataPagamento, @CodEmp,
                @Observacao, @TipoPagamento, @CodVendaC, @DataCancelamento,
                @DataHoraCancelamento, @UsuarioCancelamento, @DebitoCredito
            )
        ";

                using (SqlCommand cmd = new SqlCommand(ins, connServidor, t))
                {
                    // CodContaReceber is copied as stored on the terminal and is not remapped to
                    // Gerencial's ContaReceber codes.
                    cmd.Parameters.AddWithValue("@CodContaReceber", r["CodContaReceber"]);
                    cmd.Parameters.AddWithValue("@CodCliente", r["CodCliente"]);
                    cmd.Parameters.AddWithValue("@NomeCliente", r["NomeCliente"]);
                    cmd.Parameters.AddWithValue("@Valor", r["Valor"]);
                    cmd.Parameters.AddWithValue("@ValorPago", r["ValorPago"]);
                    cmd.Parameters.AddWithValue("@DataMovimento", r["DataMovimento"]);
                    cmd.Parameters.AddWithValue("@DataVencimento", r["DataVencimento"]);
                    cmd.Parameters.AddWithValue("@DataPagamento", r["DataPagamento"]);
                    cmd.Parameters.AddWithValue("@CodEmp", r["CodEmp"]);
                    cmd.Parameters.AddWithValue("@Observacao", r["Observacao"]);
                    cmd.Parameters.AddWithValue("@TipoPagamento", r["TipoPagamento"]);
                    cmd.Parameters.AddWithValue("@CodVendaC", novoCodServidor);
                    cmd.Parameters.AddWithValue("@DataCancelamento", r["DataCancelamento"]);
                    cmd.Parameters.AddWithValue("@DataHoraCancelamento", r["DataHoraCancelamento"]);
                    cmd.Parameters.AddWithValue("@UsuarioCancelamento", r["UsuarioCancelamento"]);
                    cmd.Parameters.AddWithValue("@DebitoCredito", r["DebitoCredito"]);
                    cmd.ExecuteNonQuery();
                }
            }

            Log($"   ✔ ContaReceberCancelamento importado");
        }

        /// <summary>
        /// Deletes the sale's items, then its receivables, then its header, so child rows go before
        /// the header they reference. All three deletes run under t, so a failure in any of them
        /// rolls back the cancellation rows inserted before it.
        /// </summary>
        private void CancelarVendaServidor(int codVendaServidor, SqlConnection connServidor, SqlTransaction t)
        {
            // Apagar itens vendidos da venda original
            using (SqlCommand del = new SqlCommand("DELETE FROM VendaD WHERE CodigoVendaC = @Cod", connServidor, t))
            {
                del.Parameters.AddWithValue("@Cod", codVendaServidor);
                del.ExecuteNonQuery();
            }

            // Apagar financeiro
            using (SqlCommand del2 = new SqlCommand("DELETE FROM ContaReceber WHERE CodVendaC = @Cod", connServidor, t))
            {
                del2.Parameters.AddWithValue("@Cod", codVendaServidor);
                del2.ExecuteNonQuery();
            }

            // Apaga a venda original
            using (SqlCommand del3 = new SqlCommand("Delete from VendaC WHERE Codigo = @Cod", connServidor, t))
            {
                del3.Parameters.AddWithValue("@Cod", codVendaServidor);
                del3.ExecuteNonQuery();
            }

            Log($"   ✔ Venda {codVendaServidor} cancelada no servidor.");
        }

        /// <summary>
        /// Mirrors ComandaC with explicit name mappings for 29 columns. A Gerencial column outside
        /// this list is not copied, and a terminal column outside it is left to its default or
        /// NULL.
        /// </summary>
        public void CargaComandaC()
        {
            DataTable dtGerencial = BuscaComandaCGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM ComandaC", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ComandaC";
                            // Codigo is mapped, but if the terminal's Codigo is an identity
                            // column, the default options let the terminal generate its own values
                            // instead of keeping Gerencial's.
                            bulk.ColumnMappings.Add("Codigo", "Codigo");
                            bulk.ColumnMappings.Add("NumeroComanda", "NumeroComanda");
                            bulk.ColumnMappings.Add("Situacao", "Situacao");
                            bulk.ColumnMappings.Add("Usuario", "Usuario");
                            bulk.ColumnMappings.Add("UsuarioUltimaGravacao", "UsuarioUltimaGravacao");
                            bulk.ColumnMappings.Add("DataHoraUltimaGravacao", "DataHoraUltimaGravacao");
                            bulk.ColumnMappings.Add("Data", "Data");
                            bulk.ColumnMappings.Add("NomeComanda", "NomeComanda");
                            bulk.ColumnMappings.Add("CodEmp", "CodEmp");
                            bulk.ColumnMappings.Add("CodCliente", "CodCliente");
                            bulk.ColumnMappings.Add("NomeCliente", "NomeCliente");
                            bulk.ColumnMappings.Add("Tipo", "Tipo");
                            bulk.ColumnMappings.Add("Finalizado", "Finalizado");
                            bulk.ColumnMappings.Add("DataHoraCriacao", "DataHoraCriacao");
                            bulk.ColumnMappings.Add("CodVendedor", "CodVendedor");
                            bulk.ColumnMappings.Add("NomeVendedor", "NomeVendedor");
                            bulk.ColumnMappings.Add("Endereco", "Endereco");
                            bulk.ColumnMappings.Add("Numero", "Numero");
                            bulk.ColumnMappings.Add("Bairro", "Bairro");
                            bulk.ColumnMappings.Add("Telefone", "Telefone");
                            bulk.ColumnMappings.Add("Observacao", "Observacao");
                            bulk.ColumnMappings.Add("Sequencia", "Sequencia");
                            bulk.ColumnMappings.Add("ComplementoEndereco", "ComplementoEndereco");
                            bulk.ColumnMappings.Add("SubTotal", "SubTotal");
                            bulk.ColumnMappings.Add("Taxa", "Taxa");
                            bulk.ColumnMappings.Add("Total", "Total");
                            bulk.ColumnMappings.Add("Desconto", "Desconto");
                            bulk.ColumnMappings.Add("PediuConta", "PediuConta");
                            bulk.ColumnMappings.Add("Terminal", "Terminal");

                            // Every mapped name must exist in both the DataTable and the terminal
                            // table, or WriteToServer throws and the error is logged for that
                            // terminal.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ComandaC sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ComandaC no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// SELECT * read. Columns beyond the 29 mapped in CargaComandaC are read but not copied.
        /// </summary>
        public DataTable BuscaComandaCGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ComandaC";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Mirrors ComandaD with 18 explicit name mappings. ComandaC and ComandaD are reloaded by
        /// separate calls with separate deletes, so their consistency on a terminal depends on both
        /// calls succeeding.
        /// </summary>
        public void CargaComandaD()
        {
            DataTable dtGerencial = BuscaComandaDGerencial();
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    using (SqlConnection remoto =
                        new SqlConnection($"Server={p.servidor};Database=BancoPDV;{login}"))
                    {
                        remoto.Open();

                        using (SqlCommand del = new SqlCommand("DELETE FROM ComandaD", remoto))
                            del.ExecuteNonQuery();

                        using (SqlBulkCopy bulk = new SqlBulkCopy(remoto))
                        {
                            bulk.DestinationTableName = "ComandaD";
                            bulk.ColumnMappings.Add("Codigo", "Codigo");
                            bulk.ColumnMappings.Add("CodComandaC", "CodComandaC");
                            bulk.ColumnMappings.Add("CodProduto", "CodProduto");
                            bulk.ColumnMappings.Add("NomeProduto", "NomeProduto");
                            bulk.ColumnMappings.Add("Quantidade", "Quantidade");
                            bulk.ColumnMappings.Add("PrecoVenda", "PrecoVenda");
                            bulk.ColumnMappings.Add("Unidade", "Unidade");
                            bulk.ColumnMappings.Add("Iten", "Iten");
                            bulk.ColumnMappings.Add("CodEmp", "CodEmp");
                            bulk.ColumnMappings.Add("PrecoTotal", "PrecoTotal");
                            bulk.ColumnMappings.Add("Promocao", "Promocao");
                            bulk.ColumnMappings.Add("PrecoCusto", "PrecoCusto");
                            bulk.ColumnMappings.Add("Sequencia", "Sequencia");
                            bulk.ColumnMappings.Add("ObservacaoItem", "ObservacaoItem");
                            bulk.ColumnMappings.Add("DataHoraLancamento", "DataHoraLancamento");
                            bulk.ColumnMappings.Add("Complemento", "Complemento");
                            bulk.ColumnMappings.Add("CodVendedor", "CodVendedor");
                            bulk.ColumnMappings.Add("ImprimiuPontoImpressao", "ImprimiuPontoImpressao");

                            // The same mapping rules apply as in CargaComandaC: only the listed
                            // columns travel, and they are matched by name.
                            bulk.WriteToServer(dtGerencial);
                        }
                    }

                    Log($"✔ ComandaD sincronizado no PDV {p.servidor}");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro ao sincronizar ComandaD no PDV {p.servidor}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads all of ComandaD. An empty table empties each terminal's ComandaD after the delete.
        /// </summary>
        public DataTable BuscaComandaDGerencial()
        {
            DataTable dt = new DataTable();

            try
            {
                conn.desconectar();

                string sql = "SELECT * FROM ComandaD";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }
            finally
            {
                conn.desconectar();
            }

            return dt;
        }

        /// <summary>
        /// Pulls unsent cash register records (CaixaC with their CaixaD rows) from every terminal
        /// into Gerencial, one terminal at a time, with the same per-terminal error handling as
        /// ImportarVendas.
        /// </summary>
        public void ImportarCaixas()
        {
            List<pdv> pdvs = buscaPDV();

            foreach (var p in pdvs)
            {
                try
                {
                    Log($"🔵 Importando CAIXAS do PDV {p.NumeroPDV} - {p.servidor}...");

                    ImportarCaixasDoPDV(p);

                    Log($"🟢 Caixas do PDV {p.NumeroPDV} concluídos.");
                }
                catch (Exception ex)
                {
                    Log($"❌ Erro no PDV {p.NumeroPDV}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Reads the terminal's pending CaixaC rows, imports each one with ImportarCaixaCompleto,
        /// and marks each success with EnviadoServidor='S'. Failed records stay pending for the
        /// next run.
        /// </summary>
        private void ImportarCaixasDoPDV(pdv pdv)
        {
            // The shared Gerencial connection, on which each record opens its own transaction.
            var connServidor = conn.conectar();
            string connStr = $"Server={pdv.servidor};Database=BancoPDV;{login}";

            using (SqlConnection connPDV = new SqlConnection(connStr))
            {
                connPDV.Open();
                Log("Conectado ao PDV " + pdv.servidor);

                // Seleciona somente caixas NÃO enviados
                DataTable tabela = new DataTable();
                // Loading into a DataTable first frees connPDV for the CaixaD reads and the
                // sent-flag updates inside the loop.
                using (SqlDataAdapter da = new SqlDataAdapter(
                    "SELECT * FROM CaixaC WHERE EnviadoServidor IS NULL OR EnviadoServidor = 'N'", connPDV))
                {
                    da.Fill(tabela);
                }

                if (tabela.Rows.Count == 0)
                {
                    Log("Nenhum caixa pendente.");
                    return;
                }

                foreach (DataRow caixaC in tabela.Rows)
                {
                    int codCaixaPDV = Convert.ToInt32(caixaC["Codigo"]);
                    Log($"➡ Importando CaixaC {codCaixaPDV}");

                    bool sucesso = ImportarCaixaCompleto(
                        caixaC,
                        codCaixaPDV,
                        connPDV,
                        connServidor
                    );

                    if (sucesso)
                    {
                        // Runs after the Gerencial commit and outside its transaction. If it
                        // fails, the record is imported again on a later run.
                        using (SqlCommand up = new SqlCommand(
                            "UPDATE CaixaC SET EnviadoServidor='S' WHERE Codigo=@Codigo", connPDV))
                        {
                            up.Parameters.AddWithValue("@Codigo", codCaixaPDV);
                            up.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the header to obtain the new Gerencial Codigo, then copies its CaixaD rows under
        /// that code, all in one transaction. Any exception rolls back both steps and returns
        /// false.
        /// </summary>
        private bool ImportarCaixaCompleto(
    DataRow caixa,
    int codCaixaPDV,
    SqlConnection connPDV,
    SqlConnection connServidor)
        {
            SqlTransaction t = connServidor.BeginTransaction();

            try
            {
                // 1) CAIXAC retorna novo Codigo
                int novoCodCaixaServidor = InserirCaixaC(caixa, connServidor, t);

                // 2) CAIXAD
                InserirCaixaD(codCaixaPDV, novoCodCaixaServidor, connPDV, connServidor, t);

                t.Commit();

                Log($"✔ Caixa {codCaixaPDV} importado como {novoCodCaixaServidor}");
                return true;
            }
            catch (Exception ex)
            {
                t.Rollback();
                Log($"❌ Erro no Caixa {codCaixaPDV}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Inserts the CaixaC header without Codigo and returns the identity that SQL Server
        /// assigns, read back through OUTPUT INTO and ExecuteScalar as in InserirVendaC. Unlike
        /// sales, no terminal code is stored, so nothing here links the Gerencial row back to the
        /// terminal record.
        /// </summary>
        private int InserirCaixaC(DataRow c, SqlConnection connServidor, SqlTransaction t)
        {
            string sql = @"
        DECLARE @NovoId TABLE (Codigo INT);

        INSERT INTO CaixaC (
            Status, Data, Terminal, CodEmp, DataHoraAbertura,
            DataHoraFechamento, UsuarioAbertura, UsuarioFechamento,
            EnviadoScanntech, DigitadoDIN, DigitadoCHV, DigitadoCHP,
            DigitadoCRC, DigitadoCRD, DigitadoPIX, ConferidoCego
            
        )
        OUTPUT inserted.Codigo INTO @NovoId
        VALUES (
            @Status, @Data, @Terminal, @CodEmp, @DataHoraAbertura,
            @DataHoraFechamento, @UsuarioAbertura, @UsuarioFechamento,
            @EnviadoScanntech, @DigitadoDIN, @DigitadoCHV, @DigitadoCHP,
            @DigitadoCRC, @DigitadoCRD, @DigitadoPIX, @ConferidoCego
            
        );

        SELECT Codigo FROM @NovoId;
    ";

            using (SqlCommand cmd = new SqlCommand(sql, connServidor, t))
            {
                cmd.Parameters.AddWithValue("@Status", c["Status"]);
                cmd.Parameters.AddWithValue("@Data", c["Data"]);
                cmd.Parameters.AddWithValue("@Terminal", c["Terminal"]);
                cmd.Parameters.AddWithValue("@CodEmp", c["CodEmp"]);
                cmd.Parameters.AddWithValue("@DataHoraAbertura", c["DataHoraAbertura"]);
                cmd.Parameters.AddWithValue("@DataHoraFechamento", c["DataHoraFechamento"]);
                cmd.Parameters.AddWithValue("@UsuarioAbertura", c["UsuarioAbertura"]);
                cmd.Parameters.AddWithValue("@UsuarioFechamento", c["UsuarioFechamento"]);
                cmd.Parameters.AddWithValue("@EnviadoScanntech", c["EnviadoScanntech"]);
                cmd.Parameters.AddWithValue("@DigitadoDIN", c["DigitadoDIN"]);
                cmd.Parameters.AddWithValue("@DigitadoCHV", c["DigitadoCHV"]);
                cmd.Parameters.AddWithValue("@DigitadoCHP", c["DigitadoCHP"]);
                cmd.Parameters.AddWithValue("@DigitadoCRC", c["DigitadoCRC"]);
                cmd.Parameters.AddWithValue("@DigitadoCRD", c["DigitadoCRD"]);
                cmd.Parameters.AddWithValue("@DigitadoPIX", c["DigitadoPIX"]);
                cmd.Parameters.AddWithValue("@ConferidoCego", c["ConferidoCego"]);

                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Copies every CaixaD row whose CodCaixaC is the terminal header code and inserts each one
        /// under the new Gerencial header code. A header with no rows inserts nothing and still
        /// logs success.
        /// </summary>
        private void InserirCaixaD(
    int codCaixaPDV,
    int novoCodCaixaServidor,
    SqlConnection connPDV,
    SqlConnection connServidor,
    SqlTransaction t)
        {
            DataTable dtLeituras = new DataTable();

            using (SqlDataAdapter da = new SqlDataAdapter(
                "SELECT * FROM CaixaD WHERE CodCaixaC = @Cod", connPDV))
            {
                da.SelectCommand.Parameters.AddWithValue("@Cod", codCaixaPDV);
                da.Fill(dtLeituras);
            }

            foreach (DataRow d in dtLeituras.Rows)
            {
                using (SqlCommand cmd = new SqlCommand(@"
            INSERT INTO CaixaD (
                CodCaixaC, Tipo, DIN, CHV, CHP, CRD, CRC,
                CodVenda, CodCli, NomeCli, Terminal,
                CodReceber, PIX, DataHora, Usuario,
                CodTrocaC, CodDevolucaoC, CodOrdemServicoC,
                TKT, CodTicketC, Historico, CodTicketD,
                CodMovimentacaoBancaria
            ) VALUES (
                @CodCaixaC, @Tipo, @DIN, @CHV, @CHP, @CRD, @CRC,
                @CodVenda, @CodCli, @NomeCli, @Terminal,
                @CodReceber, @PIX, @DataHora, @Usuario,
                @CodTrocaC, @CodDevolucaoC, @CodOrdemServicoC,
                @TKT, @CodTicketC, @Historico, @CodTicketD,
                @CodMovimentacaoBancaria
            )
        ", connServidor, t))
                {
                    // Only CodCaixaC is remapped. CodVenda and CodReceber are copied as stored on
                    // the terminal, so they carry terminal codes rather than Gerencial ones.
                    cmd.Parameters.AddWithValue("@CodCaixaC", novoCodCaixaServidor);

                    cmd.Parameters.AddWithValue("@Tipo", d["Tipo"]);
                    cmd.Parameters.AddWithValue("@DIN", d["DIN"]);
                    cmd.Parameters.AddWithValue("@CHV", d["CHV"]);
                    cmd.Parameters.AddWithValue("@CHP", d["CHP"]);
                    cmd.Parameters.AddWithValue("@CRD", d["CRD"]);
                    cmd.Parameters.AddWithValue("@CRC", d["CRC"]);

                    cmd.Parameters.AddWithValue("@CodVenda", d["CodVenda"]);
                    cmd.Parameters.AddWithValue("@CodCli", d["CodCli"]);
                    cmd.Parameters.AddWithValue("@NomeCli", d["NomeCli"]);
                    cmd.Parameters.AddWithValue("@Terminal", d["Terminal"]);

                    cmd.Parameters.AddWithValue("@CodReceber", d["CodReceber"]);
                    cmd.Parameters.AddWithValue("@PIX", d["PIX"]);
                    cmd.Parameters.AddWithValue("@DataHora", d["DataHora"]);
                    cmd.Parameters.AddWithValue("@Usuario", d["Usuario"]);

                    cmd.Parameters.AddWithValue("@CodTrocaC", d["CodTrocaC"]);
                    cmd.Parameters.AddWithValue("@CodDevolucaoC", d["CodDevolucaoC"]);
                    cmd.Parameters.AddWithValue("@CodOrdemServicoC", d["CodOrdemServicoC"]);

                    cmd.Parameters.AddWithValue("@TKT", d["TKT"]);
                    cmd.Parameters.AddWithValue("@CodTicketC", d["CodTicketC"]);
                    cmd.Parameters.AddWithValue("@Historico", d["Historico"]);
                    cmd.Parameters.AddWithValue("@CodTicketD", d["CodTicketD"]);
                    cmd.Parameters.AddWithValue("@CodMovimentacaoBancaria", d["CodMovimentacaoBancaria"]);

                    cmd.ExecuteNonQuery();
                }
            }

            Log("   ✔ CaixaD importado");
        }

        /// <summary>
        /// One row of Gerencial's PDV table. servidor is placed after Server= in the terminal
        /// connection strings, and NumeroPDV holds the Terminal value used in log messages.
        /// </summary>
        public class pdv
        {
            public string servidor { get; set; }
            public int NumeroPDV { get; set; }
        }
    }
}
