/*
 * Holds the click handlers for the main menu form's buttons and menu items, each of which opens
 * one child window, dialog or report. Several handlers first read the usage level through the
 * shared pd lookup and stop at level "1". Windows that should exist only once are looked up in
 * Application.OpenForms and brought forward instead of being created again. MdiParent = this
 * places a window inside the menu, Show opens a separate window, and ShowDialog blocks the menu
 * until the dialog closes. The service-order and update handlers also run SQL through the shared
 * conn and comando objects, and the cash-register path passes the shared posPrinter to the forms
 * it opens.
 */
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.Core.PosPrinter;
using ACBrLib.PosPrinter;
using EmissaoNFCe;
using ZaldeNo.Classes;
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Principal;
using Principal.Aplic_Busca;
using Principal.Aplicacoes;
using Principal.Aplicacoes.AnaliseFinanceira;
using Principal.Aplicacoes.PridetecCopia;
using Principal.Aplicacoes.Relatorios;
using Principal.Classes;
using Principal.Classes.Helpers;
using Principal.Classes.Teste;
using Principal.Relatorios;
using Principal.Relatorios.Lucro;
using Principal.Relatorios.NFCe;
using OrdemServico = Principal.Aplicacoes.OrdemServico;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Applies the usage-level gate, then opens the payables settlement window as a single MDI
        /// child or brings the existing one forward.
        /// </summary>
        private void btnBaixaPagar_Click(object sender, EventArgs e)
        {
            // Company code 0 is passed here, so the level is read as a general setting, not per
            // company; "3" is the default handed to the lookup.
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            // Only the exact string "1" blocks; "2", "3" and any other value fall through and open
            // the window.
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }

            // The type count decides whether one is open, but the string indexer finds the form by
            // its Name, so this relies on that Name being "BaixaPagar".
            if (Application.OpenForms.OfType<Principal.BaixaPagar>().Count() > 0)
                Application.OpenForms["BaixaPagar"].BringToFront();
            else
            {
                Principal.BaixaPagar b = new Principal.BaixaPagar();
                // Setting MdiParent before Show keeps the window inside the menu's client area.
                b.MdiParent = this;
                b.Show();
            }
        }

        /// <summary>
        /// Runs the system validity check, then opens the NF-e emission window once or brings the
        /// open one forward.
        /// </summary>
        private void btnNotaFiscal_Click(object sender, EventArgs e)
        {
            BuscaDadosMilafen b = new BuscaDadosMilafen();
            if (!b.verificaValidade())
            {
                // Only a warning is shown; the handler then continues to the form below.
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
            }

            if (Application.OpenForms.OfType<Principal.EmissaoNFE>().Count() > 0)
                Application.OpenForms["EmissaoNFE"].BringToFront();
            else
            {
                // The empty string goes to the constructor, and no MdiParent is set, so this opens
                // as a top-level window.
                Principal.EmissaoNFE e1 = new Principal.EmissaoNFE("");
                e1.Show();
            }

        }

        /// <summary>
        /// All the work happens in buscaVendas.
        /// </summary>
        private void btnVendas_Click(object sender, EventArgs e)
        {
            buscaVendas();
        }

        /// <summary>
        /// Opens the goods-receipt window once as an MDI child; the false and "" arguments are
        /// passed as they stand.
        /// </summary>
        private void btnEntradaMercadoria_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Principal.EntradaMercadoria>().Count() > 0)
                Application.OpenForms["EntradaMercadoria"].BringToFront();
            else
            {
                Principal.EntradaMercadoria EM = new Principal.EntradaMercadoria(false, "");
                EM.MdiParent = this;
                EM.Show();
            }
        }

        /// <summary>
        /// Same level gate as the payables handler, then a single instance of the bank balance
        /// window inside the menu.
        /// </summary>
        private void btnBancos_Click(object sender, EventArgs e)
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }

            // As with BaixaPagar, the name lookup needs the form's Name to be "SaldoBancario".
            if (Application.OpenForms.OfType<Principal.Aplicacoes.SaldoBancario>().Count() > 0)
                Application.OpenForms["SaldoBancario"].BringToFront();
            else
            {
                Principal.Aplicacoes.SaldoBancario b = new Principal.Aplicacoes.SaldoBancario();
                b.MdiParent = this;
                b.Show();
            }
        }

        /// <summary>
        /// Lets the user pick another company; after a choice it closes child windows, releases the
        /// printer when needed and rebuilds the menu through abreMenu.
        /// </summary>
        private void mudarEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.MudarEmpresa m = new Principal.Aplicacoes.MudarEmpresa();
            // ShowDialog blocks, so escolheu is read only after the dialog has closed.
            m.ShowDialog();

            if (m.escolheu == true)
            {
                // Walks from the last index down because each Close removes an entry and shifts
                // the indices above it; counting upward would skip forms.
                for (int x = Application.OpenForms.Count - 1; x >= 0; x--)
                {
                    // Forms at indices 0 and 1 are kept. With five open forms (0 to 4) the loop
                    // closes 4, 3 and 2, apart from this menu.
                    if (x > 1)
                    {
                        if (Application.OpenForms[x] != this)
                            Application.OpenForms[x].Close();
                    }
                }
                // The printer object is disposed only when centralized printing is "S", and this
                // happens before abreMenu runs again.
                if (impressaocentralizador == "S")
                {
                    posPrinter.Dispose();
                }
                abreMenu();
            }
        }

        /// <summary>
        /// Opens the stock-by-quantity report as a separate window with no single-instance check.
        /// </summary>
        private void estoquePorQuantidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.EstoqueQuantidadeEspecifica ee = new Principal.Relatorios.EstoqueQuantidadeEspecifica();
            ee.Show();
        }

        /// <summary>
        /// Opens bank-slip registration inside the menu; each click creates a new instance.
        /// </summary>
        private void boletoBancárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadBoletoBancario cb = new Principal.Aplicacoes.CadBoletoBancario();
            cb.MdiParent = this;
            cb.Show();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.SugestaoCompras sc = new Principal.Relatorios.SugestaoCompras();
            sc.Show();
        }

        /// <summary>
        /// Level-gated export of supplier XML files.
        /// </summary>
        private void exportaXMLFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }

            // Opens the export with null as its first argument and today's short date as both the
            // start and end of the period, for the current company.
            Principal.Aplicacoes.ExportaXMLFornecedor ex = new Principal.Aplicacoes.ExportaXMLFornecedor(null, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortDateString(), parametros.CodEmpresa);
            ex.MdiParent = this;
            ex.Show();
        }

        /// <summary>
        /// Level-gated start of an inventory count as an MDI child.
        /// </summary>
        private void iniciaInventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }

            Principal.Aplicacoes.IniciaInventario ii = new Principal.Aplicacoes.IniciaInventario();
            ii.MdiParent = this;
            ii.Show();
        }

        /// <summary>
        /// Inventory entry and finalization below open without the level gate.
        /// </summary>
        private void lançamentoDeIventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.LancamentoInventario ii = new Principal.Aplicacoes.LancamentoInventario();
            ii.MdiParent = this;
            ii.Show();
        }

        private void finalizaInventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.FinalizaInventario ii = new Principal.Aplicacoes.FinalizaInventario();
            ii.MdiParent = this;
            ii.Show();
        }

        /// <summary>
        /// Opens the inventory divergence report as a separate window.
        /// </summary>
        private void relatórioDeDivergênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelDivergenciaInventario rp = new Principal.Relatorios.RelDivergenciaInventario();
            rp.Show();
        }

        /// <summary>
        /// The purchase suggestion and quotation windows open as MDI children, a new instance on
        /// each click.
        /// </summary>
        private void sugestãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ComprasSugestao cs1 = new Principal.Aplicacoes.ComprasSugestao();
            cs1.MdiParent = this;
            cs1.Show();
        }

        private void criarCotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadCotacao cc = new Principal.Aplicacoes.CadCotacao();
            cc.MdiParent = this;
            cc.Show();
        }

        /// <summary>
        /// The stock check report opens inside the menu, unlike most reports here.
        /// </summary>
        private void conferênciaDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelConferenciaEstoque ce = new Principal.Relatorios.RelConferenciaEstoque();
            ce.MdiParent = this;
            ce.Show();
        }

        /// <summary>
        /// Reads the installed version number from Parametros_tb, asks whether a newer package
        /// exists and, if the user agrees, hands over to Atualizador.exe.
        /// </summary>
        private void verificarAtualizaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stays 0 when Parametros_tb returns no rows, and 0 is then what gets passed on.
            int versao = 0;

            conn.conectar();
            string s = "SELECT Versao FROM Parametros_tb";
            SqlCommand cmd = new SqlCommand(s, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                // Only the first row is read; a value that is not numeric makes Convert.ToInt32
                // throw.
                versao = Convert.ToInt32(dr[0].ToString());
            }
            conn.desconectar();

            // An empty string from verificaVersaoDisponivel means no newer version; any other
            // value is passed on to the confirmation dialog.
            string pasta = verificaversao.verificaVersaoDisponivel(versao);

            if (pasta != "")
            {
                Principal.Aplicacoes.DesejaAtualizarVersao dav = new Principal.Aplicacoes.DesejaAtualizarVersao(pasta);
                dav.ShowDialog();

                // The dialog reports the user's choice through its atualizar field after
                // ShowDialog returns.
                if (dav.atualizar == true)
                {
                    // Application.Exit asks the message loops to close and returns, so the updater
                    // is still started on the next line; the relative name resolves against the
                    // working directory.
                    Application.Exit();
                    Process.Start("Atualizador.exe");
                }
                else
                {
                }
            }
            else
            {
                MessageBox.Show("Versão recente não encontrada!");
            }
        }

        /// <summary>
        /// Level-gated receivables collection, opened as a separate window.
        /// </summary>
        private void cobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }

            Principal.Aplicacoes.CobrancaReceber rr = new Principal.Aplicacoes.CobrancaReceber();
            rr.Show();
        }

        /// <summary>
        /// Opens the bank statement report as a separate window.
        /// </summary>
        private void extratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelExtratoBancario rp = new Principal.Relatorios.RelExtratoBancario();
            rp.Show();
        }

        /// <summary>
        /// Refreshes the purchase suggestion data first, then shows the missing-products list for
        /// the current company as a modal dialog.
        /// </summary>
        private void btnSugestaoCompra_Click(object sender, EventArgs e)
        {
            buscaSugestaoCompra();

            Principal.Aplicacoes.FaltaProduto fp = new Principal.Aplicacoes.FaltaProduto(parametros.CodEmpresa);
            fp.ShowDialog();
        }

        /// <summary>
        /// Same missing-products dialog, without the refresh step.
        /// </summary>
        private void produtosEmFaltaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.FaltaProduto fp = new Principal.Aplicacoes.FaltaProduto(parametros.CodEmpresa);
            fp.ShowDialog();
        }

        /// <summary>
        /// Modal report of products by expiry date for the current company.
        /// </summary>
        private void produtosPorValidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.ProdutosPorValidade pv = new Principal.Relatorios.ProdutosPorValidade(parametros.CodEmpresa);
            pv.ShowDialog();
        }

        /// <summary>
        /// Level-gated report of payables by cost center.
        /// </summary>
        private void pagarPorCentroDeCustosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivelutilizacao == "2")
            {
            }
            Principal.Relatorios.RelPagarCentroCustos pc = new Principal.Relatorios.RelPagarCentroCustos();
            pc.Show();
        }

        /// <summary>
        /// The report handlers below open modal dialogs, so the menu stays blocked until each
        /// closes.
        /// </summary>
        private void produtosPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelProdutosFornecedor rp = new Principal.Relatorios.RelProdutosFornecedor();
            rp.ShowDialog();
        }

        private void receberPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelReceberCliente rr = new Principal.Relatorios.RelReceberCliente();
            rr.ShowDialog();
        }

        private void vendasPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelVendaFornecedor rv = new Principal.Relatorios.RelVendaFornecedor();
            rv.ShowDialog();
        }

        private void listagemGeralDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelListagemProdutos rp = new Principal.Relatorios.RelListagemProdutos();
            rp.ShowDialog();
        }

        /// <summary>
        /// Check deposit opens inside the menu, a new instance on each click.
        /// </summary>
        private void depósitoDeChequeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.DepositoCheque dc = new Principal.Aplicacoes.DepositoCheque();
            dc.MdiParent = this;
            dc.Show();
        }

        private void pagarPorPlanoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelPagarPlanoContas rp = new Principal.Relatorios.RelPagarPlanoContas();
            rp.ShowDialog();
        }

        private void listagemDeProdutosPorSeçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelProdutosSecao rp = new Principal.Relatorios.RelProdutosSecao();
            rp.ShowDialog();
        }

        /// <summary>
        /// Bank slip return processing opens inside the menu.
        /// </summary>
        private void retornoDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.RetornoBoletoBancario rb = new Principal.Aplicacoes.RetornoBoletoBancario();
            rb.MdiParent = this;
            rb.Show();
        }

        /// <summary>
        /// The goods-receipt report is an MDI child, unlike the modal reports above.
        /// </summary>
        private void entradaDeMercadoriaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelEntradaMercadoria rm = new Principal.Relatorios.RelEntradaMercadoria();
            rm.MdiParent = this;
            rm.Show();
        }

        /// <summary>
        /// Opens the service-order window, but first makes sure this terminal has an open cash
        /// register, offering to open one or to close a register left open on an earlier day.
        /// </summary>
        private void btnOS_Click(object sender, EventArgs e)
        {
            BuscaDadosMilafen b = new BuscaDadosMilafen();
            if (!b.verificaValidade())
            {
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
            }

            // If an OrdemServico window is already open it is brought forward and none of the cash
            // checks run.
            if (Application.OpenForms.OfType<OrdemServico>().Count() > 0)
                Application.OpenForms["OrdemServico"].BringToFront();
            else
            {
                // Stored in the shared parametros before any of the forms below is created.
                parametros.qualtelaabriu = "OS";

                // The terminal id comes from the CAIXA section of Parametros.ini in the current
                // working directory; a missing key is sent to SQL as "".
                IniFile ini1 = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                string terminal = ini1.IniReadValue("CAIXA", "Terminal");

                // The cash-control setting is read per company with default "S". With "S" the open
                // register must also be from today; with any other value only an open register is
                // required.
                if (pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S") == "S")
                {
                    // Disconnecting and reconnecting resets the shared connection before the
                    // shared comando is reused.
                    conn.desconectar();
                    conn.conectar();
                    // COUNT always returns exactly one row, so the Read below always finds data;
                    // status 'A' marks open registers for this terminal and company.
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @terminal and Status = 'A' and CodEmp = @codemp";
                    // Parameters are cleared because comando is shared and may still hold
                    // parameters from an earlier query.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@terminal", terminal ?? "");
                    comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                    SqlDataReader gr = comando.ExecuteReader();
                    gr.Read();
                    int valida = int.Parse(gr["codigo"].ToString());
                    conn.desconectar();
                    // No open register: the opening dialog is shown, and the service order opens
                    // only if it reports success.
                    if (valida < 1)
                    {
                        AberturaCaixa ab = new AberturaCaixa(parametros.CodEmpresa, posPrinter, false);
                        ab.ShowDialog();
                        if (ab.abriucaixa == true)
                        {
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                    }
                    else
                    {
                        conn.conectar();
                        // Style 103 formats the date as dd/mm/yyyy; if several registers are open,
                        // only the first row returned is used.
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @terminal and Status = 'A' and CodEmp = @codemp";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@terminal", terminal ?? "");
                        comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                        SqlDataReader gr1 = comando.ExecuteReader();
                        gr1.Read();
                        string data = gr1["data"].ToString();
                        conn.desconectar();


                        //se a data for diferente de hoje, tem que fechar o caixa do outro dia
                        bool podeabrir = true;
                        // Both sides become ddMMyyyy digits turned into integers, so equal values
                        // mean the same calendar day; only equality is tested, so the integer
                        // order plays no part.
                        int hoje = Convert.ToInt32(DateTime.Now.ToString("ddMMyyyy"));
                        // Removing the slashes from the dd/mm/yyyy text gives the same ddMMyyyy
                        // digits as the line above.
                        int diaCaixa = Convert.ToInt32(data.Replace("/", ""));

                        if (diaCaixa == hoje)
                            podeabrir = true;
                        else
                            podeabrir = false;

                        // A register left open on another day: the service order is not opened,
                        // and instead credentials are requested so the old register can be
                        // handled.
                        if (podeabrir == false)
                        {
                            // The shared credential fields are cleared first, so values left from
                            // an earlier prompt are never read as this one's answer.
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";
                            UsuarioSenha us = new UsuarioSenha("FECHAR CAIXA");
                            us.ShowDialog();

                            string usuario = parametros.permissaousuario;
                            string senha = parametros.permissaosenha;

                            // Both fields empty means the prompt was closed without input, and the
                            // handler stops.
                            if (usuario == "" && senha == "")
                                return;

                            Principal.Classes.buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
                            // Checks the open/close register permission for the typed credentials;
                            // only "S" grants access.
                            string usuatemacesso = bpu.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");
                            if (usuatemacesso == "S")
                            {
                                // Opens the register window with the logged-in user from
                                // parametros, not the credentials just typed; the service order is
                                // not opened on this path.
                                Caixa fc = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                fc.Show();
                            }
                            else
                            {
                                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                    }
                    // Runs after both the open and the no-register paths of the controlled branch.
                    conn.desconectar();
                }
                else
                {
                    // Cash control is off: any open register for this terminal is enough, with no
                    // date check.
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @terminal and Status = 'A' and CodEmp = @codemp";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@terminal", terminal ?? "");
                    comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                    SqlDataReader gr = comando.ExecuteReader();
                    gr.Read();
                    int valida = int.Parse(gr["codigo"].ToString());
                    conn.desconectar();
                    // One or more open registers lets the service order open at once.
                    if (valida >= 1)
                    {
                        OrdemServico v = new OrdemServico(posPrinter, "");
                        v.Show();
                    }
                    else
                    {
                        // Otherwise the user must open a register first, and the service order
                        // follows only on success.
                        AberturaCaixa ab = new AberturaCaixa(parametros.CodEmpresa, posPrinter, false);
                        ab.ShowDialog();
                        if (ab.abriucaixa == true)
                        {
                            OrdemServico v = new OrdemServico(posPrinter, "");
                            v.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the service-order alert data, then shows the alert list for the current
        /// company as a modal dialog.
        /// </summary>
        private void btnAlertaOS_Click(object sender, EventArgs e)
        {
            buscaAlertaOS();

            Principal.Aplicacoes.RelAlertaOS rao = new Principal.Aplicacoes.RelAlertaOS(Principal.parametros.CodEmpresa);
            rao.ShowDialog();
        }

        /// <summary>
        /// Same alert dialog, without the refresh.
        /// </summary>
        private void alertaDeOSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.RelAlertaOS rao = new Principal.Aplicacoes.RelAlertaOS(Principal.parametros.CodEmpresa);
            rao.ShowDialog();
        }


        /// <summary>
        /// Hides the notifications panel; nothing is reloaded.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            panelNotificacoes.Visible = false;
        }

        /// <summary>
        /// The validity, no-turnover and overdue receivables handlers below each open one modal
        /// list.
        /// </summary>
        private void btnAlertaValidade_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ProdutoProximoVencimento pv = new Principal.Aplicacoes.ProdutoProximoVencimento(Principal.parametros.CodEmpresa);
            pv.ShowDialog();
        }

        private void btnProdutoSemGiro_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ProdutosSemGiro ps = new Principal.Aplicacoes.ProdutosSemGiro(Principal.parametros.CodEmpresa);
            ps.ShowDialog();

        }

        private void btnReceberAtraso_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ReceberVencendo pv = new Principal.Aplicacoes.ReceberVencendo();
            pv.ShowDialog();
        }

        /// <summary>
        /// Bank slip creation opens as a separate window.
        /// </summary>
        private void emissãoDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CriarBoletos cb = new Principal.Aplicacoes.CriarBoletos();
            cb.Show();
        }

        private void btnAniversariantes_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ClientesAniversariantes cp = new Principal.Aplicacoes.ClientesAniversariantes();
            cp.ShowDialog();
        }

        /// <summary>
        /// Modal search of cancelled sales for the current company.
        /// </summary>
        private void vendasCanceladasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplic_Busca.BuscaCancelamentoVendas pv = new Principal.Aplic_Busca.BuscaCancelamentoVendas(Principal.parametros.CodEmpresa);
            pv.ShowDialog();
        }

        /// <summary>
        /// Stock movement entry and the reports that follow open as MDI children, a new instance on
        /// each click.
        /// </summary>
        private void movimentaçãoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadMovimentacaoEstoque ic = new Principal.Aplicacoes.CadMovimentacaoEstoque();
            ic.MdiParent = this;
            ic.Show();
        }

        private void giroDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelGiroProdutos ic = new Principal.Relatorios.RelGiroProdutos();
            ic.MdiParent = this;
            ic.Show();
        }

        private void osPorTécnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelOSTecnico rc = new Principal.Relatorios.RelOSTecnico();
            rc.MdiParent = this;
            rc.Show();
        }

        private void lucratividadeProdutoServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelLucratividadeProdutoServico rc = new Principal.Relatorios.RelLucratividadeProdutoServico();
            rc.MdiParent = this;
            rc.Show();
        }

        private void rankingPorMecânicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelRankingMecanico rm = new Principal.Relatorios.RelRankingMecanico();
            rm.MdiParent = this;
            rm.Show();
        }

        private void baixasRealizadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelbaixasRealizadas rb = new Principal.Relatorios.RelbaixasRealizadas();
            rb.MdiParent = this;
            rb.Show();
        }

        private void comprasPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelComprasFornecedor rc = new Principal.Relatorios.RelComprasFornecedor();
            rc.MdiParent = this;
            rc.Show();
        }

        private void resumoDeFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.ResumoFatura rf = new Principal.Relatorios.ResumoFatura();
            rf.MdiParent = this;
            rf.Show();
        }

        /// <summary>
        /// Asks for credentials and opens the blind cash check only if the open/close register
        /// permission is not denied.
        /// </summary>
        private void conferênciaCaixaCegoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared fields are cleared before the prompt for the same reason as in the
            // service-order path.
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            UsuarioSenha us = new UsuarioSenha("Caixa");
            us.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            Principal.Classes.buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
            string usuatemacesso = bpu.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");
            // Only an explicit "N" blocks here, while the service-order path above requires "S" to
            // grant access.
            if (usuatemacesso == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The shared printer is passed so the check can print.
            Principal.Aplicacoes.ConferenciaCaixaCego cc = new Principal.Aplicacoes.ConferenciaCaixaCego(posPrinter);
            cc.MdiParent = this;
            cc.Show();
        }

        /// <summary>
        /// The quotation panel opens as a separate window.
        /// </summary>
        private void painelDeCotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CotacaoPainel cp = new Principal.Aplicacoes.CotacaoPainel();
            cp.Show();
        }

        /// <summary>
        /// The purchase order and the movement and commission reports below open inside the menu.
        /// </summary>
        private void pedidoDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.PedidoCompraFornecedor pc = new Principal.Aplicacoes.PedidoCompraFornecedor();
            pc.MdiParent = this;
            pc.Show();
        }

        private void movimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelMovimentacaoEstoque rm = new Principal.Relatorios.RelMovimentacaoEstoque();
            rm.MdiParent = this;
            rm.Show();
        }

        private void comissãoPorTécnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelComissaoTecnico rc = new Principal.Relatorios.RelComissaoTecnico();
            rc.MdiParent = this;
            rc.Show();
        }

        /// <summary>
        /// SPED Fiscal generation opens inside the menu.
        /// </summary>
        private void spedFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.SpedFiscal sf = new Principal.Aplicacoes.SpedFiscal();
            sf.MdiParent = this;
            sf.Show();
        }

        /// <summary>
        /// Starts the remote support program from a fixed absolute path, and warns instead when
        /// that file is absent.
        /// </summary>
        private void acessoRemotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string rustDeskPath = @"C:\MilafenTech\Remoto - MilafenTech - 40.50.exe";

            // Checking for the file first gives a readable warning instead of a failure from
            // Process.Start.
            if (!System.IO.File.Exists(rustDeskPath))
            {
                MessageBox.Show(
                    "O módulo de suporte remoto não foi encontrado.\nEntre em contato com o suporte MilafenTech.",
                    "Suporte Remoto",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // UseShellExecute makes the shell launch the program as its own process; the handler
            // does not wait for it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = rustDeskPath,
                UseShellExecute = true
            });
        }

        /// <summary>
        /// The heat map and ABC curve windows open as separate windows, a new instance on each
        /// click.
        /// </summary>
        private void mapaDeCalorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.MapaCalor mapaCalor = new Principal.Aplicacoes.MapaCalor();
            mapaCalor.Show();
        }

        private void curvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.CurvaABCProdutos curvaABC = new Principal.Relatorios.CurvaABCProdutos();
            curvaABC.Show();
        }
    }
}
