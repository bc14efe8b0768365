/*
 * Support routines for the PDV sale form: the balance of the terminal's open cash register, change
 * payments, the PIX payment flow, customer lookup, cashback discounts and quantity entry. The
 * balance is built the same way in two places: find the open CaixaC row for the terminal and
 * company, then add up the CaixaD movements of that register by type. One method uses that balance
 * to block a sale until cash is withdrawn, and another uses it to check whether change can be paid
 * before writing it as a RETIRADA row. The form-level comando command is shared by several of
 * these methods, so each one clears its parameters before adding its own. The shared parametros
 * object carries login credentials and search results back from modal dialogs, so its fields are
 * reset before each dialog opens and read after it closes.
 */
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.MDFe;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using Centralizador;
using MetroFramework.Controls;
using Principal.Aplicacoes;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using ZXing;

namespace Principal
{
    public partial class PDV : Form
    {

        /// <summary>
        /// Returns the highest codigo in ContaPagar. Because the query is an aggregate it gives one
        /// row even on an empty table, and isnull turns that empty case into 0. The value is
        /// returned from inside the read loop on the first row.
        /// </summary>
        int buscaCodigoPagar()
        {
            // Each query in this file is wrapped in the same desconectar/conectar sequence.
            // conectar() both supplies the connection to the new command and is called again
            // before it runs.
            conn.desconectar();
            string sql = "select isnull(max(codigo),0) as Codigo from ContaPagar";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader leitor = comando.ExecuteReader();
            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    return Convert.ToInt32(leitor["Codigo"]);

                }
            }
            conn.desconectar();
            return 0;
        }

        /// <summary>
        /// Finds the open register for this terminal and company, stores its code in CodigoCaixa,
        /// then runs five sums over CaixaD for that register. The result is VENDA + RECEBIMENTO +
        /// ABERTURA + ACRESCIMO − RETIRADA. If any query or parse throws, it shows a message and
        /// returns 0, which the PIX flow treats as being below any positive alert threshold.
        /// </summary>
        decimal verificaSaldoCaixa()
        {
            conn.desconectar();
            string sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp";
            SqlCommand comandoCaixa = new SqlCommand(sql, conn.conectar());
            comandoCaixa.Parameters.AddWithValue("@terminal", txbTerminal.Text);
            comandoCaixa.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader leitor = comandoCaixa.ExecuteReader();
            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    // If more than one open row matches, the last one read wins. If none matches,
                    // CodigoCaixa keeps whatever value it already had, and a null value is sent as
                    // an empty string below.
                    this.CodigoCaixa = Convert.ToString(leitor["Codigo"]);
                }
                conn.desconectar();
            }

            try
            {
                conn.conectar();
                // The shared comando may still hold parameters from another method. All five
                // queries below use the same @terminal and @codCaixa parameters and change only
                // CommandText.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                comando.Parameters.AddWithValue("@codCaixa", this.CodigoCaixa ?? "");
                // isnull makes a register with no ABERTURA rows count as 0 instead of NULL, which
                // decimal.Parse could not read.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'ABERTURA'";
                SqlDataReader leitor1;
                leitor1 = comando.ExecuteReader();
                leitor1.Read();
                decimal aberturaCaixa = decimal.Parse(leitor1["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'VENDA'";
                SqlDataReader leitor2;
                leitor2 = comando.ExecuteReader();
                leitor2.Read();
                decimal movimentoCaixa = decimal.Parse(leitor2["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                // The CASE maps a null sum to 0, a positive sum to itself and a zero sum to 0, so
                // a register with no rows of this type adds nothing.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'RECEBIMENTO'";
                SqlDataReader leitor3;
                leitor3 = comando.ExecuteReader();
                leitor3.Read();
                decimal recebimentoCaixa = decimal.Parse(leitor3["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'RETIRADA'";
                SqlDataReader leitor4;
                leitor4 = comando.ExecuteReader();
                leitor4.Read();
                decimal retiradaCaixa = decimal.Parse(leitor4["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'ACRESCIMO'";
                SqlDataReader leitor5;
                leitor5 = comando.ExecuteReader();
                leitor5.Read();
                decimal acrescimoCaixa = decimal.Parse(leitor5["Valor"].ToString());
                conn.desconectar();

                // Example: abertura 100, venda 350, recebimento 50, acrescimo 0, retirada 120
                // gives (350 + 50) + 100 + 0 − 120 = 380.
                return ((movimentoCaixa + recebimentoCaixa) + aberturaCaixa + acrescimoCaixa) - retiradaCaixa;

            }
            catch
            {
                MessageBox.Show("Não existe valor a ser retirado");
                return 0;
            }
        }

        /// <summary>
        /// Works out the register balance the same way as verificaSaldoCaixa, but keeps the
        /// register code in a local variable and leaves the CodigoCaixa field unchanged. If the
        /// change amount fits in the balance, it inserts a RETIRADA row labelled with the payment
        /// method and linked to the sale, and returns true. If the balance is short, or any balance
        /// query fails, nothing is inserted and it returns false.
        /// </summary>
        private bool geraTrocoPagamentos(string formaPagamento, string codigoVenda, string valorTroco)
        {
            decimal saldo, valorDigitado;
            // Stays empty when no open register row is found, and that empty string is then the
            // CodCaixaC value the sums filter on.
            string codigoCaixa = String.Empty;
            string sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp";
            SqlCommand comandoCaixa = new SqlCommand(sql, conn.conectar());
            comandoCaixa.Parameters.AddWithValue("@terminal", txbTerminal.Text);
            comandoCaixa.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader leitor = comandoCaixa.ExecuteReader();
            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                    codigoCaixa = Convert.ToString(leitor["Codigo"]);
                }
                conn.desconectar();
            }

            try
            {
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                comando.Parameters.AddWithValue("@codCaixa", codigoCaixa ?? "");
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'ABERTURA'";
                SqlDataReader leitor1;
                leitor1 = comando.ExecuteReader();
                leitor1.Read();
                decimal aberturaCaixa = decimal.Parse(leitor1["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'VENDA'";
                SqlDataReader leitor2;
                leitor2 = comando.ExecuteReader();
                leitor2.Read();
                decimal movimentoCaixa = decimal.Parse(leitor2["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'RECEBIMENTO'";
                SqlDataReader leitor3;
                leitor3 = comando.ExecuteReader();
                leitor3.Read();
                decimal recebimentoCaixa = decimal.Parse(leitor3["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'RETIRADA'";
                SqlDataReader leitor4;
                leitor4 = comando.ExecuteReader();
                leitor4.Read();
                decimal retiradaCaixa = decimal.Parse(leitor4["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal and CodCaixaC = @codCaixa and Tipo = 'ACRESCIMO'";
                SqlDataReader leitor5;
                leitor5 = comando.ExecuteReader();
                leitor5.Read();
                decimal acrescimoCaixa = decimal.Parse(leitor5["Valor"].ToString());
                conn.desconectar();

                saldo = ((movimentoCaixa + recebimentoCaixa) + aberturaCaixa + acrescimoCaixa) - retiradaCaixa;
            }
            catch
            {
                MessageBox.Show("Não existe valor a ser retirado");
                return false;
            }

            
            // Parsed with the current culture's separators. It happens after the try block, so a
            // badly formed valorTroco throws to the caller instead of returning false.
            valorDigitado = decimal.Parse(valorTroco);

            // Equality is allowed: change exactly equal to the balance passes, and the balance
            // then drops to zero.
            if (valorDigitado <= saldo)
            {
                string valorInseriro = valorTroco;
                // Turns the display format into a dot-decimal string for the DIN parameter.
                // Example: "1.234,56" loses "." to become "1234,56", and then "," becomes ".",
                // giving "1234.56".
                valorInseriro = valorInseriro.Replace(".", "");
                valorInseriro = valorInseriro.Replace(',', '.');

                //Gravando em caixaD o valor do troco
                conn.desconectar();
                conn.conectar();
                // Removes @terminal and @codCaixa left by the balance queries, so the names added
                // below do not collide with them.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codCaixa", codigoCaixa ?? "");
                comando.Parameters.AddWithValue("@din", valorInseriro);
                comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                comando.Parameters.AddWithValue("@nomeCli", "TROCO PGTO " + formaPagamento);
                comando.Parameters.AddWithValue("@usuario", "" + parametros.usuario);
                comando.Parameters.AddWithValue("@codVenda", codigoVenda ?? "");
                // Because the change is written as RETIRADA, the next balance calculation
                // subtracts it. getdate() stamps the row with the database server's clock.
                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, CodVenda) VALUES (@codCaixa, 'RETIRADA', @din, @terminal, @nomeCli, getdate(), @usuario, @codVenda)";
                comando.ExecuteNonQuery();
                conn.desconectar();

                return true;

            }
            else
            {
                MessageBox.Show("Valor da retirada não permitido! \nSaldo insuficiente para troco!", "Retirada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Each click flips nfce between 0 and 1. The label reads "NFCE" when nfce is 0 and is
        /// blank when it is 1.
        /// </summary>
        private void menuEmiteNFCe_Click(object sender, EventArgs e)
        {
            if (nfce == 0)
            {
                lblSAT.Text = "";
                nfce = 1;
            }
            else
            {
                lblSAT.Text = "NFCE";
                nfce = 0;
            }
        }

        /// <summary>
        /// Transformar XML de string para Stream 
        /// </summary>
        /// <param name="strXml">XML em string</param>
        /// <returns>Stream do XML</returns>
        public static MemoryStream StringXmlToStreamUTF8(string strXml)
        {
            // The array is replaced by the result of GetBytes, so its final length is the UTF-8
            // byte count, which is larger than the character count for accented text. A null
            // strXml throws at .Length.
            Byte[] byteArray = new Byte[strXml.Length];
            UTF8Encoding encoding = new UTF8Encoding();
            byteArray = encoding.GetBytes(strXml);

            MemoryStream ms = new MemoryStream(byteArray);
            // The stream starts at position zero, so a reader gets the XML from its first byte.
            ms.Seek(0, SeekOrigin.Begin);

            return ms;
        }

        /// <summary>
        /// PIX checkout. It requires at least one product row, applies the cash withdrawal gate,
        /// recalculates discounts, optionally asks for a salesperson, then opens the payment dialog
        /// and records the sale only if payment was completed.
        /// </summary>
        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgvProdutoaa.RowCount < 1) { MessageBox.Show("Insira um produto para finalizar a venda!"); return; }

            // A threshold of zero or less turns the gate off. Example: threshold 500 and balance
            // 620 shows picRetirada. If blocking is "S", the withdrawal dialog opens and the
            // balance is checked again; if it is still 500 or more, the sale stops. Without "S",
            // the sale goes on with the icon showing.
            decimal valorMinimoRetirada = decimal.Parse(pdValorAlertaCaixa);
            if(valorMinimoRetirada > 0)
            {
                decimal saldo = verificaSaldoCaixa();
                if (saldo >= valorMinimoRetirada)
                {
                    picRetirada.Visible = true;
                    if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                    {
                        BloqueioRetiradaCaixa bloqueioCaixa = new BloqueioRetiradaCaixa(posPrinter);
                        bloqueioCaixa.ShowDialog();
                        
                        //Verificando novamente após retirada parcial
                        saldo = verificaSaldoCaixa();
                        if (saldo >= valorMinimoRetirada)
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
            
            // The three discount checks run before atualizaTotais, and all of them run before
            // txbValorTotalVenda is read for the payment dialog.
            verificaDescontoAcrescimoProduto("PIX", txbVenda.Text);
            verificaDescontoScanntech(txbVenda.Text);
            verificaDescontoProgressivo(txbVenda.Text);
            atualizaTotais();

            //Parametro para ser solicitado o Vendedor
            if (pdUtilizaVendedorPDV == "S")
            {
                VendedorPDV tela = new VendedorPDV();
                tela.ShowDialog();
                // A codigoVendedor of 0 means the dialog closed without a choice, so the sale
                // stops before payment.
                if (tela.codigoVendedor != 0)
                {
                    codigoVendedor = tela.codigoVendedor;
                }
                else
                {
                    return;
                }
            }

            var formaPagamentoPDV = new FormaPagamentoPDV("PIX", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
            formaPagamentoPDV.ShowDialog();
            // The list is cleared whatever the outcome, so a cancelled dialog leaves no payments.
            // Only a completed payment replaces it with the dialog's list and calls
            // gravaVendaPagamentos.
            listaPagamento.Clear();
            if (formaPagamentoPDV.finalizouPagamento)
            {
                listaPagamento = formaPagamentoPDV.listaPagamento;
                gravaVendaPagamentos();
            }
        }


        /// <summary>
        /// Returns credits minus debits over the account's movements that were not reversed, as a
        /// dot-decimal string. Example: credits 1500,00 and debits 320,50 give 1179,50, which
        /// becomes "1179.50" under a culture that uses comma decimals. codigoconta is an int, so
        /// only digits are put into the SQL text.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta.ToString() + "'";
            SqlDataReader leitor;
            leitor = comando.ExecuteReader();
            leitor.Read();
            decimal credito = decimal.Parse(leitor["Valor"].ToString());
            conn.desconectar();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta.ToString() + "'";
            SqlDataReader leitor1;
            leitor1 = comando.ExecuteReader();
            leitor1.Read();
            decimal debito = decimal.Parse(leitor1["Valor"].ToString());
            conn.desconectar();
            decimal valor = credito - debito;

            string valorString = valor.ToString();
            valorString = valorString.Replace(".", "");
            valorString = valorString.Replace(',', '.');

            return valorString;
        }


        private void trocaDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario buscaUsu = new buscaPermissaoUsuario();
            // Cleared so that credentials left from an earlier prompt are not read back.
            // UsuarioSenha fills these fields, and both being empty means the prompt was
            // cancelled.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha form = new UsuarioSenha("TROCA PDV");
            form.ShowDialog();
            string acesso_trocausu = parametros.permissaousuario;
            string acesso_trocasenha = parametros.permissaosenha;
            if (acesso_trocausu == "" && acesso_trocasenha == "") return;
            // permissaoUsuario returns "N" when the user is not found or lacks the
            // TROCA_MERCADORIA permission. Any other result opens the exchange screen for that
            // user, with the printer and the bal object.
            if (buscaUsu.permissaoUsuario("permTrocaPDV", "PERMISSAO", "TROCA_MERCADORIA", acesso_trocausu, acesso_trocasenha, "VENDAS", "PERMITE CRIAR TROCA DE MERCADORIA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                TrocaPDV trocapdv = new TrocaPDV(acesso_trocausu, posPrinter,bal);
                trocapdv.ShowDialog();
            }
        }

        /// <summary>
        /// On Enter, looks up the customer. Empty text clears the code and tabs onward. Text
        /// starting with a digit is looked up as an exact code. Anything else is searched by name:
        /// one match fills both fields, several matches open PesquisaCliente. Afterwards, if
        /// products are already listed, the discount and cashback are reset.
        /// </summary>
        private void txbNomeClienteInivioVendas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Boolean cli = false;
                conn.desconectar();

                //------------------------- NOVA CONSULTA SEM GRID --------------------------//
                try
                {
                    if (txbNomeClienteInivioVendas.Text == "")
                    {
                        txbCodClienteInicioVendas.Text = "";
                        // SendKeys moves focus as the Tab key would, or backwards when Shift is
                        // held.
                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                        return;
                    }

                    // Only the first character is checked: text starting with a digit is treated
                    // as a customer code, and anything else as part of a name.
                    if (char.IsDigit(txbNomeClienteInivioVendas.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";
                            SqlCommand comando = new SqlCommand(sql, conn.conectar());
                            comando.Parameters.AddWithValue("@codigo", txbNomeClienteInivioVendas.Text);
                            conn.conectar();
                            using (IDataReader leitor = comando.ExecuteReader())
                            {
                                // When no customer matches, Read returns false and indexing the
                                // reader throws. The catch below turns that into the "not found"
                                // message and clears both fields.
                                leitor.Read();
                                txbCodClienteInicioVendas.Text = leitor[0].ToString();
                                txbNomeClienteInivioVendas.Text = leitor[1].ToString();
                                cli = true;
                            }
                            txbProduto.Focus();
                        }
                        catch (Exception)
                        {
                            txbNomeClienteInivioVendas.Focus();
                            txbCodClienteInicioVendas.Text = "";
                            txbNomeClienteInivioVendas.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbNomeClienteInivioVendas.Focus();
                        }

                    }
                    else
                    {

                        // The wildcards on both sides match the typed text anywhere in the name.
                        // Passing it as a parameter keeps quotes in the text out of the SQL.
                        string sql2 = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like  '%' + @nome + '%' and TipoCliente = 'NORMAL'";
                        SqlCommand comando2 = new SqlCommand(sql2, conn.conectar());
                        comando2.Parameters.AddWithValue("@nome", txbNomeClienteInivioVendas.Text);
                        conn.conectar();
                        SqlDataReader leitor2 = comando2.ExecuteReader();

                        if (!leitor2.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodClienteInicioVendas.Text = "";
                            txbNomeClienteInivioVendas.Text = "";
                            txbNomeClienteInivioVendas.Focus();
                            conn.desconectar();
                            return;
                        }

                        int qtd = 0;
                        int codCliente = 0;
                        string nomeCliente = "";
                        // Counts the matching rows and keeps the last code and name. Those are
                        // used only when exactly one row matched.
                        while (leitor2.Read())
                        {
                            codCliente = Convert.ToInt32(leitor2[0].ToString());
                            nomeCliente = leitor2[1].ToString();
                            qtd++;
                        }

                        if (qtd != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            // The dialog starts from the typed text. It reports the chosen
                            // customer through parametros.codigo and parametros.pesquisa, and a
                            // codigo of 0 means nothing was chosen.
                            parametros.pesquisa = txbNomeClienteInivioVendas.Text;
                            PesquisaCliente tela = new PesquisaCliente(false);
                            tela.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeClienteInivioVendas.Text = parametros.pesquisa;
                                txbCodClienteInicioVendas.Text = parametros.codigo.ToString();
                                txbProduto.Focus();
                            }
                            else
                            {
                                txbCodClienteInicioVendas.Text = "";
                                txbNomeClienteInivioVendas.Focus();
                            }
                        }
                        else
                        {
                            txbNomeClienteInivioVendas.Text = nomeCliente;
                            txbCodClienteInicioVendas.Text = codCliente.ToString();
                            txbProduto.Focus();
                        }
                    }
                }
                catch (Exception s)
                {
                    MessageBox.Show(s.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                //------------------------- FIM NOVA CONSULTA SEM GRID --------------------------//


                if (this.dgvProdutoaa.RowCount > 0)
                {
                    // With desconto set to 0, the branch below runs whenever the total is
                    // positive. The label then shows 0,00 and the total is rewritten in N2 with
                    // its value unchanged, so any earlier cashback discount is no longer recorded.
                    desconto = 0.00M;
                    descontoCashBack = "";
                    decimal valortotal = decimal.Parse(txbValorTotalVenda.Text);

                    if (desconto < valortotal)
                    {
                        lblDesconto.Text = desconto.ToString("N2");
                        decimal novovalortotal = valortotal - desconto;
                        txbValorTotalVenda.Text = novovalortotal.ToString("N2");
                        txbProduto.Focus();
                    }
                    else
                    {
                        MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void txbNomeClienteInivioVendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so the textbox does not process it any further.
            // The lookup itself is done in the KeyDown handler.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
            }
        }

        private void btnAplicarCashback_Click( object sender, EventArgs e )
        {
            aplicaCashBack();
        }

        /// <summary>
        /// Checks its preconditions in this order: a customer is set, incentive is not active, and
        /// at least one product is listed. It then asks for an authorising user with
        /// APLICA_CASHBACK permission. The cashback amount from AplicarCashback becomes the
        /// discount only if it is strictly less than the current total.
        /// </summary>
        private void aplicaCashBack()
        {
            if (this.txbCodClienteInicioVendas.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar vazio, lembrando que para utilizar o Cashback, o cliente deve ser inserido no inicio da venda!");
                txbNomeClienteInivioVendas.Focus();
            }
            else if (this.utilizaincentivocliente == true)
            {
                MessageBox.Show("Está sendo calculado incentivo para esse cliente, não é possível aplicar desconto cashback!");
                txbNomeClienteInivioVendas.Focus();
            }
            else if (this.dgvProdutoaa.RowCount > 0)
            {
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                var autorizacao = new UsuarioSenha("Aplicar Cashback");
                autorizacao.ShowDialog();
                string user = parametros.permissaousuario;
                string pass = parametros.permissaosenha;
                if (user == "" && pass == "") return;
                var permissoes = new buscaPermissaoUsuario();
                if (permissoes.permissaoUsuario("AplicarCashback", "PERMISSAO", "APLICA_CASHBACK", user, pass, "FINANCEIRO", "PERMITE APLICAR CASHBACK PARA DAR DESCONTO NA VENDA") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else
                {
                    // Cleared before the dialog opens, so closing it without an amount leaves no
                    // cashback recorded.
                    descontoCashBack = "";
                    AplicarCashback aplicarCashback = new AplicarCashback(this.txbCodClienteInicioVendas.Text, this.txbNomeClienteInivioVendas.Text, txbValorTotalVenda.Text, parametros.CodEmpresa);
                    aplicarCashback.ShowDialog();

                    // A null valorCashBack means the dialog returned no amount, and nothing
                    // changes.
                    if (aplicarCashback.valorCashBack != null)
                    {
                        descontoCashBack = aplicarCashback.valorCashBack;
                        desconto = decimal.Parse(aplicarCashback.valorCashBack);
                        decimal valortotal = decimal.Parse(txbValorTotalVenda.Text);


                        // Example: total 80,00 and cashback 15,00 show 15,00 as the discount and
                        // 65,00 as the total. Cashback of 80,00 or more only shows the warning.
                        if (desconto < valortotal)
                        {
                            lblDesconto.Text = desconto.ToString("N2");
                            decimal novovalortotal = valortotal - desconto;
                            txbValorTotalVenda.Text = novovalortotal.ToString("N2");
                            txbProduto.Focus();
                        }
                        else
                        {
                            MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Deve ser lançado um produto para aplicar o Cashback");
                txbProduto.Focus();
            }
        }

        /// <summary>
        /// Runs the same customer lookup when the field loses focus. It differs from the Enter
        /// handler in three ways: empty text only clears the code and returns without resetting the
        /// discount, a found customer does not move focus by itself, and several matches still open
        /// PesquisaCliente.
        /// </summary>
        private void txbNomeClienteInivioVendas_Leave(object sender, EventArgs e)
        {
            Boolean cli = false;
            conn.desconectar();
            //------------------------- NOVA CONSULTA SEM GRID --------------------------//
            try
            {
                if (txbNomeClienteInivioVendas.Text == "")
                {
                    txbCodClienteInicioVendas.Text = "";
                    return;
                }

                if (char.IsDigit(txbNomeClienteInivioVendas.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";
                        SqlCommand comando = new SqlCommand(sql, conn.conectar());
                        comando.Parameters.AddWithValue("@codigo", txbNomeClienteInivioVendas.Text);
                        conn.conectar();
                        using (IDataReader leitor = comando.ExecuteReader())
                        {
                            // If the code is not found, indexing the reader after a failed Read
                            // throws, and the catch below clears both fields.
                            leitor.Read();
                            txbCodClienteInicioVendas.Text = leitor[0].ToString();
                            txbNomeClienteInivioVendas.Text = leitor[1].ToString();
                            cli = true;
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeClienteInivioVendas.Focus();
                        txbCodClienteInicioVendas.Text = "";
                        txbNomeClienteInivioVendas.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeClienteInivioVendas.Focus();
                    }
                }
                else
                {
                    string sql2 = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like  '%' + @nome + '%' and TipoCliente = 'NORMAL'";
                    SqlCommand comando2 = new SqlCommand(sql2, conn.conectar());
                    comando2.Parameters.AddWithValue("@nome", txbNomeClienteInivioVendas.Text);
                    conn.conectar();
                    SqlDataReader leitor2 = comando2.ExecuteReader();

                    if (!leitor2.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodClienteInicioVendas.Text = "";
                        txbNomeClienteInivioVendas.Text = "";
                        txbNomeClienteInivioVendas.Focus();
                        conn.desconectar();
                        return;
                    }

                    int qtd = 0;
                    int codCliente = 0;
                    string nomeCliente = "";
                    while (leitor2.Read())
                    {
                        codCliente = Convert.ToInt32(leitor2[0].ToString());
                        nomeCliente = leitor2[1].ToString();
                        qtd++;
                    }

                    // Zero matches already returned above, so this branch means several customers
                    // matched.
                    if (qtd != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeClienteInivioVendas.Text;
                        PesquisaCliente tela = new PesquisaCliente(false);
                        tela.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeClienteInivioVendas.Text = parametros.pesquisa;
                            txbCodClienteInicioVendas.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodClienteInicioVendas.Text = "";
                            txbNomeClienteInivioVendas.Focus();
                        }
                    }
                    else
                    {
                        txbNomeClienteInivioVendas.Text = nomeCliente;
                        txbCodClienteInicioVendas.Text = codCliente.ToString();
                    }

                }


            }
            catch (Exception s)
            {
                MessageBox.Show(s.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //------------------------- FIM NOVA CONSULTA SEM GRID --------------------------//


            if (this.dgvProdutoaa.RowCount > 0)
            {
                // With desconto at 0, the discount label resets to 0,00 and a positive total is
                // only reformatted. After that, focus moves to the product field.
                desconto = 0.00M;
                descontoCashBack = "";
                decimal valortotal = decimal.Parse(txbValorTotalVenda.Text);

                if (desconto < valortotal)
                {
                    lblDesconto.Text = desconto.ToString("N2");
                    decimal novovalortotal = valortotal - desconto;
                    txbValorTotalVenda.Text = novovalortotal.ToString("N2");
                    txbProduto.Focus();
                }
                else
                {
                    MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK,
                   MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Strips carriage returns and line feeds from the product text and writes it back. If the
        /// text starts with a digit, it calls insereQuantidade, then clears the field and refocuses
        /// it. Example: "3\r\n" becomes "3" and goes to insereQuantidade. Text that does not start
        /// with a digit is left in the field.
        /// </summary>
        private void calculaQuantidade()
        {
            if (txbProduto.Text == "") return;
            string valor = txbProduto.Text;
            valor = valor.Replace("\n", "");
            valor = valor.Replace("\r", "");
            txbProduto.Text = valor;
            if (valor == "") return;

            if (char.IsDigit(txbProduto.Text[0]))
            {
                insereQuantidade();
                txbProduto.Text = "";
                txbProduto.Focus();
            }

        }

    }

}
