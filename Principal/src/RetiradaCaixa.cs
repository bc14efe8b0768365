/*
 * Records a cash withdrawal from the cash register that is open for this terminal and company, and
 * shows how much money is available to take out. On load it reads the terminal name from
 * Parametros.ini, finds the open CaixaC row, and sums the CaixaD DIN column by movement type to
 * get the available amount. It also reads two dynamic parameters: one decides whether supplier,
 * account-plan and cost-center fields take part, the other whether printing goes through the ACBr
 * POS printer. Saving validates the fields and inserts a RETIRADA row. When enabled, it also
 * writes a paid ContaPagar row and updates the supplier, then prints, sets the public result
 * fields and closes. Three Leave handlers turn a typed code or partial description into a
 * code/description pair, and open search dialogs when the text is ambiguous.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using ACBrLib.PosPrinter;
using Principal.Aplicacoes;

namespace Principal
{
    public partial class RetiradaCaixa : Form
    {
        /// <summary>
        /// Shared connection helper. Every query brackets its work with conectar and desconectar on
        /// this object, and the commands below take their connection from conectar's return value.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused for the five sums on load and for the inserts and update on save. Its Parameters
        /// collection is cleared before each new set, because the parameter names differ between
        /// those statements.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Fetches one column of a table row by code, as in buscaCampoTabela("Nome", "Fornecedor",
        /// code). Here it fills supplier names and plan/center descriptions.
        /// </summary>
        Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();
        /// <summary>
        /// Reads a per-company setting, called with its name, the company code, a module label, a
        /// description and a default value, which is "N" for both settings read here.
        /// </summary>
        Classes.BuscaParametroDinamico pd = new Classes.BuscaParametroDinamico();
        /// <summary>
        /// Points at Parametros.ini in the current working directory. The print path reads the
        /// printer name, the preview flag and the print path from it.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        /// <summary>
        /// usuario comes from the constructor and is written to CaixaD.Usuario for the withdrawal
        /// row.
        /// </summary>
        String impressao, usuario;
        public String Terminal;
        /// <summary>
        /// Code of the open CaixaC row, set on load and set again on save. It stays null when no
        /// open row exists, and the queries then send an empty string in its place.
        /// </summary>
        public String CodigoCaixa;
        /// <summary>
        /// Load hides the payable fields only when this is exactly "N". Save validates and writes
        /// payables only when it is exactly "S", so any other value leaves the fields visible but
        /// unused.
        /// </summary>
        string geracontaspagar = "";
        /// <summary>
        /// Set to true only after the RETIRADA row has been inserted and printing has been
        /// attempted, just before the form closes.
        /// </summary>
        public bool retirou = false;
        /// <summary>
        /// Filled right before closing with the highest CaixaD code, read by buscaCodigoCaixaD.
        /// </summary>
        public string codigoCaixaD = "";
        /// <summary>
        /// largura stays 0 and is only used to build the first print rectangle, whose width is then
        /// overwritten with 527. codigoempresa filters CaixaC by CodEmp and is stored on ContaPagar
        /// rows.
        /// </summary>
        int largura, altura, codigoempresa = 0;
        Font fonte;
        SolidBrush cor;
        /// <summary>
        /// Received from the caller and handed to the ACBr print routine. It is used only when the
        /// centralizer setting is "S".
        /// </summary>
        ACBrPosPrinter posPrinter;
        /// <summary>
        /// "S" sends the withdrawal slip through Classes.ImpressaoACBR. Any other value uses a
        /// PrintDocument drawn by ImpressaoCrediario_PrintPage.
        /// </summary>
        string impressaocentralizador = "";
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }
        int y = 50;
        int num_frase = 1;
        int pagina = 0;
        int paginas_criadas = 0;
        /// <summary>
        /// Stores the operator name, the company code and the POS printer for later use. All
        /// database work is deferred to the Load event.
        /// </summary>
        public RetiradaCaixa(String usuarioretirada, int codigoempresa, ACBrPosPrinter posPrinter)
        {
            InitializeComponent();
            usuario = usuarioretirada;
            this.codigoempresa = codigoempresa;
            this.posPrinter = posPrinter;
        }

        /// <summary>
        /// Runs once when the form opens, and everything later depends on it. It sets lblTerminal,
        /// which keys every terminal query, and CodigoCaixa. It also sets the two settings and
        /// txbValorRetirar, the ceiling that save compares the typed amount against.
        /// </summary>
        private void RetiradaCaixa_Load(object sender, EventArgs e)
        {
            // Gives the shared command its connection before any query runs. The later conectar
            // calls reopen that connection, they do not replace it.
            comando.Connection = conn.conectar();
            // Shown read-only. The same format is written again after a successful save.
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");

            // The terminal name comes from the CAIXA section. An empty value still gets used as
            // the filter, and then no open register is found.
            IniFile fi = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

            String term = fi.IniReadValue("CAIXA", "Terminal");
            lblTerminal.Text = term;

            // Decides whether a withdrawal also creates a paid bill in accounts payable.
            geracontaspagar = pd.buscaParametroDinamico("CONTA_PAGAR_RETIRADA_CAIXA", codigoempresa, "PDV", "GERAR CONTAS A PAGAR NO FINANCEIRO AO REALIZAR UMA RETIRADA NO CAIXA. S=SIM N=NÃO PADRÃO=N", "N");

            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", codigoempresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

            // Hides all three lookup rows, which are code box, description box and CAD button,
            // together with their labels. Save never checks them in this mode.
            if (geracontaspagar == "N")
            {
                txbCodCentroCusto.Visible = false;
                txbCodPlanoContas.Visible = false;
                txbCodFornecedor.Visible = false;
                txbDescricaoCentroCusto.Visible = false;
                txbDescricaoPlanoContas.Visible = false;
                txbFornecedor.Visible = false;

                btnCadCentroCusto.Visible = false;
                btnCadPlanoContas.Visible = false;
                btnCadFornecedor.Visible = false;

                lblCentroCusto.Visible = false;
                lblPlanoContas.Visible = false;
                lblFornecedor.Visible = false;
            }

            // Finds the open register ('A' status) for this terminal and company. If several rows
            // match, the loop keeps the last one read.
            String sql = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Terminal", lblTerminal.Text);
            cmd.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
            conn.conectar();
            SqlDataReader manipular = cmd.ExecuteReader();
            // With no rows, CodigoCaixa stays null and the sums below run with an empty code,
            // which then match no CaixaD rows.
            if (manipular.HasRows)
            {
                while (manipular.Read())
                {
                    CodigoCaixa = Convert.ToString(manipular["Codigo"]);
                }
                conn.desconectar();
            }

            try
            {
                // All five sums share these two parameters, so they are set once and only
                // CommandText changes between queries.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Terminal", lblTerminal.Text);
                comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");

                //Pegando valor aberto do caixa
                conn.conectar();
                // isnull turns the empty SUM into 0 when the register has no opening entry.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ABERTURA'";
                SqlDataReader valorAbertura = comando.ExecuteReader();
                valorAbertura.Read();
                // The decimal read back as a string is parsed with the same culture, so the value
                // round-trips.
                decimal abertura = decimal.Parse(valorAbertura["Valor"].ToString());
                conn.desconectar();

                //Pegando valor de venda
                conn.conectar();
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
                SqlDataReader valorVenda = comando.ExecuteReader();
                valorVenda.Read();
                decimal venda = decimal.Parse(valorVenda["Valor"].ToString());
                conn.desconectar();

                //Pegando valor de Recebimentos
                conn.conectar();
                // Unlike the ABERTURA and VENDA queries, this CASE has no branch for a sum below
                // zero. It then yields NULL, ToString gives an empty string, decimal.Parse
                // throws, and control jumps to the catch with no limit shown.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
                SqlDataReader valorRecebimento = comando.ExecuteReader();
                valorRecebimento.Read();
                decimal recebimento = decimal.Parse(valorRecebimento["Valor"].ToString());
                conn.desconectar();

                //Pegando valor de retirados
                conn.conectar();
                // Withdrawals already made in this register session are subtracted below. Their
                // sum uses the same CASE form as receipts and additions.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RETIRADA'";
                SqlDataReader valorRetirada = comando.ExecuteReader();
                valorRetirada.Read();
                decimal retirada = decimal.Parse(valorRetirada["Valor"].ToString());
                conn.desconectar();

                //Pegando valor de acréscimos
                conn.conectar();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ACRESCIMO'";
                SqlDataReader valorAcrescimo = comando.ExecuteReader();
                valorAcrescimo.Read();
                decimal Acrescimo = decimal.Parse(valorAcrescimo["Valor"].ToString());
                conn.desconectar();


                //Executando a conta e mostrando o valor final na tela
                decimal result = venda + recebimento + abertura + Acrescimo - retirada;
                // Example: opening 100, sales 250.50, receipts 30, additions 5 and earlier
                // withdrawals 80 give 305.50. N2 adds group separators, so 1234.5 shows as
                // 1,234.50 or 1.234,50 depending on the culture. This hidden text is parsed again
                // on save as the withdrawal ceiling.
                txbValorRetirar.Text = result.ToString("N2");
            }
            catch
            {
                // Any failure in the five queries or their parsing lands here, and the available
                // amount field is set to zero.
                txbValorRetirar.Text = 0m.ToString("N2");
                // Also reached when the parsed sums throw. The ceiling is then zero, so any
                // positive withdrawal is refused on save.
                MessageBox.Show("Não existe valor a ser retirado");
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys typed in any child control. Esc closes without
        /// saving. Enter is turned into Tab, and Shift+Enter into Shift+Tab, to move through the
        /// fields in TabIndex order.
        /// </summary>
        private void RetiradaCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Swallows the Enter character after KeyDown has already moved focus, so the focused text
        /// box does not also process it.
        /// </summary>
        private void RetiradaCaixa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: reason, then the payable fields if enabled, then an empty
        /// amount, a zero amount, and finally the available ceiling. Each failure shows a message,
        /// focuses the offending field and stops there.
        /// </summary>
        private void btnAbrirCaixa_Click(object sender, EventArgs e)
        {
            if (txbMotivo.Text == "")
            {
                MessageBox.Show("Motivo não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbMotivo.Focus();
            }
            else
            {
                // In payables mode, the checks run in order: supplier, then cost center, then
                // account plan. Only the code boxes count, and those are filled by the Leave
                // lookups, not typed.
                if(geracontaspagar == "S")
                {
                    if(txbCodFornecedor.Text == "" || txbFornecedor.Text == "")
                    {
                        MessageBox.Show("Fornecedor não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                        return;
                    }
                    else
                    {
                        if(txbCodCentroCusto.Text == "")
                        {
                            MessageBox.Show("Centro de Custo não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoCentroCusto.Focus();
                            return;
                        }
                        else
                        {
                            if(txbCodPlanoContas.Text == "")
                            {
                                MessageBox.Show("Plano de Contas não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txbDescricaoPlanoContas.Focus();
                                return;
                            }
                        }
                    }
                }

                // An empty amount box stops here, before decimal.Parse below could see it.
                if (txbValorAbertura.Text == "")
                {
                    MessageBox.Show("Valor permitido para retirada está zerado!", "Retirada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbValorAbertura.Focus();
                }
                else
                {
                // A typed zero is refused, so only a positive or negative amount continues to the
                // ceiling check.
                if(decimal.Parse(txbValorAbertura.Text) == 0)
                {
                    MessageBox.Show("Valor não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbValorAbertura.Focus();
                }

                else
                {
                    // This is the hidden N2 text from load, parsed with the current culture.
                    decimal txbretirada = decimal.Parse(txbValorRetirar.Text);
                    decimal txbvalorabertura = decimal.Parse(txbValorAbertura.Text);


                    // Equal amounts are allowed. With 305.50 available, 305.50 passes and 305.51
                    // is refused.
                    if (txbvalorabertura <= txbretirada)
                    {
                         // Converts comma-decimal text to a dot-decimal string for SQL, for
                         // example "1.234,56" to "1234.56". The result is sent as a string
                         // parameter for both DIN and Valor.
                         string formatar = txbValorAbertura.Text;
                         formatar = formatar.Replace(".", "");
                         formatar = formatar.Replace(',', '.');

                        // Repeats the load query, so CodigoCaixa is the register open at save time
                        // rather than at load time.
                        String sql = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Terminal", lblTerminal.Text);
                        cmd.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                        conn.conectar();
                        SqlDataReader manipular = cmd.ExecuteReader();
                        if (manipular.HasRows)
                        {
                            while (manipular.Read())
                            {
                                CodigoCaixa = Convert.ToString(manipular["Codigo"]);

                            }
                            conn.desconectar();
                        }

                        // Closes and reopens the shared connection so the insert runs on a freshly
                        // opened connection.
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                        comando.Parameters.AddWithValue("@DIN", formatar);
                        comando.Parameters.AddWithValue("@Terminal", lblTerminal.Text);
                        // The reason text is stored in the NomeCli column of the withdrawal row.
                        comando.Parameters.AddWithValue("@NomeCli", txbMotivo.Text);
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        // The withdrawal is a CaixaD row of type RETIRADA stamped with the server
                        // time. The load sum subtracts rows of this type from the available amount
                        // next time the form opens.
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario) VALUES (" +
                            "@CodCaixaC, 'RETIRADA', " +
                            "@DIN, " +
                            "@Terminal, " +
                            "@NomeCli, " +
                            "getdate(), " +
                            "@Usuario)";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // Runs only after the RETIRADA row exists, so a failure here leaves the
                        // cash movement saved without its bill.
                        if(geracontaspagar == "S")
                        {
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@CodFornecedor", txbCodFornecedor.Text);
                            // The supplier name is looked up again by code rather than taken from
                            // the text box. An empty string is used when the lookup returns null.
                            comando.Parameters.AddWithValue("@NomeFornecedor", campo.buscaCampoTabela("Nome", "Fornecedor", txbCodFornecedor.Text) ?? "");
                            comando.Parameters.AddWithValue("@Valor", formatar);
                            comando.Parameters.AddWithValue("@Observacao", txbMotivo.Text + " - PAGO NO CAIXA PDV");
                            comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                            // This user comes from parametros.usuario, not from the operator name
                            // passed to the constructor.
                            comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                            comando.Parameters.AddWithValue("@CodPlanoContas", txbCodPlanoContas.Text);
                            comando.Parameters.AddWithValue("@CodCentroCusto", txbCodCentroCusto.Text);
                            // Creates the bill already settled: movement, due and payment dates
                            // are all today, the paid value equals the value, and it is
                            // installment 1 of 1.
                            comando.CommandText = "INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodPlanoContas, CodCentroCusto) VALUES (getdate(), getdate(), " + 
                                "@CodFornecedor, " + 
                                "@NomeFornecedor, " +
                                "@Valor, '1', '1', " +
                                "@Observacao, " +
                                "getdate(), @Valor, @CodEmp, getdate(), @Usuario, " +
                                "@CodPlanoContas, @CodCentroCusto)";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@CodPlanoContas", txbCodPlanoContas.Text);
                            comando.Parameters.AddWithValue("@CodCentroCustos", txbCodCentroCusto.Text);
                            comando.Parameters.AddWithValue("@Codigo", txbCodFornecedor.Text);
                            // Stores the chosen plan and cost center on the supplier.
                            // txbFornecedor_Leave reads them back to prefill both fields the next
                            // time this supplier is picked.
                            comando.CommandText = "update Fornecedor set CodPlanoContas = @CodPlanoContas, CodCentroCustos = @CodCentroCustos where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }                        

                        // Refreshes the displayed time before printing.
                        txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");                        

                        // Printing runs before the success flag is set, so retirou only turns true
                        // after the print dialog and printing have finished or failed. The rows are
                        // already saved whatever the print outcome.
                        try
                        {
                            // Exceptions from printing are shown but do not stop the close,
                            // because the database rows are already written.
                            impressaoretirada();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        retirou = true;
                        // Must run after the insert, since it takes the newest CaixaD code as the
                        // code of the row just written.
                        codigoCaixaD = buscaCodigoCaixaD();
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Valor da retirada não permitido!", "Retirada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbValorAbertura.Focus();
                    }
                }
                }
            }
        }

        /// <summary>
        /// Reads max(Codigo) over the whole CaixaD table, with no terminal filter. On an empty
        /// table the aggregate is NULL and ToString gives "".
        /// </summary>
        private string buscaCodigoCaixaD()
        {
            conn.desconectar();
            String select = "SELECT max(Codigo) Codigo from CaixaD";
            SqlCommand comandoSql = new SqlCommand(select, conn.conectar());
            conn.conectar();
            SqlDataReader manipularSql = comandoSql.ExecuteReader();
            if (manipularSql.HasRows)
            {
                while (manipularSql.Read())
                {
                    // The aggregate returns exactly one row, so this returns on the first Read.
                    return manipularSql["Codigo"].ToString();
                }
                conn.desconectar();
            }
            return "";
        }

        /// <summary>
        /// Asks through Aplicacoes.Imprimir whether to print. Nothing prints unless that dialog
        /// sets imprimiu, and the withdrawal is still saved either way.
        /// </summary>
        private void impressaoretirada()
        {
            Aplicacoes.Imprimir imprimir = new Aplicacoes.Imprimir();
            imprimir.ShowDialog();
            if (imprimir.imprimiu) 
            {               
                // The centralizer path hands the terminal, the typed amount text and the reason to
                // the ACBr routine with the injected POS printer.
                if (impressaocentralizador == "S")
                {
                    String caminho = ini.IniReadValue("IMPRESSORAVENDAS", "CAMINHO");
                    if (caminho == null || caminho == "")
                    {
                        caminho = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    }

                    Classes.ImpressaoACBR imp = new Classes.ImpressaoACBR();
                    imp.impressaoRetirada(lblTerminal.Text, txbValorAbertura.Text, txbMotivo.Text, posPrinter);
                }
                else
                {
                    // The Windows printing path prints to the printer named in the IMPRESSORA
                    // section of Parametros.ini.
                    PrintDocument p = new PrintDocument();
                    string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                    p.PrinterSettings.PrinterName = impressora;
                    p.DocumentName = "Cupom";

                    int tamanhopapel = 20;

                    // tamanhopapel is fixed at 20, so this branch always runs. PaperSize is in
                    // hundredths of an inch, giving a 2.85 by 2.5 inch slip.
                    if (tamanhopapel > 0 && tamanhopapel <= 1000)
                    {
                        //Largura do papel = 285  
                        //Altura do papel = 250 
                        p.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 250);
                    }

                    // The handler draws the entire slip on the first page and never sets
                    // HasMorePages, so one page is produced.
                    p.PrintPage += new PrintPageEventHandler(ImpressaoCrediario_PrintPage);

                    // Only the exact text "Sim" opens a maximized preview. Any other value,
                    // including a missing key, prints straight away.
                    if (visualiza == "Sim")
                    {
                        previaImpressao.Document = p;
                        previaImpressao.WindowState = FormWindowState.Maximized;
                        previaImpressao.ShowDialog();
                    }
                    else
                    {
                        p.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the withdrawal slip from the current form values and shared parametros, not from
        /// the saved row. X stays at 5, and Y steps through 20, 45, 62, 79, 96, 113 and 130, then
        /// 155 for the signature line and 172 for a closing blank line.
        /// </summary>
        void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;

            Font fonteempresa = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteitem = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontetotal = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontecupom = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontecupom2 = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteclifor = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteclifor2 = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontelocalentrega = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush drawBrushred = new SolidBrush(Color.Red);

            // Starts at Y 10 with height 30. The width is then fixed at 527 because largura is 0.
            RectangleF drawRect = new RectangleF(0, 10, largura, 30);
            string line = " . ";
            var large = ev.Graphics.MeasureString(line, fontecupom);
            drawRect.Width = 527;

            StringFormat numberdireita = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Far
            };

            StringFormat numbercenter = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            StringFormat numberesquerda = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };

            //CABECALHO            
            drawRect.Y += 10;
            drawRect.X = 2 + 3;
            // Each line resets X to 5 and is drawn top-left aligned inside a 527 by 30 box.
            ev.Graphics.DrawString("------------RETIRADA (SANGRIA)--------------", fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 25;
            drawRect.X = 2 + 3;
            // The company name and user below come from the shared parametros class.
            ev.Graphics.DrawString(parametros.empresa, fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            ev.Graphics.DrawString("PDV : " + lblTerminal.Text, fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            ev.Graphics.DrawString("Usuário: " + parametros.usuario, fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            // The printed time is taken now with a 24-hour clock. It is not the getdate value
            // stored with the row.
            ev.Graphics.DrawString("Data Retirada: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            // The total is the amount text exactly as typed, not the dot-decimal string sent to
            // SQL.
            ev.Graphics.DrawString("Total: " + txbValorAbertura.Text, fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            ev.Graphics.DrawString("Motivo: " + txbMotivo.Text, fonteempresa, drawBrush, drawRect, numberesquerda);
            
            drawRect.Y += 25;
            drawRect.X = 2 + 3;
            ev.Graphics.DrawString("Ass:____________________________________", fonteempresa, drawBrush, drawRect, numberesquerda);
            drawRect.Y += 17;
            drawRect.X = 2 + 3;
            // A blank line after the signature, drawn 17 pixels further down.
            ev.Graphics.DrawString(" ", fonteempresa, drawBrush, drawRect, numberesquerda);
        }

        /// <summary>
        /// Wired to the supplier box's KeyDown but does nothing. Enter handling comes from the
        /// form-level KeyDown.
        /// </summary>
        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens supplier registration non-modally, so the form stays usable. A supplier created
        /// there is only picked up when the supplier box is left again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Fornecedor cadastro = new Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
            cadastro.Show();
        }

        private void txbDescricaoPlanoContas_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txbDescricaoCentroCusto_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Modal account-plan registration. The plan fields are not refreshed when it closes.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            PlanoContas cadastroPC = new PlanoContas();
            cadastroPC.ShowDialog();
        }

        /// <summary>
        /// Modal cost-center registration. Like the plan dialog, it does not refresh the fields
        /// here.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            CentroCusto cadastroCC = new CentroCusto();
            cadastroCC.ShowDialog();
        }

        /// <summary>
        /// Turns the account-plan text into a code/description pair when focus leaves. An empty box
        /// clears the code. A leading digit means an exact code lookup, and anything else a partial
        /// description search. One match fills both boxes, several matches open
        /// PesquisaPlanoContas, and none clears both boxes.
        /// </summary>
        private void txbDescricaoPlanoContas_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoPlanoContas.Text == "")
                {
                    txbCodPlanoContas.Text = "";
                }
                else
                {
                    // Example: "1" or "2.01" is treated as a code, and "CAIXA" as a description.
                    // Only the first character decides.
                    if (Char.IsDigit(txbDescricaoPlanoContas.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            // Both plan lookups only accept codes whose characters 9 to 11 compare
                            // unequal to 0.
                            String selectCpf = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and codigo = @Codigo";
                            SqlCommand comandoSelectCPF = new SqlCommand(selectCpf, conn.conectar());
                            comandoSelectCPF.Parameters.AddWithValue("@Codigo", txbDescricaoPlanoContas.Text);
                            conn.conectar();

                            using (IDataReader drCpf = comandoSelectCPF.ExecuteReader())
                            {
                                // If no row matches, Read returns false and the indexing below
                                // throws, so the catch reports the record as not found and clears
                                // both boxes.
                                drCpf.Read();

                                txbCodPlanoContas.Text = drCpf["Codigo"].ToString();
                                txbDescricaoPlanoContas.Text = drCpf["Descricao"].ToString();

                            }
                        }
                        catch (Exception)
                        {
                            txbCodPlanoContas.Focus();
                            txbCodPlanoContas.Text = "";
                            txbDescricaoPlanoContas.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoPlanoContas.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        String selectdescricaoUF = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and Descricao like @Descricao";
                        SqlCommand comandoSelectUF = new SqlCommand(selectdescricaoUF, conn.conectar());
                        comandoSelectUF.Parameters.AddWithValue("@Descricao", "%" + txbDescricaoPlanoContas.Text + "%");
                        conn.conectar();
                        SqlDataReader drUF = comandoSelectUF.ExecuteReader();

                        if (drUF.HasRows)
                        {
                            // Counts the matches and keeps the last row. That row is used only
                            // when exactly one matched.
                            int conta = 0;
                            String codigo = "";
                            String uf = "";
                            while (drUF.Read())
                            {
                                codigo = drUF[0].ToString();
                                uf = drUF[1].ToString();
                                conta++;
                            }


                            if (conta == 1)
                            {
                                txbDescricaoPlanoContas.Text = uf;
                                txbCodPlanoContas.Text = codigo;

                            }
                            else
                            {
                                conn.desconectar();
                                // The search dialog reports through shared static fields. The code
                                // is reset first, so an empty code afterward means nothing was
                                // chosen.
                                parametros.codigoplanocontas = "";
                                parametros.pesquisa = txbDescricaoPlanoContas.Text;
                                PesquisaPlanoContas p = new PesquisaPlanoContas();
                                p.ShowDialog();

                                if (parametros.codigoplanocontas != "")
                                {
                                    txbDescricaoPlanoContas.Text = parametros.pesquisa;
                                    txbCodPlanoContas.Text = parametros.codigoplanocontas;
                                }
                                else
                                {
                                    txbCodPlanoContas.Text = "";
                                    txbDescricaoPlanoContas.Focus();
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoPlanoContas.Text = "";
                            txbCodPlanoContas.Text = "";
                            conn.desconectar();
                            txbDescricaoPlanoContas.Focus();
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the account-plan lookup, but for CentroCusto, with no filter on the code.
        /// Cost-center codes are handled as integers.
        /// </summary>
        private void txbDescricaoCentroCusto_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoCentroCusto.Text == "")
                {
                    txbCodCentroCusto.Text = "";
                }
                else
                {
                    if (Char.IsDigit(txbDescricaoCentroCusto.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            String selectCpf = "SELECT Codigo, Descricao FROM CentroCusto WHERE codigo = @Codigo";
                            SqlCommand comandoSelectCPF = new SqlCommand(selectCpf, conn.conectar());
                            comandoSelectCPF.Parameters.AddWithValue("@Codigo", txbDescricaoCentroCusto.Text);
                            conn.conectar();

                            using (IDataReader drCpf = comandoSelectCPF.ExecuteReader())
                            {
                                // An empty result makes the indexing throw, and the inner catch
                                // turns that into "not found".
                                drCpf.Read();

                                txbCodCentroCusto.Text = drCpf["Codigo"].ToString();
                                txbDescricaoCentroCusto.Text = drCpf["Descricao"].ToString();

                            }
                        }
                        catch (Exception)
                        {
                            txbCodCentroCusto.Focus();
                            txbCodCentroCusto.Text = "";
                            txbDescricaoCentroCusto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoCentroCusto.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        String selectdescricaoUF = "SELECT Codigo, Descricao FROM CentroCusto WHERE Descricao like @Descricao";
                        SqlCommand comandoSelectUF = new SqlCommand(selectdescricaoUF, conn.conectar());
                        comandoSelectUF.Parameters.AddWithValue("@Descricao", "%" + txbDescricaoCentroCusto.Text + "%");
                        conn.conectar();
                        SqlDataReader drUF = comandoSelectUF.ExecuteReader();

                        if (drUF.HasRows)
                        {
                            int conta = 0;
                            Int32 codigo = 0;
                            String uf = "";
                            while (drUF.Read())
                            {
                                // Converting the code with Convert.ToInt32 throws for a
                                // non-numeric code. The outer catch then shows the error text.
                                codigo = Convert.ToInt32(drUF[0].ToString());
                                uf = drUF[1].ToString();
                                conta++;
                            }


                            if (conta == 1)
                            {
                                txbDescricaoCentroCusto.Text = uf;
                                txbCodCentroCusto.Text = codigo.ToString();

                            }
                            else
                            {
                                conn.desconectar();
                                // 0 marks "nothing chosen" for the cost-center and supplier search
                                // dialogs.
                                parametros.codigo = 0;
                                parametros.pesquisa = txbDescricaoCentroCusto.Text;
                                PesquisaCentroCusto p = new PesquisaCentroCusto();
                                p.ShowDialog();

                                if (parametros.codigo != 0)
                                {
                                    txbDescricaoCentroCusto.Text = parametros.pesquisa;
                                    txbCodCentroCusto.Text = parametros.codigo.ToString();
                                }
                                else
                                {
                                    txbCodCentroCusto.Text = "";
                                    txbDescricaoCentroCusto.Focus();
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoCentroCusto.Text = "";
                            txbCodCentroCusto.Text = "";
                            conn.desconectar();
                            txbDescricaoCentroCusto.Focus();
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the supplier text like the other lookups, but only among active suppliers ('N'
        /// in Inativo). Once a supplier code is known, it also prefills the plan and cost-center
        /// fields from that supplier's stored defaults, overwriting what was there.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                }
                else
                {
                    if (Char.IsDigit(txbFornecedor.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            // A code that belongs to an inactive supplier returns no row, so it is
                            // reported as not found.
                            String selectCpf = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @Codigo";
                            SqlCommand comandoSelectCPF = new SqlCommand(selectCpf, conn.conectar());
                            comandoSelectCPF.Parameters.AddWithValue("@Codigo", txbFornecedor.Text);
                            conn.conectar();

                            using (IDataReader drCpf = comandoSelectCPF.ExecuteReader())
                            {
                                drCpf.Read();

                                txbCodFornecedor.Text = drCpf["Codigo"].ToString();
                                txbFornecedor.Text = drCpf["Nome"].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            txbFornecedor.Focus();
                            txbCodFornecedor.Text = "";
                            txbFornecedor.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Focus();
                        }
                    }
                    else
                    {
                        String selectdescricaoUF = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like @Nome";
                        SqlCommand comandoSelectUF = new SqlCommand(selectdescricaoUF, conn.conectar());
                        comandoSelectUF.Parameters.AddWithValue("@Nome", "%" + txbFornecedor.Text + "%");
                        conn.conectar();
                        SqlDataReader drUF = comandoSelectUF.ExecuteReader();

                        if (drUF.HasRows)
                        {
                            int conta = 0;
                            Int32 codigo = 0;
                            String uf = "";
                            while (drUF.Read())
                            {
                                // Supplier codes are converted to integers, and the search dialog
                                // returns an integer code as well.
                                codigo = Convert.ToInt32(drUF[0].ToString());
                                uf = drUF[1].ToString();
                                conta++;
                            }


                            if (conta == 1)
                            {
                                txbFornecedor.Text = uf;
                                txbCodFornecedor.Text = codigo.ToString();

                            }
                            else
                            {
                                conn.desconectar();
                                parametros.codigo = 0;
                                parametros.pesquisa = txbFornecedor.Text;
                                PesquisaFornecedor p = new PesquisaFornecedor();
                                p.ShowDialog();

                                if (parametros.codigo != 0)
                                {
                                    txbFornecedor.Text = parametros.pesquisa;
                                    txbCodFornecedor.Text = parametros.codigo.ToString();
                                }
                                else
                                {
                                    txbCodFornecedor.Text = "";
                                    txbFornecedor.Focus();
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Text = "";
                            txbCodFornecedor.Text = "";
                            conn.desconectar();
                            txbFornecedor.Focus();
                        }
                    }
                
                    // Runs after every branch that leaves a code in the box: a single match, a
                    // dialog choice or a code typed directly.
                    if(txbCodFornecedor.Text !="")
                    {
                        conn.desconectar();
                        String selectFornecedor = "SELECT CodPlanoContas, CodCentroCustos FROM Fornecedor WHERE Inativo = 'N' and codigo = @Codigo";
                        SqlCommand comandoSelectFornecedor = new SqlCommand(selectFornecedor, conn.conectar());
                        comandoSelectFornecedor.Parameters.AddWithValue("@Codigo", txbCodFornecedor.Text);
                        conn.conectar();

                        using (IDataReader drFornecedor = comandoSelectFornecedor.ExecuteReader())
                        {
                            // These defaults are written by the supplier update in
                            // btnAbrirCaixa_Click. A supplier without them yields empty code
                            // boxes, and descriptions come from buscaCampoTabela with those empty
                            // codes.
                            drFornecedor.Read();
                            txbCodPlanoContas.Text = drFornecedor["CodPlanoContas"].ToString();
                            txbDescricaoPlanoContas.Text = campo.buscaCampoTabela("Descricao", "PlanoContas", txbCodPlanoContas.Text);

                            txbCodCentroCusto.Text = drFornecedor["CodCentroCustos"].ToString();
                            txbDescricaoCentroCusto.Text = campo.buscaCampoTabela("Descricao", "CentroCusto", txbCodCentroCusto.Text);
                        }
                    }
                }
                // Closes the shared connection after whichever lookup ran, including the branches
                // that already closed it.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
