/*
 * Menu and button handlers for the main MDI window. Most of them open a child form, either inside
 * this window (MdiParent = this) or as a separate window, and many first look for an already-open
 * instance and bring it to the front. Access is gated through pd.buscaParametroDinamico: a global
 * usage level blocks some entries at level 1, and per-company S/N flags switch whole features on
 * or off. The sales and integration entries share one cash-register check: they read the terminal
 * from Parametros.ini, query CaixaC through the shared conn/comando objects, and then open the
 * register, force the closing of a register left open on another day, or open the sales screen.
 * Closing the window and switching company both dispose the shared posPrinter when
 * impressaocentralizador is "S".
 */
using CentroDistribuicao;
using Dashboard;
using CriaXMLGerenciamento;
using MercadoPago;
using Principal.Api.MilafenDelivery.Pedidos;
using Principal.Configuracoes.ParametrosIntegracao.iFood;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Principal.Api.MercadoPago;
using System.Net.Http;
using Newtonsoft.Json;
using MarketPlace;
using System.Text.Json;
using Principal.Classes;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// The prompt runs only while fechar is false; when fechar is true the form closes without
        /// asking, and this handler releases neither the timer nor the printer.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fechar == false)
            {
                // The DialogResult is turned into text ("Yes"/"No") and upper-cased, so only the
                // Yes button matches "YES"; any other answer goes to the else branch.
                if (MessageBox.Show("Confirma saída do sistema?", "MilafenTech", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    // Parar e liberar o timer apenas após a confirmação
                    _timerTicketsPendentes?.Stop();
                    // The null-conditional calls make this step a no-op when the pending-tickets
                    // timer was never created.
                    _timerTicketsPendentes?.Dispose();

                    // Desativar local de Impressão
                    if (impressaocentralizador == "S")
                    {
                        // The printer is released only in centralized-printing mode ("S"); the
                        // field is then set to null so nothing later in the shutdown reuses the
                        // disposed object.
                        posPrinter.Dispose();
                        posPrinter = null;
                    }
                }
                else
                {
                    // Cancelling the event keeps the application open when the user answers No.
                    e.Cancel = true;
                }
            }
        }

        #region ABA VENDER
        /// <summary>
        /// Opens the sales screen, passing through the cash-register rules first; when a
        /// GeradorVendas is already open it is brought forward and none of the checks run.
        /// </summary>
        private void gerarVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // OfType finds the open instance by type, but the indexer on the next line looks it up
            // by the form's Name, so the two only agree while that form's Name is "GeradorVendas".
            if (Application.OpenForms.OfType<GeradorVendas>().Count() > 0)
                Application.OpenForms["GeradorVendas"].BringToFront();
            else
            {

                // Records in the shared parametros which menu started this flow before any
                // register or sales form is created.
                parametros.qualtelaabriu = "GERARVENDAS";

                // The terminal id comes from the CAIXA section of Parametros.ini in the current
                // working directory; a missing value reaches the query as an empty string through
                // the ?? "" below.
                IniFile ini1 = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
                string Terminal = ini1.IniReadValue("CAIXA", "Terminal");

                // Only the value "N" runs the register checks; any other value of
                // fechamento_venda_separado opens the sales screen directly in the final else.
                if (fechamento_venda_separado == "N")
                {
                    // With CONTROLA_ABERTURA_CAIXA at "S" (its default) the check covers both
                    // whether a register is open and whether it was opened today; otherwise the
                    // else branch only checks that one is open.
                    if (pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S") == "S")
                    {
                        conn.conectar();
                        // comando is a shared object, so old parameters are cleared first; the two
                        // parameters added here stay attached and are reused by the second query
                        // below.
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        // A COUNT query always returns exactly one row, so a single Read is enough
                        // and the value is 0 when this terminal has no open register for the
                        // company.
                        SqlDataReader caixaaberto = comando.ExecuteReader();
                        caixaaberto.Read();

                        int caixasAbertos = int.Parse(caixaaberto["codigo"].ToString());
                        conn.desconectar();

                        // One or more open registers leads to the date check; zero leads to the
                        // opening dialog in the else branch.
                        if (caixasAbertos >= 1)
                        {
                            conn.conectar();
                            // Style 103 formats the opening date as dd/mm/yyyy; when several open
                            // rows exist, only the first row read is used.
                            comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                            SqlDataReader data = comando.ExecuteReader();
                            data.Read();
                            String Data2 = data["data"].ToString();

                            conn.desconectar();

                            // Starts by assuming the register must be closed; only a same-day
                            // match below clears the flag.
                            bool fecharCaixa = true;
                            DateTime hoje = DateTime.Now;

                            // Both sides become ddMMyyyy digit strings turned into integers, so a
                            // leading zero in the day is dropped equally on both, and the values
                            // are equal only when day, month and year all match.
                            int datahoje = Convert.ToInt32(hoje.ToString("ddMMyyyy"));
                            // Removing the two slashes from the dd/mm/yyyy text gives the same
                            // digit layout as today's ddMMyyyy string above.
                            int dataabertura = Convert.ToInt32(Data2.Replace("/", ""));

                            if (dataabertura == datahoje)
                                fecharCaixa = false;

                            // A register still open from an earlier day blocks sales: the user
                            // must authenticate and close it before the sales screen can be
                            // reached.
                            if (fecharCaixa == true)
                            {
                                // Both fields are emptied before the credentials dialog so that
                                // cancelling it leaves them empty and is recognised below.
                                parametros.permissaousuario = "";
                                parametros.permissaosenha = "";

                                UsuarioSenha user_senha = new UsuarioSenha("Fechar o Caixa");
                                // UsuarioSenha is shown modally and hands the typed user and
                                // password back through parametros.permissaousuario and
                                // parametros.permissaosenha.
                                user_senha.ShowDialog();

                                String usuario = parametros.permissaousuario;
                                String senha = parametros.permissaosenha;

                                // Empty user and password mean the dialog was dismissed, and
                                // nothing further opens.
                                if (usuario == "" && senha == "")
                                { }
                                else
                                {
                                    Principal.Classes.buscaPermissaoUsuario buscausuario = new Classes.buscaPermissaoUsuario();
                                    // The permission lookup returns "S" only for a user holding
                                    // ABRIR_CAIXA; in that case the register form is opened for
                                    // closing, and the sales screen is not opened in this path.
                                    if (buscausuario.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                                    {
                                        Caixa frmcaixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                        // The register form is non-modal, so this handler returns
                                        // right away; sales must be started again from the menu
                                        // after the closing is done.
                                        frmcaixa.Show();
                                    }
                                    else
                                        MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }

                            }
                            else
                            {
                                // Register opened today: the sales screen opens directly with the
                                // shared printer.
                                GeradorVendas geradorVendas = new GeradorVendas(posPrinter);
                                geradorVendas.Show();
                            }
                        }
                        else
                        {
                            // No open register: the opening dialog is modal, and its abriucaixa
                            // flag tells afterwards whether a register was really opened.
                            AberturaCaixa abertura = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                            abertura.ShowDialog();

                            // Cancelling or failing the opening leaves abriucaixa false, and no
                            // sales screen is shown.
                            if (abertura.abriucaixa == true)
                            {
                                GeradorVendas geradorVendas = new GeradorVendas(posPrinter);
                                geradorVendas.Show();
                            }
                        }
                    }
                    else
                    {
                        //verifica se tem algum caixa aberto
                        conn.conectar();
                        // Without date control only existence matters, so a register left open
                        // from a previous day still leads straight to the sales screen.
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        SqlDataReader caixaaberto = comando.ExecuteReader();
                        caixaaberto.Read();

                        int caixasAbertos = int.Parse(caixaaberto["codigo"].ToString());
                        conn.desconectar();

                        if (caixasAbertos >= 1)
                        {
                            GeradorVendas geradorVendas = new GeradorVendas(posPrinter);
                            geradorVendas.Show();
                        }
                        else
                        {

                            // Same opening flow as above: sales are shown only after a successful
                            // modal opening.
                            AberturaCaixa abertura = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                            abertura.ShowDialog();

                            if (abertura.abriucaixa == true)
                            {
                                GeradorVendas geradorVendas = new GeradorVendas(posPrinter);
                                geradorVendas.Show();
                            }
                        }

                    }
                }
                else
                {
                    // With separate sale closing no register check is made at all.
                    GeradorVendas geradorVendas = new GeradorVendas(posPrinter);
                    geradorVendas.Show();
                }

            }
        }
        #endregion

        #region Menu Comissões
        /// <summary>
        /// Customers using the service-order module are pointed to a different report;
        /// UTILIZA_ORDEM_SERVICO defaults to "N", which opens the period commission report.
        /// </summary>
        private void comissãoPorPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (pd.buscaParametroDinamico("UTILIZA_ORDEM_SERVICO", parametros.CodEmpresa, "OS", "UTILIZA A APLICAÇÃO DE ORDEM DE SERVIÇO. S=SIM, N=NÃO, PADRÃO=N", "N") == "S")
            {
                MessageBox.Show("PARA CLIENTE DE OS, USAR O RELATÓRIO VENDER > RELATÓRIOS DE ORDEM DE SERVIÇO > COMISSÃO POR TÉCNICO");
            }
            else
            {
                Principal.RelComissaoPeriodo rel = new RelComissaoPeriodo();
                // Making the report an MDI child keeps it inside the main window, unlike the forms
                // in the next region that open as separate windows.
                rel.MdiParent = this;
                rel.Show();
            }

        }

        #endregion

        #region Menu Análise de Vendas
        /// <summary>
        /// Opens a new ABC analysis window on each click, with no check for an already-open
        /// instance.
        /// </summary>
        private void aBCDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ABCVendas abc = new ABCVendas();
            abc.Show();
        }

        private void aniversariantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.RelatorioAniversariantes rel = new RelatorioAniversariantes();
            rel.Show();
        }

        #endregion

        #region Ordem de Serviço
        /// <summary>
        /// Both service-order reports receive the current company code and open as independent
        /// windows.
        /// </summary>
        private void lucratividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.RelatorioLucratividadeOrdemServico ordem = new RelatorioLucratividadeOrdemServico(parametros.CodEmpresa);
            ordem.Show();
        }

        private void porClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.RelOrdemServicoCliente ordem = new RelOrdemServicoCliente(parametros.CodEmpresa);
            ordem.Show();
        }
        #endregion

        /// <summary>
        /// The main form is hidden rather than closed, so FormClosing and its exit prompt do not
        /// run, and the login form is given the current user and password.
        /// </summary>
        private void btnMudarEmpresa_Click(object sender, EventArgs e)
        {
            Principal.Usuario usuario = new Usuario(parametros.usuario, parametros.senhausuario);
            this.Hide();
            usuario.Show();
        }

        /// <summary>
        /// Opens the general client report as a separate window; repeated clicks open more
        /// instances.
        /// </summary>
        private void relGeralDeClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelClientes cliente = new Relatorios.RelClientes();
            cliente.Show();

        }

        #region ABA APLICAÇÕES
        /// <summary>
        /// NIVEL_UTILIZACAO_SISTEMA is read with company 0 and defaults to "3"; level "1" stops
        /// here, while the level "2" branch is empty, so levels 2 and 3 behave the same.
        /// </summary>
        private void incentivoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            // After the level check the per-company UTILIZA_INCENTIVO flag must also be "S"
            // (default "N") before the incentive form opens.
            if (pd.buscaParametroDinamico("UTILIZA_INCENTIVO", parametros.CodEmpresa, "PDV", "UTILIZA VENDA POR INCENTIVO PARA DESCONTO AO CLIENTE, PADRÃO:N", "N") == "S")
            {
                Principal.Aplicacoes.CadIncentivo incentivo = new Aplicacoes.CadIncentivo();
                incentivo.MdiParent = this;
                incentivo.Show();
            }
            else
                MessageBox.Show("Sistema não configurado para utilizar incentivo, verifique com o suporte!");
        }

        /// <summary>
        /// Same single-instance logic as the product button in the registration region; both look
        /// up the open form by the name "Produto".
        /// </summary>
        private void produtosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Produto>().Count() > 0)
            {
                Application.OpenForms["Produto"].BringToFront();
            }
            else
            {
                Principal.Produto aplicacao = new Produto(null, null, null, null, 0, null, parametros.CodEmpresa, false);
                aplicacao.MdiParent = this;
                aplicacao.Show();

            }
        }

        private void famíliaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The family form is created on every click without a single-instance check.
            Principal.Aplicacoes.CadFamilia aplicacao = new Principal.Aplicacoes.CadFamilia(0);
            aplicacao.MdiParent = this;
            aplicacao.Show();
        }

        /// <summary>
        /// Promotion and pricing keep one instance each: the type check detects an open form and
        /// the name lookup brings it forward.
        /// </summary>
        private void promoçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Aplicacoes.CadPromocao>().Count() > 0)
            {
                Application.OpenForms["CadPromocao"].BringToFront();
            }
            else
            {
                Principal.Aplicacoes.CadPromocao promocao = new Aplicacoes.CadPromocao();
                promocao.MdiParent = this;
                promocao.Show();
            }
        }

        private void precificaçãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Aplicacoes.Precificacao>().Count() > 0)
            {
                Application.OpenForms["Precificacao"].BringToFront();
            }
            else
            {
                Principal.Aplicacoes.Precificacao formulario = new Aplicacoes.Precificacao();
                formulario.MdiParent = this;
                formulario.Show();
            }
        }

        /// <summary>
        /// Bonus registration needs a usage level above 1 and UTILIZA_BONIFICACAO set to "S" for
        /// the current company.
        /// </summary>
        private void bonificaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            if (pd.buscaParametroDinamico("UTILIZA_BONIFICACAO", parametros.CodEmpresa, "PDV", "UTILIZA BONIFICAÇÃO DE PRODUTO NA VENDA, PADRÃO:N", "N") == "S")
            {
                Principal.Aplicacoes.CadBonificacao bonificacao = new Aplicacoes.CadBonificacao();
                bonificacao.MdiParent = this;
                bonificacao.Show();
            }
            else
                MessageBox.Show("Sistema não configurado para utilizar bonificação, verifique com o suporte!");


        }

        /// <summary>
        /// The category form opens as an MDI child each time it is clicked, with no reuse of an
        /// open instance.
        /// </summary>
        private void seçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadCategorias aplicacao = new Principal.Aplicacoes.CadCategorias();
            aplicacao.MdiParent = this;
            aplicacao.Show();
        }

        /// <summary>
        /// The product lookup receives the company code as text, the company name and two empty
        /// strings, and opens outside the MDI area.
        /// </summary>
        private void consultaProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ConsultaProduto consultaProduto = new Aplicacoes.ConsultaProduto(parametros.CodEmpresa.ToString(), parametros.empresa, "", "");
            consultaProduto.Show();
        }

        /// <summary>
        /// The sales-critique report takes the company code as a string and opens as a separate
        /// window.
        /// </summary>
        private void críticaDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelCriticaVenda consultaProduto = new Relatorios.RelCriticaVenda(parametros.CodEmpresa.ToString());
            consultaProduto.Show();
        }

        /// <summary>
        /// Sales-critique registration is gated only by the usage level; no feature flag is
        /// checked.
        /// </summary>
        private void críticaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            Principal.Aplicacoes.CadCriticaVenda aplicacao = new Principal.Aplicacoes.CadCriticaVenda(parametros.CodEmpresa.ToString());
            aplicacao.MdiParent = this;
            aplicacao.Show();
        }

        private void emailsEnviadoParaOContadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.EmailEnviadoContador email = new Principal.Relatorios.EmailEnviadoContador();
            email.Show();
        }

        private void produtosSemNCMETributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelProdutosSemNCMTributacao produtos = new Principal.Relatorios.RelProdutosSemNCMTributacao();
            produtos.Show();
        }

        /// <summary>
        /// The recipient-manifestation form is limited to one instance but opens as a separate
        /// window, not as an MDI child.
        /// </summary>
        private void manifestaçãoDoDestinatárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            if (Application.OpenForms.OfType<Principal.Aplicacoes.ManifestacaoDestinatario>().Count() > 0)
            {
                Application.OpenForms["ManifestacaoDestinatario"].BringToFront();
            }
            else
            {
                Principal.Aplicacoes.ManifestacaoDestinatario manifestacao = new Principal.Aplicacoes.ManifestacaoDestinatario();
                manifestacao.Show();
            }
        }

        #endregion

        #region ABA CADASTRO

        /// <summary>
        /// Only one client form is kept open; a new one is created for the current company with an
        /// empty second argument.
        /// </summary>
        private void btnCliente_Click(object sender, EventArgs e)
        {

            if (Application.OpenForms.OfType<frmCliente>().Count() > 0)
                Application.OpenForms["frmCliente"].BringToFront();
            else
            {
                Principal.frmCliente cliente = new frmCliente(parametros.CodEmpresa, "");
                cliente.MdiParent = this;
                cliente.Show();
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
                Principal.Produto aplicacao = new Produto(null, null, null, null, 0, null, parametros.CodEmpresa, false);
                aplicacao.MdiParent = this;
                aplicacao.Show();

            }
        }

        /// <summary>
        /// The supplier form is built with all twelve constructor arguments null and kept to a
        /// single instance.
        /// </summary>
        private void btnFornecedor_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Fornecedor>().Count() > 0)
            {
                Application.OpenForms["Fornecedor"].BringToFront();
            }
            else
            {
                Principal.Fornecedor fornecedor = new Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
                fornecedor.MdiParent = this;
                fornecedor.Show();
            }
        }
        #endregion

        #region ABA MOVIMENTAÇÃO
        private void btnPDV_Click(object sender, EventArgs e)
        {
            abrepdv();
        }

        private void btnBaixaReceber_Click(object sender, EventArgs e)
        {
            abrebaixareceber();
        }

        /// <summary>
        /// Payables settlement requires a usage level above 1 and is reused if it is already open.
        /// </summary>
        private void btnBaixaPagar_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            if (Application.OpenForms.OfType<BaixaPagar>().Count() > 0)
            {
                Application.OpenForms["BaixaPagar"].BringToFront();
            }
            else
            {
                Principal.BaixaPagar baixapagar = new BaixaPagar();
                baixapagar.MdiParent = this;
                baixapagar.Show();
            }
        }

        /// <summary>
        /// An expired validity only shows a warning; execution continues and the invoice form still
        /// opens.
        /// </summary>
        private void btnNotaFiscal_Click(object sender, EventArgs e)
        {
            Principal.Classes.BuscaDadosMilafen dados = new Classes.BuscaDadosMilafen();
            if (!dados.verificaValidade())
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");

            // A single NF-e issuing window is kept, opened outside the MDI area with an empty
            // string argument.
            if (Application.OpenForms.OfType<EmissaoNFE>().Count() > 0)
                Application.OpenForms["EmissaoNFE"].BringToFront();
            else
            {
                Principal.EmissaoNFE emissaoNFE = new EmissaoNFE("");
                emissaoNFE.Show();
            }
        }

        private void btnVendas_Click(object sender, EventArgs e)
        {
            buscaVendas();
        }

        /// <summary>
        /// Goods entry opens as an MDI child with false and an empty string, and is reused if
        /// already open.
        /// </summary>
        private void btnEntradaMercadoria_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<EntradaMercadoria>().Count() > 0)
            {
                Application.OpenForms["EntradaMercadoria"].BringToFront();
            }
            else
            {
                Principal.EntradaMercadoria entrada = new EntradaMercadoria(false, "");
                entrada.MdiParent = this;
                entrada.Show();
            }
        }

        /// <summary>
        /// Bank balance follows the same pattern: blocked at level 1, otherwise one MDI instance.
        /// </summary>
        private void btnBancos_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            if (Application.OpenForms.OfType<Principal.Aplicacoes.SaldoBancario>().Count() > 0)
                Application.OpenForms["SaldoBancario"].BringToFront();
            else
            {
                Principal.Aplicacoes.SaldoBancario saldoBancario = new Aplicacoes.SaldoBancario();
                saldoBancario.MdiParent = this;
                saldoBancario.Show();
            }
        }

        #endregion

        /// <summary>
        /// Company switch: after a confirmed choice in the modal dialog, other windows are closed,
        /// the printer is released and the menu is rebuilt for the new company.
        /// </summary>
        private void mudarEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.MudarEmpresa mudarEmpresa = new Principal.Aplicacoes.MudarEmpresa();
            mudarEmpresa.ShowDialog();

            // escolheu stays false when the dialog is closed without a choice, and then nothing is
            // changed.
            if (mudarEmpresa.escolheu == true)
            {
                // The loop runs from the last index down because closing a form removes it from
                // OpenForms; counting down keeps the remaining lower indices valid.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    // Only indices above 1 are closed: with five open forms, indices 4, 3 and 2
                    // close while 0 and 1 stay, and this form is never closed.
                    if (i > 1)
                    {
                        if (Application.OpenForms[i] != this)
                            Application.OpenForms[i].Close();
                    }
                }

                // In centralized-printing mode the printer is disposed before abreMenu runs again
                // for the newly chosen company.
                if (impressaocentralizador == "S")
                {
                    posPrinter.Dispose();
                }

                abreMenu();
            }
        }

        /// <summary>
        /// Opens the specific-quantity stock report as a separate window.
        /// </summary>
        private void estoquePorQuantidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.EstoqueQuantidadeEspecifica estoque = new Relatorios.EstoqueQuantidadeEspecifica();
            estoque.Show();
        }

        /// <summary>
        /// Bank slip registration opens as an MDI child on every click.
        /// </summary>
        private void boletoBancárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadBoletoBancario boleto = new Principal.Aplicacoes.CadBoletoBancario();
            boleto.MdiParent = this;
            boleto.Show();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.SugestaoCompras sugestao = new Relatorios.SugestaoCompras();
            sugestao.Show();
        }

        /// <summary>
        /// Report sending is available only when PERMITE_ENVIO_RELATORIOS is "S" for the company
        /// (default "N").
        /// </summary>
        private void envioDeRelatórioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pd.buscaParametroDinamico("PERMITE_ENVIO_RELATORIOS", parametros.CodEmpresa, "GERAL", "PERMITE ENVIAR RELATORIOS POR EMAIL OU WHATSAPP (APLICAÇÃO ENVIO RELATORIO) EM CADASTROS. S=SIM N=NÃO PADRÃO=N", "N") == "S")
            {
                Principal.Aplicacoes.CadEnvioRelatorio c = new Principal.Aplicacoes.CadEnvioRelatorio();
                c.MdiParent = this;
                c.Show();
            }
            else
            {
                MessageBox.Show("Sistema não configurado para envio de relatórios");
            }
        }

        /// <summary>
        /// The Mercado Pago reconciliation is modal and blocks the main window until it is closed.
        /// </summary>
        private void conciliaçãoMercadoPagoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Integracao_MercadoPago.FrmConcilicaoMercadoPago concilica = new Integracao_MercadoPago.FrmConcilicaoMercadoPago();
            concilica.ShowDialog();
        }

        /// <summary>
        /// XML export needs a usage level above 1; both date arguments receive today's date in the
        /// current culture's short date format.
        /// </summary>
        private void exportaXMLFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            Principal.Aplicacoes.ExportaXMLFornecedor exportaXML = new Aplicacoes.ExportaXMLFornecedor(null, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortDateString(), parametros.CodEmpresa);
            exportaXML.MdiParent = this;
            exportaXML.Show();
        }

        /// <summary>
        /// Only starting an inventory is gated by the usage level; entry, finishing and the
        /// divergence report below open without that check.
        /// </summary>
        private void iniciaInventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nivel_utilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel_utilizacao == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            else if (nivel_utilizacao == "2")
            { }

            Principal.Aplicacoes.IniciaInventario inventario = new Aplicacoes.IniciaInventario();
            inventario.MdiParent = this;
            inventario.Show();
        }

        private void lançamentoDeIventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.LancamentoInventario lancamento = new Aplicacoes.LancamentoInventario();
            lancamento.MdiParent = this;
            lancamento.Show();
        }

        private void finalizaInventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.FinalizaInventario finaliza = new Aplicacoes.FinalizaInventario();
            finaliza.MdiParent = this;
            finaliza.Show();
        }

        private void relatórioDeDivergênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelDivergenciaInventario divergencia = new Relatorios.RelDivergenciaInventario();
            divergencia.Show();
        }

        /// <summary>
        /// Print-point registration is opened as an MDI child each time.
        /// </summary>
        private void pontoDeImpressãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadPontoImpressao ponto = new Aplicacoes.CadPontoImpressao();
            ponto.MdiParent = this;
            ponto.Show();
        }

        private void vasilhameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadVasilhame vasilhame = new Aplicacoes.CadVasilhame();
            vasilhame.MdiParent = this;
            vasilhame.Show();
        }

        /// <summary>
        /// Container control opens as a separate window, unlike the container registration above.
        /// </summary>
        private void controleDeVasilhameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ControleVasilhame vasilhame = new Aplicacoes.ControleVasilhame();
            vasilhame.Show();
        }



        /// <summary>
        /// This handler has no body, so clicking the item does nothing.
        /// </summary>
        private void configuraçãoIfoodToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Integration sales run the same register checks as the sales menu only when
        /// INCLUIR_VENDAS_INTEGRACAO_CAIXA is "S"; there is no separate-closing or date-control
        /// switch here, so the opening date is always compared.
        /// </summary>
        private void integraçãoDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Aplicacoes.VendasIntegracao>().Count() > 0)
                Application.OpenForms["VendasIntegracao"].BringToFront();
            else
            {
                // Marks integration as the entry point in the shared parametros before the
                // register checks.
                parametros.qualtelaabriu = "INTEGRACAO";
                if (pd.buscaParametroDinamico("INCLUIR_VENDAS_INTEGRACAO_CAIXA", parametros.CodEmpresa, "PDV", "INCLUIR VENDAS DE INTEGRAÇÃO (EX IFOOD) NO CAIXA. S=SIM N=NÃO PADRÃO=N", "N") == "S")
                {
                    IniFile ini1 = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
                    string Terminal = ini1.IniReadValue("CAIXA", "Terminal");

                    //verifica se tem algum caixa aberto
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    // Same COUNT query as the sales flow, on the same shared command, for the
                    // terminal from Parametros.ini.
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    SqlDataReader caixaaberto = comando.ExecuteReader();
                    caixaaberto.Read();

                    int caixasAbertos = int.Parse(caixaaberto["codigo"].ToString());
                    conn.desconectar();

                    if (caixasAbertos >= 1)
                    {
                        conn.conectar();
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        SqlDataReader data = comando.ExecuteReader();
                        data.Read();
                        String Data2 = data["data"].ToString();

                        conn.desconectar();

                        bool fecharCaixa = true;
                        DateTime hoje = DateTime.Now;

                        // Same ddMMyyyy integer comparison as in the sales flow: any difference in
                        // day, month or year requires closing the register.
                        int datahoje = Convert.ToInt32(hoje.ToString("ddMMyyyy"));
                        int dataabertura = Convert.ToInt32(Data2.Replace("/", ""));

                        if (dataabertura == datahoje)
                            fecharCaixa = false;

                        if (fecharCaixa == true)
                        {
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";

                            UsuarioSenha user_senha = new UsuarioSenha("Fechar o Caixa");
                            user_senha.ShowDialog();

                            String usuario = parametros.permissaousuario;
                            String senha = parametros.permissaosenha;

                            if (usuario == "" && senha == "")
                            { }
                            else
                            {
                                Principal.Classes.buscaPermissaoUsuario buscausuario = new Classes.buscaPermissaoUsuario();
                                // Closing an old register needs the ABRIR_CAIXA permission;
                                // afterwards the integration screen is not opened in this path.
                                if (buscausuario.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                                {
                                    Caixa frmcaixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                    frmcaixa.Show();
                                }
                                else
                                    MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }

                        }
                        else
                        {
                            // The integration screen receives the company code and the logged-in
                            // user.
                            Principal.Aplicacoes.VendasIntegracao vendasIntegracao = new Principal.Aplicacoes.VendasIntegracao(parametros.CodEmpresa, parametros.usuario);
                            vendasIntegracao.Show();
                        }
                    }
                    else
                    {
                        // With no open register the modal opening dialog must succeed before the
                        // integration screen appears.
                        AberturaCaixa abertura = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                        abertura.ShowDialog();

                        if (abertura.abriucaixa == true)
                        {
                            Principal.Aplicacoes.VendasIntegracao vendasIntegracao = new Principal.Aplicacoes.VendasIntegracao(parametros.CodEmpresa, parametros.usuario);
                            vendasIntegracao.Show();
                        }
                    }

                }
                else
                {
                    // With the flag off, integration sales open without any register check.
                    Principal.Aplicacoes.VendasIntegracao vendasIntegracao = new Principal.Aplicacoes.VendasIntegracao(parametros.CodEmpresa, parametros.usuario);
                    vendasIntegracao.Show();
                }

            }
        }

        /// <summary>
        /// Empty handler; the click does nothing.
        /// </summary>
        private void ifoodToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler; the click does nothing.
        /// </summary>
        private void cadastrosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Purchase suggestion and stock-out forms open as MDI children on every click, with no
        /// single-instance check.
        /// </summary>
        private void sugestãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ComprasSugestao c = new Principal.Aplicacoes.ComprasSugestao();
            c.MdiParent = this;
            c.Show();
        }

        private void rupturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.RupturaProduto f = new Principal.Aplicacoes.RupturaProduto();
            f.MdiParent = this;
            f.Show();

        }

    }
}
