/*
 * Reads and writes rows of the MovimentacaoBancaria table for bank accounts. It nets credit ('C')
 * against debit ('D') entries into balances, finds the entry linked to a payable or receivable,
 * reports whether an entry is reversed, marks entries reversed, inserts new entries, and decides
 * whether a cleared entry may still be changed. The balance, reversal and insert methods reuse one
 * shared SqlCommand, while the lookups build their own commands on the shared Conexao. Every query
 * excludes or tests entries by the Estornado and Compensado flags, which take the values 'S' and
 * 'N'.
 */
using System;
using System.Data.SqlClient;

namespace Principal.Classes {

    public class MovimentacaoBancaria {

        /// <summary>
        /// Shared by the querying methods, which call desconectar and then conectar on it before
        /// each query and desconectar after most reads.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused across calls, so its Connection, CommandText and Parameters carry over from the
        /// previous method. Only SaldoConciliadoDecimal and insereMovimentacaoBancaria clear
        /// Parameters before binding their own.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Used only by the insert, to copy an operation's Descricao into the new row.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Used only by verificaMovimentacaoDentroPrazo, to read the day window that blocks
        /// changes.
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        /// <summary>
        /// AddWithValue infers the SQL type from the .NET string, so every value binds as text and
        /// SQL Server converts it to the column's type. A null value is sent as an empty string
        /// rather than DBNull, so callers cannot store SQL NULL through this helper.
        /// </summary>
        private static void adicionaParametro(SqlCommand cmd, string nome, string valor)
        {
            cmd.Parameters.AddWithValue(nome, valor ?? "");
        }

        /// <summary>
        /// Nets the account's entries that are neither reversed nor cleared (Estornado = 'N',
        /// Compensado = 'N'). ISNULL makes each sum 0 when no rows match, so an account with
        /// nothing pending returns 0. For example, pending credits of 500.00 and debits of 120.50
        /// give 379.50.
        /// </summary>
        public decimal saldoCompensar(int codigoconta)
        {
            // The connection from conectar is attached before either query, because the shared
            // command may hold no connection or one from an earlier call.
            comando.Connection = conn.conectar();

            conn.desconectar();

            conn.conectar();
            // codigoconta is an int, so the quoted text holds only digits and an optional minus
            // sign.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta + "'";
            SqlDataReader ret = comando.ExecuteReader();

            // Read's result is not checked: an aggregate without GROUP BY always returns exactly
            // one row, so the row is present even for an unknown account.
            ret.Read();

            // decimal.Parse uses the current culture, so the decimal separator must match what SQL
            // Server's value converts to as text.
            decimal movimentacaoCredito = decimal.Parse(ret["Valor"].ToString());

            conn.desconectar();


            conn.conectar();
            // Same query as above with 'D', giving the pending debits.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta + "'";
            SqlDataReader ret1 = comando.ExecuteReader();

            ret1.Read();
            decimal movimentacaoDebito = decimal.Parse(ret1["Valor"].ToString());

            conn.desconectar();

            // The result is the 'C' sum minus the 'D' sum.
            return movimentacaoCredito - movimentacaoDebito;
        }

        /// <summary>
        /// Same two-sum calculation as saldoCompensar but without the Compensado filter. It
        /// therefore nets every non-reversed credit and debit on the account, cleared or not.
        /// </summary>
        public decimal SaldoNaoConciliado(int codigoconta)
        {
            comando.Connection = conn.conectar();

            conn.desconectar();

            conn.conectar();
            // Credits of any clearing state, reversed ones excluded.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta + "'";
            SqlDataReader ret = comando.ExecuteReader();

            ret.Read();

            decimal movimentacaoCredito = decimal.Parse(ret["Valor"].ToString());

            conn.desconectar();


            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta + "'";
            SqlDataReader ret1 = comando.ExecuteReader();

            ret1.Read();
            decimal movimentacaoDebito = decimal.Parse(ret1["Valor"].ToString());

            conn.desconectar();

            return movimentacaoCredito - movimentacaoDebito;
        }

        /// <summary>
        /// Delegates unchanged to SaldoConciliadoDecimal.
        /// </summary>
        public decimal SaldoConciliado(int codigoconta, string dataSaldo)
        {
            return SaldoConciliadoDecimal(codigoconta, dataSaldo);
        }

        /// <summary>
        /// The cleared balance of SaldoConciliado, exact to the cent.
        /// </summary>
        public decimal SaldoConciliadoDecimal(int codigoconta, string dataSaldo)
        {
            comando.Connection = conn.conectar();
            // Drops parameters left on the shared comando by an earlier call, so only @dataSaldo,
            // when present, is bound to the two queries below.
            comando.Parameters.Clear();
            string filtroData = "";
            // An empty dataSaldo means no date limit, and every cleared entry counts. Otherwise
            // only entries with DataCompensacao up to and including that date count, and the
            // server must be able to convert the string to the column's type. A null dataSaldo is
            // not equal to "", so it takes this branch and is bound as an empty string.
            if (dataSaldo != "")
            {
                filtroData = " and DataCompensacao <= @dataSaldo ";
                adicionaParametro(comando, "@dataSaldo", dataSaldo);
            }

            conn.desconectar();

            conn.conectar();
            // filtroData is appended after the account filter. @dataSaldo stays bound for both
            // this query and the debit query, because Parameters is not cleared between them.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'S' and tipocreditodebito = 'C' and CodConta = '" + codigoconta + "' " + filtroData;
            SqlDataReader ret = comando.ExecuteReader();

            ret.Read();

            decimal MovimentacaoCredito = decimal.Parse(ret["Valor"].ToString());

            conn.desconectar();


            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'S' and tipocreditodebito = 'D' and CodConta = '" + codigoconta + "' " + filtroData;
            SqlDataReader ret1 = comando.ExecuteReader();

            ret1.Read();
            decimal MovimentacaoDebito = decimal.Parse(ret1["Valor"].ToString());

            conn.desconectar();

            // Cleared credits of 1000.00 and cleared debits of 250.00 up to the date give 750.00.
            return MovimentacaoCredito - MovimentacaoDebito;
        }

        /// <summary>
        /// Returns the Codigo of a non-reversed debit entry linked to the payable codigopagar, or 0
        /// when none exists. The loop returns on its first row, and the query has no ORDER BY, so
        /// when several rows match, the one returned is whichever SQL Server yields first.
        /// </summary>
        public int verificaMovimentacaoBancaria(string codigopagar)
        {
            conn.desconectar();
            string sql = "select Codigo from MovimentacaoBancaria where CodContaPagar = @codigo and TipoCreditoDebito = 'D' and Estornado = 'N'";
            // A new SqlCommand is built on the connection from conectar, so the shared comando's
            // text and parameters are left untouched.
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            adicionaParametro(cmd, "@codigo", codigopagar);
            conn.conectar();
            SqlDataReader ret = cmd.ExecuteReader();

            if (ret.HasRows)
            {
                while (ret.Read())
                {
                    // The Codigo text must parse as an int; nothing here catches a
                    // FormatException, so one reaches the caller.
                    return int.Parse(ret["Codigo"].ToString());
                }
            }
            return 0;
        }

        /// <summary>
        /// The same lookup for a credit entry whose TitulosBaixa equals codigoReceber. Unlike the
        /// payable version, it has no Estornado filter, so a reversed entry can be returned.
        /// </summary>
        public int verificaMovimentacaoBancariaRecebimento(string codigoReceber)
        {
            conn.desconectar();
            string sql = "select Codigo from MovimentacaoBancaria where TitulosBaixa = @codigo and TipoCreditoDebito = 'C'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            adicionaParametro(cmd, "@codigo", codigoReceber);
            conn.conectar();
            SqlDataReader ret = cmd.ExecuteReader();

            if (ret.HasRows)
            {
                while (ret.Read())
                {
                    return int.Parse(ret["Codigo"].ToString());
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true as soon as a row with this Codigo has Estornado = 'S'. It returns false
        /// when no row exists or the flag holds anything else.
        /// </summary>
        public bool verificaMovimentacaoBancariaEstornada(int codigoMovimentacao)
        {
            conn.desconectar();
            string sql = "select Estornado from MovimentacaoBancaria where Codigo = '" + codigoMovimentacao +"'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader ret = cmd.ExecuteReader();
            if (ret.HasRows)
            {
                while (ret.Read())
                {
                    // This is an ordinal C# comparison with "S". A NULL column, which ToString
                    // turns into "", counts as not reversed.
                    if (ret["Estornado"].ToString() == "S")
                        return true;
                }
            }
            conn.desconectar();
            return false;
        }

        /// <summary>
        /// Scans every credit entry tied to codigoReceber through TitulosBaixa. One 'S' among
        /// several matching rows is enough to return true.
        /// </summary>
        public bool verificaMovimentacaoBancariaEstornadaRecebimento(string codigoReceber)
        {
            conn.desconectar();
            string sql = "select Estornado from MovimentacaoBancaria where TitulosBaixa = @codigo and TipoCreditoDebito = 'C'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            adicionaParametro(cmd, "@codigo", codigoReceber);
            conn.conectar();

            SqlDataReader ret = cmd.ExecuteReader();
            if (ret.HasRows)
            {
                while (ret.Read())
                {
                    if (ret["Estornado"].ToString() == "S")
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether a bank entry may be changed, using the company's
        /// DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA value as a window of days around today.
        /// Only the first non-empty argument in the order codigoReceber, codigoPagar,
        /// codigoMovimentacaoBancaria, codigoVendaC, dataMovimentacao is used. For the codes, it
        /// reads DataCompensacao from matching cleared, non-reversed entries, and returns true when
        /// none exist. Outside the window, it shows a user/password dialog and allows the change
        /// only with LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO permission.
        /// </summary>
        public bool verificaMovimentacaoDentroPrazo(string codigoReceber, 
            string codigoPagar, 
            int codigoEmpresa, 
            string codigoMovimentacaoBancaria, 
            string codigoVendaC, 
            string dataMovimentacao)
        {
            try
            {
                // Called with a description and a default of "0". The returned text is compared
                // with "0" and later parsed as a day count, so a non-numeric value reaching
                // int.Parse throws and the catch returns false.
                string pdValor = pd.buscaParametroDinamico("DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA",
                    codigoEmpresa,
                    "FINANCEIRO",
                    "DIAS PARA BLOQUEAR A ALTERAÇÃO DAS MOVIMENTAÇÕES BANCÁRIAS, SE FOR MAIOR QUE O DIA ESCOLHIDO,"
                    + " SE A DATA DA COMPENSAÇÃO ESTIVER DENTRO DOS DIAS ESCOLHIDOS, SERÁ ALTERADO A MOVIMENTAÇÃO. "
                    + "EX: 10 = 10 DIAS, PADRÃO: 0 = NÃO BLOQUEIA NUNCA",
                    "0");               

                // "0" switches the check off: the method returns true before any query or dialog.
                if (pdValor == "0")
                    return true;

                string dataValida = "";

                // Receivable branch: looks at cleared, non-reversed credit entries whose
                // TitulosBaixa equals codigoReceber.
                if (codigoReceber != "")
                {
                    conn.desconectar();
                    string sql = "select DataCompensacao from MovimentacaoBancaria where TitulosBaixa = @codigo and TipoCreditoDebito = 'C' and Compensado = 'S' and Estornado = 'N'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    adicionaParametro(cmd, "@codigo", codigoReceber);
                    conn.conectar();
                    SqlDataReader ret = cmd.ExecuteReader();

                    // With several matching rows, the loop overwrites dataValida each time, so the
                    // last row read decides. With none, nothing on record has cleared, and the
                    // change is allowed.
                    if (ret.HasRows)
                    {
                        while (ret.Read())
                        {
                            dataValida = ret["DataCompensacao"].ToString();
                        }
                    }
                    else
                        return true;

                    conn.desconectar();

                    // DataCompensacao is turned to text by ToString and parsed back by
                    // DateTime.Parse, both under the current culture. A NULL column gives "",
                    // which makes Parse throw, and the catch then returns false.
                    DateTime dt1 = DateTime.Parse(dataValida);

                    int dias = int.Parse(pdValor);

                    // The distance is absolute, so past and future dates count alike. With dias =
                    // 10, a date 7 days ago gives 7 and passes, while one 12 days ahead gives 12
                    // and needs authorization. TimeSpan.Days truncates toward zero, so a time part
                    // drops any fractional day.
                    int dataInformada = Math.Abs((dt1 - DateTime.Today).Days);                    

                    bool returno = dataInformada <= dias ? true : false;
                 
                    if (returno)
                    {
                        return true;
                    }
                    else
                    {
                        // UsuarioSenha's input is read back through these parametros fields after
                        // ShowDialog returns. Blanking them first keeps values from an earlier
                        // dialog from being taken as this one's answer.
                        parametros.permissaousuario = "";
                        parametros.permissaosenha = "";
                        UsuarioSenha us = new UsuarioSenha("LIBERA MOVIMENTAÇÃO BANCÁRIA");
                        us.ShowDialog();

                        string usuario = parametros.permissaousuario;
                        string senha = parametros.permissaosenha;

                        // If both values are still empty after the dialog, the change is refused
                        // without a permission lookup. If only one is empty, the lookup still
                        // runs.
                        if (usuario == "" && senha == "")
                            return false;

                        buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
                        // Asks for this named permission with the typed user and password; only
                        // the exact string "S" allows the change.
                        if (buscaPermissao.permissaoUsuario("PermLiberarMovimentacaoForaPrazo",
                            "PERMISSAO",
                            "LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO",
                            usuario,
                            senha,
                            "FINANCEIRO",
                            "PERMITE LIBERAR MOVIMENTAÇÃO BANCÁRIA REALIZADA FORA DO PRAZO INFORMADO NO PD DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA") == "S") {
                            return true;
                        }
                        else {
                            return false;
                        }
                    }

                }
                else
                {
                    // Payable branch: runs the same check on cleared, non-reversed entries whose
                    // CodContaPagar matches. Unlike the receivable branch, it applies no
                    // credit/debit filter.
                    if (codigoPagar != "")
                    {
                        conn.desconectar();
                        string sql = "select DataCompensacao from MovimentacaoBancaria where CodContaPagar = @codigo and Compensado = 'S' and Estornado = 'N'";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        adicionaParametro(cmd, "@codigo", codigoPagar);
                        conn.conectar();
                        SqlDataReader ret = cmd.ExecuteReader();

                        if (ret.HasRows)
                        {
                            while (ret.Read())
                            {
                                dataValida = ret["DataCompensacao"].ToString();
                            }
                        }
                        else
                            return true;

                        conn.desconectar();

                        DateTime dt1 = DateTime.Parse(dataValida);

                        int dias = int.Parse(pdValor);

                        int dataInformada = Math.Abs((dt1 - DateTime.Today).Days);

                        bool returno = dataInformada <= dias ? true : false;

                        if (returno)
                        {
                            return true;
                        }
                        else
                        {
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";
                            UsuarioSenha us = new UsuarioSenha("LIBERA MOVIMENTAÇÃO BANCÁRIA");
                            us.ShowDialog();

                            string usuario = parametros.permissaousuario;
                            string senha = parametros.permissaosenha;

                            if (usuario == "" && senha == "")
                                return false;

                            buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
                            if (buscaPermissao.permissaoUsuario("PermLiberarMovimentacaoForaPrazo",
                                "PERMISSAO",
                                "LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO",
                                usuario,
                                senha,
                                "FINANCEIRO",
                                "PERMITE LIBERAR MOVIMENTAÇÃO BANCÁRIA REALIZADA FORA DO PRAZO INFORMADO NO PD DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA") == "S") {
                                return true;
                            }
                            else {
                                return false;
                            }
                        }
                    }
                    else {
                        // Entry branch: looks the entry up by its own Codigo.
                        if (codigoMovimentacaoBancaria != "")
                        {

                            conn.desconectar();
                            string sql = "select DataCompensacao from MovimentacaoBancaria where Codigo = @codigo and Compensado = 'S' and Estornado = 'N'";
                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            adicionaParametro(cmd, "@codigo", codigoMovimentacaoBancaria);
                            conn.conectar();
                            SqlDataReader ret = cmd.ExecuteReader();

                            if (ret.HasRows)
                            {
                                while (ret.Read())
                                {
                                    dataValida = ret["DataCompensacao"].ToString();
                                }
                            }
                            else
                                return true;

                            conn.desconectar();

                            DateTime dt1 = DateTime.Parse(dataValida);

                            int dias = int.Parse(pdValor);

                            int dataInformada = Math.Abs((dt1 - DateTime.Today).Days);

                            bool returno = dataInformada <= dias ? true : false;

                            if (returno)
                            {
                                return true;
                            }
                            else
                            {
                                parametros.permissaousuario = "";
                                parametros.permissaosenha = "";
                                UsuarioSenha us = new UsuarioSenha("LIBERA MOVIMENTAÇÃO BANCÁRIA");
                                us.ShowDialog();

                                string usuario = parametros.permissaousuario;
                                string senha = parametros.permissaosenha;

                                if (usuario == "" && senha == "")
                                    return false;

                                buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
                                if (buscaPermissao.permissaoUsuario("PermLiberarMovimentacaoForaPrazo",
                                    "PERMISSAO",
                                    "LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO",
                                    usuario,
                                    senha,
                                    "FINANCEIRO",
                                    "PERMITE LIBERAR MOVIMENTAÇÃO BANCÁRIA REALIZADA FORA DO PRAZO INFORMADO NO PD DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA") == "S") {
                                    return true;
                                }
                                else {
                                    return false;
                                }
                            }
                        }
                        else {
                            if (codigoVendaC != "")
                            {
                                conn.desconectar();
                                // Sale branch: the subquery maps codigoVendaC to a ContaReceber
                                // Codigo cast to varchar and compares it with TitulosBaixa. If
                                // more than one ContaReceber row has that CodVendaC, SQL Server
                                // raises an error for the "=" subquery, and the catch returns
                                // false.
                                string sql = "select DataCompensacao from MovimentacaoBancaria where TitulosBaixa = "
                                    + "(select CAST(Codigo AS varchar) from ContaReceber where CodVendaC = @codigo) and Compensado = 'S' and Estornado = 'N'";
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                adicionaParametro(cmd, "@codigo", codigoVendaC);
                                conn.conectar();
                                SqlDataReader ret = cmd.ExecuteReader();

                                if (ret.HasRows)
                                {
                                    while (ret.Read())
                                    {
                                        dataValida = ret["DataCompensacao"].ToString();
                                    }
                                }
                                else
                                    return true;

                                conn.desconectar();

                                DateTime dt1 = DateTime.Parse(dataValida);

                                int dias = int.Parse(pdValor);

                                int dataInformada = Math.Abs((dt1 - DateTime.Today).Days);

                                bool returno = dataInformada <= dias ? true : false;

                                if (returno)
                                {
                                    return true;
                                }
                                else
                                {
                                    parametros.permissaousuario = "";
                                    parametros.permissaosenha = "";
                                    UsuarioSenha us = new UsuarioSenha("LIBERA MOVIMENTAÇÃO BANCÁRIA");
                                    us.ShowDialog();

                                    string usuario = parametros.permissaousuario;
                                    string senha = parametros.permissaosenha;

                                    if (usuario == "" && senha == "")
                                        return false;

                                    buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
                                    if (buscaPermissao.permissaoUsuario("PermLiberarMovimentacaoForaPrazo",
                                        "PERMISSAO",
                                        "LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO",
                                        usuario,
                                        senha,
                                        "FINANCEIRO",
                                        "PERMITE LIBERAR MOVIMENTAÇÃO BANCÁRIA REALIZADA FORA DO PRAZO INFORMADO NO PD DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA") == "S") {
                                        return true;
                                    }
                                    else {
                                        return false;
                                    }
                                }
                            }
                            else {
                                // Date-only branch: no query runs, and the caller's date string is
                                // measured against today directly. It must be in a form
                                // DateTime.Parse accepts under the current culture.
                                if (dataMovimentacao != "")
                                {
                                    DateTime dt1 = DateTime.Parse(dataMovimentacao);

                                    int dias = int.Parse(pdValor);

                                    int dataInformada = Math.Abs((dt1 - DateTime.Today).Days);

                                    bool returno = dataInformada <= dias ? true : false;

                                    if (returno)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        parametros.permissaousuario = "";
                                        parametros.permissaosenha = "";
                                        UsuarioSenha us = new UsuarioSenha("LIBERA MOVIMENTAÇÃO BANCÁRIA");
                                        us.ShowDialog();

                                        string usuario = parametros.permissaousuario;
                                        string senha = parametros.permissaosenha;

                                        if (usuario == "" && senha == "")
                                            return false;

                                        buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
                                        if (buscaPermissao.permissaoUsuario("PermLiberarMovimentacaoForaPrazo",
                                            "PERMISSAO",
                                            "LIBERA_MOVIMENTACAO_BANCARIA_FORA_PRAZO",
                                            usuario,
                                            senha,
                                            "FINANCEIRO",
                                            "PERMITE LIBERAR MOVIMENTAÇÃO BANCÁRIA REALIZADA FORA DO PRAZO INFORMADO NO PD DIAS_BLOQUEIA_ALTERACAO_MOVIMENTACAO_BANCARIA") == "S") {
                                            return true;
                                        }
                                        else {
                                            return false;
                                        }
                                    }
                                }
                                else {
                                    // When every code and the date are empty, the change is
                                    // refused.
                                    return false;
                                }
                            }
                        }
                    }                
                }
                
            }
            catch
            {
                // Any exception, whether from a query, a parse, the dialog or the permission
                // lookup, yields false, so errors block the change rather than allow it.
                return false;
            }
        }

        /// <summary>
        /// Marks one entry reversed by setting Estornado = 'S'. It returns true whenever the update
        /// runs without throwing, even if no row has that Codigo. Afterwards, the balance methods
        /// and verificaMovimentacaoBancaria leave the entry out, since they filter on Estornado =
        /// 'N'.
        /// </summary>
        public bool estornaMovimentacaoBancaria(int codigomovimento)
        {
            comando.Connection = conn.conectar();
            
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update MovimentacaoBancaria set " +
                    "Estornado = 'S' " +
                    "where Codigo = '" + codigomovimento + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Inserts one entry and returns its new Codigo, or 0 when anything throws. Every argument
        /// is bound as text for SQL Server to convert to its column's type, and nulls are sent as
        /// "", so valor and the dates must be text the server can convert. SaldoAntComp is always
        /// written as 0.
        /// </summary>
        public int insereMovimentacaoBancaria(string codigoConta,
            string historico,
            string codigoContaPagar,
            string codigoOperacao,
            string creditoDebito,
            string dataMovimento,
            string dataVencimento,
            string compensado,
            string estornado,
            string dataCompensado,
            string valor,
            string codFornecedor,
            string codPlanoContas,
            string provenienteDeBaixa,
            string cheque,
            string codTipoConta,
            string titulosBaixa)
        {
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                // Clears parameters left on the shared comando, since this insert binds eighteen
                // names of its own.
                comando.Parameters.Clear();
                comando.CommandText = "insert into MovimentacaoBancaria("
                    + "CodConta,"
                    + "Historico,"
                    + "CodContaPagar,"
                    + "CodigoOperacao,"
                    + "DescricaoOperacao,"
                    + "TipoCreditoDebito,"
                    + "DataMovimento,"
                    + "DataVencimento,"
                    + "Compensado,"
                    + "Estornado,"
                    + "DataCompensacao,"
                    + "SaldoAntComp,"
                    + "ValorMovimento,"
                    + "CodFornecedor,"
                    + "CodPlanoContas,"
                    + "ProvenienteDeBaixa,"
                    + "Cheque,"
                    + "CodTipoConta,"
                    + "TitulosBaixa"
                    + ")values("
                    + "@codigoConta, "
                    + "@historico, "
                    + "@codigoContaPagar, "
                    + "@codigoOperacao, "
                    + "@descricaoOperacao, "
                    + "@creditoDebito, "
                    + "@dataMovimento, "
                    + "@dataVencimento, "
                    + "@compensado, "
                    + "@estornado,"
                    + "@dataCompensado ,"
                    + "0, "
                    + "@valor, "
                    + "@codFornecedor, "
                    + "@codPlanoContas, "
                    + "@provenienteDeBaixa, "
                    + "@cheque, "
                    + "@codTipoConta, "
                    + "@titulosBaixa "
                    + ");select isnull(SCOPE_IDENTITY(),0)";
                adicionaParametro(comando, "@codigoConta", codigoConta);
                adicionaParametro(comando, "@historico", historico);
                adicionaParametro(comando, "@codigoContaPagar", codigoContaPagar);
                adicionaParametro(comando, "@codigoOperacao", codigoOperacao);
                // The description lookup runs before the insert executes. Its result is bound like
                // any other value, so a null becomes "".
                adicionaParametro(comando, "@descricaoOperacao", campo.buscaCampoTabela("Descricao", "OperacaoBancaria", codigoOperacao));
                adicionaParametro(comando, "@creditoDebito", creditoDebito);
                adicionaParametro(comando, "@dataMovimento", dataMovimento);
                adicionaParametro(comando, "@dataVencimento", dataVencimento);
                adicionaParametro(comando, "@compensado", compensado);
                adicionaParametro(comando, "@estornado", estornado);
                adicionaParametro(comando, "@dataCompensado", dataCompensado);
                adicionaParametro(comando, "@valor", valor);
                adicionaParametro(comando, "@codFornecedor", codFornecedor);
                adicionaParametro(comando, "@codPlanoContas", codPlanoContas);
                adicionaParametro(comando, "@provenienteDeBaixa", provenienteDeBaixa);
                adicionaParametro(comando, "@cheque", cheque);
                adicionaParametro(comando, "@codTipoConta", codTipoConta);
                adicionaParametro(comando, "@titulosBaixa", titulosBaixa);

                // ExecuteScalar returns the first column of the first row of the batch's only
                // result set, the ISNULL(SCOPE_IDENTITY(),0) value, which Convert.ToInt32 turns
                // into an int.
                int novoCodigo = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();

                conn.desconectar();
                // The new entry's code comes from SCOPE_IDENTITY in the insert batch, so inserts
                // from other sessions do not affect it.
                string sql = "select isnull(max(codigo),0) as Codigo from movimentacaobancaria";
                // This query's value is never read; the reader only gates the return of
                // novoCodigo. MAX without GROUP BY always yields one row.
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                conn.conectar();
                SqlDataReader ret = cmd.ExecuteReader();

                if (ret.HasRows)
                {
                    while (ret.Read())
                    {
                        return novoCodigo;
                    }
                }
                conn.desconectar();
                return 0;
            }
            catch
            {

                return 0;
            }
        }
    }
}
