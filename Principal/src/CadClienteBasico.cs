/*
 * Builds its controls in the constructor and, on Gravar, inserts one Cliente row from the typed
 * name, CPF and phone, then closes. The name passed in only pre-fills the name box.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>Quick customer registration from the PDV: name, CPF and phone make a Cliente row.</summary>
    public class CadClienteBasico : Form
    {
        public CadClienteBasico(string nome)
        {
            Label l1 = new Label { Text = "Nome", Location = new Point(12, 10), AutoSize = true };
            TextBox txbNome = new TextBox { Text = nome, Location = new Point(12, 28), Size = new Size(300, 20) };
            Label l2 = new Label { Text = "CPF", Location = new Point(12, 54), AutoSize = true };
            TextBox txbCpf = new TextBox { Location = new Point(12, 72), Size = new Size(140, 20) };
            Label l3 = new Label { Text = "Telefone", Location = new Point(162, 54), AutoSize = true };
            TextBox txbTelefone = new TextBox { Location = new Point(162, 72), Size = new Size(150, 20) };
            Button btn = new Button { Text = "Gravar", Location = new Point(212, 102), Size = new Size(100, 27) };
            // The handler captures the local text boxes, so the form keeps no fields of its own.
            // An empty or blank name stops here with a message, and nothing is written.
            btn.Click += (s, e) =>
            {
                if (txbNome.Text.Trim() == "") { MessageBox.Show("Informe o nome do cliente"); return; }
                using (SqlConnection con = new Classes.ConexaoNova().Abrir())
                {
                    // New customers start active, not blocked for credit sales and as a natural
                    // person ('F'). Each row is stamped with the server time and the logged user,
                    // which is empty when parametros.usuario is null.
                    SqlCommand cmd = new SqlCommand("insert into Cliente (Nome, Cpf, Telefone, Inativo, BloqueiaVendaCrediario, FisicaJuridica, DataHoraUltimaGravacao, UsuarioUltimaGravacao) values (@nome, @cpf, @telefone, 'N', 'N', 'F', getdate(), @usuario)", con);
                    cmd.Parameters.AddWithValue("@nome", txbNome.Text.Trim());
                    // The CPF is saved trimmed but otherwise as typed, punctuation included.
                    // CPFFinalVendaPDV strips '.', '-' and '/' when it searches, so either form is
                    // found later.
                    cmd.Parameters.AddWithValue("@cpf", txbCpf.Text.Trim());
                    cmd.Parameters.AddWithValue("@telefone", txbTelefone.Text.Trim());
                    cmd.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                    cmd.ExecuteNonQuery();
                }
                Close();
            };
            this.Controls.AddRange(new Control[] { l1, txbNome, l2, txbCpf, l3, txbTelefone, btn });
            this.ClientSize = new Size(326, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Cliente";
        }
    }
}
