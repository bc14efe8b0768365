/*
 * Screen for settling open receivable titles for one customer and payment method. On load it reads
 * per-company dynamic parameters (interest, fine, TEF, ticket control, search order, printing) and
 * the terminal number from Parametros.ini, then sets default filters and a wide date period. The
 * search handlers check the period and the customer, reset the running totals or the screen, and
 * call buscaReceber to fill dgvCliente. In title mode the customer is found from a single open
 * title before the search. The shared SqlCommand only gets its connection in BaixaReceber_Load, so
 * the form must have loaded before any handler that uses it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Windows;
using System.Media;
using ACBrLib.ETQ;
using Principal.Classes;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Web.UI.HtmlControls;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using FoxLearn.License;
using ACBrLib.PosPrinter;
using ACBrLib.Core.Boleto;
using Newtonsoft.Json;
using RestSharp;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        public string CodigoCaixa;
        private int largura;
        private string precovenda;
        private int resultadoprodutos;
        private string impressao;
        private int codigoreceber;
        private int codigovenda;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox groupDataVencimentoPagamento;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioAbertos;
        private System.Windows.Forms.RadioButton radioTodos;
        private System.Windows.Forms.RadioButton radioPagos;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvCliente;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TextBox txbCodCliente;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAVistaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chequeAPrazoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cartãoToolStripMenuItem;
        private txtData txbDataAtual;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Drawing.Printing.PrintDocument ImpressaoCrediario;
        private System.Drawing.Printing.PrintDocument ImpressaoFatura;
        private System.Windows.Forms.ToolStripMenuItem imprimirFaturaToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkSelecionarTodos;
        private System.Windows.Forms.Button btnInfoTitulos;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ToolStripMenuItem pIXToolStripMenuItem;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private System.Windows.Forms.TextBox lblTotalJuros;
        private System.Windows.Forms.TextBox lblTotal;
        private System.Windows.Forms.TextBox lblValorSelecinado;
        private System.Windows.Forms.TextBox lblValorSelecionadoJuros;
        private System.Windows.Forms.CheckBox chkTitulo;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private txtData dateInicio;
        private txtData dateFim;
        private System.Windows.Forms.Button btnAbaterCredito;
        private System.Windows.Forms.DataGridViewCheckBoxColumn x;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Titulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Venda;
        private System.Windows.Forms.DataGridViewTextBoxColumn Movimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vencimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valorcomjuros;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parcela;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotParc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValorPago;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValJuros;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn OS;
        private System.Windows.Forms.ToolStripMenuItem ticketToolStripMenuItem;
        private System.Windows.Forms.Button btnBaixaDinheiro;
        private System.Windows.Forms.Button btnBaixaChequeVista;
        private System.Windows.Forms.Button btnBaixaChequePrazo;
        private System.Windows.Forms.Button btnBaixaCartao;
        private System.Windows.Forms.Button btnBaixaPIX;
        private System.Windows.Forms.Button btnBaixaTicket;

        /// <summary>
        /// Shared connection helper; button1_Click closes it and reopens it around the title
        /// lookup.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Gets its connection in BaixaReceber_Load, so it has none until the form is loaded.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        int codigomovimentacaobancaria = 0;
        /// <summary>
        /// Filled on load from PERCENTUAL_JUROS_BAIXA_RECEBER; stays 0 when the parameter keeps its
        /// default.
        /// </summary>
        Decimal jurosreceber = 0;
        /// <summary>
        /// Day of the month (1 to 31) taken when the form loads; on the 7th it holds 7. It is not
        /// refreshed while the form stays open.
        /// </summary>
        int diaatual = 0;
        int codigobaixareceber = 0;
        /// <summary>
        /// Starts as "N" and is replaced on load by PERMITE_IMPRIMIR_FATURA_RECEBER_SELECIONADOS.
        /// </summary>
        String imprimirselecionados = "N";

        Classes.BuscaParametroDinamico parametrodinamico = new Classes.BuscaParametroDinamico();
        Classes.BuscaCampoTabela buscacampo = new Classes.BuscaCampoTabela();
        /// <summary>
        /// Running totals for the search; clienteToolStripMenuItem_Click sets all four back to 0
        /// before each buscaReceber call.
        /// </summary>
        float valortotalvenda = 0;
        float valorselecionado = 0;
        float valorselecionadocomjuros = 0;
        float valorjuros = 0;
        string codigoselecionado = "";
        /// <summary>
        /// Days of delay before interest starts, read on load as a float.
        /// </summary>
        float diasiniciocobrancajutos = 0;
        /// <summary>
        /// Fine percentage, and below it the days of delay that trigger it. Both default to 0 on
        /// load.
        /// </summary>
        Decimal percentualmulta = 0;
        float diascobrancamulta = 0;
        float valorliquido = 0;
        /// <summary>
        /// The pd-prefixed strings hold raw parameter values such as "S", "N", "V" or "M", as
        /// returned by the parameter lookup.
        /// </summary>
        String pdPermiteBaixaParcialAcrescimo = "";
        Int32 selecionou = 0;
        String inserepixmovimentacaobancaria = "";
        Boolean impsel = false;
        
        private string baixanobanco = "";
        /// <summary>
        /// Becomes "S" only when BuscaParametros reports BaixaCartaoAutomatico as true; otherwise
        /// it keeps "N".
        /// </summary>
        string baixacartaoautomatico = "N";
        string impressaocentralizador = "";
        int codigoempresa = 0;
        String pdBaixaChequeVistaAutomatico = "";
        String utilizaautorizacaocartao = "";
        String pdTerminaisUtilizaTEF = "";
        String pdOrdemBuscaReceber = "";
        String pdIPTEF = "";
        String pdEmpresaTEF = "";
        String pdNumeroTermilanTEF = "";
        public baixaReceber baixa = new baixaReceber();
        String pdCodigoPIXTEF = "";
        String apresentacartoes = "";
        String apresentapix = "";
        /// <summary>
        /// Printer supplied by the caller through the constructor; the form does not create one.
        /// </summary>
        private ACBrPosPrinter posPrinter;
        /// <summary>
        /// Field pointing at Parametros.ini in the working directory. BaixaReceber_Load reads the
        /// terminal through its own local IniFile with the same path.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stores the company code and printer before InitializeComponent. The company code is
        /// passed to every dynamic parameter lookup in BaixaReceber_Load.
        /// </summary>
        public BaixaReceber(Int32 codigoempresa, ACBrPosPrinter posPrinter)
        {
            this.codigoempresa = codigoempresa;
            this.posPrinter = posPrinter;
            InitializeComponent();
        }
        /// <summary>
        /// Loads the screen's settings in order: the date, the command connection, every dynamic
        /// parameter, then the terminal and the default filters. The numeric parameters and the
        /// terminal are parsed here, so a non-numeric stored value stops the load with an
        /// exception.
        /// </summary>
        private void BaixaReceber_Load(object sender, EventArgs e)
        {
            // Formats today as a two-digit day and parses it back, so "07" becomes 7.
            diaatual = Int32.Parse(DateTime.Now.ToString("dd"));

            comando.Connection = conn.conectar();

            // Each lookup passes key, company, group, a description and a last argument that
            // matches the default stated in the description text. For example, "N" for the card
            // and PIX screens.
            pdIPTEF = parametrodinamico.buscaParametroDinamico("IP_TEF", codigoempresa, "TEF", "NÚMERO DO IP DO TEF FORNECIDO PELA SITEF", "");
            apresentacartoes = parametrodinamico.buscaParametroDinamico("APRESENTAR_CARTAO_DISPONIVEIS", codigoempresa, "PDV", "APRESENTAR UMA TELA COM TODOS OS CARTÕES DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");
            apresentapix = parametrodinamico.buscaParametroDinamico("APRESENTAR_PIX_DISPONIVEIS", codigoempresa, "PDV", "APRESENTAR UMA TELA COM TODOS OS PIX DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");
            pdTerminaisUtilizaTEF = parametrodinamico.buscaParametroDinamico("NUMERO_TERMINAIS_UTILIZA_TEF", codigoempresa, "TEF", "DIGITE O NÚMERO DOS TERMINAIS (PDV) QUE UTILIZA O TEF, EXEMPLO: 1,2,3,4 SEMPRE SEPARANDO POR VÍRGULAS, PADRÃO: 0 NENHUM TERMINAL", "0");
            pdCodigoPIXTEF = parametrodinamico.buscaParametroDinamico("CODIGO_PIX_UTILIZA_TEF", codigoempresa, "TEF", "CÓDIGO DO CADASTRO DE PIX UTILIZADO PELO TEF, SERIA A VENDA PIX QUE O TEF IRÁ GERAR O QRCODE. EX: 1,2,3 SEPARADOS POR VÍRGULA, PADRÃO: 0 NENHUM PIX UTILIZADO NO TEF", "0");
            pdEmpresaTEF = parametrodinamico.buscaParametroDinamico("NUMERO_EMPRESA_TEF", codigoempresa, "TEF", "NÚMERO DA EMPRESA FORNECIDO PELA SITEF", "");
            String pdMensagemPadraoPinpad = parametrodinamico.buscaParametroDinamico("MENSAGEM_PADRAO_PINPAD", codigoempresa, "TEF", "MENSAGEM PADRÃO VISOR DO PINPAD", "Bem Vindo!!!");
            Principal.BuscaParametros consulpar = new Principal.BuscaParametros();
            // This flag comes from BuscaParametros rather than the dynamic parameters, as a
            // boolean.
            if (consulpar.buscaParamentros("BaixaCartaoAutomatico") == true)
                baixacartaoautomatico = "S";
            pdBaixaChequeVistaAutomatico = parametrodinamico.buscaParametroDinamico("BAIXA_CHEQUE_VISTA_AUTOMATICO", codigoempresa, "FINANCEIRO", "BAIXA CHEQUE A VISTA AUTOMATICAMENTE APÓS A VENDA, SE SIM O CHEQUE NÃO IRÁ APARECER PARA DEPÓSITO. S=SIM N=NÃO PADRÃO=S", "S");
            
            // Only the exact value "N" hides the ticket button and menu item; any other stored
            // value leaves them visible.
            if (parametrodinamico.buscaParametroDinamico("UTILIZA_CONTROLE_VENDA_TICKET", codigoempresa, "PDV", "UTILIZA CONTROLE DE VENDA POR TICKET. S=SIM N=NÃO, PADRÃO:N", "N") == "N")
            {
                btnBaixaTicket.Visible = false;
                ticketToolStripMenuItem.Visible = false;
            }
           


            // "V" orders the titles by due date and "M" by movement date, as the parameter text
            // states.
            pdOrdemBuscaReceber= parametrodinamico.buscaParametroDinamico("ORDEM_BUSCA_RECEBER_TELA_BAIXA", codigoempresa, "RECEBER", "ORDEM DE BUSCA DOS TÍTULOS A RECEBER NA TELA DE BAIXA (QUAL TÍTULO FICA PRIMEIRO NA APLICAÇÃO DE BAIXA). V=DATA DE VENCIMENTO, M=DATA DE MOVIMENTO, PADRÃO:V", "V");
            pdPermiteBaixaParcialAcrescimo = parametrodinamico.buscaParametroDinamico("PERM_BAIXA_PARCIAL_ACRESCIMO", codigoempresa, "RECEBER", "PERMITE BAIXAR CONTA A RECEBER PARCIAL COM ACRÉSCIMO, S=SIM N=NÃO, PADRÃO:N", "N");
            impressaocentralizador = parametrodinamico.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", codigoempresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
            inserepixmovimentacaobancaria = parametrodinamico.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", codigoempresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");
            // Decimal.Parse and float.Parse use the current culture, so under a comma-decimal
            // culture a stored "2,5" reads as 2.5. Text that does not parse throws here.
            jurosreceber = Decimal.Parse(parametrodinamico.buscaParametroDinamico("PERCENTUAL_JUROS_BAIXA_RECEBER", codigoempresa, "FINANCEIRO", "PERCENTUAL DE JUROS COBRADO NOS TÍTULOS EM ABERTO NA TELA DE BAIXA A RECEBER. PADRÃO: 0", "0"));
            diasiniciocobrancajutos = float.Parse(parametrodinamico.buscaParametroDinamico("DIAS_INICIO_COBRANCA_JUROS_BAIXA_RECEBER", codigoempresa, "FINANCEIRO", "QUANTIDADE DE DIAS PARA INÍCIO DE COBRANÇA DOS JUROS NA TELA DE BAIXA DE TÍTULOS A RECEBER. PADRÃO: 0", "0"));
            diascobrancamulta = float.Parse(parametrodinamico.buscaParametroDinamico("DIAS_COBRANCA_MULTA_BAIXA_RECEBER", codigoempresa, "FINANCEIRO", "DIAS DE ATRASO PARA REALIZAR A COBRANÇA DA MULTA SOBRE A PARCELA DA BAIXA DE TÍTULO A RECEBER. PADRÃO: 0", "0"));
            percentualmulta= decimal.Parse(parametrodinamico.buscaParametroDinamico("PERCENTUAL_MULTA_BAIXA_RECEBER", codigoempresa, "FINANCEIRO", "PERCENTUAL DE MULTA A COBRAR SOBRE A PARCELA DA BAIXA DE CONTA A RECEBER. PADRÃO: 0", "0"));
            imprimirselecionados = parametrodinamico.buscaParametroDinamico("PERMITE_IMPRIMIR_FATURA_RECEBER_SELECIONADOS", codigoempresa, "RECEBER", "PERMITE IMPRIMIR RECEBER SOMENTE DOS TÍTULOS SELECIONADOS, IRÁ APARECER UMA OPÇÃO PARA O CLIENTE ESCOLHER. S=SIM N=NÃO, PADRÃO:N","N");

            // Local IniFile that hides the field of the same name; it reads the CAIXA/Terminal
            // key.
            IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            String terminal = ini.IniReadValue("CAIXA", "Terminal");
            
            txbTerminal.Text = terminal;
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // The defaults show only open titles, over a period from 01/01/2000 to 01/01/2030, so
            // the first search covers nearly every date unless the user narrows it.
            radioAbertos.Checked = true;
            dateInicio.Text = "01/01/2000";
            dateFim.Text = "01/01/2030";

            // Pads the terminal number to eight digits, so terminal "3" gives "00000003".
            // Int32.Parse throws if the Terminal key is empty or not a number.
            pdNumeroTermilanTEF = (Int32.Parse(txbTerminal.Text)).ToString("D8");
            if (pdEmpresaTEF != "")
            {
                // Splits the list (for example "1,2,3"), trims each entry and compares it as text
                // with the terminal box. So "01" in the list does not match terminal "1".
                var utilizatef = pdTerminaisUtilizaTEF.Split(',').Select(t => t.Trim()).Contains(txbTerminal.Text);
                if (utilizatef == true)
                {
                }
            }
        }
        /// <summary>
        /// Customer search from the menu: checks that both dates parse and are in order and that a
        /// customer is chosen. It then zeroes the totals and calls buscaReceber.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DateTime.TryParse uses the current culture, so the "dd/MM/yyyy" text set on load
            // depends on a day-first locale.
            DateTime data1;
            DateTime data2;
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                System.Windows.Forms.MessageBox.Show("Data inválida!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            // Compare returns a positive number only when the start date is later than the end
            // date; equal dates pass and search a single day.
            if (System.DateTime.Compare(data1, data2) > 0)
            {
                System.Windows.Forms.MessageBox.Show("Data1 maior que a data2!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {
                // The check uses the name box, not the code box, yet focus is sent to the code box
                // for the user to pick a customer.
                if (txbNomeCliente.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Cliente não pode ficar em branco!!!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    txbCodCliente.Focus();

                }
                else
                {
                    valorselecionado = 0;
                    valorselecionadocomjuros = 0;
                    valorjuros = 0;
                    valortotalvenda = 0;
                    buscaReceber();
                }
            }
        }
        /// <summary>
        /// Escape first clears the customer and the grid when a code is filled in, and only closes
        /// the form when the code box is already empty. Enter is turned into Tab, and Shift+Enter
        /// into Shift+Tab, to move focus between fields.
        /// </summary>
        private void BaixaReceber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(Convert.ToInt32(Keys.Escape)))
            {
                if (txbCodCliente.Text != "")
                {
                    limpatela();
                    txbCodCliente.Text = "";
                    txbNomeCliente.Text = "";
                    txbNomeCliente.Focus();
                    dgvCliente.Rows.Clear();
                }
                else
                    this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        /// <summary>
        /// Double-clicking a grid row is refused with a message; selection happens another way.
        /// </summary>
        private void dgvCliente_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Não é possível clique duplo!");
        }
        /// <summary>
        /// Inside the grid, Escape closes the form at once, without the clearing step of
        /// BaixaReceber_KeyDown. Space only shows a warning.
        /// </summary>
        private void dgvCliente_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyValue.Equals(Convert.ToInt32(Keys.Escape)))
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
            }
            if (e.KeyValue.Equals(Convert.ToInt32(Keys.Space)))
            {
                System.Windows.Forms.MessageBox.Show("Não pode usar o espaço");
            }
        }
        /// <summary>
        /// Marks the Return character as handled, so after KeyDown has turned Enter into Tab the
        /// character itself is not processed further.
        /// </summary>
        private void BaixaReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }
        private void txbDataFinal_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Search button. It checks that the period is filled in and parses, clears the screen and
        /// totals, and unticks select-all. With chkTitulo ticked it finds the customer from one
        /// title before the customer search.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dateInicio.Text == "" || dateFim.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Período não pode ficar em branco");

            }
            else
            {
                DateTime data1;
                DateTime data2;
                if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
                {
                    System.Windows.Forms.MessageBox.Show("Data inválida!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                limpatela();
                atualizaTotais();
                chkSelecionarTodos.Checked = false;
                if (chkTitulo.Checked)
                {
                    // Set to 0 before the dialog opens, so closing TituloBaixa without choosing a
                    // title leaves 0 and the lookup below is skipped.
                    parametros.tituloparabaixar = 0;
                    TituloBaixa fm = new TituloBaixa();
                    fm.ShowDialog();
                    if (parametros.tituloparabaixar > 0)
                    {
                        conn.desconectar();
                        // Finds the title only while it is open, meaning no payment date and no
                        // paid value, so a title already paid gives no rows.
                        String sql = "select CodCliente from contareceber where codigo = @codigo and DataPagamento is null and ValorPago is null ";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", parametros.tituloparabaixar.ToString());
                        conn.conectar();
                        SqlDataReader drTitulo = cmd.ExecuteReader();
                        // With no open title found, it closes the connection, clears the customer
                        // and the grid, and stops, so the period check below does not run.
                        if (!(drTitulo.HasRows))
                        {
                            System.Windows.Forms.MessageBox.Show("Título não encontrado ou já baixado!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            conn.desconectar();
                            txbNomeCliente.Focus();
                            txbNomeCliente.Text = "";
                            txbCodCliente.Text = "";
                            dgvCliente.Rows.Clear();
                            atualizaTotais();
                            return;
                        }
                        if (drTitulo.HasRows)
                        {
                            // Fills the customer code and looks up the name from that code. With a
                            // title code that is unique this loop runs once.
                            while (drTitulo.Read())
                            {
                                txbCodCliente.Text = drTitulo["CodCliente"].ToString();
                                txbNomeCliente.Text = buscacampo.buscaCampoTabela("Nome", "Cliente", drTitulo["CodCliente"].ToString());
                            }
                            // After a title lookup, the customer search runs here and again below
                            // once the period check passes. Both searches use the same date range.
                            buscaReceber();
                        }
                        conn.desconectar();

                    }
                }
                // The period order is checked only after the title lookup, so in title mode the
                // customer fields may already be filled when this warning shows.
                if (System.DateTime.Compare(data1, data2) > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Data1 maior que a data2!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (txbNomeCliente.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Cliente não pode ficar em branco!!!", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        txbCodCliente.Focus();

                    }
                    else
                    {
                        buscaReceber();
                    }
                }
            }
        }
        /// <summary>
        /// Enter in the code box runs BuscaCliente to load the customer; Escape closes the whole
        /// form, even when a customer is loaded.
        /// </summary>
        private void txbCodCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(Convert.ToInt32(Keys.Escape)))
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                BuscaCliente();
            }
        }
    }
}
