/*
 * Handles the main window's menu commands for sales, the cash register, finance, fiscal work and
 * registries, mostly by creating and showing other forms, either inside this window as MDI
 * children or as separate windows. Four sale-entry paths share one gate: abrepdv, buscaVendas, the
 * service-order handler and the sales-closing handler. The gate reads the terminal from
 * Parametros.ini and counts that terminal's open rows in CaixaC through the shared conn and
 * comando. Depending on the result it asks for the register to be opened, asks for it to be closed
 * when it was opened on another day, or opens the requested screen. Guarded commands first clear
 * parametros.permissaousuario and permissaosenha, show UsuarioSenha modally and then read those
 * two fields back, so that dialog must fill them before it closes. Feature limits come from
 * buscaParametroDinamico settings, read again on every click.
 */
using Principal.Classes;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Opens the PDV screen at most once per application. If a PDV is already open it is
        /// brought to the front; otherwise the register gate runs. With an open register dated
        /// today, or with CONTROLA_FECHAMENTO_CAIXA_DIARIAMENTE other than 'S', PDV opens with
        /// false as its first argument. With no open register, AberturaCaixa runs modally and PDV
        /// opens with true only when abriucaixa comes back set. With an open register from another
        /// day and the setting at 'S', a permitted user gets the Caixa screen and PDV is not
        /// opened.
        /// </summary>
        private void abrepdv()
        {
            // The validity check only shows a warning; the method goes on to open the screen
            // whether the check passes or not.
            Principal.Classes.BuscaDadosMilafen bde = new Principal.Classes.BuscaDadosMilafen();

            if (!bde.verificaValidade())
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");

            // The check counts open forms by type, while the next line looks the form up by its
            // Name. The PDV form's Name must therefore be 'PDV', or the indexer returns null.
            var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<PDV>().Count();
            if (formsOpen > 0)
            {
                System.Windows.Forms.Application.OpenForms["PDV"].BringToFront();
            }
            else
            {

                // This is written to the shared parametros before any dialog opens. Each entry
                // path in this class stores its own value here: PDV, VENDAS, OS or
                // FechamentoVendas.
                parametros.qualtelaabriu = "PDV";
                // The terminal id comes from the CAIXA section of Parametros.ini in the process's
                // current working directory. A null value is replaced by an empty string in the
                // query parameters below.
                IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                string Terminal_cond = ini.IniReadValue("CAIXA", "Terminal");

                // The shared connection is closed and reopened before the query. comando's
                // parameters are cleared because every query in this class reuses the same command
                // object.
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                // COUNT with no GROUP BY always returns exactly one row, so the single Read finds
                // data and codigo is 0 when no open register matches this terminal and company.
                comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                SqlDataReader dt = comando.ExecuteReader();
                dt.Read();
                // The count is parsed from its text form. 0 sends the flow to the opening dialog;
                // 1 or more goes to the date check.
                int qcaixa = int.Parse(dt["codigo"].ToString());
                conn.desconectar();

                // The setting is read per company with default 'S'. Only the exact value 'S'
                // enforces the daily-closing rule; any other value lets a register from an earlier
                // day keep selling.
                string fechacaixa = pd.buscaParametroDinamico("CONTROLA_FECHAMENTO_CAIXA_DIARIAMENTE", parametros.CodEmpresa, "PDV", "CONTROLA FECHAMENTO DE CAIXA DIÁRIO, SE CONTROLAR, ELE VAI EXIGIR QUE FECHE O CAIXA QUANDO A DATA DE ABERTURA FOR ANTERIOR A DATA ATUAL. S=SIM N=NÃO, PADRÃO:S", "S");

                if (qcaixa >= 1)
                {
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    // SQL Server style 103 formats the data column as dd/mm/yyyy text. If several
                    // rows are open for the terminal, only the first row returned is read.
                    comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    SqlDataReader dtCondicao1 = comando.ExecuteReader();
                    dtCondicao1.Read();
                    string dtcaixa = dtCondicao1["data"].ToString();
                    conn.desconectar();


                    bool fecharCaixa = true;
                    //verifica se a data do caixa é igual ao atual
                    DateTime dataAtual = DateTime.Now;
                    // Both sides become integers built from day, month and year digits in the same
                    // order. Removing the slashes from the dd/mm/yyyy text gives the same eight
                    // digits that ToString("ddMMyyyy") produces. Convert.ToInt32 drops a leading
                    // zero on both sides alike: day 07 yields a seven-digit number on each side,
                    // so they still match. Only equality means anything here, because with the day
                    // first a larger number does not mean a later date.
                    int datahoje = System.Convert.ToInt32(dataAtual.ToString("ddMMyyyy"));
                    int datacaixa = System.Convert.ToInt32(dtcaixa.Replace("/", ""));

                    if (datacaixa == datahoje)
                        fecharCaixa = false;
                    else
                        fecharCaixa = true;

                    //verifico se o fecharcaixa ainda é true
                    //caso contrário davo continuidade no sistema
                    if (fechacaixa == "S")
                    {
                        // A register whose date differs from today in either direction is treated
                        // as needing to be closed.
                        if (fecharCaixa)
                        {
                            // The two fields are cleared first so that values left by an earlier
                            // prompt cannot pass for new input. The code reads them back after
                            // ShowDialog returns.
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";

                            UsuarioSenha us_cx = new UsuarioSenha("Fechar o Caixa");
                            us_cx.ShowDialog();

                            string usuario_cx = parametros.permissaousuario;
                            string senha_cx = parametros.permissaosenha;
                            // Both fields empty is treated as a cancelled prompt, and the method
                            // returns without opening anything. If only one is empty, the
                            // permission check still runs.
                            if (usuario_cx == "" && senha_cx == "")
                                return;

                            Principal.Classes.buscaPermissaoUsuario bpu_cx = new Principal.Classes.buscaPermissaoUsuario();
                            // Here only an exact 'S' from permissaoUsuario opens the register
                            // screen. Several handlers below reject only 'N' instead, so in those
                            // any other return value is allowed through.
                            if (bpu_cx.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario_cx, senha_cx, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                            {
                                // Caixa is shown non-modally and PDV is not opened on this path,
                                // so the user must choose the menu again after dealing with the
                                // register.
                                Caixa caixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                caixa.Show();
                            }
                            else
                            {
                                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // The first PDV argument is false on the paths where a register was
                            // already open. It is true only after AberturaCaixa reports that it
                            // opened one.
                            PDV pdv = new PDV(false, posPrinter, bal, balancaPDVIniciada);
                            pdv.Show();
                        }
                    }
                    else
                    {
                        // With daily closing off, an open register from any date opens PDV
                        // directly.
                        PDV pdv = new PDV(false, posPrinter, bal, balancaPDVIniciada);
                        pdv.Show();
                    }
                       


                    

                }
                else
                {
                    // AberturaCaixa is shown modally so that abriucaixa can be read after it
                    // closes. If the flag stays false, nothing further opens.
                    AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                    us_caixa.ShowDialog();
                    if (us_caixa.abriucaixa)
                    {
                        PDV pdv = new PDV(true, posPrinter, bal, balancaPDVIniciada);
                        pdv.Show();
                    }


                }

                // Closes the shared connection at the end of the lookup path. Each query step
                // above has already closed it after reading.
                conn.desconectar();

            }
        }

        /// <summary>
        /// Each click creates a new Vendedor inside this window. There is no check for an open
        /// instance, unlike the PDV and Orcamento paths.
        /// </summary>
        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Vendedor vendedor = new Vendedor();
            vendedor.MdiParent = this;
            vendedor.Show();
        }

        /// <summary>
        /// The method body is empty, so this event does no work here.
        /// </summary>
        private void frmPrincipal_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps a single Orcamento window: if one is open it is found by type and raised by the
        /// Name 'Orcamento'. Otherwise a new one receives posPrinter and opens outside the MDI
        /// area.
        /// </summary>
        private void orçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<Orcamento>().Count();
            if (formsOpen > 0)
            {
                System.Windows.Forms.Application.OpenForms["Orcamento"].BringToFront();
            }
            else
            {
                Orcamento orcam = new Orcamento(posPrinter);
                orcam.Show();
            }
        }

        /// <summary>
        /// The report forms here open as separate top-level windows, not as children of this
        /// window.
        /// </summary>
        private void vendasNoPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelVendasPeriodo rvp = new RelVendasPeriodo();
            rvp.Show();
        }

        private void vendasComLucratividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the period report above, this report receives the current company code.
            RelVendasLucratividade rvl = new RelVendasLucratividade(parametros.CodEmpresa);
            rvl.Show();
        }

        /// <summary>
        /// BuscaCaixa is guarded by the same PermAbrirFecharCaixa entry used to open the register,
        /// with the same clear, prompt and read-back sequence.
        /// </summary>
        private void buscarCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us_det = new UsuarioSenha("Caixa");
            us_det.ShowDialog();

            string usuario_det = parametros.permissaousuario;
            string senha_det = parametros.permissaosenha;
            if (usuario_det == "" && senha_det == "")
                return;

            Principal.Classes.buscaPermissaoUsuario bpu = new Principal.Classes.buscaPermissaoUsuario();
            // A result of 'N' blocks access. Any other result, not only 'S', opens BuscaCaixa
            // modally with posPrinter.
            if (bpu.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario_det, senha_det, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                BuscaCaixa bc = new BuscaCaixa(posPrinter);
                bc.ShowDialog();
            }
        }

        /// <summary>
        /// Stock adjustment uses the same prompt-and-check pattern, against the PermAcertarEstoque
        /// entry in the ESTOQUE group.
        /// </summary>
        private void acertoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us_det = new UsuarioSenha("Acerto de Estoque");
            us_det.ShowDialog();

            string usuario_det = parametros.permissaousuario;
            string senha_det = parametros.permissaosenha;
            if (usuario_det == "" && senha_det == "")
                return;

            Principal.Classes.buscaPermissaoUsuario bpu = new Principal.Classes.buscaPermissaoUsuario();
            if (bpu.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE", usuario_det, senha_det, "ESTOQUE", "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The first two arguments are empty strings. The third is the user name just
                // validated, so the form receives the name that passed the check.
                AcertoEstoque ae = new AcertoEstoque("", "", usuario_det);
                ae.MdiParent = this;
                ae.Show();
            }
        }

        private void receberPorPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the receivables-by-period report as a separate window, with no parameters.
            RelReceberPeriodo rvl = new RelReceberPeriodo();
            rvl.Show();
        }

        /// <summary>
        /// Card settlement has a level gate and then a permission gate.
        /// </summary>
        private void baixaCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // NIVEL_UTILIZACAO_SISTEMA is read with company code 0 and default '3'. Only a stored
            // '1' blocks; any other value, including '2', continues to the prompt.
            string nivelsistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelsistema == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";

                UsuarioSenha us_det = new UsuarioSenha("BAIXAR CARTÃO");
                us_det.ShowDialog();

                string usuario_det = parametros.permissaousuario;
                string senha_det = parametros.permissaosenha;
                if (usuario_det == "" && senha_det == "")
                    return;

                Principal.Classes.buscaPermissaoUsuario bpu = new Principal.Classes.buscaPermissaoUsuario();
                // 'N' denies access. Any other return value opens BaixaCartao inside this window.
                if (bpu.permissaoUsuario("PermBaixarCartao", "PERMISSAO", "BAIXAR_CARTAO", usuario_det, senha_det, "FINANCEIRO", "PERMITE BAIXAR CARTÃO (REALIZAR A CONCILIAÇÃO DOS CARTÕES)") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    BaixaCartao bxacartao = new BaixaCartao();
                    bxacartao.MdiParent = this;
                    bxacartao.Show();
                }
            }
        }

        /// <summary>
        /// Opens the Vendas screen at most once per application, with a gate that depends on two
        /// settings. If fechamento_venda_separado is anything but 'N', Vendas opens with no
        /// register check. If it is 'N' and CONTROLA_ABERTURA_CAIXA is 'S', the full gate runs:
        /// today's open register opens Vendas, a register from another day leads to Caixa, and no
        /// register runs AberturaCaixa. If CONTROLA_ABERTURA_CAIXA is not 'S', only the open count
        /// matters and the date is ignored.
        /// </summary>
        private void buscaVendas()
        {
            try
            {

                Principal.Classes.BuscaDadosMilafen bde = new Principal.Classes.BuscaDadosMilafen();

                // The same warning-only validity check as in abrepdv, so a failed check does not
                // stop the flow.
                if (!bde.verificaValidade())
                    MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");

                var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<Vendas>().Count();
                if (formsOpen > 0)
                {
                    // The open Vendas is found by the Name 'Vendas', so that Name must match for
                    // the raise to work.
                    System.Windows.Forms.Application.OpenForms["Vendas"].BringToFront();
                }
                else
                {

                    parametros.qualtelaabriu = "VENDAS";

                    //Pego o caixa atual
                    IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    string Terminal_cond = ini.IniReadValue("CAIXA", "Terminal");

                    // This is an exact comparison with 'N'. Any other value, including null, skips
                    // every register check and goes straight to the final else branch.
                    if (fechamento_venda_separado == "N")
                    {
                        //Verifico se está aberto, caso esteja aberto tenho que ver se está aberto na data hoje, se estiver tenho que abrir o caixa
                        //caso contrario abre a tela de abertua de caixa
                        string controlanaocaixa = pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S");

                        // Only an exact 'S' applies the full check with the date. The read uses
                        // the company code and defaults to 'S'.
                        if (controlanaocaixa == "S")
                        {  //abre se o caixa estiver aberto
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                            SqlDataReader dt = comando.ExecuteReader();
                            dt.Read();
                            // This is the same one-row COUNT as in abrepdv, so codigo is 0 when no
                            // register is open.
                            int qcaixa = int.Parse(dt["codigo"].ToString());
                            conn.desconectar();

                            if (qcaixa >= 1)
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                                SqlDataReader dtCondicao1 = comando.ExecuteReader();
                                dtCondicao1.Read();
                                string dtcaixa = dtCondicao1["data"].ToString();
                                conn.desconectar();

                                bool fecharCaixa = true;
                                //verifica se a data do caixa é igual ao atual
                                DateTime dataAtual = DateTime.Now;
                                int datahoje = System.Convert.ToInt32(dataAtual.ToString("ddMMyyyy"));
                                // The same equality-only comparison of day-month-year digits as in
                                // abrepdv: any difference from today leads to the close prompt.
                                int datacaixa = System.Convert.ToInt32(dtcaixa.Replace("/", ""));

                                if (datacaixa == datahoje)
                                    fecharCaixa = false;
                                else
                                    fecharCaixa = true;

                                //verifico se o fecharcaixa ainda é true
                                //caso contrário davo continuidade no sistema
                                if (fecharCaixa)
                                {
                                    parametros.permissaousuario = "";
                                    parametros.permissaosenha = "";

                                    UsuarioSenha us_cx = new UsuarioSenha("Fechar o Caixa");
                                    us_cx.ShowDialog();

                                    string usuario_cx = parametros.permissaousuario;
                                    string senha_cx = parametros.permissaosenha;
                                    // Both fields empty means the prompt was cancelled, so the
                                    // method returns and Vendas stays closed.
                                    if (usuario_cx == "" && senha_cx == "")
                                        return;

                                    Principal.Classes.buscaPermissaoUsuario bpu_cx = new Principal.Classes.buscaPermissaoUsuario();
                                    // As in abrepdv, only an exact 'S' opens Caixa here.
                                    if (bpu_cx.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario_cx, senha_cx, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                                    {
                                        Caixa caixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                        caixa.Show();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    // Vendas receives posPrinter and bal only. It gets no flag
                                    // saying whether the register was just opened.
                                    Vendas vd = new Vendas(posPrinter, bal);
                                    vd.Show();
                                }

                            }
                            else
                            {
                                AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                                us_caixa.ShowDialog();
                                // Vendas opens only if the modal opening dialog reports that it
                                // opened a register.
                                if (us_caixa.abriucaixa)
                                {
                                    Vendas vd = new Vendas(posPrinter, bal);
                                    vd.Show();
                                }


                            }

                        }
                        else
                        {
                            // With register control off, the count still runs. Vendas opens if any
                            // register is open, whatever its date; otherwise the opening dialog is
                            // still offered.
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                            SqlDataReader dt = comando.ExecuteReader();
                            dt.Read();
                            int qcaixa = int.Parse(dt["codigo"].ToString());
                            conn.desconectar();

                            if (qcaixa >= 1)
                            {
                                Vendas vd = new Vendas(posPrinter, bal);
                                vd.Show();
                            }
                            else
                            {
                                AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                                us_caixa.ShowDialog();
                                if (us_caixa.abriucaixa)
                                {
                                    Vendas vd = new Vendas(posPrinter, bal);
                                    vd.Show();
                                }
                            }
                        }
                    }
                    else
                    {
                        // When sales closing is separate, Vendas opens directly without reading
                        // the terminal's register state.
                        Vendas vd = new Vendas(posPrinter, bal);
                        vd.Show();
                    }


                }

            }
            catch (Exception ex)
            {
                // Any exception raised inside the try, from the ini read, the queries, the parsing
                // or the forms, ends here as a message box showing its text. Nothing is rethrown.
                MessageBox.Show(ex.Message);
            }
        }

        private void cadastroContaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The bank account registry uses the same level gate as card settlement: company code
            // 0, default '3', and only '1' blocks.
            string nivelsistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelsistema == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                CadastroContaBancos cad_ctbanco = new CadastroContaBancos();
                cad_ctbanco.MdiParent = this;
                cad_ctbanco.Show();
            }
        }

        private void movimentaçãoBancáriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same level gate guards the bank balance form from the Aplicacoes namespace,
            // which opens inside this window.
            string nivelsistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelsistema == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                Principal.Aplicacoes.SaldoBancario cad_ctbanco = new Principal.Aplicacoes.SaldoBancario();
                cad_ctbanco.MdiParent = this;
                cad_ctbanco.Show();
            }
        }

        private void operaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Other banking operations have no level check, unlike the two bank handlers above.
            OutrasOperacoesBancarias cad_ctbanco = new OutrasOperacoesBancarias();
            cad_ctbanco.MdiParent = this;
            cad_ctbanco.Show();
        }

        private void cidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the city registry inside this window. A new instance is created on each click.
            CadCidade us_cad = new CadCidade();
            us_cad.MdiParent = this;
            us_cad.Show();
        }

        private void tributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the taxation registry inside this window, with no permission or level check.
            CadTributacao us_cad = new CadTributacao();
            us_cad.MdiParent = this;
            us_cad.Show();
        }

        private void tipoDeNotaFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the fiscal note type registry inside this window, with no permission or level
            // check.
            CadTipoNotaFiscal us_cad = new CadTipoNotaFiscal();
            us_cad.MdiParent = this;
            us_cad.Show();
        }

        private void tipoDeContribuinteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the taxpayer type registry inside this window, with no permission or level
            // check.
            CadTipoContribuinte us_cad = new CadTipoContribuinte();
            us_cad.MdiParent = this;
            us_cad.Show();
        }

        private void gerarCargaBalançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the scale load form inside this window. It takes no arguments, and bal is not
            // passed.
            CargaBalanca us_cad = new CargaBalanca();
            us_cad.MdiParent = this;
            us_cad.Show();

        }

        private void controleMensalistaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ControleMensalista opens as a separate window, not as an MDI child.
            ControleMensalista us_ctma = new ControleMensalista();
            us_ctma.Show();
        }

        private void exportarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exporting XML is blocked only when the level setting reads '1'.
            string nivelsistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelsistema == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                // Today's short date text is passed as both range bounds, so the form starts on a
                // one-day range. The company code is passed with two nulls.
                ExportarXML eXML = new ExportarXML(null, System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToShortDateString(), null, parametros.CodEmpresa);
                eXML.MdiParent = this;
                eXML.Show();
            }
        }

        private void relatórioFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the fiscal reports form inside this window, with no checks.
            RelatoriosFiscais rltf = new RelatoriosFiscais();
            rltf.MdiParent = this;
            rltf.Show();
        }

        /// <summary>
        /// Service orders use the buscaVendas gate without the fechamento_venda_separado switch. If
        /// CONTROLA_ABERTURA_CAIXA is 'S', both the count and the date checks apply; any other
        /// value applies the count only. Unlike buscaVendas, this handler has no try/catch, so an
        /// exception here is not caught in this method.
        /// </summary>
        private void ordemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Principal.Classes.BuscaDadosMilafen bde = new Principal.Classes.BuscaDadosMilafen();

            if (!bde.verificaValidade())
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");

            var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<OrdemServico>().Count();
            if (formsOpen > 0)
            {
                // The open service order window is found by the Name 'OrdemServico'.
                System.Windows.Forms.Application.OpenForms["OrdemServico"].BringToFront();
            }
            else
            {
                parametros.qualtelaabriu = "OS";

                //Pego o caixa atual
                IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                string Terminal_cond = ini.IniReadValue("CAIXA", "Terminal");

                //Verifico se está aberto, caso esteja aberto tenho que ver se está aberto na data hoje, se estiver tenho que abrir o caixa
                //caso contrario abre a tela de abertua de caixa
                string controlanaocaixa = pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S");

                // The same company setting as in buscaVendas, with default 'S'.
                if (controlanaocaixa == "S")
                {  //abre se o caixa estiver aberto
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    SqlDataReader dt = comando.ExecuteReader();
                    dt.Read();
                    int qcaixa = int.Parse(dt["codigo"].ToString());
                    conn.desconectar();

                    if (qcaixa >= 1)
                    {
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        SqlDataReader dtCondicao1 = comando.ExecuteReader();
                        dtCondicao1.Read();
                        string dtcaixa = dtCondicao1["data"].ToString();
                        conn.desconectar();

                        bool fecharCaixa = true;
                        //verifica se a data do caixa é igual ao atual
                        DateTime dataAtual = DateTime.Now;
                        int datahoje = System.Convert.ToInt32(dataAtual.ToString("ddMMyyyy"));
                        // The same equality-only comparison of day-month-year digits: only a
                        // register opened today lets the service order screen open.
                        int datacaixa = System.Convert.ToInt32(dtcaixa.Replace("/", ""));

                        if (datacaixa == datahoje)
                            fecharCaixa = false;
                        else
                            fecharCaixa = true;

                        //verifico se o fecharcaixa ainda é true
                        //caso contrário davo continuidade no sistema
                        if (fecharCaixa)
                        {
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";

                            // This path titles the prompt "FECHAR CAIXA", but it checks the same
                            // PermAbrirFecharCaixa entry as the other paths.
                            UsuarioSenha us_cx = new UsuarioSenha("FECHAR CAIXA");
                            us_cx.ShowDialog();

                            string usuario_cx = parametros.permissaousuario;
                            string senha_cx = parametros.permissaosenha;
                            if (usuario_cx == "" && senha_cx == "")
                                return;

                            Principal.Classes.buscaPermissaoUsuario bpu_cx = new Principal.Classes.buscaPermissaoUsuario();
                            if (bpu_cx.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario_cx, senha_cx, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                            {
                                Caixa caixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                caixa.Show();
                            }
                            else
                            {
                                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // Aplicacoes.OrdemServico receives only posPrinter and opens as a
                            // separate window.
                            Aplicacoes.OrdemServico ordemServico = new Aplicacoes.OrdemServico(posPrinter);
                            ordemServico.Show();
                        }

                    }
                    else
                    {
                        AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                        us_caixa.ShowDialog();
                        // Opens the service order screen only if the modal opening dialog reports
                        // success.
                        if (us_caixa.abriucaixa)
                        {
                            Aplicacoes.OrdemServico ordemServico = new Aplicacoes.OrdemServico(posPrinter);
                            ordemServico.Show();
                        }


                    }

                    // Closes the shared connection again after the branch with the date check.
                    conn.desconectar();

                }
                else
                {
                    // With register control off, any open register for this terminal, whatever its
                    // date, lets the service order screen open.
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    SqlDataReader dt = comando.ExecuteReader();
                    dt.Read();
                    int qcaixa = int.Parse(dt["codigo"].ToString());
                    conn.desconectar();

                    if (qcaixa >= 1)
                    {
                        Aplicacoes.OrdemServico vd = new Aplicacoes.OrdemServico(posPrinter);
                        vd.Show();
                    }
                    else
                    {
                        // If no register is open, the opening dialog is still offered before the
                        // service order screen.
                        AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                        us_caixa.ShowDialog();
                        if (us_caixa.abriucaixa)
                        {
                            Aplicacoes.OrdemServico ordserv = new Aplicacoes.OrdemServico(posPrinter);
                            ordserv.Show();
                        }
                    }
                }
            }
        }

        private void serviçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the service registry inside this window, with no checks.
            CadServico us_cad = new CadServico();
            us_cad.MdiParent = this;
            us_cad.Show();
        }

        private void criarNFeDeVendasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Keeps a single CriarNFeVendas window: if one is open it is raised by the Name
            // 'CriarNFeVendas'. Otherwise a new one opens as a separate window.
            var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<CriarNFeVendas>().Count();
            if (formsOpen > 0)
            {
                System.Windows.Forms.Application.OpenForms["CriarNFeVendas"].BringToFront();
            }
            else
            {
                CriarNFeVendas crnf = new CriarNFeVendas();
                crnf.Show();
            }
        }

        private void criarAnúncioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a new ad creation form as a separate window on each click.
            CriarAnuncioMarketingDigital caa = new CriarAnuncioMarketingDigital();
            caa.Show();
        }

        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the PIX registry inside this window, with no checks.
            CadPIX cadPix = new CadPIX();
            cadPix.MdiParent = this;
            cadPix.Show();
        }

        private void emissãoDeEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the label printing form inside this window, with no checks.
            EmissaoEtiqueta emet = new EmissaoEtiqueta();
            emet.MdiParent = this;
            emet.Show();
        }

        private void devoluçãoDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Product returns receive the company code and posPrinter. No permission prompt comes
            // first.
            DevolucaoProdutos devp = new DevolucaoProdutos(parametros.CodEmpresa, posPrinter);
            devp.MdiParent = this;
            devp.Show();
        }

        private void trocaDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Troca receives the company code, the logged-in user from parametros, posPrinter and
            // an empty fourth argument. No permission prompt comes first.
            Troca trc = new Troca(parametros.CodEmpresa, parametros.usuario, posPrinter, "");
            trc.MdiParent = this;
            trc.Show();
        }

        private void transportadoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the carrier registry inside this window, with no checks.
            CadTransportadora ctransp = new CadTransportadora();
            ctransp.MdiParent = this;
            ctransp.Show();
        }

        private void vendasPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The per-client sales report opens as a separate window, with no arguments.
            RelVendasClientePeriodo rvcp = new RelVendasClientePeriodo();
            rvcp.Show();
        }

        private void estoqueDeUmDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the stock report for a specific day inside this window.
            RelEstoqueDiaEspecifico reedia = new RelEstoqueDiaEspecifico();
            reedia.MdiParent = this;
            reedia.Show();
        }

        private void centroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the cost centre registry inside this window, with no checks.
            CentroCusto ctracusto = new CentroCusto();
            ctracusto.MdiParent = this;
            ctracusto.Show();
        }

        private void planoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the chart of accounts inside this window, with no checks.
            PlanoContas ppcontas = new PlanoContas();
            ppcontas.MdiParent = this;
            ppcontas.Show();
        }

        /// <summary>
        /// Editing dynamic parameters does not use permissaoUsuario. The prompt input is compared
        /// directly against fixed values instead.
        /// </summary>
        private void parâmetroDinâmicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha us_det = new UsuarioSenha("Parâmetro Dinâmico");
            us_det.ShowDialog();

            string usuario_det = parametros.permissaousuario;
            string senha_det = parametros.permissaosenha;
            if (usuario_det == "" && senha_det == "")
                return;

            // Access requires the typed user to equal this fixed literal and the password to equal
            // the SenhaSuporte entry in appSettings. Both comparisons are exact and
            // case-sensitive.
            if (usuario_det == "MILAFEN" && senha_det == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                ParametroDinamico pdd = new ParametroDinamico();
                pdd.MdiParent = this;
                pdd.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void carteiraDoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the client wallet inside this window, with no checks.
            CarteiraCliente crtc = new CarteiraCliente();
            crtc.MdiParent = this;
            crtc.Show();
        }

        private void fechamentoVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales closing opens only when FECHAMENTO_VENDA_SEPARADO, read per company with
            // default 'N', is not 'N'. Unlike buscaVendas, this handler ignores
            // CONTROLA_ABERTURA_CAIXA and always applies the count and date checks.
            if (pd.buscaParametroDinamico("FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FECHAMENTO DE VENDAS SEPARADO (MÓDULO DE FECHAMENTO DE VENDA) AO FINALIZAR O PEDIDO A VENDA É REGISTRADA NO FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N") == "N")
            {
                MessageBox.Show("Sistema não configurado para utilização de Fechamento de Venda Separado!");
            }
            else
            {
                var formsOpen = System.Windows.Forms.Application.OpenForms.OfType<FechamentoVendas>().Count();
                if (formsOpen > 0)
                {
                    // An open FechamentoVendas is raised by the Name 'FechamentoVendas' instead of
                    // a second one being opened.
                    System.Windows.Forms.Application.OpenForms["FechamentoVendas"].BringToFront();
                }
                else
                {
                    parametros.qualtelaabriu = "FechamentoVendas";

                    //Pego o caixa atual
                    IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    string Terminal_cond = ini.IniReadValue("CAIXA", "Terminal");


                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                    SqlDataReader dt = comando.ExecuteReader();
                    dt.Read();
                    int qcaixa = int.Parse(dt["codigo"].ToString());
                    conn.desconectar();

                    if (qcaixa >= 1)
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Terminal", Terminal_cond ?? "");
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                        SqlDataReader dtCondicao1 = comando.ExecuteReader();
                        dtCondicao1.Read();
                        string dtcaixa = dtCondicao1["data"].ToString();
                        conn.desconectar();

                        bool fecharCaixa = true;
                        //verifica se a data do caixa é igual ao atual
                        DateTime dataAtual = DateTime.Now;
                        int datahoje = System.Convert.ToInt32(dataAtual.ToString("ddMMyyyy"));
                        // The same equality-only comparison of day-month-year digits as in the
                        // other paths: any difference from today leads to the close prompt.
                        int datacaixa = System.Convert.ToInt32(dtcaixa.Replace("/", ""));

                        if (datacaixa == datahoje)
                            fecharCaixa = false;
                        else
                            fecharCaixa = true;

                        //verifico se o fecharcaixa ainda é true
                        //caso contrário davo continuidade no sistema
                        if (fecharCaixa)
                        {
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";

                            UsuarioSenha us_cx = new UsuarioSenha("Fechar o Caixa");
                            us_cx.ShowDialog();

                            string usuario_cx = parametros.permissaousuario;
                            string senha_cx = parametros.permissaosenha;
                            if (usuario_cx == "" && senha_cx == "")
                                return;

                            Principal.Classes.buscaPermissaoUsuario bpu_cx = new Principal.Classes.buscaPermissaoUsuario();
                            // Only an exact 'S' opens the register screen; on this path the sales
                            // closing screen stays closed.
                            if (bpu_cx.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario_cx, senha_cx, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                            {
                                Caixa caixa = new Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                caixa.Show();
                            }
                            else
                            {
                                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // FechamentoVendas receives only posPrinter and opens as a separate
                            // window.
                            FechamentoVendas vd = new FechamentoVendas(posPrinter);
                            vd.Show();
                        }

                    }
                    else
                    {
                        AberturaCaixa us_caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                        us_caixa.ShowDialog();
                        // Opens the sales closing screen only after the modal opening dialog
                        // reports a register was opened.
                        if (us_caixa.abriucaixa)
                        {
                            FechamentoVendas vd = new FechamentoVendas(posPrinter);
                            vd.Show();
                        }


                    }

                    // Closes the shared connection once the lookup path ends.
                    conn.desconectar();

                }
            }
        }

        private void cadastrarConvênioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the agreement registry inside this window, with no checks.
            CadConvenio cad = new CadConvenio();
            cad.MdiParent = this;
            cad.Show();
        }
    }
}
