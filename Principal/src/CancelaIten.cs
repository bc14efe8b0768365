/*
 * Reads an item number on Enter into parametros.itencancelar. The constructor zeroes it first, so
 * Escape or closing the window leaves 0 for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the number of the item to cancel and hands it back in parametros.itencancelar
    /// (0 when cancelled).
    /// </summary>
    public class CancelaIten : Form
    {
        private TextBox txbItem;

        public CancelaIten()
        {
            parametros.itencancelar = 0;
            InitializeComponent();
        }

        private void CancelaIten_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            if (e.KeyCode != Keys.Return) return;
            e.SuppressKeyPress = true;
            int item;
            // Text that is not a whole number, or a number of 0 or below such as "-3", shows a
            // warning and keeps the window open.
            if (!int.TryParse(txbItem.Text, out item) || item <= 0)
            {
                MessageBox.Show("Informe o número do item", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            parametros.itencancelar = item;
            Close();
        }

        private void InitializeComponent()
        {
            Label lblItem = new Label { Text = "Item a cancelar (Enter confirma, Esc sai)", Location = new Point(12, 12), AutoSize = true };
            this.txbItem = new TextBox { Name = "txbItem", Location = new Point(12, 34), Size = new Size(120, 26), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            this.Controls.AddRange(new Control[] { lblItem, txbItem });
            this.ClientSize = new Size(280, 74);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cancelar item";
            this.KeyDown += new KeyEventHandler(this.CancelaIten_KeyDown);
        }
    }
}
