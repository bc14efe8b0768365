/*
 * Deletes a product exchange and undoes what it recorded, and also holds the account and
 * cash-register balance lookups and the quantity and price arithmetic behind the item fields.
 * Deleting reads the exchange header and, by its type, removes the linked receivable or the linked
 * sale. It then either deletes that register's rows while the register is still open, or books an
 * ACRESCIMO offset in the register open now. After that it deletes the exchange's own rows and
 * writes stock movements that reverse both product grids. All database work shares the conn and
 * comando fields, so most steps clear comando's parameters and reconnect before running.
 * CodigoCaixa is shared state: the register lookups set it and the offset inserts read it.
 */
using Principal.Classes;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Variaveis;
using System.Linq;

namespace Principal
{
    public partial class Troca : Form
    {

        /// <summary>
        /// Returns an account's balance as non-reversed credits minus non-reversed debits, as text
        /// ready for a dot-decimal parameter. For example, credits of 1500,00 and debits of 320,50
        /// give 1179,50, returned as "1179.50" when the current culture writes decimals with a
        /// comma.
        /// </summary>
        string buscaSaldoAnterior(int codigoconta)
        {

            conn.desconectar();
            conn.conectar();
            // comando is a shared field, so parameters left by an earlier query are cleared before
            // the account code is bound.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodConta", codigoconta.ToString());
            // isnull turns an account with no credit rows into 0, so decimal.Parse gets a number
            // rather than an empty string.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = @CodConta";
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            decimal saldo = decimal.Parse(dr["Valor"].ToString());
            conn.desconectar();
            //Busca o saldo do credito
            conn.desconectar();
            conn.conectar();
            // Parameters are not cleared here, so the @CodConta bound for the credit query is
            // reused by this debit query.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = @CodConta";
            SqlDataReader dr1 = comando.ExecuteReader();
            dr1.Read();
            decimal saldo1 = decimal.Parse(dr1["Valor"].ToString());
            conn.desconectar();
            //Busca o saldo do debito        

            decimal total = saldo - saldo1;

            // The replacements first drop dots used as group separators and then turn the decimal
            // comma into a dot. With a comma culture, 1179,50 becomes "1179.50".
            string valormostraconta = total.ToString();
            valormostraconta = valormostraconta.Replace(".", "");
            valormostraconta = valormostraconta.Replace(',', '.');

            return valormostraconta;

        }



        /// <summary>
        /// Sets saldocaixa to the cash in the register open on this terminal. It is opening + cash
        /// sales + cash receipts + ACRESCIMO − RETIRADA − DEVOLUCAO, all read from the DIN column
        /// of CaixaD. For example, opening 100, cash sales 250, receipts 50, acrescimo 10,
        /// withdrawals 30 and returns 20 give 360.
        /// </summary>
        void buscaSaldoCaixa()
        {
            // Resetting first means an exception in any query below leaves saldocaixa at 0, not at
            // the previous register's value.
            saldocaixa = 0;
            string caminhosistema = System.Environment.CurrentDirectory;

            // The path is built from the process's current working directory, not from the
            // executable's folder.
            IniFile ini = new IniFile(caminhosistema.ToString() + "\\Parametros.ini");

            string testaterminal = ini.IniReadValue("CAIXA", "Terminal");
            // Every later query reads the terminal back from this textbox, so the textbox must be
            // filled before they run.
            txbTerminal.Text = testaterminal;

            //Busca o Caixa Aberto
            string SQL6 = "SELECT Codigo, convert(varchar, Data, 103) as Data from CaixaC where Terminal = @Terminal and Status = 'A'";
            SqlCommand cmd6 = new SqlCommand(SQL6, conn.conectar());
            cmd6.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader dr6 = cmd6.ExecuteReader();

            if ((dr6.HasRows) == true)
            {
                // If several registers are open for the terminal, the last row read wins. If none
                // is open, CodigoCaixa keeps whatever value it held before this call.
                while (dr6.Read())
                {
                   
                    CodigoCaixa = Convert.ToString(dr6["Codigo"]);
                }
                // The connection is closed here only when an open register was found.
                conn.desconectar();
            }

            ///Busca Saldo Abertura           
            conn.conectar();
            // The two parameters bound here are reused by every CaixaD query below, which change
            // only CommandText.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
            // The CASE returns 0 for a NULL sum (no matching rows) or a zero sum, and returns
            // positive sums unchanged.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ABERTURA'";
            SqlDataReader dr1 = comando.ExecuteReader();
            dr1.Read();
            decimal valoraberturacaixa = decimal.Parse(dr1["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo em Dinheiro Venda
            conn.conectar();
            // Cash sales are the DIN column of VENDA rows. The following queries read the card,
            // cheque, deferred-cheque and CRC columns of the same rows.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dr2 = comando.ExecuteReader();
            dr2.Read();
            decimal valordinvenda = decimal.Parse(dr2["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo cartão
            conn.conectar();
            comando.CommandText = "select case when sum(CRD) is null then 0 when sum(CRD) > 0 then sum(CRD) when sum(CRD) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dr3 = comando.ExecuteReader();
            dr3.Read();
            decimal valorcardvenda = decimal.Parse(dr3["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Cheque
            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dr4 = comando.ExecuteReader();
            dr4.Read();
            decimal valorchqvenda = decimal.Parse(dr4["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Cheque a Prazo
            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dr5 = comando.ExecuteReader();
            dr5.Read();
            decimal valorchqpzvenda = decimal.Parse(dr5["Valor"].ToString());
            conn.desconectar();



            //Busca Saldo Convenio
            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dr11 = comando.ExecuteReader();
            dr11.Read();
            decimal valorconvenvenda = decimal.Parse(dr11["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Dinheiro Recebimento
            conn.conectar();
            // Receipts use the same columns as sales but filter on Tipo 'RECEBIMENTO'.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dr7 = comando.ExecuteReader();
            dr7.Read();
            decimal valordinrecebimento = decimal.Parse(dr7["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Cheque Recebimento
            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dr8 = comando.ExecuteReader();
            dr8.Read();
            decimal valorchqrecebimento = decimal.Parse(dr8["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Cheque Prazo Recebimento
            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dr9 = comando.ExecuteReader();
            dr9.Read();
            decimal valorchqpzrecebimento = decimal.Parse(dr9["Valor"].ToString());
            conn.desconectar();

            //Busca Saldo Cheque Convenio Recebimento
            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dr10 = comando.ExecuteReader();
            dr10.Read();
            decimal valorconvrecebimento = decimal.Parse(dr10["Valor"].ToString());
            conn.desconectar();

            //Soma as entradas
            decimal TotalEntradaVenda = valordinvenda + valorcardvenda + valorchqvenda + valorchqpzvenda + valorconvenvenda;
            decimal TotalEntradaRecebimento = valordinrecebimento + valorchqrecebimento + valorchqpzrecebimento + valorconvrecebimento;


            //Busca o Saldo das Retiradas
            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RETIRADA'";
            SqlDataReader dr18 = comando.ExecuteReader();
            dr18.Read();
            decimal valorretiradacaixa = decimal.Parse(dr18["Valor"].ToString());
            conn.desconectar();

            //Busca o Saldo Acrescimo
            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ACRESCIMO'";
            SqlDataReader dr15 = comando.ExecuteReader();
            dr15.Read();
            decimal valoracrescimocaixa = decimal.Parse(dr15["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            // isnull does the same job as the CASE above: with no DEVOLUCAO rows the value read is
            // 0.
            comando.CommandText = "select isnull(sum(DIN), 0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'DEVOLUCAO'";
            SqlDataReader dr16 = comando.ExecuteReader();
            dr16.Read();
            decimal valorDevolucaoCaixa = decimal.Parse(dr16["Valor"].ToString());
            conn.desconectar();

            // Only DIN amounts take part, so card, cheque and CRC takings do not change the cash
            // balance. Withdrawals and returns are subtracted, and ACRESCIMO rows, including the
            // offsets written by the deletion below, are added.
            saldocaixa = valordinvenda + valordinrecebimento + valoraberturacaixa + valoracrescimocaixa - valorretiradacaixa - valorDevolucaoCaixa;

        }

        /// <summary>
        /// Deletes the exchange in txbCodigo after a Yes/No confirmation. It first settles the
        /// money side by exchange type, then deletes TrocaD, TrocaV and TrocaC, then reverses stock
        /// for both grids, logs the deletion and clears the form. It returns early, deleting
        /// nothing, when a linked receivable already has a ValorPago, or when an offset would be
        /// needed but no register is open on this terminal.
        /// </summary>
        private void exluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty code means no exchange is loaded, so nothing is read or deleted.
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve buscar uma Troca");
                txbCodigo.Focus();
            }
            else
            {
                // DialogResult.Yes.ToString() gives "Yes", so the upper-cased comparison with
                // "YES" matches only the Yes button.
                if (MessageBox.Show("Confirma Exclusão da Troca?", "Troca", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    string TipoTroca = "";
                    string CodVenda = "";
                    string CodCaixa = "";

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    // TipoTroca picks the branch below. CodVendaC is needed by the 'D' branch and
                    // by the stock entries of the second grid.
                    comando.CommandText = "select TipoTroca, CodCaixaC, CodVendaC from TrocaC where Codigo = @Codigo";
                    SqlDataReader dr = comando.ExecuteReader();
                    dr.Read();
                    TipoTroca = dr["TipoTroca"].ToString();
                    CodVenda = dr["CodVendaC"].ToString();
                    CodCaixa = dr["CodCaixaC"].ToString();
                    conn.desconectar();


                    // A 'C' exchange is tied either to a ContaReceber row carrying its code or,
                    // when there is none, to CaixaD entries carrying its code.
                    if (TipoTroca == "C")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                        // Only the first matching receivable is read. Its Codigo decides between
                        // the receivable path and the cash-register path.
                        comando.CommandText = "select Codigo, ValorPago from ContaReceber where CodTrocaC = @CodTrocaC";
                        SqlDataReader dra = comando.ExecuteReader();
                        string vp = "";
                        string cd = "";

                        if (dra.HasRows)
                        {
                            dra.Read();
                            vp = dra["ValorPago"].ToString();
                            cd = dra["Codigo"].ToString();
                        }

                        // ToString on a database NULL gives an empty string. Any non-null
                        // ValorPago, including zero, therefore blocks the deletion.
                        if (vp != "")
                        {
                            MessageBox.Show("Não foi possível excluir a troca, pois já foi utilizado o crédito na conta do cliente!");
                            return;

                        }

                        conn.desconectar();

                        // A cash refund whose register has closed is offset in the register open
                        // now on this terminal, so with none open nothing is deleted.
                        if (cd == "" && caixaaberto.buscaStatusCaixa("CodTrocaC", txbCodigo.Text) == false && !carregaCaixaAberto())
                            return;

                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                        // The receivable is removed before the register entries are settled. This
                        // delete runs on both paths.
                        comando.CommandText = "delete ContaReceber where CodTrocaC = @CodTrocaC";
                        comando.ExecuteNonQuery();
                        conn.desconectar();


                        if (cd == "")
                        {
                            // When the register that received the exchange's entries is still
                            // open, those CaixaD rows are simply deleted and no offset is needed.
                            if (caixaaberto.buscaStatusCaixa("CodTrocaC", txbCodigo.Text) == true) //se o caixa estiver aberto, apaga caixa debito
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                                comando.CommandText = "delete CaixaD where CodTrocaC = @CodTrocaC";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            else
                            {
                                // Converts the label text for the dot-decimal parameter. For
                                // example, "1.234,56" becomes "1234.56".
                                string confres = lblResultado.Text;
                                confres = confres.Replace(".", "");
                                confres = confres.Replace(',', '.');

                                // Called before CodigoCaixa is read for the insert below; the
                                // check before the deletes made sure a register is open.
                                VerificaCaixa();

                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                                comando.Parameters.AddWithValue("@DIN", confres);
                                comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                                comando.Parameters.AddWithValue("@NomeCli", "CANCELAMENTO TROCA CAIXA ANTERIOR TROCA: " + txbCodigo.Text);
                                comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                                // An ACRESCIMO row raises the open register's cash, because
                                // buscaSaldoCaixa adds ACRESCIMO to the balance. This is how an
                                // amount in a closed register is offset.
                                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, CodTrocaC) VALUES (@CodCaixaC, 'ACRESCIMO', @DIN, @Terminal, @NomeCli, getdate(), @CodTrocaC)";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }

                    // A 'D' exchange is tied to a sale, and that sale's items, header and
                    // receivables are removed before its register entries are settled.
                    if (TipoTroca == "D")
                    {
                        // The sale's entry in a register that has closed is offset in the register
                        // open now on this terminal, so with none open nothing is deleted.
                        if (caixaaberto.VerificaCaiuNoCaixa("CodVenda", CodVenda) == true && caixaaberto.buscaStatusCaixa("CodVenda", CodVenda) == false && !carregaCaixaAberto())
                            return;

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodVenda", CodVenda);
                        // Sale items go before the sale header, and receivables go after it.
                        comando.CommandText = "delete VendaD where CodigoVendaC = @CodVenda";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodVenda", CodVenda);
                        comando.CommandText = "delete VendaC where Codigo = @CodVenda";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodVenda", CodVenda);
                        comando.CommandText = "delete ContaReceber where CodVendaC = @CodVenda";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        //Caixa aberto parcela inicial venda                   

                        if (caixaaberto.VerificaCaiuNoCaixa("CodVenda", CodVenda) == true)
                        {
                            if (caixaaberto.buscaStatusCaixa("CodVenda", CodVenda) == true) //se o caixa estiver aberto, apaga caixa debito
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@CodVenda", CodVenda);
                                // The sale's CaixaD rows are matched by CodVenda, unlike the 'C'
                                // branch, which matches them by CodTrocaC.
                                comando.CommandText = "delete CaixaD where CodVenda = @CodVenda";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            else
                            {
                                string confres = lblResultado.Text;

                                confres = confres.Replace(".", "");
                                confres = confres.Replace(',', '.');

                                // Called before CodigoCaixa is bound, so the offset lands in the
                                // register currently open on this terminal.
                                VerificaCaixa();

                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                                comando.Parameters.AddWithValue("@DIN", confres);
                                comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                                comando.Parameters.AddWithValue("@NomeCli", "CANCELAMENTO TROCA CAIXA ANTERIOR TROCA: " + txbCodigo.Text);
                                comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                                // The offset row carries the exchange code in CodTrocaC, not the
                                // sale code.
                                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, CodTrocaC) VALUES (@CodCaixaC, 'ACRESCIMO', @DIN, @Terminal, @NomeCli, getdate(), @CodTrocaC)";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }
                    

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                    // The exchange's detail rows are deleted before its TrocaC header, following
                    // the same order as the sale deletion above.
                    comando.CommandText = "delete TrocaD where CodTrocaC = @CodTrocaC";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                    comando.CommandText = "delete TrocaV where CodTrocaC = @CodTrocaC";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.CommandText = "delete TrocaC where Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    string cc = "";
                    // One insert text serves every row of the first grid. These rows carry
                    // CodTrocaC, so the stock movement stays linked to the deleted exchange's
                    // code.
                    cc = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodTrocaC, getdate(), @Usuario)";
                    try
                    {
                        conn.conectar();

                        // Reverses the first grid with 'S' (out) movements. Cell 1 holds the
                        // product code and cell 5 holds the quantity.
                        for (int i = 0; i < dgvProduto.RowCount; i++)
                        {
                            // A fresh command for each row keeps AddWithValue from adding the same
                            // parameter names a second time on a later row.
                            SqlCommand cmd = new SqlCommand(cc, conn.conectar());

                            //inserindo quantidade no estoque
                            string qtd = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                            // Quantity text is converted the same way as the amounts: "1.250,5"
                            // becomes "1250.5".
                            qtd = qtd.Replace(".", "");
                            qtd = qtd.Replace(',', '.');

                            string DataUltimoMov = txbDataAtual.Text;                                                        

                            // DateTime.Parse reads the screen date in the current culture. The
                            // result is rewritten as yyyy-MM-dd, which overwrites the raw text
                            // assigned just above.
                            DataUltimoMov = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                            // Products that have components go through componentes instead of a
                            // direct insert, and that call receives the raw cell text rather than
                            // the converted quantity.
                            if (componentes.verificaComponenteCancelarTrocaSaida(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()), txbCodigo.Text) == true)
                            {
                                componentes.retiraEstoqueProdutosComponentesCancelamentoTroca(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()), dgvProduto.Rows[i].Cells[5].Value.ToString(), "", DataUltimoMov, codigoempresa, int.Parse(txbCodigo.Text), "EXLUSÃO TROCA " + txbCodigo.Text);

                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                                cmd.Parameters.AddWithValue("@TipoMovimento", "S");
                                cmd.Parameters.AddWithValue("@Quantidade", qtd);
                                cmd.Parameters.AddWithValue("@Entrada", 0);
                                cmd.Parameters.AddWithValue("@Venda", 0);
                                cmd.Parameters.AddWithValue("@CodEmp", codigoempresa);
                                cmd.Parameters.AddWithValue("@Data", DataUltimoMov);
                                cmd.Parameters.AddWithValue("@Observacao", "EXLUSÃO TROCA " + txbCodigo.Text);
                                cmd.Parameters.AddWithValue("@CodTrocaC", txbCodigo.Text);
                                cmd.Parameters.AddWithValue("@Usuario", usuario);
                                cmd.CommandText = cc;
                                cmd.ExecuteNonQuery();
                            }
                           
                        }

                    }
                    catch (Exception ex)
                    {

                        // An exception ends this loop at the failing row. Rows already written
                        // stay, the exchange rows are already deleted, and the method carries on
                        // to the second grid.
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    conn.desconectar();

                    string vb = "";
                    vb = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
                    try
                    {
                        conn.conectar();

                        // Reverses the second grid with 'E' (in) movements tagged with the sale
                        // code in Venda. These rows carry no CodTrocaC.
                        for (int i = 0; i < dgvProdutoVenda.RowCount; i++)
                        {
                            SqlCommand cmd = new SqlCommand(vb, conn.conectar());

                            //inserindo quantidade no estoque
                            string qtdv = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[5].Value);
                            qtdv = qtdv.Replace(".", "");
                            qtdv = qtdv.Replace(',', '.');

                            string DataUltimoMov = txbDataAtual.Text;                                                        

                            DataUltimoMov = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                            // The component check for this grid uses a different componentes
                            // method from the first grid's check.
                            if (componentes.verificaComponenteCancelarTroca(int.Parse(dgvProdutoVenda.Rows[i].Cells[1].Value.ToString()), txbCodigo.Text) == true)
                            {
                                componentes.retiraEstoqueProdutosComponentesTroca(int.Parse(dgvProdutoVenda.Rows[i].Cells[1].Value.ToString()), dgvProdutoVenda.Rows[i].Cells[5].Value.ToString(), CodVenda.ToString(), DataUltimoMov, codigoempresa, int.Parse(txbCodigo.Text), "EXLUSÃO TROCA " + txbCodigo.Text);

                            }
                            else
                            {
                                cmd.Parameters.AddWithValue("@CodProduto", dgvProdutoVenda.Rows[i].Cells[1].Value);
                                cmd.Parameters.AddWithValue("@TipoMovimento", "E");
                                cmd.Parameters.AddWithValue("@Quantidade", qtdv); //a quantidade aqui sempre vai entrar no estoque (entrada de produto)
                                cmd.Parameters.AddWithValue("@Entrada", 0);
                                cmd.Parameters.AddWithValue("@Venda", CodVenda);
                                cmd.Parameters.AddWithValue("@CodEmp", codigoempresa);
                                cmd.Parameters.AddWithValue("@Data", DataUltimoMov);
                                cmd.Parameters.AddWithValue("@Observacao", "EXLUSÃO TROCA " + txbCodigo.Text);
                                cmd.Parameters.AddWithValue("@Usuario", usuario);
                                cmd.CommandText = vb;
                                cmd.ExecuteNonQuery();
                            }

                        }

                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // The log, form reset and success message run even when a stock loop reported
                    // an error through its catch.
                    Principal.Variaveis.InsereLog log = new Principal.Variaveis.InsereLog();
                    log.insereLog(txbFornecedor.Text, "TROCA", "DELETE", "DELETOU TROCA: " + txbCodigo.Text + "VALOR: " + lblValorTotalDevolucao.Text + "DO CLIENTE: " + txbFornecedor.Text);
                    LimpaTela();
                    liberacampos();
                    MessageBox.Show("Troca Excluida com Sucesso!", "Troca", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Choosing No shows this warning and leaves the database unchanged.
                    MessageBox.Show("Cuidado, você pode perder a troca", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }
        }

        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            Quantidade();
        }

        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            calculaprecounitario();
        }

        /// <summary>
        /// Fills the total field with quantity × unit price in N2 format. For example, 3 × 2,50
        /// gives "7,50", and 1500 gives "1.500,00" under a comma culture.
        /// </summary>
        void calculaprecounitario()
        {
            try
            {
                decimal qtde = decimal.Parse(txbQuantidade.Text);
                decimal preco = decimal.Parse(txbPrecoVenda.Text);
                decimal total = qtde * preco;
                txbPrecoVendaTotal.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaprecounitario();
            }
        }

        private void cancelaItenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }

        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resetting the shared code to 0 first means closing the search dialog without picking
            // an exchange leaves 0 and the form untouched.
            parametros.codigo = 0;
            BuscaTroca tela = new BuscaTroca();
            tela.ShowDialog();
            if (parametros.codigo != 0)
            {
                LimpaTela();
                // The screen is cleared before the chosen code is placed in txbCodigo.
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            LimpaTela();
        }

        private void txbPrecoVendaTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaPrecoTotal();
            }
        }

        /// <summary>
        /// Derives the unit price from the total: a total of 7,50 and a quantity of 3 give 2,50.
        /// decimal.Parse accepts the group separator that N2 formatting adds, so a total shown as
        /// "1.500,00" parses back.
        /// </summary>
        void calculaPrecoTotal()
        {
            try
            {
                decimal qtde = decimal.Parse(txbQuantidade.Text);
                decimal total = decimal.Parse(txbPrecoVendaTotal.Text);
                // A quantity of 0 throws DivideByZeroException, which the catch reports as "Sem
                // produto".
                decimal unitario = total / qtde;
                txbPrecoVenda.Text = unitario.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoVendaTotal_Leave(object sender, EventArgs e)
        {
            calculaPrecoTotal();
        }

        private void txbNomeProdutoVenda_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txbQuantidadeVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 27 is Escape. With no exchange loaded it closes the form, and otherwise it
            // clears the entry fields.
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    // Only the sale grid and the header and entry fields are cleared here.
                    // dgvProduto keeps its rows.
                    dgvProdutoVenda.Rows.Clear();
                    txbCodFornecedor.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoVenda.Text = "";
                    lblQntEntrada.Text = "0";
                    lblValorTotalDevolucao.Text = "0,00";
                    txbCodigo.Focus();
                    txbFornecedor.Text = "";
                    txbNomeProdutoVenda.Text = "";
                    txbCodProdutoVenda.Text = "";
                    txbQuantidadeVenda.Text = "";
                    txbPrecoUnitarioVenda.Text = "";
                    lblQuantidadeVenda.Text = "0";
                    lblValorTotalVenda.Text = "0,00";
                }
            }

            if (e.KeyCode == Keys.Enter)
            {
                QuantidadeVenda();
            }
        }


        /// <summary>
        /// Recalculates the sale-side line total when a product is present, defaulting an empty
        /// quantity to 1.
        /// </summary>
        void QuantidadeVenda()
        {
            if (txbCodProdutoVenda.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Focus moves to txbNomeProduto, the product-name field of the other grid.
                txbNomeProduto.Focus();
            }
            else
            {
                if (txbQuantidadeVenda.Text == "")
                    txbQuantidadeVenda.Text = ("1");
                try
                {
                    decimal qtde = decimal.Parse(txbQuantidadeVenda.Text);
                    decimal preco = decimal.Parse(txbPrecoUnitarioVenda.Text);
                    decimal total = qtde * preco;
                    txbPrecoTotalVenda.Text = total.ToString("N2");
                }
                catch
                {
                    MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void txbQuantidadeVenda_Leave(object sender, EventArgs e)
        {
            QuantidadeVenda();
        }

        private void txbPrecoUnitarioVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaprecounitarioVenda();
            }
        }

        /// <summary>
        /// Works the same as the quantity calculation but does not check the product or default an
        /// empty quantity, so an empty quantity ends in the "Sem produto" message.
        /// </summary>
        void calculaprecounitarioVenda()
        {
            try
            {
                decimal qtde = decimal.Parse(txbQuantidadeVenda.Text);
                decimal preco = decimal.Parse(txbPrecoUnitarioVenda.Text);
                decimal total = qtde * preco;
                txbPrecoTotalVenda.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoTotalVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaPrecoTotalVenda();
            }
        }

        /// <summary>
        /// Sale-side twin of calculaPrecoTotal. A quantity of 0 or an unparsable field shows "Sem
        /// produto", and the unit price is left unchanged.
        /// </summary>
        void calculaPrecoTotalVenda()
        {
            try
            {
                decimal qtde = decimal.Parse(txbQuantidadeVenda.Text);
                decimal total = decimal.Parse(txbPrecoTotalVenda.Text);
                decimal unitario = total / qtde;
                txbPrecoUnitarioVenda.Text = unitario.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoTotalVenda_Leave(object sender, EventArgs e)
        {
            calculaPrecoTotalVenda();
        }

        /// <summary>
        /// Loads CodigoCaixa with the register open now on this terminal. With none open it says
        /// so and returns false.
        /// </summary>
        private bool carregaCaixaAberto()
        {
            // Clearing the code first stops a value left by an earlier lookup from passing for an
            // open register. The method returns true only when VerificaCaixa leaves CodigoCaixa
            // non-null.
            CodigoCaixa = null;
            VerificaCaixa();
            conn.desconectar();
            if (CodigoCaixa != null) return true;
            MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
            return false;
        }
    }
}
