/*
 * Computes nine figures for one company and date range with separate scalar queries, draws them
 * onto a bitmap and shows it in a picture box. The work happens in the Load handler: calculaResumo
 * fills valores, and desenhaResumo turns valores into an image. In "envio" mode the image is saved
 * to ArquivoResumo and the form closes itself after Load returns. Dates that are not in dd/MM/yyyy
 * make the constructor throw.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// The company's management summary for a period (dd/MM/yyyy dates): sales, their cost and
    /// profit, what was received and paid, and what is overdue. In "envio" mode the summary is
    /// written to C:\ObvaNo\Resumo.bmp, which the report sends attach, and the window closes.
    /// </summary>
    public class ResumoGerencial : Form
    {
        /// <summary>
        /// Fixed path for the saved image. Bitmap.Save throws if the folder does not exist.
        /// </summary>
        public const string ArquivoResumo = @"C:\ObvaNo\Resumo.bmp";

        Conexao conn = new Conexao();
        private readonly int codigoempresa;
        private readonly DateTime inicio;
        private readonly DateTime fim;
        private readonly string modo;
        private readonly string nomeempresa;
        private PictureBox picResumo;

        /// <summary>The figures in the order they are drawn, each with its label.</summary>
        private List<KeyValuePair<string, decimal>> valores = new List<KeyValuePair<string, decimal>>();

        public ResumoGerencial(int codigoempresa, string datainicio, string datafim, string modo, string nomeempresa)
        {
            this.codigoempresa = codigoempresa;
            // ParseExact accepts only the exact dd/MM/yyyy shape; for example, a day without its
            // leading zero throws FormatException.
            inicio = DateTime.ParseExact(datainicio, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            fim = DateTime.ParseExact(datafim, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            this.modo = modo;
            this.nomeempresa = nomeempresa;
            picResumo = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.AutoSize };
            Controls.Add(picResumo);
            Text = "Resumo Gerencial";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 360);
            // The queries run on Load rather than in the constructor, so they execute when the
            // form is first shown.
            Load += ResumoGerencial_Load;
        }

        private void ResumoGerencial_Load(object sender, EventArgs e)
        {
            calculaResumo();
            Bitmap imagem = desenhaResumo();
            picResumo.Image = imagem;
            // Only the exact lowercase string "envio" triggers saving and self-closing. Any other
            // mode only displays the image.
            if (modo == "envio")
            {
                imagem.Save(ArquivoResumo, System.Drawing.Imaging.ImageFormat.Bmp);
                // Close is queued with BeginInvoke, so it runs after the Load handler has
                // returned.
                BeginInvoke(new Action(Close));
            }
        }

        private decimal soma(string sql)
        {
            conn.desconectar();
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@codEmp", codigoempresa);
            cmd.Parameters.AddWithValue("@inicio", inicio);
            // @fim is the day after the end date, and the queries compare with < @fim, so the
            // whole last day is included. An end on the 10th counts everything up to midnight
            // starting the 11th.
            cmd.Parameters.AddWithValue("@fim", fim.AddDays(1));
            // DateTime.Today is midnight, so with DataVencimento < @hoje a bill due today does not
            // count as overdue.
            cmd.Parameters.AddWithValue("@hoje", DateTime.Today);
            object valor = cmd.ExecuteScalar();
            conn.desconectar();
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
        }

        private void calculaResumo()
        {
            // Cleared so a second call does not append a duplicate set of figures.
            valores.Clear();
            decimal vendas = soma("select sum(isnull(TotalVenda, 0)) from VendaC where CodEmp = @codEmp and DataMovimento >= @inicio and DataMovimento < @fim");
            // count(*) also goes through soma, so it arrives as a decimal like the other figures.
            decimal quantidade = soma("select count(*) from VendaC where CodEmp = @codEmp and DataMovimento >= @inicio and DataMovimento < @fim");
            // Cost is summed per item as PrecoCusto × Quantidade over the items of the period's
            // sales; for example, 3 units at 2.50 add 7.50.
            decimal custo = soma("select sum(isnull(d.PrecoCusto, 0) * isnull(d.Quantidade, 0)) from VendaD as d inner join VendaC as c on c.Codigo = d.CodigoVendaC where c.CodEmp = @codEmp and c.DataMovimento >= @inicio and c.DataMovimento < @fim");
            valores.Add(new KeyValuePair<string, decimal>("Quantidade de vendas", quantidade));
            valores.Add(new KeyValuePair<string, decimal>("Total de vendas", vendas));
            // The average ticket is rounded to cents and guarded against division by zero; 1000
            // over 3 sales gives 333.33.
            valores.Add(new KeyValuePair<string, decimal>("Ticket médio", quantidade > 0 ? Math.Round(vendas / quantidade, 2) : 0));
            valores.Add(new KeyValuePair<string, decimal>("Custo das vendas", custo));
            // Gross profit is the sales total minus item cost, so it is negative when cost exceeds
            // sales.
            valores.Add(new KeyValuePair<string, decimal>("Lucro bruto", vendas - custo));
            valores.Add(new KeyValuePair<string, decimal>("Recebido", soma("select sum(isnull(ValorPago, 0)) from ContaReceber where CodEmp = @codEmp and DataPagamento >= @inicio and DataPagamento < @fim")));
            valores.Add(new KeyValuePair<string, decimal>("Pago", soma("select sum(isnull(ValorPago, 0)) from ContaPagar where CodEmp = @codEmp and DataPagamento >= @inicio and DataPagamento < @fim")));
            // The overdue figures ignore the period. They count every unpaid bill whose due date
            // is before today.
            valores.Add(new KeyValuePair<string, decimal>("Receber em atraso", soma("select sum(isnull(Valor, 0)) from ContaReceber where CodEmp = @codEmp and DataPagamento is null and DataVencimento < @hoje")));
            valores.Add(new KeyValuePair<string, decimal>("Pagar em atraso", soma("select sum(isnull(Valor, 0)) from ContaPagar where CodEmp = @codEmp and DataPagamento is null and DataVencimento < @hoje")));
        }

        private Bitmap desenhaResumo()
        {
            // The height grows with the list: 90 pixels for the header and margin plus 28 per
            // figure, so nine figures give 342 pixels.
            Bitmap imagem = new Bitmap(520, 90 + valores.Count * 28);
            using (Graphics g = Graphics.FromImage(imagem))
            using (Font titulo = new Font("Microsoft Sans Serif", 13F, FontStyle.Bold))
            using (Font normal = new Font("Microsoft Sans Serif", 11F))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Navy, 0, 0, imagem.Width, 60);
                g.DrawString("Resumo Gerencial - " + nomeempresa, titulo, Brushes.White, 12, 8);
                g.DrawString(inicio.ToString("dd/MM/yyyy") + " a " + fim.ToString("dd/MM/yyyy"), normal, Brushes.White, 12, 34);
                for (int i = 0; i < valores.Count; i++)
                {
                    // Rows start at 74, just below the 60-pixel header band, and are spaced 28
                    // apart.
                    int y = 74 + i * 28;
                    // The sales count is shown as a whole number; every other figure is shown as
                    // currency in the current culture.
                    string texto = valores[i].Key == "Quantidade de vendas" ? valores[i].Value.ToString("N0") : valores[i].Value.ToString("C2");
                    g.DrawString(valores[i].Key, normal, Brushes.Black, 12, y);
                    g.DrawString(texto, normal, Brushes.Black, 320, y);
                    g.DrawLine(Pens.LightGray, 12, y + 24, imagem.Width - 12, y + 24);
                }
            }
            return imagem;
        }
    }
}
