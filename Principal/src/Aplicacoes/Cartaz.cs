using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Offer posters on A4: a red "OFERTA" band, the product name, the price with large reais and
    /// small centavos, and the unit. The window previews them and prints them to the printer named
    /// under [IMPRESSORA] IMPRESSORA in Parametros.ini (the system's default printer when blank).
    /// </summary>
    public abstract class Cartaz : Form
    {
        readonly List<baixaReceber.produtosCartaz> produtos;
        readonly int cartazesPorFolha;
        int proximo;

        /// <summary>The document the window previews and prints.</summary>
        public PrintDocument Documento { get; } = new PrintDocument();

        protected Cartaz(List<baixaReceber.produtosCartaz> produtosCartaz, int porFolha)
        {
            produtos = produtosCartaz;
            cartazesPorFolha = porFolha;

            IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
            if (impressora != "")
                Documento.PrinterSettings.PrinterName = impressora;
            Documento.DocumentName = "Cartaz";
            Documento.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            Documento.BeginPrint += (s, e) => proximo = 0;
            Documento.PrintPage += DesenhaPagina;

            Text = "Cartaz de Oferta";
            ClientSize = new Size(600, 760);
            StartPosition = FormStartPosition.CenterScreen;
            PrintPreviewControl previa = new PrintPreviewControl { Document = Documento, Dock = DockStyle.Fill, AutoZoom = true };
            ToolStrip barra = new ToolStrip();
            barra.Items.Add("Imprimir", null, (s, e) => Imprimir());
            barra.Items.Add("Fechar", null, (s, e) => Close());
            Controls.Add(previa);
            Controls.Add(barra);
        }

        public void Imprimir()
        {
            try
            {
                // The preview leaves its own controller on the document under Mono; printing
                // goes through the standard one.
                Documento.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
                Documento.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro ao imprimir", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DesenhaPagina(object sender, PrintPageEventArgs e)
        {
            // Drawn in points: under Mono text and shapes agree only in this unit.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF folha = new RectangleF(0, 0, e.PageBounds.Width * 0.72f, e.PageBounds.Height * 0.72f);
            float altura = folha.Height / cartazesPorFolha;
            for (int i = 0; i < cartazesPorFolha && proximo < produtos.Count; i++, proximo++)
                DesenhaCartaz(e.Graphics, new RectangleF(folha.X, folha.Y + i * altura, folha.Width, altura), produtos[proximo]);
            e.HasMorePages = proximo < produtos.Count;
        }

        private void DesenhaCartaz(Graphics g, RectangleF area, baixaReceber.produtosCartaz produto)
        {
            // Sizes follow the full sheet and shrink with the area for the half sheet.
            float escala = area.Height / 842f;
            Color vermelho = Color.FromArgb(200, 0, 0);
            StringFormat centro = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            RectangleF faixa = new RectangleF(area.X, area.Y, area.Width, 150 * escala);
            g.FillRectangle(new SolidBrush(vermelho), faixa);
            using (Font f = new Font("Arial", 90 * escala, FontStyle.Bold, GraphicsUnit.Point))
                g.DrawString("OFERTA", f, Brushes.White, faixa, centro);

            string nome = (produto.Descricao ?? "").Trim().ToUpper();
            float tamanhoNome = nome.Length <= 12 ? 60 : nome.Length <= 18 ? 55 : nome.Length <= 26 ? 48 : 42;
            RectangleF areaNome = new RectangleF(area.X + 40, area.Y + 175 * escala, area.Width - 80, 185 * escala);
            using (Font f = new Font("Arial", tamanhoNome * escala, FontStyle.Bold, GraphicsUnit.Point))
                g.DrawString(nome, f, Brushes.Black, areaNome, centro);

            decimal preco = 0;
            decimal.TryParse(produto.Preco, out preco);
            int reais = (int)preco;
            string centavos = "," + ((int)((preco - reais) * 100)).ToString("00");
            RectangleF areaPreco = new RectangleF(area.X + 40, area.Y + 375 * escala, area.Width - 80, 300 * escala);
            // Prices of four digits or more get smaller figures so that they stay on the sheet.
            float escalaPreco = escala * Math.Min(1f, 3f / reais.ToString().Length);
            using (Font rs = new Font("Arial", 60 * escalaPreco, FontStyle.Bold, GraphicsUnit.Point))
            using (Font valor = new Font("Arial", 160 * escalaPreco, FontStyle.Bold, GraphicsUnit.Point))
            using (Font cent = new Font("Arial", 75 * escalaPreco, FontStyle.Bold, GraphicsUnit.Point))
            {
                Brush pincel = new SolidBrush(vermelho);
                SizeF tRs = g.MeasureString("R$ ", rs);
                SizeF tValor = g.MeasureString(reais.ToString(), valor);
                SizeF tCent = g.MeasureString(centavos, cent);
                float x = areaPreco.X + (areaPreco.Width - tRs.Width - tValor.Width - tCent.Width) / 2;
                float baseY = areaPreco.Y + (areaPreco.Height - tValor.Height) / 2;
                g.DrawString("R$ ", rs, pincel, x, baseY + tValor.Height - tRs.Height);
                g.DrawString(reais.ToString(), valor, pincel, x + tRs.Width, baseY);
                g.DrawString(centavos, cent, pincel, x + tRs.Width + tValor.Width, baseY);
            }

            RectangleF areaUnidade = new RectangleF(area.X + 40, area.Y + 690 * escala, area.Width - 80, 110 * escala);
            using (Font f = new Font("Arial", 55 * escala, FontStyle.Bold, GraphicsUnit.Point))
                g.DrawString((produto.Unidade ?? "").ToUpper(), f, Brushes.Black, areaUnidade, new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center });
            g.DrawRectangle(Pens.Gray, area.X, area.Y, area.Width - 1, area.Height - 1);
        }
    }

    /// <summary>One offer poster per A4 sheet.</summary>
    public class CartazFolhaInteira : Cartaz
    {
        public CartazFolhaInteira(List<baixaReceber.produtosCartaz> produtosCartaz) : base(produtosCartaz, 1) { }
    }

    /// <summary>Two offer posters per A4 sheet, one on each half.</summary>
    public class CartazMeiaFolha : Cartaz
    {
        public CartazMeiaFolha(List<baixaReceber.produtosCartaz> produtosCartaz) : base(produtosCartaz, 2) { }
    }

    /// <summary>
    /// Asks how much of a weighed product one label stands for, in kilograms (0,250 for 250
    /// grams); gramas holds it after the window closes, 0 when nothing valid was typed.
    /// </summary>
    public class EtiquetaQuantidadeGramas : Form
    {
        public decimal gramas = 0;
        readonly TextBox txbQuantidade = new TextBox();

        public EtiquetaQuantidadeGramas(string produto)
        {
            Text = "Quantidade (Kg)";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 120);
            Controls.Add(new Label { Text = produto, Location = new Point(15, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Quantidade em Kg (ex.: 0,250):", Location = new Point(15, 45), AutoSize = true });
            txbQuantidade.Location = new Point(210, 42);
            txbQuantidade.Width = 130;
            Controls.Add(txbQuantidade);
            Button btnConfirmar = new Button { Text = "Confirmar", Location = new Point(240, 80), Size = new Size(100, 28) };
            btnConfirmar.Click += btnConfirmar_Click;
            Controls.Add(btnConfirmar);
            AcceptButton = btnConfirmar;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            decimal.TryParse(txbQuantidade.Text, out gramas);
            Close();
        }
    }
}
