using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Etiquetas
{
    /// <summary>
    /// What the label settings dialog chose for the print that follows: the price the labels show
    /// (VENDA, PROMOCAO or GELADO), the weight and the manufacture and expiry dates, and whether
    /// the dialog was confirmed.
    /// </summary>
    public static class Configuracoes
    {
        public static string tipodepreco = "";
        public static string peso = "";
        public static string datafabricacao = "";
        public static string datavalidade = "";
        public static bool gravouconfiguracao = false;
    }

    /// <summary>
    /// Asks which price the labels of the chosen model show and, for the weight and expiry
    /// model, the weight and dates. Confirming writes them to Configuracoes and sets
    /// gravouconfiguracao; closing leaves it false.
    /// </summary>
    public class ConfiguracaoEtiqueta : Form
    {
        private ComboBox cmbTipoPreco = new ComboBox();
        private TextBox txbPeso = new TextBox();
        private DateTimePicker dtpFabricacao = new DateTimePicker();
        private DateTimePicker dtpValidade = new DateTimePicker();
        private Button btnConfirmar = new Button();

        public ConfiguracaoEtiqueta(string modeloEtiqueta)
        {
            Text = "Configuração da Etiqueta - " + modeloEtiqueta;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 200);

            cmbTipoPreco.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipoPreco.Items.AddRange(new object[] { "VENDA", "PROMOCAO", "GELADO" });
            cmbTipoPreco.SelectedIndex = 0;
            dtpFabricacao.Format = DateTimePickerFormat.Short;
            dtpValidade.Format = DateTimePickerFormat.Short;

            // Only the weight and expiry model prints the weight and the dates.
            bool pesoValidade = modeloEtiqueta == "PESO_FANTASIA_VALIDADE";
            txbPeso.Enabled = pesoValidade;
            dtpFabricacao.Enabled = pesoValidade;
            dtpValidade.Enabled = pesoValidade;

            AdicionaLinha("Tipo de Preço", cmbTipoPreco, 15);
            AdicionaLinha("Peso", txbPeso, 50);
            AdicionaLinha("Data Fabricação", dtpFabricacao, 85);
            AdicionaLinha("Data Validade", dtpValidade, 120);

            btnConfirmar.Text = "Confirmar";
            btnConfirmar.Location = new Point(240, 160);
            btnConfirmar.Size = new Size(100, 28);
            btnConfirmar.Click += btnConfirmar_Click;
            Controls.Add(btnConfirmar);
            AcceptButton = btnConfirmar;
        }

        private void AdicionaLinha(string texto, Control controle, int y)
        {
            Controls.Add(new Label { Text = texto, Location = new Point(15, y + 3), AutoSize = true });
            controle.Location = new Point(130, y);
            controle.Width = 210;
            Controls.Add(controle);
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            Configuracoes.tipodepreco = cmbTipoPreco.Text;
            if (txbPeso.Enabled)
            {
                Configuracoes.peso = txbPeso.Text;
                Configuracoes.datafabricacao = dtpFabricacao.Value.ToString("dd/MM/yyyy");
                Configuracoes.datavalidade = dtpValidade.Value.ToString("dd/MM/yyyy");
            }
            Configuracoes.gravouconfiguracao = true;
            Close();
        }
    }
}
