/*
 * Shows the open orders from the VendaIntegracaoC table in five grids, one for each Situacao
 * value, and lets the operator open the actions for any of them. Load reads the company parameters
 * to hide the integrations that are switched off and to reveal the cash buttons. It then loads
 * each platform's stored credentials on the UI thread and starts a polling loop on a thread-pool
 * thread. The loop and the UI thread share verificatimer, consultando and novaConsulta. Closing
 * the window stops the loop, and every handler that may change an order wakes the loop through
 * buscaVendasAsync for an immediate pass. The loop marshals every control change back to the UI
 * thread with Invoke.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public partial class VendasIntegracao : System.Windows.Forms.Form
    {
        /// <summary>
        /// The configuration loads and the polling loop both use this one instance, and each query
        /// calls desconectar and then conectar on it before building its command.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        Principal.Classes.ConexaoComercialNuvem connAFV = new Principal.Classes.ConexaoComercialNuvem();
        SqlCommand comandoAFV = new SqlCommand();
        /// <summary>
        /// The path is built from the process's current directory when the form is constructed, so
        /// it depends on where the program was started rather than on where the executable lives.
        /// </summary>
        private IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\" + "Parametros.ini");

        private string _ifoodToken { get; set; }
        private string _anotaAiSelected { get; set; }
        /// <summary>
        /// Filled by buscaDadosAnotaAI and read again after the Anota AI settings dialog closes. It
        /// is passed unchanged to every OpcoesIntegracao dialog opened from the grids.
        /// </summary>
        private string _anotaAiToken { get; set; }
        Principal.Classes.BuscaCampoTabela campo = new Principal.Classes.BuscaCampoTabela();
        Principal.Classes.Vendas venda = new Principal.Classes.Vendas();
        /// <summary>
        /// Both UaiRango flags keep "N" until buscaDadosUaiRango finds a configuration row and
        /// overwrites them with the stored text.
        /// </summary>
        string utilizadeliveryuairango = "N";
        string utilizaretiradauairango = "N";
        /// <summary>
        /// These iFood credentials stay empty when IfoodConfiguracao has no row with Codigo = 1,
        /// because buscaDadosIfood only assigns them inside its read loop.
        /// </summary>
        string codeautorizacaoifood = "";
        string codeverificadorifood = "";
        string clienteidifood = "";
        string clientsecretifood = "";
        string merchantguid = "";
        string token = "";
        string refreshtoken = "";
        /// <summary>
        /// Only btnAnotaAi_Click sets this to true, and nothing in this form sets it back. Dialogs
        /// opened after that click receive true.
        /// </summary>
        bool lojaanotaaiaberta = false;
        string tokenstabelecimentouairango = "";
        string idestabelecimentouairango = "";
        string bearentokenuairango = "";
        bool lojauairangoaberta = false;
        string pdUtilizaIntegracaoIfood = "";
        string pdUtilizaIntegracaoUaiRango = "";
        string pdUtilizaIntegracaoAnotaAi = "";
        string pdUtilizaIntegracaoForcaVendas = "";
        string MerchantId = "";
        Principal.Classes.CargaAFV carga = new Principal.Classes.CargaAFV();
        MetroFramework.Controls.MetroGrid gridcabecalho = new MetroFramework.Controls.MetroGrid();
        MetroFramework.Controls.MetroGrid gridprodutos = new MetroFramework.Controls.MetroGrid();
        bool lojaifoodaberta = false;
        /// <summary>
        /// Holds the INCLUIR_VENDAS_INTEGRACAO_CAIXA lookup. Only the exact value "S" reveals the
        /// three cash buttons.
        /// </summary>
        string integracaixa = "";

        Principal.Classes.BuscaParametroDinamico pd = new Principal.Classes.BuscaParametroDinamico();

        /// <summary>
        /// The constructor sets both fields, and they are forwarded unchanged to the order, cash
        /// and load dialogs.
        /// </summary>
        string usuario = "";
        int codigoempresa = 0;
        // Read by the polling loop of consultaVendas; closing the window sets it and ends the loop.
        int verificatimer = 0;
        // Set once the polling loop has started; a later buscaVendasAsync only wakes it through
        // novaConsulta.
        bool consultando = false;
        /// <summary>
        /// An auto-reset event: one Set releases a single WaitOne and then resets by itself.
        /// Several Set calls made while the loop is busy therefore add only one early pass, not one
        /// per call.
        /// </summary>
        System.Threading.AutoResetEvent novaConsulta = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// The company code and user name come from the caller. Nothing is read from the database
        /// until Load runs.
        /// </summary>
        public VendasIntegracao( int codigoempresa, string usuario)
        {
            InitializeComponent();
            this.codigoempresa = codigoempresa;
            this.usuario = usuario;
            // Nothing signals novaConsulta on close, so the loop sees the flag only at its next
            // check. That can be up to 30 seconds later, unless an Invoke on the disposed form
            // throws first and the catch breaks out.
            FormClosed += (s, e) => verificatimer = 1;
        }

        /// <summary>
        /// Order matters here: connection, flags and credentials are all set up before
        /// buscaVendasAsync starts the loop. The loop itself does not read the credentials, but
        /// every dialog opened from a grid passes them on.
        /// </summary>
        private void VendasIntegracao_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            // The force-sales connection is opened only when the SERVIDOR_INTEGRACAO_FORCA_VENDAS
            // lookup returns a non-empty text. Otherwise comandoAFV keeps no connection.
            string servidoraFV = pd.buscaParametroDinamico("SERVIDOR_INTEGRACAO_FORCA_VENDAS", codigoempresa, "INTEGRAÇÃO", "SERVIDOR DE INTEGRAÇÃO DOS PEDIDOS DO APP FORÇA DE VENDAS", "");
            if(servidoraFV != "") 
                comandoAFV.Connection = connAFV.conectar();
            integracaixa = pd.buscaParametroDinamico("INCLUIR_VENDAS_INTEGRACAO_CAIXA", codigoempresa, "PDV", "INCLUIR VENDAS DE INTEGRAÇÃO (EX IFOOD) NO CAIXA. S=SIM N=NÃO PADRÃO=N", "N");
            // The Designer leaves the cash buttons hidden. Any value other than "S" keeps them
            // hidden, including lowercase "s".
            if (integracaixa == "S")
            {
                btnCaixa.Visible = true;
                btnAcrescimo.Visible = true;
                btnRetirada.Visible = true;
            }
            pdUtilizaIntegracaoIfood = pd.buscaParametroDinamico("UTILIZA_INTEGRACAO_IFOOD", codigoempresa, "INTEGRAÇÃO", "UTILIZA INTEGRAÇÃO DE VENDAS IFOOD. S=SIM N=NÃO. PADRÃO=N", "N");
            pdUtilizaIntegracaoUaiRango = pd.buscaParametroDinamico("UTILIZA_INTEGRACAO_UAIRANGO", codigoempresa, "INTEGRAÇÃO", "UTILIZA INTEGRAÇÃO DE VENDAS UAIRANGO. S=SIM N=NÃO. PADRÃO=N", "N");
            pdUtilizaIntegracaoAnotaAi = pd.buscaParametroDinamico("UTILIZA_INTEGRACAO_ANOTA_AI", codigoempresa, "INTEGRAÇÃO", "UTILIZA INTEGRAÇÃO DE VENDAS ANOTA AI. S=SIM N=NÃO. PADRÃO=N", "N");
            pdUtilizaIntegracaoForcaVendas = pd.buscaParametroDinamico("UTILIZA_INTEGRACAO_PEDIDO_FORCA_VENDAS", codigoempresa, "INTEGRAÇÃO", "UTILIZA APLICAÇÃO PARA INTEGRAÇÃO DE PEDIDOS ATRAVÉS DO APP FORÇA DE VENDAS. S=SIM N=NÃO. PADRÃO=N", "N");

            // Each integration is hidden only when its lookup returns exactly "N". Any other
            // value, even an empty one, leaves its menu and store group visible.
            if (pdUtilizaIntegracaoIfood == "N")
            {
                ifoodToolStripMenuItem.Visible = false;
                groupIfood.Visible = false;
            }
            if (pdUtilizaIntegracaoUaiRango == "N")
            {
                uaiRangoToolStripMenuItem.Visible = false;
                groupUaiRango.Visible = false;
            }
            if (pdUtilizaIntegracaoAnotaAi == "N")
            {
                anotaAIToolStripMenuItem.Visible = false;
                groupAnotaAi.Visible = false;
            }

            // Force sales has only a menu entry and no store group box, so only the menu is
            // hidden.
            if (pdUtilizaIntegracaoForcaVendas == "N")
            {
                aFVToolStripMenuItem.Visible = false;
            }
            // Order text is built from several lines joined with "\r". Row auto-sizing with
            // wrapping lets each card show every line. This overrides the non-wrapping default
            // cell style set in the Designer.
            this.dgvPendente.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPendente.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvEntrega.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEntrega.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvConfirmado.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvConfirmado.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvPreparacao.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPreparacao.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvPronto.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPronto.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // The counters start at "0" here, and atualizaTotais recolors and rewrites them at the
            // end of each pass.
            txbQuantidadePendente.ForeColor = Color.White;
            txbQuantidadeConfirmado.ForeColor = Color.White;
            txbQuantidadeEntrega.ForeColor = Color.White;
            txbQuantidadePronto.ForeColor = Color.White;
            txbQuantidadePendente.Text = "0";
            txbQuantidadeConfirmado.Text = "0";
            txbQuantidadeEntrega.Text = "0";
            txbQuantidadePreparacao.Text = "0";
            txbQuantidadePronto.Text = "0";

            // The three credential loads run one after another on the UI thread. A failure in one
            // shows a message box and does not stop the next.
            buscaDadosIfood();
            buscaDadosUaiRango();
            buscaDadosAnotaAI();
            // The call is not awaited. Load returns as soon as buscaVendasAsync reaches its
            // Task.Run, so the form appears while the first pass is still reading.
            buscaVendasAsync();
        }
        private void btnAbrirLojaIfood_Click(object sender, EventArgs e)
        {
            IfoodIniciar();
        }

        public async void IfoodIniciar()
        {
        }
             
        private void chamaBuscaVenda()
        {
            try
            {
                int verificatimer = 0;

                while (verificatimer == 0)
                {
                    buscaVendasAsync();
                    System.Threading.Thread.Sleep(30000);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// The first call starts the polling loop, which ends only when the window closes, so
        /// awaiting it would not resume while the window is open. Later calls start no second loop:
        /// they wake the running one for a pass at once.
        /// </summary>
        private async Task buscaVendasAsync()
        {
            // Example: the operator closes an order dialog while the loop waits in WaitOne. Set
            // makes that wait return at once, the loop starts a new pass, and this call returns an
            // already completed Task.
            if (consultando) { novaConsulta.Set(); return; }
            // Every caller runs on the UI thread, so no second call can slip in between this check
            // and this assignment.
            consultando = true;
            // The returned Task completes only when consultaVendas returns, which happens when the
            // window closes or a failure occurs during closing.
            await Task.Run(() => consultaVendas());
        }
        /// <summary>
        /// Runs on a thread-pool thread until the window closes: each pass clears the five grids,
        /// reloads every open order, updates the counters and then waits 30 seconds, or less when
        /// buscaVendasAsync asks for a pass. Every grid or label change goes through Invoke because
        /// the controls belong to the UI thread.
        /// </summary>
        private void consultaVendas()
        {
            while (verificatimer == 0)
            {
                try
                {
                    // Each Invoke blocks this thread until the UI thread has run the delegate. The
                    // grids are therefore fully empty before any new row is added, and they stay
                    // briefly empty while the query runs.
                    dgvPendente.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPendente.Rows.Clear(); });
                    dgvConfirmado.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvConfirmado.Rows.Clear(); });
                    dgvEntrega.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvEntrega.Rows.Clear(); });
                    dgvPreparacao.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPreparacao.Rows.Clear(); });
                    dgvPronto.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPronto.Rows.Clear(); });


                    conn.desconectar();
                    // Rows with Situacao 'CON' never reach the grids. Of the rest, only the four
                    // platform names and the five situations tested below produce a row. Any other
                    // combination is read and skipped without notice.
                    string sqlVenda = "select Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, DocumentoCliente, TelefoneCliente, Situacao, NumeroVenda, Tipo from VendaIntegracaoC where Situacao <> 'CON'";
                    conn.conectar();
                    System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlVenda, conn.conectar());
                    conn.conectar();
                    System.Data.SqlClient.SqlDataReader dr = command.ExecuteReader();
                    // When the query returns nothing, the grids stay empty from the clearing
                    // above, and atualizaTotais then shows every counter as a white "0".
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // The amounts are parsed from their text form under the current
                            // culture. A NULL amount is shown as 0.
                            float vlrsubtotal = dr["SubTotal"] == DBNull.Value ? 0 : float.Parse(dr["SubTotal"].ToString());
                            float vlrentrega = dr["Entrega"] == DBNull.Value ? 0 : float.Parse(dr["Entrega"].ToString());
                            float vlrtotal = dr["Total"] == DBNull.Value ? 0 : float.Parse(dr["Total"].ToString());

                            // Platform and Situacao are compared exactly and case-sensitively. A
                            // row stored as "IFOOD", for example, matches no block and is left
                            // out.
                            if (dr["Plataforma"].ToString() == "Ifood")
                            {
                                // Grids per Situacao: P goes to Pendente, C to Confirmado, PRE to
                                // Preparação, PRO to Pronto and ENT to Entrega. Only P also plays
                                // the new-order sound.
                                if (dr["Situacao"].ToString() == "P")
                                {
                                    // The first two values fill the hidden Plataforma and ID
                                    // columns that the double-click handlers read back. Example,
                                    // under a culture with a point as decimal separator: SubTotal
                                    // 12.5, Entrega 4 and Total 16.5 appear as "SubTotal: 12.50
                                    // Taxa: 4.00 Total: 16.50".
                                    insereDataGridPendente("Ifood", dr["ID"].ToString(), "--------Ifood" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                    // The sound plays once for every pending row on every pass. A
                                    // pending order keeps sounding every 30 seconds, or at each
                                    // woken pass, until its Situacao changes.
                                    reproduzirsom();
                                }
                                if (dr["Situacao"].ToString() == "C")
                                {
                                    insereDataGridConfirmado("Ifood", dr["ID"].ToString(), "--------Ifood" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRE")
                                {
                                    insereDataGridPreparacao("Ifood", dr["ID"].ToString(), "--------Ifood" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRO")
                                {
                                    insereDataGridPronto("Ifood", dr["ID"].ToString(), "--------Ifood" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "ENT")
                                {
                                    insereDataGridEntrega("Ifood", dr["ID"].ToString(), "--------Ifood" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                            }
                            // Same Situacao-to-grid mapping as the iFood block; only the platform
                            // label in the hidden column and in the header line changes.
                            if (dr["Plataforma"].ToString() == "AnotaAI")
                            {
                                if (dr["Situacao"].ToString() == "P")
                                {
                                    insereDataGridPendente("AnotaAI", dr["ID"].ToString(), "--------AnotaAI" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                    reproduzirsom();
                                }
                                if (dr["Situacao"].ToString() == "C")
                                {
                                    insereDataGridConfirmado("AnotaAI", dr["ID"].ToString(), "--------AnotaAI" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRE")
                                {
                                    insereDataGridPreparacao("AnotaAI", dr["ID"].ToString(), "--------AnotaAI" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRO")
                                {
                                    insereDataGridPronto("AnotaAI", dr["ID"].ToString(), "--------AnotaAI" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "ENT")
                                {
                                    insereDataGridEntrega("AnotaAI", dr["ID"].ToString(), "--------AnotaAI" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                            }
                            // Same mapping again for UaiRango rows, with the sound played for
                            // pending ones.
                            if (dr["Plataforma"].ToString() == "UaiRango")
                            {
                                if (dr["Situacao"].ToString() == "P")
                                {
                                    insereDataGridPendente("UaiRango", dr["ID"].ToString(), "--------UaiRango" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                    reproduzirsom();
                                }
                                if (dr["Situacao"].ToString() == "C")
                                {
                                    insereDataGridConfirmado("UaiRango", dr["ID"].ToString(), "--------UaiRango" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRE")
                                {
                                    insereDataGridPreparacao("UaiRango", dr["ID"].ToString(), "--------UaiRango" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRO")
                                {
                                    insereDataGridPronto("UaiRango", dr["ID"].ToString(), "--------UaiRango" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "ENT")
                                {
                                    insereDataGridEntrega("UaiRango", dr["ID"].ToString(), "--------UaiRango" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                            }

                            // Force-sales rows follow the same mapping under the "AFV" label.
                            if (dr["Plataforma"].ToString() == "AFV")
                            {
                                if (dr["Situacao"].ToString() == "P")
                                {
                                    insereDataGridPendente("AFV", dr["ID"].ToString(), "--------AFV" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                    reproduzirsom();
                                }
                                if (dr["Situacao"].ToString() == "C")
                                {
                                    insereDataGridConfirmado("AFV", dr["ID"].ToString(), "--------AFV" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRE")
                                {
                                    insereDataGridPreparacao("AFV", dr["ID"].ToString(), "--------AFV" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "PRO")
                                {
                                    insereDataGridPronto("AFV", dr["ID"].ToString(), "--------AFV" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                                if (dr["Situacao"].ToString() == "ENT")
                                {
                                    insereDataGridEntrega("AFV", dr["ID"].ToString(), "--------AFV" + "\r" + "Data: " + dr["Data"].ToString() + "\r" + "SubTotal: " + vlrsubtotal.ToString("N2") + " Taxa: " + vlrentrega.ToString("N2") + " Total: " + vlrtotal.ToString("N2") + "\r" + "Pedido: " + dr["NumeroVenda"].ToString() + " Tipo: " + dr["Tipo"].ToString() + "\r" + "Cliente: " + dr["Cliente"].ToString() + "\r");
                                }
                            }
                        }
                    }

                    // The totals are counted once, after every row of the pass has been added. The
                    // counters therefore reflect the complete reload, not a partly filled grid.
                    this.Invoke((System.Windows.Forms.MethodInvoker)atualizaTotais);
                    // The wait returns true early when buscaVendasAsync calls Set, and false after
                    // 30 seconds. Both cases start the next pass in the same way.
                    novaConsulta.WaitOne(30000);
                }
                catch (Exception ex)
                {
                    // A pass cut short by the window closing ends the loop without a message.
                    if (verificatimer != 0 || IsDisposed) break;
                    // The message box is shown from the pool thread and blocks the loop until it
                    // is dismissed. The loop then waits the normal interval before retrying.
                    MessageBox.Show(ex.Message);
                    novaConsulta.WaitOne(30000);
                }
            }
        }

        /// <summary>
        /// The values are added in column order: platform, ID, display text. ClearSelection after
        /// each add keeps the first row from appearing selected while the poll refills the grid.
        /// </summary>
        private void insereDataGridPendente(string plataforma, string id, string dados)
        {
            dgvPendente.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPendente.Rows.Add(plataforma, id, dados); dgvPendente.ClearSelection(); });
        }
        private void insereDataGridPronto(string plataforma, string id, string dados)
        {
            dgvPronto.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPronto.Rows.Add(plataforma, id, dados); dgvPronto.ClearSelection(); });
        }
        private void insereDataGridConfirmado(string plataforma, string id, string dados)
        {
            dgvConfirmado.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvConfirmado.Rows.Add(plataforma, id, dados); dgvConfirmado.ClearSelection(); });
        }
        private void insereDataGridEntrega(string plataforma, string id, string dados)
        {
            dgvEntrega.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvEntrega.Rows.Add(plataforma, id, dados); dgvEntrega.ClearSelection(); });
        }
        private void insereDataGridPreparacao(string plataforma, string id, string dados)
        {
            dgvPreparacao.Invoke((System.Windows.Forms.MethodInvoker)delegate () { dgvPreparacao.Rows.Add(plataforma, id, dados); dgvPreparacao.ClearSelection(); });
        }
        /// <summary>
        /// This runs on the UI thread, because the poll calls it through Invoke, so the inner
        /// Invokes execute directly. AllowUserToAddRows is false, so Rows.Count has no placeholder
        /// row and equals the number of orders.
        /// </summary>
        private void atualizaTotais()
        {
            txbQuantidadePendente.Invoke((System.Windows.Forms.MethodInvoker)delegate () { txbQuantidadePendente.Text = dgvPendente.Rows.Count.ToString(); });
            txbQuantidadeConfirmado.Invoke((System.Windows.Forms.MethodInvoker)delegate () { txbQuantidadeConfirmado.Text = dgvConfirmado.Rows.Count.ToString(); });
            txbQuantidadeEntrega.Invoke((System.Windows.Forms.MethodInvoker)delegate () { txbQuantidadeEntrega.Text = dgvEntrega.Rows.Count.ToString(); });
            txbQuantidadePreparacao.Invoke((System.Windows.Forms.MethodInvoker)delegate () { txbQuantidadePreparacao.Text = dgvPreparacao.Rows.Count.ToString(); });
            txbQuantidadePronto.Invoke((System.Windows.Forms.MethodInvoker)delegate () { txbQuantidadePronto.Text = dgvPronto.Rows.Count.ToString(); });

            // The text has just been set from an integer count, so the parse cannot fail here.
            // Example: 2 pending rows give a red "2", and 0 gives a white "0".
            if (int.Parse(txbQuantidadePendente.Text) > 0)
            {
                txbQuantidadePendente.ForeColor = Color.IndianRed;
            }
            else
                txbQuantidadePendente.ForeColor = Color.White;

            if (int.Parse(txbQuantidadeEntrega.Text) > 0)
            {
                txbQuantidadeEntrega.ForeColor = Color.IndianRed;
            }
            else
                txbQuantidadeEntrega.ForeColor = Color.White;

            if (int.Parse(txbQuantidadeConfirmado.Text) > 0)
            {
                txbQuantidadeConfirmado.ForeColor = Color.IndianRed;
            }
            else
                txbQuantidadeConfirmado.ForeColor = Color.White;
            if (int.Parse(txbQuantidadePreparacao.Text) > 0)
            {
                txbQuantidadePreparacao.ForeColor = Color.IndianRed;
            }
            else
                txbQuantidadePreparacao.ForeColor = Color.White;
            if (int.Parse(txbQuantidadePronto.Text) > 0)
            {
                txbQuantidadePronto.ForeColor = Color.IndianRed;
            }
            else
                txbQuantidadePronto.ForeColor = Color.White;
        }
        /// <summary>
        /// The sound plays only when the file exists at this fixed path; otherwise nothing happens
        /// and no error is raised. SoundPlayer.Play returns without waiting for the sound to
        /// finish.
        /// </summary>
        private void reproduzirsom()
        {
            if (System.IO.File.Exists("C:\\MilafenTech\\novopedido.wav"))
            {
                System.Media.SoundPlayer som = new System.Media.SoundPlayer("C:\\MilafenTech\\novopedido.wav");
                som.Play();
            }
        }
        #region Busca Dados Integracao

        /// <summary>
        /// Reads the configuration row with Codigo = 1. If the reader returned several rows, the
        /// last one read would win. When there is no row, the fields keep their earlier values, and
        /// a failure shows a message box without changing them.
        /// </summary>
        private void buscaDadosIfood()
        {
            try
            {
                conn.desconectar();
                string sql = "select URL, Code, CodeAutorizacao, CodeVerificador, ClienteID, ClienteSecret, Token, RefreshToken " +
                    "FROM IfoodConfiguracao " +
                    "WHERE Codigo = 1";
                conn.conectar();
                conn.conectar();

                SqlCommand command = new SqlCommand(sql, conn.conectar());
                conn.conectar();

                SqlDataReader dr = command.ExecuteReader();
                if (dr.HasRows)
                {
                    
                    while (dr.Read())
                    {
                        codeautorizacaoifood = dr["CodeAutorizacao"].ToString();
                        codeverificadorifood = dr["CodeVerificador"].ToString();
                        clienteidifood = dr["ClienteID"].ToString();
                        clientsecretifood = dr["ClienteSecret"].ToString();
                        token = dr["Token"].ToString();
                        refreshtoken = dr["RefreshToken"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Also runs after the Anota AI settings dialog closes, so dialogs opened later receive the
        /// updated token.
        /// </summary>
        private void buscaDadosAnotaAI()
        {
            try
            {
                conn.desconectar();
                string sql = "select Token FROM ConfiguracaoAnotaAI WHERE Codigo = 1";
                conn.conectar();
                conn.conectar();

                SqlCommand command = new SqlCommand(sql, conn.conectar());
                conn.conectar();

                SqlDataReader dr = command.ExecuteReader();
                if (dr.HasRows)
                {

                    while (dr.Read())
                    {
                        _anotaAiToken = dr["Token"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Loads the UaiRango store token, store ID and the delivery and pickup flags. Without a
        /// matching row, both flags keep their "N" defaults.
        /// </summary>
        private void buscaDadosUaiRango()
        {
            try
            {
                conn.desconectar();
                string sql = "select Token, IDEstabelecimento, UtilizaDelivery, UtilizaRetirada FROM ConfiguracaoUaiRango WHERE Codigo = 1";
                conn.conectar();
                conn.conectar();

                SqlCommand command = new SqlCommand(sql, conn.conectar());
                conn.conectar();

                SqlDataReader dr = command.ExecuteReader();
                if (dr.HasRows)
                {

                    while (dr.Read())
                    {
                        tokenstabelecimentouairango = dr["Token"].ToString();
                        idestabelecimentouairango = dr["IDEstabelecimento"].ToString();
                        utilizadeliveryuairango = dr["UtilizaDelivery"].ToString();
                        utilizaretiradauairango = dr["UtilizaRetirada"].ToString();
                    }
                }
             
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Column 2 holds the order text. Whenever that cell is formatted with a value, the whole
        /// row's default style becomes white on IndianRed, so every pending card stands out.
        /// </summary>
        private void dgvPendente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.ColumnIndex == 2)
            {
                DataGridViewRow row = this.dgvPendente.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.IndianRed;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
        }

        private void dgvPendente_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            
            
        }

        private void dgvPendente_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the actions for the current order, passing its platform and ID together with the
        /// current store-open flags and tokens. The poll is asked for a pass after the modal dialog
        /// closes.
        /// </summary>
        private void dgvPendente_DoubleClick(object sender, EventArgs e)
        {
            // The RowCount guard stops a double-click on an empty grid from reaching CurrentRow.
            if (dgvPendente.RowCount>0)
            {
                int rowIndex = dgvPendente.CurrentRow.Index;

                // Cells 0 and 1 are the hidden Plataforma and ID columns filled by
                // insereDataGridPendente. They identify the order for OpcoesIntegracao.
                Aplic_Busca.OpcoesIntegracao opcao1 = new Aplic_Busca.OpcoesIntegracao(dgvPendente.Rows[rowIndex].Cells[0].Value.ToString(), dgvPendente.Rows[rowIndex].Cells[1].Value.ToString(), lojaifoodaberta, _ifoodToken, lojauairangoaberta, bearentokenuairango, lojaanotaaiaberta, _anotaAiToken, codigoempresa, usuario);
                // The modal dialog still processes window messages, so the poll's Invoke calls
                // keep running and the grids may be refilled behind it.
                opcao1.ShowDialog();
                // Requests an immediate pass once the dialog closes, so a change of Situacao made
                // there moves the order without waiting for the 30-second interval.
                buscaVendasAsync();
            }

        }

        /// <summary>
        /// Works like the Pendente handler: it reads the hidden platform and ID cells of the
        /// current row, opens the options dialog and then requests a pass.
        /// </summary>
        private void dgvConfirmado_DoubleClick(object sender, EventArgs e)
        {
            if (dgvConfirmado.RowCount > 0)
            {
                int rowIndex = dgvConfirmado.CurrentRow.Index;

                Aplic_Busca.OpcoesIntegracao opcao1 = new Aplic_Busca.OpcoesIntegracao(dgvConfirmado.Rows[rowIndex].Cells[0].Value.ToString(), dgvConfirmado.Rows[rowIndex].Cells[1].Value.ToString(), lojaifoodaberta, _ifoodToken, lojauairangoaberta, bearentokenuairango, lojaanotaaiaberta, _anotaAiToken,  codigoempresa, usuario);
                opcao1.ShowDialog();
                buscaVendasAsync();
            }
        }

        /// <summary>
        /// Same flow for orders in the Entrega grid.
        /// </summary>
        private void dgvEntrega_DoubleClick(object sender, EventArgs e)
        {
            if (dgvEntrega.RowCount > 0)
            {
                int rowIndex = dgvEntrega.CurrentRow.Index;

                Aplic_Busca.OpcoesIntegracao opcao1 = new Aplic_Busca.OpcoesIntegracao(dgvEntrega.Rows[rowIndex].Cells[0].Value.ToString(), dgvEntrega.Rows[rowIndex].Cells[1].Value.ToString(), lojaifoodaberta, _ifoodToken, lojauairangoaberta, bearentokenuairango, lojaanotaaiaberta, _anotaAiToken, codigoempresa, usuario);
                opcao1.ShowDialog();
                buscaVendasAsync();
            }
        }
        private void dgvConfirmado_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvEntrega_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvConfirmado_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void dgvEntrega_KeyUp(object sender, KeyEventArgs e)
        {
        }



        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Close raises FormClosed, and the handler set in the constructor uses it to stop the
        /// polling loop.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The credential dialog returns its result through the static parametros fields. They are
        /// cleared first so that values left by an earlier prompt cannot pass as new input.
        /// </summary>
        private void btnCaixa_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us = new UsuarioSenha("Fechar o Caixa");
            us.ShowDialog();

            string usuariopermissao = parametros.permissaousuario;
            string senhapermissao = parametros.permissaosenha;

            // Only both fields empty counts as a cancel. If just one of them is filled, the
            // permission check still runs.
            if (usuariopermissao == "" && senhapermissao == "") return;

            Classes.buscaPermissaoUsuario permissao = new Classes.buscaPermissaoUsuario();

            // Only the exact result "N" denies access; any other returned text lets the caixa
            // window open.
            if (permissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuariopermissao, senhapermissao, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The flag is reset before the caixa window opens, so only a close done inside
                // that window triggers Application.Exit below.
                parametros.fechoucaixa = false;
                Caixa ca = new Caixa(codigoempresa, parametros.empresa, usuariopermissao);
                ca.ShowDialog();
                if (parametros.fechoucaixa)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Uses the same prompt and the same permission key as closing the caixa. The acréscimo
        /// window opens non-modally, so this form stays usable while it is open.
        /// </summary>
        private void btnAcrescimo_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us = new UsuarioSenha("Acréscimo no Caixa");
            us.ShowDialog();

            string usuariopermissao = parametros.permissaousuario;
            string senhapermissao = parametros.permissaosenha;

            if (usuariopermissao == "" && senhapermissao == "") return;

            Classes.buscaPermissaoUsuario permissao = new Classes.buscaPermissaoUsuario();

            if (permissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuariopermissao, senhapermissao, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                AcrescimoCaixa ac = new AcrescimoCaixa(usuariopermissao, codigoempresa);
                ac.Show();
            }
        }

        /// <summary>
        /// Same prompt and permission check as the other cash buttons. The retirada window also
        /// opens non-modally.
        /// </summary>
        private void btnRetirada_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us = new UsuarioSenha("Retirada do Caixa");
            us.ShowDialog();

            string usuariopermissao = parametros.permissaousuario;
            string senhapermissao = parametros.permissaosenha;

            if (usuariopermissao == "" && senhapermissao == "") return;

            Classes.buscaPermissaoUsuario permissao = new Classes.buscaPermissaoUsuario();

            if (permissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuariopermissao, senhapermissao, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                RetiradaCaixa rc = new RetiradaCaixa(usuariopermissao, codigoempresa, new ACBrLib.PosPrinter.ACBrPosPrinter("", ""));
                rc.Show();
            }
        }

        private void configuraçãoIfoodToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void produtosIfoodToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void LBMensagemLojaIfood_Click(object sender, EventArgs e)
        {
            IfoodIniciar();
        }

        /// <summary>
        /// The credentials are collected through parametros, as for the cash buttons, but the
        /// buscaPermissaoUsuario check is not used here.
        /// </summary>
        private void configuraçõesUaiRangoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us = new UsuarioSenha("Config Uai Rango");
            us.ShowDialog();

            string usuariopermissao = parametros.permissaousuario;
            string senhapermissao = parametros.permissaosenha;

            if (usuariopermissao == "" && senhapermissao == "") return;

            // Access requires a fixed user name together with a password read from the application
            // settings. Any other pair shows the refusal message.
            if (usuariopermissao == "MILAFEN" && senhapermissao == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                Principal.Integracoes.UaiRango.ConfiguracaoUaiRango cfgUai = new Integracoes.UaiRango.ConfiguracaoUaiRango();
                cfgUai.ShowDialog();

                // After the settings dialog closes, this only requests a new poll pass. The
                // UaiRango fields loaded by buscaDadosUaiRango are not read again here.
                buscaVendasAsync();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnLojaUaiRango_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A one-way switch: the first click marks the store as open and changes the button's text
        /// and color. Later clicks do nothing.
        /// </summary>
        private void btnAnotaAi_Click(object sender, EventArgs e)
        {
            if (!lojaanotaaiaberta)
            {
                lojaanotaaiaberta = true;
                btnAnotaAi.Text = "Loja Anota AI Aberta!";
                btnAnotaAi.BackColor = System.Drawing.Color.DarkGreen;
            }
        }

        /// <summary>
        /// The token is reloaded after the dialog closes, whatever happened in it, so dialogs
        /// opened afterwards receive the stored token.
        /// </summary>
        private void configuraçõesAnotaAIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Integracoes.AnotaAI.ConfiguracoesAnotaAI anotaAI = new Principal.Integracoes.AnotaAI.ConfiguracoesAnotaAI();
            anotaAI.ShowDialog();
            buscaDadosAnotaAI();
        }

        /// <summary>
        /// Same flow as the other grids: it reads the hidden platform and ID of the current
        /// Preparação row, opens the dialog and then requests a pass.
        /// </summary>
        private void dgvPreparacao_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPreparacao.RowCount > 0)
            {
                int rowIndex = dgvPreparacao.CurrentRow.Index;

                Aplic_Busca.OpcoesIntegracao opcao1 = new Aplic_Busca.OpcoesIntegracao(dgvPreparacao.Rows[rowIndex].Cells[0].Value.ToString(), dgvPreparacao.Rows[rowIndex].Cells[1].Value.ToString(), lojaifoodaberta, _ifoodToken, lojauairangoaberta, bearentokenuairango, lojaanotaaiaberta, _anotaAiToken, codigoempresa, usuario);
                opcao1.ShowDialog();
                buscaVendasAsync();
            }
        }

        /// <summary>
        /// The load dialog is modal and gets only the company code. No poll pass is requested after
        /// it closes.
        /// </summary>
        private void realizarCargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CargaForcaVendas al = new CargaForcaVendas(codigoempresa);
            al.ShowDialog();

        }

        /// <summary>
        /// The button switches between Normal and Maximized and shows the action the next click
        /// will take. When the window is minimized, neither branch runs.
        /// </summary>
        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                btnMaximizar.Text = "Maximizar";
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                btnMaximizar.Text = "Restaurar";
            }
        }
    }
}
