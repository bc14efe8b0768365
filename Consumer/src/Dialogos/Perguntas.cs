using System;
using System.Drawing;
using System.Windows.Forms;

namespace Consumer
{
    /// <summary>
    /// Asks whether to send the round just launched to the production print points; the answer is
    /// in opcao.
    /// </summary>
    public class EnviarProducao : Form
    {
        public bool opcao { get; set; }
        public EnviarProducao() { Pergunta.Montar(this, "Enviar para produção?", v => opcao = v); }
    }

    /// <summary>
    /// Asks whether to send the order summary to the customer by WhatsApp; the answer is in opcao.
    /// </summary>
    public class EnviarWhats : Form
    {
        public bool opcao { get; set; }
        public EnviarWhats() { Pergunta.Montar(this, "Enviar resumo do pedido por WhatsApp?", v => opcao = v); }
    }

    /// <summary>
    /// Asks whether to print the delivery or counter order; the answer is in opcao.
    /// </summary>
    public class ImprimirComanda : Form
    {
        public bool opcao { get; set; }
        public ImprimirComanda() { Pergunta.Montar(this, "Imprimir o pedido?", v => opcao = v); }
    }

    /// <summary>
    /// Notice shown while a message is being sent.
    /// </summary>
    public class EnviandoMensagem : Form
    {
        public EnviandoMensagem(string titulo)
        {
            Controls.Add(new Label { Text = "Enviando mensagem...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) });
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Text = titulo;
        }
    }

    /// <summary>
    /// The yes/no layout the question dialogs share: S or Enter answers yes, N or Esc answers no.
    /// </summary>
    internal static class Pergunta
    {
        public static void Montar(Form form, string texto, Action<bool> responder)
        {
            Label lblPergunta = new Label { Text = texto, Location = new Point(12, 14), Size = new Size(300, 22), Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold) };
            Button btnSim = new Button { Name = "btnSim", Text = "Sim (S)", Location = new Point(12, 48), Size = new Size(100, 30) };
            Button btnNao = new Button { Name = "btnNao", Text = "Não (N)", Location = new Point(122, 48), Size = new Size(100, 30) };
            btnSim.Click += (s, e) => { responder(true); form.Close(); };
            btnNao.Click += (s, e) => { responder(false); form.Close(); };
            form.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.S || e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; responder(true); form.Close(); }
                else if (e.KeyCode == Keys.N || e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; responder(false); form.Close(); }
            };
            form.Controls.AddRange(new Control[] { lblPergunta, btnSim, btnNao });
            form.ClientSize = new Size(330, 90);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.KeyPreview = true;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = "Consumer";
        }
    }
}
