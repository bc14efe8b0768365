/*
 * Saves a goods entry typed into the form, and reloads or prints saved ones. GravaEntrada checks
 * the screen and asks about inactive products and payables. It then writes, in order, the EntradaC
 * header, product prices, ContaPagar installments, EntradaD items, stock moves and expiry dates,
 * all keyed by codigoentrada, which is read after BuscaCodigoEntrada runs. BuscaEntrada, run when
 * txbCodigo loses focus, fills the header fields and the first grid columns from a saved entry,
 * and a filled txbCodigo then blocks saving. imprimirEntrada turns the grid into a PDF table
 * through insereLinhaResumido and CriarCelulaTexto, then opens the file.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Principal.Relatorios;

namespace Principal
{
    public partial class EntradaMercadoria : Form
    {
        /// <summary>
        /// Runs every check and dialog before its first database write, so a failed check or a stop
        /// after the payables dialog leaves nothing from this method in the database. Grid columns
        /// it reads are: 0 item, 1 product code, 2 description, 3 unit, 4 cost, 5 quantity, 6 total
        /// cost, 7 new cost, 8 sale price, 9 margin, 13 and 14 expiry data, 15 term price, 16 to 19
        /// IPI and ICMS bases and values, 20 CFOP and 21 CST.
        /// </summary>
        private void GravaEntrada()
        {
            // A filled code means the screen holds an entry loaded by BuscaEntrada, which already
            // exists in EntradaC, so saving is refused.
            if (txbCodigo.Text != "")
            {
                MessageBox.Show("Não pode gravar uma entrada finalizada!");
                return;
            }

            // An empty grid has nothing to write to EntradaD or to stock.
            if (dgvProduto.RowCount < 1)
            {
                MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A visible edit panel means a row is still being changed, so the grid values may not
            // be final yet.
            if (panelAlterandoItem.Visible)
            {
                MessageBox.Show("Existe produto em alteração, finalize para gravar!");
                return;
            }

            // The check uses the supplier code box but puts focus on the supplier name box.
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor deve ser preenchido!");
                txbFornecedor.Focus();
                return;
            }

            if (txbNumeroNota.Text == "")
            {
                MessageBox.Show("Número da Nota Fiscal deve ser preenchido!");
                txbNumeroNota.Focus();
                return;
            }

            // The date is parsed again below with DateTime.Parse for the header and the stock
            // rows. Checking it here keeps those calls from throwing.
            if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataEntrada))
            {
                MessageBox.Show("Data inválida!");
                return;
            }

            // Code and description are copied out first so the activation loop works on a snapshot
            // of the grid. A null code or description cell throws here, before anything is
            // written.
            List<produtosEntrada> list = new List<produtosEntrada>();

            for (int t = 0; dgvProduto.RowCount > t; t++)
            {
                list.Add(new produtosEntrada
                {
                    CodProduto = dgvProduto.Rows[t].Cells[1].Value.ToString(),
                    Descricao = dgvProduto.Rows[t].Cells[2].Value.ToString()
                });
            }

            foreach (produtosEntrada pc in list)
            {
                // Stays empty when the product has no Produto row, and an empty value counts as
                // active.
                string ativo = "";

                conn.desconectar();
                string sql = "select Ativo from Produto where Codigo = @Codigo";
                SqlCommand query = new SqlCommand(sql, conn.conectar());
                query.Parameters.AddWithValue("@Codigo", pc.CodProduto);

                conn.conectar();
                SqlDataReader data = query.ExecuteReader();
                if (data.Read())
                {
                    ativo = data["Ativo"].ToString();
                }
                conn.desconectar();
                // Only the value "N" opens the activation dialog. Any other value, or no row, lets
                // the product through unchanged.
                if (ativo == "N")
                {
                    // Shows one modal dialog per inactive product, with its code and description,
                    // before any write.
                    Aplicacoes.AtivaProdutoEntrada ap = new Aplicacoes.AtivaProdutoEntrada(pc.CodProduto, pc.Descricao);
                    ap.ShowDialog();
                }
            }

            // Both are reset before the payables dialog and before BuscaCodigoEntrada. When
            // lancacontapagar is not "S", the list stays empty and the ContaPagar block below is
            // skipped.
            codigoentrada = 0;
            formasPagamento.Clear();

            if (lancacontapagar == "S")
            {
                // The dialog gets the total text, the supplier code and listaPagarXML, and hands
                // back the installments through FormasPagamentos.
                Aplicacoes.ContaPagarEntradaMercadoria contaPagarEntradaMercadoria = new Aplicacoes.ContaPagarEntradaMercadoria(txbValorTotalVenda.Text, txbCodFornecedor.Text, listaPagarXML);
                contaPagarEntradaMercadoria.ShowDialog();
                formasPagamento = contaPagarEntradaMercadoria.FormasPagamentos;

                // When fechouTela is set, the save stops here, before any write.
                if (contaPagarEntradaMercadoria.fechouTela) return;
            }


            // The header date is sent as yyyy-MM-dd text.
            string data1 = txbDataAtual.Text;
            data1 = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

            // Amounts go from comma-decimal to dot-decimal text. For example, 1.234,56 loses the
            // thousands dot to become 1234,56, then the comma becomes a dot, giving 1234.56. Every
            // amount and quantity in this method uses the same two replaces.
            string valorTotal = txbValorTotalVenda.Text;
            valorTotal = valorTotal.Replace(".", "");
            valorTotal = valorTotal.Replace(',', '.');

            string frete = txbFrete.Text;
            frete = frete.Replace(".", "");
            frete = frete.Replace(',', '.');

            string subst = txbSubstituicao.Text;
            subst = subst.Replace(".", "");
            subst = subst.Replace(',', '.');

            string outrasdespesas = txbOutrasDespesas.Text;
            outrasdespesas = outrasdespesas.Replace(".", "");
            outrasdespesas = outrasdespesas.Replace(',', '.');

            string ipi = txbIPI.Text;
            ipi = ipi.Replace(".", "");
            ipi = ipi.Replace(',', '.');

            conn.desconectar();

            // This uses the shared comando field. Clearing its parameters first stops names left
            // from an earlier command from clashing with the ones added below.
            conn.conectar();
            comando.Parameters.Clear();
            comando.CommandText = @"INSERT INTO EntradaC" +
                                "(CodFornecedor, NomeFornecedor, DataEntrada, TotalEntrada, CodEmp, DataHora, Usuario, NumeroNota, ChaveXML, XMLFornecedor, ProdutoConsumo, Frete, ICMSST, OutrasDespesas, IPI, Serie)" +
                                " VALUES (@CodFornecedor, @NomeFornecedor, @DataEntrada, @TotalEntrada, @CodEmp, getdate(), @Usuario, @NumeroNota, @ChaveXML, @XMLFornecedor, @ProdutoConsumo, " +
                                "@Frete, @ICMSST, @OutrasDespesas, @IPI, @Serie)";
            // Converting through int rejects a non-numeric supplier code with an exception before
            // the header insert runs.
            comando.Parameters.AddWithValue("@CodFornecedor", Convert.ToInt32(txbCodFornecedor.Text).ToString());
            comando.Parameters.AddWithValue("@NomeFornecedor", txbFornecedor.Text);
            comando.Parameters.AddWithValue("@DataEntrada", data1);
            comando.Parameters.AddWithValue("@TotalEntrada", valorTotal);
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            // Prefixing an empty string turns a null user into empty text. The same is done for
            // xmlretorno and produtoconsumo.
            comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
            comando.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
            comando.Parameters.AddWithValue("@ChaveXML", txbChaveXML.Text);
            // Size -1 declares the parameter as varchar(max), so the XML text is not cut to a
            // fixed length.
            comando.Parameters.Add("@XMLFornecedor", SqlDbType.VarChar, -1).Value = "" + xmlretorno;
            comando.Parameters.AddWithValue("@ProdutoConsumo", "" + produtoconsumo);
            comando.Parameters.AddWithValue("@Frete", frete);
            comando.Parameters.AddWithValue("@ICMSST", subst);
            comando.Parameters.AddWithValue("@OutrasDespesas", outrasdespesas);
            comando.Parameters.AddWithValue("@IPI", ipi);
            comando.Parameters.AddWithValue("@Serie", txbSerie.Text);
            comando.ExecuteNonQuery();
            comando.Parameters.Clear();
            conn.desconectar();

            // Every later write links to the header through codigoentrada, so this lookup has to
            // come after the header insert and before the price, payable, item and stock writes.
            this.BuscaCodigoEntrada();

            // Each grid row updates the product's current prices for this company from the new
            // cost (column 7), sale price (8) and term price (15).
            for (int b = 0; b < dgvProduto.RowCount; b++)
            {
                string precoCusto = Convert.ToString(dgvProduto.Rows[b].Cells[7].Value);
                precoCusto = precoCusto.Replace(".", "");
                precoCusto = precoCusto.Replace(',', '.');

                string precoVenda = Convert.ToString(dgvProduto.Rows[b].Cells[8].Value);
                precoVenda = precoVenda.Replace(".", "");
                precoVenda = precoVenda.Replace(',', '.');

                string precoVendaPrazo = Convert.ToString(dgvProduto.Rows[b].Cells[15].Value);
                precoVendaPrazo = precoVendaPrazo.Replace(".", "");
                precoVendaPrazo = precoVendaPrazo.Replace(',', '.');

                // A result other than "0" is the code of a related product. For that row, the cost
                // goes through insereCustoDesmembramento with the entry code instead of the
                // ProdutoPreco update.
                string codProdutoDesmembrado = desmembramento.verificaProdutoDesmembramento(dgvProduto.Rows[b].Cells[1].Value.ToString());
                if (codProdutoDesmembrado != "0")
                {
                    // This cost is parsed by decimal.Parse from the raw cell text under the
                    // current culture, not from the dot-decimal text built above.
                    desmembramento.insereCustoDesmembramento(codProdutoDesmembrado, decimal.Parse(dgvProduto.Rows[b].Cells[7].Value.ToString()), codigoentrada.ToString());
                } 
                else
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // Matches by both product and company, so only this company's price row
                    // changes. When no row matches, nothing is updated and no error is raised.
                    comando.CommandText = @"update ProdutoPreco set PrecoCusto = @PrecoCusto, PrecoVenda = @PrecoVenda, PrecoVendaPrazo = @PrecoVendaPrazo where CodProduto = @CodProduto" +
                                        " and CodEmp = @CodEmp ";
                    comando.Parameters.AddWithValue("@PrecoCusto", precoCusto);
                    comando.Parameters.AddWithValue("@PrecoVenda", precoVenda);
                    comando.Parameters.AddWithValue("@PrecoVendaPrazo", precoVendaPrazo);
                    comando.Parameters.AddWithValue("@CodProduto", Convert.ToString(dgvProduto.Rows[b].Cells[1].Value));
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
            }

            //STRING PARA INSERIR REGISTROS NO CONTA PAGAR
            if (formasPagamento.Count >= 1)
            {
                // Writes one ContaPagar row per installment from the payables dialog, each tied to
                // the entry through CodigoEntradaC and dated with the entry date as DataMovimento.
                string Inserir = "insert into ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, CodEmp, CodigoEntradaC, CodPlanoContas, CodCentroCusto, Documento) values (@DataMovimento, @DataVencimento, @CodFornecedor," +
                               "@NomeFornecedor, @Valor, @Parcela, @TotalParcela, @Observacao, @CodEmp, @CodigoEntradaC, @CodPlanoContas, @CodCentroCusto, @Documento)";
                // This block and the stock and expiry blocks below catch their own errors, show
                // them, and let the following blocks run. Rows already written stay in place.
                try
                {
                    conn.conectar();
                    for (int cont = 0; cont < formasPagamento.Count; cont++)
                    {
                        // A new command per installment keeps each row's parameters separate.
                        SqlCommand cmd = new SqlCommand(Inserir, conn.conectar());

                        string valorparcela = Convert.ToString(formasPagamento[cont].valorparcela);
                        valorparcela = valorparcela.Replace(".", "");
                        valorparcela = valorparcela.Replace(',', '.');

                        string datavencimento = formasPagamento[cont].datavencimento;
                        // The due date arrives as text from the dialog and is reformatted to
                        // yyyy-MM-dd. An unparsable date ends the loop through the catch below.
                        datavencimento = DateTime.Parse(formasPagamento[cont].datavencimento).ToString("yyyy-MM-dd");

                        cmd.Parameters.AddWithValue("@DataMovimento", data1);
                        cmd.Parameters.AddWithValue("@DataVencimento", datavencimento);
                        cmd.Parameters.AddWithValue("@CodFornecedor", txbCodFornecedor.Text);
                        cmd.Parameters.AddWithValue("@NomeFornecedor", txbFornecedor.Text);
                        cmd.Parameters.AddWithValue("@Valor", valorparcela);
                        cmd.Parameters.AddWithValue("@Parcela", formasPagamento[cont].parcela);
                        cmd.Parameters.AddWithValue("@TotalParcela", formasPagamento[cont].totalparcela);
                        cmd.Parameters.AddWithValue("@Observacao", formasPagamento[cont].observacao);
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@CodigoEntradaC", codigoentrada);
                        cmd.Parameters.AddWithValue("@CodPlanoContas", formasPagamento[cont].planofocntas);
                        cmd.Parameters.AddWithValue("@CodCentroCusto", formasPagamento[cont].centrocusto);
                        cmd.Parameters.AddWithValue("@Documento", formasPagamento[cont].documento);


                        cmd.CommandText = Inserir;
                        cmd.ExecuteNonQuery();

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            //STRING PARA INSERIR PRODUTOS NO  (ENTRADA D
            string Inserir1 = "insert into EntradaD(CodigoEntradaC, CodProduto, NomeProduto, Quantidade, PrecoCusto, PrecoVenda, Iten, " +
                "CustoTotal, CodEmp, Unidade, NovoCusto, NovaVenda, NovaMargem, CFOP, CST, BaseICMS, ValorICMS, BaseIPI, ValorIPI) values (@CodigoEntradaC, @CodProduto, " +
                "@NomeProduto, @Quantidade, @PrecoCusto, @PrecoVenda, @Iten, @CustoTotal, @CodEmp, @Unidade, @NovoCusto, @NovaVenda, @NovaMargem, @CFOP, @CST, @BaseICMS, @ValorICMS, @BaseIPI, @ValorIPI)";
            // The items go in one transaction: a failed row leaves none of them, and the save
            // stops there, before any stock is moved and without clearing the screen. The header,
            // prices and payables written above stay.
            SqlTransaction transacao = null;
            try
            {
                // Every item command below is enlisted in this transaction, so each must use the
                // connection the transaction began on, or ExecuteNonQuery throws.
                transacao = conn.conectar().BeginTransaction();
                for (int t = 0; t < dgvProduto.RowCount; t++)
                {
                    SqlCommand cmd = new SqlCommand(Inserir1, conn.conectar());
                    cmd.Transaction = transacao;

                    // PrecoCusto stores the cost in column 4, while NovoCusto takes the new cost
                    // in column 7, so each item row keeps both values.
                    string precocusto = Convert.ToString(dgvProduto.Rows[t].Cells[4].Value);
                    precocusto = precocusto.Replace(".", "");
                    precocusto = precocusto.Replace(',', '.');

                    string preco1 = Convert.ToString(dgvProduto.Rows[t].Cells[8].Value);
                    preco1 = preco1.Replace(".", "");
                    preco1 = preco1.Replace(',', '.');

                    string custoTotal = Convert.ToString(dgvProduto.Rows[t].Cells[6].Value);
                    custoTotal = custoTotal.Replace(".", "");
                    custoTotal = custoTotal.Replace(',', '.');

                    string qtd = Convert.ToString(dgvProduto.Rows[t].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');

                    string custo = Convert.ToString(dgvProduto.Rows[t].Cells[7].Value);
                    custo = custo.Replace(".", "");
                    custo = custo.Replace(',', '.');

                    string venda1 = Convert.ToString(dgvProduto.Rows[t].Cells[8].Value);
                    venda1 = venda1.Replace(".", "");
                    venda1 = venda1.Replace(',', '.');

                    string margem = Convert.ToString(dgvProduto.Rows[t].Cells[9].Value);
                    margem = margem.Replace(".", "");
                    margem = margem.Replace(',', '.');

                    string baseipi = Convert.ToString(dgvProduto.Rows[t].Cells[16].Value);
                    baseipi = baseipi.Replace(".", "");
                    baseipi = baseipi.Replace(',', '.');

                    string valoripi = Convert.ToString(dgvProduto.Rows[t].Cells[17].Value);
                    valoripi = valoripi.Replace(".", "");
                    valoripi = valoripi.Replace(',', '.');

                    string BaseICMS = Convert.ToString(dgvProduto.Rows[t].Cells[18].Value);
                    BaseICMS = BaseICMS.Replace(".", "");
                    BaseICMS = BaseICMS.Replace(',', '.');

                    string ValorICMS = Convert.ToString(dgvProduto.Rows[t].Cells[19].Value);
                    ValorICMS = ValorICMS.Replace(".", "");
                    ValorICMS = ValorICMS.Replace(',', '.');

                    cmd.Parameters.AddWithValue("@CodigoEntradaC", codigoentrada);
                    cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[t].Cells[1].Value);
                    cmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[t].Cells[2].Value);
                    cmd.Parameters.AddWithValue("@Quantidade", qtd);
                    cmd.Parameters.AddWithValue("@PrecoCusto", precocusto);
                    cmd.Parameters.AddWithValue("@PrecoVenda", preco1);
                    // Iten takes the item number from column 0 as it stands.
                    cmd.Parameters.AddWithValue("@Iten", dgvProduto.Rows[t].Cells[0].Value);
                    cmd.Parameters.AddWithValue("@CustoTotal", custoTotal);
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    cmd.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[t].Cells[3].Value);
                    cmd.Parameters.AddWithValue("@NovoCusto", custo);
                    cmd.Parameters.AddWithValue("@NovaVenda", venda1);
                    cmd.Parameters.AddWithValue("@NovaMargem", margem);
                    cmd.Parameters.AddWithValue("@CFOP", dgvProduto.Rows[t].Cells[20].Value);
                    cmd.Parameters.AddWithValue("@CST", dgvProduto.Rows[t].Cells[21].Value);
                    cmd.Parameters.AddWithValue("@BaseICMS", BaseICMS);
                    cmd.Parameters.AddWithValue("@ValorICMS", ValorICMS);
                    cmd.Parameters.AddWithValue("@BaseIPI", baseipi);
                    cmd.Parameters.AddWithValue("@ValorIPI", valoripi);

                    cmd.CommandText = Inserir1;
                    cmd.ExecuteNonQuery();

                }
                // The commit is reached only after every grid row has been inserted.
                transacao.Commit();
            }
            catch (Exception ex)
            {
                // transacao is still null when BeginTransaction itself failed, and then the
                // rollback is skipped.
                transacao?.Rollback();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each ordinary item adds one stock movement of type "E" with Observacao "ENTRADA". It
            // references the entry code in Entrada and leaves Venda empty.
            string Inserir3 = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) " +
                "values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
            try
            {
                // The stock date is reparsed from the text box the same way as the header date.
                string data = txbDataAtual.Text;
                data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                conn.conectar();
                for (int t = 0; t < dgvProduto.RowCount; t++)
                {
                    SqlCommand cmd = new SqlCommand(Inserir3, conn.conectar());

                    string qtd = Convert.ToString(dgvProduto.Rows[t].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');

                    // As with prices, a related product moves stock through
                    // insereEstoqueDesmembramento instead of an Estoque row. Its quantity is
                    // parsed from column 5 under the current culture.
                    string codProdutoDesmembramento = desmembramento.verificaProdutoDesmembramento(dgvProduto.Rows[t].Cells[1].Value.ToString());
                    if (codProdutoDesmembramento != "0")
                    {
                        desmembramento.insereEstoqueDesmembramento(codProdutoDesmembramento, decimal.Parse(dgvProduto.Rows[t].Cells[5].Value.ToString()), codigoentrada.ToString());
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[t].Cells[1].Value);
                        cmd.Parameters.AddWithValue("@TipoMovimento", "E");
                        cmd.Parameters.AddWithValue("@Quantidade", qtd);
                        cmd.Parameters.AddWithValue("@Entrada", codigoentrada);
                        cmd.Parameters.AddWithValue("@Venda", "");
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@Data", data);
                        cmd.Parameters.AddWithValue("@Observacao", "ENTRADA");
                        cmd.Parameters.AddWithValue("@Usuario", parametros.usuario);

                        cmd.CommandText = Inserir3;
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Only rows with a non-empty column 14 get an expiry record. A false result from
            // insereValidadeProduto shows a message, and the loop goes on to the next row.
            try
            {
                conn.conectar();
                for (int p = 0; p < dgvProduto.RowCount; p++)
                {
                    if (dgvProduto.Rows[p].Cells[14].Value.ToString() != "")
                    {
                        if (!validade.insereValidadeProduto(dgvProduto.Rows[p].Cells[1].Value.ToString(), dgvProduto.Rows[p].Cells[14].Value.ToString(),
                            dgvProduto.Rows[p].Cells[13].Value.ToString(), parametros.CodEmpresa))
                        {
                            MessageBox.Show("Não foi possível inserir a validade do produto, verifique com o suporte");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Yes (Button1) is the default answer.
            DialogResult dialogResult = MessageBox.Show("Deseja IMPRIMIR a Entrada de Mercadoria?", "Entrada de Mercadoria", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // The upper-cased name of the DialogResult is compared, so only Yes leads to printing.
            if (dialogResult.ToString().ToUpper() == "YES")
            {
                // Printing reads the grid and header boxes, so it has to run before limpatela
                // resets the screen.
                imprimirEntrada();
            }

            // The screen is reset even if the stock or expiry block above showed an error.
            limpatela();
        }

        /// <summary>
        /// Builds the PDF from whatever the grid and header boxes hold at the moment of the call,
        /// writes it to a fixed path and opens it. It works the same for a new entry and for one
        /// loaded by BuscaEntrada.
        /// </summary>
        private void imprimirEntrada()
        {
            if (dgvProduto.Rows.Count <= 0)
            {
                MessageBox.Show("Sem dados para impressão!");
                return;
            }

            FileStream fs = null;
            try
            {
                // Uses txbDataEntrada, which BuscaEntrada fills, and falls back to the typed date
                // when it is empty.
                string dataento = txbDataEntrada.Text;
                if (dataento == "") dataento = txbDataAtual.Text;

                // Takes the code from txbCodigoEntrada and falls back to txbCodigo when that box
                // is empty.
                string Entrada = txbCodigoEntrada.Text;
                if (Entrada == "") Entrada = txbCodigo.Text;

                int qntdPaginas = 1;
                int contLinhaPaginaAtual = 1;

                if (contLinhaPaginaAtual > 49) qntdPaginas = qntdPaginas + (int)Math.Ceiling((contLinhaPaginaAtual - 49) / 29F);

                float fatorconv = 2.8571427f;

                // A4 page with equal margins of 8 times fatorconv on all four sides.
                Document doc = new Document(PageSize.A4, 8 * fatorconv, 8 * fatorconv, 8 * fatorconv, 8 * fatorconv);
                string nomefile = "EntradaMercadoria.pdf";
                // FileMode.Create replaces the previous file each time. If the file is held open
                // elsewhere, the constructor throws and the catch shows the message about closing
                // the PDF.
                fs = new FileStream(@"C:\ObvaNo\" + nomefile, FileMode.Create);

                PdfWriter wri = PdfWriter.GetInstance(doc, fs);

                // EventosDePagina receives the page count held in qntdPaginas.
                wri.PageEvent = new EventosDePagina(qntdPaginas);

                doc.Open();

                //titulo impresso
                Font TituloVenda = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph titulo = new Paragraph("Entrada de Mercadoria", TituloVenda);
                titulo.Alignment = Element.ALIGN_LEFT;
                titulo.SpacingAfter = 1f;
                doc.Add(titulo);

                Font textoPadraoBold1 = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph cabecalho = new Paragraph("Empresa: " + parametros.empresa + "\nCódigo Entrada: " + Entrada + "                          Número Nota: " + txbNumeroNota.Text + "                                        Data Entrada: " + dataento + "\n" +
                    "Fornecedor: " + txbCodFornecedor.Text + "-" + txbFornecedor.Text, textoPadraoBold1);
                cabecalho.Alignment = Element.ALIGN_LEFT;
                cabecalho.SpacingAfter = 4f;
                doc.Add(cabecalho);

                PdfPTable tblCabecalho = new PdfPTable(1);
                // Seven columns with relative widths 0.6, 3, 2 and four of 1, so the description
                // column gets the widest share.
                tblCabecalho = new PdfPTable(7);
                float[] larguraCelulas = new float[] { 0.6f, 3f, 2f, 1f, 1f, 1f, 1f };
                tblCabecalho.SetWidths(larguraCelulas);
                tblCabecalho.DefaultCell.BorderWidth = 0;
                tblCabecalho.WidthPercentage = 100;

                // Linha 1 -> Cabeçalho Itens do Pedido
                CriarCelulaTexto(tblCabecalho, "CodProduto", 1, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Produto", 0, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Quantidade", 0, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Custo Unitário", 1, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Custo Total", 1, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Preço Venda UN", 1, true, false, 8, 15);
                CriarCelulaTexto(tblCabecalho, "Margem", 1, true, false, 8, 15);


                // Totals add up the column values as shown. Unit cost and sale price are summed
                // per row without weighting by quantity, so rows with unit costs 2,00 and 3,00
                // total 5,00 whatever their quantities.
                decimal totalunit = 0;
                decimal totalcusto = 0;
                decimal totalqtd = 0;
                decimal totalpreco = 0;

                for (int t = 0; t < dgvProduto.Rows.Count; t++)
                {
                    // decimal.Parse reads the grid text under the current culture, so
                    // comma-decimal text such as 1.234,56 is read as meant only under a culture
                    // with that format.
                    decimal custoUnit = decimal.Parse(dgvProduto.Rows[t].Cells[4].Value.ToString());
                    decimal custTotal = decimal.Parse(dgvProduto.Rows[t].Cells[6].Value.ToString());
                    decimal qtd = decimal.Parse(dgvProduto.Rows[t].Cells[5].Value.ToString());
                    decimal precVen = decimal.Parse(dgvProduto.Rows[t].Cells[8].Value.ToString());
                    decimal margem = decimal.Parse(dgvProduto.Rows[t].Cells[9].Value.ToString());
                    totalunit = totalunit + custoUnit;
                    totalcusto = totalcusto + custTotal;
                    totalqtd = totalqtd + qtd;
                    totalpreco = totalpreco + precVen;
                    // Quantity is printed with three decimals (N3) and the money columns with two
                    // (N2).
                    insereLinhaResumido(tblCabecalho, dgvProduto.Rows[t].Cells[1].Value.ToString(), dgvProduto.Rows[t].Cells[2].Value.ToString(), 
                        qtd.ToString("N3"), custoUnit.ToString("N2"), custTotal.ToString("N2"), precVen.ToString("N2"), margem.ToString("N2"), false);
                }

                conn.desconectar();

                // The totals row leaves code, description and margin blank and is drawn in bold.
                insereLinhaResumido(tblCabecalho, "", "", totalqtd.ToString("N3"), totalunit.ToString("N2"), totalcusto.ToString("N2"), totalpreco.ToString("N2"), "", true);

                doc.Add(tblCabecalho);

                // The document is closed before the file stream so iText finishes writing the PDF
                // into it. The finally block closes the stream again on every path.
                doc.Close();
                fs.Close();

                // Starts a process with the PDF as its file name, which opens the generated
                // document.
                if (System.IO.File.Exists(@"C:\ObvaNo\" + nomefile))
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.Arguments = @"/c start C:\ObvaNo\" + nomefile;
                    processStartInfo.FileName = @"C:\ObvaNo\" + nomefile;
                    processStartInfo.CreateNoWindow = true;
                    Process.Start(processStartInfo);
                }
            }
            catch
            {
                // Any error while building or opening the file ends up here, not only a locked
                // file.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Adds one seven-cell row in the header's column order. The code and money columns are
        /// centered, description and quantity are left aligned, and negrito makes the whole row
        /// bold.
        /// </summary>
        private void insereLinhaResumido(PdfPTable tabela, string codigoProduto, string descricao, string quantidade, string custoUnitario, 
            string custoTotal, string precoVenda, string margem, bool negrito)
        {
            CriarCelulaTexto(tabela, codigoProduto, 1, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, descricao, 0, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, quantidade, 0, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, custoUnitario, 1, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, custoTotal, 1, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, precoVenda, 1, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, margem, 1, negrito, false, 8, 15);
        }

        /// <summary>
        /// Each call adds one cell, and the table starts a new row once seven cells are in. Callers
        /// therefore add cells in multiples of the column count.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = 0, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = 0;
            // Bold and italic together map to BOLDITALIC. With neither set, the style stays 0, the
            // plain font.
            if (negrito && italico) { estilo = iTextSharp.text.Font.BOLDITALIC; }
            else if (negrito) { estilo = iTextSharp.text.Font.BOLD; }
            else if (italico) { estilo = iTextSharp.text.Font.ITALIC; }

            Font fonte = new Font(fonteBase, (float)tamanhoFonte, estilo, BaseColor.Black);

            BaseColor corFundo = BaseColor.White;
            // Rows.Count counts completed rows, so it is the index of the row being filled. The
            // header (0) is white, the first item (1) light grey, the second white, and so on.
            if (tabela.Rows.Count % 2 == 1) corFundo = new BaseColor(0.95f, 0.95f, 0.95f);

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Only a 1-point bottom border is drawn, giving a rule under each row.
            celula.Border = PdfPCell.NO_BORDER;
            celula.BorderWidthBottom = 1;
            // The fixed height, 15 by default, keeps every row the same size, and text taller than
            // that does not grow the row.
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corFundo;
            tabela.AddCell(celula);
        }
        /// <summary>
        /// Loads the entry whose code is in txbCodigo: header fields from EntradaC, then items from
        /// EntradaD into grid columns 0 to 9. GravaEntrada refuses to save while txbCodigo is
        /// filled, so the tax and expiry columns it reads are not needed for a loaded entry.
        /// </summary>
        void BuscaEntrada()
        {
            try
            {
                // An empty code is the state of a new entry, so the method returns without a
                // message.
                if (txbCodigo.Text == "")
                {
                    conn.desconectar();
                    return;
                }
                conn.desconectar();
                string sql;

                try
                {
                    // qtdentrada is rebuilt from zero as the item rows are read below.
                    qtdentrada = 0;

                    dgvProduto.Rows.Clear();

                    // SQL Server formats the dates: style 103 gives dd/mm/yyyy, and style 14 cut
                    // to eight characters gives hh:mi:ss. isnull turns missing freight, tax and
                    // series values into 0.
                    string sql1 = @"select Codigo, CodFornecedor, NomeFornecedor, convert(varchar, DataEntrada, 103) as DataEntrada, TotalEntrada, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Usuario, NumeroNota, ChaveXML, ProdutoConsumo, isnull(Frete,0) Frete, isnull(ICMSST,0) ICMSST, isnull(OutrasDespesas,0) OutrasDespesas, isnull(IPI,0) IPI, isnull(Serie, 0) Serie from EntradaC WHERE codigo = @Codigo";
                    SqlCommand cmd = new SqlCommand(sql1, conn.conectar());
                    cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    conn.conectar();
                    using (IDataReader d = cmd.ExecuteReader())
                    {
                        // When no header matches, Read returns false and the first field access
                        // throws. The catch below then reports the entry as not found.
                        d.Read();

                        decimal TotalEntrada = decimal.Parse(d["TotalEntrada"].ToString());

                        txbCodigo.Text = d["Codigo"].ToString();
                        // Indexes 1 and 2 are CodFornecedor and NomeFornecedor, in the order of
                        // the select.
                        txbCodFornecedor.Text = d[1].ToString();
                        txbFornecedor.Text = d[2].ToString();
                        txbValorTotalVenda.Text = TotalEntrada.ToString("N2");
                        txbDataEntrada.Text = d["DataEntrada"].ToString();
                        toolUsuariodata.Text = d["Usuario"].ToString() + " " + d["DataHora"].ToString();
                        txbNumeroNota.Text = d["NumeroNota"].ToString();
                        txbChaveXML.Text = d["ChaveXML"].ToString();
                        if (d["ProdutoConsumo"].ToString() == "S") lblProdutoConsumo.Visible = true; else lblProdutoConsumo.Visible = false;

                        decimal Frete = decimal.Parse(d["Frete"].ToString());
                        decimal ICMSST = decimal.Parse(d["ICMSST"].ToString());
                        decimal OutrasDespesas = decimal.Parse(d["OutrasDespesas"].ToString());
                        decimal IPI = decimal.Parse(d["IPI"].ToString());

                        txbFrete.Text = Frete.ToString("N2");
                        txbSubstituicao.Text = ICMSST.ToString("N2");
                        txbOutrasDespesas.Text = OutrasDespesas.ToString("N2");
                        txbIPI.Text = IPI.ToString("N2");

                        txbSerie.Text = d["Serie"].ToString();
                    }
                    // Disabling the code box keeps the loaded code from being edited.
                    txbCodigo.Enabled = false;
                }
                catch (Exception)
                {
                    // Any failure while reading the header, not only a missing row, clears the
                    // grid and fields and shows the not-found message.
                    dgvProduto.Rows.Clear();

                    txbCodFornecedor.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodigoEntrada.Text = "";
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoCusto.Text = "";
                    txbPrecoVenda.Text = "";
                    lblQntEntrada.Text = "0";
                    lblQuantidade.Text = "0";
                    txbValorTotalVenda.Text = "0,00";
                    txbCodigo.Focus();
                    txbFornecedor.Text = "";
                    txbNumeroNota.Text = "";
                    txbChaveXML.Text = "";

                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbCodigo.Focus();
                    return;
                }

                sql = "SELECT Iten, CodProduto, NomeProduto, Unidade, isnull(PrecoCusto,0) as PrecoCusto, isnull(Quantidade,0) as Quantidade, " +
                    "isnull(CustoTotal,0) as CustoTotal, isnull(NovoCusto,0) as NovoCusto, isnull(NovaVenda,0) as NovaVenda, isnull(NovaMargem,0) as NovaMargem  FROM EntradaD WHERE CodigoEntradaC  = @Codigo";
                SqlCommand Command = new SqlCommand(sql, conn.conectar());
                Command.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();

                SqlDataReader dr = Command.ExecuteReader();
                while (dr.Read())
                {
                    decimal qnt = decimal.Parse(dr["Quantidade"].ToString());
                    decimal custoTotal = decimal.Parse(dr["CustoTotal"].ToString());
                    decimal precoCusto = decimal.Parse(dr["PrecoCusto"].ToString());
                    decimal novoCusto = decimal.Parse(dr["NovoCusto"].ToString());
                    decimal precoVenda = decimal.Parse(dr["NovaVenda"].ToString());
                    decimal margem = decimal.Parse(dr["NovaMargem"].ToString());

                    string qtd = qnt.ToString("N3");

                    // Ten values fill grid columns 0 to 9 in the layout that GravaEntrada and
                    // imprimirEntrada read. Convert.ToInt32 requires Iten and CodProduto to be
                    // numeric.
                    dgvProduto.Rows.Add(new object[] {
                            Convert.ToInt32(dr["Iten"]),
                            Convert.ToInt32(dr["CodProduto"]),
                            dr["NomeProduto"].ToString(),
                            dr["Unidade"].ToString(),
                            precoCusto.ToString("N2"),
                            qtd,
                            custoTotal.ToString("N2"),
                            novoCusto.ToString("N2"),
                            precoVenda.ToString("N2"),
                            margem.ToString("N2"),
                        });

                    dgvProduto.ClearSelection();

                    // When the loop ends, qtdentrada holds the sum of all item quantities.
                    qtdentrada = qtdentrada + qnt;
                }

                conn.desconectar();

                bloqueacampos();

                atualizaTotais();

                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Errors after the header read, such as a parse failure in an item row, only show
                // their message, and the rows added so far stay in the grid.
                MessageBox.Show(ex.Message);
            }
        }

        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            // Leaving the code box loads the typed entry; an empty box does nothing.
            this.BuscaEntrada();
        }

        private void txbCodFornecedor_Leave(object sender, EventArgs e)
        {
        }

    }
}
