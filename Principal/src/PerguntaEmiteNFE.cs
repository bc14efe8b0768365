using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks: Deseja emitir a NF-e desta venda? Yes sets opcao to true; No or closing leaves it false.
    /// </summary>
    public class PerguntaEmiteNFE : Form
    {
        public bool opcao { get; set; }
        // The customer order number (xPed) typed here goes into the invoice.
        public string numeroPedidoXPed { get; set; }
        private TextBox txbPedido = new TextBox { Location = new Point(130, 38), Size = new Size(150, 20) };
        public PerguntaEmiteNFE()
        {
            Button btnSim = new Button { Text = "Sim", Location = new Point(60, 70), Size = new Size(90, 27) };
            Button btnNao = new Button { Text = "Não", Location = new Point(170, 70), Size = new Size(90, 27) };
            btnSim.Click += (s, e) => { opcao = true; numeroPedidoXPed = txbPedido.Text; Close(); };
            btnNao.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { new Label { Text = "Deseja emitir a NF-e desta venda?", Location = new Point(12, 12), Size = new Size(300, 20) }, btnSim, btnNao });
            this.Controls.Add(new Label { Text = "Pedido do cliente", Location = new Point(12, 41), AutoSize = true });
            this.Controls.Add(txbPedido);
            this.AcceptButton = btnSim;
            this.CancelButton = btnNao;
            this.ClientSize = new Size(320, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "NF-e";
        }
    }
}
