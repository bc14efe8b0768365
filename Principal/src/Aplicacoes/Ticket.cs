/*
 * Runs a prepaid ticket counter screen. The operator finds an open ticket by ticket number or by
 * client code, whichever the FORMA_CONTROLA_TICKET setting read at load selects. A new credit
 * amount comes from the CargaTicket dialog, and payment is taken through FormaPagamentoPDV under
 * one of six payment codes bound to F5 to F10. gravaVendaPagamentos then writes the ticket header
 * and entry, one receivable and one till row per payment, change withdrawals and bank movements
 * where they apply, opens the cash drawer when configured, and prints card receipts. Settings
 * loaded in Ticket_Load decide which branches and columns those writes use, and limpaTela resets
 * the screen after each sale or closed ticket.
 */
using ACBrLib.BAL;
using ACBrLib.PosPrinter;
using MetroFramework;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public partial class Ticket : Form
    {

        /// <summary>
        /// Nearly every statement is bracketed by desconectar and conectar calls on this object,
        /// and the value conectar returns is the connection that new SqlCommand objects and comando
        /// run on.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command reused by most inserts and by the till and bank lookups. Its Connection
        /// is set once in Ticket_Load. Each use clears Parameters and replaces CommandText before
        /// running, so two uses must never overlap, and a new statement has to set every parameter
        /// it needs again.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Printer handle received from the caller. It is passed to drawer opening, TEF receipt
        /// printing and the Caixa, AcrescimoCaixa and RetiradaCaixa forms, and is never created
        /// here.
        /// </summary>
        ACBrPosPrinter posPrinter;

        int codigoempresa = 0;

        /// <summary>
        /// Logged-in user from the constructor, written as UsuarioUltimaGravacao and in TicketD and
        /// CAIXAD rows. The three Caixa menu handlers declare a local usuario that hides this field
        /// inside them.
        /// </summary>
        string usuario = "";
        /// <summary>
        /// Filled only from a confirmed CargaTicket dialog and cleared before each dialog and in
        /// limpaTela. Together with cpfCliente it feeds the NomeCliente and CPF columns of a newly
        /// created TicketC row.
        /// </summary>
        string nomeCliente = "";
        string cpfCliente = "";
        /// <summary>
        /// Open till code for this terminal, written by VerificaCaixa. It stays null until the
        /// first call, and adicionaParametro turns null into an empty string. If VerificaCaixa
        /// finds no open till, the previous value is kept.
        /// </summary>
        string CodigoCaixa;
        /// <summary>
        /// Becomes "S" in Ticket_Load only when BuscaParametros reports BaixaCartaoAutomatico. With
        /// "S", card receivables are written already settled (DataPagamento and ValorPago filled).
        /// </summary>
        string baixacartaoautomatico = "N";
        /// <summary>
        /// Drawer flags. They are filled from Centralizador.ini only when impressaocentralizador is
        /// "S" and otherwise stay empty. The drawer opens for a payment only when utilizagaveta and
        /// that payment's flag are both "S".
        /// </summary>
        string utilizagaveta = "";
        string gavetaDIN = "";
        string gavetaCHV = "";
        string gavetaCHP = "";
        string gavetaCRC = "";
        string gavetaCRD = "";
        string gavetaPIX = "";

        /// <summary>
        /// The path is resolved against the process's current directory when the form is
        /// constructed, not against the executable's folder.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\" + "Parametros.ini");
        /// <summary>
        /// Payments confirmed in the last FormaPagamentoPDV dialog. Each payment handler clears it
        /// and then replaces it, and gravaVendaPagamentos walks it in order.
        /// </summary>
        List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// Read only in Ticket_Load, and only when impressaocentralizador is "S".
        /// </summary>
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + @"\" + "Centralizador.ini");

        /// <summary>
        /// Every check compares this against "C", which means client-code mode; any other value
        /// means ticket-number mode. novaCargaToolStripMenuItem_Click also tests "T" explicitly, so
        /// a value that is neither passes both of its checks.
        /// </summary>
        string pdControleTicket = "";
        /// <summary>
        /// "S" adds a MovimentacaoBancaria credit for every PIX payment in gravaVendaPagamentos.
        /// </summary>
        string inserepixmovimentacaobancaria = "";
        /// <summary>
        /// "S" writes cash-now cheques as already settled, with DataPagamento and ValorPago. Any
        /// other value leaves them unsettled.
        /// </summary>
        string pdBaixaChequeVistaAutomatico = "";
        /// <summary>
        /// "S" enables reading the drawer flags from Centralizador.ini and printing TEF receipts
        /// after a sale.
        /// </summary>
        string impressaocentralizador = "";

        /// <summary>
        /// Used only to open the cash drawer. TEF printing builds its own ImpressaoACBR instances.
        /// </summary>
        Classes.ImpressaoACBR acbr = new Classes.ImpressaoACBR();

        /// <summary>
        /// InitializeComponent has to run first so the designer controls exist. The three arguments
        /// are only stored here, and all database work waits until the Load event.
        /// </summary>
        public Ticket(int CodEmpresa, string usuario, ACBrPosPrinter posPrinter)
        {
            InitializeComponent();
            this.codigoempresa = CodEmpresa;
            this.usuario = usuario;
            this.posPrinter = posPrinter;
        }

        /// <summary>
        /// All parameters are sent as strings, and null becomes an empty string. Numbers and dates
        /// therefore reach SQL Server as text that the server converts, which is why callers first
        /// turn decimal commas into dots and dates into yyyy-MM-dd.
        /// </summary>
        private void adicionaParametro(SqlCommand cmd, string nome, string valor)
        {
            cmd.Parameters.AddWithValue(nome, valor ?? "");
        }

        /// <summary>
        /// Runs once when the form loads. It binds the shared command, shows the terminal, zeroes
        /// the balance boxes, reads the settings and shows the fields for the chosen mode. Because
        /// the settings load here, every later handler depends on this having run.
        /// </summary>
        private void Ticket_Load(object sender, EventArgs e)
        {
            // The only place comando gets a connection. Later statements only clear and refill it.
            comando.Connection = conn.conectar();

            // The terminal text becomes @terminal in every till query and CAIXAD insert, so an
            // empty INI value makes those match a blank terminal.
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminal;

            // Seeded with "0,00" so atualizaTotais and the payment handlers can parse them before
            // any lookup runs.
            txbSaldoAtual.Text = "0,00";
            txbNovaCarga.Text = "0,00";
            txbSaldoTotal.Text = "0,00";

            pdControleTicket = pd.buscaParametroDinamico("FORMA_CONTROLA_TICKET", codigoempresa, "TICKET", "FORMA COMO SERÁ CONTROLADO, CRIADO E FINALIZADO O TICKET. C=CADASTRO DO CLIENTE, T=NÚMERO DO TICKET", "T");
            inserepixmovimentacaobancaria = pd.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", codigoempresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", codigoempresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");


            BuscaParametros busca = new BuscaParametros();

            if (busca.buscaParamentros("BaixaCartaoAutomatico"))
                baixacartaoautomatico = "S";

            pdBaixaChequeVistaAutomatico = pd.buscaParametroDinamico("BAIXA_CHEQUE_VISTA_AUTOMATICO", codigoempresa, "FINANCEIRO", "BAIXA CHEQUE A VISTA AUTOMATICAMENTE APÓS A VENDA, SE SIM O CHEQUE NÃO IRÁ APARECER PARA DEPÓSITO. S=SIM N=NÃO PADRÃO=S", "S");

            // Client mode hides the ticket box and shows the client code and name boxes. Any other
            // mode does the reverse. The hidden boxes keep their text, and limpaTela empties them.
            if (pdControleTicket == "C")
            {
                txbTicket.Visible = false;
                txbNomeCliente.Visible = true;
                txbCodCliente.Visible = true;
                lblCliente.Visible = true;
                lblTicket.Visible = false;
            }
            else
            {
                txbTicket.Visible = true;
                txbNomeCliente.Visible = false;
                txbCodCliente.Visible = false;
                lblCliente.Visible = false;
                lblTicket.Visible = true;
            }

            // Only when this is "S" are the drawer flags loaded. Otherwise they stay empty, and no
            // payment branch opens the drawer.
            if(impressaocentralizador == "S")
            {
                utilizagaveta = iniCentralizador.IniReadValue("PDV", "UTILIZAGAVETA");
                gavetaDIN = iniCentralizador.IniReadValue("PDV", "GAVETADIN");
                gavetaCHV = iniCentralizador.IniReadValue("PDV", "GAVETACHV");
                gavetaCHP = iniCentralizador.IniReadValue("PDV", "GAVETACHP");
                gavetaCRC = iniCentralizador.IniReadValue("PDV", "GAVETACRC");
                gavetaCRD = iniCentralizador.IniReadValue("PDV", "GAVETACRD");
                gavetaPIX = iniCentralizador.IniReadValue("PDV", "GAVETAPIX");
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so this sees keys before the focused control does. Escape
        /// closes the form when the ticket box is empty and otherwise clears the screen. In client
        /// mode the ticket box stays hidden and empty, so Escape closes the form.
        /// </summary>
        private void Ticket_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (txbTicket.Text == "")
                    Close();
                else
                {
                    limpaTela();
                }
            }
            // Enter is turned into Tab, and Shift+Enter into Shift+Tab, so Enter moves between
            // fields. The control's own KeyDown still runs afterwards.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character as handled so it never reaches the focused text box as typed
        /// input. Navigation is already done in Ticket_KeyDown.
        /// </summary>
        private void Ticket_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the screen to its start state: the ticket box is re-enabled after a lookup
        /// disabled it, the balances go back to "0,00", and client fields and cached name and CPF
        /// are cleared. It runs after a sale, after closing a ticket and on Escape.
        /// </summary>
        private void limpaTela()
        {
            txbTicket.Text = "";
            txbTicket.Enabled = true;
            txbSaldoAtual.Text = "0,00";
            txbNovaCarga.Text = "0,00";
            txbSaldoTotal.Text = "0,00";
            txbNomeClienteRetornado.Text = "";
            txbCPFCliente.Text = "";
            nomeCliente = "";
            cpfCliente = "";
            // Focus goes to the ticket box first. In client mode that box is hidden, so the
            // following lines move focus to the client name box instead.
            txbTicket.Focus();
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            if(pdControleTicket == "C")
                txbNomeCliente.Focus();
        }

        /// <summary>
        /// Loads the open (Status 'A') TicketC row for this company that matches the ticket number
        /// or the client code. It fills the current balance, CPF, name and the status bar from the
        /// first row, then recomputes the total. It returns false when nothing matches or when
        /// anything throws.
        /// </summary>
        private bool buscaTicket()
        {
            conn.desconectar();

            try
            {
                // The filter column depends on the mode: CodCliente in client mode, NumeroTicket
                // otherwise. Only the column name is concatenated into the SQL, and the value
                // always goes through @filtro.
                string where = "";
                if (pdControleTicket == "C")
                    where = " CodCliente = @filtro";
                else
                   where = " NumeroTicket = @filtro";
                string filtro = pdControleTicket == "C" ? txbCodCliente.Text : txbTicket.Text;

                // Style 103 renders the date as dd/mm/yyyy. Style 14 renders the time as
                // hh:mi:ss:mmm, and VARCHAR(8) cuts it to hh:mi:ss, giving "dd/mm/yyyy hh:mi:ss"
                // for the status bar.
                string sql = "select NomeCliente, CPF, isnull(Saldo,0) as Saldo, CONVERT(VARCHAR(10), " +
                    "DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao,14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao " +
                    "FROM TicketC WHERE " +where+
                    " and CodEmp = @codEmp and Status = 'A'";
                SqlCommand exec = new SqlCommand(sql, conn.conectar());

                conn.conectar();

                SqlCommand vercodigo = new SqlCommand(sql, conn.conectar());
                // This is the command that actually runs. In client mode the filter is the text of
                // txbCodCliente, so nothing matches until a client has been chosen.
                adicionaParametro(vercodigo, "@filtro", filtro);
                adicionaParametro(vercodigo, "@codEmp", codigoempresa.ToString());
                conn.conectar();
                SqlDataReader retorno = vercodigo.ExecuteReader();

                // No open ticket yields false, and ticketBusca then offers to create one through
                // the CargaTicket dialog.
                if (!retorno.HasRows)
                {
                    conn.desconectar();
                    return false;
                }
                else if (retorno.HasRows)
                {
                    // Only the first row is used: the method returns from inside the loop, so
                    // further open rows for the same key are ignored.
                    while (retorno.Read())
                    {
                        // Saldo comes back as text in the current culture and is parsed back with
                        // the same culture, then shown with N2. For example, 12.3 is shown as
                        // "12,30" under a comma-decimal culture.
                        float saldo = float.Parse(retorno["Saldo"].ToString());
                        txbSaldoAtual.Text = saldo.ToString("N2");
                        toolUsuariodata.Text = retorno["DataHoraUltimaGravacao"].ToString() + " " + retorno["UsuarioUltimaGravacao"].ToString();
                        txbCPFCliente.Text = retorno["CPF"].ToString();
                        txbNomeClienteRetornado.Text = retorno["NomeCliente"].ToString();
                        // Recomputes Saldo Total as Nova Carga plus the balance just loaded.
                        atualizaTotais();
                        return true;
                    } 

                    return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any failure, such as a lost connection or an unparsable balance, is reported to
                // callers the same way as "not found".
                return false;
            }
        }

        /// <summary>
        /// Leaving a non-empty ticket box runs the same lookup as pressing Enter in it.
        /// </summary>
        private void txbTicket_Leave(object sender, EventArgs e)
        {
            if (txbTicket.Text != "")
            {
                ticketBusca();
            }
        }

        /// <summary>
        /// When the lookup finds no open ticket, the CargaTicket dialog collects a name, CPF and
        /// first load amount. A confirmed dialog fills the screen and the cached name and CPF, and
        /// no database row is written until a payment is confirmed. A found ticket disables the
        /// ticket box so its number cannot change until limpaTela re-enables it.
        /// </summary>
        private void ticketBusca()
        {
            if (!buscaTicket())
            {
                cpfCliente = "";
                nomeCliente = "";

                string nomeC = txbNomeClienteRetornado.Text;

                // In client mode the dialog is seeded with the name from the client name box
                // instead of the name returned by the last lookup.
                if(pdControleTicket == "C")
                    nomeC = txbNomeCliente.Text;

                CargaTicket ct = new Aplicacoes.CargaTicket(nomeC, txbCPFCliente.Text, pdControleTicket);

                ct.ShowDialog();

                // A cancelled dialog leaves Nova Carga and the cached name and CPF as they were
                // cleared above, so the payment handlers then report that there is no load value.
                if (ct.cancelou == false)
                {
                    cpfCliente = ct.cpfCliente;
                    nomeCliente = ct.nomeCliente;
                    txbNovaCarga.Text = ct.valor;
                    txbNomeClienteRetornado.Text = ct.nomeCliente;
                    txbCPFCliente.Text = ct.cpfCliente;
                    atualizaTotais();
                }
            }
            else
                txbTicket.Enabled = false;
        }

        /// <summary>
        /// Enter runs the lookup only when a number has been typed. An empty box is ignored.
        /// </summary>
        private void txbTicket_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txbTicket.Text != "")
                    ticketBusca();
            }
        }

        /// <summary>
        /// F5. Opens the payment dialog under code DIN for the amount in Nova Carga, and saves only
        /// when the dialog reports finalizouPagamento. The five handlers below follow the same
        /// steps with other codes.
        /// </summary>
        private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The amount is parsed with the current culture, so "0,00" or a negative value shows
            // the no-load message. Non-numeric text throws out of the handler.
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("DIN", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                // The previous list is cleared even when the dialog is cancelled, so a cancelled
                // dialog can never save stale payments.
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// F6. Same flow as the cash handler, with code CHV.
        /// </summary>
        private void chequeAVistaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("CHV", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// F7. Same flow, with code CHP.
        /// </summary>
        private void chequeAPrazoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("CHP", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// F8. Same flow, with code CRC.
        /// </summary>
        private void cartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("CRC", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// F9. Same flow, with code CRD.
        /// </summary>
        private void crediárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("CRD", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// F10. Same flow, with code PIX.
        /// </summary>
        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (float.Parse(txbNovaCarga.Text) > 0)
            {
                Aplicacoes.FormaPagamentoPDV fpp = new FormaPagamentoPDV("PIX", txbNovaCarga.Text, txbTerminal.Text, codigoempresa, usuario, "");
                fpp.ShowDialog();
                listaPagamento.Clear();
                if (fpp.finalizouPagamento)
                {
                    listaPagamento = fpp.listaPagamento;
                    gravaVendaPagamentos();
                }
            }
            else
            {
                MessageBox.Show("Não existe valor de nova carga!");
            }
        }

        /// <summary>
        /// Saves one load and its payments. It finds or creates the open TicketC row, adds one
        /// TicketD entry ('E') for the load, then walks listaPagamento writing a ContaReceber row
        /// and a CAIXAD 'VENDA' row for each payment, both tied to that TicketC and TicketD. A
        /// failed change withdrawal returns early, skipping later payments, printing and limpaTela,
        /// while rows already written stay.
        /// </summary>
        private void gravaVendaPagamentos()
        {
            // SQL Server gets the amount as text, so the group dots are removed and the decimal
            // comma becomes a dot. For example, "1.234,56" becomes "1234,56" and then "1234.56".
            string valorCarga = txbNovaCarga.Text;
            valorCarga = valorCarga.Replace(".", "");
            valorCarga = valorCarga.Replace(',', '.');

            string troco = "0";
            for (int i = 0; i < listaPagamento.Count; i++)
            {
                troco = listaPagamento[i].troco;
                troco = troco.Replace(".", "");
                troco = troco.Replace(',', '.');

                if (listaPagamento[i].troco != "")
                {
                    if (float.Parse(listaPagamento[i].troco) > 0)
                    {

                    }
                }
            }


            string where = "";

            if (pdControleTicket == "C")
                where = " CodCliente = @filtro";
            else
               where = " NumeroTicket = @filtro";
            // The same filter rule as buscaTicket, so the header found here is the same open
            // ticket the screen shows.
            string filtro = pdControleTicket == "C" ? txbCodCliente.Text : txbTicket.Text;

            bool temaberto = false;
            string codigoTicketCAberto = "";

            conn.desconectar();

            // If several open headers match, the last one read wins, because temaberto and the
            // code are overwritten on each row.
            string sql = "select Codigo from TicketC where " + where+
                " and CodEmp = @codEmp and Status = 'A'";
            SqlCommand exec = new SqlCommand(sql, conn.conectar());
            adicionaParametro(exec, "@filtro", filtro);
            adicionaParametro(exec, "@codEmp", codigoempresa.ToString());
            conn.conectar();

            SqlDataReader retorno = exec.ExecuteReader();
            if (retorno.HasRows)
            {
                while (retorno.Read())
                {
                    codigoTicketCAberto = retorno["Codigo"].ToString();
                    temaberto = true;
                }
            }

            int codigoTicketC = 0;
            int codigoTicketD = 0;
            // No open ticket: a new header is inserted with Saldo 0 and Status 'A', and the load
            // entry is then attached to the id it returns.
            if (!temaberto)
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // Both NumeroTicket and CodCliente are written whatever the mode. The field that
                // is not in use holds whatever that hidden box contains, normally empty after
                // limpaTela.
                comando.CommandText = "INSERT INTO TicketC(NumeroTicket, NomeCliente, CPF, CodEmp, Status, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Saldo, CodCliente) " +
                "VALUES (@numeroTicket, @nomeCliente, @cpf, @codEmp, 'A', getdate(), @usuario, 0, @codCliente); SELECT SCOPE_IDENTITY()";
                adicionaParametro(comando, "@numeroTicket", txbTicket.Text);
                adicionaParametro(comando, "@nomeCliente", nomeCliente);
                adicionaParametro(comando, "@cpf", cpfCliente);
                adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                adicionaParametro(comando, "@usuario", usuario);
                adicionaParametro(comando, "@codCliente", txbCodCliente.Text);
                // The id of the row just inserted comes back from the same command.
                codigoTicketC = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // Tipo 'E' with the fixed observation marks this entry as a load. Valor is the
                // normalized load amount, not the sum of the payments.
                comando.CommandText = "INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, Data, Observacao) " +
                "VALUES (@codTicketC, 'E', @valor, getdate(), @usuario, @codEmp, getdate(), 'ENTRADA POR CARGA'); SELECT SCOPE_IDENTITY()";
                adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                adicionaParametro(comando, "@valor", valorCarga);
                adicionaParametro(comando, "@usuario", usuario);
                adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                codigoTicketD = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();
            }
            else
            {
                // An open ticket already exists, so only a new 'E' entry is added under its code.
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, Data, Observacao) " +
                "VALUES (@codTicketC, 'E', @valor, getdate(), @usuario, @codEmp, getdate(), 'ENTRADA POR CARGA'); SELECT SCOPE_IDENTITY()";
                adicionaParametro(comando, "@codTicketC", codigoTicketCAberto);
                adicionaParametro(comando, "@valor", valorCarga);
                adicionaParametro(comando, "@usuario", usuario);
                adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                codigoTicketD = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();
            }

            // The 'E' insert returns this entry's id, and every till row below links to it.

            if (codigoTicketC == 0)
                codigoTicketC = int.Parse(codigoTicketCAberto);


            // Each payment produces its own receivable and till rows, so a load split across
            // several methods leaves one pair per payment, all linked to the same TicketD entry.
            for (int i = 0; i < listaPagamento.Count; i++)
            {
                // The due date is parsed with the current culture and sent as yyyy-MM-dd, which
                // SQL Server reads the same way whatever its language setting.
                string data = DateTime.Parse(listaPagamento[i].dataVencimento).ToString("yyyy-MM-dd");
                // Amount paid by this payment, normalized like the load value, for example "50,00"
                // to "50.00".
                string valor = listaPagamento[i].valorPago;
                valor = valor.Replace(".", "");
                valor = valor.Replace(',', '.');

                // Cash is written as already received: DataPagamento is now and ValorPago equals
                // Valor.
                if (listaPagamento[i].tipoPagamento == "DIN")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) " +
                    "VALUES ('1','VENDA', getdate(), @data, @codCliente, @nomeCliente, @valor, '1', '1', @observacao, getdate(), @valor, 'DIN', @codEmp, 0, getdate(), @usuario, 0 )";
                    adicionaParametro(comando, "@data", data);
                    adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@valor", valor);
                    // The observation takes the client code and name from the client boxes, which
                    // are filled in client mode.
                    adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                    adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                    adicionaParametro(comando, "@usuario", usuario);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // VerificaCaixa runs before each till insert so CodigoCaixa points at the till
                    // that is open for this terminal right now.
                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // The amount goes into the DIN column. Each branch below uses the column named
                    // after its own payment code, and the change and till-balance sums in
                    // geraTrocoPagamentos read only DIN.
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                        ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // A drawer failure only shows a message, and the loop continues with the next
                    // payment.
                    try
                    {
                        if (utilizagaveta == "S" && gavetaDIN == "S")
                            acbr.abrirGavetaPDV(posPrinter);
                    }
                    catch
                    {
                        MessageBox.Show("Não abriu a gaveta");
                    }
                }
                // Cash-now cheque. With pdBaixaChequeVistaAutomatico "S" it is written as settled
                // with today as due date; otherwise it is written without DataPagamento or
                // ValorPago. The cheque details come from the payment in both cases.
                if (listaPagamento[i].tipoPagamento == "CHV")
                {
                    if (pdBaixaChequeVistaAutomatico == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) " +
                            "VALUES ('1','VENDA', getdate(), getdate(), @codCliente, @nomeCliente, @valor" +
                            ", '1', '1', @observacao, getdate(), @valor, 'CHV', @cpfCheque, @agenciaCheque" +
                            ", @contaCheque, @numeroCheque, @nomeCheque , @codEmp , 0, getdate(), @usuario, 0)";
                        adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                        adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                        adicionaParametro(comando, "@cpfCheque", listaPagamento[i].cpfCheque);
                        adicionaParametro(comando, "@agenciaCheque", listaPagamento[i].agenciaCheque);
                        adicionaParametro(comando, "@contaCheque", listaPagamento[i].contaCheque);
                        adicionaParametro(comando, "@numeroCheque", listaPagamento[i].numeroCheque);
                        adicionaParametro(comando, "@nomeCheque", listaPagamento[i].nomeCheque);
                        adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                        adicionaParametro(comando, "@usuario", usuario);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) " +
                            "VALUES ('1','VENDA', getdate(), getdate(), @codCliente, @nomeCliente, @valor" +
                            ", '1', '1', @observacao,'CHV', @cpfCheque, @agenciaCheque" +
                            ", @contaCheque, @numeroCheque, @nomeCheque , @codEmp , 0, getdate(), @usuario, 0)";
                        adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                        adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                        adicionaParametro(comando, "@cpfCheque", listaPagamento[i].cpfCheque);
                        adicionaParametro(comando, "@agenciaCheque", listaPagamento[i].agenciaCheque);
                        adicionaParametro(comando, "@contaCheque", listaPagamento[i].contaCheque);
                        adicionaParametro(comando, "@numeroCheque", listaPagamento[i].numeroCheque);
                        adicionaParametro(comando, "@nomeCheque", listaPagamento[i].nomeCheque);
                        adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                        adicionaParametro(comando, "@usuario", usuario);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // The till row is written whichever receivable branch ran above.
                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                        ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // A positive trocoPagamentoMaior means change is due back in cash. It is
                    // recorded as a cash withdrawal only if the till's cash balance covers it.
                    if (decimal.Parse(listaPagamento[i].trocoPagamentoMaior) > 0)
                    {
                        // A refused change stops the whole save here. The rows written for this
                        // and earlier payments remain, and the screen is not cleared.
                        if (!geraTrocoPagamentos("CHV", codigoTicketD.ToString(), listaPagamento[i].trocoPagamentoMaior, codigoTicketC.ToString()))
                            return;
                    }

                    try
                    {
                        if (utilizagaveta == "S" && gavetaCHV == "S")
                            acbr.abrirGavetaPDV(posPrinter);
                    }
                    catch
                    {
                        MessageBox.Show("Não abriu a gaveta");
                    }
                }
                // Post-dated cheque: never written as settled, and due on the payment's own due
                // date (@data).
                if (listaPagamento[i].tipoPagamento == "CHP")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) " +
                        "VALUES ('1','VENDA', getdate(), @data" +
                        ", @codCliente, @nomeCliente, @valor" +
                        ", '1', '1', @observacao, 'CHP', @cpfCheque, @agenciaCheque" +
                        ", @contaCheque, @numeroCheque, @nomeCheque, @codEmp, 0, getdate(), @usuario, 0)";
                    adicionaParametro(comando, "@data", data);
                    adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                    adicionaParametro(comando, "@cpfCheque", listaPagamento[i].cpfCheque);
                    adicionaParametro(comando, "@agenciaCheque", listaPagamento[i].agenciaCheque);
                    adicionaParametro(comando, "@contaCheque", listaPagamento[i].contaCheque);
                    adicionaParametro(comando, "@numeroCheque", listaPagamento[i].numeroCheque);
                    adicionaParametro(comando, "@nomeCheque", listaPagamento[i].nomeCheque);
                    adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                    adicionaParametro(comando, "@usuario", usuario);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                       ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    if (decimal.Parse(listaPagamento[i].trocoPagamentoMaior) > 0)
                    {
                        if (!geraTrocoPagamentos("CHP", codigoTicketD.ToString(), listaPagamento[i].trocoPagamentoMaior, codigoTicketC.ToString()))
                            return;
                    }

                    try
                    {
                        if (utilizagaveta == "S" && gavetaCHP == "S")
                            acbr.abrirGavetaPDV(posPrinter);
                    }
                    catch
                    {
                        MessageBox.Show("Não abriu a gaveta");
                    }
                }
                // Card payment. Before the receivable is written, the client's card type is looked
                // up and stored as DebitoCredito.
                if (listaPagamento[i].tipoPagamento == "CRC")
                {
                    string tipoCartao = "";
                    conn.desconectar();
                    // isnull makes a client without a card type count as 'C'. A client code with
                    // no Cliente row leaves tipoCartao empty.
                    string sqlTipoCartao = "select isnull(TipoCartao, 'C') TipoCartao from Cliente where Codigo  = @codCliente";
                    SqlCommand execTipoCartao = new SqlCommand(sqlTipoCartao, conn.conectar());
                    adicionaParametro(execTipoCartao, "@codCliente", listaPagamento[i].codCliente);
                    conn.conectar();
                    SqlDataReader retornoTipoCartao = execTipoCartao.ExecuteReader();
                    if (retornoTipoCartao.HasRows)
                    {
                        while (retornoTipoCartao.Read())
                        {
                            tipoCartao = retornoTipoCartao["TipoCartao"].ToString();
                        }
                    }
                    conn.desconectar();

                    // With automatic card settlement the receivable is written with DataPagamento
                    // now and ValorPago filled. Otherwise those two columns are left out.
                    if (baixacartaoautomatico == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco, DebitoCredito, NSUHost, NSUPos, Bandeira) " +
                            "VALUES ('1','VENDA', getdate(), @data, @codCliente" +
                            ",@nomeCliente, @valor, '1', '1', @observacao" +
                            ",  getdate(), @valor ,'CRC',@codEmp, 0, getdate(), @usuario, @autorizacaoCartao" +
                            ", 0, @tipoCartao, @nsuHost, @nsuPos, @bandeira)";
                        adicionaParametro(comando, "@data", data);
                        adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                        adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                        adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                        adicionaParametro(comando, "@usuario", usuario);
                        adicionaParametro(comando, "@autorizacaoCartao", listaPagamento[i].autorizacaoCartao);
                        adicionaParametro(comando, "@tipoCartao", tipoCartao);
                        adicionaParametro(comando, "@nsuHost", listaPagamento[i].NSUHost);
                        adicionaParametro(comando, "@nsuPos", listaPagamento[i].NSUTef);
                        adicionaParametro(comando, "@bandeira", listaPagamento[i].bandeira);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco, DebitoCredito, NSUHost, NSUPos, Bandeira) " +
                            "VALUES ('1','VENDA', getdate(), @data, @codCliente" +
                            ",@nomeCliente, @valor, '1', '1', @observacao" +
                            ", 'CRC', @codEmp, 0, getdate(), @usuario, @autorizacaoCartao, 0, @tipoCartao" +
                            ", @nsuHost, @nsuPos, @bandeira)";
                        adicionaParametro(comando, "@data", data);
                        adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                        adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                        adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                        adicionaParametro(comando, "@usuario", usuario);
                        adicionaParametro(comando, "@autorizacaoCartao", listaPagamento[i].autorizacaoCartao);
                        adicionaParametro(comando, "@tipoCartao", tipoCartao);
                        adicionaParametro(comando, "@nsuHost", listaPagamento[i].NSUHost);
                        adicionaParametro(comando, "@nsuPos", listaPagamento[i].NSUTef);
                        adicionaParametro(comando, "@bandeira", listaPagamento[i].bandeira);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                       ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    if (decimal.Parse(listaPagamento[i].trocoPagamentoMaior) > 0)
                    {
                        if (!geraTrocoPagamentos("CRC",codigoTicketD.ToString(), listaPagamento[i].trocoPagamentoMaior, codigoTicketC.ToString()))
                            return;
                    }

                    try
                    {
                        if (utilizagaveta == "S" && gavetaCRC == "S")
                            acbr.abrirGavetaPDV(posPrinter);
                    }
                    catch
                    {
                        MessageBox.Show("Não abriu a gaveta");
                    }
                }
                // Crediário: written as an open receivable due on @data, with no change handling.
                if (listaPagamento[i].tipoPagamento == "CRD")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) " +
                        "VALUES ('1','VENDA', getdate(), @data, @codCliente" +
                        ", @nomeCliente, @valor, '1', '1', @observacao, 'CRD', @codEmp, 0, getdate(), @usuario, 0)";
                    adicionaParametro(comando, "@data", data);
                    adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                    adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                    adicionaParametro(comando, "@usuario", usuario);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                        ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    if (utilizagaveta == "S" && gavetaCRD == "S")
                        acbr.abrirGavetaPDV(posPrinter);
                }
                // PIX: written as already paid, with DataPagamento set to the payment's due date
                // rather than now.
                if (listaPagamento[i].tipoPagamento == "PIX")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento, Troco) " +
                        "VALUES ('1','VENDA', getdate(), @data, @codCliente" +
                        ", @nomeCliente, @valor, '1', '1', @observacao, 'PIX', @codEmp, 0, getdate(), @usuario, @valor, @data, 0); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                    adicionaParametro(comando, "@data", data);
                    adicionaParametro(comando, "@codCliente", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCliente", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@observacao", "CARGA TICKET CLI: " + txbCodCliente.Text + "-" + txbNomeCliente.Text + " CLI: " + txbNomeCliente.Text);
                    adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                    adicionaParametro(comando, "@usuario", usuario);
                    // The code the PIX receivable insert returns is stored as TitulosBaixa to tie
                    // the bank movement to that receivable.
                    int codigoReceber = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                    // Current balance of the PIX bank account: credits minus debits over
                    // non-reversed movements, as text with a dot decimal.
                    string saldoAnterior = buscaSaldoAnterior(int.Parse(listaPagamento[i].codContaPIX));

                    // Only when the INSERE_MOVIMENTACAO_BANCARIA_PIX setting is "S" is a
                    // compensated bank credit ('C', Compensado 'S') written for the PIX amount,
                    // with SaldoAntComp set to the balance just read.
                    if (inserepixmovimentacaobancaria == "S")
                    {

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, " +
                            "DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                            "values(@codConta, @historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', getdate(), @data" +
                            ", 'S', 'N',@data ,@saldoAnterior, @valor, 1, 'S', @titulosBaixa )";
                        adicionaParametro(comando, "@codConta", int.Parse(listaPagamento[i].codContaPIX).ToString());
                        adicionaParametro(comando, "@historico", listaPagamento[i].nomeCliente + " TICKET");
                        adicionaParametro(comando, "@data", data);
                        adicionaParametro(comando, "@saldoAnterior", saldoAnterior);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@titulosBaixa", codigoReceber.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    VerificaCaixa();
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora, CodTicketC, CodTicketD) " +
                        "VALUES (@codCaixa, 'VENDA', @valor, @terminal, '" + (0).ToString() + "', @codCli, @nomeCli, getdate()" +
                        ", @codTicketC, @codTicketD)";
                    adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                    adicionaParametro(comando, "@valor", valor);
                    adicionaParametro(comando, "@terminal", txbTerminal.Text);
                    adicionaParametro(comando, "@codCli", int.Parse(listaPagamento[i].codCliente).ToString());
                    adicionaParametro(comando, "@nomeCli", listaPagamento[i].nomeCliente);
                    adicionaParametro(comando, "@codTicketC", codigoTicketC.ToString());
                    adicionaParametro(comando, "@codTicketD", codigoTicketD.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    if (decimal.Parse(listaPagamento[i].trocoPagamentoMaior) > 0)
                    {
                        if(!geraTrocoPagamentos("PIX", codigoTicketD.ToString(), listaPagamento[i].trocoPagamentoMaior, codigoTicketC.ToString()))
                            return;
                    }

                    try
                    {
                        if (utilizagaveta == "S" && gavetaPIX == "S")
                            acbr.abrirGavetaPDV(posPrinter);
                    }
                    catch
                    {
                        MessageBox.Show("Não abriu a gaveta");
                    }
                }
            }

            // Printing only runs when the centralizador setting is "S". It happens after every
            // payment has been written, so a printer failure cannot undo any row.
            if (impressaocentralizador == "S")
            {
                try
                {
                    for (int i = 0; i < listaPagamento.Count; i++)
                    {
                        // Only payments with a non-empty client receipt are printed, client copy
                        // first and then the establishment copy. Any exception stops the remaining
                        // receipts and shows its message.
                        if (listaPagamento[i].comprovanteCartaoCliente != null)
                        {
                            if (listaPagamento[i].comprovanteCartaoCliente != "")
                            {
                                ImpressaoACBR imprimeTEF = new ImpressaoACBR();
                                imprimeTEF.impressaoTEF(listaPagamento[i].comprovanteCartaoCliente, posPrinter);
                                imprimeTEF.impressaoTEF(listaPagamento[i].comprovanteCartaoEstabelecimento, posPrinter);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Não foi possível imprimir o TEF, verifique a impressora: " + ex.Message);
                }
            }

            // The balance shown is the Saldo Total computed before the sale by atualizaTotais, not
            // a value read back from the database.
            MessageBox.Show("O novo saldo do cliente é de: R$ " + txbSaldoTotal.Text, "Saldo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            limpaTela();
        }

        /// <summary>
        /// Records change returned in cash for an overpaid non-cash payment. It totals the DIN
        /// column of this terminal's open till by Tipo, and only if the change fits inside that
        /// cash balance inserts a 'RETIRADA' row tied to the ticket. It returns false, after
        /// showing a message, when the totals fail or the balance is too small.
        /// </summary>
        private bool geraTrocoPagamentos(string formaPagamento, string codigoTicketD, string valorTroco, string codigoTicketC)
        {
            decimal saldo = 0;
            // Local variable that hides the CodigoCaixa field, so this lookup does not change the
            // value VerificaCaixa stored.
            string CodigoCaixa = "";

            string sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp";
            SqlCommand exec = new SqlCommand(sql, conn.conectar());
            adicionaParametro(exec, "@terminal", txbTerminal.Text);
            // The till lookup here filters by parametros.CodEmpresa, while VerificaCaixa filters
            // by codigoempresa.
            adicionaParametro(exec, "@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader reader = exec.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    CodigoCaixa = Convert.ToString(reader["Codigo"]);
                }
                conn.desconectar();
            }

            // Any exception while reading the five totals is reported as nothing to withdraw, and
            // false is returned.
            try
            {
                conn.conectar();
                comando.Parameters.Clear();
                // Cash counted at the till opening. isnull returns 0 when there are no rows.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal" +
                    " and CodCaixaC = @codCaixa and Tipo = 'ABERTURA'";
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                SqlDataReader leitura = comando.ExecuteReader();
                leitura.Read();
                //TOTAL DE ABERTURA
                decimal abertura = decimal.Parse(leitura["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                // Cash from sales on this till, including the DIN rows this form has already
                // written for the current save.
                comando.CommandText = "select isnull(sum(DIN),0) as Valor from CaixaD where Terminal = @terminal" +
                    " and CodCaixaC = @codCaixa and Tipo = 'VENDA'";
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                SqlDataReader leitura2 = comando.ExecuteReader();
                leitura2.Read();
                //TOTAL DE VENDA
                decimal total = decimal.Parse(leitura2["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                // With no ELSE in the CASE, a negative sum gives NULL. Its text is then empty, so
                // decimal.Parse throws and the catch below returns false.
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal" +
                    " and CodCaixaC = @codCaixa and Tipo = 'RECEBIMENTO'";
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                SqlDataReader leitura3 = comando.ExecuteReader();
                leitura3.Read();
                decimal recebimento = decimal.Parse(leitura3["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal" +
                    " and CodCaixaC = @codCaixa and Tipo = 'RETIRADA'";
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                SqlDataReader leitura4 = comando.ExecuteReader();
                leitura4.Read();
                decimal retirada = decimal.Parse(leitura4["Valor"].ToString());
                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @terminal" +
                    " and CodCaixaC = @codCaixa and Tipo = 'ACRESCIMO'";
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                SqlDataReader leitura5 = comando.ExecuteReader();
                leitura5.Read();
                decimal suprimento = decimal.Parse(leitura5["Valor"].ToString());
                conn.desconectar();


                // Cash in the till = sales + receipts + opening + additions − withdrawals. For
                // example, 250 + 0 + 100 + 20 − 50 = 320, so change of 15 is accepted and change
                // of 400 is refused.
                saldo = (total + recebimento + abertura + suprimento) - retirada;
            }
            catch
            {
                MessageBox.Show("Não existe valor a ser retirado");
                return false;
            }

            // The change amount is parsed as given, with the current culture, while the copy sent
            // to SQL below has its decimal comma turned into a dot.
            decimal troco = decimal.Parse(valorTroco);

            // Change equal to the cash balance is still allowed, so the balance can reach exactly
            // zero.
            if (troco <= saldo)
            {
                string valor = valorTroco;
                valor = valor.Replace(".", "");
                valor = valor.Replace(',', '.');


                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // NomeCli carries the text "TROCO PGTO" followed by the payment code and "TICKET",
                // which marks the row in the till. The user is taken from parametros.usuario, not
                // from the usuario field.
                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, CodTicketD, CodTicketC) " +
                    "VALUES (@codCaixa, 'RETIRADA', @valor, @terminal, @nomeCli, getdate(), @usuario, @codTicketD, @codTicketC)";
                adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                adicionaParametro(comando, "@valor", valor);
                adicionaParametro(comando, "@terminal", txbTerminal.Text);
                adicionaParametro(comando, "@nomeCli", "TROCO PGTO " + formaPagamento + " TICKET");
                adicionaParametro(comando, "@usuario", parametros.usuario);
                adicionaParametro(comando, "@codTicketD", codigoTicketD);
                adicionaParametro(comando, "@codTicketC", codigoTicketC);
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
        /// Returns the balance of one bank account: the sum of non-reversed credits minus the sum
        /// of non-reversed debits. For example, credits of 2000 and debits of 700 give 1300. The
        /// result is text ready to send as a SQL numeric parameter.
        /// </summary>
        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            comando.Parameters.Clear();
            // isnull makes an account with no movements return 0 instead of NULL, so the parse
            // below always receives a number.
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = @codConta";
            adicionaParametro(comando, "@codConta", codigoconta.ToString());
            SqlDataReader reader1 = comando.ExecuteReader();
            reader1.Read();
            decimal credito = decimal.Parse(reader1["Valor"].ToString());
            conn.desconectar();

            conn.desconectar();
            conn.conectar();
            comando.Parameters.Clear();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = @codConta";
            adicionaParametro(comando, "@codConta", codigoconta.ToString());
            SqlDataReader reader2 = comando.ExecuteReader();
            reader2.Read();
            decimal debito = decimal.Parse(reader2["Valor"].ToString());
            conn.desconectar();

            decimal total = credito - debito;

            // Relies on the current culture writing a comma as the decimal mark. decimal.ToString
            // adds no group separators, so the dot removal has nothing to strip and only the comma
            // becomes a dot ("1300,25" becomes "1300.25").
            string saldoTexto = total.ToString();
            saldoTexto = saldoTexto.Replace(".", "");
            saldoTexto = saldoTexto.Replace(',', '.');
            return saldoTexto;
        }

        /// <summary>
        /// Stores the code of this terminal's open till for this company in CodigoCaixa. If several
        /// are open, the last one read wins. If none is open, the field keeps whatever it held
        /// before, so till rows can land on an earlier code.
        /// </summary>
        public void VerificaCaixa()
        {
            string sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp";
            SqlCommand exec = new SqlCommand(sql, conn.conectar());
            adicionaParametro(exec, "@terminal", txbTerminal.Text);
            adicionaParametro(exec, "@codEmp", codigoempresa.ToString());
            conn.conectar();
            SqlDataReader reader = exec.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    CodigoCaixa = Convert.ToString(reader["Codigo"]);
                }
                conn.desconectar();
            }

        }

        /// <summary>
        /// Opens the load dialog again for the ticket or client already on screen, replacing the
        /// pending Nova Carga. It does nothing until a ticket number (ticket mode) or a client code
        /// (client mode) is present.
        /// </summary>
        private void novaCargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdControleTicket == "C")
                if(txbCodCliente.Text == "")
                    return;

            if (pdControleTicket == "T")
                if (txbTicket.Text == "")
                    return;

            cpfCliente = "";
            nomeCliente = "";

            // The dialog is seeded with the name and CPF returned by the last lookup, not with the
            // client name box.
            CargaTicket ct = new Aplicacoes.CargaTicket(txbNomeClienteRetornado.Text, txbCPFCliente.Text, pdControleTicket);

            ct.ShowDialog();

            if (ct.cancelou == false)
            {
                cpfCliente = ct.cpfCliente;
                nomeCliente = ct.nomeCliente;
                txbNovaCarga.Text = ct.valor;
                txbNomeClienteRetornado.Text = ct.nomeCliente;
                txbCPFCliente.Text = ct.cpfCliente;
                atualizaTotais();
            }
        }

        /// <summary>
        /// Saldo Total = Nova Carga + Saldo Atual, both parsed with the current culture and shown
        /// with N2. For example, "50,00" + "12,30" gives "62,30" under a comma-decimal culture.
        /// </summary>
        private void atualizaTotais()
        {
            float saldoTotal = float.Parse(txbNovaCarga.Text) + float.Parse(txbSaldoAtual.Text);
            txbSaldoTotal.Text = saldoTotal.ToString("N2");
        }

        /// <summary>
        /// Asks for a user and password in UsuarioSenha and checks the PermAbrirFecharCaixa
        /// permission. If allowed, it opens the Caixa form modally under that authorizing user.
        /// </summary>
        private void fecharCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared credentials are emptied before the dialog, so a dialog closed without
            // input leaves both empty and the handler returns.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha us = new UsuarioSenha("Fechar Caixa");
            us.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario p = new buscaPermissaoUsuario();
            // Any result other than "N" counts as permitted. The retirada and acréscimo handlers
            // ask for the same open/close-till permission.
            string retorno = p.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");

            if (retorno == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                // The user passed on is the one who authorized here, through the local usuario,
                // not the logged-in user.
                Caixa caixa = new Caixa(codigoempresa, Principal.parametros.empresa, usuario, posPrinter);
                caixa.ShowDialog();
            }
        }

        /// <summary>
        /// Same credential and permission check as closing the till, then opens AcrescimoCaixa
        /// without blocking this form.
        /// </summary>
        private void acréscimoCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha us = new UsuarioSenha("Acréscimo no Caixa");
            us.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario p = new buscaPermissaoUsuario();
            string retorno = p.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");

            if (retorno == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                AcrescimoCaixa acres = new AcrescimoCaixa(usuario, codigoempresa, posPrinter);
                acres.Show();
            }
        }

        /// <summary>
        /// Same credential and permission check, then opens RetiradaCaixa without blocking this
        /// form.
        /// </summary>
        private void retiradaCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha us = new UsuarioSenha("Retirada do Caixa");
            us.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario p = new buscaPermissaoUsuario();
            string retorno = p.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");

            if (retorno == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                RetiradaCaixa ret = new RetiradaCaixa(usuario, codigoempresa, posPrinter);
                ret.Show();
            }
        }

        /// <summary>
        /// Closes the open ticket with the number on screen. It writes an exit entry ('S') for the
        /// whole remaining balance, marks the header 'F', and records the balance as a cash
        /// withdrawal from this terminal's till. Client-mode tickets are refused, and an empty
        /// ticket box does nothing.
        /// </summary>
        private void fecharTicketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdControleTicket == "C")
                MessageBox.Show("Não é possível fechar ticket de cliente!");
            else if (txbTicket.Text != "")
            {
                // DialogResult.Yes turns into "YES" here, so only a Yes answer proceeds.
                if (MessageBox.Show("Deseja realmente finalizar este ticket?", "Ticket", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    bool temaberto = false;

                    string codigoTicketC = "";
                    float saldo = 0;

                    conn.desconectar();

                    // Only open headers match, so a ticket that is already closed falls to the
                    // "Ticket já finalizado" message.
                    string sql = "select Codigo, Saldo from TicketC where NumeroTicket = @numeroTicket" +
                         " and CodEmp = @codEmp and Status = 'A'";
                    SqlCommand exec = new SqlCommand(sql, conn.conectar());
                    adicionaParametro(exec, "@numeroTicket", txbTicket.Text);
                    adicionaParametro(exec, "@codEmp", codigoempresa.ToString());
                    conn.conectar();

                    SqlDataReader retorno = exec.ExecuteReader();
                    if (retorno.HasRows)
                    {
                        while (retorno.Read())
                        {
                            codigoTicketC = retorno["Codigo"].ToString();
                            saldo = float.Parse(retorno["Saldo"].ToString());
                            temaberto = true;
                        }
                    }

                    if (temaberto)
                    {
                        // The balance is formatted and normalized for SQL. For example, 1234.5
                        // becomes "1.234,50" and then "1234.50" under a comma-decimal culture.
                        string valor = saldo.ToString("N2");
                        valor = valor.Replace(".", "");
                        valor = valor.Replace(',', '.');
                         
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // Exit entry for the full balance. No Observacao is set, unlike load
                        // entries.
                        comando.CommandText = "INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, Data) " +
                        "VALUES (@codTicketC, 'S', @valor, getdate(), @usuario, @codEmp, getdate())";
                        adicionaParametro(comando, "@codTicketC", codigoTicketC);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@usuario", usuario);
                        adicionaParametro(comando, "@codEmp", codigoempresa.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // Once the status is 'F', lookups and new loads no longer find this
                        // ticket, and the next load on the same number creates a new header.
                        comando.CommandText = "update TicketC set Status = 'F' where Codigo = @codTicketC";
                        adicionaParametro(comando, "@codTicketC", codigoTicketC);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // The refunded balance is taken out of the till as cash (DIN), and NomeCli
                        // records the ticket number.
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario) " +
                            "VALUES (@codCaixa, 'RETIRADA', @valor, @terminal, @nomeCli, getdate(), @usuario)";
                        adicionaParametro(comando, "@codCaixa", CodigoCaixa);
                        adicionaParametro(comando, "@valor", valor);
                        adicionaParametro(comando, "@terminal", txbTerminal.Text);
                        adicionaParametro(comando, "@nomeCli", "RETIRADA PELO FECHAMENTO DO TICKET : " + txbTicket.Text);
                        adicionaParametro(comando, "@usuario", usuario);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        MessageBox.Show("Valor retirado do caixa: R$ " + saldo.ToString("N2"), "Finalizar Ticket", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        limpaTela();
                    }
                    else
                    {
                        MessageBox.Show("Ticket já finalizado");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the ticket statement for the current ticket or client, then runs ticketBusca again
        /// to refresh the screen. If that lookup finds no open ticket, the load dialog opens as it
        /// does after a failed lookup.
        /// </summary>
        private void extratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbTicket.Text == "" && txbCodCliente.Text == "")
            {
                MessageBox.Show("Busque um ticket para verificar o extrado!");
            }
            else
            {
                int numero = 0;
                // In client mode the ticket box is empty, so the statement gets number 0 and the
                // client code instead.
                if(txbTicket.Text != "")
                    numero = int.Parse(txbTicket.Text);

                ExtratoTicket et = new Aplicacoes.ExtratoTicket(codigoempresa, txbNomeClienteRetornado.Text, txbCPFCliente.Text, numero, txbCodCliente.Text);
                et.ShowDialog();
                ticketBusca();
            }
        }

        /// <summary>
        /// Resolves what was typed in the client box. Text starting with a digit is looked up as a
        /// client code. Any other text is searched in name and nickname; a single match fills the
        /// boxes, several matches open PesquisaCliente, and none clears them. Only active NORMAL
        /// clients not blocked for crediário are accepted.
        /// </summary>
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            conn.desconectar();
            try
            {
                // An empty box clears the client code, so a later load or lookup has no client to
                // use.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }
                else if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    // When no client has that code, reader.Read returns false and reading
                    // reader[0] throws. The catch turns that into the not-found message and clears
                    // both boxes.
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo" +
                            " and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'";
                        SqlCommand exec = new SqlCommand(sql, conn.conectar());
                        adicionaParametro(exec, "@codigo", txbNomeCliente.Text);
                        conn.conectar();
                        using (SqlDataReader reader = exec.ExecuteReader())
                        {
                            reader.Read();
                            txbCodCliente.Text = (reader[0]).ToString();
                            txbNomeCliente.Text = (reader[1]).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    // Partial match on Nome or Apelido. The text goes through @nome and the
                    // wildcards are added in SQL.
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like  '%' + @nome + '%'" +
                        " or Apelido like  '%' + @nome + '%') and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'";
                    SqlCommand exec = new SqlCommand(sql, conn.conectar());
                    adicionaParametro(exec, "@nome", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader vercodigo = exec.ExecuteReader();
                    // With no match both boxes are cleared and focus returns to the name box.
                    if (!vercodigo.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    int quantos = 0;
                    int codigocliente = 0;
                    string nomecliente = "";
                    // The rows are only counted. When there is exactly one, the code and name from
                    // the loop are that client's.
                    while (vercodigo.Read())
                    {
                        codigocliente = Convert.ToInt32(vercodigo[0].ToString());
                        nomecliente = vercodigo[1].ToString();
                        quantos++;
                    }

                    // Several matches hand the typed text to PesquisaCliente through
                    // parametros.pesquisa. A chosen client comes back in parametros.codigo and
                    // parametros.pesquisa, and a code of 0 means none was chosen.
                    if (quantos != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente abrirpesquisa = new PesquisaCliente(true);
                        abrirpesquisa.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodCliente.Text = "";
                            txbNomeCliente.Focus();
                        }
                    }
                    else
                    {
                        txbNomeCliente.Text = nomecliente;
                        txbCodCliente.Text = codigocliente.ToString();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On Enter, runs the same client lookup as txbNomeCliente_Leave. When that leaves a client
        /// code, it goes straight to ticketBusca, which shows the client's open ticket or offers to
        /// create one.
        /// </summary>
        private void txbNomeCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                conn.desconectar();
                try
                {
                    if (txbNomeCliente.Text == "")
                    {
                        txbCodCliente.Text = "";
                        return;
                    }
                    else if (Char.IsDigit(txbNomeCliente.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo" +
                                " and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'"; ;
                            SqlCommand exec = new SqlCommand(sql, conn.conectar());
                            adicionaParametro(exec, "@codigo", txbNomeCliente.Text);
                            conn.conectar();
                            using (SqlDataReader reader = exec.ExecuteReader())
                            {
                                reader.Read();
                                txbCodCliente.Text = (reader[0]).ToString();
                                txbNomeCliente.Text = (reader[1]).ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            txbNomeCliente.Focus();
                            txbCodCliente.Text = "";
                            txbNomeCliente.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbNomeCliente.Focus();
                        }
                    }
                    else
                    {
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like  '%' + @nome + '%'" +
                            " or Apelido like  '%' + @nome + '%') and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'";
                        SqlCommand exec = new SqlCommand(sql, conn.conectar());
                        adicionaParametro(exec, "@nome", txbNomeCliente.Text);
                        conn.conectar();
                        SqlDataReader vercodigo = exec.ExecuteReader();
                        if (!vercodigo.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodCliente.Text = "";
                            txbNomeCliente.Text = "";
                            conn.desconectar();
                            txbNomeCliente.Focus();
                            return;
                        }
                        int quantos = 0;
                        int codigocliente = 0;
                        string nomecliente = "";
                        while (vercodigo.Read())
                        {
                            codigocliente = Convert.ToInt32(vercodigo[0].ToString());
                            nomecliente = vercodigo[1].ToString();
                            quantos++;
                        }

                        if (quantos != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeCliente.Text;
                            PesquisaCliente abrirpesquisa = new PesquisaCliente(true);
                            abrirpesquisa.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeCliente.Text = parametros.pesquisa;
                                txbCodCliente.Text = parametros.codigo.ToString();
                            }
                            else
                            {
                                txbCodCliente.Text = "";
                                txbNomeCliente.Focus();
                            }
                        }
                        else
                        {
                            txbNomeCliente.Text = nomecliente;
                            txbCodCliente.Text = codigocliente.ToString();
                        }
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Only a resolved client code continues to the ticket lookup. A cleared or failed
                // search stops here.
                if(txbCodCliente.Text != "")
                    ticketBusca();
            }
        }
    }
}
