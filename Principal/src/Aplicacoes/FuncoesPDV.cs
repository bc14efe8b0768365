/*
 * Shows a fixed list of twelve point-of-sale functions and closes once one is picked. The chosen
 * function's 1-based position is left in funcao for the caller to read after the window shuts.
 * Double-click or Enter picks the selected row; Escape sets 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>The PDV's function menu: hands back the number of the function chosen in funcao (0 when cancelled).</summary>
    public class FuncoesPDV : Form
    {
        public int funcao { get; set; }

        static readonly string[] Funcoes = { "CANCELAR ITEM", "CANCELAR VENDA", "CONSULTA VENDA CUPONS", "EMITE NFC-e", "DESCONTO NO PDV", "CONSULTA PREÇO",
            "ABRE GAVETA", "FECHA CAIXA", "ACRÉSCIMO NO CAIXA", "RETIRADA DO CAIXA", "TRANSFERÊNCIA", "TROCA DE PRODUTOS" };

        public FuncoesPDV()
        {
            ListBox lista = new ListBox { Dock = DockStyle.Fill, Font = new Font("Microsoft Sans Serif", 11F) };
            // Labels are numbered from 01, so index 3 shows as "04 - EMITE NFC-e" and is returned
            // as funcao 4.
            for (int i = 0; i < Funcoes.Length; i++) lista.Items.Add((i + 1).ToString("00") + " - " + Funcoes[i]);
            // SelectedIndex is not checked here, so with no row selected SelectedIndex is -1 and
            // funcao becomes 0.
            lista.DoubleClick += (s, e) => { funcao = lista.SelectedIndex + 1; Close(); };
            lista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return && lista.SelectedIndex >= 0) { funcao = lista.SelectedIndex + 1; Close(); } };
            this.Controls.Add(lista);
            this.ClientSize = new Size(320, 260);
            // KeyPreview lets the form see Escape even while the list has focus.
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) { funcao = 0; Close(); } };
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Funções do PDV";
        }
    }
}
