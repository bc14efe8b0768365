/*
 * Builds a fixed-size modal prompt with a user field and a masked password field. It passes the
 * typed values to the caller through the shared static fields of parametros, not through
 * properties of the form. The constructor clears those fields first, so only Confirmar can fill
 * them. The Acesso subclass only forwards the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the user and password that authorise an operation (the title names it) and hands
    /// them on in parametros.permissaousuario / permissaosenha; the caller checks them against the
    /// user's permissions. Cancelled or closed, both come back empty.
    /// </summary>
    public class UsuarioSenha : Form
    {
        private readonly TextBox txbUsuario = new TextBox();
        private readonly TextBox txbSenha = new TextBox();
        private readonly Button btnConfirmar = new Button();
        private readonly Button btnCancelar = new Button();

        public UsuarioSenha(string titulo)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 150);

            // The title appears twice, as the caption and in bold above the fields.
            Label lblTitulo = new Label { Text = titulo, Location = new Point(12, 9), Size = new Size(276, 20), Font = new Font(Font, FontStyle.Bold) };
            Label lblUsuario = new Label { Text = "Usuário", Location = new Point(12, 40), Size = new Size(70, 20) };
            Label lblSenha = new Label { Text = "Senha", Location = new Point(12, 72), Size = new Size(70, 20) };
            txbUsuario.Location = new Point(90, 37);
            txbUsuario.Size = new Size(198, 20);
            txbUsuario.Name = "txbUsuario";
            txbSenha.Location = new Point(90, 69);
            txbSenha.Size = new Size(198, 20);
            txbSenha.Name = "txbSenha";
            txbSenha.PasswordChar = '*';
            btnConfirmar.Text = "Confirmar";
            btnConfirmar.Location = new Point(132, 110);
            btnConfirmar.Size = new Size(75, 26);
            btnConfirmar.Click += btnConfirmar_Click;
            btnCancelar.Text = "Cancelar";
            btnCancelar.Location = new Point(213, 110);
            btnCancelar.Size = new Size(75, 26);
            // Cancelar closes the dialog through its DialogResult alone. It has no Click handler,
            // so the cleared fields stay empty.
            btnCancelar.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblTitulo, lblUsuario, txbUsuario, lblSenha, txbSenha, btnConfirmar, btnCancelar });
            AcceptButton = btnConfirmar;
            CancelButton = btnCancelar;

            // Cleared at construction, so values left by an earlier prompt never carry over into
            // this one.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The user name is trimmed, but the password is kept exactly as typed, spaces
            // included.
            parametros.permissaousuario = txbUsuario.Text.Trim();
            parametros.permissaosenha = txbSenha.Text;
            // Setting DialogResult closes a dialog opened with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}

namespace Acesso
{
    /// <summary>The same prompt under the name the main form uses.</summary>
    public class UsuarioSenha : Principal.UsuarioSenha
    {
        public UsuarioSenha(string titulo) : base(titulo)
        {
        }
    }
}
