using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Shows the sale warning that stopped a sale. A warning that may be released is released
    /// only by a user with the LIBERA_CRITICA permission who signs in for it: the recorded warning is marked released with that user
    /// and parametros.liberoucritica becomes true. Otherwise the sale stays stopped.
    /// </summary>
    public class CriticaVenda : Form
    {
        private string codigoCritica;

        public CriticaVenda(string critica, string mensagem, string codigoCritica, bool libera, int codigoEmpresa, string terminal, string usuario)
        {
            this.codigoCritica = codigoCritica;
            parametros.liberoucritica = false;
            Button btnLiberar = new Button { Text = "Liberar", Location = new Point(12, 70), Size = new Size(90, 27), Enabled = libera };
            Button btnFechar = new Button { Text = "Fechar", Location = new Point(282, 70), Size = new Size(90, 27) };
            btnLiberar.Click += new EventHandler(this.btnLiberar_Click);
            btnFechar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { new Label { Text = mensagem, Location = new Point(12, 12), Size = new Size(360, 50) }, btnLiberar, btnFechar });
            this.ClientSize = new Size(384, 106);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Crítica de Venda: " + critica;
        }

        private void btnLiberar_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha user_senha = new UsuarioSenha("Liberar Crítica");
            user_senha.ShowDialog();
            if (new Classes.buscaPermissaoUsuario().permissaoUsuario("LiberaCriticaVenda", "PERMISSAO", "LIBERA_CRITICA", parametros.permissaousuario, parametros.permissaosenha, "VENDAS", "PERMITE LIBERAR CRÍTICA DE VENDAS") != "S")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para liberar a crítica!");
                return;
            }
            new Classes.CriticaVenda().atualizaCritica(codigoCritica, parametros.permissaousuario, "S");
            parametros.liberoucritica = true;
            Close();
        }
    }
}
