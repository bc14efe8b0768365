/*
 * Dialog that re-weighs a scale-labelled product. Enter reads the scale once and compares the
 * reading with the label weight through pesoConfere, closing with validado true on a match, while
 * Esc closes without setting it. A failed read shows the error and leaves the dialog open for
 * another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.BAL;

namespace Principal
{
    /// <summary>
    /// Checks the weight on a scale label against the PDV scale: the product is weighed again and
    /// validado is set when the difference stays within the allowed divergence (percent of the
    /// label's weight; empty is no divergence).
    /// </summary>
    public class ConferenciaPeso : Form
    {
        public bool validado { get; set; }

        private readonly ACBrBAL bal;
        private readonly decimal divergencia;
        private readonly decimal pesoEtiqueta;
        private Label lblPesoBalanca;
        private Label lblResultado;

        public ConferenciaPeso(ACBrBAL bal, string divergenciaPermitida, decimal pesoEtiqueta, string descricao)
        {
            this.bal = bal;
            // An empty or unparsable setting leaves divergencia at 0, which demands an exact
            // weight match.
            decimal.TryParse(divergenciaPermitida, out divergencia);
            this.pesoEtiqueta = pesoEtiqueta;
            InitializeComponent(descricao);
        }

        /// <summary>Whether a weight read is within the divergence of the label's weight.</summary>
        public static bool pesoConfere(decimal pesoEtiqueta, decimal pesoBalanca, decimal divergenciaPercentual)
        {
            // The tolerance is a percentage of the label weight. For example, label 1.000 with 2 %
            // allows 0.020, so a reading of 1.015 passes and 1.025 fails.
            return Math.Abs(pesoBalanca - pesoEtiqueta) <= Math.Abs(pesoEtiqueta) * divergenciaPercentual / 100;
        }

        private void pesa()
        {
            decimal peso;
            try { peso = bal.LePeso(1000); }
            catch (Exception ex) { lblResultado.Text = "Erro na balança: " + ex.Message; return; }
            lblPesoBalanca.Text = "Peso na balança: " + peso.ToString("N3");
            validado = pesoConfere(pesoEtiqueta, peso, divergencia);
            lblResultado.Text = validado ? "Peso conferido" : "Peso divergente! Pese novamente ou cancele (Esc)";
            lblResultado.ForeColor = validado ? Color.DarkGreen : Color.DarkRed;
            if (validado) Close();
        }

        private void ConferenciaPeso_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps the Enter keystroke from going on to a control after the
            // read.
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return) { pesa(); e.SuppressKeyPress = true; }
        }

        private void InitializeComponent(string descricao)
        {
            Label lblProduto = new Label { Text = descricao, Location = new Point(12, 12), Size = new Size(380, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            Label lblEtiqueta = new Label { Text = "Peso da etiqueta: " + pesoEtiqueta.ToString("N3"), Location = new Point(12, 38), AutoSize = true };
            this.lblPesoBalanca = new Label { Text = "Coloque o produto na balança e tecle Enter", Location = new Point(12, 60), Size = new Size(380, 20) };
            this.lblResultado = new Label { Location = new Point(12, 84), Size = new Size(380, 20), Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold) };
            this.Controls.AddRange(new Control[] { lblProduto, lblEtiqueta, lblPesoBalanca, lblResultado });
            this.ClientSize = new Size(404, 114);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conferência de Peso";
            this.KeyDown += new KeyEventHandler(this.ConferenciaPeso_KeyDown);
        }
    }
}
