using System;
using System.Drawing;
using System.Windows.Forms;

namespace Consumer
{
    /// <summary>
    /// The cells of one delivery or counter order row, copied from its grid with the headers.
    /// </summary>
    public class PedidoCardDados
    {
        public bool Delivery { get; set; }
        public string[] Valores { get; set; }
        public string[] Titulos { get; set; }
        public string Chave { get; set; }

        /// <summary>The cell text at the column index, or "" when there is no such column.</summary>
        public string Valor(int indice)
        {
            if (Valores == null || indice < 0 || indice >= Valores.Length) return "";
            return Valores[indice] ?? "";
        }
    }

    /// <summary>
    /// A card showing one delivery or counter order; a click raises Abrir.
    /// </summary>
    public class PedidoCard : Panel
    {
        private readonly Label titulo = new Label();
        private readonly Label detalhe = new Label();
        public PedidoCardDados Dados { get; private set; }
        public event EventHandler Abrir;

        public PedidoCard(PedidoCardDados dados)
        {
            Height = 64;
            Width = 420;
            Margin = new Padding(3);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Cursor = Cursors.Hand;
            titulo.SetBounds(6, 4, 400, 22);
            titulo.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            detalhe.SetBounds(6, 28, 400, 32);
            detalhe.Font = new Font("Segoe UI", 8.5F);
            titulo.Anchor = detalhe.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(titulo);
            Controls.Add(detalhe);
            Click += (s, e) => Abrir?.Invoke(this, EventArgs.Empty);
            titulo.Click += (s, e) => Abrir?.Invoke(this, EventArgs.Empty);
            detalhe.Click += (s, e) => Abrir?.Invoke(this, EventArgs.Empty);
            Atualizar(dados);
        }

        public void Atualizar(PedidoCardDados dados)
        {
            Dados = dados;
            // Delivery rows: code, CodCliente, name, address, phone, value, date, pgto, obs, vendor.
            // Counter rows: code, value, CodCliente, name, date, payment.
            titulo.Text = dados.Delivery
                ? "#" + dados.Valor(0) + "  " + dados.Valor(2) + "   R$ " + dados.Valor(5)
                : "#" + dados.Valor(0) + "  " + dados.Valor(3) + "   R$ " + dados.Valor(1);
            string texto = "";
            for (int i = 0; i < (dados.Valores == null ? 0 : dados.Valores.Length); i++)
            {
                if (dados.Valor(i) == "") continue;
                texto += (texto == "" ? "" : "  |  ") + (dados.Titulos != null && i < dados.Titulos.Length ? dados.Titulos[i] + ": " : "") + dados.Valor(i);
            }
            detalhe.Text = texto;
            BackColor = dados.Delivery ? Color.FromArgb(239, 246, 255) : Color.FromArgb(236, 253, 245);
        }

        public void AjustarLargura(int largura)
        {
            if (Width != largura) Width = largura;
        }
    }
}
