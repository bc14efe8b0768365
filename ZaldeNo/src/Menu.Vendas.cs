/*
 * Opens the sales, service-order, registration, banking, fiscal and report screens from the main
 * menu, and confirms shutdown when the menu closes. Most handlers create a form, often as an MDI
 * child of this menu, and some first bring an already open instance to the front. The sales and
 * service-order entries check the cash register before opening. They query CaixaC through the
 * shared conn and comando fields, using the terminal named in Parametros.ini and the company in
 * parametros. Several handlers use the dynamic-parameter lookup pd to block a feature or redirect
 * the user. The shared parametros fields carry credentials from the UsuarioSenha dialog back to
 * the caller.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ZaldeNo.SaveTicket;
using Microsoft.Toolkit.Uwp.Notifications;
using ModernFormDesigner;
using Newtonsoft.Json;
using Principal;
using Vendas = Principal.Vendas;
using OrdemServico = Principal.Aplicacoes.OrdemServico;
using PlanoContas = Principal.PlanoContas;
using Principal.Classes;
using Conexao = Principal.Conexao;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Opens the sales screen once the register rules allow it, and shows every exception's
        /// message from the whole flow. Sales closing separate: open directly. No opening control:
        /// any open register allows sales. With control: an open register must be dated today,
        /// otherwise the user is asked to close it. No open register: the opening dialog must
        /// succeed first.
        /// </summary>
        private void buscaVendas()
        {
            try
            {
                var rs = new BuscaDadosMilafen();
                // Only shows a warning when the validity check fails; the method then carries on
                // with the rest of the flow.
                if (!rs.verificaValidade())
                    MessageBox.Show(
                        "Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
                // Keeps a single sales window. The lookup by the name "Vendas" finds the open
                // instance only if that form's Name matches.
                if (Application.OpenForms.OfType<Vendas>().Count() > 0)
                {
                    Application.OpenForms["Vendas"].BringToFront();
                }
                else
                {
                    // Stored in the shared parametros object before any register dialog or sales
                    // form is created, so it is set whichever screen ends up opening.
                    parametros.qualtelaabriu = "VENDAS";
                    // The terminal id comes from the CAIXA section of Parametros.ini in the
                    // current working directory, and all register queries below are filtered by
                    // it.
                    var ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    var Terminal = ini.IniReadValue("CAIXA", "Terminal");
                    // Any value other than "N" skips every register check and opens the sales form
                    // straight away.
                    if (fechamento_venda_separado == "N")
                    {
                        // The parameter is read per company and defaults to "S", so register
                        // opening is controlled unless it is configured otherwise.
                        var controlaabertura = pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA",
                            "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S");
                        if (controlaabertura == "S")
                        {
                            // Disconnects first so the shared connection starts from a known state
                            // before comando runs on it.
                            conn.desconectar();
                            conn.conectar();
                            // Counts the open registers (Status 'A') for this terminal and
                            // company; COUNT always returns exactly one row, so a single Read is
                            // enough.
                            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC " +
                                      "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                            // comando is shared across handlers, so old parameters must be cleared
                            // or AddWithValue would fail on duplicate names.
                            comando.Parameters.Clear();
                            // A missing ini key gives null, which is sent as an empty string so
                            // the query still runs and matches no terminal.
                            comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            var qtd = comando.ExecuteReader();
                            qtd.Read();
                            // The count comes back as an object, so it is converted through its
                            // string form to an int.
                            var qtdC = int.Parse(qtd["codigo"].ToString());
                            conn.desconectar();
                            // One or more open registers go on to the date check; zero means a
                            // register must be opened first.
                            if (qtdC >= 1)
                            {
                                conn.desconectar();
                                conn.conectar();
                                // Style 103 formats the register date as dd/mm/yyyy text, which
                                // lines up with the ddMMyyyy string built for today.
                                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC " +
                                          "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                var datacaixaatual = comando.ExecuteReader();
                                // If more than one register is open, only the first row's date is
                                // read.
                                datacaixaatual.Read();
                                var datacaixa = datacaixaatual["data"].ToString();
                                conn.desconectar();
                                var fecharcaixa = true;
                                // Today becomes an integer from its day, month and year digits. A
                                // leading zero in the day is dropped by the conversion, as it is
                                // for the register date.
                                var hoje = Convert.ToInt32(DateTime.Now.ToString("ddMMyyyy"));
                                // Removing the slashes turns dd/mm/yyyy into the same eight-digit
                                // ddmmyyyy shape, so a register opened on the same calendar day
                                // gives an equal number.
                                var caixa = Convert.ToInt32(datacaixa.Replace("/", ""));
                                // Only an exact same-day match lets sales open; a register left
                                // open from any other day has to be closed first.
                                if (caixa == hoje)
                                    fecharcaixa = false;

                                if (fecharcaixa)
                                {
                                    // Both fields are cleared before the dialog, so values left
                                    // from an earlier prompt cannot be read as this answer.
                                    parametros.permissaousuario = "";
                                    parametros.permissaosenha = "";
                                    var autorizacaocaixa = new UsuarioSenha("Fechar o Caixa");
                                    autorizacaocaixa.ShowDialog();
                                    var usuario = parametros.permissaousuario;
                                    var senha = parametros.permissaosenha;
                                    // Both values empty means the dialog was left without
                                    // credentials, so nothing opens.
                                    if (usuario == "" && senha == "")
                                        return;
                                    var buscaPermissao = new buscaPermissaoUsuario();
                                    // The user must have the ABRIR_CAIXA permission under
                                    // PermAbrirFecharCaixa; only the answer "S" lets the register
                                    // screen open.
                                    if (buscaPermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO",
                                            "ABRIR_CAIXA", usuario, senha, "VENDAS",
                                            "PERMITE ABRIR O CAIXA") == "S")
                                    {
                                        // The register screen opens non-modally in place of the
                                        // sales form. Sales are not opened here, so the user
                                        // returns to this menu after closing the register.
                                        Caixa caixa1 = new Caixa(parametros.CodEmpresa, parametros.empresa,
                                            parametros.usuario, posPrinter);
                                        caixa1.Show();
                                    }
                                    else
                                    {
                                        MessageBox.Show(
                                            "Usuário não encontrado ou sem permissão para acessar o caixa!",
                                            "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    // The register is open and dated today, so the sales form
                                    // opens with the shared POS printer and scale objects.
                                    Vendas v = new Vendas(posPrinter, bal);
                                    v.Show();
                                }
                            }
                            else
                            {
                                // Opens modally so abriucaixa can be read once the dialog closes.
                                AberturaCaixa aberturaCaixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter, false);
                                aberturaCaixa.ShowDialog();
                                // The sales form opens only when the dialog reports that a
                                // register was actually opened; cancelling it leaves nothing open.
                                if (aberturaCaixa.abriucaixa == true)
                                {
                                    Vendas v = new Vendas(posPrinter, bal);
                                    v.Show();
                                }
                            }
                        }
                        else
                        {
                            // With opening control off, an open register of any date is accepted;
                            // only its existence is checked, not whether it is from today.
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC " +
                                      "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            var qtd = comando.ExecuteReader();
                            qtd.Read();
                            var qtdC = int.Parse(qtd["codigo"].ToString());
                            conn.desconectar();
                            if (qtdC >= 1)
                            {
                                Vendas v = new Vendas(posPrinter, bal);
                                v.Show();
                            }
                            else
                            {
                                AberturaCaixa aberturaCaixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter, false);
                                aberturaCaixa.ShowDialog();
                                if (aberturaCaixa.abriucaixa == true)
                                {
                                    Vendas v = new Vendas(posPrinter, bal);
                                    v.Show();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Separate closing is configured, so no register query runs at all.
                        Vendas v = new Vendas(posPrinter, bal);
                        v.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors, a missing reader row and failed number conversions in any
                // branch all end here as a plain message.
                MessageBox.Show(ex.Message);
            }
        }
        private void cadastroContaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The usage level is read with company 0, so a single setting applies to the whole
            // system; it defaults to "3".
            var nivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA",
               0, "GERAL",
                "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            // Only level "1" is blocked; "2", "3" and any other value open the form.
            if (nivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
  
                CadastroContaBancos frm = new CadastroContaBancos();
            // Set before Show so the form opens inside the menu as an MDI child.
            frm.MdiParent = this;
            frm.Show();
        }

        private void movimentaçãoBancáriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var nivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA",
               0, "GERAL",
                "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }

                Principal.Aplicacoes.SaldoBancario frm = new Principal.Aplicacoes.SaldoBancario();
            frm.MdiParent = this;
            frm.Show();
        }

        private void operaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No usage-level check here, unlike the bank account and bank movement entries.
            OutrasOperacoesBancarias frm = new OutrasOperacoesBancarias();
            frm.MdiParent = this;
            frm.Show();
        }

        private void cidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadCidade frm = new CadCidade();
            frm.MdiParent = this;
            frm.Show();
        }

        private void tributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadTributacao frm = new CadTributacao();
            frm.MdiParent = this;
            frm.Show();
        }

        private void tipoDeNotaFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadTipoNotaFiscal frm = new CadTipoNotaFiscal();
            frm.MdiParent = this;
            frm.Show();
        }

        private void tipoDeContribuinteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadTipoContribuinte frm = new CadTipoContribuinte();
            frm.MdiParent = this;
            frm.Show();
        }

        private void exportarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var nivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA",
               0, "GERAL",
                "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
  
                    // Today's short date is passed as both the start and end of the export period,
                    // with the other optional arguments left null.
                    ExportarXML frm = new ExportarXML(null, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortDateString(), null, parametros.CodEmpresa);
            frm.MdiParent = this;
            frm.Show();
        }

        private void relatórioFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelatoriosFiscais frm = new RelatoriosFiscais();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Follows the same register rules as buscaVendas but opens the service-order screen
        /// instead. It has no separate-closing check and no try/catch, so database or conversion
        /// errors are not caught in this method.
        /// </summary>
        private void ordemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var rs = new BuscaDadosMilafen();
            if (!rs.verificaValidade())
                MessageBox.Show(
                    "Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
            // Single instance, looked up by the form name "OrdemServico".
            if (Application.OpenForms.OfType<OrdemServico>().Count() > 0)
            {
                Application.OpenForms["OrdemServico"].BringToFront();
            }
            else
            {
                // Marks the service-order screen as the caller in the shared parametros before any
                // register dialog opens.
                parametros.qualtelaabriu = "OS";
                var ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                var Terminal = ini.IniReadValue("CAIXA", "Terminal");
                var controlaabertura =
                    pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S");
                if (controlaabertura == "S")
                {
                    // Unlike buscaVendas, the connection is opened without a prior disconnect.
                    conn.conectar();
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC " +
                              "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    var qtd = comando.ExecuteReader();
                    qtd.Read();
                    var qtdC = int.Parse(qtd["codigo"].ToString());
                    conn.desconectar();
                    if (qtdC >= 1)
                    {
                        conn.conectar();
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC " +
                              "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        var datacaixaatual = comando.ExecuteReader();
                        datacaixaatual.Read();
                        var datacaixa = datacaixaatual["data"].ToString();
                        conn.desconectar();
                        var fecharcaixa = true;
                        var hoje = Convert.ToInt32(DateTime.Now.ToString("ddMMyyyy"));
                        var caixa = Convert.ToInt32(datacaixa.Replace("/", ""));
                        // Same eight-digit day comparison as in buscaVendas; only an equal value
                        // counts as today's register.
                        if (caixa == hoje)
                            fecharcaixa = false;

                        if (fecharcaixa)
                        {
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";
                            // Same credential and permission flow as in buscaVendas, only with a
                            // different dialog caption.
                            UsuarioSenha autorizacaocaixa = new UsuarioSenha("FECHAR CAIXA");
                            autorizacaocaixa.ShowDialog();
                            var usuario = parametros.permissaousuario;
                            var senha = parametros.permissaosenha;
                            if (usuario == "" && senha == "")
                                return;
                            var buscaPermissao = new buscaPermissaoUsuario();
                            if (buscaPermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA",
                                    usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                            {
                                Caixa caixa1 = new Caixa(parametros.CodEmpresa,
                                    parametros.empresa,
                                    parametros.usuario,
                                    posPrinter);
                                caixa1.Show();
                            }
                            else
                            {
                                MessageBox.Show(
                                    "Usuário não encontrado ou sem permissão para acessar o caixa!",
                                    "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // The service-order form receives the POS printer and an empty string
                            // as its second argument.
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                    }
                    else
                    {
                        AberturaCaixa aberturaCaixa = new AberturaCaixa(parametros.CodEmpresa,
                            posPrinter, false);
                        aberturaCaixa.ShowDialog();
                        if (aberturaCaixa.abriucaixa == true)
                        {
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                    }
                    // Runs after every branch of the controlled path, including after forms have
                    // been shown, and leaves the shared connection closed.
                    conn.desconectar();
                }
                else
                {
                    // Opening control off: only the existence of an open register is checked, with
                    // no date comparison.
                    conn.conectar();
                        comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC " +
                              "WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        var qtd = comando.ExecuteReader();
                        qtd.Read();
                        var qtdC = int.Parse(qtd["codigo"].ToString());
                        conn.desconectar();
                        if (qtdC >= 1)
                        {
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                        else
                        {
                            AberturaCaixa aberturaCaixa = new AberturaCaixa(parametros.CodEmpresa,
                                posPrinter, false);
                            aberturaCaixa.ShowDialog();
                            if (aberturaCaixa.abriucaixa == true)
                            {
                                OrdemServico v = new OrdemServico(posPrinter, "");
                                v.Show();
                            }
                        }
                    }
            }
        }

        private void serviçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadServico frm = new CadServico();
            frm.MdiParent = this;
            frm.Show();
        }

        private void criarNFeDeVendasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Single instance, opened as a top-level window rather than an MDI child.
            if (Application.OpenForms.OfType<CriarNFeVendas>().Count() > 0)
            {
                Application.OpenForms["CriarNFeVendas"].BringToFront();
            }
            else
            {
                CriarNFeVendas frm = new CriarNFeVendas();
                frm.Show();
            }
        }

        private void criarAnúncioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a new top-level instance on every click, with no single-instance check.
            CriarAnuncioMarketingDigital marketing = new CriarAnuncioMarketingDigital();
            marketing.Show();
        }

        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadPIX frm = new CadPIX();
            frm.MdiParent = this;
            frm.Show();
        }

        private void emissãoDeEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EmissaoEtiqueta frm = new EmissaoEtiqueta();
            frm.MdiParent = this;
            frm.Show();
        }

        private void devoluçãoDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The return screen is given the company code and the shared POS printer.
            DevolucaoProdutos frm = new DevolucaoProdutos(parametros.CodEmpresa, posPrinter);
            frm.MdiParent = this;
            frm.Show();
        }

        private void trocaDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The exchange screen receives the company, the current user, the POS printer and an
            // empty string.
            Troca frm = new Troca(parametros.CodEmpresa, parametros.usuario, posPrinter, "");
            frm.MdiParent = this;
            frm.Show();
        }

        private void transportadoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CadTransportadora frm = new CadTransportadora();
            frm.MdiParent = this;
            frm.Show();
        }

    private void vendasPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown as a separate window, not inside the menu.
            RelVendasClientePeriodo frm = new RelVendasClientePeriodo();
            frm.Show();
        }

        private void estoqueDeUmDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelEstoqueDiaEspecifico frm = new RelEstoqueDiaEspecifico();
            frm.MdiParent = this;
            frm.Show();
        }

        private void centroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CentroCusto frm = new CentroCusto();
            frm.MdiParent = this;
            frm.Show();
        }

        private void planoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PlanoContas here is the alias from Principal declared in the using directives.
            PlanoContas frm = new PlanoContas();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Access needs a fixed user name plus a password read from the application settings key
        /// SenhaParametroDinamico, not the permission table.
        /// </summary>
        private void parâmetroDinâmicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha autorizacaocaixa = new UsuarioSenha("Parâmetro Dinâmico");
            autorizacaocaixa.ShowDialog();
            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;
            // Empty user and password mean the dialog was left, so it returns without showing a
            // message.
            if (usuario == "" && senha == "")
                return;
            // Both values must match exactly; the user name comparison is case-sensitive.
            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaParametroDinamico"])
            {
                // This local pd hides the class-level pd used for parameter lookups elsewhere; it
                // holds only the editor form.
                ParametroDinamico pd = new ParametroDinamico();
                pd.MdiParent = this;
                pd.Show();
            }
            else
            {
                MessageBox.Show(
                                    "Usuário não encontrado ou sem permissão!",
                                    "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks for confirmation unless fechar is set, and releases the timer and device objects
        /// only when the user confirms.
        /// </summary>
        private void Menu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When fechar is true the form closes with no prompt and none of the cleanup below
            // runs.
            if (!fechar)
            {
                // The DialogResult is compared as upper-case text, so Yes becomes "YES".
                string sair = System.Windows.Forms.MessageBox.Show
                               ("Confirma saída do sistema?", "MilafenTech",
                               System.Windows.Forms.MessageBoxButtons.YesNo,
                               System.Windows.Forms.MessageBoxIcon.Warning,
                               System.Windows.Forms.MessageBoxDefaultButton.Button1).ToString().ToUpper();

                // Confirmed exit: the pending-ticket timer and the device objects are released
                // before the form closes.
                if (sair == "YES")
                {
                    // Parar e descartar o timer
                    _timerTicketsPendentes?.Stop();
                    _timerTicketsPendentes?.Dispose();

                    // Descartar objetos ACBr nativos
                    if (impressaocentralizador == "S")
                    {
                        ((IDisposable)posPrinter).Dispose();
                        // The POS printer is disposed and set to null only when
                        // impressaocentralizador is "S"; otherwise it is left untouched.
                        posPrinter = null;
                    }
                    // ApplicationException from the scale is swallowed so closing can continue;
                    // any other exception type is not caught here.
                    try
                    {
                        if (pdUtilizaBalancaPDV == "S") {
                            // The scale is deactivated before it is disposed, and this happens
                            // only when pdUtilizaBalancaPDV is "S".
                            bal.Desativar();
                            ((IDisposable)bal).Dispose();
                            bal = null;
                        }
                    }
                    catch (ApplicationException) { }

                }
                else
                {
                    // Answering No cancels the close and the menu stays open.
                    e.Cancel = true;
                }
            }
        }

        private void comissãoPorPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Companies that use service orders are pointed to the technician commission report,
            // and this report does not open.
            if (pd.buscaParametroDinamico("UTILIZA_ORDEM_SERVICO", parametros.CodEmpresa, "OS", "UTILIZA A APLICAÇÃO DE ORDEM DE SERVIÇO. S=SIM, N=NÃO, PADRÃO=N", "N") == "S")
            {
                MessageBox.Show("PARA CLIENTE DE OS, USAR O RELATÓRIO VENDER > RELATÓRIOS DE ORDEM DE SERVIÇO > COMISSÃO POR TÉCNICO");
                return;
            }
            RelComissaoPeriodo frm = new RelComissaoPeriodo();
            frm.MdiParent = this;
            frm.Show();
        }

        private void aBCDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ABCVendas frm = new ABCVendas();
            frm.Show();
        }

        private void aniversariantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelatorioAniversariantes frm = new RelatorioAniversariantes();
            frm.Show();
        }

        private void lucratividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelatorioLucratividadeOrdemServico frm = new RelatorioLucratividadeOrdemServico(parametros.CodEmpresa);
            frm.Show();
        }

        private void porClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelOrdemServicoCliente frm = new RelOrdemServicoCliente(parametros.CodEmpresa);
            frm.Show();
        }

        private void relGeralDeClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelClientes frm = new Principal.Relatorios.RelClientes();
            frm.Show();
        }

        private void produtosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same single-instance lookup by the name "Produto" as btnProduto_Click, so both
            // entries share one product window.
            if (Application.OpenForms.OfType<Produto>().Count() > 0)
            {
                Application.OpenForms["Produto"].BringToFront();
            }
            else
            {
                // Opens the product screen empty: nullable fields null, zero price, current
                // company and a false flag.
                Produto frm = new Produto(null, null, null, null, 0m, null, parametros.CodEmpresa, false);
                frm.MdiParent = this;
                frm.Show();
            }
        }

        private void famíliaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The family screen is opened with 0 as its argument.
            Principal.Aplicacoes.CadFamilia frm = new Principal.Aplicacoes.CadFamilia(0);
            frm.MdiParent = this;
            frm.Show();
        }

        private void precificaçãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Single instance looked up by the name "Precificacao"; a new one is made an MDI
            // child.
            if (Application.OpenForms.OfType<Principal.Aplicacoes.Precificacao>().Count() > 0)
            {
                Application.OpenForms["Precificacao"].BringToFront();
            }
            else
            {
                Principal.Aplicacoes.Precificacao frm = new Principal.Aplicacoes.Precificacao();
                frm.MdiParent = this;
                frm.Show();
            }
        }

        private void seçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadCategorias frm = new Principal.Aplicacoes.CadCategorias();
            frm.MdiParent = this;
            frm.Show();
        }

        private void emailsEnviadoParaOContadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.EmailEnviadoContador frm = new Principal.Relatorios.EmailEnviadoContador();
            frm.Show();
        }

        private void produtosSemNCMETributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelProdutosSemNCMTributacao frm = new Principal.Relatorios.RelProdutosSemNCMTributacao();
            frm.Show();
        }

        private void manifestaçãoDoDestinatárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var nivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA",
               0, "GERAL",
                "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            // Level "1" blocks this screen too, using the same global usage-level parameter.
            if (nivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }

                // Single instance, opened as a top-level window rather than inside the menu.
                if (Application.OpenForms.OfType<Principal.Aplicacoes.ManifestacaoDestinatario>().Count() > 0)
            {
                Application.OpenForms["ManifestacaoDestinatario"].BringToFront();
            }
            else
            {
                Principal.Aplicacoes.ManifestacaoDestinatario frm = new Principal.Aplicacoes.ManifestacaoDestinatario();
                frm.Show();
            }
        }
        private void btnCliente_Click(object sender, EventArgs e)
        {
            // Single instance by the name "frmCliente"; the tutorial flag is set only when a new
            // form is about to be created.
            if (Application.OpenForms.OfType<frmCliente>().Count() > 0)
            {
                Application.OpenForms["frmCliente"].BringToFront();
            }
            else
            {
                // While a tutorial runs, the pending internal tutorial key is set before the
                // client form is built, so it is already in place when the form opens.
                if (Principal.AssistenteIA.GerenciadorTutorial.TutorialEmExecucao)
                {
                    Principal.AssistenteIA.GerenciadorTutorial.TutorialInternoAguardando = "tutorial-cadastro-cliente";
                }
                frmCliente frm = new frmCliente(parametros.CodEmpresa, "");
                frm.MdiParent = this;
                frm.Show();
            }
        }

        private void btnProduto_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Produto>().Count() > 0)
            {
                Application.OpenForms["Produto"].BringToFront();
            }
            else
            {
                // Same pattern as the client button, using the product tutorial key.
                if (Principal.AssistenteIA.GerenciadorTutorial.TutorialEmExecucao)
                {
                    Principal.AssistenteIA.GerenciadorTutorial.TutorialInternoAguardando = "tutorial-cadastro-produto";
                }
                Produto frm = new Produto(null, null, null, null, 0m, null, parametros.CodEmpresa, false);
                frm.MdiParent = this;
                frm.Show();
            }
        }

        private void btnFornecedor_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Fornecedor>().Count() > 0)
            {
                Application.OpenForms["Fornecedor"].BringToFront();
            }
            else
            {
                // A new supplier form gets null for all twelve of its arguments.
                Fornecedor frm = new Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
                frm.MdiParent = this;
                frm.Show();
            }
        }

        private void btnBaixaReceber_Click(object sender, EventArgs e)
        {
            // The receivables settlement screen is opened by the shared helper abrebaixareceber.
            abrebaixareceber();
        }
    }
}
