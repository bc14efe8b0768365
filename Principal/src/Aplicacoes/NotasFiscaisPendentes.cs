/*
 * Fills a grid with the pending NF-e list that DocumentosEletronicos returns for one company. When
 * a row is chosen by double-click or Enter, that note's number is written to the shared
 * parametros.codigo and the window closes. Escape closes without touching it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Lists the company's NF-e not yet authorised (DocumentosEletronicos.buscaNFEPendente). Double-click
    /// or Enter on a row hands its note number back in parametros.codigo; closing leaves it as it was.
    /// </summary>
    public class NotasFiscaisPendentes : Form
    {
        private DataGridView dgvNotas = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public NotasFiscaisPendentes(int codigoempresa)
        {
            Controls.Add(dgvNotas);
            ClientSize = new Size(600, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Notas fiscais pendentes";
            KeyPreview = true;
            // escolheNota relies on each bound row's DataBoundItem being a
            // DocumentosEletronicos.listagemNota.
            dgvNotas.DataSource = new DocumentosEletronicos().buscaNFEPendente(codigoempresa);
            dgvNotas.DoubleClick += (s, e) => escolheNota();
            // Setting e.Handled on Enter keeps the key from also being processed as ordinary input
            // after the note is chosen.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter) { e.Handled = true; escolheNota(); }
            };
        }

        /// <summary>
        /// Does nothing when no row is current, so Enter on an empty grid leaves the window open.
        /// </summary>
        private void escolheNota()
        {
            if (dgvNotas.CurrentRow == null) return;
            parametros.codigo = Convert.ToInt32(((DocumentosEletronicos.listagemNota)dgvNotas.CurrentRow.DataBoundItem).numeroNota);
            Close();
        }
    }
}
