/*
 * Runs the PDV form's sale-screen tasks: restoring a stored sale from VendaC/VendaD into the item
 * grid, finishing a sale through one of five payment menu items, reading weighed-product labels,
 * importing an open comanda into the sale, keyboard shortcuts, cash drawer operations behind a
 * user permission check, and resetting the screen for the next sale. Every query goes through the
 * shared conn object, which is disconnected before a command is built on the connection conectar()
 * returns. The grid dgvProdutoaa, the item counters iten and itenrodape, txbVenda (the current
 * sale code) and listaPagamento are shared by these methods and reset together in LimpaTela. Items
 * can only be stored once txbVenda holds a sale code, so geraprodutoscomanda creates the sale
 * header first when the screen is empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.SymbolStore;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Forms;
using Principal.Aplicacoes;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.CodeDom;
using ACBrLib.Core.PosPrinter;
using System.Web;
using RestSharp;
using System.Security.Cryptography;
using QRCoder;

namespace Principal
{
    public partial class PDV : Form
    {

        /// <summary>
        /// Plays the alert sound from a fixed path only when the file exists, so a missing file is
        /// silently ignored; SoundPlayer.Play returns at once and plays in the background.
        /// </summary>
        private void reproduzirsom()
        {
            if (File.Exists($@"C:/ObvaNo/novopedido.wav"))
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer($@"C:/ObvaNo/novopedido.wav");
                player.Play();
            }
        }
        /// <summary>
        /// Counts this terminal's sales in status A for the current company and shows the
        /// held-sales button with that count, hiding it when the count is zero. COUNT always yields
        /// one row, so the loop body runs once; for a count of 3 the button reads "3 VENDAS EM
        /// ESPERA" with the CTRL + F1 hint on a second line.
        /// </summary>
        void buscaVendaEspera()
        {
            
            // The shared connection is released before the command is created on the connection
            // that conectar returns.
            conn.desconectar();
            String selectVendaEspera = "select isnull(count(Codigo),0) Codigo  fRom VendaC where Status = 'A' and Terminal = @Terminal and CodEmp = " + parametros.CodEmpresa + "";
            this.conn.desconectar();
            SqlCommand comandoVendaEspera = new SqlCommand(selectVendaEspera, this.conn.conectar());
            comandoVendaEspera.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
            this.conn.conectar();
            SqlDataReader leituraVendaEspera = comandoVendaEspera.ExecuteReader();
            if (leituraVendaEspera.HasRows)
            {
                while (leituraVendaEspera.Read())
                {
                    // The count is read as text and parsed as decimal, so the button shows it
                    // without decimals, e.g. 3 rather than 3,00.
                    decimal qtdVendaEspera = decimal.Parse(leituraVendaEspera["Codigo"].ToString());
                    if(qtdVendaEspera > 0)
                        {
                        btnVendaEspera.Visible = true;
                        btnVendaEspera.Text = qtdVendaEspera.ToString() + " VENDAS EM ESPERA\n CTRL + F1";
                        
                    }
                    else
                    {
                        btnVendaEspera.Visible = false;
                    }
                }
            }
            // Releases the shared connection once the count has been applied to the button.
            this.conn.desconectar();
        }

        /// <summary>
        /// Moves focus back to the product entry box whenever a resize leaves the form maximized;
        /// other window states are ignored.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                OnFormRestored();
            }
        }

        private void OnFormRestored()
        {
            txbProduto.Focus();
        }

        /// <summary>
        /// Loads a stored sale back onto the screen: with an empty code it picks this terminal's
        /// open sale (Status A), otherwise the sale with the given code regardless of status. Only
        /// the first header row read is used; its client, integration number and sale code fill the
        /// form, then every VendaD line of that sale is appended to the grid and totals are
        /// recalculated, so the grid should be empty beforehand or lines would appear twice.
        /// </summary>
        private void verificaVendaPendente(string codigoVendaC)
        {
            string condicao = $" and Status = 'A' ";
            // A null code also takes this branch, since null differs from the empty string; the ??
            // below then binds the empty string to @CodigoVendaC.
            if(codigoVendaC != "")
                condicao = $" and Codigo = @CodigoVendaC ";

            string codigoVenda = "";
            conn.desconectar();
            string selectTerminal = "select Codigo, CodCliente, NomeCliente, CodVendaIntegracaoC from VendaC where Terminal = @Terminal "+ condicao + " and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand buscaterminal = new SqlCommand(selectTerminal, this.conn.conectar());
            buscaterminal.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
            if (codigoVendaC != "")
                buscaterminal.Parameters.AddWithValue("@CodigoVendaC", codigoVendaC ?? "");
            this.conn.conectar();
            SqlDataReader leituraterminal = buscaterminal.ExecuteReader();
            if (leituraterminal.HasRows)
            {
                leituraterminal.Read();
                // Client code 1 is the default client that geraprodutoscomanda also assigns when
                // none was chosen, so for it the client boxes and the integration number are left
                // as they are.
                if (leituraterminal["CodCliente"].ToString() != "1")
                {
                    txbCodClienteInicioVendas.Text = leituraterminal["CodCliente"].ToString();
                    txbNomeClienteInivioVendas.Text = leituraterminal["NomeCliente"].ToString();

                    string codigoVendaIntegracaoC = leituraterminal["CodVendaIntegracaoC"].ToString();
                    // An integration number is only shown when it is present and not zero; a
                    // non-numeric value makes Int32.Parse throw. The number is also kept in
                    // codigoVendasIntegracaoC, which LimpaTela clears.
                    if(codigoVendaIntegracaoC != "")
                        if (Int32.Parse(codigoVendaIntegracaoC) != 0)
                        {
                            codigoVendasIntegracaoC = codigoVendaIntegracaoC;
                            txbNumeroAFV.Text = codigoVendaIntegracaoC;
                            txbNumeroAFV.Visible = true;
                            lblAFV.Visible = true;
                        }
                        

                }
                // When no header row matches, codigoVenda stays empty and the item load below is
                // skipped.
                codigoVenda = leituraterminal["Codigo"].ToString();
                txbVenda.Text = codigoVenda;
            }
            if (codigoVenda != "")
            {
                int codIten = 0;
                conn.desconectar();
                // The columns read here must match the grid columns filled in the loop below.
                string selectVendaD = "select CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, PrecoTotal, PrecoCusto, isnull(DescontoTotal,0) DescontoTotal, CodComanda, CodBonificacaoC, CodigoBarras" +
                                     " from VendaD where CodigoVendaC = '" + codigoVenda + "'";

                SqlCommand buscavendad = new SqlCommand(selectVendaD, this.conn.conectar());
                this.conn.conectar();
                SqlDataReader leituravendad = buscavendad.ExecuteReader();
                // Each stored line is rebuilt with the same formatting new items get: prices and
                // totals with two decimals, quantity with three.
                while (leituravendad.Read())
                {
                    decimal precoVenda = decimal.Parse(leituravendad["PrecoVenda"].ToString());
                    decimal quantidade = decimal.Parse(leituravendad["Quantidade"].ToString());
                    decimal valorTotal = decimal.Parse(leituravendad["PrecoTotal"].ToString());
                    decimal precoCusto = decimal.Parse(leituravendad["PrecoCusto"].ToString());
                    decimal descontoTotal = decimal.Parse(leituravendad["DescontoTotal"].ToString());
                    // codIten ends up holding the Iten of the last row the reader returns; the
                    // query sets no order.
                    codIten = Int32.Parse(leituravendad["Iten"].ToString());
                    
                    // Grid columns in order: item, product, name, unit, price, quantity, total,
                    // cost, promotion flag (N for restored lines), comanda, barcode, an empty
                    // column, bonus code and total discount.
                    this.dgvProdutoaa.Rows.Add(codIten.ToString(), leituravendad["CodProduto"].ToString(), leituravendad["NomeProduto"].ToString(), leituravendad["Unidade"].ToString(), precoVenda.ToString("N2"), quantidade.ToString("N3"), valorTotal.ToString("N2"), precoCusto.ToString("N2"), "N", leituravendad["CodComanda"].ToString(), leituravendad["CodigoBarras"].ToString(),"", leituravendad["CodBonificacaoC"].ToString(), descontoTotal.ToString("N2"));
                    dgvProdutoaa.ClearSelection();
                    // Totals are recomputed after each added row, so the footer matches the rows
                    // loaded so far even if a later row fails to parse.
                    atualizaTotais();

                    // itenrodape is the item count shown in lblQuantidade; it is incremented, not
                    // reset, so it relies on LimpaTela having set it to 0.
                    itenrodape++;
                    lblQuantidade.Text = Convert.ToString(this.itenrodape);
                 
                    // Scrolls so the newest row is visible.
                    dgvProdutoaa.FirstDisplayedScrollingRowIndex = this.dgvProdutoaa.RowCount - 1;
                    
                }
                // Discount descriptions are filled once all lines are in the grid.
                insereDescricaoDesconto();
                // New items continue numbering after the restored lines: for a last Iten of 5 the
                // next item gets 6. With no lines, codIten stays 0 and iten becomes 1.
                iten = codIten + 1;
            }

        }
        /// <summary>
        /// Finishes the sale with payment code DIN. In order: require at least one grid row; if
        /// pdValorAlertaCaixa is above zero and the drawer balance has reached it, show picRetirada
        /// and, when withdrawals are mandatory, open BloqueioRetiradaCaixa and stop unless the
        /// balance then falls below the limit; apply the product, promotion and progressive
        /// discounts and refresh totals; optionally pick a seller; open the payment dialog; store
        /// the payments only if it was finished.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount >= 1)
            {
                // pdValorAlertaCaixa must parse as a decimal; zero or less turns the balance check
                // off. Example: limit 500 and balance 620 show the warning; with blocking on, a
                // balance still at 620 after the withdrawal dialog stops the sale here, while one
                // dropped to 480 hides the warning and payment proceeds.
                decimal valorAlerta = decimal.Parse(pdValorAlertaCaixa);
                if(valorAlerta > 0)
                {
                    decimal saldoCaixa = verificaSaldoCaixa();
                    if (saldoCaixa >= valorAlerta)
                    {
                        picRetirada.Visible = true;
                        if(pdBloqueiaVendaRetiradaObrigatoria == "S")
                        {
                            BloqueioRetiradaCaixa bloqueioRetirada = new BloqueioRetiradaCaixa(posPrinter);
                            bloqueioRetirada.ShowDialog();
                            // The balance is read again after the dialog closes, so only a
                            // withdrawal made there lets the sale continue.
                            saldoCaixa = verificaSaldoCaixa();
                            if (saldoCaixa >= valorAlerta)
                            {
                                return;
                            }
                            else
                            {
                                picRetirada.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        picRetirada.Visible = false;
                    }
                }
                // The discounts run before atualizaTotais so the total handed to the payment
                // dialog from txbValorTotalVenda already includes them; the same payment code goes
                // to the product discount check and to the dialog.
                verificaDescontoAcrescimoProduto("DIN", txbVenda.Text);
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);
                atualizaTotais();
                // When sellers are used, closing the seller dialog without a choice (code 0)
                // cancels finishing and no payment dialog is shown.
                if(pdUtilizaVendedorPDV == "S")
                {
                    VendedorPDV vendedorPDV = new VendedorPDV();
                    vendedorPDV.ShowDialog();
                    if (vendedorPDV.codigoVendedor != 0)
                        codigoVendedor = vendedorPDV.codigoVendedor;
                    else
                        return;
                }
                FormaPagamentoPDV formadepagamento = new FormaPagamentoPDV("DIN", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                // ShowDialog blocks until the payment dialog closes.
                formadepagamento.ShowDialog();
                // The previous payment list is cleared even when the dialog is cancelled, so a
                // cancelled attempt leaves listaPagamento empty.
                listaPagamento.Clear();
                if (formadepagamento.finalizouPagamento)
                {
                    // listaPagamento takes the dialog's list object, and gravaVendaPagamentos
                    // stores those payments for the sale.
                    listaPagamento = formadepagamento.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                // An empty grid means nothing to pay, so finishing is refused.
                MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }
        /// <summary>
        /// Same finishing sequence as toolStripMenuItem2_Click, with payment code CHV passed to the
        /// product discount check and the payment dialog.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount >= 1)
            {
                decimal valorAlerta = decimal.Parse(pdValorAlertaCaixa);
                if (valorAlerta > 0)
                {
                    decimal saldoCaixa = verificaSaldoCaixa();
                    if (saldoCaixa >= valorAlerta)
                    {
                        picRetirada.Visible = true;
                        if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                        {
                            BloqueioRetiradaCaixa bloqueioRetirada = new BloqueioRetiradaCaixa(posPrinter);
                            bloqueioRetirada.ShowDialog();
                            saldoCaixa = verificaSaldoCaixa();
                            // Same re-check as in the DIN handler: only a balance below the limit
                            // after the withdrawal dialog lets the sale go on.
                            if (saldoCaixa >= valorAlerta)
                            {
                                return;
                            }
                            else
                            {
                                picRetirada.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        picRetirada.Visible = false;
                    }
                }

                verificaDescontoAcrescimoProduto("CHV", txbVenda.Text);
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);
                atualizaTotais();
                if (pdUtilizaVendedorPDV == "S")
                {
                    VendedorPDV vendedorPDV = new VendedorPDV();
                    vendedorPDV.ShowDialog();
                    if (vendedorPDV.codigoVendedor != 0)
                        codigoVendedor = vendedorPDV.codigoVendedor;
                    else
                        return;
                }
                FormaPagamentoPDV formadepagamento = new FormaPagamentoPDV("CHV", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                formadepagamento.ShowDialog();
                listaPagamento.Clear();
                if (formadepagamento.finalizouPagamento)
                {
                    listaPagamento = formadepagamento.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }
        /// <summary>
        /// Same finishing sequence as toolStripMenuItem2_Click, with payment code CHP passed to the
        /// product discount check and the payment dialog.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount >= 1)
            {
                decimal valorAlerta = decimal.Parse(pdValorAlertaCaixa);
                if (valorAlerta > 0)
                {
                    decimal saldoCaixa = verificaSaldoCaixa();
                    if (saldoCaixa >= valorAlerta)
                    {
                        picRetirada.Visible = true;
                        if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                        {
                            BloqueioRetiradaCaixa bloqueioRetirada = new BloqueioRetiradaCaixa(posPrinter);
                            bloqueioRetirada.ShowDialog();
                            saldoCaixa = verificaSaldoCaixa();
                            if (saldoCaixa >= valorAlerta)
                            {
                                return;
                            }
                            else
                            {
                                picRetirada.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        picRetirada.Visible = false;
                    }
                }

                verificaDescontoAcrescimoProduto("CHP", txbVenda.Text);
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);
                atualizaTotais();
                if (pdUtilizaVendedorPDV == "S")
                {
                    VendedorPDV vendedorPDV = new VendedorPDV();
                    vendedorPDV.ShowDialog();
                    if (vendedorPDV.codigoVendedor != 0)
                        codigoVendedor = vendedorPDV.codigoVendedor;
                    else
                        return;
                }
                FormaPagamentoPDV formadepagamento = new FormaPagamentoPDV("CHP", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                formadepagamento.ShowDialog();
                listaPagamento.Clear();
                if (formadepagamento.finalizouPagamento)
                {
                    listaPagamento = formadepagamento.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }
        /// <summary>
        /// Same finishing sequence as toolStripMenuItem2_Click, with payment code CRC passed to the
        /// product discount check and the payment dialog.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount >= 1)
            {
                decimal valorAlerta = decimal.Parse(pdValorAlertaCaixa);
                if (valorAlerta > 0)
                {
                    decimal saldoCaixa = verificaSaldoCaixa();
                    if (saldoCaixa >= valorAlerta)
                    {
                        picRetirada.Visible = true;
                        if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                        {
                            BloqueioRetiradaCaixa bloqueioRetirada = new BloqueioRetiradaCaixa(posPrinter);
                            bloqueioRetirada.ShowDialog();
                            saldoCaixa = verificaSaldoCaixa();
                            if (saldoCaixa >= valorAlerta)
                            {
                                return;
                            }
                            else
                            {
                                picRetirada.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        picRetirada.Visible = false;
                    }
                }

                verificaDescontoAcrescimoProduto("CRC", txbVenda.Text);
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);
                atualizaTotais();
                if (pdUtilizaVendedorPDV == "S")
                {
                    VendedorPDV vendedorPDV = new VendedorPDV();
                    vendedorPDV.ShowDialog();
                    if (vendedorPDV.codigoVendedor != 0)
                        codigoVendedor = vendedorPDV.codigoVendedor;
                    else
                        return;
                }
                FormaPagamentoPDV formadepagamento = new FormaPagamentoPDV("CRC", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                formadepagamento.ShowDialog();
                listaPagamento.Clear();
                if (formadepagamento.finalizouPagamento)
                {
                    listaPagamento = formadepagamento.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Insira um produto para finalizar a venda!");
            }

        }
        /// <summary>
        /// Same finishing sequence as toolStripMenuItem2_Click, with payment code CRD passed to the
        /// product discount check and the payment dialog.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount >= 1)
            {
                decimal valorAlerta = decimal.Parse(pdValorAlertaCaixa);
                if (valorAlerta > 0)
                {
                    decimal saldoCaixa = verificaSaldoCaixa();
                    if (saldoCaixa >= valorAlerta)
                    {
                        picRetirada.Visible = true;
                        if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                        {
                            BloqueioRetiradaCaixa bloqueioRetirada = new BloqueioRetiradaCaixa(posPrinter);
                            bloqueioRetirada.ShowDialog();
                            saldoCaixa = verificaSaldoCaixa();
                            if (saldoCaixa >= valorAlerta)
                            {
                                return;
                            }
                            else
                            {
                                picRetirada.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        picRetirada.Visible = false;
                    }
                }

                verificaDescontoAcrescimoProduto("CRD", txbVenda.Text);
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);
                atualizaTotais();
                if (pdUtilizaVendedorPDV == "S")
                {
                    VendedorPDV vendedorPDV = new VendedorPDV();
                    vendedorPDV.ShowDialog();
                    if (vendedorPDV.codigoVendedor != 0)
                        codigoVendedor = vendedorPDV.codigoVendedor;
                    else
                        return;
                }
                FormaPagamentoPDV formadepagamento = new FormaPagamentoPDV("CRD", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                formadepagamento.ShowDialog();
                listaPagamento.Clear();
                if (formadepagamento.finalizouPagamento)
                {
                    listaPagamento = formadepagamento.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Insira um produto para finalizar a venda!");
            }

        }
        /// <summary>
        /// Reads a weighed-product label: finds the product by its scale code, works out price and
        /// quantity from the label value according to pdTipoLeituraEtiquetaBalanca and
        /// pdModoEtiquetaBalanca, applies a promotion price, and optionally checks the weight on
        /// the scale. Returns the product code, or 0 when no active scale product with that code is
        /// priced for the company, in which case only precoencontrado carries the label value.
        /// </summary>
        private int buscaprodutobalanca(string codigoprodutodigitado, out decimal precoencontrado, out decimal precoprodutobalanca, out decimal quantidade, out string descricaoproduto, out string unidade, out decimal custo)
        {
            // The scale code starts after the first character and is
            // pdQuantidadeDigitoCodigoProdutoBalanca characters long; the value is always the five
            // characters from index 7, so a label shorter than 12 characters makes Substring
            // throw. Example: label 2001230015000 with a width of 4 gives code 0012 (searched as
            // 12) and value 01500.
            string codigobalanca = codigoprodutodigitado.Substring(1, pdQuantidadeDigitoCodigoProdutoBalanca);
            string valoritenbalanca = codigoprodutodigitado.Substring(7, 5);
            string valorkgbalanca = codigoprodutodigitado.Substring(7, 5);
            string tipobalanca = "";
            quantidade = 0;
            precoprodutobalanca = 0;
            custo = 0;
            descricaoproduto = "";
            unidade = "";
            // Leading zeros are dropped by the parse, so 01500 becomes 1500.
            int tamanhovalor = Int32.Parse(valoritenbalanca);
            // Inserts a comma before the last two digits to read the value as money: 1500 gives
            // 15,00, and 5 is padded to 05, giving 0,05. The string is later parsed with
            // decimal.Parse under the current culture, which must treat the comma as the decimal
            // separator.
            string insereponto = tamanhovalor.ToString().PadLeft(2, '0').Insert(tamanhovalor.ToString().PadLeft(2, '0').Length - 2, ",");
            conn.desconectar();
            // Only active products flagged as scale products and priced for the current company
            // match; TipoBalanca defaults to P when null.
            string produtobalanca = "SELECT prd.Codigo, prd.Descricao, prd.Unidade, pre.PrecoVenda, pre.PrecoCusto, isnull(prd.TipoBalanca,'P') TipoBalanca FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where codigobalanca = '" + Int32.Parse(codigobalanca).ToString() + "' and Ativo = 'S' and ProdutoBal = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand buscabalanca = new SqlCommand(produtobalanca, this.conn.conectar());
            this.conn.conectar();
            SqlDataReader leiturabalanca = buscabalanca.ExecuteReader();
            // Only the first matching product is used.
            if (leiturabalanca.Read())
            {
                descricaoproduto = leiturabalanca["Descricao"].ToString();
                unidade = leiturabalanca["Unidade"].ToString();
                decimal preco = decimal.Parse(leiturabalanca["PrecoVenda"].ToString());
                // precocalculokg keeps the regular price even if a promotion replaces preco below,
                // and is the divisor in the last label mode.
                decimal precocalculokg = decimal.Parse(leiturabalanca["PrecoVenda"].ToString());
                precoprodutobalanca = decimal.Parse(leiturabalanca["PrecoVenda"].ToString());
                tipobalanca = leiturabalanca["TipoBalanca"].ToString();
                custo = decimal.Parse(leiturabalanca["PrecoCusto"].ToString());
                Classes.VerificaPrecoPromocaoProduto verificapreco = new Classes.VerificaPrecoPromocaoProduto();
                // A non-zero promotion price replaces both preco and precoprodutobalanca and sets
                // the form's promocao flag to S; the promotion is looked up again for each use.
                if(verificapreco.buscaPrecoPromocao(Int32.Parse(leiturabalanca["Codigo"].ToString()), parametros.CodEmpresa) != 0)
                {
                    preco = decimal.Parse(verificapreco.buscaPrecoPromocao(Int32.Parse(leiturabalanca["Codigo"].ToString()), parametros.CodEmpresa).ToString());
                    precoprodutobalanca = decimal.Parse(verificapreco.buscaPrecoPromocao(Int32.Parse(leiturabalanca["Codigo"].ToString()), parametros.CodEmpresa).ToString());
                    promocao = "S";
                }

                // Quantity label: the comma goes before the last three digits, so 1500 gives 1,500
                // and 5 gives 0,005; the price is unit price times quantity, e.g. 1,500 × 10,00 =
                // 15,00.
                if (pdTipoLeituraEtiquetaBalanca == "Q")
                {
                    valorkgbalanca = tamanhovalor.ToString().PadLeft(4, '0').Insert(tamanhovalor.ToString().PadLeft(4, '0').Length - 3, ",");
                    quantidade = decimal.Parse(valorkgbalanca);
                    precoencontrado = preco * quantidade;
                }
                else
                {
                    // Price label in mode E: the label value is the price and quantity is derived
                    // from it, e.g. 15,00 at 10,00 per unit gives 1,5. A price of zero makes the
                    // division throw DivideByZeroException.
                    if (pdModoEtiquetaBalanca == "E")
                    {
                        quantidade = decimal.Parse(insereponto) / preco;
                        precoencontrado = decimal.Parse(insereponto);
                    }
                    else
                    {
                        // Other modes: quantity is the label value divided by the regular price,
                        // while the returned price is the unit price, which may be the promotion
                        // price. Example: label 15,00 and regular price 10,00 give quantity 1,5
                        // and a returned price of 10,00.
                        quantidade = decimal.Parse(insereponto) / precocalculokg;
                        precoencontrado = preco;
                    }
                }
                // Weight checking needs both pdUtilizaConferenciaPesoPDV and pdUtilizaBalancaPDV
                // set to S and runs only for products of scale type P; validouPeso is set to false
                // before the dialog and then takes its validado result.
                if(pdUtilizaConferenciaPesoPDV == "S")
                {
                    if(pdUtilizaBalancaPDV == "S")
                    {
                        if (tipobalanca == "P")
                        {
                            validouPeso = false;
                            // The computed quantity is passed to the weight dialog along with the
                            // scale object bal and the allowed divergence.
                            ConferenciaPeso conferenciaPeso = new ConferenciaPeso(bal, pdDivergenciaPermitidaConferenciaPesoPDV, decimal.Parse(quantidade.ToString()), descricaoproduto);
                            conferenciaPeso.ShowDialog();
                            validouPeso = conferenciaPeso.validado;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Verifique o PD: UTILIZA_BALANCA_PDV, ele deve estar como S para conferir o peso");
                    }
                }
                
                
                

                // Found: returns the product code with every out value filled.
                return Int32.Parse(leiturabalanca["Codigo"].ToString());
            }
            else
            {
                // Not found: out values are cleared, but precoencontrado still gets the label
                // value read as money, and the 0 return tells the caller no product matched.
                conn.desconectar();
                quantidade = 0;
                precoprodutobalanca = 0;
                custo = 0;
                descricaoproduto = "";
                unidade = "";
                precoencontrado = decimal.Parse(insereponto);
                return 0;
            }
        }

        /// <summary>
        /// Imports an open comanda into the current sale: the typed text minus its first character
        /// is the comanda number, and each item of that open comanda for the company is stored as a
        /// VendaD line under txbVenda and added to the grid with consecutive item numbers starting
        /// at iten. A sale header is created first when the screen has no items and no sale code.
        /// </summary>
        private void geraprodutoscomanda()
        {
            string mesacomanda = txbProduto.Text;
            // The first character is dropped and the rest must be numeric, otherwise
            // Convert.ToInt32 throws FormatException; a text of M12 gives comanda 12. The number
            // is kept in novocodigocomanda and stored with each line.
            novocodigocomanda = Convert.ToInt32(mesacomanda.Remove(0, 1));
            this.conn.desconectar();
            string consultacomandaid = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, Taxa, PrecoTotal, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao" +
                ", UsuarioUltimaGravacao, Promocao, PrecoCusto  FROM ComandaD as D inner join ComandaC as C on d.CodComandaC = c.codigo WHERE c.numerocomanda  = '" + novocodigocomanda.ToString() + "' and c.Situacao = 'O' and c.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand buscacomanda = new SqlCommand(consultacomandaid, this.conn.conectar());
            this.conn.conectar();
            SqlDataReader leiturabancomandaid = buscacomanda.ExecuteReader();
            // No items in an open comanda with that number: the entry box is cleared and nothing
            // else changes.
            if (!leiturabancomandaid.HasRows)
            {
                MessageBox.Show("Comanda/Mesa não encontrada");
                txbProduto.Text = "";
                txbProduto.Focus();
                return;
            }
            // A new sale header with status A is created only when both the grid and the sale code
            // are empty; client 1 is used when no client code was entered. insereVendaC returns 0
            // when it could not insert.
            if (dgvProdutoaa.RowCount == 0 && txbVenda.Text == "")
            {
                string codcli = "1";
                if (txbCodClienteInicioVendas.Text != "") codcli = txbCodClienteInicioVendas.Text;
                string codvenda = this.vendas.insereVendaC(codcli, txbNomeClienteInivioVendas.Text, "DIN", "0", "0", "0", parametros.CodEmpresa.ToString(), parametros.usuario, "", "0", "", "A", txbTerminal.Text, "", "");

                txbVenda.Text = codvenda;
                if (codvenda == "0")
                {
                    MessageBox.Show("Não foi possível inserir o pedido, verifique com o suporte!");
                    return;
                }
            }
            // Each comanda item is saved first and only then shown in the grid, so the grid lists
            // only stored lines; if a save fails the loop stops, and lines already stored stay in
            // the sale.
            while (leiturabancomandaid.Read())
            {

                quantidade = decimal.Parse(leiturabancomandaid["Quantidade"].ToString());
                valorvenda = decimal.Parse(leiturabancomandaid["PrecoTotal"].ToString());
                decimal precocusto = decimal.Parse(leiturabancomandaid["PrecoCusto"].ToString());
                decimal precovenda = decimal.Parse(leiturabancomandaid["PrecoVenda"].ToString());

                bool insereVendaD = vendas.insereVendaD(txbVenda.Text, leiturabancomandaid["CodProduto"].ToString(), leiturabancomandaid["NomeProduto"].ToString(), quantidade.ToString("N3"), precovenda.ToString("N2"), leiturabancomandaid["Unidade"].ToString(), iten.ToString(), parametros.CodEmpresa.ToString(), valorvenda.ToString("N2"), precocusto.ToString("N2"), "0", novocodigocomanda.ToString(), "");
                if (!insereVendaD)
                {
                    MessageBox.Show("Não foi possível inserir o item, verifique com o suporte!");
                    return;
                }

                // The promotion flag comes from the comanda item and the discount column starts at
                // 0; the barcode, unnamed and bonus columns are left empty.
                this.dgvProdutoaa.Rows.Add(iten, Convert.ToInt32(leiturabancomandaid["CodProduto"]), leiturabancomandaid["NomeProduto"].ToString(), leiturabancomandaid["Unidade"].ToString(), precovenda.ToString("N2"),
                    quantidade.ToString("N3"), valorvenda.ToString("N2"), precocusto.ToString("N2"), leiturabancomandaid["Promocao"].ToString(), novocodigocomanda, "", "", "", "0");

                dgvProdutoaa.ClearSelection();
                atualizaTotais();

                itenrodape++;
                lblQuantidade.Text = Convert.ToString(this.itenrodape);

                // iten advances per stored line so the next product continues the numbering.
                iten++;
                parametros.precovenda = 0;

                dgvProdutoaa.FirstDisplayedScrollingRowIndex = this.dgvProdutoaa.RowCount - 1;

            }
            this.conn.desconectar();
            txbProduto.Text = "";
            txbProduto.Focus();
            // The quantity box returns to the default of one, written with three decimals and a
            // comma separator.
            txbQuantidade.Text = "1,000";
            
        }
        
        
        /// <summary>
        /// Key value 27 is Escape. With a sale in progress and held sales enabled (pdVendaEspera =
        /// S), Escape only clears the screen; otherwise it asks before closing the PDV. Enter is
        /// turned into Tab, or Shift+Tab when Shift is held, to move between fields.
        /// </summary>
        private void PDV_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                if (txbVenda.Text != "")
                {
                    if (pdVendaEspera == "S")
                    {
                        LimpaTela();
                        return;
                    }
                }
                if (MessageBox.Show("Deseja realmente sair do PDV?", "PDV", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    this.Close();
                }
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // SendKeys sends a new keystroke; the original Enter event is not marked handled
                // here.
                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        /// <summary>
        /// Enter in the product grid is marked handled so it produces no key press there.
        /// </summary>
        private void dgvProduto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }

        }
        private void menuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        /// <summary>
        /// Opens the sales search in pdv mode with the company, user, emitesat and printer.
        /// </summary>
        private void consultarVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscaVendas buscaVendas = new BuscaVendas("pdv", parametros.CodEmpresa, parametros.empresa, parametros.usuario, emitesat, posPrinter);
            buscaVendas.ShowDialog();
        }
        private void cancelaVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cancelaVenda();
        }

        /// <summary>
        /// Closes the cash drawer session after a user and password prompt; the prompt fills
        /// parametros.permissaousuario and permissaosenha, which are cleared first so a cancelled
        /// prompt leaves both empty and returns. The user needs the FECHAR_CAIXA permission; the
        /// CaixaCego form is used when pdUtilizaCaixaCego is S, the Caixa form otherwise.
        /// </summary>
        private void fecharCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuarioSenha = new UsuarioSenha("Fechar Caixa");
            usuarioSenha.ShowDialog();
            string usu = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            // Only both being empty counts as cancelled; a user with an empty password still goes
            // on to the permission check.
            if (usu == "" && senha == "")
                return;
            // insereCampoTabela is called for the permFecharCaixa column of the Usuario table; if
            // it returns false the permission check is skipped and a message is shown.
            if(campo.insereCampoTabela("permFecharCaixa", "Usuario", "varchar(1)", "N") == false)
            {
                MessageBox.Show("Campo permFecharCaixa não encontrado, verifique com o suporte");
            }
            else
            {
                Classes.buscaPermissaoUsuario buscaPermFecharCaixa = new Classes.buscaPermissaoUsuario();
                // permissaoUsuario answers N when the user is unknown or lacks the permission; any
                // other answer allows closing.
                if (buscaPermFecharCaixa.permissaoUsuario("permFecharCaixa","PERMISSAO", "FECHAR_CAIXA", usu, senha, "VENDAS", "PERMITE FECHAR O CAIXA") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if(pdUtilizaCaixaCego == "S")
                    {
                        CaixaCego caixaCego = new CaixaCego(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                        caixaCego.ShowDialog();
                    }
                    else
                    {
                        Caixa caixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                        caixa.ShowDialog();
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Adds money to the drawer after the same user and password prompt, requiring the
        /// ABRIR_CAIXA permission; the cash drawer is opened through acbr only when the dialog
        /// reports acrescentouCaixa and impressaocentralizador is S.
        /// </summary>
        private void acréscimoNoCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuarioSenha = new UsuarioSenha("Acréscimo no Caixa");
            usuarioSenha.ShowDialog();
            string usu = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usu == "" && senha == "")
                return;
            Classes.buscaPermissaoUsuario buscaPermAbrirFecharCaixa = new Classes.buscaPermissaoUsuario();
            if (buscaPermAbrirFecharCaixa.permissaoUsuario("PermAbrirFecharCaixa","PERMISSAO", "ABRIR_CAIXA", usu, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                AcrescimoCaixa acrescimoCaixa = new AcrescimoCaixa(usu, parametros.CodEmpresa, posPrinter);
                acrescimoCaixa.ShowDialog();
                if (acrescimoCaixa.acrescentouCaixa)
                {
                    if(impressaocentralizador == "S")
                    {
                        acbr.abrirGavetaPDV(posPrinter);
                    }
                }
            }
        }

        /// <summary>
        /// Takes money out of the drawer with the same prompt and ABRIR_CAIXA permission as the
        /// addition; the drawer opens only when the RetiradaCaixa dialog reports retirou and
        /// impressaocentralizador is S.
        /// </summary>
        private void retiradaDoCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuarioSenha = new UsuarioSenha("Retirada do Caixa");
            usuarioSenha.ShowDialog();
            string usu = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usu == "" && senha == "")
                return;
            Classes.buscaPermissaoUsuario buscaPermAbrirFecharCaixa = new Classes.buscaPermissaoUsuario();
            if (buscaPermAbrirFecharCaixa.permissaoUsuario("PermAbrirFecharCaixa","PERMISSAO", "ABRIR_CAIXA", usu, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                RetiradaCaixa acrescimoCaixa = new RetiradaCaixa(usu, parametros.CodEmpresa, posPrinter);
                acrescimoCaixa.ShowDialog();
                if (acrescimoCaixa.retirou)
                {
                    if (impressaocentralizador == "S")
                    {
                        acbr.abrirGavetaPDV(posPrinter);
                    }
                }
            }
        }
        /// <summary>
        /// Resets the form for a new sale: clears payments, panels, client, discount, integration
        /// and delivery fields, empties the grid, and sets iten to 1 and itenrodape to 0, the
        /// values verificaVendaPendente and geraprodutoscomanda continue from.
        /// </summary>
        private void LimpaTela()
        {
            listaPagamento.Clear();
            panelProcessando.Visible = false;
            btnIntegracao.Visible = false;
            panelImagemProduto.Visible = false;
            txbAcrescimo.Text = "0,00";
            codigoVendedor = 0;
            codigoVendasIntegracaoC = "";
            txbNumeroAFV.Visible = false;
            lblAFV.Visible = false;
            txbNumeroAFV.Text = "";

            txbAcrescimo.Visible = false;
            panelAcrescimo.Visible = false;
            txbProduto.Enabled = true;
            panelConsultaPreco.Visible = false;
            descontoCashBack = "";
            picPIX.Visible = false;
            // The price label text comes from the DescricaoPrecoVista parameter and its colors go
            // back to white on navy.
            txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
            txbPrecoPraticado.BackColor = Color.Navy;
            txbPrecoPraticado.ForeColor = Color.White;
            sat = 1;
            lblDelivery.Visible = false;
            indicadorDelivery = 1;
            dgvProdutoaa.Rows.Clear();
            txbProduto.Text = "";
            nfce = 1;
            txbValorTotalVenda.Text = "0,00";
            lblQuantidade.Text = "0";
            txbVenda.Text = "";
            txbProduto.Focus();
            iten = 1;
            itenrodape = 0;
            lblSubTotal.Text = "0,00";
            parametros.descontopdv = 0;
            lblDesconto.Text = "0,00";
            desconto = 0;
            parametros.cpfnanota = "";
            txbCodClienteInicioVendas.Text = "";
            txbNomeClienteInivioVendas.Text = "";
            // Totals are recomputed after the grid is cleared so the footer matches the empty
            // sale.
            atualizaTotais();
            // When pedirclientepdv is S, focus goes to the client name box instead of the product
            // box focused above.
            if (pedirclientepdv == "S")
            {
                txbNomeClienteInivioVendas.Enabled = true;
                txbNomeClienteInivioVendas.Focus();
            }

            lblSAT.Text = "";
            // NFCE overrides the SAT label when both are required, since it is set last; the
            // contingency box is shown only in the NFCE case.
            if(obrigatorio_sat == "S")
                lblSAT.Text = "SAT";
            if (obrigatorioNFCE == "S")
            {
                chkContigencia.Visible = true;
                lblSAT.Text = "NFCE";
            }

            // The held-sales button is refreshed so it reflects the current count of this
            // terminal's open sales.
            if(pdVendaEspera == "S")
                buscaVendaEspera();

            // Re-enables the sale discount menu item for the new sale.
            descontoNaVendaToolStripMenuItem.Enabled = true;
        }
    }
}
