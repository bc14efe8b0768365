using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks, at the end of a sale, whether and how to print the receipt: the number of copies
    /// (0 = no print), a PDF, a WhatsApp message. Shows the change it is given. The choice to print
    /// is also handed back in parametros.imprimepdv ("S" or "N").
    /// </summary>
    public class ImpressaoPDV : Form
    {
        public int copias { get; set; }
        public bool pdf { get; set; }
        public bool whats { get; set; }
        private NumericUpDown numCopias;
        private CheckBox chkPDF;
        private CheckBox chkWhats;
        private Label lblTroco;

        public ImpressaoPDV(string troco)
        {
            InitializeComponent();
            // Leaving by Esc, Não imprimir or the close box keeps these: no copies and "N".
            copias = 0;
            parametros.imprimepdv = "N";
            lblTroco.Text = "Troco: " + (troco == "" ? "0,00" : troco);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            copias = (int)numCopias.Value;
            pdf = chkPDF.Checked;
            whats = chkWhats.Checked;
            // Copies, a PDF or WhatsApp each count as printing.
            parametros.imprimepdv = copias > 0 || pdf || whats ? "S" : "N";
            Close();
        }

        private void ImpressaoPDV_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview sends keys to the form first. Enter is suppressed so the focused control
            // does not act on it too.
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; btnImprimir_Click(sender, e); }
        }

        private void InitializeComponent()
        {
            this.lblTroco = new Label { Location = new Point(12, 10), Size = new Size(260, 24), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            Label lblCopias = new Label { Text = "Cópias do comprovante", Location = new Point(12, 44), AutoSize = true };
            this.numCopias = new NumericUpDown { Location = new Point(160, 42), Size = new Size(60, 20), Minimum = 0, Maximum = 9, Value = 1 };
            this.chkPDF = new CheckBox { Text = "Gerar PDF", Location = new Point(12, 72), AutoSize = true };
            this.chkWhats = new CheckBox { Text = "Enviar por WhatsApp", Location = new Point(110, 72), AutoSize = true };
            Button btnImprimir = new Button { Text = "Imprimir (Enter)", Location = new Point(12, 102), Size = new Size(120, 27) };
            Button btnNao = new Button { Text = "Não imprimir (Esc)", Location = new Point(150, 102), Size = new Size(120, 27) };
            btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            btnNao.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { lblTroco, lblCopias, numCopias, chkPDF, chkWhats, btnImprimir, btnNao });
            this.ClientSize = new Size(284, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Impressão";
            this.KeyDown += new KeyEventHandler(this.ImpressaoPDV_KeyDown);
        }
    }
}
