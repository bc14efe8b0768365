/*
 * Loads a stored sale into the Vendas form when the user presses Enter in the sale code box.
 * BuscaVendas reads the header from VendaC and the items from VendaD, then reads payment details
 * from ContaReceber according to the payment code, and finishes with atualizaTotais. Along the way
 * it sets the shared fields qtdentrada, iten and formapagamento. Each query is preceded and
 * followed by conn.desconectar. Any exception resets the main fields and shows its message, and
 * Escape in the quantity box performs the same reset by hand.
 */
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Windows.Forms;



namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Only Enter starts the lookup, so typing in the code box never queries the database.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                BuscaVendas();
            }
        }

        private void BuscaVendas()
        {
            // With an empty code the connection is closed and the method returns without clearing
            // anything already on screen.
            if (txbCodigo.Text == "")
            {
                conn.desconectar();
                return;
            }

            conn.desconectar();
            try
            {
                // The grids are cleared and qtdentrada reset because the loops below only add rows
                // and accumulate, so a second lookup would otherwise stack on the first.
                dgvProduto.Rows.Clear();
                dgvParcelas.Rows.Clear();
                qtdentrada = 0;
                conn.desconectar();
                //busca cliente
                string SQL = "select CodCliente, NomeCliente, TotalVenda, convert(varchar, DataMovimento, 103) as DataMovimento, FormaPagamento, StatusSAT, CodVendedor, NomeVendedor, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Usuario, isnull(CodTrocaC,0) as CodTrocaC, CodAgenteVendedor from VendaC WHERE codigo = @codigo";
                // The command is bound to the connection returned by conn.conectar(), and the
                // parameter keeps the typed code out of the SQL text.
                SqlCommand cmd = new SqlCommand(SQL, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                conn.conectar();
                using (IDataReader rs = cmd.ExecuteReader())
                {
                    // The result of Read is not checked; when no sale has this code, the column
                    // access below throws and the catch block resets the form and shows the
                    // message.
                    rs.Read();
                    // The query wraps CodTrocaC in isnull(...,0), so int.Parse always gets a
                    // number here, and only a nonzero value triggers the notice.
                    if (int.Parse(rs["CodTrocaC"].ToString()) != 0)
                        MessageBox.Show("ATENÇÃO: Venda faz parte da troca: " + rs["CodTrocaC"].ToString(), "Troca", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // TotalVenda is parsed from its string form using the current culture and
                    // redisplayed with N2, so 1234.5 appears with two decimals and the culture's
                    // group separator.
                    Decimal totalVenda = decimal.Parse(rs["TotalVenda"].ToString());

                    txbCodFornecedor.Text = rs["CodCliente"].ToString();
                    txbFornecedor.Text = rs["NomeCliente"].ToString();
                    txbValorTotalVenda.Text = totalVenda.ToString("N2");
                    // SQL Server style 103 already formatted DataMovimento as dd/mm/yyyy in the
                    // query, so the text is shown as received.
                    txbDataVenda.Text = rs["DataMovimento"].ToString();
                    formapagamento = rs["FormaPagamento"].ToString();
                    lblSAT.Text = rs["StatusSAT"].ToString();
                    txbCodVendedor.Text = rs["CodVendedor"].ToString();
                    txbNomeVendedor.Text = tb.buscaCampoTabela("Nome", "Vendedor", rs["CodVendedor"].ToString());
                    // DataHora was built as style 103 date plus the first 8 characters of style
                    // 14, giving dd/mm/yyyy hh:mi:ss after the user name.
                    toolUsuarioData.Text = rs["Usuario"].ToString() + " " + rs["DataHora"].ToString();

                    txbCodAgenteVendedor.Text = rs["CodAgenteVendedor"].ToString();
                    txbNomeAgenteVendedor.Text = tb.buscaCampoTabela("Nome", "AgenteVendedor", rs["CodAgenteVendedor"].ToString());
                }
                conn.desconectar();

                // A non-numeric customer code would make int.Parse throw, which lands in the catch
                // block.
                if (txbCodFornecedor.Text != "")
                    buscaDadosCliente(int.Parse(txbCodFornecedor.Text));


                conn.desconectar();

                string SQLitem = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, DescontoTotal  FROM VendaD WHERE CodigoVendaC  = @codigo";
                SqlCommand cmditem = new SqlCommand(SQLitem, conn.conectar());
                cmditem.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                conn.conectar();
                int len = 1;
                // No ORDER BY is used, so rows come in whatever order the server returns them.
                SqlDataReader rs1 = cmditem.ExecuteReader();

                while (rs1.Read())
                {
                    decimal Qtd2 = decimal.Parse(rs1["Quantidade"].ToString());
                    decimal Qtd = Convert.ToDecimal(rs1["Quantidade"].ToString());
                    Qtd.ToString("F4", CultureInfo.CurrentCulture);
                    Qtd.ToString("F4", CultureInfo.InvariantCulture);

                    decimal Quantidade = decimal.Parse(rs1["Quantidade"].ToString());
                    decimal PrecoTotal = decimal.Parse(rs1["PrecoTotal"].ToString());
                    decimal Preco = decimal.Parse(rs1["PrecoVenda"].ToString());
                    decimal DescontoTotal = decimal.Parse(rs1["DescontoTotal"].ToString());

                    // The column order must match dgvProduto: quantity uses three decimals, four
                    // columns are left null, and the total discount goes in the twelfth column.
                    dgvProduto.Rows.Add(Convert.ToInt32(rs1["Iten"]), Convert.ToInt32(rs1["CodProduto"]), rs1["NomeProduto"].ToString(),
                        rs1["Unidade"].ToString(), Preco.ToString("N2"), Quantidade.ToString("N3"),
                        PrecoTotal.ToString("N2"), null, null, null, null, DescontoTotal.ToString("N2"));

                    dgvProduto.ClearSelection();

                    // After the loop iten holds one more than the item number of the last row
                    // returned; items 1, 2, 3 leave iten = 4.
                    int intlinha = Convert.ToInt32(rs1["Iten"]);
                    iten = intlinha + 1;

                    // qtdentrada sums every item quantity; rows of 2 and 0,5 give 2,5.
                    qtdentrada = qtdentrada + Qtd2;
                    len++;

                }
                conn.desconectar();

                // The payment code decides which ContaReceber columns are read and where they go;
                // any other code loads no payment details.
                if (formapagamento == "CRD")
                {
                    // For CRD each receivable row becomes one installment line with due date,
                    // value, installment number and installment count.
                    string SQLReceber = "SELECT  convert(varchar, DataVencimento, 103) as DataVencimento, Valor, Parcela, TotalParcela FROM ContaReceber WHERE CodVendaC  = @codigo";
                    SqlCommand cmdReceber = new SqlCommand(SQLReceber, conn.conectar());
                    cmdReceber.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();

                    SqlDataReader rsantecipado = cmdReceber.ExecuteReader();

                    while (rsantecipado.Read())
                    {
                        decimal Valor = decimal.Parse(rsantecipado["Valor"].ToString());
                        dgvParcelas.Rows.Add(rsantecipado["DataVencimento"].ToString(), Valor.ToString("N2"), rsantecipado["Parcela"].ToString(), rsantecipado["TotalParcela"].ToString());
                        dgvParcelas.ClearSelection();

                    }
                    conn.desconectar();
                }
                else if (formapagamento == "CHV")
                {
                    // For CHV the text boxes are overwritten on each row, so only the last row's
                    // cheque data remains visible.
                    string SQLReceber = "SELECT  CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque FROM ContaReceber WHERE CodVendaC  = @codigo";
                    SqlCommand cmdReceber = new SqlCommand(SQLReceber, conn.conectar());
                    cmdReceber.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();

                    SqlDataReader rsantecipado = cmdReceber.ExecuteReader();

                    while (rsantecipado.Read())
                    {
                        txbCPFCHV.Text = rsantecipado["CPFCNPJ"].ToString();
                        txbAgenciaCHV.Text = rsantecipado["Agencia"].ToString();
                        txbContaCHV.Text = rsantecipado["Conta"].ToString();
                        txbChequeCHV.Text = rsantecipado["NumeroCheque"].ToString();
                        txbNomeCHV.Text = rsantecipado["NomeCheque"].ToString();
                    }
                    conn.desconectar();
                }
                else if (formapagamento == "CHP")
                {
                    // CHP reads the same cheque fields as CHV plus the due date, which is shown in
                    // txbBomPara.
                    string SQLReceber = "SELECT  CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, convert(varchar, DataVencimento, 103) as DataVencimento FROM ContaReceber WHERE CodVendaC  = @codigo";
                    SqlCommand cmdReceber = new SqlCommand(SQLReceber, conn.conectar());
                    cmdReceber.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();

                    SqlDataReader rsantecipado = cmdReceber.ExecuteReader();

                    while (rsantecipado.Read())
                    {
                        txbCPFCHP.Text = rsantecipado["CPFCNPJ"].ToString();
                        txbAgenciaCHP.Text = rsantecipado["Agencia"].ToString();
                        txbContaCHP.Text = rsantecipado["Conta"].ToString();
                        txbChequeCHP.Text = rsantecipado["NumeroCheque"].ToString();
                        txbNomeCHP.Text = rsantecipado["NomeCheque"].ToString();
                        txbBomPara.Text = rsantecipado["DataVencimento"].ToString();
                    }
                    conn.desconectar();
                }
                else if (formapagamento == "CRC")
                {
                    // The join with Cliente supplies TipoCartao for the card holder stored as the
                    // receivable's customer.
                    string SQLReceber = "SELECT a.CodCliente, a.NomeCliente, convert(varchar, a.DataVencimento, 103) as DataVencimento, b.TipoCartao FROM ContaReceber a inner join Cliente b on a.CodCliente = b.Codigo WHERE a.CodVendaC   = @codigo";
                    SqlCommand cmdReceber = new SqlCommand(SQLReceber, conn.conectar());
                    cmdReceber.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();

                    SqlDataReader rsantecipado = cmdReceber.ExecuteReader();

                    while (rsantecipado.Read())
                    {
                        string Tipo = rsantecipado["TipoCartao"].ToString();

                        txbCodCartao.Text = rsantecipado["CodCliente"].ToString();
                        txbNomeCartao.Text = rsantecipado["NomeCliente"].ToString();
                        txbVencimentoCartao.Text = rsantecipado["DataVencimento"].ToString();
                        // Only "C" is labelled Crédito; any other value, including empty, shows
                        // Débito.
                        if (Tipo == "C")
                            lblTipo.Text = "Crédito";
                        else
                            lblTipo.Text = "Débito";
                    }
                    conn.desconectar();
                }
                // Totals are recomputed only after both grids are filled, since they depend on the
                // loaded rows.
                atualizaTotais();
            }
            catch (Exception erro)
            {
                // The reset clears the product grid and header fields but leaves dgvParcelas and
                // the payment boxes as they were.
                dgvProduto.Rows.Clear();
                txbCodFornecedor.Text = "";
                txbNomeProduto.Text = "";
                txbCodProduto.Text = "";
                txbNomeProduto.Text = "";
                txbQuantidade.Text = "1";
                txbPrecoVenda.Text = "";
                lblQntEntrada.Text = "0";
                lblQuantidade.Text = "0";
                txbValorTotalVenda.Text = "0,00";
                txbCodigo.Focus();
                txbFornecedor.Text = "";
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            // This runs after both the success and the error path, so the connection ends closed
            // either way.
            conn.desconectar();
        }

        private void txbQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            //esc pronto
            if (e.KeyValue.Equals(27))
            {
                // Without a loaded sale code there is nothing to clear, so Escape is ignored.
                if (txbCodigo.Text == "")
                    return;
                else
                {
                    // This is the same reset the lookup's catch block performs, returning focus to
                    // the code box for a new search.
                    dgvProduto.Rows.Clear();
                    txbCodFornecedor.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "1";
                    txbPrecoVenda.Text = "";
                    lblQntEntrada.Text = "0";
                    lblQuantidade.Text = "0";
                    txbValorTotalVenda.Text = "0,00";
                    txbCodigo.Focus();
                    txbFornecedor.Text = "";
                }
            }


        }
    }
}
