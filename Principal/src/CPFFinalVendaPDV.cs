/*
 * Looks up a customer by CPF/CNPJ on Enter and writes the match to the shared parametros fields.
 * Escape, or Enter on an empty box, closes without a lookup. A number with no matching customer
 * shows a message and keeps the window open for another try.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks the customer's CPF/CNPJ on the PDV and, when a customer has it, hands the customer back in
    /// parametros.codigoclientepdv / nomeclientepdv (left 0 / "" otherwise).
    /// </summary>
    public class CPFFinalVendaPDV : Form
    {
        private TextBox txbCPF;

        public CPFFinalVendaPDV()
        {
            InitializeComponent();
        }

        private void confirma()
        {
            string digitos = new string(txbCPF.Text.Where(char.IsDigit).ToArray());
            if (digitos != "")
            {
                using (SqlConnection con = new Classes.ConexaoNova().Abrir())
                {
                    // The stored Cpf has its dots, dashes and slashes stripped before the
                    // comparison, so a stored "12.345.678/0001-90" matches the typed digits
                    // 12345678000190; only the first row read is used.
                    SqlCommand cmd = new SqlCommand("select Codigo, Nome from Cliente where replace(replace(replace(Cpf,'.',''),'-',''),'/','') = @cpf", con);
                    cmd.Parameters.AddWithValue("@cpf", digitos);
                    using (SqlDataReader r = cmd.ExecuteReader())
                        if (r.Read())
                        {
                            parametros.codigoclientepdv = Convert.ToInt32(r["Codigo"]);
                            parametros.nomeclientepdv = Convert.ToString(r["Nome"]);
                        }
                }
                // A code of 0 after the lookup is taken as no match. The text is selected so that
                // the next typing replaces it.
                if (parametros.codigoclientepdv == 0)
                {
                    MessageBox.Show("Cliente não encontrado com este CPF/CNPJ", "Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbCPF.SelectAll();
                    return;
                }
            }
            Close();
        }

        private void CPFFinalVendaPDV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return) { confirma(); e.SuppressKeyPress = true; }
        }

        private void InitializeComponent()
        {
            Label lbl = new Label { Text = "CPF/CNPJ do cliente (Enter vazio: sem cliente)", Location = new Point(12, 12), AutoSize = true };
            this.txbCPF = new TextBox { Name = "txbCPF", Location = new Point(12, 32), Size = new Size(200, 20) };
            this.Controls.AddRange(new Control[] { lbl, txbCPF });
            this.ClientSize = new Size(300, 66);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CPF do Cliente";
            this.KeyDown += new KeyEventHandler(this.CPFFinalVendaPDV_KeyDown);
        }
    }
}
