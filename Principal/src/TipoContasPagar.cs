/*
 * Edits account types in one window. The grid lists every row of TipoContaPagar by name, a
 * double-click copies a row into the fields, and Gravar, Excluir and Novo act on what the fields
 * show. The read-only code field decides the action: empty means insert, filled means update or
 * delete. Each query connects through the shared Conexao, runs and disconnects, and the grid is
 * then reloaded.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Register of account types (table TipoContaPagar): a name and whether it is a payable ('P')
    /// or a receivable ('R') type, which ContasReceber and the Pesquisa dialogs filter on.
    /// </summary>
    public class TipoContasPagar : Form
    {
        Conexao conn = new Conexao();
        public TextBox txbCodigo = new TextBox { ReadOnly = true };
        public TextBox txbDescricao = new TextBox();
        public ComboBox cmbTipoConta = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public DataGridView dgvTipos = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public TipoContasPagar()
        {
            Text = "Tipo de Contas";
            ClientSize = new Size(520, 360);
            // Each item's text starts with the letter stored in TipoConta, and tipoConta() reads
            // that first character. New items must keep this prefix.
            cmbTipoConta.Items.AddRange(new object[] { "P - PAGAR", "R - RECEBER" });
            cmbTipoConta.SelectedIndex = 0;
            int y = 12;
            // Lays out the label and field pairs 28 px apart from y = 12, so Código sits at 12,
            // Descrição at 40 and Tipo at 68. The grid starts below them at 100.
            foreach (var par in new[] { Tuple.Create("Código", (Control)txbCodigo), Tuple.Create("Descrição", (Control)txbDescricao), Tuple.Create("Tipo", (Control)cmbTipoConta) })
            {
                Controls.Add(new Label { Text = par.Item1, Left = 12, Top = y + 3, Width = 80 });
                par.Item2.SetBounds(95, y, 260, 22);
                Controls.Add(par.Item2);
                y += 28;
            }
            Button gravar = new Button { Text = "Gravar", Left = 370, Top = 12, Width = 130 };
            Button excluir = new Button { Text = "Excluir", Left = 370, Top = 40, Width = 130 };
            Button novo = new Button { Text = "Novo", Left = 370, Top = 68, Width = 130 };
            gravar.Click += (s, e) => gravarTipo();
            excluir.Click += (s, e) => excluirTipo();
            novo.Click += (s, e) => limpaTela();
            Controls.AddRange(new Control[] { gravar, excluir, novo });
            dgvTipos.SetBounds(12, 100, 496, 248);
            // RowIndex is -1 for the header row, so a double-click there loads nothing.
            dgvTipos.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) carregaLinha(dgvTipos.Rows[e.RowIndex]); };
            Controls.Add(dgvTipos);
            Load += (s, e) => listaTipos();
        }

        /// <summary>
        /// "R - RECEBER" gives "R" and "P - PAGAR" gives "P".
        /// </summary>
        string tipoConta() { return cmbTipoConta.Text.Substring(0, 1); }

        public void listaTipos()
        {
            DataTable dt = new DataTable();
            // Descricao is an alias of the TipoContaPagar column, and carregaLinha reads the cell
            // by that name.
            SqlCommand cmd = new SqlCommand("SELECT Codigo, TipoContaPagar as Descricao, TipoConta FROM TipoContaPagar ORDER BY TipoContaPagar", conn.conectar());
            new SqlDataAdapter(cmd).Fill(dt);
            conn.desconectar();
            dgvTipos.DataSource = dt;
        }

        void carregaLinha(DataGridViewRow linha)
        {
            txbCodigo.Text = linha.Cells["Codigo"].Value.ToString();
            txbDescricao.Text = linha.Cells["Descricao"].Value.ToString();
            // Any stored value other than "R" selects the PAGAR item.
            cmbTipoConta.SelectedIndex = linha.Cells["TipoConta"].Value.ToString() == "R" ? 1 : 0;
        }

        void limpaTela()
        {
            txbCodigo.Text = "";
            txbDescricao.Text = "";
            cmbTipoConta.SelectedIndex = 0;
        }

        /// <summary>Inserts a new type, or updates the one whose code is shown.</summary>
        public void gravarTipo()
        {
            if (txbDescricao.Text.Trim() == "")
            {
                MessageBox.Show("Informe a descrição do tipo de conta!");
                txbDescricao.Focus();
                return;
            }
            // An empty code means the type has not been saved yet, so it is inserted. Otherwise
            // the row with that code is updated.
            SqlCommand cmd = new SqlCommand(txbCodigo.Text == ""
                ? "INSERT INTO TipoContaPagar(TipoConta, TipoContaPagar) VALUES (@TipoConta, @Descricao)"
                : "UPDATE TipoContaPagar SET TipoConta = @TipoConta, TipoContaPagar = @Descricao WHERE Codigo = @Codigo", conn.conectar());
            cmd.Parameters.AddWithValue("@TipoConta", tipoConta());
            // The description is stored trimmed and upper-cased, so " aluguel " is saved as
            // "ALUGUEL".
            cmd.Parameters.AddWithValue("@Descricao", txbDescricao.Text.Trim().ToUpper());
            // Added on both paths; only the UPDATE text refers to @Codigo.
            cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
            cmd.ExecuteNonQuery();
            conn.desconectar();
            // Clearing the fields returns the window to insert mode before the list is refreshed.
            limpaTela();
            listaTipos();
        }

        /// <summary>Deletes the shown type unless a receivable still uses it.</summary>
        public void excluirTipo()
        {
            // With no code loaded there is nothing to delete.
            if (txbCodigo.Text == "") return;
            int usado = 0;
            // Sums the rows that reference the code in each listed table. The table name is joined
            // into the SQL text rather than passed as a parameter.
            foreach (string tabela in new[] { "ContaReceber" })
            {
                SqlCommand uso = new SqlCommand("SELECT COUNT(*) FROM " + tabela + " WHERE CodTipoConta = @Codigo", conn.conectar());
                uso.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                usado += Convert.ToInt32(uso.ExecuteScalar());
                conn.desconectar();
            }
            // One reference in any listed table blocks the delete.
            if (usado > 0)
            {
                MessageBox.Show("Tipo de conta em uso, não pode ser excluído!");
                return;
            }
            SqlCommand cmd = new SqlCommand("DELETE FROM TipoContaPagar WHERE Codigo = @Codigo", conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
            cmd.ExecuteNonQuery();
            conn.desconectar();
            limpaTela();
            listaTipos();
        }
    }
}
