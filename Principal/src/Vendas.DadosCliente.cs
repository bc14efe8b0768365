/*
 * Handles the sale screen's receipt printing, customer history panels, card lookup, price
 * recalculation and item import. The receipt can go out as a graphic receipt form, a sized coupon
 * or ACBr output, a PDF, or a fixed-width "RAZÃO" page, depending on what the ImpressaoVendas
 * dialog leaves in parametros.impressaovenda. Every query uses the shared conn object and calls
 * desconectar before building its command, then conectar. Dialogs hand their results back through
 * static parametros fields that the caller resets before opening them. Importing a consignment or
 * quote first clears the screen, then fills the customer fields and history panels, adds the items
 * to dgvProduto and finally calls atualizaTotais.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Text;
using Principal.Classes;
using Microsoft.Win32;
using System.ServiceProcess;
using RestSharp;
using Newtonsoft.Json;
using Principal.Classes.DF;
using Principal.Relatorios;
using ACBrLib.PosPrinter;

namespace Principal
{
    public partial class Vendas : Form
    {
        //Metodo para impressao de cupom fiscal
        private void impressaocrediario(string desconto, string pedido, string datapedido)
        {
            // "CUPOM" is set before the dialog opens, and the mode is read back only after it
            // closes. If the dialog leaves the value unchanged, the coupon path runs.
            parametros.impressaovenda = "CUPOM";
            //abre janela para confirmar se vai querer imprimir
            ImpressaoVendas pImp = new ImpressaoVendas(false);
            // The dialog is modal. The copies, whats and pdf values read later come from this same
            // pImp instance.
            pImp.ShowDialog();
            //verifica se a impressão é a grafica
            impressao = parametros.impressaovenda.ToString();
            if (impressao == "GRÁFICA")
            {
                // When the sale date box is empty, today's short date is used instead.
                var data = "";
                if (txbDataVenda.Text == "")
                    data = DateTime.Now.ToShortDateString();
                else
                    data = txbDataVenda.Text;

                // The items table is built from the product grid. It throws if any of the seven
                // cells it reads is null.
                DataTable produtos = GerarDadosRelatorio();

                // Arguments are positional, so their order must match frmComprovanteVenda's
                // constructor. The payment text "DINHEIRO" and state "SP" are fixed, and the sale
                // date appears in two positions. The using block disposes the form once its modal
                // window closes.
                using (frmComprovanteVenda frm = new frmComprovanteVenda(
                pedido,
                txbFornecedor.Text,
                "DINHEIRO",
                txbNomeVendedor.Text,
                txbTerminal.Text,
                data,
                produtos,
                txbValorTotalVenda.Text,
                fantasiaemitente,
                desconto,
                enderecoemitente,
                cidadeemitente,
                bairroemitente,
                "SP",
                telefoneemitente,
                datapedido,
                endereco_cliente,
                bairro_cliente,
                cidade_cliente,
                celular_cliente,
                data,
                DateTime.Now.ToShortDateString(),
                parametros.CodEmpresa.ToString(),
                parametros.observacaovenda,
                false))
                {
                    frm.ShowDialog();
                }
            }
            if (impressao == "CUPOM")
            {
                //Cira objeto de impressão para definir algumas configurações
                System.Drawing.Printing.PrintDocument myPrintDocument = new System.Drawing.Printing.PrintDocument();
                //Busca a impressora que esta no arquivo .ini

                string iniImpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                // Only the exact text "Sim" in VISUALIZA opens the preview. Any other value,
                // including an empty one, prints directly.
                string iniVisualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                //Busca a impressora que esta no arquivo .ini
                myPrintDocument.PrinterSettings.PrinterName = iniImpressora;

                //Coloca o nome do documento de impressão para Cupom
                myPrintDocument.DocumentName = "Cupom";
                // The coupon height grows 20 units per product or installment line on top of a 490
                // base. For example, 5 products plus 3 installments give 8, so the page is 285 by
                // 650 hundredths of an inch. A count of 0 or above 1000 keeps the printer's
                // default paper size.
                int tamanho = dgvProduto.Rows.Count + dgvParcelas.Rows.Count;
                //Verifica se existe registros a imprimir, se existir coloca o tamanho da bobina dinâmica
                if (tamanho > 0 && tamanho <= 1000)
                {
                    myPrintDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 490 + tamanho * 20);
                }
                //Chama o metodo de impressão no evento printpage.
                if (impressaocentralizador == "S")
                {
                    // In centralizer mode the PrintDocument configured above is never printed.
                    // Each copy goes through ImpressaoACBR instead.
                    int copias = pImp.copias;
                    for (int i = 0; i < copias; i++)
                    {
                        // A new ImpressaoACBR is created for each copy. It receives the sale code,
                        // posPrinter and the dialog's whats and pdf choices. Any result other than
                        // "OK" is shown to the user, and the loop still goes on to the next copy.
                        ImpressaoACBR imp = new ImpressaoACBR();
                        string msg = imp.impressaoACBR(pedido, posPrinter, pImp.whats, pImp.pdf);
                        if (msg != "OK")
                        {
                            MessageBox.Show(msg);
                        }
                    }

                }
                else
                {
                    // The handler must be attached before the preview or Print call, because both
                    // raise PrintPage to draw the coupon.
                    myPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ImpressaoCrediario_PrintPage);

                    //Verifica se a impressão vai ser sem visualizar
                    if (iniVisualiza == "Sim")
                    {
                        //Coloca o documento na previa de impressão.
                        previaImpressao.Document = myPrintDocument;
                        //Define o tamanho da tela
                        previaImpressao.WindowState = FormWindowState.Maximized;
                        //Abre a previa de impressão
                        previaImpressao.ShowDialog();
                    }
                    else
                    {
                        //Imprime o documento sem parar nas configurações e outros.
                        myPrintDocument.Print();

                    }
                }
            }
            // This mode only generates a PDF from the sale code. No printer or preview is
            // involved.
            if (impressao == "GRÁFICA_PDF")
            {
                ImpressaoACBR imp = new ImpressaoACBR();
                imp.GerarPDFImpressaoVenda(pedido);
            }

            if(impressao == "RAZÃO")
            {
                //Cira objeto de impressão para definir algumas configurações
                System.Drawing.Printing.PrintDocument myPrintDocument = new System.Drawing.Printing.PrintDocument();

                // This mode uses the fixed printer name "EPSON" rather than the ini setting.
                string iniImpressora = "EPSON";

                myPrintDocument.PrinterSettings.PrinterName = iniImpressora;

                //Coloca o nome do documento de impressão para Cupom
                myPrintDocument.DocumentName = "Cupom";
                int tamanho = dgvProduto.Rows.Count + dgvParcelas.Rows.Count;
                //Verifica se existe registros a imprimir, se existir coloca o tamanho da bobina dinâmica
                if (tamanho > 0 && tamanho <= 1000)
                {
                    // Here the line count only decides whether to apply a fixed 1300 by 490 page.
                    // The size does not grow with the number of lines.
                    myPrintDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 1300, 490);
                }
                // This page always prints immediately, whatever VISUALIZA holds.
                myPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(impressaoRazao);
                //Imprime o documento sem parar nas configurações e outros.
                myPrintDocument.Print();
            }
        }
        /// <summary>
        /// BuscaVendas runs every time focus leaves the code box, even if the text did not change.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            BuscaVendas();
        }
        private void txbCodVendedor_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void txbCodVendedor_Leave(object sender, EventArgs e)
        {

        }

        //Monta a tabela com os itens da venda para o relatório.
        DataTable GerarDadosRelatorio()
        {
            // All columns are untyped strings because the grid values are copied as
            // already-formatted text.
            DataTable tabela = new DataTable();
            tabela.Columns.Add("item");
            tabela.Columns.Add("codigo");
            tabela.Columns.Add("produto");
            tabela.Columns.Add("unidade");
            tabela.Columns.Add("precounitario");
            tabela.Columns.Add("quantidade");
            tabela.Columns.Add("valortotal");
            foreach (DataGridViewRow item in dgvProduto.Rows)
            {
                // The grid column names read here must match the names defined for dgvProduto. A
                // row with any of these cells null throws NullReferenceException from ToString.
                tabela.Rows.Add(item.Cells["Itenn"].Value.ToString(), item.Cells["CodProd"].Value.ToString(), item.Cells["Produto"].Value.ToString(), item.Cells["Un"].Value.ToString(), item.Cells["PrecoUnit"].Value.ToString(), item.Cells["Qtd"].Value.ToString(), item.Cells["PrecoTotal"].Value.ToString());
            }
            return tabela;
        }
        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Only the history panels are cleared here. The customer code and name boxes are left as
        /// they are.
        /// </summary>
        private void limpaInformacoesCliente()
        {
            dgvReceberAtrasado.Rows.Clear();
            dgvCondicional.Rows.Clear();
            txbDataPagamentoUltimaCompra.Text = "";
            txbDataUltimaCompra.Text = "";
            txbValorUltimaCompra.Text = "";
            txbQuantidadeComprasEfetuadas.Text = "";
            txbCodigoUltimaVenda.Text = "";
        }
        private void buscaCondicional(int codigoCliente)
        {
            // DataSource is set to null first, because a bound grid's rows cannot be cleared with
            // Rows.Clear.
            dgvCondicional.DataSource = null;
            dgvCondicional.Rows.Clear();
            dgvCondicional.Refresh();
            conn.desconectar();
            // Only consignments with status ABERTO are listed. Style 103 formats the date as
            // dd/mm/yyyy, and a null total becomes 0.
            string pesquisacond = "select Codigo, convert(varchar, DataMovimento, 103) as DataMovimento, isnull(TotalCondicional,0) as TotalCondicional from condicionalc where CodCliente = '" + codigoCliente + "' and Status = 'ABERTO'";
            SqlCommand cmd = new SqlCommand(pesquisacond, conn.conectar());
            conn.conectar();
            SqlDataReader read = cmd.ExecuteReader();
            // When there are no rows, nothing is added and the connection is left for the next
            // query's leading desconectar call.
            if (!read.HasRows)
            {
            }
            else
            {
                while (read.Read())
                {
                    // The total is parsed with the current culture and shown with two decimals.
                    // For example, 1234.5 becomes "1.234,50" under a Brazilian culture.
                    decimal valocondicional = decimal.Parse(read["TotalCondicional"].ToString());
                    dgvCondicional.Rows.Add(read["Codigo"].ToString(), read["DataMovimento"].ToString(), valocondicional.ToString("N2"));
                    dgvCondicional.ClearSelection();
                }
                conn.desconectar();
            }
        }
        private void buscaDadosUltimaCompra(int codigoCliente)
        {
            conn.desconectar();
            // The query picks the customer's sale with the latest DataHora. The inner join means a
            // sale without ContaReceber rows returns nothing, and a sale with several receivables
            // returns one row each. An unpaid receivable gives the text "0" as its payment date.
            string pesquisacont = "select c.Codigo, convert(varchar, c.DataMovimento, 103) as DataMovimento, isnull(TotalVenda,0) as TotalVenda, isnull(convert(varchar, r.DataPagamento, 103),0) as DataPagamento from VendaC as c inner join ContaReceber as r on r.CodVendaC = c.codigo where c.CodCliente = '" + codigoCliente + "' and DataHora = (select max(DataHora) from VendaC where CodCliente = '" + codigoCliente + "') ";
            SqlCommand cmd = new SqlCommand(pesquisacont, conn.conectar());
            conn.conectar();
            SqlDataReader read = cmd.ExecuteReader();
            if (!read.HasRows)
            {

            }
            else
            {
                // With several rows, each one overwrites the boxes, so the last row read is the
                // one shown.
                while (read.Read())
                {
                    decimal totalUltimaCompra = decimal.Parse(read["TotalVenda"].ToString());
                    txbCodigoUltimaVenda.Text = read["Codigo"].ToString();
                    txbDataUltimaCompra.Text = read["DataMovimento"].ToString();
                    txbValorUltimaCompra.Text = totalUltimaCompra.ToString("N2");
                    txbDataPagamentoUltimaCompra.Text = read["DataPagamento"].ToString();
                }
                conn.desconectar();
            }
        }
        private void buscaQuantidadeCompras(int codigoCliente)
        {
            conn.desconectar();
            // COUNT always returns one row, so a customer with no sales shows 0.
            string pesquisacont = "select isnull(count(Codigo),0) as Codigo from VendaC where CodCliente = '" + codigoCliente + "'";
            SqlCommand cmd = new SqlCommand(pesquisacont, conn.conectar());
            conn.conectar();
            SqlDataReader read = cmd.ExecuteReader();
            if (!read.HasRows)
            {
            }
            else
            {
                while (read.Read())
                {
                    txbQuantidadeComprasEfetuadas.Text = read["Codigo"].ToString();
                }
                conn.desconectar();
            }
        }
        private void buscaReceberAtrasado(int codigoCliente)
        {
            dgvReceberAtrasado.DataSource = null;
            dgvReceberAtrasado.Rows.Clear();
            dgvReceberAtrasado.Refresh();
            conn.desconectar();
            // Lists receivables with no payment date and no paid value, due earlier than this same
            // time yesterday, oldest first. For example, an item due at midnight yesterday is
            // listed once the current time is past midnight today.
            string pesquisacond = "select Codigo, isnull(Valor,0) as Valor, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where CodCliente = '" + codigoCliente + "' and DataPagamento is null and ValorPago is null and DataVencimento < GETDATE() - 1 order by ContaReceber.DataVencimento ";
            SqlCommand cmd = new SqlCommand(pesquisacond, conn.conectar());
            conn.conectar();
            SqlDataReader read = cmd.ExecuteReader();
            if (!read.HasRows)
            {
            }
            else
            {
                while (read.Read())
                {

                    // Null values already came back as 0 from the query, so the parse sees a
                    // number. It is shown with two decimals.
                    decimal valorReceber = decimal.Parse(read["Valor"].ToString());
                    dgvReceberAtrasado.Rows.Add(read["Codigo"].ToString(), valorReceber.ToString("N2"), read["DataVencimento"].ToString());
                    dgvReceberAtrasado.ClearSelection();
                }
                conn.desconectar();
            }
        }
        private void txbNomeVendedor_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void txbNomeVendedor_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Checks in order that a product is set, then that a quantity is typed and positive, and
        /// only then computes the total. A quantity that is not a number makes Decimal.Parse throw,
        /// and nothing here catches it. For example, 3 times 2,50 gives 7,50.
        /// </summary>
        void Quantidade()
        {
            //Verifica se o campo produto esta vazio caso for aprece uma mensagem e volta o focus.
            if (txbCodProduto.Text == "")
            {
                // After each warning focus returns to the field that failed, and the total is left
                // unchanged.
                MessageBox.Show("Produto não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                txbBuscaProduto.Focus();
            }
            //Verifica se o campo quantidade esta vazio caso for aprece uma mensagem e volta o focus.
            else if (txbQuantidade.Text == "")
            {
                MessageBox.Show("Quantidade não pode ficar vazia", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                txbQuantidade.Focus();
            }
            //Verifica se o campo quantidade esta digitado 0 caso for aprece uma mensagem e volta o focus.
            else if (Decimal.Parse(txbQuantidade.Text) <= 0)
            {
                MessageBox.Show("Quantidade não pode ser zero", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                txbQuantidade.Focus();
            }
            else
            {
                //Multiplica os valors preco e jogar o total no textbox do produto total.
                Decimal valor1 = Decimal.Parse(txbQuantidade.Text);
                Decimal valor2 = Decimal.Parse(txbPrecoVenda.Text);
                decimal total = valor1 * valor2;
                txbPrecoVendaTotal.Text = total.ToString("N2");
            }
        }
        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            // The total is recalculated with two decimals each time focus leaves the quantity box.
            Quantidade();
        }
        private void txbNomeCartao_KeyDown(object sender, KeyEventArgs e)
        {
            //Se apertar Return(enter) faz a busca
            if (e.KeyCode == Keys.Return)
            {
                // The outer try also covers the name search branch, so its errors end in the
                // "Erro" message.
                try
                {
                    //Verifica se tem algum registro
                    if (txbNomeCartao.Text == "")
                    {
                        // Clearing the name resets every card field and disables btnCRC before
                        // returning.
                        txbCodCartao.Text = "";
                        txbNomeCartao.Focus();
                        txbNomeCartao.Text = "";
                        txbVencimentoCartao.Text = "";
                        lblTipo.Text = ".";
                        btnCRC.Enabled = false;
                        return;
                    }
                    // A name that starts with a digit is looked up as a card code, and any other
                    // text as a name search. For example, "12abc" goes to the code lookup.
                    if ((char.IsDigit(txbNomeCartao.Text[0])))
                    {
                        try
                        {
                            conn.desconectar();
                            string bCodCartao = "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Codigo = @codigo and TipoCliente = 'CARTAO'";
                            SqlCommand cmdCodCartao = new SqlCommand(bCodCartao, conn.conectar());
                            cmdCodCartao.Parameters.AddWithValue("@codigo", txbNomeCartao.Text);
                            conn.conectar();
                            using (var readCodCartao = cmdCodCartao.ExecuteReader())
                            {
                                // The Read result is not checked. When no card matches, reading
                                // the columns throws, and the catch below clears the fields and
                                // shows the message.
                                readCodCartao.Read();
                                txbCodCartao.Text = readCodCartao[0].ToString();
                                txbNomeCartao.Text = readCodCartao[1].ToString();
                                txbVencCartaoPadrao.Text = readCodCartao[3].ToString();
                                // A TipoCartao of "C" shows Crédito, and any other value shows
                                // Débito.
                                if (readCodCartao[2].ToString() == "C")
                                {
                                    lblTipo.Text = "Crédito";
                                }
                                else
                                {
                                    lblTipo.Text = "Débito";
                                }
                                // The due date is today plus the card's Dias value. For example,
                                // 30 gives the date 30 days ahead in dd/MM/yyyy. A Dias value that
                                // is not a number throws in Convert.ToInt32.
                                DateTime dataatual = System.DateTime.Now;
                                dataatual = dataatual.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));
                                txbVencimentoCartao.Text = dataatual.ToString("dd/MM/yyyy");
                            }
                        }

                        catch (Exception ex)
                        {
                            txbNomeCartao.Focus();
                            txbCodCartao.Text = "";
                            txbNomeCartao.Text = "";
                            txbVencimentoCartao.Text = "";
                            lblTipo.Text = ".";
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                    }
                    else
                    {
                        // Both ends of the pattern are wildcards, so "visa" matches any name
                        // containing it. Case sensitivity follows the column collation.
                        string bCodCartao = "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Nome LIKE @nome and TipoCliente = 'CARTAO'";
                        SqlCommand cmdCodCartao = new SqlCommand(bCodCartao, conn.conectar());
                        cmdCodCartao.Parameters.AddWithValue("@nome", "%" + txbNomeCartao.Text + "%");
                        conn.conectar();
                        SqlDataReader readCodCartao = cmdCodCartao.ExecuteReader();
                        if (!readCodCartao.HasRows)
                        {
                            // No match clears the code and name, shows a message and leaves btnCRC
                            // unchanged because of the early return.
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            txbCodCartao.Text = "";
                            txbNomeCartao.Text = "";
                            conn.desconectar();
                            return;
                        }
                        else
                        {
                            if (readCodCartao.FieldCount != 1)
                            {
                                conn.desconectar();
                                // The search dialog gets the typed text and lets the user pick a
                                // card. The choice comes back through its public fields.
                                PesquisaCartao pesquisaCartao = new PesquisaCartao(txbNomeCartao.Text);
                                pesquisaCartao.ShowDialog();
                                // When the search dialog closes without a choice, codigoCart stays
                                // null and the card code is cleared.
                                if (pesquisaCartao.codigoCart != null)
                                {
                                    txbNomeCartao.Text = pesquisaCartao.descricaoCart;
                                    txbCodCartao.Text = pesquisaCartao.codigoCart;
                                    txbVencCartaoPadrao.Text = pesquisaCartao.vencimentopadraocartaoCart;
                                    // Here the type label takes the dialog's text as returned,
                                    // without the "C" to Crédito mapping used elsewhere.
                                    lblTipo.Text = pesquisaCartao.tipocartaoCart;
                                    DateTime dataatual = System.DateTime.Now;
                                    dataatual = dataatual.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));
                                    txbVencimentoCartao.Text = dataatual.ToString("dd/MM/yyyy");
                                    // A Tab keystroke moves focus to the next control, or to the
                                    // previous one when Shift was held with Enter.
                                    SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                }
                                else
                                    txbCodCartao.Text = "";

                            }
                            else
                            {
                                txbNomeCartao.Text = readCodCartao[1].ToString();
                                txbCodCartao.Text = System.Convert.ToString(readCodCartao[0]);
                                txbVencCartaoPadrao.Text = readCodCartao[3].ToString();
                                if (readCodCartao[2].ToString() == "C")
                                {
                                    lblTipo.Text = "Crédito";
                                }
                                else
                                {
                                    lblTipo.Text = "Débito";
                                }
                                DateTime dataatual = System.DateTime.Now;
                                dataatual = dataatual.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));
                                txbVencimentoCartao.Text = dataatual.ToString("dd/MM/yyyy");
                            }
                        }
                    }
                    //Se preencher o campo nome do cartão habilita a aba de vnc atualizar para alterar a data de vencimento .
                    if (txbNomeCartao.Text == "")
                    {
                        // btnCRC is enabled only when a card name is filled in.
                        btnCRC.Enabled = false;
                    }
                    else
                    {
                        btnCRC.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void BuscaCodigoVenda()
        {
            conn.desconectar();
            // This takes the highest sale code written by this terminal, the sale just inserted.
            string codv = "select isnull(max(codigo),0) as Codigo from vendac where Terminal = @Terminal";
            SqlCommand cmdCodv = new SqlCommand(codv, conn.conectar());
            cmdCodv.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader readCodv = cmdCodv.ExecuteReader();
            if (readCodv.HasRows)
            {
                while (readCodv.Read())
                {
                    // The code is stored both in txbVenda and in the codigovenda field used
                    // elsewhere in the form.
                    txbVenda.Text = System.Convert.ToString(readCodv["Codigo"]);
                    codigovenda = System.Convert.ToInt32(readCodv["Codigo"]);
                }
            }
            conn.desconectar();
        }
        void excluirVenda()
        {
            // Nothing is deleted here. The user is only sent to the sales search screen.
            MessageBox.Show("Utilize o busca vendas para excluir!");
        }
        private void txbPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoUnitario();
            }
        }
        private void calculaPrecoUnitario()
        {
            try
            {
                // Multiplies quantity by unit price and shows the total with four decimals, unlike
                // Quantidade's two. For example, 2 times 1,2345 gives 2,4690. Any parse failure
                // shows "Sem produto".
                Decimal valor1 = Decimal.Parse(txbQuantidade.Text);
                Decimal valor2 = Decimal.Parse(txbPrecoVenda.Text);
                decimal total = valor1 * valor2;
                txbPrecoVendaTotal.Text = total.ToString("N4");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }
        private void calculaPrecoTotal()
        {
            try
            {
                Decimal valor1 = Decimal.Parse(txbQuantidade.Text);
                Decimal valorTotal = Decimal.Parse(txbPrecoVendaTotal.Text);

                // The unit price is derived back from the total. For example, a total of 10 and a
                // quantity of 3 give 3,3333. A quantity of 0 throws DivideByZeroException, which
                // lands in the "Sem produto" catch.
                decimal total = valorTotal / valor1;
                txbPrecoVenda.Text = total.ToString("N4");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }
        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            // Leaving the unit price recalculates the total, and leaving the total recalculates
            // the unit price. Whichever box the user edits last decides the other.
            calculaPrecoUnitario();
        }
        //Gera uma condicao e mostra na tela
        private void btnCriarCondicional_Click(object sender, EventArgs e)
        {
            //verifica se o form ja esta aberto
            if (Application.OpenForms.OfType<Condicional>().Count() > 0)
            {
                //Traz para frente para não precisar criar outro .
                Application.OpenForms["Condicional"].BringToFront();

            }
            else
            {
                //Mostra o form
                Condicional condicional = new Condicional(posPrinter);
                // The window is non-modal, so the sale screen stays usable while it is open.
                condicional.Show();
            }
        }
        //Gera Orção e mostra na tela
        private void btnCriarOrçamento_Click(object sender, EventArgs e)
        {

            //mostra o form
            Orcamento orcamento = new Orcamento(posPrinter);
            // Each click opens a new non-modal Orcamento, with no check for one already open.
            orcamento.Show();
        }
        //Converte uma string xml em um stream UTF8.
        public static MemoryStream StringXmlToStreamUTF8(string strXml)
        {
            // GetBytes returns a new array sized by UTF-8 byte count, not character count. For
            // example, "ção" has 3 characters but 5 bytes. The stream is positioned at the start
            // for readers.
            byte[] myByteArray = new byte[strXml.Length];

            UTF8Encoding enc = new UTF8Encoding();
            myByteArray = enc.GetBytes(strXml);
            MemoryStream myMemoryStream = new MemoryStream(myByteArray);
            myMemoryStream.Seek(0, SeekOrigin.Begin);
            return myMemoryStream;
        }
        //Abre o form para importar condiciona
        private void importarCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The screen and customer panels are cleared before the dialog so the import fills an
            // empty grid. The code is reset to "" so an empty value after the dialog means nothing
            // was chosen.
            LimpaTela();
            limpaInformacoesCliente();

            parametros.codigocondicionalimportacao = "";
            ImportarCondicional pImportarCondicional = new ImportarCondicional();
            pImportarCondicional.ShowDialog();
            //verifica se o retorno não esta vazio preenche no cliente
            if (parametros.codigocondicionalimportacao != "")
            {
                // The dialog returns only through parametros. The customer and seller fields read
                // next are assumed to have been set by it.
                buscarCondicionalImportacao(parametros.codigocondicionalimportacao);
            }
        }
        //Busca a condicional para importar
        private void buscarCondicionalImportacao(string codigocondicional)
        {
            //preenche nos campos .
            txbCodFornecedor.Text = parametros.codclientecondicionalimportacao.ToString();
            // Customer and seller come from parametros. Int32.Parse of the customer code throws if
            // the text is not a number.
            txbFornecedor.Text = parametros.nomeclienteimportacaocondicional;
            txbCodVendedor.Text = parametros.codvendedorcondicionalimportacao.ToString();
            txbNomeVendedor.Text = parametros.nomevendedorimportacaocondicional;

            // Each history query resets the shared connection on its own, so they can run one
            // after another.
            buscaCondicional(Int32.Parse(txbCodFornecedor.Text));
            buscaReceberAtrasado(Int32.Parse(txbCodFornecedor.Text));
            buscaQuantidadeCompras(Int32.Parse(txbCodFornecedor.Text));
            buscaDadosUltimaCompra(Int32.Parse(txbCodFornecedor.Text));

            conn.desconectar();
            // The command starts with empty text so that AdicionarParametrosLista can add
            // parameters before the SQL string exists.
            SqlCommand cmd2 = new SqlCommand("", conn.conectar());
            // The code may list several consignments separated by commas. For example, "12,15"
            // becomes IN (@cod0, @cod1).
            string sql2 = "select CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, CodCondicionalC, PrecoCustoUnitario from CondicionalD where CodCondicionalC in (" + AdicionarParametrosLista(cmd2, codigocondicional, "cod") + ")";
            cmd2.CommandText = sql2;
            conn.conectar();
            SqlDataReader read = cmd2.ExecuteReader();
            // Item numbering restarts at 1 because the grid was cleared before the import.
            this.iten = 1;
            while (read.Read())
            {
                Decimal qtadrodapeI = Decimal.Parse(read["Quantidade"].ToString());
                Decimal ptotalrodapeI = Decimal.Parse(read["PrecoTotal"].ToString());
                Decimal pvendarodapeI = Decimal.Parse(read["PrecoVenda"].ToString());
                Decimal pcustorodapeI = Decimal.Parse(read["PrecoCustoUnitario"].ToString());
                // The ninth cell holds CodCondicionalC and the tenth holds 0. The import from
                // quotes does the reverse, which keeps each item's origin apart.
                dgvProduto.Rows.Add(this.iten, Convert.ToInt32(read["CodProduto"]), read["NomeProduto"].ToString(), read["Unidade"].ToString(), pvendarodapeI.ToString("N2"), qtadrodapeI.ToString("N2"), ptotalrodapeI.ToString("N2"), pcustorodapeI.ToString("N2"), read["CodCondicionalC"].ToString(), 0, null, 0);
                dgvProduto.ClearSelection();
                // qtdentrada and itenrodape are added onto their current values rather than reset
                // here.
                qtdentrada = qtdentrada + qtadrodapeI;
                itenrodape++;
                this.iten++;
            }
            conn.desconectar();
            // Footer totals are recomputed once, after all rows have been added.
            atualizaTotais();
            txbNomeProduto.Focus();
        }
        //Adiciona um parâmetro para cada código da lista separada por vírgula e devolve os nomes para o IN.
        private static string AdicionarParametrosLista(SqlCommand cmd, string lista, string prefixo)
        {
            var nomes = new System.Collections.Generic.List<string>();
            // Each comma-separated item gets its own parameter, with spaces and single quotes
            // trimmed. For example, "'12', '15'" gives @cod0 = "12" and @cod1 = "15". An empty
            // list yields one parameter holding an empty string, and duplicate codes just repeat
            // in the IN list.
            foreach (string item in lista.Split(','))
            {
                string nome = "@" + prefixo + nomes.Count;
                cmd.Parameters.AddWithValue(nome, item.Trim().Trim('\'').Trim());
                nomes.Add(nome);
            }
            return string.Join(", ", nomes);
        }
        //Cria a tela de orçamento
        private void criarOrçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the button, the menu item opens the quote form modally.
            Orcamento orcamento = new Orcamento(posPrinter);
            orcamento.ShowDialog();
        }
        //importar orcamento e abre o form
        private void importarOrçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LimpaTela();
            limpaInformacoesCliente();


            // The same parametros field used for consignments also carries the chosen quote codes.
            parametros.codigocondicionalimportacao = "";
            ImportarOrcamento pImportarOrcamento = new ImportarOrcamento();
            pImportarOrcamento.ShowDialog();
            if (parametros.codigocondicionalimportacao != "")
            {
                buscaOrcamentoImportacao(parametros.codigocondicionalimportacao);
            }
        }
        //busca o orcamento para importar .
        private void buscaOrcamentoImportacao(string codigocondicional)
        {
            txbCodFornecedor.Text = parametros.codclientecondicionalimportacao.ToString();
            txbFornecedor.Text = parametros.nomeclienteimportacaocondicional;
            txbCodVendedor.Text = parametros.codvendedorcondicionalimportacao.ToString();
            txbNomeVendedor.Text = parametros.nomevendedorimportacaocondicional;
            buscaCondicional(Int32.Parse(txbCodFornecedor.Text));
            buscaReceberAtrasado(Int32.Parse(txbCodFornecedor.Text));
            buscaQuantidadeCompras(Int32.Parse(txbCodFornecedor.Text));
            buscaDadosUltimaCompra(Int32.Parse(txbCodFornecedor.Text));
            conn.desconectar();
            SqlCommand cmd2 = new SqlCommand("", conn.conectar());
            // Same flow as the consignment import, but reading quote items, with codes bound
            // through numbered parameters.
            string sql2 = "select CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, CodOrcamentoC, PrecoCustoUnitario from orcamentod where codorcamentoc in (" + AdicionarParametrosLista(cmd2, codigocondicional, "cod") + ")";
            cmd2.CommandText = sql2;
            conn.conectar();
            SqlDataReader read = cmd2.ExecuteReader();
            this.iten = 1;
            while (read.Read())
            {
                Decimal qtadrodapeI = Decimal.Parse(read["Quantidade"].ToString());
                Decimal ptotalrodapeI = Decimal.Parse(read["PrecoTotal"].ToString());
                Decimal pvendarodapeI = Decimal.Parse(read["PrecoVenda"].ToString());
                Decimal pcustorodapeI = Decimal.Parse(read["PrecoCustoUnitario"].ToString());
                // The quote code goes in the tenth cell and 0 in the ninth, the opposite of the
                // consignment import.
                dgvProduto.Rows.Add(this.iten, Convert.ToInt32(read["CodProduto"]), read["NomeProduto"].ToString(), read["Unidade"].ToString(), pvendarodapeI.ToString("N2"), qtadrodapeI.ToString("N2"), ptotalrodapeI.ToString("N2"), pcustorodapeI.ToString("N2"), 0, read["CodOrcamentoC"].ToString(), null, 0);
                dgvProduto.ClearSelection();

                qtdentrada = qtdentrada + qtadrodapeI;
                itenrodape++;
                this.iten++;
            }
            conn.desconectar();
            atualizaTotais();
            txbNomeProduto.Focus();
        }
        //Abre o form para procurar as parcelas . 
        private void btnParcelasVenda_Click(object sender, EventArgs e)
        {
            //caso o campo esteja vazio mostra uma mensagem . 
            if (txbCodigo.Text == "")
            {
                // Installments can only be listed for a sale already loaded into the code box.
                MessageBox.Show("É necessário buscar a venda para verificar os pagamentos!");
                txbCodigo.Focus();
            }
            else
            {
                // The sale code reaches ParcelasVendas through parametros. Text that is not a
                // number makes Int32.Parse throw.
                parametros.codigovenda = Int32.Parse(txbCodigo.Text);
                //abre o form
                ParcelasVendas pParcelas = new ParcelasVendas();
                pParcelas.ShowDialog();
            }
        }

        private void radioPrecoVista_Click(object sender, EventArgs e)
        {
            // The items are repriced from the selected table, and focus goes back to the product
            // search.
            mudaValorTabela();
            txbBuscaProduto.Focus();
        }

        private void radioPrecoPrazo_Click(object sender, EventArgs e)
        {
            mudaValorTabela();
            txbBuscaProduto.Focus();
        }
        //Abre a tela de devolução de produtos.
        private void devoluçãoDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DevolucaoProdutos devolucao = new DevolucaoProdutos(parametros.CodEmpresa, posPrinter);
            devolucao.ShowDialog();
        }
        //Faz uma validação para saber se o código corresponde o digito verificador
        private bool validarEan13(string ean13)
        {
            // Any length other than 13 is rejected. A non-digit character makes Convert.ToByte
            // throw, and nothing here catches it.
            if (ean13.Length == 13)
            {
                //Pega os 12 primeiro digitos
                string codigo12DIGITOS = ean13.Substring(0, 12);
                //Pega o 13 digitos
                byte codigoDIGITO13 = Convert.ToByte(ean13.Substring(ean13.Length - 1));
                //cria as variáveis necessarias para executar as contas.
                byte pesoImpar;
                // The weighted sum is at most 6 times 9 plus 6 times 27, which is 216. That fits
                // in a short, and the rounded-up ten fits in a byte.
                short calcularPesoPar = 0;
                byte digitoVerificador;
                //Executa o caluculo 12 vezes
                for (Byte I = 0; I < 12; I++)
                {
                    //Verifica se é impar
                    if ((I + 1) % 2 != 0)
                        //Caso for multiplica por 1
                        pesoImpar = Convert.ToByte(codigo12DIGITOS.Substring(I, 1));
                    else
                        //Caso for par multiplica por 3
                        pesoImpar = Convert.ToByte(Convert.ToByte(codigo12DIGITOS.Substring(I, 1)) * 3);
                    //Conta a quantidade total e guarda nessa variavel.
                    calcularPesoPar += pesoImpar;
                }
                //1) soma dígitos pares
                //    2) somar dígitos impares * 3
                //    3) somar os valores calculados (passos 1 e 2)
                //    4) para encontrar a dezena acima, arredondando para cima o valor da soma até a dezena, 
                //       o método será o seguinte:
                //    4.1) Dividir o valor da somatória por 10, retornando apenas a parte inteira.
                //    4.2) Somar 1 na parte inteira.
                //    4.3) Multiplicar por 10.
                //    5) subtrair o valor arredondado pela soma dos dígitos. Ex. 49-39=10

                //caso resultar em 10 o digito verificador será 0 . 

                //Faz a validação dos 4 primeiros passos. 
                digitoVerificador = Convert.ToByte((Convert.ToInt16(calcularPesoPar / 10) + 1) * 10);
                //Faz o passo 5 , onde se der diferença de 10 , joga o total os 13 pode ser qualquer número entre 0 e 9.
                digitoVerificador = (byte)(digitoVerificador - calcularPesoPar == 10 ? 0 : digitoVerificador - calcularPesoPar);
                // Example 4006381333931: with weights 1 and 3 the first twelve digits sum to 89.
                // Rounding up gives 90, the difference is 1, and it matches the last digit. A sum
                // of 40 gives 50 minus 40, which is 10, so the check digit is 0.
                if (codigoDIGITO13 == digitoVerificador)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        //Abre o form de baixa do contas a receber. 
        private void btnBaixaReceber_Click(object sender, EventArgs e)
        {
            BaixaReceber baixaReceber = new BaixaReceber(parametros.CodEmpresa, posPrinter);
            // Opened non-modal, so several receivable windows can be open at once.
            baixaReceber.Show();
        }
        //Limpa a tela
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            // Only the sale screen is cleared. The customer history panels are left as they are.
            LimpaTela();
        }
        //Caso apertar enter no valor preco total chama o metodo de calculo de preco unitario.
        private void txbPrecoVendaTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the total box derives the unit price from the total and quantity.
                calculaPrecoTotal();
            }
        }

        private void txbPrecoVendaTotal_Leave(object sender, EventArgs e)
        {
            // Leaving the total box also derives the unit price, even if the total was not edited.
            calculaPrecoTotal();
        }
        //Cria uma nova tela de troca de produtos
        private void trocaDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The empty last argument is passed as is to the exchange form's constructor.
            Troca troca = new Troca(parametros.CodEmpresa, parametros.usuario,posPrinter,"");
            troca.ShowDialog();
        }
        //Caso clicar em alguma informação do produto mostra da osu para alterar .
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount > 0)
            {
                // Setting the button text to "Alterar" switches the insert button into edit mode.
                // The grid and product name are locked until the change is applied.
                btnInserir.Text = "Alterar";
                panelAlterandoItem.Visible = true;
                //preenche todos os campo para alterar.
                lblItem.Text = dgvProduto.SelectedRows[0].Cells[0].Value.ToString();
                lblProdutoAlterando.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbCodProduto.Text = dgvProduto.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProduto.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidade.Text = dgvProduto.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoVenda.Text = dgvProduto.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoVendaTotal.Text = dgvProduto.SelectedRows[0].Cells[6].Value.ToString();
                txbNomeProduto.Enabled = false;
                dgvProduto.Enabled = false;
                //joga o focus para a quantidade
                txbQuantidade.Focus();

            }
        }
        //caso remover algum item chama o metodo de atualizar totais.
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Totals are recomputed after any removal from the grid, so the footer stays in step
            // with the rows.
            atualizaTotais();
        }
        private void dgvCondicional_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
