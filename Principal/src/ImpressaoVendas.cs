using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks how to print a sale, exchange, return or quote: full page ("GRÁFICA") or receipt
    /// ("CUPOM"), handed back in parametros.impressaovenda ("" for no print; closing the window leaves the
    /// caller's value),
    /// with the number of copies, a PDF, a WhatsApp message and, for quotes, whether to leave
    /// the values out.
    /// </summary>
    public class ImpressaoVendas : Form
    {
        public int copias { get; set; }
        public bool pdf { get; set; }
        public bool whats { get; set; }
        public bool omitirValores { get; set; }
        private NumericUpDown numCopias;
        private CheckBox chkPDF;
        private CheckBox chkWhats;
        private CheckBox chkOmitir;

        public ImpressaoVendas(bool orcamento)
        {
            InitializeComponent();
            chkOmitir.Visible = orcamento;
            copias = 1;
        }

        private void escolhe(string impressao)
        {
            parametros.impressaovenda = impressao;
            copias = (int)numCopias.Value;
            pdf = chkPDF.Checked;
            whats = chkWhats.Checked;
            omitirValores = chkOmitir.Checked;
            Close();
        }

        private void InitializeComponent()
        {
            this.numCopias = new NumericUpDown { Location = new Point(70, 10), Size = new Size(50, 20), Minimum = 1, Maximum = 9, Value = 1 };
            this.chkPDF = new CheckBox { Text = "Gerar PDF", Location = new Point(12, 38), AutoSize = true };
            this.chkWhats = new CheckBox { Text = "WhatsApp", Location = new Point(110, 38), AutoSize = true };
            this.chkOmitir = new CheckBox { Text = "Omitir valores", Location = new Point(200, 38), AutoSize = true };
            Button btnGrafica = new Button { Text = "Gráfica", Location = new Point(12, 66), Size = new Size(90, 27) };
            Button btnCupom = new Button { Text = "Cupom", Location = new Point(110, 66), Size = new Size(90, 27) };
            Button btnNao = new Button { Text = "Não imprimir", Location = new Point(208, 66), Size = new Size(90, 27) };
            btnGrafica.Click += (s, e) => escolhe("GRÁFICA");
            btnCupom.Click += (s, e) => escolhe("CUPOM");
            btnNao.Click += (s, e) => escolhe("");
            this.FormClosing += (s, e) => { if (parametros.impressaovenda == null) parametros.impressaovenda = ""; };
            this.Controls.AddRange(new Control[] { new Label { Text = "Cópias", Location = new Point(12, 12), AutoSize = true }, numCopias, chkPDF, chkWhats, chkOmitir, btnGrafica, btnCupom, btnNao });
            this.CancelButton = btnNao;
            this.ClientSize = new Size(310, 104);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Impressão";
        }
    }
}
