using System;
using System.Drawing;
using System.Windows.Forms;

namespace Consumer
{
    /// <summary>
    /// A coloured tag in the board's summary strip (free, occupied, bill asked).
    /// </summary>
    public class ResumoVisual : Label
    {
        public ResumoVisual(Color texto, Color fundo)
        {
            ForeColor = texto;
            BackColor = fundo;
            TextAlign = ContentAlignment.MiddleCenter;
            Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        }

        public void Atualizar(string texto)
        {
            if (Text != texto) Text = texto;
        }
    }

    /// <summary>
    /// A titled box that shows the text of a totals field and follows its changes.
    /// </summary>
    public class TotalVisual : Panel
    {
        private readonly Label valor = new Label();

        public TotalVisual(TextBox campo, string titulo, Color cor, bool principal)
        {
            BackColor = principal ? cor : Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Label rotulo = new Label { Text = titulo, Dock = DockStyle.Top, Height = 17, ForeColor = principal ? Color.White : cor, Font = new Font("Segoe UI", 8F, FontStyle.Bold) };
            valor.Dock = DockStyle.Fill;
            valor.TextAlign = ContentAlignment.MiddleRight;
            valor.ForeColor = principal ? Color.White : cor;
            valor.Font = new Font("Segoe UI", principal ? 13F : 11F, FontStyle.Bold);
            valor.Text = campo.Text;
            campo.TextChanged += (s, e) => valor.Text = campo.Text;
            Controls.Add(valor);
            Controls.Add(rotulo);
        }
    }

    /// <summary>
    /// Sizes of the table grid and the count saved per terminal.
    /// </summary>
    public static class GradeComandas
    {
        /// <summary>The count saved in the ini when it is a positive number, else the default.</summary>
        public static int LerQuantidadeSalva(string salvo, int padrao)
        {
            int quantidade;
            if (int.TryParse(Convert.ToString(salvo).Trim(), out quantidade) && quantidade > 0) return quantidade;
            return padrao;
        }

        /// <summary>
        /// Button size that lays n buttons out in the area as near square as fits, never smaller
        /// than 90 x 60 (the panel scrolls beyond that).
        /// </summary>
        public static Size Calcular(int quantidade, int largura, int altura, Padding margem)
        {
            if (quantidade < 1) quantidade = 1;
            int melhorLargura = 90, melhorAltura = 60;
            for (int colunas = 1; colunas <= quantidade; colunas++)
            {
                int linhas = (quantidade + colunas - 1) / colunas;
                int w = largura / colunas - margem.Horizontal;
                int h = altura / linhas - margem.Vertical;
                if (w < 90 || h < 60) continue;
                if (Math.Min(w, h * 3 / 2) > Math.Min(melhorLargura, melhorAltura * 3 / 2)) { melhorLargura = w; melhorAltura = h; }
            }
            return new Size(Math.Min(melhorLargura, 220), Math.Min(melhorAltura, 140));
        }
    }

    /// <summary>
    /// Look of the "new order" buttons: text with its function key, flat, coloured.
    /// </summary>
    public static class EstiloBotaoNovo
    {
        public static void Aplicar(Button botao, string texto, string tecla, Color cor, Color corPressionado)
        {
            botao.Text = texto + " (" + tecla + ")";
            botao.FlatStyle = FlatStyle.Flat;
            botao.FlatAppearance.BorderSize = 0;
            botao.FlatAppearance.MouseDownBackColor = corPressionado;
            botao.FlatAppearance.MouseOverBackColor = corPressionado;
            botao.BackColor = cor;
            botao.ForeColor = Color.White;
            botao.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            botao.Image = null;
        }
    }

    /// <summary>
    /// Colours of the main window and the look of its side panels and action buttons.
    /// </summary>
    public static class VisualConsumer
    {
        public static readonly Color Painel = Color.FromArgb(236, 242, 250);
        public static readonly Color AzulLateral = Color.FromArgb(21, 52, 92);

        public static void Lateral(Panel painel)
        {
            painel.BackColor = AzulLateral;
            painel.ForeColor = Color.White;
        }

        /// <summary>Flat action button with its caption; the icon name is shown only as a tooltip tag.</summary>
        public static void Acao(Button botao, string texto, string icone, Color cor, bool destaque)
        {
            botao.Text = texto;
            botao.Tag = icone;
            botao.FlatStyle = FlatStyle.Flat;
            botao.FlatAppearance.BorderSize = destaque ? 2 : 0;
            botao.FlatAppearance.BorderColor = Color.White;
            botao.BackColor = cor;
            botao.ForeColor = Color.White;
            botao.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            botao.TextAlign = ContentAlignment.MiddleCenter;
            botao.BackgroundImage = null;
            botao.Image = null;
        }
    }
}
