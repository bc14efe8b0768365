/*
 * Blocking prompt that closes on its own only after a withdrawal. Retirada asks for credentials
 * through UsuarioSenha, checks the cash-register permission and opens RetiradaCaixa, while Sair or
 * Escape closes the prompt as a cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.PosPrinter;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Shown when the drawer holds more cash than the alert value and the withdrawal is mandatory:
    /// it asks for a user with the register permission and opens RetiradaCaixa; the caller reads the
    /// balance again afterwards.
    /// </summary>
    public class BloqueioRetiradaCaixa : Form
    {
        /// <summary>
        /// Passed on to RetiradaCaixa.
        /// </summary>
        private readonly ACBrPosPrinter posPrinter;

        public BloqueioRetiradaCaixa(ACBrPosPrinter posPrinter)
        {
            this.posPrinter = posPrinter;
            InitializeComponent();
        }

        private void btnRetirada_Click(object sender, EventArgs e)
        {
            // Cleared first so that credentials left from an earlier prompt are not reused; if
            // both are still empty afterwards, none were given.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuarioSenha = new UsuarioSenha("Retirada do Caixa");
            usuarioSenha.ShowDialog();
            string usu = parametros.permissaousuario;
            string senha = parametros.permissaosenha;
            if (usu == "" && senha == "")
                return;
            Classes.buscaPermissaoUsuario permissao = new Classes.buscaPermissaoUsuario();
            // Only "N" refuses; any other answer goes on to the withdrawal.
            if (permissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usu, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            RetiradaCaixa retirada = new RetiradaCaixa(usu, parametros.CodEmpresa, posPrinter);
            retirada.ShowDialog();
            // Without a withdrawal, the window stays open for another try.
            if (retirada.retirou)
                Close();
        }

        private void InitializeComponent()
        {
            Label lbl = new Label { Text = "O valor em dinheiro no caixa atingiu o limite.\nFaça a retirada (sangria) para continuar vendendo.", Location = new Point(12, 12), Size = new Size(360, 40), Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold), ForeColor = Color.DarkRed };
            Button btnRetirada = new Button { Text = "Retirada", Location = new Point(152, 60), Size = new Size(100, 27) };
            Button btnSair = new Button { Text = "Sair", Location = new Point(262, 60), Size = new Size(100, 27), DialogResult = DialogResult.Cancel };
            btnRetirada.Click += new EventHandler(this.btnRetirada_Click);
            this.Controls.AddRange(new Control[] { lbl, btnRetirada, btnSair });
            this.CancelButton = btnSair;
            this.ClientSize = new Size(376, 98);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Retirada obrigatória";
        }
    }
}
