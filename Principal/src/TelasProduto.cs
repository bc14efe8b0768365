/*
 * Declares the windows the product register opens. Three forms here and two in
 * Principal.Aplicacoes only set their caption, from the product code and description or from the
 * section number. SugestaoProduto shows a fiscal suggestion read-only and reports through its
 * aplicou field whether the user chose Aplicar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    // Windows the product register opens and nobody reads back from; each takes what its callers hand it.
    public class AgendamentoEtiquetas : Form { public AgendamentoEtiquetas(string codigoProduto, string descricao, string descricaoResumida, string precoVenda, string usuario, string unidade, string codFabricante) { Text = "Agendamento de Etiquetas - " + codigoProduto + " " + descricao; } }
    public class Secao : Form { public Secao(int codigo) { Text = "Seção " + codigo; } }
    public class SimulaPreco : Form { public SimulaPreco(string codigoempresa, string codigoProduto, string descricao) { Text = "Simulação de Preço " + codigoProduto + " " + descricao; } }
}

namespace Principal.Aplicacoes
{
    public class ValidadeProduto : Form { public ValidadeProduto(string codigoProduto, string descricao) { Text = "Validade - " + codigoProduto + " " + descricao; } }
    public class ExtratoProdutos : Form { public ExtratoProdutos(string codigoProduto, string descricao) { Text = "Extrato - " + codigoProduto + " " + descricao; } }

    /// <summary>Shows the fiscal suggestion for the product; aplicou is true when the user accepts it.</summary>
    public class SugestaoProduto : Form
    {
        /// <summary>
        /// Stays false unless Aplicar is clicked. Cancelar, Escape and the close box all leave it
        /// false, so false covers every way of leaving without accepting.
        /// </summary>
        public bool aplicou = false;

        public SugestaoProduto(string sugestao, string estado)
        {
            TextBox txb = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = sugestao, Location = new Point(12, 12), Size = new Size(400, 200) };
            Button btnAplicar = new Button { Text = "Aplicar", Location = new Point(236, 220), Size = new Size(85, 25) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(327, 220), Size = new Size(85, 25) };
            btnAplicar.Click += (s, e) => { aplicou = true; Close(); };
            btnCancelar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { txb, btnAplicar, btnCancelar });
            // Enter acts as Aplicar and Escape as Cancelar, because these buttons are registered
            // as the form's accept and cancel buttons.
            this.AcceptButton = btnAplicar;
            this.CancelButton = btnCancelar;
            this.ClientSize = new Size(424, 257);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sugestão Fiscal - " + estado;
        }
    }
}
