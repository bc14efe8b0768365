/*
 * Menu handlers for the finance, registration and admin items of the main form, plus a count of
 * today's customer birthdays that drives a notification button. Most handlers create a form and
 * show it as an MDI child of this menu; a few open single-instance windows or separate top-level
 * windows. Several handlers first read the NIVEL_UTILIZACAO_SISTEMA setting and refuse at level 1.
 * Others show the UsuarioSenha dialog, which hands back the typed user and password through the
 * shared parametros.permissaousuario and permissaosenha fields; those fields must be cleared
 * before the dialog and read after it.
 */
using Principal;
using Principal.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        private void buscaClientesAniversariantes()
        {
            int quantidadeAniversariantes = 0;
            ConexaoNova conexao = new ConexaoNova();
            int diaAtual = DateTime.Today.Day;
            int mesAtual = DateTime.Today.Month;
            using (var conn = conexao.Abrir())
            {
                // The connection and command are disposed by the using blocks, so nothing stays
                // open after the count is read.
                using (var comando = new System.Data.SqlClient.SqlCommand(@"
SELECT COUNT(*)
FROM Cliente
WHERE DAY(Nascimento) = @Dia
  AND MONTH(Nascimento) = @Mes;
", conn))
                {
                    // Allows up to 120 seconds for the query before the command times out.
                    comando.CommandTimeout = 120;
                    comando.Parameters.Add("@Dia", System.Data.SqlDbType.Int).Value = diaAtual;
                    comando.Parameters.Add("@Mes", System.Data.SqlDbType.Int).Value = mesAtual;
                    var r = comando.ExecuteScalar();
                    // COUNT(*) always returns one row. The guard keeps quantidadeAniversariantes
                    // at 0 if the scalar still comes back null or DBNull.
                    quantidadeAniversariantes = (r != null && r != DBNull.Value) ? Convert.ToInt32(r) : 0;
                }
            }
            if (quantidadeAniversariantes > 0)
            {
                btnAniversariantes.Visible = true;
                btnAniversariantes.Text = quantidadeAniversariantes.ToString() + " clientes aniversariantes!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnAniversariantes.Visible = false;
                btnAniversariantes.Text = quantidadeAniversariantes.ToString() + " clientes aniversariantes!";
            }
        }


        private void menuEmpresa_Click(object sender, EventArgs e)
        {
            // Clearing the shared fields first keeps a previous login from being reused if the
            // dialog is closed without input.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            Principal.UsuarioSenha f = new Principal.UsuarioSenha("Empresa");
            // ShowDialog blocks until the login dialog closes, so the fields read below hold what
            // was typed in it.
            f.ShowDialog();

            string perUser = parametros.permissaousuario;
            string perPass = parametros.permissaosenha;

            // Both fields empty is treated as a cancel and returns without a message. If only one
            // field is filled, the code goes on to the check and shows the error.
            if (perUser == "" && perPass == "")
                return;
            // Only the support user with the password of the SenhaMaster setting opens Empresa.
            // Any other entry gets the "not found" message.
            if (perUser == "MILAFEN" && perPass == System.Configuration.ConfigurationManager.AppSettings["SenhaMaster"])
            {
                var frmEmpresa = new Principal.Empresa();
                frmEmpresa.MdiParent = this;
                frmEmpresa.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }        
        }

        private void menuLog_Click(object sender, EventArgs e)
        {
            var frmLog = new Principal.Log();
            frmLog.MdiParent = this;
            frmLog.Show();
        }

        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The level is looked up again on each click, with "3" as the default passed last.
            // Only the exact value "1" blocks; "2", "3" or any other text opens the form.
            String nivelUso = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUso == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                // The current user and company code come from the shared parametros values set at
                // login.
                var frmContaPagar = new Principal.ContasPagar(Principal.parametros.usuario, Principal.parametros.CodEmpresa, "");
                frmContaPagar.MdiParent = this;
                frmContaPagar.Show();
            }
        }

        private void fornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps a single Fornecedor window. The name lookup brings it to the front only if the
            // open form's Name is "Fornecedor".
            if (Application.OpenForms.OfType<Fornecedor>().Count() > 0)
                Application.OpenForms["Fornecedor"].BringToFront();
            else
            {
                var frmFornecedor = new Principal.Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
                frmFornecedor.MdiParent = this;
                frmFornecedor.Show();
            }
        }

        private void contasAReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmContaReceber = new Principal.ContasReceber();
            frmContaReceber.MdiParent = this;
            frmContaReceber.Show();
        }

        private void Menu_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter (character 13) as handled, so the form does no further processing of
            // that key press.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
            }
        }

        private void cartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmCartao= new Principal.Cartao();
            frmCartao.MdiParent = this;
            frmCartao.Show();
        }

        private void baixaDeReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.abrebaixareceber();            
        }

        private void entradaDeMercadoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmEntradaMercadoria = new Principal.EntradaMercadoria(false,"");
            frmEntradaMercadoria.MdiParent = this;
            frmEntradaMercadoria.Show();
        }

        private void lancRápidoPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same level 1 gate as contas a pagar.
            String nivelUso = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUso == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                var frmLançrapContPagar = new Principal.LancamentoRapidoPagar();
                frmLançrapContPagar.MdiParent = this;
                frmLançrapContPagar.Show();
            }
        }

        private void listarContasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String nivelUso = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUso == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                // Shown without an MdiParent, so this list opens as its own top-level window and
                // not inside the menu.
                var frmListarConta = new Principal.ListarContasPagar();
                frmListarConta.Show();
            }
        }

        private void Menu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the menu ends the application, which also closes windows that are not MDI
            // children.
            Application.Exit();
        }

        private void parâmetrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same login flow as menuEmpresa, with the same user and setting required to open
            // Parametros.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            Principal.UsuarioSenha f = new Principal.UsuarioSenha("Parâmnetros");
            f.ShowDialog();
            

            string perUser= parametros.permissaousuario;
            string perPass = parametros.permissaosenha;
    
            if (perUser == "" && perPass == "")
                return;
            if (perUser== "MILAFEN" && perPass == System.Configuration.ConfigurationManager.AppSettings["SenhaMaster"])
            {
                var frmPar = new Principal.Parametros();
                frmPar.MdiParent = this;
                frmPar.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }          
        }

        private void baixaDePagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same level 1 gate as contas a pagar.
            String nivelUso = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUso == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                var frmBaixaPagar = new Principal.BaixaPagar();
                frmBaixaPagar.MdiParent = this;
                frmBaixaPagar.Show();
            }
        }

        private void lancRápidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmLancrapContReceber = new Principal.LancamentoRapidoReceber();
            frmLancrapContReceber.MdiParent = this;
            frmLancrapContReceber.Show();
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmBackup = new Principal.Backup();
            frmBackup.MdiParent = this;
            frmBackup.Show();
        }

        private void consultarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmConsultarEstoque = new Principal.ConsultarEstoque();
            // Opened as a separate window, not an MDI child.
            frmConsultarEstoque.Show();
        }

        private void vendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buscaVendas();
            
        }

        private void condicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Single-instance check, like Fornecedor. The new window gets this menu's posPrinter
            // and opens outside the MDI area.
            if (Application.OpenForms.OfType<Condicional>().Count() > 0)
                Application.OpenForms["Condicional"].BringToFront();
            else
            {

                var frmCondicional = new Principal.Condicional(this.posPrinter);
                frmCondicional.Show();
            }
        }

        private void estornoBaixaReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            Principal.UsuarioSenha f = new Principal.UsuarioSenha("Estorno de Baixa");
            f.ShowDialog();

            string perUser = parametros.permissaousuario;
            string perPass = parametros.permissaosenha;

            // Returns silently when the login dialog was left empty.
            if (perUser == "" && perPass == "")
                return;
            buscaPermissaoUsuario p = new buscaPermissaoUsuario();
            // Asks for the ESTORNA_BAIXA permission of the typed user. Only the answer "N" stops
            // here; any other answer continues.
            string perm = p.permissaoUsuario("PermEstornarBaixa", "PERMISSAO", "ESTORNA_BAIXA", perUser, perPass, "FINANCEIRO", "PERMITE ESTORNAR A BAIXA RECEBER REALIZADA");
            if (perm == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para estornar!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The terminal code comes from Parametros.ini in the current working directory,
            // section CAIXA, key Terminal.
            Principal.IniFile IniFile = new Principal.IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string codigocaixa = IniFile.IniReadValue("CAIXA", "Terminal");
            // Uses the class-level conn and comando, not the locals of the birthday count.
            // Clearing Parameters drops any values left by an earlier use of the shared command.
            conn.conectar();
            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Terminal", (object)codigocaixa ?? DBNull.Value);
            comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
            System.Data.SqlClient.SqlDataReader dr;
            dr = comando.ExecuteReader();
            // COUNT returns a single row, so one Read moves to the value that is parsed below.
            dr.Read();
            Int32 rows = Int32.Parse(dr["codigo"].ToString());
            conn.desconectar();
            // Reversal opens only when this terminal has at least one cash register with status
            // 'A' for the current company. For example, one matching row gives rows = 1 and opens
            // EstornoBaixaReceber; zero rows shows the notice instead.
            if (rows >= 1)
            {
                var frmEstornoBaixar = new Principal.EstornoBaixaReceber(this.posPrinter);
                frmEstornoBaixar.MdiParent = this;
                frmEstornoBaixar.Show();
            }
            else
            {
                MessageBox.Show("Sem dados para estorno!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void impressorasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmImpressoras= new Principal.Impressoras();
            frmImpressoras.MdiParent = this;
            frmImpressoras.Show();
        }

        private void nFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscaDadosMilafen dados = new BuscaDadosMilafen();
            // The expiry message does not return, so the NF-e window is still brought up or opened
            // after it.
            if (dados.verificaValidade() == false)
            {
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
            }
            // Single-instance check by type and form name, as with Fornecedor. The NF-e window
            // opens outside the MDI area.
            if (Application.OpenForms.OfType<EmissaoNFE>().Count() > 0)
                Application.OpenForms["EmissaoNFE"].BringToFront();
            else
            {
                var frmEmissaoNFE = new Principal.EmissaoNFE("");
                frmEmissaoNFE.Show();
            }
        }

        private void nCMToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var frmNCM = new Principal.NCM("");
            frmNCM.MdiParent = this;
            frmNCM.Show();
        }

        private void cFOPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var frmCFOP = new Principal.CFOP();
            frmCFOP.MdiParent = this;
            frmCFOP.Show();
        }
    }
}
