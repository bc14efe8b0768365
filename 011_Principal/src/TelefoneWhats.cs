using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks the WhatsApp number a receipt goes to. Confirming hands back the digits in
    /// numeroTelefone; closing leaves it empty.
    /// </summary>
    public class TelefoneWhats : Form
    {
        public string numeroTelefone { get; set; }

        public TelefoneWhats()
        {
            numeroTelefone = "";
            TextBox txbTelefone = new TextBox { Location = new Point(80, 12), Size = new Size(150, 20) };
            Button btnConfirmar = new Button { Text = "Enviar", Location = new Point(142, 42), Size = new Size(88, 27) };
            btnConfirmar.Click += (s, e) => { numeroTelefone = new string(System.Array.FindAll(txbTelefone.Text.ToCharArray(), char.IsDigit)); Close(); };
            this.Controls.AddRange(new Control[] { new Label { Text = "Telefone", Location = new Point(12, 15), AutoSize = true }, txbTelefone, btnConfirmar });
            this.AcceptButton = btnConfirmar;
            this.ClientSize = new Size(242, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WhatsApp";
        }
    }
}
