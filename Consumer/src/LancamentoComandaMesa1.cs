/*
 * Handles the money and record-keeping side of a table/tab ("comanda") sale screen, reading and
 * writing SQL Server tables through the shared `conn` helper. `conn.conectar()` supplies each
 * command's connection, and `conn.desconectar()` brackets most queries. The PIX handler sums what
 * was already received on the open tab and opens the payment dialog for the remainder. It then
 * hands the returned payment list to `adicionaPagamentoParcial` and `gravaVendaPagamentos`.
 * `InsereVendaD` and `InsereEstoque` walk the product grid row by row to write sale items and
 * stock movements, both keyed by `codigovenda` (which `BuscaCodigoVenda` fills). Other members
 * build a WhatsApp order summary, toggle the SAT/NFC-e flags, apply a cashback discount after a
 * permission check, resolve the customer typed in the name box, and read a scale weight from a
 * local TCP service.
 */
using System;
using Consumer.Classes;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;
using System.Collections.Generic;
using ACBrLib.PosPrinter;
using ACBrLib.Core.DFe;
using Principal;
using MetroFramework.Controls;
using Principal.Aplicacoes;
using Principal.Classes;
using System.Diagnostics;
using Consumer.Aplicacoes;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using Consumer.Properties;
using MetroFramework;
using ACBrLib.BAL;
using System.Text;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
        /// <summary>
        /// PIX payment: does nothing while the product grid is empty. The amount offered is the
        /// sale total minus whatever was already received on the open tab.
        /// </summary>
        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvProduto.Rows.Count > 0)
            {

                decimal totalpagamento = 0;
                string totalvenda = txbValorTotalVenda.Text;
                // The total is parsed with the current culture, the same culture the form uses
                // when writing it with ToString("N2").
                decimal totalpagamentocomanda = decimal.Parse(totalvenda);
                decimal valorrestante = 0;

                conn.desconectar();

                // Sums ComandaReceber values only for tabs still open (Situacao 'O') with this
                // number and company; isnull makes the sum 0 when nothing was received, so the
                // query always yields exactly one row.
                string consultaRecebido = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC " +
                    "where NumeroComanda = @NumeroComanda and Situacao = 'O' and CodEmp = @CodEmp";

                SqlCommand comandoRecebido = new SqlCommand(consultaRecebido, conn.conectar());
                comandoRecebido.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
                comandoRecebido.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer.ToString());
                conn.conectar();
                SqlDataReader readerRecebido = comandoRecebido.ExecuteReader();
                if (readerRecebido.HasRows == true)
                {
                    while (readerRecebido.Read())
                    {
                        // The aggregate returns a single row, so the loop runs once and leaves
                        // that sum in totalpagamento.
                        totalpagamento = decimal.Parse(readerRecebido["Valor"].ToString());
                    }
                }
                conn.desconectar();

                // Example: sale total 100.00 with 40.00 already received on the tab gives 60.00,
                // which is passed to the dialog as two-decimal text.
                valorrestante = totalpagamentocomanda - totalpagamento;

                FormaPagamentoPDV formaPagamentoPix = new FormaPagamentoPDV("PIX",
                    valorrestante.ToString("N2"),
                    txbTerminal.Text,
                    parametros.CodEmpresaConsumer,
                    parametros.usuarioConsumer,
                    txbVenda.Text);

                formaPagamentoPix.ShowDialog();

                // The list is cleared before the result check, so a dialog closed without
                // finishing leaves listaPagamento empty.
                listaPagamento.Clear();

                if (formaPagamentoPix.finalizouPagamento)
                {


                    // The dialog's list replaces the form's list. The partial payment is applied
                    // first and the sale payments are written afterwards, both working from this
                    // list.
                    listaPagamento = formaPagamentoPix.listaPagamento;

                    adicionaPagamentoParcial();

                    gravaVendaPagamentos();
                }
            }
        }
        /// <summary>
        /// Sets both txbVenda and the codigovenda field, which InsereVendaD and InsereEstoque use
        /// as the sale key for every row they write.
        /// </summary>
        private void BuscaCodigoVenda()
        {
            // This terminal's highest sale code is treated as the current sale. isnull gives 0 when
            // it has none.
            string consulta = "select isnull(max(codigo),0) as Codigo from vendac where Terminal = @Terminal";

            SqlCommand command = new SqlCommand(consulta, conn.conectar());
            command.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader reader = command.ExecuteReader();
            if (reader.HasRows == true)
            {
                while (reader.Read())
                {
                    txbVenda.Text = Convert.ToString(reader["Codigo"]);
                    codigovenda = Convert.ToInt32(reader["Codigo"]);
                }
            }

            conn.desconectar();
        }
        /// <summary>
        /// Returns the highest ContaReceber code, or 0 when the table is empty. The first row read
        /// is returned straight from inside the loop.
        /// </summary>
        private int buscaCodigoReceber()
        {
            conn.desconectar();

            string consulta = "select isnull(max(codigo),0) as Codigo from ContaReceber";

            SqlCommand command = new SqlCommand(consulta, conn.conectar());
            conn.conectar();
            SqlDataReader reader = command.ExecuteReader();
            if (reader.HasRows == true)
            {
                while (reader.Read())
                {
                    return Convert.ToInt32(reader["Codigo"]);
                }
            }

            conn.desconectar();

            return 0;
        }

        /// <summary>
        /// Stores the code of the terminal's open ('A') cash register for this company in
        /// CodigoCaixa; when no register is open, CodigoCaixa keeps whatever value it had.
        /// </summary>
        public void VerificaCaixa()
        {
            //REALIZA VERIFICAÇÃO DE FECHAMENTO DO CAIXA E DE TERMINAL
            string consulta = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
             
            SqlCommand comandoCaixa = new SqlCommand(consulta, conn.conectar());
            comandoCaixa.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            comandoCaixa.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer.ToString());
            conn.conectar();
            SqlDataReader reader = comandoCaixa.ExecuteReader();
            if (reader.HasRows == true)
            {
                while (reader.Read())
                {
                    CodigoCaixa = Convert.ToString(reader["Codigo"]);
                }
                conn.desconectar();
            }

        }
        /// <summary>
        /// Balance = sum of non-reversed credits ('C') minus sum of non-reversed debits ('D') for
        /// the account. It runs both queries on the shared `comando` field.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            //busca saldo em dinheiro de todas as operações realizadas até aquele momento, somente filtrando pela conta
            conn.desconectar();
            conn.conectar();
            // Parameters are cleared once here; the second query below reuses the same @CodConta
            // parameter, so it must not be cleared between the two.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodConta", codigoconta.ToString());
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = @CodConta";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();
            decimal totalCreditos = decimal.Parse(reader["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = @CodConta";
            SqlDataReader reader2 = comando.ExecuteReader();
            reader2.Read();
            decimal totalDebitos = decimal.Parse(reader2["Valor"].ToString());
            conn.desconectar();

            decimal totalsaldo = 0;

            totalsaldo = totalCreditos - totalDebitos;

            // Turns a comma-decimal text into a dot-decimal one, e.g. 1500,25 becomes 1500.25, by
            // first dropping dots and then swapping the comma.
            string saldoTexto = totalsaldo.ToString();
            saldoTexto = saldoTexto.Replace(".", "");
            saldoTexto = saldoTexto.Replace(',', '.');

            return saldoTexto;

        }

        /// <summary>
        /// Writes one VendaD row per grid row under codigovenda. The subtotal discount and the
        /// service/delivery fee are spread over the items in proportion to each item's total. Grid
        /// columns used: 0 item number, 1 product code, 2 name, 3 unit, 4 unit price, 5 quantity, 6
        /// item total, 7 cost.
        /// </summary>
        public void InsereVendaD()
        {
            decimal txbvalortotal = decimal.Parse(lblSubTotal.Text);
            decimal descontocampo = decimal.Parse(lblDesconto.Text);
            // A zero subtotal makes the proportional divisions below throw DivideByZeroException,
            // which the catch turns into a message box.
            decimal taxaval = decimal.Parse(txbTaxaServicoEntrega.Text);

            string query = "" +
           "insert into VendaD (CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, AcrescimoTotal) " +
           "values (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal,  @PrecoCusto, @DescontoTotal, @AcrescimoTotal)";

            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    // This local command shadows the `comando` field; the field is used separately
                    // below for the tab status update.
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    string precoTotalTexto = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                    // Converts a grouped comma-decimal text such as 1.234,56 to 1234.56, which is
                    // then parsed with the invariant culture or sent as text.
                    precoTotalTexto = precoTotalTexto.Replace(".", "");
                    precoTotalTexto = precoTotalTexto.Replace(',', '.');

                    string precoVendaTexto = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                    precoVendaTexto = precoVendaTexto.Replace(".", "");
                    precoVendaTexto = precoVendaTexto.Replace(',', '.');

                    string precoCustoTexto = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                    precoCustoTexto = precoCustoTexto.Replace(".", "");
                    precoCustoTexto = precoCustoTexto.Replace(',', '.');

                    string quantidadeTexto = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    decimal precoTotalItem = decimal.Parse(precoTotalTexto, CultureInfo.InvariantCulture.NumberFormat);
                    // Example: subtotal 200.00, discount 20.00, item total 50.00 gives 5.00; with
                    // a 10.00 fee the same item gets 2.50 as its surcharge.
                    decimal descontoProporcional = precoTotalItem * descontocampo / txbvalortotal;
                    decimal descontoItem = decimal.Round(descontoProporcional, 2);

                    decimal acrescimoProporcional = precoTotalItem * taxaval / txbvalortotal;
                    decimal acrescimoItem = decimal.Round(acrescimoProporcional, 2);

                    decimal calculatotal = decimal.Parse(Convert.ToString(dgvProduto.Rows[i].Cells[6].Value)) - descontoProporcional;
                    decimal calculatotalunitario = decimal.Parse(Convert.ToString(dgvProduto.Rows[i].Cells[4].Value)) - descontoProporcional / decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());

                    decimal totalfinaldescitens = decimal.Round(calculatotal, 2);
                    decimal totalfinalunitario = decimal.Round(calculatotalunitario, 2);

                    string comanda = lblComandaMesa.Text;

                    // Item prices, quantity and cost are sent as dot-decimal strings, while the
                    // discount and surcharge are sent as rounded decimals.
                    comando.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                    comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                    comando.Parameters.AddWithValue("@PrecoVenda", precoVendaTexto);
                    comando.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                    comando.Parameters.AddWithValue("@PrecoTotal", precoTotalTexto);
                    comando.Parameters.AddWithValue("@PrecoCusto", precoCustoTexto);
                    comando.Parameters.AddWithValue("@DescontoTotal", descontoItem);
                    comando.Parameters.AddWithValue("@AcrescimoTotal", acrescimoItem);
                    comando.CommandText = query;
                    // There is no transaction here, so item rows inserted before a failing row
                    // stay in VendaD.
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();

                    // Marks the open tab as 'L'. This runs once per grid row, but after the first
                    // pass no row is still 'O', so later passes update nothing.
                    this.comando.Parameters.Clear();
                    this.comando.Parameters.AddWithValue("@NumeroComanda", comanda);
                    this.comando.CommandText = "Update ComandaC set Situacao = 'L' where NumeroComanda = @NumeroComanda and situacao = 'O'";
                    this.comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);




            }
        }
        /// <summary>
        /// Records one stock exit per grid row for the current sale. Products that `componentes`
        /// reports as composed ("S") are handed to `insereEstoqueProdutosComponentes`, which
        /// receives the raw quantity text. Every other product gets a direct 'S' row in Estoque.
        /// </summary>
        public void InsereEstoque()
        {

            string query = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) " +
                "values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";

            //inserir o estoque
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    string quantidadeTexto = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);//QUANTIDADE
                    quantidadeTexto = quantidadeTexto.Replace(".", "");
                    quantidadeTexto = quantidadeTexto.Replace(',', '.');

                    string dataMovimento = txbDataAtual.Text;
                    // The screen date is parsed with the current culture and stored as yyyy-MM-dd
                    // text.
                    dataMovimento = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    // The product code in column 1 must parse as an int; otherwise the exception
                    // is caught and shown, and rows already processed stay recorded.
                    if (componentes.verificaSeComponentes(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()),
                                                             dgvProduto.Rows[i].Cells[5].Value.ToString(), 
                                                             codigovenda.ToString(), dataMovimento, 
                                                             parametros.CodEmpresaConsumer,
                                                             "VENDA",
                                                             0);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                        comando.Parameters.AddWithValue("@TipoMovimento", "S");
                        comando.Parameters.AddWithValue("@Quantidade", quantidadeTexto);
                        comando.Parameters.AddWithValue("@Entrada", 0);
                        comando.Parameters.AddWithValue("@Venda", codigovenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comando.Parameters.AddWithValue("@Data", dataMovimento);
                        comando.Parameters.AddWithValue("@Observacao", "VENDA");
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer);
                        comando.CommandText = query;
                        comando.ExecuteNonQuery();
                    }                    
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Turns SAT emission off, matching the "off" branch of menuEmiteSAT_Click: sat 1 with
        /// satativo "N" means inactive.
        /// </summary>
        private void desativasat()
        {
            lblSAT.Text = "";
            satativo = "N";
            sat = 1;
        }
        public string pagamentoImpressao { get; set; }
        public string clienteImpressao { get; set; }
        public string vencimentoImpressao { get; set; }
        /// <summary>
        /// Lists the items of the tab in codigocomanda for the WhatsApp summary, with quantity as
        /// N3 text and prices as N2 text. Because PrecoTotal and Quantidade are also in the GROUP
        /// BY, only rows equal in every listed column are merged into one line. It returns an empty
        /// list when the tab has no items.
        /// </summary>
        private List<produtosComanda> buscaProdutosComandaResumido()
        {
            produtosComanda prcomanda = null;

            List<produtosComanda> resultado = new List<produtosComanda>();
            resultado.Clear();

            conn.desconectar();

            string consulta = "select CodProduto, NomeProduto, ObservacaoItem, PrecoVenda, sum(PrecoTotal) as PrecoTotal," +
                " sum(Quantidade) as Quantidade, NumeroComanda, d.Complemento from ComandaD d " +
                " inner join ComandaC c on c.Codigo = d.CodComandaC where d.CodComandaC = @CodComandaC  group by CodProduto, NomeProduto, ObservacaoItem, " +
                " PrecoVenda, PrecoTotal, Quantidade, NumeroComanda, d.Complemento";

            SqlCommand comando = new SqlCommand(consulta, conn.conectar());
            comando.Parameters.AddWithValue("@CodComandaC", codigocomanda.ToString());
            conn.conectar();
            SqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows == true)
            {
                while (reader.Read())
                {
                    prcomanda = new produtosComanda();
                    decimal qtdpedido = decimal.Parse(reader["Quantidade"].ToString());
                    decimal precovd = decimal.Parse(reader["PrecoVenda"].ToString());
                    decimal precotal = decimal.Parse(reader["PrecoTotal"].ToString());
                    prcomanda.descricaoproduto = reader["NomeProduto"].ToString();
                    prcomanda.quantidade = qtdpedido.ToString("N3");
                    prcomanda.precovenda = precovd.ToString("N2");
                    prcomanda.precototal = precotal.ToString("N2");
                    prcomanda.complemento = reader["Complemento"].ToString();

                    resultado.Add(prcomanda);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Builds and sends an order summary to the customer once the user confirms in the
        /// EnviarWhats dialog. The dynamic parameter FORMA_ENVIO_MENSAGEM_WHATSAPP chooses the
        /// route: "A" (the default) sends through the messaging API, and any other value opens a
        /// WhatsApp web link in Chrome.
        /// </summary>
        private void enviarWhats(string pagamento)
        {
            EnviarWhats _enviarwhats = new EnviarWhats();
            _enviarwhats.ShowDialog();
            if (_enviarwhats.opcao)
            {
                EnviandoMensagem _enviandomensagem = new EnviandoMensagem("PEDIDO POR WHATSAPP");
                _enviandomensagem.Show();

                string mensagem = "Olá, " + txbNomeClienteInivioVendas.Text + " aqui está o resumo do seu pedido";
                mensagem += "\nData: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();

                string servico;
                servico = "";

                // Delivery takes precedence over counter; when neither flag is set the service
                // line stays blank.
                if (delivery) servico = "Delivery";
                else if (balcao) servico = "Balcão";

                mensagem += "\n\nTipo de serviço: " + servico;

                mensagem += "\n\nNome: " + txbNomeClienteInivioVendas.Text;
                mensagem += "\nTelefone: " + telefonecliente;

                mensagem += "\nEndereço: " + enderecocliente;
                mensagem += "\nNúmero: " + numeroenderecocliente;
                mensagem += "\nBairro: " + bairrocliente;


                mensagem += "\n\nForma de Pagamento: " + pagamento;

                mensagem += "\n\nValores ";

                mensagem += "\nProdutos: R$ " + lblSubTotal.Text;
                mensagem += "\nEntrega: R$ " + txbTaxaServicoEntrega.Text;
                mensagem += "\nTotal: R$ " + txbValorTotalVenda.Text;

                List<produtosComanda> listaprodutoscomanda = new List<produtosComanda>();

                listaprodutoscomanda = buscaProdutosComandaResumido();

                mensagem += "\n\nPedido: ";

                for (int i = 0; i < listaprodutoscomanda.Count; i++)
                {
                    // quantidade was written with N3 in the current culture, so parsing it with
                    // the same culture restores the number.
                    decimal qtd = decimal.Parse(listaprodutoscomanda[i].quantidade);

                    string casasDecimais = "N3";

                    // The quantity decimal-places parameter selects N0, N1 or N2; any other value
                    // keeps N3.
                    if (pdQuantidadeCasasDecimaisProdutos == "0")
                        casasDecimais = "N0";
                    if (pdQuantidadeCasasDecimaisProdutos == "1")
                        casasDecimais = "N1";
                        if (pdQuantidadeCasasDecimaisProdutos == "2")
                        casasDecimais = "N2";

                    mensagem += "\n" + qtd.ToString(casasDecimais) + " - " + listaprodutoscomanda[i].descricaoproduto;

                    if(listaprodutoscomanda[i].complemento != "")
                    {
                        if((listaprodutoscomanda[i].complemento) != null)
                        {
                            string separaString = null;
                            separaString = listaprodutoscomanda[i].complemento;

                            // The complement is pipe-separated and its first part is skipped.
                            // Example: "X|BACON|CHEESE" adds the lines " > bacon" and " > cheese".
                            string[] partesComplemento = separaString.Split('|');

                            for (int p = 0; p < partesComplemento.Length; p++)
                            {

                                if (p > 0)
                                {
                                    mensagem += "\n > " + partesComplemento[p].ToLower();
                                }                               
                            }
                        }
                    }
                }

                mensagem += "\n\n" + mensagemPadraoWhats;

                if (pd.buscaParametroDinamico("FORMA_ENVIO_MENSAGEM_WHATSAPP", parametros.CodEmpresaConsumer, "CONSUMER", "FORMA DE ENVIO DA MENSAGEM DE WHATSAPP PARA O CLIENTE SE SERÁ POR API OU LINK NO NAVEGADOR. A=API L=LINK. PADRÃO:A", "A") == "A")
                {
                    try
                    {
                        string ApiKey = pd.buscaParametroDinamico("CHAVE_APIKEY_WHATSAPP", parametros.CodEmpresaConsumer, "GERAL", "CHAVE API GERADA PELA FORNECEDORA DE MENSAGEM DE WHATSAPP, ESSA CHAVE É IMPORTANTE PARA GERAR AS MENSAGENS", "");
                        string telefoneemitente = pd.buscaParametroDinamico("CELULAR_EMITENTE_WHATSAPP", parametros.CodEmpresaConsumer, "GERAL", "NÚMERO DO CELULAR EMITENTE PARA ENVIO DE MENSAGENS NO WHATSAPP", "");

                        // With no customer phone, the API route stops quietly without sending or
                        // showing a message.
                        if (telefonecliente == "")
                        {
                            _enviandomensagem.Hide();
                            return;
                        }

                        // Checks the balance and the sender phone's connection state before
                        // sending; each failure shows its own message, hides the progress window
                        // and stops.
                        GenericResult<Whatsapp.RetornoRecebimento> resultadoSaldo = WhatsApp.ConsultarSaldo(ApiKey);

                        if (!resultadoSaldo.Success)
                        {
                            MessageBox.Show("Você não possui saldo suficiente para envio da mensagem", "Saldo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            _enviandomensagem.Hide();
                            return;
                        }

                        GenericResult<Whatsapp.retornoTelefone> result = WhatsApp.statusTelefone(ApiKey, telefoneemitente);

                        if (result.Result.phone_state == "disconnected")
                        {
                            MessageBox.Show("Telefone emitente não conectado na plataforma, verifique antes de continuar", "Telefone não conectado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            _enviandomensagem.Hide();
                            return;
                        }

                        GenericResult<Whatsapp.RetornoRecebimento> resultMsg = WhatsApp.EnvioMensagemTexto(telefoneemitente, telefonecliente, mensagem, ApiKey);

                        if (resultMsg.Success)
                        {
                            _enviandomensagem.Hide();
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível enviar a mensagem!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            _enviandomensagem.Hide();
                        }
                    }
                    catch (Exception r)
                    {
                        _enviandomensagem.Hide();
                        MessageBox.Show(r.Message);
                        return;
                    }
                }
                else
                {
                    // For the link route only newlines and spaces are encoded into the URL; all
                    // other characters are passed as they are.
                    mensagem = mensagem.Replace("\n", "%0D");
                    mensagem = mensagem.Replace(" ", "%20");

                    //link do whatsapp
                    string telefone = telefonecliente;

                    // Strips common phone punctuation, then prefixes the country code 55 in the
                    // link.
                    telefone = telefone.Replace(".", "");
                    telefone = telefone.Replace("-", "");
                    telefone = telefone.Replace("_", "");
                    telefone = telefone.Replace("(", "");
                    telefone = telefone.Replace(")", "");
                    telefone = telefone.Replace(",", "");

                    Process.Start("chrome.exe", "https://api.whatsapp.com/send/?phone=55" + telefone + "&text=" + mensagem);
                    _enviandomensagem.Hide();
                }
            }
        }
        /// <summary>
        /// Toggles SAT emission: sat 0 means active, with satativo "S" and a yellow "SAT" label;
        /// sat 1 means inactive.
        /// </summary>
        private void menuEmiteSAT_Click(object sender, EventArgs e)
        {
            if (sat == 0)
            {
                lblSAT.Text = "";
                satativo = "N";
                sat = 1;
            }
            else
            {
                lblSAT.Text = "SAT";
                lblSAT.ForeColor = System.Drawing.Color.Yellow;
                satativo = "S";
                sat = 0;
            }
        }
        /// <summary>
        /// Toggles NFC-e through the same lblSAT label used for SAT, so the two indicators
        /// overwrite each other; nfce 0 means active.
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
                lblSAT.ForeColor = System.Drawing.Color.Magenta;
                nfce = 0;
            }
        }
               
        /// <summary>
        /// Offers to print the bill only for delivery or counter sales, and prints only when the
        /// user confirms.
        /// </summary>
        private void chamaimpressaocomanda()
        {
            if (delivery || balcao)
            {
                ImprimirComanda _imprimircomanda = new ImprimirComanda();
                _imprimircomanda.ShowDialog();
                if (_imprimircomanda.opcao)
                {
                    impressaoConta();
                }
            }
        }

        private void esToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DescontoPDV();
        }

        private void consultaVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscaVendas _buscavendas = new BuscaVendas("pdv",
                                                        parametros.CodEmpresaConsumer,
                                                        parametros.empresaconsumer,
                                                        parametros.usuarioConsumer,
                                                        emitesat,
                                                        null);
            _buscavendas.Show();
        }

        private void cancelaItenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }

        /// <summary>
        /// Applies a customer's cashback as the sale discount. It needs a user with the
        /// APLICA_CASHBACK permission, a customer chosen at the start of the sale, and at least one
        /// item.
        /// </summary>
        private void btnAplicarCashback_Click(object sender, EventArgs e)
        {
            // The shared credential fields are reset first so that values left from an earlier
            // prompt are not reused. Both still being empty after the dialog means it was
            // cancelled.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha _usuarioSenha = new UsuarioSenha("Aplicar Cashback");
            _usuarioSenha.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "") return;

            buscaPermissaoUsuario _permissao = new buscaPermissaoUsuario();

            if (_permissao.permissaoUsuario("AplicarCashback",
                                            "PERMISSAO",
                                            "APLICA_CASHBACK",
                                            usuario,
                                            senha,
                                            "FINANCEIRO",
                                            "PERMITE APLICAR CASHBACK PARA DAR DESCONTO NA VENDA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (txbCodClienteInicioVendas.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar vazio, lembrando que para utilizar o Cashback, o cliente deve ser inserido no inicio da venda!");
                txbNomeClienteInivioVendas.Focus();
                return;
            }

            if (dgvProduto.RowCount <= 0)
            {
                MessageBox.Show("Deve ser lançado um produto para aplicar o Cashback");
                txbNomeProduto.Focus();
                return;
            }


            valorCashBack = "";

            AplicarCashback _cashback = new AplicarCashback(txbCodClienteInicioVendas.Text,
                                               txbNomeClienteInivioVendas.Text,
                                               txbValorTotalVenda.Text,
                                               parametros.CodEmpresaConsumer);

            _cashback.ShowDialog();

            if (_cashback.valorCashBack != "")
            {
                decimal novodesconto = decimal.Parse(_cashback.valorCashBack);

                // Example: sale 80.00 and cashback 15.00 gives a discount of 15.00 and a total of
                // 65.00. The value replaces any earlier discount rather than adding to it, and a
                // cashback of 80.00 or more is refused.
                if (novodesconto < valortotalvenda)
                {
                    desconto = novodesconto;
                    lblDesconto.Text = desconto.ToString("N2");
                    totalcomdesconto = valortotalvenda - desconto;
                    txbValorTotalVenda.Text = totalcomdesconto.ToString("N2");
                    txbNomeProduto.Focus();
                }
                else
                {
                    MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }
        /// <summary>
        /// Escape closes the form, except for a delivery or counter sale that already has items;
        /// those must be finished through a payment option first.
        /// </summary>
        private void txbNomeClienteInivioVendas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (delivery || balcao)
                {
                    if (dgvProduto.Rows.Count > 0)
                    {
                        MessageBox.Show("Deve ser escolhido uma forma de pagamento para finalizar");
                        return;
                    }
                }
                this.Close();
            }

        }

        private void txbNomeClienteInivioVendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the text box from processing the Return character.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Resolves the customer typed in the name box to an active NORMAL customer. Text starting
        /// with a digit is looked up by code and any other text by a partial name match; the code
        /// box is filled on success.
        /// </summary>
        private void txbNomeClienteInivioVendas_Leave(object sender, EventArgs e)
        {
            conn.desconectar();
            try
            {

                if (txbNomeClienteInivioVendas.Text == "")
                {
                    //Limpa campos
                    txbCodClienteInicioVendas.Text = "";

                    return;
                }

                // Only the first character is tested, so text like "12 Silva" still goes to the
                // code lookup, fails there and is cleared.
                if (Char.IsDigit(txbNomeClienteInivioVendas.Text[0]))
                {

                    try
                    {
                        conn.desconectar();

                        string buscanomecliente = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @Codigo and TipoCliente = 'NORMAL'";

                        SqlCommand comandoCliente = new SqlCommand(buscanomecliente, conn.conectar());
                        comandoCliente.Parameters.AddWithValue("@Codigo", txbNomeClienteInivioVendas.Text);

                        conn.conectar();

                        using (var rdr = comandoCliente.ExecuteReader())
                        {
                            // When no customer has that code, Read returns false and reading
                            // rdr[0] throws; the catch below turns that into the not-found message
                            // and clears both boxes.
                            rdr.Read();
                            txbCodClienteInicioVendas.Text = rdr[0].ToString();
                            txbNomeClienteInivioVendas.Text = rdr[1].ToString();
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
                    string buscanomecliente = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like  '%' + @Nome + '%' and TipoCliente = 'NORMAL'";

                    SqlCommand comandoCliente = new SqlCommand(buscanomecliente, conn.conectar());
                    comandoCliente.Parameters.AddWithValue("@Nome", txbNomeClienteInivioVendas.Text);

                    conn.conectar();

                    SqlDataReader readerCliente = comandoCliente.ExecuteReader();
                    if (!readerCliente.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //Limpa campos
                        txbCodClienteInicioVendas.Text = "";
                        txbNomeClienteInivioVendas.Text = "";

                        conn.desconectar();

                        txbNomeClienteInivioVendas.Focus();

                        return;

                    }
                    else
                    {
                        // Counts the matches; the code and name of the last row read are kept for
                        // the single-match case.
                        int contador = 0;
                        int codigocl = 0;
                        string nomecliente = "";


                        while (readerCliente.Read())
                        {
                            codigocl = Convert.ToInt32(readerCliente[0].ToString());
                            nomecliente = readerCliente[1].ToString();


                            contador++;
                        }

                        // With more than one match, the search dialog opens with the typed text as
                        // its filter and parametros.codigo set to 0. A nonzero code afterwards
                        // means the user picked a customer.
                        if (contador != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeClienteInivioVendas.Text;
                            PesquisaCliente _pesquisacliente = new PesquisaCliente(false, false);
                            _pesquisacliente.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeClienteInivioVendas.Text = parametros.pesquisa;
                                txbCodClienteInicioVendas.Text = parametros.codigo.ToString();
                            }
                            else
                                txbNomeClienteInivioVendas.Focus();

                        }
                        else
                        {
                            txbNomeClienteInivioVendas.Text = nomecliente;
                            txbCodClienteInicioVendas.Text = codigocl.ToString();
                        }
                    }

                }
            }

            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }

        /// <summary>
        /// Returns whatever text the local scale service sends, without parsing it, or "0" when the
        /// connection or the read fails.
        /// </summary>
        private string LerPesoDaBalanca()
        {
            try
            {                
                // Conecta no serviço local da balança na porta 9090
                using (TcpClient client = new TcpClient("127.0.0.1", 9090))
                using (NetworkStream stream = client.GetStream())
                {
                    // Buffer para receber a resposta
                    byte[] data = new byte[1024];
                    // One Read call returns what has arrived so far, up to 1024 bytes; no further
                    // reads are made.
                    int bytes = stream.Read(data, 0, data.Length);

                    // Converte bytes para string
                    string resposta = Encoding.UTF8.GetString(data, 0, bytes);

                    return resposta;
                }
            }
            catch (Exception)
            {
                return "0";
            }            
        }
    }
}
