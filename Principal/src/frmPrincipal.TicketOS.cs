/*
 * Handles the menu items and buttons of the main MDI window. Most handlers create a form and show
 * it in one of three ways: as an MDI child inside this window, as a separate top-level window, or
 * as a modal dialog. Some handlers check access first. A dynamic parameter read through pd can
 * block a feature by system level or turn off ticket sales. A user/password dialog followed by
 * buscaPermissaoUsuario authorises register and stock actions. The ticket and service-order
 * entries share one flow: they take the terminal from Parametros.ini and query CaixaC through the
 * shared comando for an open register. Depending on the result, they open the target screen, ask
 * for authorisation to open Caixa, or run AberturaCaixa first.
 */
using ACBrLib.Core.PosPrinter;
using ACBrLib.PosPrinter;
using Principal.Classes;
using Principal.Classes.Caixa;
using Principal.Integracao_MercadoPago;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Principal.Aplic_Busca;
using Newtonsoft;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Acesso;
using System.Net.Http;
using Principal.Classes.Telemetria;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        private void feriadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
         Principal.Aplicacoes.CadFeriado p=new Principal.Aplicacoes.CadFeriado();
            // Setting MdiParent before Show makes the form open inside this main window's client
            // area. Handlers that skip this step, such as cobrança or extrato below, open a
            // separate top-level window instead.
            p.MdiParent = this;
            p.Show();
        }

        private void criarCotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadCotacao p = new Principal.Aplicacoes.CadCotacao();
            p.MdiParent = this;
            p.Show();
        }

        private void cotarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Cotar p = new Principal.Aplicacoes.Cotar();
            p.MdiParent = this;
            p.Show();
        }

        private void agenteVendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
          CadAgenteVendedor p=new CadAgenteVendedor();
            p.MdiParent = this;
            p.Show();
        }

        private void conferênciaDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.RelConferenciaEstoque p=new Principal.Relatorios.RelConferenciaEstoque();
            p.MdiParent = this;
            p.Show();
        }

        /// <summary>
        /// Reads the stored version number from Parametros_tb and passes it to verificaversao. If a
        /// newer version is reported, it asks for confirmation and hands over to the external
        /// updater.
        /// </summary>
        private void verificarAtualizaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int vresultado = 0;
            conn.conectar();
            string sSQL = "SELECT Versao FROM Parametros_tb";
            SqlCommand comm = new SqlCommand(sSQL, conn.conectar());
            conn.conectar();
            SqlDataReader reader = comm.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                // Versao is read as text and then parsed, so a non-numeric value throws here. When
                // the table has no rows, vresultado stays 0 and that 0 is what gets checked.
                vresultado = Convert.ToInt32(reader[0].ToString());

            }
            conn.desconectar();

            // An empty string means no newer version was found. Any other text is passed unchanged
            // to the confirmation dialog.
            string atualizacao = verificaversao.verificaVersaoDisponivel(vresultado);
            if (atualizacao != "")
            {
               
                Principal.Aplicacoes.DesejaAtualizarVersao atu = new Principal.Aplicacoes.DesejaAtualizarVersao(atualizacao);
                atu.ShowDialog();

                // atualizar is read after ShowDialog returns, so it reflects the user's choice in
                // the modal dialog.
                if (atu.atualizar == true)
                {

                    // Application.Exit closes the open forms and returns rather than ending the
                    // process immediately, so the Process.Start call after it still runs.
                    // Atualizador.exe is located relative to the current working directory.
                    Application.Exit();
                    Process.Start("Atualizador.exe");
                    
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Versão recente não encontrada!");
            }
        }

        private void complementoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadComplemento p = new Principal.Aplicacoes.CadComplemento();
 
            p.MdiParent = this;
            p.Show();
        }

        private void cobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the system level from the GERAL group for company 0. The last argument, "3",
            // is the value this call receives as its default.
            string sNivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");

            // Only the exact text "1" blocks the feature. Level 2, level 3 or any other value
            // falls through and opens the screen.
            if (sNivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                Principal.Aplicacoes.CobrancaReceber p = new Principal.Aplicacoes.CobrancaReceber();
                p.Show();
            }
        }

        private void extratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelExtratoBancario rel = new Relatorios.RelExtratoBancario();
            rel.Show();
        }

        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void VenderToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void boletoMercadoPagoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmInte_Mercado_pago inte = new FrmInte_Mercado_pago();
            inte.Show();
        }

        private void btnSugestaoCompra_Click(object sender, EventArgs e)
        {
            // buscaSugestaoCompra runs before FaltaProduto opens. The "produtos em falta" menu
            // entry opens the same modal form without this call.
            buscaSugestaoCompra();
            Aplicacoes.FaltaProduto falta = new Aplicacoes.FaltaProduto(parametros.CodEmpresa);
            falta.ShowDialog();
        }

        private void produtosEmFaltaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.FaltaProduto falta = new Aplicacoes.FaltaProduto(parametros.CodEmpresa);
            falta.ShowDialog();
        }

        private void btnLiberacaoAutomatica_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Liberacao liberar = new Principal.Aplicacoes.Liberacao();
            liberar.MdiParent = this;
            liberar.Show();
        }

        /// <summary>
        /// Unlike the VisibleChanged handler below, this handler and the two after it create a new
        /// Liberacao window every time the event fires, without looking for one that is already
        /// open. None of them set MdiParent.
        /// </summary>
        private void btnLiberacaoAutomatica_StyleChanged(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Liberacao liberar = new Principal.Aplicacoes.Liberacao();
            liberar.Show();
        }

        private void btnLiberacaoAutomatica_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Principal.Aplicacoes.Liberacao liberar = new Principal.Aplicacoes.Liberacao();
            liberar.Show();
        }

        private void btnLiberacaoAutomatica_Enter(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Liberacao liberar = new Principal.Aplicacoes.Liberacao();
            liberar.Show();
        }

        private void btnLiberacaoAutomatica_VisibleChanged(object sender, EventArgs e)
        {
            // OfType finds an open Liberacao by type, but BringToFront acts on the form found in
            // OpenForms under the name "Liberacao". Only when no form of that type is open is a
            // new one created.
            if (Application.OpenForms.OfType<Principal.Aplicacoes.Liberacao>().Count() > 0)
            { Application.OpenForms["Liberacao"].BringToFront(); }
            else { Principal.Aplicacoes.Liberacao liberar = new Principal.Aplicacoes.Liberacao(); liberar.Show(); }
        }

        private void produtosPorValidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.ProdutosPorValidade prov = new Relatorios.ProdutosPorValidade(parametros.CodEmpresa);
            prov.ShowDialog();
        }

        private void pagarPorCentroDeCustosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sNivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");

            // Same level gate as cobrança: only "1" is refused.
            if (sNivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                Relatorios.RelPagarCentroCustos rel = new Relatorios.RelPagarCentroCustos();
                rel.Show();
            }
        }

        private void relatóriosDePagarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void lançamentoDePerdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.LancamentoPerdas rel = new Aplicacoes.LancamentoPerdas();
            rel.Show();
        }

        private void relatórioDePerdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelPerdas rel = new Relatorios.RelPerdas();
            rel.ShowDialog();
        }

        private void produtosPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelProdutosFornecedor rel = new Relatorios.RelProdutosFornecedor();
            rel.ShowDialog();
        }

        private void receberPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelReceberCliente rel = new Relatorios.RelReceberCliente();
            rel.ShowDialog();
        }

        private void vendasPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelVendaFornecedor rel = new Relatorios.RelVendaFornecedor();
            rel.ShowDialog();
        }

        private void listagemGeralDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelListagemProdutos rel = new Relatorios.RelListagemProdutos();
            rel.ShowDialog();
        }

        private void depósitoDeChequeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.DepositoCheque cheque = new Aplicacoes.DepositoCheque();
            cheque.MdiParent = this;
            cheque.Show();
        }

        private void extratoTicketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.ExtratoTicket ext = new Aplicacoes.ExtratoTicket(parametros.CodEmpresa,"","",0,"");
            ext.ShowDialog();
        }

        private void defineParametrosCaixa(string terminal)
        {
            comando.Parameters.Clear();
            // AddWithValue with a null value leaves the parameter without a value. A missing
            // terminal is therefore sent as an empty string, which matches only CaixaC rows whose
            // Terminal is empty.
            comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
            // The company code is bound as a string, and SQL Server compares it with CodEmp.
            comando.Parameters.AddWithValue("@CodEmp", Convert.ToString(parametros.CodEmpresa));
        }

        /// <summary>
        /// Opens the ticket sales screen, but only after the ticket feature is enabled and, when
        /// sales closing is not separated, after the terminal's register has been checked. The
        /// outcome is one of three: Ticket opens directly; the Caixa form opens after authorisation
        /// (when the open register's date is not today); or AberturaCaixa runs first, and Ticket
        /// follows only if a register was actually opened.
        /// </summary>
        private void cargaTicketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The parameter is read per company in the PDV group with default "N". Only the exact
            // value "N" blocks the feature; any other text continues.
            if (pd.buscaParametroDinamico("UTILIZA_CONTROLE_VENDA_TICKET", parametros.CodEmpresa, "PDV", "UTILIZA CONTROLE DE VENDA POR TICKET. S=SIM N=NÃO, PADRÃO:N", "N") == "N")
            {
                MessageBox.Show("Sistema não configurado para uso de Ticket");
            }
            else
            {
                // If a Ticket form is already open, it is brought forward instead of starting the
                // register checks again. The form is found in OpenForms under the name "Ticket".
                if (Application.OpenForms.OfType<Aplicacoes.Ticket>().Count() > 0)
                { Application.OpenForms["Ticket"].BringToFront(); }
                else
                {
                    // The INI path is built from Environment.CurrentDirectory, so it depends on
                    // the working directory the process was started with.
                    IniFile INI = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

                    //Verificando qual caixa está abrindo para fazer a conferência
                    string Terminal = INI.IniReadValue("CAIXA", "Terminal");

                    // When fechamento_venda_separado is anything other than "N", the register
                    // checks are skipped and Ticket opens directly, as in the final else branch.
                    if (fechamento_venda_separado == "N")
                    {
                        conn.conectar();
                        comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal" +
                        " and Status = 'A' and CodEmp = @CodEmp";
                        defineParametrosCaixa(Terminal);
                        SqlDataReader leitura = comando.ExecuteReader();
                        // COUNT always returns exactly one row, so Read is called without checking
                        // its result. existe_caixa is 0 when the terminal has no open register
                        // (Status 'A') for this company.
                        leitura.Read();
                        int existe_caixa = Int32.Parse(leitura["codigo"].ToString());
                        conn.desconectar();

                        if (existe_caixa >= 1)
                        {
                            conn.conectar();
                            comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal" +
                            " and Status = 'A' and CodEmp = @CodEmp";
                            defineParametrosCaixa(Terminal);
                            // If several open rows match, the date comes from whichever row the
                            // reader returns first.
                            SqlDataReader leitura1 = comando.ExecuteReader();
                            leitura1.Read();
                            // Style 103 formats the date as dd/mm/yyyy. The time part is dropped,
                            // so only the calendar day is compared below.
                            string data_caixa = leitura1["data"].ToString();
                            conn.desconectar();

                            bool bLiberarFechamento = true;

                            DateTime dataa = System.DateTime.Now;
                            // Today's date is turned into a number with the same day-month-year
                            // digit order as the register date. Both values lose a leading zero in
                            // the day in the same way, so equality between them still means the
                            // same calendar day.
                            Int32 data_int = System.Convert.ToInt32(dataa.ToString("ddMMyyyy"));

                            // Removing the slashes leaves eight ddmmyyyy digits, which are parsed
                            // as an integer.
                            Int32 data_int1 = System.Convert.ToInt32(data_caixa.Replace("/", ""));

                            // True when the open register's date is not today's. In that case the
                            // flow leads to the Caixa form instead of Ticket.
                            bLiberarFechamento = ((data_int1 != data_int));

                            if (bLiberarFechamento == true)
                            {
                                // abrimos o tela de usuario para pedir a permissao
                                parametros.permissaousuario = "";
                                parametros.permissaosenha = "";

                                // The credentials are read back from parametros after the dialog
                                // closes. Both were emptied just before, so if they are still
                                // empty, the handler returns without opening anything.
                                Acesso.UsuarioSenha u = new Acesso.UsuarioSenha("Fechar o Caixa");
                                u.ShowDialog();

                                string usuario = parametros.permissaousuario;
                                string senha = parametros.permissaosenha;

                                if (usuario == "" && senha == "")
                                    return;

                                //verifica se usuario tem a permissao ou nao
                                Principal.Classes.buscaPermissaoUsuario verificapermissao = new Principal.Classes.buscaPermissaoUsuario();
                                // Access is granted only when the check returns exactly "S". Any
                                // other result shows the refusal message.
                                if (verificapermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                                {
                                    // The Caixa form is opened instead of Ticket. The session user
                                    // in parametros.usuario is passed to it, not the user who
                                    // authorised.
                                    Classes.Caixa.Caixa caixa = new Classes.Caixa.Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario,posPrinter);
                                    caixa.Show();
                                }
                                else
                                {
                                    MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                // The register is open and dated today, so Ticket opens without
                                // asking for credentials.
                                Aplicacoes.Ticket TicketA = new Aplicacoes.Ticket(parametros.CodEmpresa, parametros.usuario,posPrinter);
                                TicketA.Show();
                            }
                        }
                        else
                        {
                            // No open register was found for this terminal, so AberturaCaixa is
                            // shown as a modal dialog. Ticket opens only if abriucaixa was set to
                            // true while that dialog was shown.
                            AberturaCaixa caixa = new AberturaCaixa(parametros.CodEmpresa,posPrinter);
                            caixa.ShowDialog();
                            if (caixa.abriucaixa == true)
                            {
                                Aplicacoes.Ticket TicketA = new Aplicacoes.Ticket(parametros.CodEmpresa, parametros.usuario,posPrinter);
                                TicketA.Show();
                            }

                        }
                    }
                    else
                    {
                        Aplicacoes.Ticket TicketA = new Aplicacoes.Ticket(parametros.CodEmpresa, parametros.usuario,posPrinter);
                        TicketA.Show();
                    }
                }
            }
        }

        private void pagarPorPlanoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelPagarPlanoContas rel = new Relatorios.RelPagarPlanoContas();
            rel.ShowDialog();
        }

        private void listagemDeProdutosPorSeçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelProdutosSecao rel = new Relatorios.RelProdutosSecao();
            rel.ShowDialog();
        }

        private void transformaçãoDeProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.TransformacaoProdutoMateriaPrima transformacao=new Aplicacoes.TransformacaoProdutoMateriaPrima();
            transformacao.MdiParent = this;
            transformacao.Show();
        }

        private void retornoDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.RetornoBoletoBancario retorno=new Aplicacoes.RetornoBoletoBancario();
            retorno.MdiParent = this;
            retorno.Show();
        }

        private void receitaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadReceita receita=new Aplicacoes.CadReceita();
            receita.MdiParent = this;
            receita.Show();
        }

        private void produçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.ProducaoReceita prodReceita=new Aplicacoes.ProducaoReceita();
            prodReceita.MdiParent = this;
            prodReceita.Show();
        }

        private void receitasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelReceita rel = new Relatorios.RelReceita();
            rel.MdiParent = this;
            rel.Show();
        }

        private void veículoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadVeiculo cadveiculo=new Aplicacoes.CadVeiculo("","","","","","","","","");
            cadveiculo.MdiParent = this;
            cadveiculo.Show();
        }

        private void motoristaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadMotorista cadmotorista=new Aplicacoes.CadMotorista();
            cadmotorista.MdiParent = this;
            cadmotorista.Show();
        }

        private void emitirMDFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Brings forward the form named "EmsisaoMDFE" when one of that type is open. Otherwise
            // it creates a new form as an MDI child.
            if (Application.OpenForms.OfType<Aplicacoes.EmsisaoMDFE>().Count() > 0)
            { Application.OpenForms["EmsisaoMDFE"].BringToFront(); }
            else
            {
                Aplicacoes.EmsisaoMDFE mdfe = new Aplicacoes.EmsisaoMDFE();
                mdfe.MdiParent = this;
                mdfe.Show();
            }
        }

        private void entradaDeMercadoriaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Relatorios.RelEntradaMercadoria rel = new Relatorios.RelEntradaMercadoria();
            rel.MdiParent = this;
            rel.Show();
        }

        /// <summary>
        /// Opens the service-order screen through the same register checks as the ticket entry.
        /// CONTROLA_ABERTURA_CAIXA chooses between the full check, which compares the register date
        /// and asks for authorisation, and a lighter check that only requires some open register.
        /// </summary>
        private void btnOS_Click(object sender, EventArgs e)
        {
            //Verificando se o sistema possui licença e se pode usar a função de Ordem de Serviço
            Principal.Classes.BuscaDadosMilafen lic = new Classes.BuscaDadosMilafen();
            if (!lic.verificaValidade())
            {
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
            }

            if (Application.OpenForms.OfType<Aplicacoes.OrdemServico>().Count() > 0)
            { Application.OpenForms["OrdemServico"].BringToFront(); }
            else
            {
                // This is set before any of the branches below, so it holds "OS" even when the
                // handler later returns at the credential prompt or opens only AberturaCaixa.
                parametros.qualtelaabriu = "OS";

                IniFile INI = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

                //Verificando qual caixa está abrindo para fazer a conferência
                string Terminal = INI.IniReadValue("CAIXA", "Terminal");

                // The parameter is read per company in the VENDA group with default "S". Only the
                // exact value "S" takes the full path; any other value uses the else branch.
                if (pd.buscaParametroDinamico("CONTROLA_ABERTURA_CAIXA", parametros.CodEmpresa, "VENDA", "CONTROLA A ABERTURA DE CAIXA NA ABERTURA DA APLICAÇÃO, SE CONTROLAR, VAI VERIFICAR SE O CAIXA ESTÁ ABERTO OU FECHADO, SE ESTIVER FECHADO, VAI EXIGIR ABRIR, S=SIM N=NÃO PADRÃO:S", "S") == "S")
                {
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal" +
                    " and Status = 'A' and CodEmp = @CodEmp";
                    defineParametrosCaixa(Terminal);
                    SqlDataReader leitura = comando.ExecuteReader();
                    leitura.Read();
                    // COUNT returns a single row, so existe_caixa is 0 or more, and 0 means no
                    // open register for this terminal and company.
                    int existe_caixa = Int32.Parse(leitura["codigo"].ToString());
                    conn.desconectar();

                    if (existe_caixa >= 1)
                    {
                        conn.conectar();
                        comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal" +
                        " and Status = 'A' and CodEmp = @CodEmp";
                        defineParametrosCaixa(Terminal);
                        SqlDataReader leitura1 = comando.ExecuteReader();
                        leitura1.Read();
                        // As in the ticket flow, style 103 gives dd/mm/yyyy, and only the day part
                        // is compared after the slashes are removed.
                        string data_caixa = leitura1["data"].ToString();
                        conn.desconectar();

                        bool bLiberarFechamento = true;

                        DateTime dataa = System.DateTime.Now;
                        Int32 data_int = System.Convert.ToInt32(dataa.ToString("ddMMyyyy"));

                        Int32 data_int1 = System.Convert.ToInt32(data_caixa.Replace("/", ""));

                        // True when the open register's date is not today. The same day-comparison
                        // is used as in the ticket flow.
                        bLiberarFechamento = ((data_int1 != data_int));

                        if (bLiberarFechamento == true)
                        {
                            // abrimos o tela de usuario para pedir a permissao
                            parametros.permissaousuario = "";
                            parametros.permissaosenha = "";

                            Acesso.UsuarioSenha u = new Acesso.UsuarioSenha("FECHAR CAIXA");
                            u.ShowDialog();

                            string usuario = parametros.permissaousuario;
                            string senha = parametros.permissaosenha;

                            // If the credentials dialog leaves both user and password empty, the
                            // handler stops without opening anything.
                            if (usuario == "" && senha == "")
                                return;

                            //verifica se usuario tem a permissao ou nao
                            Principal.Classes.buscaPermissaoUsuario verificapermissao = new Principal.Classes.buscaPermissaoUsuario();
                            // Only the exact result "S" opens the Caixa form here; anything else
                            // shows the refusal.
                            if (verificapermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "S")
                            {
                                Classes.Caixa.Caixa caixa = new Classes.Caixa.Caixa(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                                caixa.Show();
                            }
                            else
                            {
                                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // OrdemServico receives only posPrinter. The company and user are not
                            // passed to it.
                            Principal.Aplicacoes.OrdemServico ordemServico = new Aplicacoes.OrdemServico(posPrinter);
                            ordemServico.Show();
                        }
                    }
                    else
                    {
                        AberturaCaixa caixa = new AberturaCaixa(parametros.CodEmpresa,posPrinter);
                        caixa.ShowDialog();
                        // The service order opens only if the modal AberturaCaixa reports that a
                        // register was opened.
                        if (caixa.abriucaixa == true)
                        {
                            Principal.Aplicacoes.OrdemServico ordemServico = new Aplicacoes.OrdemServico(posPrinter);
                            ordemServico.Show();
                        }

                    }
                    conn.desconectar();
                }
                else
                {
                    // Without register control, the open-register count is still checked, but an
                    // open register of any date is accepted. Only a missing register leads to
                    // AberturaCaixa.
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal" +
                    " and Status = 'A' and CodEmp = @CodEmp";
                    defineParametrosCaixa(Terminal);
                    SqlDataReader leitura = comando.ExecuteReader();
                    leitura.Read();
                    int existe_caixa = Int32.Parse(leitura["codigo"].ToString());
                    conn.desconectar();

                    if (existe_caixa >= 1)
                    {

                        Principal.Aplicacoes.OrdemServico OS = new Aplicacoes.OrdemServico(posPrinter);
                        OS.Show();
                    }
                    else
                    {
                        AberturaCaixa caixa = new AberturaCaixa(parametros.CodEmpresa, posPrinter);
                        caixa.ShowDialog();
                        if (caixa.abriucaixa == true)
                        {
                            Principal.Aplicacoes.OrdemServico ordemServico = new Aplicacoes.OrdemServico(posPrinter);
                            ordemServico.Show();
                        }
                    }
                }
            }
        }

        private void btnAlertaOS_Click(object sender, EventArgs e)
        {
            // buscaAlertaOS runs before the alert report opens. The menu entry below opens the
            // same report without this call.
            buscaAlertaOS();
            Aplicacoes.RelAlertaOS os = new Aplicacoes.RelAlertaOS(parametros.CodEmpresa);
            os.ShowDialog();
        }

        private void alertaDeOSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.RelAlertaOS os = new Aplicacoes.RelAlertaOS(parametros.CodEmpresa);
            os.ShowDialog();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Hides the notifications panel without changing its contents.
            panelNotificacoes.Visible = false;
        }

        private void btnAlertaValidade_Click(object sender, EventArgs e)
        {
            Aplicacoes.ProdutoProximoVencimento prodven = new Aplicacoes.ProdutoProximoVencimento(parametros.CodEmpresa);
            prodven.ShowDialog();
        }

        private void chatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void btnIniciarChat_Click(object sender, EventArgs e)
        {
            

        }

        private void scanntechToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.ConfiguracaoScanntech scanntech = new Aplicacoes.ConfiguracaoScanntech();
            scanntech.MdiParent = this;
            scanntech.Show();
        }

        private void btnProdutoSemGiro_Click(object sender, EventArgs e)
        {
            Aplicacoes.ProdutosSemGiro semgiro = new Aplicacoes.ProdutosSemGiro(parametros.CodEmpresa);
            semgiro.ShowDialog();
        }

        private void btnReceberAtraso_Click(object sender, EventArgs e)
        {
            Aplicacoes.ReceberVencendo receber = new Aplicacoes.ReceberVencendo();
            receber.ShowDialog();
        }

        private void emissãoDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.CriarBoletos cb = new Aplicacoes.CriarBoletos();
            cb.Show();
        }

        private void btnAniversariantes_Click(object sender, EventArgs e)
        {
            Aplicacoes.ClientesAniversariantes anivs = new Aplicacoes.ClientesAniversariantes();
            anivs.ShowDialog();
        }

        private void categoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadCategorias cat = new Aplicacoes.CadCategorias();
            cat.MdiParent = this;
            cat.Show();
        }

        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void vendasCanceladasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cancellations search opens as a modal dialog for the current company.
            Aplic_Busca.BuscaCancelamentoVendas canv=new BuscaCancelamentoVendas(parametros.CodEmpresa);
            canv.ShowDialog();
        }

        private void movimentaçãoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadMovimentacaoEstoque cad=new Aplicacoes.CadMovimentacaoEstoque();
            cad.MdiParent = this;
            cad.Show();
        }

        /// <summary>
        /// Asks for credentials and opens the manual stock movement screen for a user who holds
        /// ACERTAR_ESTOQUE.
        /// </summary>
        private void criarMovimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Abrindo tela de permissoes
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            Acesso.UsuarioSenha u = new Acesso.UsuarioSenha("Acerto de Estoque");
            u.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            // A cancelled or empty prompt leaves both fields empty, and nothing opens.
            if (usuario == "" && senha == "")
                return;

            //verifica se usuario tem a permissao ou nao
            Principal.Classes.buscaPermissaoUsuario verificapermissao = new Principal.Classes.buscaPermissaoUsuario();
            
            // Only an exact "N" refuses access here. Any other result from permissaoUsuario opens
            // the screen, unlike the register checks above, which require "S".
            if (verificapermissao.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE", usuario, senha, "ESTOQUE", "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
            // The form receives the user who authorised in the prompt, not the session user in
            // parametros.usuario.
            Principal.Aplicacoes.LancamentoMovimentacaoEstoque lancamov= new Principal.Aplicacoes.LancamentoMovimentacaoEstoque(usuario);
            lancamov.MdiParent = this;
            lancamov.Show();
            }
        }

        private void transferirProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.TransferenciaProdutos transferencia=new Aplicacoes.TransferenciaProdutos();
            transferencia.MdiParent = this;
            transferencia.Show();
        }

        private void descontoProgressivoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void giroDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelGiroProdutos giro = new Relatorios.RelGiroProdutos();
            giro.MdiParent = this;
            giro.Show();
        }

        private void osPorTécnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelOSTecnico rel = new Relatorios.RelOSTecnico();
            rel.MdiParent = this;
            rel.Show();
        }

        private void desmembramentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.CadDesmembramento desm=new Principal.Aplicacoes.CadDesmembramento();
            desm.MdiParent = this;
            desm.Show();
        }

        private void listaDeDesmembramentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelDesmembramento dem = new Relatorios.RelDesmembramento();
            dem.MdiParent = this;
            dem.Show();
        }

        private void pDVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadPDV pdv = new Aplicacoes.CadPDV();
            pdv.MdiParent = this;
            pdv.Show();
        }

        private void lucratividadeProdutoServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelLucratividadeProdutoServico rel = new Relatorios.RelLucratividadeProdutoServico();
            rel.MdiParent = this;
            rel.Show();
        }

        private void rankingPorMecânicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelRankingMecanico rank = new Relatorios.RelRankingMecanico();
            rank.MdiParent = this;
            rank.Show();
        }

        private void baixasRealizadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelbaixasRealizadas rel = new Relatorios.RelbaixasRealizadas();
            rel.MdiParent = this;
            rel.Show();
        }

        private void comprasPorFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelComprasFornecedor rel = new Relatorios.RelComprasFornecedor();
            rel.MdiParent = this;
            rel.Show();
        }

        private void iAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.IA ia=new Aplicacoes.IA();
            ia.Show();
        }

        private void resumoDeFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.ResumoFatura fat = new Relatorios.ResumoFatura();
            fat.MdiParent = this;
            fat.Show();
        }

        /// <summary>
        /// Asks for credentials and, unless the register permission check returns "N", opens the
        /// blind register count as an MDI child.
        /// </summary>
        private void conferênciaCaixaCegoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //abrimos o tela de usuario para pedir a permissao
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            Acesso.UsuarioSenha u = new Acesso.UsuarioSenha("Caixa");
            u.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            //verifica se usuario tem a permissao ou nao
            Principal.Classes.buscaPermissaoUsuario verificapermissao = new Principal.Classes.buscaPermissaoUsuario();
            // As in criarMovimentação, only "N" refuses access; any other result continues.
            if (verificapermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // CaixaCego receives the session user from parametros.usuario, not the user who
                // was just authorised.
                Principal.Aplicacoes.CaixaCego caixaCego = new Aplicacoes.CaixaCego(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter);
                caixaCego.MdiParent = this;
                caixaCego.Show();
            }
        }

        private void agendamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Agenda ag=new Aplicacoes.Agenda();
            ag.MdiParent = this;
            ag.Show();
        }

        private void fechamentoPedidoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is constructed with 0 and false and attached to this window as an MDI
            // child.
            Principal.Aplicacoes.FechamentoPedidoCliente fechamento=new Aplicacoes.FechamentoPedidoCliente(0,false);
            fechamento.MdiParent = this;
            fechamento.Show();
        }

        private void controleDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ControlePagamento ctrpag=new Aplicacoes.ControlePagamento();
            // ControlePagamento opens as a separate top-level window because no MdiParent is set.
            ctrpag.Show();
        }
    }
}
