/*
 * Lets the user pick an accounts-payable type from a filtered list and hands its code back through
 * parametros.codigo. The text in txbTipo goes to ObterLista, which queries the TipoContaPagar
 * table and returns the rows the grid displays. The list loads when the form opens, on F2, on
 * Enter in the text box and while typing. Choosing a row by double-click or by a key in the grid
 * stores the first cell's value and closes the form, and focus moves between text box and grid as
 * part of this flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    public class BuscaTipoContaPagar : Form
    {
        private DataGridView dgvTipo;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private TextBox txbTipo;
        private Label label17;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// conectar returns the connection the query runs on, and desconectar is called once
        /// reading ends.
        /// </summary>
        Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        public int codigo = 0;
        private IContainer components = null;
        public BuscaTipoContaPagar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns one entry per matching row; with no match the list is empty, which leaves the
        /// grid without rows so the selection handlers do nothing.
        /// </summary>
        private List<Funcionario> ObterLista(string pesquisa)
        {
            List<Funcionario> funcionarios = new List<Funcionario>();
            // The filter is wrapped in '%' on the server, so it matches anywhere in the name:
            // "AGUA" finds "CONTA DE AGUA".
            string consulta = "SELECT Codigo, TipoContaPagar FROM TipoContaPagar WHERE TipoContaPagar LIKE '%' + @tipo + '%'";
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(consulta, conn.conectar());
            // A null filter is sent as an empty string, so the parameter always has a value.
            cmd.Parameters.AddWithValue("@tipo", pesquisa ?? string.Empty);
            conn.conectar();
            System.Data.SqlClient.SqlDataReader dados = cmd.ExecuteReader();

            if (dados.HasRows)
            {
                while (dados.Read())
                {
                    Funcionario func = new Funcionario();
                    // Convert.ToInt32 throws if Codigo comes back as DBNull.
                    func.Codigo = Convert.ToInt32(dados["Codigo"]);
                    func.Tipo = dados["TipoContaPagar"].ToString();

                    funcionarios.Add(func);
                }
            }
            conn.desconectar();
            // The grid gets focus after loading, so the next key goes to the grid.
            dgvTipo.Focus();
            return funcionarios;
        }

        private void BuscarTipo_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without choosing.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                dgvTipo.DataSource = ObterLista(dgvTipo.Text);
            }
        }

        /// <summary>
        /// Row model for the grid: binding a list of these creates one column per public property,
        /// Codigo then Tipo.
        /// </summary>
        public class Funcionario
        {
            public int Codigo { get; set; }
            public string Tipo { get; set; }
        }

        private void txbTipo_TextChanged(object sender, EventArgs e)
        {
            // Refreshing only happens while the grid shows rows: if "XYZ" matches nothing,
            // deleting letters does not refresh the list until Enter or F2 reloads it.
            if (dgvTipo.Rows.Count > 0)
            {
                dgvTipo.DataSource = ObterLista(txbTipo.Text);
                // ObterLista left focus on the grid, where any key picks a row and closes the
                // form, so focus is returned to the text box to let typing continue.
                txbTipo.Focus();
            }
        }

        private void dgvTipo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// This handler also runs on the form's Load event, so the list is filled when the window
        /// opens. F2 reloads it.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }

        private void BuscaTipoContaPagar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Any key pressed in the grid picks the selected row, not only Enter.
        /// </summary>
        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            // AllowUserToAddRows is false, so Rows.Count counts only result rows, and
            // FullRowSelect makes SelectedRows[0] the highlighted row.
            if (dgvTipo.Rows.Count > 0)
            {
                // The code is read from the first cell, so Codigo must stay the first column bound
                // from Funcionario.
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                Close();
            }
           
        }

        private void dgvTipo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                Close();
            }
            
            
        }

        private void BuscaTipoContaPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {

                // Enter is marked handled, so the carriage return is not passed on as a character.
                e.Handled = true;
            }
        }

        private void txbTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // After this reload the grid holds focus, so the next key pressed chooses its
                // selected row.
                dgvTipo.DataSource = ObterLista(txbTipo.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: the grid is read-only with full-row selection, the Buscar item
        /// carries F2, the text box uppercases input as it is typed, and the form's Load, KeyDown
        /// and KeyPress events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaTipoContaPagar));
            dgvTipo = new DataGridView();
            menuStrip1 = new MenuStrip();
            menuToolStripMenuItem = new ToolStripMenuItem();
            clienteToolStripMenuItem = new ToolStripMenuItem();
            txbTipo = new TextBox();
            label17 = new Label();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            ((ISupportInitialize)dgvTipo).BeginInit();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // dgvTipo
            dgvTipo.AllowUserToAddRows = false;
            dgvTipo.AllowUserToDeleteRows = false;
            dgvTipo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvTipo.BackgroundColor = SystemColors.ButtonHighlight;
            dgvTipo.BorderStyle = BorderStyle.Fixed3D;
            dgvTipo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTipo.Location = new Point(23, 56);
            dgvTipo.Name = "dgvTipo";
            dgvTipo.ReadOnly = true;
            dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTipo.Size = new Size(314, 164);
            dgvTipo.TabIndex = 77;
            dgvTipo.CellContentClick += dgvTipo_CellContentClick;
            dgvTipo.CellDoubleClick += dgvTipo_CellDoubleClick;
            dgvTipo.KeyDown += dgvTipo_KeyDown;
            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] { menuToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(361, 24);
            menuStrip1.TabIndex = 76;
            menuStrip1.Text = "menuStrip1";
            // menuToolStripMenuItem
            menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { clienteToolStripMenuItem });
            menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            menuToolStripMenuItem.Size = new Size(56, 20);
            menuToolStripMenuItem.Text = "Acesso";
            // clienteToolStripMenuItem
            clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            clienteToolStripMenuItem.Size = new Size(128, 22);
            clienteToolStripMenuItem.Text = "Buscar";
            clienteToolStripMenuItem.Click += clienteToolStripMenuItem_Click;
            // txbTipo
            txbTipo.CharacterCasing = CharacterCasing.Upper;
            txbTipo.Location = new Point(46, 30);
            txbTipo.Name = "txbTipo";
            txbTipo.Size = new Size(192, 20);
            txbTipo.TabIndex = 75;
            txbTipo.TextChanged += txbTipo_TextChanged;
            txbTipo.KeyDown += txbTipo_KeyDown;
            // label17
            label17.AutoSize = true;
            label17.Location = new Point(20, 33);
            label17.Name = "label17";
            label17.Size = new Size(28, 13);
            label17.TabIndex = 74;
            label17.Text = "Tipo";
            // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2 });
            statusStrip1.Location = new Point(0, 231);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(361, 22);
            statusStrip1.TabIndex = 73;
            statusStrip1.Text = "statusStrip1";
            // toolStripStatusLabel1
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(105, 17);
            toolStripStatusLabel1.Text = "ENTER para buscar";
            // toolStripStatusLabel2
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(191, 17);
            toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // BuscaTipoContaPagar
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(361, 253);
            Controls.Add(dgvTipo);
            Controls.Add(menuStrip1);
            Controls.Add(txbTipo);
            Controls.Add(label17);
            Controls.Add(statusStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "BuscaTipoContaPagar";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Busca Tipo Conta Pagar";
            Load += clienteToolStripMenuItem_Click;
            KeyDown += BuscaTipoContaPagar_KeyDown;
            KeyPress += BuscaTipoContaPagar_KeyPress;
            ((ISupportInitialize)dgvTipo).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
