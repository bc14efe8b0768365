/*
 * Records a sale's items, checks the terminal's open cash register, looks up card clients and
 * customer address data, builds installment schedules and draws two printed layouts for the sale
 * form, reading the form's controls and the item grid dgvProduto by fixed column index. Each query
 * calls conn.desconectar() and then builds its command on conn.conectar(). Values pass between
 * this form and the search and password dialogs through the shared parametros object: the caller
 * zeroes or blanks a field, shows the dialog modally and reads the field back afterwards. The
 * print handlers keep running vertical positions in fields (resultadoprodutos, resultadoparcelas),
 * so each later section is drawn below the variable-length item and payment lists.
 */
using ACBrLib.Core;
using ACBrLib.PosPrinter;
using Imprimir;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Principal.Classes;
using RestSharp;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using QRCoder;
using System.Text.Json;
using ACBrLib.NFe;
using System.IO.Ports;
using System.Management;
using System.Security.Policy;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Utils;
using System.Globalization;
using pix_payload_generator.net;
using ACBrLib.ETQ;
using static System.Net.Mime.MediaTypeNames;
using Unimake.Business.DFe;

namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Writes the sale's items in one transaction: all of them or, on any failure, none, and
        /// then it shows the error and returns false.
        /// </summary>
        public bool InsereVendaD(string desconto_formapagamento, int codigoVendaC)
        {
            // calcula o desconto nos itens
            // busca numeros

            decimal valorTotalVenda = decimal.Parse(txbValorTotalVenda.Text);
            // The sale total above and this discount are parsed with the current culture, unlike
            // the grid prices below, which are rewritten to use '.' first; text that does not
            // parse throws here, before the try, so no transaction is started and the exception
            // reaches the caller.
            decimal desconto = decimal.Parse(desconto_formapagamento);

            conn.desconectar();

            string insert = "insert into VendaD(CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, CodVendedor) " +
                "values (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal, @CodVendedor)";
            // All rows go into the same try and the same transaction. If one row fails, the rows
            // already inserted are rolled back and the rest are skipped.
            SqlTransaction transacao = null;
            try
            {
                // Every command created below passes transacao, because SqlClient requires a
                // command run on a connection with a pending local transaction to carry that
                // transaction.
                transacao = conn.conectar().BeginTransaction();

                // One insert per grid row, in grid order; cell 0 is stored as the item number
                // (Iten), cell 1 as the product code and cell 2 as its name.
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand cm = new SqlCommand(insert, conn.conectar(), transacao);

                    // Grid prices are text in a comma-decimal format: removing every '.'
                    // (thousands separator) and then turning ',' into '.' gives an invariant
                    // decimal string, e.g. "1.234,56" becomes "1234,56" and then "1234.56".
                    // Value.ToString() on an empty cell throws here, and the catch rolls back
                    // every row already inserted.
                    string precoTotal = dgvProduto.Rows[i].Cells[6].Value.ToString();//precototal
                    precoTotal = precoTotal.Replace(".", null);// precototal
                    precoTotal = precoTotal.Replace(',', '.');// precototal

                    // Convert.ToString returns an empty string for a null cell instead of
                    // throwing, so a missing unit price is passed on as an empty string.
                    string precoVenda = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);// venda
                    precoVenda = precoVenda.Replace(".", null);// venda
                    precoVenda = precoVenda.Replace(',', '.');// venda

                    string precocusto = Convert.ToString(dgvProduto.Rows[i].Cells[11].Value);// precocusto
                    precocusto = precocusto.Replace(".", null);// precocusto
                    precocusto = precocusto.Replace(',', '.');// precocusto

                    // Cell 7 gets the same normalisation and is the value sent as @PrecoCusto
                    // below.
                    string precoatual = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);// precoatual
                    precoatual = precoatual.Replace(".", null);// precoatual
                    precoatual = precoatual.Replace(',', '.');// precoatual

                    string preco = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);// quantidade
                    preco = preco.Replace(".", null);// preco
                    preco = preco.Replace(',', '.');// preco

                    // Quantity is read from cell 5 with Convert.ToDecimal, which uses the current
                    // culture for a string cell, and is sent as a four-decimal invariant string,
                    // e.g. 2.5 becomes "2.5000".
                    decimal quantidade = Convert.ToDecimal(dgvProduto.Rows[i].Cells[5].Value); // pega return qtd
                    quantidade.ToString("F4", CultureInfo.CurrentCulture);
                    quantidade.ToString("F4", CultureInfo.InvariantCulture);

                    // The value is parsed with the invariant culture because the string now uses
                    // "." as its decimal separator. It is the item's total price.
                    decimal precoTotalItem = decimal.Parse(precoTotal, CultureInfo.InvariantCulture.NumberFormat);
                    // Spreads the payment-method discount over the items in proportion to each
                    // item's total: item share = item total × discount ÷ sale total. Example: sale
                    // total 200.00, discount 10.00, item total 50.00 gives 50 × 10 / 200 = 2.50. A
                    // sale total of zero throws DivideByZeroException, which the catch below rolls
                    // back and reports.
                    decimal precoTotalDescontoFP = precoTotalItem * desconto / valorTotalVenda;

                    // decimal.Round with two places uses banker's rounding (midpoint to even):
                    // 2.125 becomes 2.12 and 2.135 becomes 2.14. Because each item is rounded
                    // separately, the stored item discounts can add up to a cent more or less than
                    // the payment discount.
                    decimal precoTotalDescontoDec = decimal.Round(precoTotalDescontoFP, 2);
                    
                    // Prices and quantity go as strings and the item discount as a decimal;
                    // AddWithValue infers each parameter's SQL type from these .NET types, and
                    // CodEmp comes from the shared parametros object rather than from a form
                    // control.
                    cm.Parameters.AddWithValue("@CodigoVendaC", codigoVendaC);
                    cm.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                    cm.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                    cm.Parameters.AddWithValue("@Quantidade", quantidade.ToString("F4", CultureInfo.InvariantCulture));
                    cm.Parameters.AddWithValue("@PrecoVenda", precoVenda);
                    cm.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                    cm.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                    cm.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    cm.Parameters.AddWithValue("@PrecoTotal", precoTotal);
                    cm.Parameters.AddWithValue("@PrecoCusto", precoatual);
                    cm.Parameters.AddWithValue("@DescontoTotal", precoTotalDescontoDec);
                    cm.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                    cm.CommandText = insert;
                    cm.ExecuteNonQuery();
                }
                // Commit runs only after every row was inserted; returning true tells the caller
                // the items are saved.
                transacao.Commit();
                return true;
            }
            catch (Exception erro)
            {
                // The rollback has its own try so a failing rollback cannot replace the original
                // error shown next; transacao is still null when BeginTransaction itself threw.
                try { transacao?.Rollback(); } catch (Exception) { }
                MessageBox.Show(erro.Message, "Erro");
                return false;
            }
        }

        /// <summary>
        /// Returns true when at least one CaixaC row with status 'A' exists for this terminal text
        /// and company; COUNT always yields exactly one row, so the loop reads a single number and
        /// returns false when it is 0.
        /// </summary>
        public bool verificaCaixaAberto()
        {
            conn.desconectar();
            string sql = "SELECT Count(Codigo) Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";


            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows == true)
            {
                while (dr.Read())
                {
                    if (int.Parse(dr["Codigo"].ToString()) > 0)
                        return true;

                }
                conn.desconectar();
            }
            return false;
        }

        /// <summary>
        /// Stores the Codigo of the open register for this terminal and company in the CodigoCaixa
        /// field; with several open rows the last one read wins, and with none CodigoCaixa keeps
        /// whatever value it had before.
        /// </summary>
        public void VerificaCaixa()
        {
            conn.desconectar();
            string sql = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows == true)
            {
                while (dr.Read())
                {
                    CodigoCaixa = Convert.ToString(dr["Codigo"]);
                }
                conn.desconectar();
            }
        }

        /// <summary>
        /// Adds the slashes of a dd/MM/yyyy date while digits are typed. KeyPress runs before the
        /// typed digit enters the box, so at length 1 the '/' sent by SendKeys lands after the
        /// second day digit, and at length 4 after the second month digit: typing 25122024 gives
        /// 25/12/2024. Keys other than digits pass through untouched.
        /// </summary>
        private void txbVencimentoCrediario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')  //numeros
            {

                if (e.KeyChar != '.' && e.KeyChar != (char)Keys.Back) //ponto e backspace
                {
                    if (txbVencimentoCrediario.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }

                    if (txbVencimentoCrediario.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }
        }

        /// <summary>
        /// Same slash insertion as the crediário due-date box, applied to the card due date.
        /// </summary>
        private void txbVencimentoCartao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')  //numeros
            {

                if (e.KeyChar != '.' && e.KeyChar != (char)Keys.Back) //ponto e backspace
                {
                    if (txbVencimentoCartao.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }

                    if (txbVencimentoCartao.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }

        }

        /// <summary>
        /// Enter runs the card lookup; the branch for key value 27 (Escape) does nothing.
        /// </summary>
        private void txbCodCartao_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyValue.Equals(27))
            {
               
            }
            if (e.KeyCode == Keys.Return)
            {
                BuscaCartao();
            }


        }

        /// <summary>
        /// With an empty code it opens the card search dialog and copies the chosen code back;
        /// otherwise it loads the card client's name, default days and type, and sets the due date
        /// to today plus those days. A code that matches no card client, or days that are not a
        /// number, ends in the catch, which clears the card fields and shows the error.
        /// </summary>
        private void BuscaCartao()
        {
            // buscar cliente

            // se não escreveu codigo
            if (txbCodCartao.Text == "")
            {
                // abrir busca
                parametros.codigo = 0;

                // parametros.codigo is zeroed just before, so a dialog closed without a choice
                // leaves 0 and the code box stays empty.
                BuscaCartao busca = new BuscaCartao();
                busca.ShowDialog();
                if (parametros.codigo != 0)
                    txbCodCartao.Text = parametros.codigo.ToString();

            }


            // se escreveu codigo

            else
            {
                try
                {
                    conn.desconectar();
                    string sqlbuscaproduto = "SELECT Nome, TipoCartao, Dias FROM Cliente WHERE codigo = @Codigo and TipoCliente = 'CARTAO'";
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlbuscaproduto, conn.conectar());
                    cmd.Parameters.AddWithValue("@Codigo", txbCodCartao.Text);
                    conn.conectar();
                    using (IDataReader idr = cmd.ExecuteReader())
                    {
                        // The result of Read is not checked: with no matching row the indexer
                        // below throws, and the catch handles it.
                        idr.Read();
                        // preenche

                        txbNomeCartao.Text = idr[0].ToString();
                        txbVencCartaoPadrao.Text = idr[2].ToString();

                        // Only TipoCartao "C" shows Crédito; any other value, including empty,
                        // shows Débito.
                        if (idr[1].ToString() == "C")
                        {
                            lblTipo.Text = "Crédito";
                        }
                        else
                        {
                            lblTipo.Text = "Débito";

                        }
                        
                        

                    }
                    DateTime dataData = DateTime.Now;

                    // Dias of 30 gives the date 30 days from now, written as dd/MM/yyyy.
                    dataData = dataData.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));
                    txbVencimentoCartao.Text = dataData.ToString("dd/MM/yyyy");
                    

                }
                catch (Exception erro)
                {
                    txbCodCartao.Focus();
                    txbNomeCartao.Text = "";
                    txbVencimentoCartao.Text = "";
                    lblTipo.Text = ".";

                    MessageBox.Show(erro.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }


       
        /// <summary>
        /// Fills dgvParcelas with equal installments, the first on the typed due date and each next
        /// one 30 days later. Both dates must parse and the due date must not be before the current
        /// date; a client code and an installment count are also required.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            DateTime DtInicio;
            DateTime DtVencimento;
            if (!DateTime.TryParse(txbDataAtual.Text, out DtInicio) || !DateTime.TryParse(txbVencimentoCrediario.Text, out DtVencimento))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Compare greater than 0 means the current date is after the due date, so no schedule
            // is built and focus returns to the due-date box.
            if (DateTime.Compare(DtInicio, DtVencimento) > 0)
            {
                // Inicio maior que termino
                MessageBox.Show("Vencimento menor que a data do dia!", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbVencimentoCrediario.Focus();
            }

            else
            {

                // No schedule is built without a client code and an installment count; a
                // non-numeric count throws in the conversions below.
                if (txbCodFornecedor.Text == "" || txbParcela.Text == "")
                {
                    return;
                }


                // Clearing first makes a second click replace the previous schedule instead of
                // adding to it.
                dgvParcelas.Rows.Clear();
                // ParseExact needs exactly dd/MM/yyyy here, while the check above accepted any
                // date the current culture parses; text in another layout throws at this point.
                DateTime inicio = (DateTime.ParseExact(txbVencimentoCrediario.Text, "dd/MM/yyyy", null));
                for (int i = 1; i <= Convert.ToInt32(txbParcela.Text); i++)
                {
                    decimal val;

                    decimal valortotal = decimal.Parse(txbValorTotalCrediario.Text);
                    decimal parcelas = decimal.Parse(txbParcela.Text);
                    // dividir o valor total pela quantidade de parcelas
                    val = valortotal / parcelas;


                    // Each row holds due date, value, installment number and installment count.
                    // The value is shown with N2 only, e.g. 100.00 in 3 installments shows 33.33
                    // three times, which adds up to 99.99.
                    dgvParcelas.Rows.Add(inicio.ToString("dd/MM/yyyy"), val.ToString("N2"), i, txbParcela.Text);
                    dgvParcelas.ClearSelection();
                    // AddDays(30) keeps a fixed 30-day step rather than the same day of the next
                    // month.
                    inicio = inicio.AddDays(30);
                }
                conn.desconectar();
            }
        }

        /// <summary>
        /// Opens the sales search without waiting for it; the SAT flag is true only when emitesat
        /// is exactly "SIM".
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            bool utilizaSat;
            if (emitesat == "SIM")
                utilizaSat = true;
            else
                utilizaSat = false;
            BuscaVendas b = new BuscaVendas("vendas", parametros.CodEmpresa, parametros.empresa, parametros.usuario, utilizaSat, posPrinter);
            b.Show();


        }

        /// <summary>
        /// Opens the sales search modally; parametros.codigo is zeroed first so the form only
        /// reloads when a sale was chosen, after which the screen and client data are cleared and
        /// the chosen code is placed in txbCodigo.
        /// </summary>
        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool utilizaSat;
            if (emitesat == "SIM")
                utilizaSat = true;
            else
                utilizaSat = false;
            parametros.codigo = 0;
            BuscaVendas bu = new BuscaVendas("vendas", parametros.CodEmpresa, parametros.empresa, parametros.usuario, utilizaSat, posPrinter);
            bu.ShowDialog();
            if (parametros.codigo != 0)
            {
                LimpaTela();
                limpaInformacoesCliente();

                txbCodigo.Text = parametros.codigo.ToString();
                txbCodigo.Focus();
            }


        }

        /// <summary>
        /// Opens the conditional-sale form non-modally with the same POS printer object.
        /// </summary>
        private void criarCondicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Condicional telaCondicional = new Condicional(posPrinter);
            telaCondicional.Show();
        }

        private void CancelaIten()
        {
        }

        /// <summary>
        /// Asks for a user and password through UsuarioSenha, which reports them in
        /// parametros.permissaousuario and permissaosenha; both are blanked first, so two empty
        /// values mean the dialog gave nothing and the method stops. A permission answer of "N"
        /// shows the refusal; any other answer calls CancelaIten.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // cancelar iten
            // verifica permissao
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha permisao = new UsuarioSenha("");
            permisao.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();

            if (bpu.permissaoUsuario("PermCancelarIten", "PERMISSAO", "CANCELA_ITEM", usuario, senha, "VENDAS", "PERMITE CANCELAR ITENS EM UMA VENDA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para cancelar iten!", "Usuário",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                CancelaIten();

        }

        /// <summary>
        /// Draws the crediário receipt: header, item list, totals, the payment list from
        /// formasPagamento and a signature footer. The printed discount is the sale total minus the
        /// sum of all payments, e.g. a sale of 150.00 paid with 100.00 and 40.00 prints total
        /// 140.00 and discount 10.00.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Font myFont = new Font("Segoe UI", 17, FontStyle.Bold);
            Font myFont2 = new Font("Segoe UI", 8, FontStyle.Bold);

            Font myFontProdutos = new Font("Segoe UI", 7, FontStyle.Regular);

            // totalizar
            decimal total = 0;
            // Each payment value is parsed with the current culture; an unparsable value throws
            // inside the print event.
            for (int i = 0; i < this.formasPagamento.Count; i++)
            {
                total += decimal.Parse(this.formasPagamento[i].valor);
            }            

            // calcular subtotal
            decimal calculasubtotal = decimal.Parse(this.txbValorTotalVenda.Text) - total;


            //cabecalho            
            ev.Graphics.DrawString("---------------------VENDA-----------------------", myFont2, Brushes.Black, new Point(5, 10));
            ev.Graphics.DrawString(fantasiaemitente, myFont2, Brushes.Black, new Point(5, 25));// nome do emitente
            ev.Graphics.DrawString("TERMINAL : " + txbTerminal.Text, myFont2, Brushes.Black, new Point(5, 40));
            ev.Graphics.DrawString("USUÁRIO : " + parametros.usuario, myFont2, Brushes.Black, new Point(5, 55));

            ev.Graphics.DrawString("VENDA : " + codigovenda.ToString(), myFont2, Brushes.Black, new Point(5, 70));

            ev.Graphics.DrawString("DATA DA VENDA: " + txbDataAtual.Text, myFont2, Brushes.Black, new Point(5, 85));

            ev.Graphics.DrawString("CLIENTE : " + txbFornecedor.Text, myFont2, Brushes.Black, new Point(5, 100));




            ev.Graphics.DrawString("---------------------------PRODUTOS---------------------------", myFont2, Brushes.Black, new Point(5, 130));
            ev.Graphics.DrawString("Nome", myFont2, Brushes.Black, new Point(5, 145));
            ev.Graphics.DrawString("Qtd.", myFont2, Brushes.Black, new Point(110, 145));
            ev.Graphics.DrawString("VrUnit", myFont2, Brushes.Black, new Point(160, 145));
            ev.Graphics.DrawString("VrTotal", myFont2, Brushes.Black, new Point(220, 145));
            ev.Graphics.DrawString("--------------------------------------------------------------------", myFont2, Brushes.Black, new Point(5, 160));

            //impressão dos itens da venda
            for (int i = 0; i < dgvProduto.RowCount; i++)
            {
                // precovenda receives cell 6 and is printed under VrTotal, while subtotalproduto
                // receives cell 4 and is printed under VrUnit.
                precovenda = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                string subtotalproduto = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                // Each item takes 30 pixels: the name on the first line, then quantity and prices
                // 15 pixels lower, e.g. item 2 has its name at 235 and values at 250.
                ev.Graphics.DrawString(dgvProduto.Rows[i].Cells[2].Value?.ToString() ?? "", myFontProdutos, Brushes.Black, new Point(5, 175 + (i * 30)));
                ev.Graphics.DrawString(dgvProduto.Rows[i].Cells[5].Value?.ToString() ?? "", myFontProdutos, Brushes.Black, new Point(110, 190 + (i * 30)));
                ev.Graphics.DrawString(subtotalproduto, myFontProdutos, Brushes.Black, new Point(160, 190 + (i * 30)));

                ev.Graphics.DrawString(precovenda, myFontProdutos, Brushes.Black, new Point(220, 190 + (i * 30)));
                // resultadoprodutos keeps the position of the last item's values; with an empty
                // grid it keeps whatever value the field held before.
                resultadoprodutos = 190 + (i * 30);
            }


            //impressão do pagamento
            ev.Graphics.DrawString("---------------------------PAGAMENTO-------------------------", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 15));
            ev.Graphics.DrawString("Subtotal: ", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 30));
            ev.Graphics.DrawString("R$ " + this.txbValorTotalVenda.Text, myFont2, Brushes.Black, new Point(200, resultadoprodutos + 30));

            ev.Graphics.DrawString("Desconto: ", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 45));
            ev.Graphics.DrawString("R$ " + calculasubtotal.ToString("N2"), myFont2, Brushes.Black, new Point(200, resultadoprodutos + 45));

            ev.Graphics.DrawString("Total: ", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 60));
            ev.Graphics.DrawString("R$ " + total.ToString("N2"), myFont2, Brushes.Black, new Point(200, resultadoprodutos + 60));

            ev.Graphics.DrawString("----------------------------------------------------------------", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 75));
            ev.Graphics.DrawString("Vencimento", myFont2, Brushes.Black, new Point(5, resultadoprodutos + 90));
            ev.Graphics.DrawString("Valor", myFont2, Brushes.Black, new Point(130, resultadoprodutos + 90));
            ev.Graphics.DrawString("Forma Pgto", myFont2, Brushes.Black, new Point(180, resultadoprodutos + 90));

            //impressão do parcelamento, executa em qualquer caso, pois ao menos o valor total ja vem
            for (int i = 0; i < this.formasPagamento.Count; i++)
            {
                // Payments are listed 15 pixels apart starting 105 pixels below the last item
                // line, and resultadoparcelas keeps the last one's position for the footer.
                ev.Graphics.DrawString(this.formasPagamento[i].vencimento, myFont2, Brushes.Black, new Point(5, 105 + resultadoprodutos + (i * 15)));
                ev.Graphics.DrawString(this.formasPagamento[i].valor, myFont2, Brushes.Black, new Point(130, 105 + resultadoprodutos + (i * 15)));
                ev.Graphics.DrawString(this.formasPagamento[i].pagto, myFont2, Brushes.Black, new Point(180, 105 + resultadoprodutos + (i * 15)));

                resultadoparcelas = 105 + resultadoprodutos + (i * 15);
            }
            ev.Graphics.DrawString("------------------------------------------------------------------", myFont2, Brushes.Black, new Point(5, resultadoparcelas + 15));
            //rodape
            ev.Graphics.DrawString("Assinatura:____________________________________________________", myFont2, Brushes.Black, new Point(5, resultadoparcelas + 30));
            ev.Graphics.DrawString(txbFornecedor.Text, myFont2, Brushes.Black, new Point(100, resultadoparcelas + 40));

            ev.Graphics.DrawString("CPF: " + this.cpfcliente, myFont2, Brushes.Black, new Point(100, resultadoparcelas + 55));

            // "N" prints the fixed footer; "S" with a non-empty observation prints the observation
            // and then the footer lower down; any other combination prints no closing lines.
            if (this.utilizaobservacao == "N")//nao utiliza no cupom a observação
            {
                ev.Graphics.DrawString("**********Este não é documento fiscal**********", myFont2, Brushes.Black, new Point(20, resultadoparcelas + 85));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", myFont2, Brushes.Black, new Point(5, resultadoparcelas + 100));
            }
            else if (this.utilizaobservacao == "S" && parametros.observacaovenda != "")
            {
                string st = parametros.observacaovenda;
                int CharNumberCounter = st.Length;


                int altura1 = 0;
                // The observation is cut into chunks of 48 characters, one per 15-pixel line, e.g.
                // 100 characters print as 48, 48 and 4; Math.Min keeps the last Substring inside
                // the string.
                for (int i = 0; i < CharNumberCounter; i = i + 48)
                {
                    ev.Graphics.DrawString(parametros.observacaovenda.Substring(i, Math.Min(48, CharNumberCounter - i)), myFontProdutos, Brushes.Black, new Point(5, resultadoparcelas + 85 + altura1));
                    altura1 = altura1 + 15;
                }
                ev.Graphics.DrawString("**********Este não é documento fiscal**********", myFont2, Brushes.Black, new Point(20, resultadoparcelas + 135));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", myFont2, Brushes.Black, new Point(5, resultadoparcelas + 150));
            }
        }
        /// <summary>
        /// Draws a wide sale report: a header with the sale number and the date and time read from
        /// VendaC, the client line, one text line per grid item and a closing Pagamentos rule.
        /// Every line is drawn into one rectangle that moves down 15 pixels at a time, so the order
        /// of the statements is the order on the page.
        /// </summary>
        private void impressaoRazao(object o, PrintPageEventArgs ev)
        {
            // impressora generica nao imprime  igual um papel de impressao, pelo ponto ficar sobrepostos
            // criar uma linha com suas variaveis e se passar a cada 6 linhas dar um questro
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;

            Font myFont = new Font("Lucida Sans Unicode", 7, FontStyle.Bold, GraphicsUnit.Pixel);
            Font myFont2 = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font titulo = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontescripti = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font myFont3 = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);

            Font myFont4 = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);

            Font myFont5 = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);

            Font myFont6 = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush vermelho = new SolidBrush(Color.Red);


            // The band starts 10 pixels from the top and 30 pixels high; its width is replaced by
            // 1000 a few lines below.
            Rectangle paginaRetangulo = new Rectangle(0, 10, largura, 30);

            String lowerCase = " . ";
            SizeF lowerCaseSize = ev.Graphics.MeasureString(lowerCase, fontescripti);

            paginaRetangulo.Width = 1000;


            StringFormat rightAlignedString =
                new StringFormat
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Far
                };
            StringFormat centralizador =
            new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            StringFormat lefttAlignedString =
                new StringFormat
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Near
                };



            // inicio
            string dataHoraVenda = "";
            conn.desconectar();
                // CONVERT style 103 gives dd/mm/yyyy and style 14 gives hh:mi:ss:mmm, which
                // VARCHAR(8) cuts to hh:mi:ss, so the text reads like "25/12/2024 14:30:05".
                string sql = "select  CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora from VendaC where Codigo = @Codigo";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", txbVenda.Text);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            // When no VendaC row matches txbVenda the header prints an empty date and time.
            while (dr.Read())
            {
                dataHoraVenda = dr["DataHora"].ToString();
                
            }
            conn.desconectar();

            paginaRetangulo.Y = paginaRetangulo.Y + 5;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("===========================================================================================================================================", myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("VENDA: " + txbVenda.Text + " DATA HORA VENDA: "+ dataHoraVenda, myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("EMPRESA: " + parametros.empresa, myFont, myBrush, paginaRetangulo, lefttAlignedString);//dados
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("------------------------------------------------------------------------------------------------------------------------------------------", myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("Cliente: " + txbCodFornecedor.Text + "-" + txbFornecedor.Text, myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("Endereço: " + txbCodFornecedor.Text + "-" + txbFornecedor.Text, myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("==========================================================================================================================================", myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("CodProd   Descricao                                                                   Qtd               Prec Unit             PrecTotal", myFont, myBrush, paginaRetangulo, lefttAlignedString);
            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("==========================================================================================================================================", myFont, myBrush, paginaRetangulo, lefttAlignedString);

            // produtos
            int numProduto = 0;
            
            // Each item becomes one line of values joined by fixed runs of spaces, so the columns
            // only line up when the texts have similar widths.
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                // Value.ToString() throws on an empty cell, which stops the print event.
                string codProduto = dgvProduto.Rows[i].Cells[1].Value.ToString();
                string nomeProduto = dgvProduto.Rows[i].Cells[2].Value.ToString();
                string Quantidade = dgvProduto.Rows[i].Cells[5].Value.ToString();
                string PrecoUnitario = dgvProduto.Rows[i].Cells[4].Value.ToString();
                string Total = dgvProduto.Rows[i].Cells[6].Value.ToString();


                paginaRetangulo.Y = paginaRetangulo.Y + 15;
                paginaRetangulo.X = 10;
                ev.Graphics.DrawString(codProduto + " " + nomeProduto +
                    "          " + Quantidade +
                    "       " + PrecoUnitario +
                    "     " + Total, myFont, myBrush, paginaRetangulo, lefttAlignedString);
                
                numProduto++;
            }

            // fim
            
            

            paginaRetangulo.Y = paginaRetangulo.Y + 15;
            paginaRetangulo.X = 10;
            ev.Graphics.DrawString("--------Pagamentos----------------------------------------------------------------------------------------------------------------------------------", myFont, myBrush, paginaRetangulo, lefttAlignedString);

        }

        private void txbCodProduto_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txbCodFornecedor_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving the card code box runs the same lookup as Enter; with an empty box that opens
        /// the card search dialog.
        /// </summary>
        private void txbCodCartao_Leave(object sender, EventArgs e)
        {
            // busca clientes             
            this.BuscaCartao();
        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            excluirVenda();
        }

        private void Initialize()
        {

        }

        private void Vendas_Shown(object sender, EventArgs e)
        {

            Initialize();

        }

        /// <summary>
        /// Same slash insertion as the other date boxes, applied to txbBomPara.
        /// </summary>
        private void txbBomPara_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')  //numeros
            {

                if (e.KeyChar != '.' && e.KeyChar != (char)Keys.Back) //ponto e backspace
                {
                    if (txbBomPara.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }

                    if (txbBomPara.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the client's address, city, district and mobile number into form fields. The four
        /// fields are blanked first, so a code with no client leaves them empty; the address is
        /// joined with its number, e.g. "Rua A" and "12" give "Rua A N° 12". If several rows came
        /// back, the last one read would win.
        /// </summary>
        private void buscaDadosCliente(int codigoCliente)
        {
            this.endereco_cliente = "";
            this.cidade_cliente = "";
            this.bairro_cliente = "";
            this.celular_cliente = "";

            conn.desconectar();
            string sql = "select Endereco, NumeroEndereco, NomeCidade, Bairro, Celular from cliente where Codigo = '" + codigoCliente + "'"; // pegando so um registro

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows == false)
            {
                return;
            }
            else
            {
                while (dr.Read())
                {
                    this.endereco_cliente = dr["Endereco"].ToString() + " N° " + dr["NumeroEndereco"].ToString();
                    this.cidade_cliente = dr["NomeCidade"].ToString();
                    this.bairro_cliente = dr["Bairro"].ToString();
                    this.celular_cliente = dr["Celular"].ToString();
                }
                conn.desconectar();
            }

        }

    }
}
