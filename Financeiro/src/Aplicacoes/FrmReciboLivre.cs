/*
 * Campo stacks the header fields in one column, and the item grid and the generate button go below
 * them. Gerar builds the model with MontaRecibo, checks the payer and the items, writes the PDF,
 * and then opens it unless abrirArquivo is false. arquivoGerado is cleared at the start of every
 * Gerar and set only after Save returns. Code that fills the public controls and calls Gerar can
 * therefore tell whether this run produced a file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Financeiro.Aplicacoes
{
    /// <summary>
    /// Free-form receipt: the fields of ReciboModel typed in, with up to eight items, saved by
    /// SimpleReceiptPdfWriter as RECIBO_AVULSO.pdf in C:\ObvaNo and opened in the default viewer.
    /// </summary>
    public class FrmReciboLivre : Form
    {
        /// <summary>
        /// The controls are public fields, so code outside the form can fill them before calling
        /// Gerar or MontaRecibo.
        /// </summary>
        public TextBox txbEmpresa = new TextBox(), txbEmpresaLinha1 = new TextBox(), txbEmpresaLinha2 = new TextBox(), txbEmpresaLinha3 = new TextBox();
        public TextBox txbFirma = new TextBox(), txbEndereco = new TextBox(), txbTipoDocumento = new TextBox(), txbNumeroDocumento = new TextBox(), txbObservacoes = new TextBox();
        public DateTimePicker dtpEmissao = new DateTimePicker(), dtpVencimento = new DateTimePicker();
        public NumericUpDown nudVias = new NumericUpDown();
        public DataGridView dgvItens = new DataGridView();
        public Button btnGerar = new Button();
        /// <summary>The file written by the last Gerar, or "" when nothing was written.</summary>
        public string arquivoGerado = "";
        /// <summary>Opens the file after writing it; a test sets it false.</summary>
        public bool abrirArquivo = true;

        public FrmReciboLivre()
        {
            Text = "Recibo Avulso";
            Name = "FrmReciboLivre";
            ClientSize = new Size(640, 520);
            StartPosition = FormStartPosition.CenterScreen;
            // y is the running top edge. Each of the twelve Campo calls adds 26, so the grid
            // starts at 10 + 12 × 26 = 322 and the button at 322 + 140 = 462, inside the 520-pixel
            // client height.
            int y = 10;
            Campo("Empresa", txbEmpresa, ref y); Campo("Endereço empresa", txbEmpresaLinha1, ref y);
            Campo("Cidade / fone", txbEmpresaLinha2, ref y); Campo("CNPJ", txbEmpresaLinha3, ref y);
            Campo("Recebemos de *", txbFirma, ref y); Campo("Endereço", txbEndereco, ref y);
            Campo("Tipo documento", txbTipoDocumento, ref y); Campo("Nº documento", txbNumeroDocumento, ref y);
            Campo("Emissão", dtpEmissao, ref y); Campo("Vencimento", dtpVencimento, ref y);
            // Allows 1 to 10 copies, starting at 2.
            nudVias.Minimum = 1; nudVias.Maximum = 10; nudVias.Value = 2;
            Campo("Vias", nudVias, ref y); Campo("Observações", txbObservacoes, ref y);
            dtpEmissao.Format = dtpVencimento.Format = DateTimePickerFormat.Short;
            // MontaRecibo looks cells up by the column names Especie, Historico and Valor, so
            // renaming a column breaks it.
            dgvItens.Columns.Add("Especie", "Espécie");
            dgvItens.Columns.Add("Historico", "Histórico");
            dgvItens.Columns.Add("Valor", "Valor");
            dgvItens.Columns[1].Width = 320;
            dgvItens.SetBounds(10, y, 620, 130);
            Controls.Add(dgvItens);
            btnGerar.Text = "Gerar Recibo";
            btnGerar.SetBounds(520, y + 140, 110, 28);
            btnGerar.Click += (s, e) => Gerar();
            Controls.Add(btnGerar);
        }

        /// <summary>
        /// Puts the label at x = 10, lowered 3 pixels to line up with the 22-pixel-high control at
        /// x = 135. It then moves y down 26, which leaves a 4-pixel gap.
        /// </summary>
        void Campo(string rotulo, Control c, ref int y)
        {
            Controls.Add(new Label { Text = rotulo, Left = 10, Top = y + 3, Width = 120 });
            c.SetBounds(135, y, 300, 22);
            Controls.Add(c);
            y += 26;
        }

        /// <summary>The receipt as typed; item rows with no value are skipped, a bad value throws.</summary>
        public ReciboModel MontaRecibo()
        {
            var itens = new List<ReciboItem>();
            foreach (DataGridViewRow row in dgvItens.Rows)
            {
                // Skips the grid's blank new-row placeholder and any row whose Valor is empty or
                // whitespace, even when Especie or Historico are filled.
                if (row.IsNewRow || string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Valor"].Value))) continue;
                // Valor is parsed with pt-BR and NumberStyles.Number, so "1.234,56" becomes
                // 1234.56. Text that is not a number throws a FormatException, which Gerar turns
                // into a message.
                itens.Add(new ReciboItem
                {
                    Especie = Convert.ToString(row.Cells["Especie"].Value),
                    Historico = Convert.ToString(row.Cells["Historico"].Value),
                    Valor = decimal.Parse(Convert.ToString(row.Cells["Valor"].Value), NumberStyles.Number, CultureInfo.GetCultureInfo("pt-BR"))
                });
            }
            // Both dates keep only .Date, which drops the time of day the pickers carry.
            return new ReciboModel
            {
                EmpresaNome = txbEmpresa.Text,
                EmpresaLinha1 = txbEmpresaLinha1.Text,
                EmpresaLinha2 = txbEmpresaLinha2.Text,
                EmpresaLinha3 = txbEmpresaLinha3.Text,
                Firma = txbFirma.Text,
                Endereco = txbEndereco.Text,
                TipoDocumento = txbTipoDocumento.Text,
                NumeroDocumento = txbNumeroDocumento.Text,
                Observacoes = txbObservacoes.Text,
                EmitidoEm = dtpEmissao.Value.Date,
                Vencimento = dtpVencimento.Value.Date,
                Vias = (int)nudVias.Value,
                Itens = itens
            };
        }

        public void Gerar()
        {
            // Cleared first, so every early return below leaves it as "".
            arquivoGerado = "";
            ReciboModel recibo;
            try
            {
                recibo = MontaRecibo();
            }
            catch (FormatException)
            {
                MessageBox.Show("Valor inválido nos itens do recibo.");
                return;
            }
            // The payer check runs after MontaRecibo, so a bad item value is reported before a
            // missing payer. A name of only spaces counts as missing.
            if (txbFirma.Text.Trim() == "")
            {
                MessageBox.Show("Informe de quem foi recebido.");
                txbFirma.Focus();
                return;
            }
            if (recibo.Itens.Count == 0)
            {
                MessageBox.Show("Informe ao menos um item com valor.");
                return;
            }
            // The folder is created when absent.
            string caminhoBase = @"C:\ObvaNo";
            if (!Directory.Exists(caminhoBase))
                Directory.CreateDirectory(caminhoBase);
            // The file name is fixed, so each receipt overwrites the previous one.
            string arquivo = Path.Combine(caminhoBase, "RECIBO_AVULSO.pdf");
            SimpleReceiptPdfWriter.Save(arquivo, recibo);
            // Set only once Save has returned. If Save throws, the value stays "" and the
            // exception leaves Gerar.
            arquivoGerado = arquivo;
            if (abrirArquivo)
            {
                try
                {
                    // Process.Start with a file path opens it through its shell association. If
                    // that fails, the saved file and arquivoGerado are kept and the path is shown
                    // in the message.
                    Process.Start(arquivo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Recibo salvo em " + arquivo + "; não foi possível abri-lo: " + ex.Message);
                }
            }
        }
    }
}
