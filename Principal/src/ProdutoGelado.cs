using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks whether the product goes out chilled (which adds its chilled surcharge) and hands the
    /// answer back in parametros.produtogelado.
    /// </summary>
    public class ProdutoGelado : Form
    {
        public ProdutoGelado()
        {
            // Starts false, so closing the dialog without an answer, such as by its close box,
            // reports not chilled.
            parametros.produtogelado = false;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lblPergunta = new Label { Text = "Produto gelado?", Location = new Point(12, 14), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            Button btnSim = new Button { Name = "btnSim", Text = "Sim (S)", Location = new Point(12, 48), Size = new Size(100, 30) };
            Button btnNao = new Button { Name = "btnNao", Text = "Não (N)", Location = new Point(122, 48), Size = new Size(100, 30) };
            btnSim.Click += (s, e) => { parametros.produtogelado = true; Close(); };
            btnNao.Click += (s, e) => { parametros.produtogelado = false; Close(); };
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.S) { parametros.produtogelado = true; Close(); }
                else if (e.KeyCode == Keys.N || e.KeyCode == Keys.Escape) { parametros.produtogelado = false; Close(); }
            };
            this.Controls.AddRange(new Control[] { lblPergunta, btnSim, btnNao });
            this.ClientSize = new Size(236, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Produto gelado";
        }
    }
}
