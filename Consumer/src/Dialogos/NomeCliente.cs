using System;
using System.Drawing;
using System.Windows.Forms;

namespace Consumer
{
    /// <summary>
    /// Asks for the consumer's name that a new table or counter comanda is opened under; the
    /// name is in nomecliente ("" when left blank).
    /// </summary>
    public class NomeCliente : Form
    {
        public string nomecliente { get; set; }
        private TextBox txbNome;

        public NomeCliente()
        {
            nomecliente = "";
            Label lblNome = new Label { Text = "Nome do consumidor (Enter confirma)", Location = new Point(12, 12), AutoSize = true };
            txbNome = new TextBox { Name = "txbNome", Location = new Point(12, 34), Size = new Size(300, 26), CharacterCasing = CharacterCasing.Upper, MaxLength = 50, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; nomecliente = txbNome.Text.Trim(); Close(); }
                else if (e.KeyCode == Keys.Escape) Close();
            };
            Controls.AddRange(new Control[] { lblNome, txbNome });
            ClientSize = new Size(326, 74);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Consumidor";
        }
    }

    /// <summary>
    /// Asks for the quantity of a product chosen by its button and hands it back in
    /// parametros.quantidadeconsumer (left as it was when cancelled).
    /// </summary>
    public class QuantidadeBotao : Form
    {
        private TextBox txbQuantidade;

        public QuantidadeBotao()
        {
            Label lblQuantidade = new Label { Text = "Quantidade (Enter confirma)", Location = new Point(12, 12), AutoSize = true };
            txbQuantidade = new TextBox { Name = "txbQuantidade", Location = new Point(12, 34), Size = new Size(120, 26), Text = Principal.parametros.quantidadeconsumer.ToString("N3"), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                if (e.KeyCode != Keys.Return) return;
                e.SuppressKeyPress = true;
                decimal quantidade;
                if (!decimal.TryParse(txbQuantidade.Text, out quantidade) || quantidade <= 0)
                {
                    MessageBox.Show("Quantidade não pode ser zero!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Principal.parametros.quantidadeconsumer = quantidade;
                Close();
            };
            Controls.AddRange(new Control[] { lblQuantidade, txbQuantidade });
            ClientSize = new Size(240, 74);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Quantidade";
            Shown += (s, e) => txbQuantidade.SelectAll();
        }
    }

    /// <summary>
    /// Asks for the note of one item (for example "no onions"); the note is in observacao.
    /// </summary>
    public class ObservacaoProduto : Form
    {
        public string observacao { get; set; }
        public bool cancelou { get; set; }
        public System.Collections.Generic.List<Principal.parametros.ComplementoProdutos> listaComplementos = new System.Collections.Generic.List<Principal.parametros.ComplementoProdutos>();
        private TextBox txbObservacao;

        public ObservacaoProduto(string descricaoproduto, string observacao)
        {
            this.observacao = observacao;
            Label lblProduto = new Label { Text = descricaoproduto, Location = new Point(12, 10), Size = new Size(380, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            txbObservacao = new TextBox { Name = "txbObservacao", Location = new Point(12, 34), Size = new Size(380, 24), Text = observacao, CharacterCasing = CharacterCasing.Upper, MaxLength = 200 };
            Label lblAjuda = new Label { Text = "Enter grava, Esc sai sem observação", Location = new Point(12, 62), AutoSize = true };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; this.observacao = txbObservacao.Text.Trim(); Close(); }
                else if (e.KeyCode == Keys.Escape) { cancelou = true; Close(); }
            };
            Controls.AddRange(new Control[] { lblProduto, txbObservacao, lblAjuda });
            ClientSize = new Size(404, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Observação do item";
        }
    }
}
