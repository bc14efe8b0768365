/*
 * Builds the payable instalments of a goods receipt in an editable grid and turns them into a list
 * when confirmed. The grid starts with the NF-e duplicates or with a single fallback instalment,
 * and the user may edit or add rows. Confirming checks every row, numbers the instalments and
 * copies the plan of accounts and cost centre into each one. Only a confirm that passes the checks
 * clears fechouTela, so callers should read it before using FormasPagamentos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// The payables of a goods receipt: one row per instalment (due date, value, document), filled
    /// from the NF-e's duplicates when there are any, else one instalment of the total. Confirming
    /// hands the rows back in FormasPagamentos (values as "1.234,56", dates as yyyy-MM-dd);
    /// closing without confirming sets fechouTela.
    /// </summary>
    public class ContaPagarEntradaMercadoria : Form
    {
        public List<parametros.PagarEntradaMercadoria> FormasPagamentos = new List<parametros.PagarEntradaMercadoria>();
        public bool fechouTela = true;

        /// <summary>
        /// Values shown and typed in the grid use pt-BR formatting, with a comma for decimals, such
        /// as "1.234,56".
        /// </summary>
        private static readonly CultureInfo ptBR = new CultureInfo("pt-BR");
        private DataGridView dgvParcelas;
        private TextBox txbPlanoContas;
        private TextBox txbCentroCusto;
        private Button btnConfirmar;
        private decimal valorTotal;

        public ContaPagarEntradaMercadoria(string valorTotalEntrada, string codigoFornecedor, List<parametros.contasPagar> duplicatas)
        {
            Text = "Contas a Pagar da Entrada";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 300);
            KeyPreview = true;
            // When the total text does not parse, valorTotal stays 0, and the fallback instalment
            // shows "0,00".
            decimal.TryParse(valorTotalEntrada, NumberStyles.Number, ptBR, out valorTotal);

            dgvParcelas = new DataGridView { Location = new Point(12, 12), Size = new Size(496, 200), AllowUserToAddRows = true };
            dgvParcelas.Columns.Add("Vencimento", "Vencimento");
            dgvParcelas.Columns.Add("Valor", "Valor");
            dgvParcelas.Columns.Add("Documento", "Documento");
            dgvParcelas.Columns.Add("Observacao", "Observação");
            Controls.Add(new Label { Text = "Plano de contas:", Location = new Point(12, 224), AutoSize = true });
            txbPlanoContas = new TextBox { Location = new Point(110, 221), Size = new Size(120, 20) };
            Controls.Add(new Label { Text = "Centro de custo:", Location = new Point(250, 224), AutoSize = true });
            txbCentroCusto = new TextBox { Location = new Point(350, 221), Size = new Size(80, 20) };
            btnConfirmar = new Button { Text = "Confirmar", Location = new Point(408, 262), Size = new Size(100, 25) };
            btnConfirmar.Click += btnConfirmar_Click;
            KeyDown += ContaPagarEntradaMercadoria_KeyDown;
            Controls.Add(dgvParcelas);
            Controls.Add(txbPlanoContas);
            Controls.Add(txbCentroCusto);
            Controls.Add(btnConfirmar);

            if (duplicatas != null && duplicatas.Count > 0)
            {
                foreach (parametros.contasPagar dup in duplicatas)
                {
                    // Duplicate values arrive with a point for decimals and are parsed with the
                    // invariant culture: "1234.5" is shown as "1.234,50".
                    decimal valor = decimal.Parse(dup.valor, CultureInfo.InvariantCulture);
                    dgvParcelas.Rows.Add(dup.vencimento, valor.ToString("N2", ptBR), dup.numeroDuplicata, dup.observacao);
                }
            }
            else
            {
                // With no duplicates, a single instalment of the whole total is due 30 days from
                // today.
                dgvParcelas.Rows.Add(DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), valorTotal.ToString("N2", ptBR), "", "ENTRADA DE MERCADORIA");
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            List<parametros.PagarEntradaMercadoria> lista = new List<parametros.PagarEntradaMercadoria>();
            foreach (DataGridViewRow linha in dgvParcelas.Rows)
            {
                // Skips the empty row the grid keeps for adding new rows, since AllowUserToAddRows
                // is on.
                if (linha.IsNewRow) continue;
                string vencimento = Convert.ToString(linha.Cells["Vencimento"].Value);
                string valor = Convert.ToString(linha.Cells["Valor"].Value);
                // The first row with a bad date or value stops the confirm with nothing handed
                // back. The date is parsed with the current culture, and the row number shown
                // counts from 1.
                if (!DateTime.TryParse(vencimento, out DateTime data) || !decimal.TryParse(valor, NumberStyles.Number, ptBR, out decimal v))
                {
                    MessageBox.Show("Parcela " + (linha.Index + 1) + ": informe vencimento e valor!");
                    return;
                }
                // Each instalment stores its date as yyyy-MM-dd and its value rewritten in pt-BR
                // N2. The plan of accounts and cost centre text boxes apply to every row.
                lista.Add(new parametros.PagarEntradaMercadoria
                {
                    datavencimento = data.ToString("yyyy-MM-dd"),
                    valorparcela = v.ToString("N2", ptBR),
                    documento = Convert.ToString(linha.Cells["Documento"].Value),
                    observacao = Convert.ToString(linha.Cells["Observacao"].Value),
                    planofocntas = txbPlanoContas.Text,
                    centrocusto = txbCentroCusto.Text
                });
            }
            // Numbering runs only after every row has passed, so three rows become 1/3, 2/3 and
            // 3/3.
            for (int i = 0; i < lista.Count; i++)
            {
                lista[i].parcela = (i + 1).ToString();
                lista[i].totalparcela = lista.Count.ToString();
            }
            FormasPagamentos = lista;
            // This is the only place fechouTela becomes false. Escape or the close box leave it
            // true and FormasPagamentos empty.
            fechouTela = false;
            Close();
        }

        private void ContaPagarEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape even while the grid has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
