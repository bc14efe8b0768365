/*
 * Event handlers for the main MDI window's financial, registry and tool menus, plus two counters
 * that drive the notification buttons. Most handlers open a child form, either inside this window
 * through MdiParent or as a separate top-level window. Some handlers first check the level
 * parameter "NIVEL_UTILIZACAO_SISTEMA" and block only when it reads "1". Others first check
 * support credentials or a per-user permission. The credential checks share the static fields
 * parametros.permissaousuario and permissaosenha: each such handler clears them, shows
 * UsuarioSenha modally, then reads them back, so that order must be kept.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Counts receivables that fall due today, are still unpaid, have payment type 'CRD' and
        /// have a matching Cliente row. The count then shows or hides btnReceberAtraso.
        /// </summary>
        private void buscaTitulosVencendo()
        {
            int totalReceber = 0;

            // DateTime.Today has a zero time part. The query's range, from today at midnight up to
            // but excluding tomorrow at midnight, therefore matches a due date with any time of
            // day today.
            DateTime hoje = DateTime.Today;

            Classes.ConexaoNova conex = new Classes.ConexaoNova();

            using (var cx = conex.Abrir())
            using (var cmd = new SqlCommand(@"
SELECT COUNT(*) 
FROM ContaReceber rec
INNER JOIN Cliente cli ON cli.Codigo = rec.CodCliente
WHERE rec.DataVencimento >= @DataInicio
  AND rec.DataVencimento <  DATEADD(DAY, 1, @DataInicio)
  AND rec.DataPagamento IS NULL
  AND rec.ValorPago IS NULL
  AND rec.TipoPagamento = 'CRD';
", cx))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@DataInicio", SqlDbType.DateTime).Value = hoje;

                var result = cmd.ExecuteScalar();
                // COUNT(*) returns one row even when nothing matches, so zero normally comes from
                // the query itself. The null and DBNull guard still maps any missing value to
                // zero.
                totalReceber = result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }

            // The notification panel is only ever made visible here. A zero count hides the button
            // but leaves the panel as another counter may have set it.
            if (totalReceber > 0)
            {
                btnReceberAtraso.Visible = true;
                btnReceberAtraso.Text = totalReceber.ToString() + " títulos a receber vencendo!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnReceberAtraso.Visible = false;
                // The text is refreshed even while the button is hidden, so it shows the current
                // count if something else makes the button visible.
                btnReceberAtraso.Text = totalReceber.ToString() + " títulos a receber vencendo!"; ;
            }
        }

        /// <summary>
        /// Counts clients whose birth date has today's day and month, in any year. Clients with a
        /// null Nascimento never match, because DAY and MONTH of NULL compare as unknown. A client
        /// born on 29 February is counted only in years where today is 29 February.
        /// </summary>
        private void buscaClientesAniversariantes()
        {
            int totalClientes = 0;

            Classes.ConexaoNova conex = new Classes.ConexaoNova();
            int diaHoje = DateTime.Today.Day;
            int mesHoje = DateTime.Today.Month;

            using (var cx = conex.Abrir())
            using (var cmd = new SqlCommand(@"
SELECT COUNT(*)
FROM Cliente
WHERE DAY(Nascimento) = @Dia
  AND MONTH(Nascimento) = @Mes;
", cx))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@Dia", SqlDbType.Int).Value = diaHoje;
                cmd.Parameters.Add("@Mes", SqlDbType.Int).Value = mesHoje;

                var result = cmd.ExecuteScalar();
                totalClientes = result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }

            // As with the receivables counter, a zero count hides only this button and never hides
            // the shared panel.
            if (totalClientes > 0)
            {
                btnAniversariantes.Visible = true;
                btnAniversariantes.Text = totalClientes.ToString() + " clientes aniversariantes!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnAniversariantes.Visible = false;
                btnAniversariantes.Text = totalClientes.ToString() + " clientes aniversariantes!"; ;
            }
        }

        /// <summary>
        /// Both credential fields are reset before the modal dialog, so an empty pair afterwards
        /// means the dialog left them unset. That case is treated as a cancel. If only one field is
        /// empty, the handler falls through to the check and shows the refusal message.
        /// </summary>
        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha form = new UsuarioSenha("Empresa");
            form.ShowDialog();

            var usuario = parametros.permissaousuario;
            var senha = parametros.permissaosenha;

            // CANCELOU A TELA
            if (usuario == "" && senha == "")
            {
                return;
            }

            // Access needs one fixed user name together with the password stored under the app
            // setting "SenhaSuporte". If that key is absent, the indexer returns null, and no
            // non-null typed password equals it.
            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                Empresa form1 = new Empresa();
                form1.MdiParent = this;
                form1.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void frmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log form1 = new Log();
            form1.MdiParent = this;
            form1.Show();
        }

        private void toolStripStatusLabel8_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the value "1" blocks the form. Any other value returned by the parameter lookup,
        /// such as "2" or "3", opens Contas a Pagar.
        /// </summary>
        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //VERIFICA NÍCEL DE UTILIZAÇÃO DO SISTEMA
            String nivelUtil = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUtil == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                ContasPagar form1 = new ContasPagar(parametros.usuario, parametros.CodEmpresa, "");
                form1.MdiParent = this;
                form1.Show();
            }

        }

        /// <summary>
        /// The type test and the name lookup must agree. Bringing the form to the front works only
        /// if the open Fornecedor instance has the Name "Fornecedor", because the OpenForms indexer
        /// searches by Name.
        /// </summary>
        private void fornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VERIFICA SE O FORM JÁ ESTÁ ABERTO
            if (Application.OpenForms.OfType<Fornecedor>().Count() > 0)
            {
                Application.OpenForms["Fornecedor"].BringToFront();
            }
            else
            {
                Fornecedor form1 = new Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
                form1.MdiParent = this;
                form1.Show();
            }
        }

        private void tipoDeContasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TipoContasPagar form1 = new TipoContasPagar();
            form1.MdiParent = this;
            form1.Show();
        }

        private void contasAReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContasReceber form1 = new ContasReceber();
            form1.MdiParent = this;
            form1.Show();
        }

        private void pedidoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrepdv();
        }

        private void produtosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the Enter key is marked as handled, which stops further default handling of that
        /// key press. Every other key passes through unchanged.
        /// </summary>
        private void frmPrincipal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void cartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cartao form1 = new Cartao();
            form1.MdiParent = this;
            form1.Show();
        }

        private void baixaDeReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrebaixareceber();
        }

        private void entradaDeMercadoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EntradaMercadoria form1 = new EntradaMercadoria(false, "");
            form1.MdiParent = this;
            form1.Show();
        }

        /// <summary>
        /// Uses the same level gate as Contas a Pagar, where only "1" is refused.
        /// </summary>
        private void lancRápidoPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //VERIFICA NÍCEL DE UTILIZAÇÃO DO SISTEMA
            String nivelUtil = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUtil == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                LancamentoRapidoPagar form1 = new LancamentoRapidoPagar();
                form1.MdiParent = this;
                form1.Show();
            }
        }

        /// <summary>
        /// Same level gate. The list form gets no MdiParent, so it opens as its own top-level
        /// window outside this MDI container.
        /// </summary>
        private void listarContasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //VERIFICA NÍCEL DE UTILIZAÇÃO DO SISTEMA
            String nivelUtil = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUtil == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                ListarContasPagar form1 = new ListarContasPagar();
                form1.Show();
            }
        }

        /// <summary>
        /// Does the same as the Vendas menu item, so both entry points stay in step.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            buscaVendas();
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            // Unlike the menu item for the same screen, this opens EntradaMercadoria as a separate
            // window rather than as an MDI child.
            EntradaMercadoria form1 = new EntradaMercadoria(false, "");
            form1.Show();
        }

        /// <summary>
        /// Closing the main window ends the whole application. That includes the non-MDI windows
        /// opened from here, which would otherwise stay open.
        /// </summary>
        private void frmPrincipal_FormClosed(object sender, FormClosedEventArgs e)
        {

            Application.Exit();
        }

        /// <summary>
        /// Uses the same clear, dialog, read and support-credential sequence as the Empresa item.
        /// Only the dialog caption and the form opened differ.
        /// </summary>
        private void parâmetrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha form = new UsuarioSenha("Parâmnetros");
            form.ShowDialog();

            var usuario = parametros.permissaousuario;
            var senha = parametros.permissaosenha;

            // CANCELOU A TELA
            if (usuario == "" && senha == "")
            {
                return;
            }

            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                Parametros form1 = new Parametros();
                form1.MdiParent = this;
                form1.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void baixaDePagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //VERIFICA NÍCEL DE UTILIZAÇÃO DO SISTEMA
            String nivelUtil = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelUtil == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
            }
            else
            {
                BaixaPagar form1 = new BaixaPagar();
                form1.MdiParent = this;
                form1.Show();
            }
        }

        /// <summary>
        /// Opens the Usuario form as a separate window with two empty arguments, leaving this
        /// window and its MDI children open.
        /// </summary>
        private void btnTrocarEmpresa_Click(object sender, EventArgs e)
        {
            Usuario form1 = new Usuario("", "");
            form1.Show();
        }

        private void lancRápidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LancamentoRapidoReceber form1 = new LancamentoRapidoReceber();
            form1.MdiParent = this;
            form1.Show();
        }

        private void agendarPostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AgendarPost form1 = new AgendarPost(0);
            form1.Show();
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Backup form1 = new Backup();
            form1.MdiParent = this;
            form1.Show();
        }

        /// <summary>
        /// Restoring a backup is guarded by the same fixed support credentials as Empresa and
        /// Parâmetros.
        /// </summary>
        private void restaurarBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha form = new UsuarioSenha("Restaurar Backup");
            form.ShowDialog();

            var usuario = parametros.permissaousuario;
            var senha = parametros.permissaosenha;

            // CANCELOU A TELA
            if (usuario == "" && senha == "")
            {
                return;
            }

            if (usuario == "MILAFEN" && senha == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"])
            {
                RestaurarBackup form1 = new RestaurarBackup();
                form1.MdiParent = this;
                form1.Show();
            }
            else
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void consultarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConsultarEstoque form1 = new ConsultarEstoque();
            form1.MdiParent = this;
            form1.Show();
        }

        private void vendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscaVendas();
        }

        /// <summary>
        /// Keeps a single Condicional instance, found by type and brought to the front by the Name
        /// "Condicional". A new instance gets this window's posPrinter and opens outside the MDI
        /// container.
        /// </summary>
        private void condicionalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VERIFICA SE O FORM JÁ ESTÁ ABERTO
            if (Application.OpenForms.OfType<Condicional>().Count() > 0)
            {
                Application.OpenForms["Condicional"].BringToFront();
            }
            else
            {
                Condicional frm = new Condicional(posPrinter)
                {
                };
                frm.Show();
            }
        }

        /// <summary>
        /// Refund of a receivable settlement passes two gates in order. First the typed credentials
        /// must hold the estorno permission. Then the current terminal must have at least one open
        /// cash register for the current company.
        /// </summary>
        private void estornoBaixaReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha form = new UsuarioSenha("Estorno de Baixa");
            form.ShowDialog();

            var usuario = parametros.permissaousuario;
            var senha = parametros.permissaosenha;

            // CANCELOU A TELA
            if (usuario == "" && senha == "")
            {
                return;
            }

            // Estorno is checked against the permission "ESTORNA_BAIXA" for the credentials typed
            // in, and "N" means refused.
            Classes.buscaPermissaoUsuario checaUsu = new Classes.buscaPermissaoUsuario();
            var permissao = checaUsu.permissaoUsuario("PermEstornarBaixa", "PERMISSAO", "ESTORNA_BAIXA", usuario, senha, "FINANCEIRO", "PERMITE ESTORNAR A BAIXA RECEBER REALIZADA");
            if (permissao == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para estornar!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The terminal comes from Parametros.ini in the process's current working
                // directory, section CAIXA, key Terminal. The file is located relative to that
                // directory, not to the executable.
                IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
                String terminal = ini.IniReadValue("CAIXA", "Terminal");

                conn.conectar();
                // Reuses the shared conn and comando fields. Clearing Parameters first is
                // required, because leftover parameters from an earlier use of the same command
                // would collide with @Terminal and @CodEmp. Only rows with Status 'A' count.
                comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                comando.Parameters.Clear();
                // A missing INI value becomes an empty string so the parameter always has a value.
                comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                SqlDataReader dr = comando.ExecuteReader();
                // COUNT always returns exactly one row, so a single Read is enough before indexing
                // the "codigo" column.
                dr.Read();
                int cont = int.Parse(dr["codigo"].ToString());
                conn.desconectar();

                // With zero open registers for this terminal and company, the estorno form is
                // never opened and only a notice is shown.
                if (cont < 1)
                {
                    MessageBox.Show("Sem dados para estorno!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // The refund form receives the same posPrinter instance held by this window.
                    EstornoBaixaReceber form1 = new EstornoBaixaReceber(this.posPrinter);
                    form1.MdiParent = this;
                    form1.Show();
                }
            }
        }

        private void impressorasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Impressoras form1 = new Impressoras();
            form1.MdiParent = this;
            form1.Show();
        }

        /// <summary>
        /// The validity check runs before the open-form check. When validity has expired, neither
        /// an existing nor a new EmissaoNFE window is shown.
        /// </summary>
        private void emitirNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Classes.BuscaDadosMilafen buscaMilafen = new Classes.BuscaDadosMilafen();
            if (!buscaMilafen.verificaValidade())
            {
                MessageBox.Show("Validade do sistema expirada! Feche o sistema e abra novamente para realizar a liberação!");
                return;
            }


            // VERIFICA SE O FORM JÁ ESTÁ ABERTO
            if (Application.OpenForms.OfType<EmissaoNFE>().Count() > 0)
            {
                Application.OpenForms["EmissaoNFE"].BringToFront();
            }
            else
            {
                EmissaoNFE frm = new EmissaoNFE("")
                {
                };
                frm.Show();
            }
        }

        private void nCMToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            NCM form1 = new NCM("");
            form1.MdiParent = this;
            form1.Show();
        }

        private void cFOPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CFOP form1 = new CFOP();
            form1.MdiParent = this;
            form1.Show();
        }
    }
}
