/*
 * Shows the local company's overdue monthly fee titles and lets them be paid by PIX through
 * FrmCaixa_MercadoPago. On Load both commands get their connections, then verificaEmpresa reads
 * company 1's CNPJ locally, finds the matching Cliente in the cloud database, copies its block
 * flag into the local Parametros_tb, and loads unpaid titles due up to today with late interest.
 * The results go into the shared fields codigosReceber, valoresOriginais, valorTotalMensalidades
 * and quantidadeTitulos, which both the display and the payment write-back read. After a confirmed
 * payment, BaixarTitulosPagos marks each title paid minus 1% and records one bank movement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using Principal.Classes;
using ServicosWin;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// All informational controls start hidden and are revealed only when overdue titles are found,
    /// so a failed lookup leaves just the Fechar button.
    /// </summary>
    public class MensalidadeProximoVencimento : Form
    {
        private System.Windows.Forms.Panel pnlCard;
        private System.Windows.Forms.Label lblValorTotal;
        private System.Windows.Forms.Label lblTituloValor;
        private System.Windows.Forms.Label lblIconeAlerta;
        private System.Windows.Forms.Label lblQuantidadeTitulos;
        private RJButton btnPagarAgora;
        private System.Windows.Forms.Label lblAtencao;
        private System.Windows.Forms.Label lblVencimento;
        private System.Windows.Forms.TextBox txbCliente;
        private System.Windows.Forms.Label lblTituloCliente;
        private RJButton btnFechar;
        private System.Windows.Forms.Label lblInfoPix;

        // Variáveis globais para a forma
        Conexao conn = new Conexao();
        /// <summary>
        /// Local command; it gets its connection on Load and runs the Parametros_tb updates in
        /// verificaEmpresa.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        ConexaoNuvem connNuvem = new ConexaoNuvem();
        /// <summary>
        /// Cloud command; it gets its connection on Load and runs every write in
        /// BaixarTitulosPagos.
        /// </summary>
        SqlCommand comandoNumve = new SqlCommand();

        /// <summary>
        /// Sum of all loaded titles including interest, unrounded; it feeds the screen, the payment
        /// amount and the bank movement value.
        /// </summary>
        private decimal valorTotalMensalidades = 0;
        /// <summary>
        /// Parallel to valoresOriginais: index i in both lists refers to the same title, in the
        /// order the query returned them.
        /// </summary>
        private List<string> codigosReceber = new List<string>();
        /// <summary>
        /// Holds each title's amount after interest, not the stored Valor; BaixarTitulosPagos takes
        /// 1% off each entry.
        /// </summary>
        private List<decimal> valoresOriginais = new List<decimal>();
        /// <summary>
        /// Overwritten for every row read, so it ends up as the name from the last title.
        /// </summary>
        private string nomeCliente = "";
        private int quantidadeTitulos = 0;

        private System.ComponentModel.IContainer components = null;

        public MensalidadeProximoVencimento()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Connections are attached before verificaEmpresa because its Parametros_tb update runs
        /// through comando without assigning a connection itself.
        /// </summary>
        private void MensalidadeProximoVencimento_Load(object sender, EventArgs e)
        {
            // The connection returned here stays on comandoNumve for the later title updates and
            // movement insert.
            comandoNumve.Connection = connNuvem.conectar();
            comando.Connection = conn.conectar();
            verificaEmpresa();
        }

        /// <summary>
        /// Verifica a empresa e exibe os dados de pagamento
        /// </summary>
        private void verificaEmpresa()
        {
            // An empty string serves as the not-found value: strCPF "" stops the lookup and
            // bloqueiaSistema "" skips the Parametros_tb update.
            string codCliente = "";
            string nomeEmpresa = "";
            string strCPF = "";
            string bloqueiaSistema = "";

            // Busca o CNPJ da empresa local
            try
            {
                conn.desconectar();
                string sql = "select Cnpj from Empresa where Codigo = 1";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());

                conn.conectar();
                using (IDataReader oReader = cmd.ExecuteReader())
                {
                    // The result of Read is not checked, so with no company 1 row the column read
                    // throws and the catch shows the server error instead of the missing-CNPJ
                    // message.
                    oReader.Read();
                    strCPF = oReader["Cnpj"].ToString();

                    // Limpa o CPF removendo pontos, traços, espaços, etc.
                    strCPF = strCPF.Replace(".", "");
                    strCPF = strCPF.Replace("-", "");
                    strCPF = strCPF.Replace("(", "");
                    strCPF = strCPF.Replace(")", "");
                    strCPF = strCPF.Replace(",", "");
                    strCPF = strCPF.Replace(" ", "");
                    strCPF = strCPF.Replace("/", "");
                }
                conn.desconectar();
            }
            catch (Exception)
            {
                MessageBox.Show("Não foi possível acessar o servidor", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (strCPF == "")
            {
                MessageBox.Show("Não foi encontrado o CNPJ da Empresa 1", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Busca os dados da empresa na nuvem
            try
            {
                connNuvem.desconectar();

                // The SQL side strips /, comma, -, dot and space from the stored cpf so both sides
                // compare digit strings; isnull turns a NULL flag into 'N'.
                string sqlEmpresa = "select Codigo, Nome, isnull(BloqueiaVendaCrediario, 'N') as BloqueiaVendaCrediario " +
                                   "from Cliente where replace(replace(replace(replace(replace(cpf, '/', ''), ',', ''), '-', ''), '.', ''), ' ', '') = @cpf ";

                SqlCommand cmdEmpresa = new SqlCommand(sqlEmpresa, connNuvem.conectar());
                cmdEmpresa.Parameters.AddWithValue("@cpf", strCPF);
                connNuvem.conectar();

                using (IDataReader oReader = cmdEmpresa.ExecuteReader())
                {
                    // Only the first matching Cliente row is used if several share the same
                    // digits.
                    if (oReader.Read())
                    {
                        codCliente = oReader["Codigo"].ToString();
                        nomeEmpresa = oReader["Nome"].ToString();
                        bloqueiaSistema = oReader["BloqueiaVendaCrediario"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível acessar o servidor ou a Empresa não foi encontrada!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                connNuvem.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show("Não foi possível acessar o servidor ou a Empresa não foi encontrada\n" + erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Verifica o status do sistema
            if (bloqueiaSistema != "")
            {
                // "S" sets SistemaBloqueado to 'S' and any other non-empty value sets 'N'; the
                // update has no WHERE, so every Parametros_tb row changes.
                if (bloqueiaSistema == "S")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update Parametros_tb set SistemaBloqueado = 'S'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                else
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update Parametros_tb set SistemaBloqueado = 'N'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }

            // Busca títulos vencidos e calcula o valor total
            try
            {
                // Cleared first so a repeated call does not add titles on top of an earlier load.
                codigosReceber.Clear();
                valoresOriginais.Clear();
                valorTotalMensalidades = 0;
                quantidadeTitulos = 0;

                connNuvem.desconectar();
                // Selects titles with neither DataPagamento nor ValorPago set and a due date at or
                // before now; style 103 returns the date as dd/mm/yyyy text.
                string sqlTitulos = "select rec.Codigo, cli.Nome, rec.Valor, convert(varchar, rec.DataVencimento, 103) as DataVencimento " +
                                   "from ContaReceber as rec " +
                                   "inner join Cliente as cli on cli.Codigo = rec.CodCliente " +
                                   "where replace(replace(replace(replace(replace(cpf, '/', ''), ',', ''), '-', ''), '.', ''), ' ', '') = @cpf " +
                                   "and rec.DataPagamento is null and rec.ValorPago is null " +
                                   "and rec.DataVencimento <= GETDATE()";

                SqlCommand cmdTitulos = new SqlCommand(sqlTitulos, connNuvem.conectar());
                cmdTitulos.Parameters.AddWithValue("@cpf", strCPF);
                connNuvem.conectar();
                SqlDataReader leitor = cmdTitulos.ExecuteReader();

                // With no rows the controls stay hidden and the count stays 0, so the form closes
                // below.
                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        decimal valor = Decimal.Parse(leitor["Valor"].ToString());
                        nomeCliente = leitor["Nome"].ToString();
                        string venc = leitor["DataVencimento"].ToString();
                        string data = DateTime.Now.ToString("dd/MM/yyyy");
                        TimeSpan diferenca;
                        Double dias;
                        decimal valorou = valor;
                        decimal juro;
                        juro = 0;
                        decimal multa;
                        multa = 0;

                        // Both strings are dd/MM/yyyy and parsed with the current culture, which
                        // must read day first; the time parts are midnight, so Days counts whole
                        // calendar days late.
                        diferenca = Convert.ToDateTime(data) - Convert.ToDateTime(venc);
                        dias = diferenca.Days;
                        // The first two late days carry no interest. Then 2% a month is charged
                        // per day (2/30 % a day): at 100.00 and 7 days late, semjuro = 5, juro =
                        // 100 × 0.0667 × 5 / 100 ≈ 0.33, so valorou ≈ 100.33.
                        double semjuro = dias - 2;
                        if (semjuro > 0)
                        {
                            decimal jur = 2;
                            decimal jurodi = jur / 30;
                            juro = valor * jurodi * (decimal)semjuro / 100;
                            multa = 0;
                            valorou = valor + juro + multa;
                        }

                        // The total keeps full decimal precision; only the display and the written
                        // values are rounded.
                        valorTotalMensalidades += valorou;
                        valoresOriginais.Add(valorou);
                        codigosReceber.Add(leitor["Codigo"].ToString());
                        quantidadeTitulos++;
                    }

                    // Exibe as informações de pagamento
                    ExibirInformacoesPagamento();
                }
                connNuvem.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show("Não foi possível acessar o servidor\n" + erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This is reached only when no exception or early return happened; an early return
            // leaves the form open with its controls hidden.
            if (quantidadeTitulos == 0)
            {
                this.Close();
            }
        }

        /// <summary>
       /// Exibe as informações de pagamento na tela
       /// </summary>
        private void ExibirInformacoesPagamento()
        {
            // Cliente
            lblTituloCliente.Visible = true;
            // Shows the name from the last title row, which for one CPF is normally the same
            // client on every row.
            txbCliente.Text = nomeCliente;
            txbCliente.Visible = true;

            // Card do valor
            pnlCard.Visible = true;
            // "C2" formats with the current culture's currency symbol and two decimals.
            lblValorTotal.Text = valorTotalMensalidades.ToString("C2");
            // Singular text for exactly one title, plural otherwise.
            lblQuantidadeTitulos.Text = quantidadeTitulos.ToString() + (quantidadeTitulos == 1 ? " título em atraso" : " títulos em atraso");

            // Botões e informações
            btnPagarAgora.Visible = true;
            lblInfoPix.Visible = true;
            lblAtencao.Visible = true;
            lblVencimento.Visible = true;
        }

        /// <summary>
        /// Trata o clique no botão de pagar
        /// </summary>
        private void btnPagarAgora_Click(object sender, EventArgs e)
        {
            // Guards against paying with nothing loaded, such as a zero total from zero-valued
            // titles.
            if (quantidadeTitulos == 0 || valorTotalMensalidades <= 0)
            {
                MessageBox.Show("Não há mensalidades pendentes para pagamento.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Monta os códigos dos títulos
            string codigos = String.Join(", ", codigosReceber);

            // Chama a forma de pagamento Mercado Pago
            parametros.pagoupix = false;
            // pagoupix is cleared just before this, so only a true set while this dialog is open
            // leads to BaixarTitulosPagos.
            FrmCaixa_MercadoPago mercadoPago = new FrmCaixa_MercadoPago(
               valorTotalMensalidades,
               "YOUR_MERCADOPAGO_ACCESS_TOKEN",
               nomeCliente + " - REC: " + codigos,
               "99999999999",
               "pagamentos@empresa.example",
               "FULANO DE TAL"
            );
            // Blocks until the payment dialog closes; the flag is read only afterwards.
            mercadoPago.ShowDialog();

            // Processa o retorno e dá a baixa nos títulos
            if (parametros.pagoupix)
            {
                BaixarTitulosPagos();
            }
        }

        /// <summary>
        /// Baixa os títulos que foram pagos pelo cliente
        /// </summary>
        private void BaixarTitulosPagos()
        {
            try
            {
                // Calcula a taxa proporcional de 1%
                decimal valorTaxa = valorTotalMensalidades * 1 / 100;
                // Takes 1% off the whole total for the bank movement: 100.33 gives a fee of about
                // 1.00 and a net of 99.33.
                decimal valorPago = valorTotalMensalidades - valorTaxa;
                // "N2" with a dot thousands separator and comma decimals turns 1234.5 into
                // "1.234,50"; removing dots and swapping the comma gives "1234.50", which SQL
                // Server can convert.
                string valpago = valorPago.ToString("N2");
                valpago = valpago.Replace(".", "");
                valpago = valpago.Replace(',', '.');

                // Atualiza cada título individualmente com o valor proporcional
                for (int i = 0; i < codigosReceber.Count; i++)
                {
                    string codReceber = codigosReceber[i];
                    // Pairs by index with codigosReceber; the two lists were filled together, one
                    // entry per title.
                    decimal valorOriginal = valoresOriginais[i];

                    // Calcula o valor proporcional para este título
                    decimal valorTaxaTitulo = valorOriginal * 1 / 100;
                    // Each title is rounded separately, so the per-title ValorPago amounts can
                    // differ by cents from the single movement value.
                    decimal valorPagoTitulo = valorOriginal - valorTaxaTitulo;
                    string valorPagoTituloStr = valorPagoTitulo.ToString("N2");
                    valorPagoTituloStr = valorPagoTituloStr.Replace(".", "");
                    valorPagoTituloStr = valorPagoTituloStr.Replace(',', '.');

                    // Each title is updated with its own statement; if one fails, earlier titles
                    // stay paid, the movement insert is skipped and the catch reports the error.
                    connNuvem.desconectar();
                    connNuvem.conectar();
                    // Parameters are cleared because the same command object is reused for every
                    // title and for the insert.
                    comandoNumve.Parameters.Clear();
                    comandoNumve.CommandText = "update ContaReceber set ValorPago = @valorPago, DataPagamento = getdate(), " +
                                              "Observacao = Observacao + ' : PAGO PELO PIX DO MERCADO PAGO' where Codigo = @codigo";
                    comandoNumve.Parameters.AddWithValue("@valorPago", valorPagoTituloStr);
                    comandoNumve.Parameters.AddWithValue("@codigo", codReceber);
                    comandoNumve.ExecuteNonQuery();
                    connNuvem.desconectar();
                }

                // Registra a movimentação bancária
                string codigosConcatenados = String.Join(",", codigosReceber);
                // One movement credits the net total of all titles, with TitulosBaixa listing the
                // codes and the count written into the Historico text.
                connNuvem.desconectar();
                connNuvem.conectar();
                comandoNumve.Parameters.Clear();
                comandoNumve.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, " +
                                          "DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, " +
                                          "ProvenienteDeBaixa, TitulosBaixa) " +
                                          "values(4, 'BAIXA RECEBER REALIZADO PELO PIX - " + quantidadeTitulos.ToString() + " TITULO(S)', -1, 1, 'ENTRADA RECEBIMENTO', 'C', " +
                                          "getdate(), getdate(), 'S', 'N', getdate(), 0, @valorMovimento, 1, 'S', @titulosBaixa)";
                comandoNumve.Parameters.AddWithValue("@valorMovimento", valpago);
                comandoNumve.Parameters.AddWithValue("@titulosBaixa", codigosConcatenados);
                comandoNumve.ExecuteNonQuery();
                connNuvem.desconectar();

                MessageBox.Show("Pagamento realizado com sucesso!\n" + quantidadeTitulos.ToString() + " título(s) baixado(s).", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing here, only after the success message, means the form closes only when
                // every update and the insert succeed.
                this.Close();
            }
            catch (Exception erro)
            {
                // On failure the form stays open with its loaded data.
                MessageBox.Show("Erro ao baixar os títulos:\n" + erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fecha o formulário
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            // Closing does not touch any title; the overdue list is simply dismissed.
            this.Close();
        }

        /// <summary>
        /// Releases the designer container before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the Load and button Click handlers; every control except
        /// btnFechar starts with Visible false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MensalidadeProximoVencimento));
            this.pnlCard = new System.Windows.Forms.Panel();
            this.lblQuantidadeTitulos = new System.Windows.Forms.Label();
            this.lblIconeAlerta = new System.Windows.Forms.Label();
            this.lblValorTotal = new System.Windows.Forms.Label();
            this.lblTituloValor = new System.Windows.Forms.Label();
            this.btnPagarAgora = new ServicosWin.RJButton();
            this.lblAtencao = new System.Windows.Forms.Label();
            this.lblVencimento = new System.Windows.Forms.Label();
            this.txbCliente = new System.Windows.Forms.TextBox();
            this.lblTituloCliente = new System.Windows.Forms.Label();
            this.btnFechar = new ServicosWin.RJButton();
            this.lblInfoPix = new System.Windows.Forms.Label();
            this.pnlCard.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCard
            // 
            this.pnlCard.BackColor = System.Drawing.Color.White;
            this.pnlCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCard.Controls.Add(this.lblQuantidadeTitulos);
            this.pnlCard.Controls.Add(this.lblIconeAlerta);
            this.pnlCard.Controls.Add(this.lblValorTotal);
            this.pnlCard.Controls.Add(this.lblTituloValor);
            this.pnlCard.Location = new System.Drawing.Point(30, 80);
            this.pnlCard.Name = "pnlCard";
            this.pnlCard.Size = new System.Drawing.Size(470, 150);
            this.pnlCard.TabIndex = 0;
            this.pnlCard.Visible = false;
            // 
            // lblQuantidadeTitulos
            // 
            this.lblQuantidadeTitulos.AutoSize = true;
            this.lblQuantidadeTitulos.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.lblQuantidadeTitulos.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.lblQuantidadeTitulos.Location = new System.Drawing.Point(130, 110);
            this.lblQuantidadeTitulos.Name = "lblQuantidadeTitulos";
            this.lblQuantidadeTitulos.Size = new System.Drawing.Size(120, 19);
            this.lblQuantidadeTitulos.TabIndex = 3;
            this.lblQuantidadeTitulos.Text = "1 título(s) em atraso";
            this.lblQuantidadeTitulos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIconeAlerta
            // 
            this.lblIconeAlerta.Font = new System.Drawing.Font("Segoe UI", 36F, System.Drawing.FontStyle.Bold);
            this.lblIconeAlerta.ForeColor = System.Drawing.Color.FromArgb(255, 87, 34);
            this.lblIconeAlerta.Location = new System.Drawing.Point(10, 30);
            this.lblIconeAlerta.Name = "lblIconeAlerta";
            this.lblIconeAlerta.Size = new System.Drawing.Size(100, 90);
            this.lblIconeAlerta.TabIndex = 2;
            this.lblIconeAlerta.Text = "⚠";
            this.lblIconeAlerta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblValorTotal
            // 
            this.lblValorTotal.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold);
            this.lblValorTotal.ForeColor = System.Drawing.Color.FromArgb(211, 47, 47);
            this.lblValorTotal.Location = new System.Drawing.Point(120, 50);
            this.lblValorTotal.Name = "lblValorTotal";
            this.lblValorTotal.Size = new System.Drawing.Size(330, 60);
            this.lblValorTotal.TabIndex = 1;
            this.lblValorTotal.Text = "R$ 0,00";
            this.lblValorTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTituloValor
            // 
            this.lblTituloValor.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTituloValor.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.lblTituloValor.Location = new System.Drawing.Point(120, 20);
            this.lblTituloValor.Name = "lblTituloValor";
            this.lblTituloValor.Size = new System.Drawing.Size(330, 25);
            this.lblTituloValor.TabIndex = 0;
            this.lblTituloValor.Text = "💰 VALOR TOTAL EM ATRASO";
            this.lblTituloValor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPagarAgora
            // 
            this.btnPagarAgora.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnPagarAgora.BackgroundColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnPagarAgora.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btnPagarAgora.BorderRadius = 25;
            this.btnPagarAgora.BorderSize = 0;
            this.btnPagarAgora.FlatAppearance.BorderSize = 0;
            this.btnPagarAgora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarAgora.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnPagarAgora.ForeColor = System.Drawing.Color.White;
            this.btnPagarAgora.Location = new System.Drawing.Point(30, 250);
            this.btnPagarAgora.Name = "btnPagarAgora";
            this.btnPagarAgora.Size = new System.Drawing.Size(470, 50);
            this.btnPagarAgora.TabIndex = 1;
            this.btnPagarAgora.Text = "💳 PAGAR AGORA VIA PIX";
            this.btnPagarAgora.TextColor = System.Drawing.Color.White;
            this.btnPagarAgora.UseVisualStyleBackColor = false;
            this.btnPagarAgora.Visible = false;
            this.btnPagarAgora.Click += new System.EventHandler(this.btnPagarAgora_Click);
            // 
            // lblAtencao
            // 
            this.lblAtencao.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblAtencao.ForeColor = System.Drawing.Color.FromArgb(211, 47, 47);
            this.lblAtencao.Location = new System.Drawing.Point(30, 320);
            this.lblAtencao.Name = "lblAtencao";
            this.lblAtencao.Size = new System.Drawing.Size(470, 30);
            this.lblAtencao.TabIndex = 2;
            this.lblAtencao.Text = "⚠ ATENÇÃO";
            this.lblAtencao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAtencao.Visible = false;
            // 
            // lblVencimento
            // 
            this.lblVencimento.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular);
            this.lblVencimento.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.lblVencimento.Location = new System.Drawing.Point(30, 355);
            this.lblVencimento.Name = "lblVencimento";
            this.lblVencimento.Size = new System.Drawing.Size(470, 70);
            this.lblVencimento.TabIndex = 3;
            this.lblVencimento.Text = "Após 5 dias de atraso no vencimento,\r\no sistema será temporariamente suspenso.\r\nPor favor, regularize sua situação.";
            this.lblVencimento.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVencimento.Visible = false;
            // 
            // txbCliente
            // 
            this.txbCliente.BackColor = System.Drawing.Color.White;
            this.txbCliente.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbCliente.Enabled = false;
            this.txbCliente.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.txbCliente.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txbCliente.Location = new System.Drawing.Point(30, 45);
            this.txbCliente.Name = "txbCliente";
            this.txbCliente.ReadOnly = true;
            this.txbCliente.Size = new System.Drawing.Size(470, 22);
            this.txbCliente.TabIndex = 4;
            this.txbCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txbCliente.Visible = false;
            // 
            // lblTituloCliente
            // 
            this.lblTituloCliente.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTituloCliente.ForeColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.lblTituloCliente.Location = new System.Drawing.Point(30, 20);
            this.lblTituloCliente.Name = "lblTituloCliente";
            this.lblTituloCliente.Size = new System.Drawing.Size(470, 20);
            this.lblTituloCliente.TabIndex = 5;
            this.lblTituloCliente.Text = "👤 CLIENTE";
            this.lblTituloCliente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTituloCliente.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.BackColor = System.Drawing.Color.FromArgb(158, 158, 158);
            this.btnFechar.BackgroundColor = System.Drawing.Color.FromArgb(158, 158, 158);
            this.btnFechar.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btnFechar.BorderRadius = 20;
            this.btnFechar.BorderSize = 0;
            this.btnFechar.FlatAppearance.BorderSize = 0;
            this.btnFechar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechar.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnFechar.ForeColor = System.Drawing.Color.White;
            this.btnFechar.Location = new System.Drawing.Point(190, 480);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(150, 40);
            this.btnFechar.TabIndex = 6;
            this.btnFechar.Text = "✖ Fechar";
            this.btnFechar.TextColor = System.Drawing.Color.White;
            this.btnFechar.UseVisualStyleBackColor = false;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // lblInfoPix
            // 
            this.lblInfoPix.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.lblInfoPix.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.lblInfoPix.Location = new System.Drawing.Point(30, 435);
            this.lblInfoPix.Name = "lblInfoPix";
            this.lblInfoPix.Size = new System.Drawing.Size(470, 35);
            this.lblInfoPix.TabIndex = 7;
            this.lblInfoPix.Text = "✓ Pagamento instantâneo via PIX\r\n✓ Confirmação automática após pagamento";
            this.lblInfoPix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInfoPix.Visible = false;
            // 
            // MensalidadeProximoVencimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.ClientSize = new System.Drawing.Size(530, 535);
            this.Controls.Add(this.lblInfoPix);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.lblTituloCliente);
            this.Controls.Add(this.txbCliente);
            this.Controls.Add(this.lblVencimento);
            this.Controls.Add(this.lblAtencao);
            this.Controls.Add(this.btnPagarAgora);
            this.Controls.Add(this.pnlCard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MensalidadeProximoVencimento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "💳 Pagamento de Mensalidades - ObvaNo";
            this.Load += new System.EventHandler(this.MensalidadeProximoVencimento_Load);
            this.pnlCard.ResumeLayout(false);
            this.pnlCard.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
