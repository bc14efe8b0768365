/*
 * Lists clients with open credit ('CRD') receivables that are due today or earlier. For a chosen
 * client it shows each title with interest and fine added, saves a collection schedule on those
 * titles, and sends a WhatsApp collection message or due-date reminder, optionally with a Mercado
 * Pago Pix link. Load reads the rate parameters first, then buscaTudo fills the client grid, which
 * in turn loads the first client's titles. Clicks and key presses on the client grid reload the
 * titles and set nomeCliente. Saving, both messages and the Pix amount all work on whatever titles
 * and total the titles grid currently shows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MercadoPago.Client.Common;
using MercadoPago.Client.Payment;
using MercadoPago.Config;
using MercadoPago.Resource.Payment;
using System.Data.SqlClient;
using Principal.Classes;
using MercadoPago.Client;
using System.Web;
using System.Diagnostics;
using System.Net.Http;
using RestSharp;
using Microsoft.Toolkit.Uwp.Notifications;

namespace Principal.Aplicacoes {
    public partial class CobrancaReceber : Form {
        /// <summary>
        /// Database helper shared by every query in this form; conectar and desconectar are called
        /// around each read and write.
        /// </summary>
        Conexao conn = new Conexao();

        /// <summary>
        /// Command reused for the scheduling updates. Load binds it to a connection, so
        /// gravaAgendamento depends on Load having run, and its parameters are cleared before each
        /// title.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        Classes.Whatsapp WhatsApp = new Classes.Whatsapp();
        Classes.BuscaParametroDinamico pd = new Classes.BuscaParametroDinamico();
        BuscaParametros parametro = new BuscaParametros();
        Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();

        /// <summary>
        /// Closing text for every WhatsApp message. Load reads it once from the
        /// "MensagemPadraoCobrancaWhats" parameter, and it is appended after the fixed wording.
        /// </summary>
        private string mensagemPadraoWhats = "";
        /// <summary>
        /// Name used in the message greetings and in the Pix description. It is set from the client
        /// grid's Fantasia column on click or key up and emptied first, so it is still empty after
        /// Load until the user picks a client.
        /// </summary>
        private string nomeCliente = "";

        private decimal ValorDeCobranca;
        /// <summary>
        /// Rate settings read in Load: the monthly interest percent and the days late before
        /// interest applies, together with percentualmulta and diascobrancamulta for the fine.
        /// Every default is "0", which turns both charges off in buscaReceber.
        /// </summary>
        private decimal jurosreceber = 0;
        private decimal diasiniciocobrancajutos = 0;
        private float diascobrancamulta = 0;

        public bool pagamentoTudoCerto = false;

        Payment payment;
        String token;
        String cliente;
        String cpf;
        String email;
        decimal percentualmulta = 0;
        /// <summary>
        /// Id of the payment created by the last gerarPagamentoAsync call. It is reset to 0 at the
        /// start of each call, so it is still 0 when creation fails.
        /// </summary>
        public long Idgerado { get; set; }
        String urlPIX = "";

        public CobrancaReceber() {
            InitializeComponent();
        }

        private void Cobranca_Load(object sender, EventArgs e) {
            // Binds the shared update command to a connection; this must happen before any
            // gravaAgendamento call.
            comando.Connection = conn.conectar();

            // The scheduling fields start at the current date and time, and limpaTela restores the
            // same values after a save.
            dateAgendamento.Text = DateTime.Now.ToShortDateString();
            txbHoraAgendamento.Text = DateTime.Now.ToString("HH:mm");

            // Each value comes back as text with "0" as the default and is parsed with the current
            // culture's number format.
            jurosreceber = decimal.Parse(pd.buscaParametroDinamico("PERCENTUAL_JUROS_BAIXA_RECEBER", parametros.CodEmpresa, "FINANCEIRO", "PERCENTUAL DE JUROS COBRADO NOS TÍTULOS EM ABERTO NA TELA DE BAIXA A RECEBER. PADRÃO: 0", "0"));
            diasiniciocobrancajutos = decimal.Parse(pd.buscaParametroDinamico("DIAS_INICIO_COBRANCA_JUROS_BAIXA_RECEBER", parametros.CodEmpresa, "FINANCEIRO", "QUANTIDADE DE DIAS PARA INÍCIO DE COBRANÇA DOS JUROS NA TELA DE BAIXA DE TÍTULOS A RECEBER. PADRÃO: 0", "0"));
            percentualmulta = decimal.Parse(pd.buscaParametroDinamico("PERCENTUAL_MULTA_BAIXA_RECEBER", parametros.CodEmpresa, "FINANCEIRO", "PERCENTUAL DE MULTA A COBRAR SOBRE A PARCELA DA BAIXA DE CONTA A RECEBER. PADRÃO: 0", "0"));
            diascobrancamulta = float.Parse(pd.buscaParametroDinamico("DIAS_COBRANCA_MULTA_BAIXA_RECEBER", parametros.CodEmpresa, "FINANCEIRO", "DIAS DE ATRASO PARA REALIZAR A COBRANÇA DA MULTA SOBRE A PARCELA DA BAIXA DE TÍTULO A RECEBER. PADRÃO: 0", "0"));
            mensagemPadraoWhats = parametro.buscaParamentrosString("MensagemPadraoCobrancaWhats");
            buscaTudo();
        }

        /// <summary>
        /// Single refresh entry point, used by Load, by the Atualizar button and after a save. It
        /// rebuilds the client grid, which then reloads the titles grid.
        /// </summary>
        private void buscaTudo() {
            buscaReceberNovos();
        }

        #region Teclas

        private void Cobranca_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is on, so these keys reach the form before the focused control. Escape
            // closes the form, and Enter is turned into Tab (Shift+Enter into Shift+Tab) to move
            // between fields.
            if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
            if (e.KeyCode == Keys.Return) {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void Cobranca_KeyPress(object sender, KeyPressEventArgs e) {
            // Marks the Enter character as handled so it is not typed into the focused control;
            // this also keeps Enter from adding a line in the multiline observation box.
            if (e.KeyChar == (char)Keys.Enter) {
                e.Handled = true;
            }
        }

        #endregion

        #region Buscas de dados

        /// <summary>
        /// Fills the client grid with the open credit titles due today or earlier, grouped by
        /// client. It then loads the first row's titles and totals the open amounts.
        /// </summary>
        private void buscaReceberNovos() {
            // The titles grid is cleared here too, so it does not keep showing an earlier client
            // when the new query returns no rows.
            dgvReceberNovos.DataSource = null;
            dgvReceberNovos.Rows.Clear();
            dgvReceberNovos.Refresh();

            dgvReceber.Rows.Clear();

            conn.desconectar();
            // Grouping also uses the schedule, observation, contact and client columns. A client
            // whose open titles carry different scheduling values therefore shows up in more than
            // one row, each with its own partial sum. The schedule is rendered as dd/mm/yyyy text
            // plus hh:mi:ss, and a null schedule gives null text.
            string comandoDgv = "select CodCliente, NomeCliente, sum(Valor) Valor, CONVERT(VARCHAR(10), DataHoraAgendamento, 103) + ' '  + convert(VARCHAR(8), DataHoraAgendamento, 14) as DataHoraAgendamento,  ObservacaoAgendamento, ContatoCobranca, Celular, cli.Apelido, isnull(cli.EmiteBoleto,'S') EmiteBoleto from ContaReceber rec inner join Cliente cli on rec.CodCliente = cli.Codigo " +
                "where TipoPagamento = 'CRD' and DataVencimento <= GETDATE() and CodEmp = @codEmp and DataPagamento is null and valorpago is null " +
                " group by rec.CodCliente, NomeCliente, DataHoraAgendamento, ObservacaoAgendamento, ContatoCobranca, cli.Celular, cli.Apelido, cli.EmiteBoleto";
            SqlCommand comandoTable = new SqlCommand(comandoDgv, conn.conectar());
            comandoTable.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader table = comandoTable.ExecuteReader();
            if (table.HasRows) {
                while (table.Read()) {
                    // The sum passes through float before it is shown with two decimals, and the
                    // column then holds formatted text rather than a number.
                    float valor = float.Parse(table["Valor"].ToString());
                    // The Cliente column comes from a separate Nome lookup per row, not from
                    // NomeCliente in the query. The value order must match the nine designer
                    // columns, because other handlers read cells by index (0 code, 2 value, 4
                    // schedule, 7 Fantasia).
                    dgvReceberNovos.Rows.Add(table["CodCliente"].ToString(), campo.buscaCampoTabela("Nome", "Cliente", table["CodCliente"].ToString()),
                        valor.ToString("N2"), table["Celular"].ToString(), table["DataHoraAgendamento"].ToString(), table["ContatoCobranca"].ToString(), table["ObservacaoAgendamento"].ToString(), table["Apelido"].ToString(), table["EmiteBoleto"].ToString());
                }
                
                // Only the first row's client is loaded automatically; other clients are loaded by
                // the click and key handlers.
                buscaReceber(int.Parse(dgvReceberNovos.Rows[0].Cells[0].Value.ToString()));
            }

            // Totals the "Valor em Aberto" column by converting each formatted cell back to
            // decimal; an empty grid gives zero.
            txbTotalReceberAberto.Text = dgvReceberNovos.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");
            conn.desconectar();
        }
        /// <summary>
        /// Loads one client's open, due credit titles into the titles grid, oldest due date first.
        /// It adds interest and fine to each amount and writes the grid total.
        /// </summary>
        private void buscaReceber(int codigocliente) {
            dgvReceber.Rows.Clear();

            conn.desconectar();
            // The dates come back as dd/mm/yyyy text, and DataVencimento is parsed back below with
            // DateTime.Parse under the machine's culture.
            string comandoDgv = "select Codigo, Valor, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where " +
                "DataPagamento is null and valorpago is null and TipoPagamento = 'CRD' and DataVencimento <= GETDATE() and " +
                "CodCliente = '" + codigocliente.ToString() + "' order by ContaReceber.DataVencimento";
            SqlCommand comandoTable = new SqlCommand(comandoDgv, conn.conectar());
            conn.conectar();
            SqlDataReader table = comandoTable.ExecuteReader();
            if (table.HasRows) {
                while (table.Read()) {
                    decimal valordevido = decimal.Parse(table["Valor"].ToString()); // Valor base da conta
                    decimal acrescimo = 0;
                    decimal resultado = 0;
                    decimal valorBase = valordevido;
                    //percentual de juros
                    decimal percentualJuros = jurosreceber;
                    //data vencimento do item selecionado
                    DateTime datavencimento = DateTime.Parse(table["DataVencimento"].ToString());
                    //data de hoje
                    DateTime datahoje = DateTime.Now;
                    //dias  até agora
                    int totaldias = (datahoje - datavencimento).Days;

                    //Valor inicio dos juros
                    if (totaldias > diasiniciocobrancajutos) {
                        // Simple interest, with the monthly percent spread over 30 days. Example:
                        // 100.00 due 10 days ago at 3% a month with a 0-day threshold gives a
                        // daily rate of 0.001 and 100 × 1.01 = 101.00, so acrescimo is 1.00.
                        decimal jurosdiarios = percentualJuros / 30 / 100;
                        resultado = valorBase * (1 + jurosdiarios * totaldias);
                        acrescimo = resultado - valorBase;
                    }

                    //Multa
                    if (percentualmulta > 0) {
                        // The fine is a flat percent of the original amount, not of the amount
                        // with interest. Continuing the example with a 2% fine after 5 days:
                        // 101.00 + 2.00 = 103.00, so acrescimo is 3.00.
                        if (totaldias > diascobrancamulta) {
                            // If interest did not apply, resultado is still 0, so it starts from
                            // the base amount before the fine is added.
                            if (resultado == 0)
                                resultado = valorBase;
                            decimal valorMulta = valorBase * percentualmulta / 100;
                            resultado += valorMulta;
                            acrescimo = resultado - valorBase;
                        }
                    }

                    // Only the grid shows the charged amount; the stored title value is not
                    // changed.
                    valordevido = valordevido + acrescimo;
                    dgvReceber.Rows.Add(table["Codigo"].ToString(), valordevido.ToString("N2"), table["DataMovimento"].ToString(), table["DataVencimento"].ToString());
                    dgvReceber.ClearSelection();
                }
            }
            else {
                // This message appears on every reload where the client has no open due titles,
                // including the automatic one, and the total below then becomes zero.
                MessageBox.Show("Nenhuma informação foi encontrada!");
            }

            // The messages quote this text as the total and the Pix amount is parsed from it, so
            // it must match the titles currently in the grid.
            txbTotalReceberGrid.Text = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
            conn.desconectar();
        }

        #endregion

        #region Eventos Click
        /// <summary>
        /// A click on a client row sets nomeCliente from the Fantasia column (index 7) and loads
        /// that client's titles. A header click (RowIndex -1) only clears the name.
        /// </summary>
        private void dgvClientes_CellClick(object sender, DataGridViewCellEventArgs e) {
            nomeCliente = "";
            if (dgvReceberNovos.Rows.Count > 0) {
                if (e.RowIndex < 0)
                    return;
                else {
                    int codcli = int.Parse(dgvReceberNovos.Rows[e.RowIndex].Cells[0].Value.ToString());
                    nomeCliente = dgvReceberNovos.Rows[e.RowIndex].Cells[7].Value.ToString();
                    buscaReceber(codcli);
                }
            }
        }

        /// <summary>
        /// Keyboard counterpart of the click handler: after any key is released, it reloads the
        /// titles for the grid's current row.
        /// </summary>
        private void dgvClientes_KeyUp(object sender, KeyEventArgs e) {
            nomeCliente = "";
            if (dgvReceberNovos.Rows.Count > 0) {
                int linha = dgvReceberNovos.CurrentRow.Index;
                int codcli = int.Parse(dgvReceberNovos.Rows[linha].Cells[0].Value.ToString());
                nomeCliente = dgvReceberNovos.Rows[linha].Cells[7].Value.ToString();
                buscaReceber(codcli);
            }
        }
        private void btnGravar_Click(object sender, EventArgs e) {
            gravaAgendamento();
        }
        /// <summary>
        /// Writes the same schedule, observation and contact to every title in the titles grid,
        /// then clears the fields and reloads both grids.
        /// </summary>
        private void gravaAgendamento() {
            DateTime data;
            if (!DateTime.TryParse(dateAgendamento.Text, out data)) {
                MessageBox.Show("Data inválida!");
                return;
            }
            string dataAgendamento = dateAgendamento.Text;
            // The date is turned into yyyy-MM-dd text so it can be joined with the hour and parsed
            // exactly under the invariant culture below.
            dataAgendamento = DateTime.Parse(dateAgendamento.Text).ToString("yyyy-MM-dd");
            string horaAgendamento = txbHoraAgendamento.Text;

            // Only a fully blank hour from the 00:00 mask is caught here. A partly typed hour
            // is caught when it is parsed below.
            if (horaAgendamento == "  :") {
                MessageBox.Show("Hora incorreta");
                txbHoraAgendamento.Focus();
            }
            else {
                string dataHoraAgendamento = dataAgendamento + " " + txbHoraAgendamento.Text;
                DateTime agendamentoFinal;
                // The exact parse rejects out-of-range hours such as 25:00. The value is then
                // stored as text in a fixed yyyy-MM-dd HH:mm:ss pattern.
                if (!DateTime.TryParseExact(dataHoraAgendamento, "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out agendamentoFinal)) {
                    MessageBox.Show("Hora incorreta");
                    txbHoraAgendamento.Focus();
                    return;
                }
                string agendamentoFormatado = agendamentoFinal.ToString("yyyy-MM-dd HH:mm:ss");
                // With no titles shown, nothing is saved and the fields keep what the user typed.
                if (dgvReceber.Rows.Count > 0) {
                    for (int i = 0; i < dgvReceber.Rows.Count; i++) {
                        // Each title is updated on its own. A failure shows its message and the
                        // loop moves on to the next title, so a save can be partial.
                        try {
                            string codigopedido = dgvReceber.Rows[i].Cells[0].Value.ToString();
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "Update ContaReceber set DataHoraAgendamento = @agendamento, ObservacaoAgendamento = @observacao, ContatoCobranca = @contato where Codigo = @codigo";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@agendamento", agendamentoFormatado);
                            comando.Parameters.AddWithValue("@observacao", txbObservacao.Text);
                            comando.Parameters.AddWithValue("@contato", txbContato.Text);
                            comando.Parameters.AddWithValue("@codigo", codigopedido);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        catch (Exception ex) {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    limpaTela();
                    // The reload lets the client grid show the new schedule, which CellFormatting
                    // then highlights.
                    buscaTudo();
                }
            }
        }

        private void limpaTela() {
            dateAgendamento.Text = DateTime.Now.ToShortDateString();
            txbHoraAgendamento.Text = DateTime.Now.ToString("HH:mm");
            txbContato.Text = "";
            txbObservacao.Text = "";
        }

        /// <summary>
        /// Column 4 is the schedule. A null schedule comes back as empty text, so only clients with
        /// a saved schedule get the light cyan row.
        /// </summary>
        private void dgvClientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if ((e.Value != null) && e.ColumnIndex == 4 && (e.Value.ToString() != ""))
            {
                DataGridViewRow dr = dgvReceberNovos.Rows[e.RowIndex];
                dr.DefaultCellStyle.BackColor = Color.LightCyan;
                dr.DefaultCellStyle.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Builds a collection message that lists every title in the titles grid and may add a Pix
        /// payment link. It then looks up the client's mobile number and, after confirmation, opens
        /// WhatsApp Desktop with the text filled in.
        /// </summary>
        private void btnGruposWhatsApp_Click(object sender, EventArgs e) {
            // Progress window shown at the start and hidden at the end of each branch below.
            EnviandoMensagem enviandoMensagem = new EnviandoMensagem("MENSAGEM");
            enviandoMensagem.Show();
            string ChaveApiKey = pd.buscaParametroDinamico("CHAVE_APIKEY_WHATSAPP", parametros.CodEmpresa, "GERAL", "CHAVE API GERADA PELA FORNECEDORA DE MENSAGEM DE WHATSAPP, ESSA CHAVE É IMPORTANTE PARA GERAR AS MENSAGENS", "");
            string CelularEmitente = pd.buscaParametroDinamico("CELULAR_EMITENTE_WHATSAPP", parametros.CodEmpresa, "GERAL", "NÚMERO DO CELULAR EMITENTE PARA ENVIO DE MENSAGENS NO WHATSAPP", "");
            string textoMensagem = "Olá, " + nomeCliente + " tudo bem? " +
                          "\nAinda não identificamos o pagamento dos títulos a seguir: \n\n";

            string celular = "";
            string codConta = "";
            string codContas = "";
            if (dgvReceber.Rows.Count > 0) {
                for (int u = 0; u < dgvReceber.Rows.Count; u++) {
                    // Each line uses the charged value (cell 1) and the due date (cell 3) exactly
                    // as the grid shows them.
                    textoMensagem = textoMensagem + "Valor: " + dgvReceber.Rows[u].Cells[1].Value.ToString() + " Vencimento: " + dgvReceber.Rows[u].Cells[3].Value.ToString() + "\n";
                    // After the loop, codConta holds the last title's code, which is used below to
                    // find the phone. codContas collects every code with a leading comma, e.g.
                    // ",12,15".
                    codConta = dgvReceber.Rows[u].Cells[0].Value.ToString();
                    codContas = codContas + "," + dgvReceber.Rows[u].Cells[0].Value.ToString();
                }
            }

            textoMensagem = textoMensagem + "\nTotal: R$ " + txbTotalReceberGrid.Text;

            textoMensagem = textoMensagem + "\n\nQualquer dúvida, estou à disposição!";

            //Implemntação de mensagem padrão
            textoMensagem = textoMensagem + "\n\n" + mensagemPadraoWhats;

            //Pix
            string tipoPix = "";
            string cpfPix = "";
            string emailPix = "";
            string tokenPix = "";

            // A Pix link is added only when the WhatsApp API key parameter is set.
            if (ChaveApiKey != "") {

                conn.desconectar();
                string consultaPix = "SELECT TipoPIX, EmailMercadoPago, CPFMercadoPago, TokenMercadoPago from Cliente where TipoCliente = 'PIX' and TipoPIX = 'MercadoPago'";
                SqlCommand comandoPix = new SqlCommand(consultaPix, conn.conectar());
                conn.conectar();
                SqlDataReader leitorPix = comandoPix.ExecuteReader();
                if (leitorPix.HasRows) {
                    // When several rows match, the values from the last row read are used.
                    while (leitorPix.Read()) {
                        tipoPix = leitorPix["TipoPIX"].ToString();
                        cpfPix = leitorPix["CPFMercadoPago"].ToString();
                        emailPix = leitorPix["EmailMercadoPago"].ToString();
                        tokenPix = leitorPix["TokenMercadoPago"].ToString().Trim();
                    }
                    conn.desconectar();
                }

                // The amount is the grid total parsed back under the current culture, so it
                // includes interest and fine.
                decimal valorCobrar = decimal.Parse(txbTotalReceberGrid.Text);
                // On failure the helper shows a message and returns an empty string, so the
                // message then ends with blank lines instead of a link.
                string linkPix = gerarPagamentoAsync(valorCobrar, tokenPix, "Mensalidade cliente: " + nomeCliente + " Títulos: " + codContas, "99999999999", emailPix, "JALSAVAN");

                textoMensagem = textoMensagem + "\n\n" + linkPix;
            }

            conn.desconectar();
            string consultaCelular = "select Celular from Cliente cli inner join ContaReceber rec on rec.CodCliente = cli.Codigo where rec.Codigo = @codigo";
            SqlCommand comandoCelular = new SqlCommand(consultaCelular, conn.conectar());
            comandoCelular.Parameters.AddWithValue("@codigo", codConta);
            conn.conectar();
            SqlDataReader leitorCelular = comandoCelular.ExecuteReader();
            // An empty titles grid leaves codConta empty, no row matches, and the no-phone message
            // below appears.
            if (leitorCelular.Read()) {
                celular = leitorCelular["Celular"].ToString();
            }
            conn.desconectar();

            if (celular == "") {
                MessageBox.Show("Cliente não possui celular cadastrado para envio de mensagem!");
                enviandoMensagem.Hide();
            }
            else {
                // The two flags separate this collection message from the reminder, which passes
                // them the other way round. The dialog's opcao says whether to send.
                TipoMensagemCobranca mensagemCobranca = new TipoMensagemCobranca(textoMensagem, true, false);
                mensagemCobranca.ShowDialog();
                if (mensagemCobranca.opcao == true) {
                    string telefone = "55" + celular;
                    string texto = HttpUtility.UrlEncode(textoMensagem);
                    string uri = "whatsapp://send?phone=" + telefone + "&text=" + texto;
                    try {
                        Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
                    }
                    catch (Exception ex) {
                        MessageBox.Show("Erro ao abrir o WhatsApp Desktop: " + ex.Message);
                    }

                    enviandoMensagem.Hide();
                }
                else {
                    enviandoMensagem.Hide();
                }
            }
        }
        #endregion
        /// <summary>
        /// Creates a Pix payment through the Mercado Pago SDK and returns its ticket URL, or an
        /// empty string after showing any error. Create is called synchronously, so the form waits
        /// for the reply.
        /// </summary>
        private string gerarPagamentoAsync(decimal valor, string token, string cliente, string cpf, string email, string quemrecebe) {
            try {
                // The access token is a process-wide SDK setting, so it stays in effect for any
                // later SDK call.
                MercadoPagoConfig.AccessToken = token;
                Idgerado = 0;

                var request = new PaymentCreateRequest {
                    TransactionAmount = valor,
                    Description = cliente,
                    PaymentMethodId = "pix",
                    DateOfExpiration = DateTime.Now.AddHours(24),
                    Payer = new PaymentPayerRequest {
                        Email = email,
                        FirstName = cliente,
                        LastName = "PDV",
                        Identification = new IdentificationRequest {
                            Type = "CPF",
                            Number = cpf
                        }
                    }
                };

                var client = new PaymentClient();
                payment = new Payment();

                // Any error from here on, such as an empty token or a rejected request, is handled
                // by the catch below.
                payment = client.Create(request);

                Idgerado = payment.Id.Value;

                // This ticket URL is the link that the two message handlers append to the text.
                return payment.PointOfInteraction.TransactionData.TicketUrl;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message + " Possível causa: Não existem chaves cadastradas no mercado pago");
                return "";
            }

        }

        /// <summary>
        /// Looks up the sale behind the selected title and stores its CodVendaC in the shared
        /// parametros.codigovenda before showing InfoTitulo modally.
        /// </summary>
        private void dgvReceber_DoubleClick(object sender, EventArgs e) {
            if (dgvReceber.RowCount > 0 && dgvReceber.SelectedRows.Count > 0) {
                string codigoTitulo = dgvReceber.SelectedRows[0].Cells[0].Value.ToString();

                conn.desconectar();
                string consultaVenda = "select CodVendaC from ContaReceber where Codigo = @codigo";
                SqlCommand comandoVenda = new SqlCommand(consultaVenda, conn.conectar());
                comandoVenda.Parameters.AddWithValue("@codigo", codigoTitulo);
                conn.conectar();
                SqlDataReader leitorVenda = comandoVenda.ExecuteReader();
                if (leitorVenda.Read()) {
                    // A null CodVendaC becomes empty text, which int.Parse rejects with an
                    // exception. When no row is found, the earlier codigovenda value stays.
                    parametros.codigovenda = int.Parse(leitorVenda["CodVendaC"].ToString());
                }
                conn.desconectar();

                InfoTitulo pedido = new InfoTitulo();
                pedido.ShowDialog();
            }
        }

        private void btnAtualizar_Click(object sender, EventArgs e) {
            buscaTudo();
        }

        private void panel1_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Same flow as btnGruposWhatsApp_Click, with a due-date reminder greeting and the
        /// confirmation dialog flags reversed.
        /// </summary>
        private void btnLembreteVencimento_Click(object sender, EventArgs e) {
            EnviandoMensagem enviandoMensagem = new EnviandoMensagem("MENSAGEM");
            enviandoMensagem.Show();
            string ChaveApiKey = pd.buscaParametroDinamico("CHAVE_APIKEY_WHATSAPP", parametros.CodEmpresa, "GERAL", "CHAVE API GERADA PELA FORNECEDORA DE MENSAGEM DE WHATSAPP, ESSA CHAVE É IMPORTANTE PARA GERAR AS MENSAGENS", "");
            string CelularEmitente = pd.buscaParametroDinamico("CELULAR_EMITENTE_WHATSAPP", parametros.CodEmpresa, "GERAL", "NÚMERO DO CELULAR EMITENTE PARA ENVIO DE MENSAGENS NO WHATSAPP", "");
            string textoMensagem = "Olá, " + nomeCliente + " tudo bem? " +
                          "\nSegue lembrete de vencimento: \n\n";

            string celular = "";
            string codConta = "";
            string codContas = "";
            if (dgvReceber.Rows.Count > 0) {
                for (int u = 0; u < dgvReceber.Rows.Count; u++) {
                    // As in the collection message, the lines show the charged amounts from the
                    // grid, so a reminder for late titles includes interest and fine.
                    textoMensagem = textoMensagem + "Valor: " + dgvReceber.Rows[u].Cells[1].Value.ToString() + " Vencimento: " + dgvReceber.Rows[u].Cells[3].Value.ToString() + "\n";
                    codConta = dgvReceber.Rows[u].Cells[0].Value.ToString();
                    codContas = codContas + "," + dgvReceber.Rows[u].Cells[0].Value.ToString();
                }
            }

            // The total line repeats the grid total text as shown, with its current-culture
            // formatting.
            textoMensagem = textoMensagem + "\nTotal: R$ " + txbTotalReceberGrid.Text;

            textoMensagem = textoMensagem + "\n\nQualquer dúvida, estou à disposição!";

            //Implemntação de mensagem padrão
            textoMensagem = textoMensagem + "\n\n" + mensagemPadraoWhats;

            //Pix
            string tipoPix = "";
            string cpfPix = "";
            string emailPix = "";
            string tokenPix = "";

            if (ChaveApiKey != "") {

                conn.desconectar();
                string consultaPix = "SELECT TipoPIX, EmailMercadoPago, CPFMercadoPago, TokenMercadoPago from Cliente where TipoCliente = 'PIX' and TipoPIX = 'MercadoPago'";
                SqlCommand comandoPix = new SqlCommand(consultaPix, conn.conectar());
                conn.conectar();
                SqlDataReader leitorPix = comandoPix.ExecuteReader();
                if (leitorPix.HasRows) {
                    while (leitorPix.Read()) {
                        tipoPix = leitorPix["TipoPIX"].ToString();
                        cpfPix = leitorPix["CPFMercadoPago"].ToString();
                        emailPix = leitorPix["EmailMercadoPago"].ToString();
                        tokenPix = leitorPix["TokenMercadoPago"].ToString().Trim();
                    }
                    conn.desconectar();
                }

                decimal valorCobrar = decimal.Parse(txbTotalReceberGrid.Text);
                // The same Pix helper is used, so a reminder also creates a real payment whenever
                // the API key parameter is set.
                string linkPix = gerarPagamentoAsync(valorCobrar, tokenPix, "Mensalidade cliente: " + nomeCliente + " Títulos: " + codContas, "99999999999", emailPix, "JALSAVAN");

                textoMensagem = textoMensagem + "\n\n" + linkPix;
            }

            conn.desconectar();
            string consultaCelular = "select Celular from Cliente cli inner join ContaReceber rec on rec.CodCliente = cli.Codigo where rec.Codigo = @codigo";
            SqlCommand comandoCelular = new SqlCommand(consultaCelular, conn.conectar());
            comandoCelular.Parameters.AddWithValue("@codigo", codConta);
            conn.conectar();
            SqlDataReader leitorCelular = comandoCelular.ExecuteReader();
            if (leitorCelular.Read()) {
                celular = leitorCelular["Celular"].ToString();
            }
            conn.desconectar();

            if (celular == "") {
                MessageBox.Show("Cliente não possui celular cadastrado para envio de mensagem!");
                enviandoMensagem.Hide();
            }
            else {
                // The flags are the reverse of the collection message's (false, true), which marks
                // this as a reminder for the dialog.
                TipoMensagemCobranca mensagemCobranca = new TipoMensagemCobranca(textoMensagem, false, true);
                mensagemCobranca.ShowDialog();
                if (mensagemCobranca.opcao == true) {
                    string telefone = "55" + celular;
                    string texto = HttpUtility.UrlEncode(textoMensagem);
                    string uri = "whatsapp://send?phone=" + telefone + "&text=" + texto;
                    try {
                        Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
                    }
                    catch (Exception ex) {
                        MessageBox.Show("Erro ao abrir o WhatsApp Desktop: " + ex.Message);
                    }

                    enviandoMensagem.Hide();
                }
                else {
                    enviandoMensagem.Hide();
                }
            }
        }
    }
}
