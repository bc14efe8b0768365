/*
 * Runs a search window for CFOP codes: the user types part of a description, presses Enter or F2,
 * and matching rows from the CFOP table fill a read-only grid. Double-clicking a row or pressing
 * Enter in the grid stores its first cell, as an integer, in parametros.codigo and closes the
 * form, so a caller reads that value once the form has closed. Escape closes without choosing
 * anything. ObterLista is the only place that queries the database, and both search paths bind its
 * list straight to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    public class BuscaCFOP : Form
    {
        private Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;

        private IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private DataGridView dgvTipo;
        private Label label17;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Panel panel1;
        private TextBox txbCFOP;

        public BuscaCFOP()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Focus starts in the search box so the user can type at once.
        /// </summary>
        private void BuscaCFOP_Load(object sender, EventArgs e)
        {
            this.ActiveControl = txbCFOP;
        }

        private void BuscaCFOP_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview the form closes on Escape from any control and leaves
            // parametros.codigo unchanged.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        /// <summary>
        /// Bound to the "Buscar" menu item, whose F2 shortcut gives a search that works from any
        /// control on the form.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource =
                 ObterLista(txbCFOP.Text);
        }

        /// <summary>
        /// Builds one row per match; the text is wrapped in % on both sides, so "VENDA" becomes
        /// "%VENDA%", and an empty box matches every description.
        /// </summary>
        private List<Funcionario> ObterLista(string pesquisa)
        {
            var lista = new List<Funcionario>();

            String query = "select CFOP, Descricao FROM CFOP WHERE Descricao " +
                 " LIKE @descricao";
            SqlCommand cmd2 = new SqlCommand(query, conn.conectar());
            cmd2.Parameters.AddWithValue("@descricao", "%" + pesquisa + "%");
            conn.conectar();

            SqlDataReader dr = cmd2.ExecuteReader();
            if (dr.HasRows)
            {

                while (dr.Read())
                {
                    Funcionario f = new Funcionario();
                    f.CFOP = Convert.ToInt32(dr["CFOP"]);
                    f.Descricao = dr["Descricao"].ToString();

                    lista.Add(f);
                }
            }
            conn.desconectar();
            // Moves focus to the grid so the next Enter selects a row instead of searching again.
            dgvTipo.Focus();
            return lista;


        }

        private void dgvTipo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // With no rows nothing is chosen and the form stays open.
            if (dgvTipo.Rows.Count > 0)
            {
                // Cells[0] is read as the CFOP code, matching the first property of Funcionario;
                // the value goes through string to int.
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                this.Close();
            }
        }

        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                    this.Close();
                }
            }

        }

        private void txbCFOP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter in the box re-runs the query and replaces the grid contents.
            if (e.KeyCode == Keys.Enter)
            {
                dgvTipo.DataSource =
                    ObterLista(txbCFOP.Text);
            }

        }

        /// <summary>
        /// Swallows the Enter character after KeyDown has acted on it; KeyPreview makes this apply
        /// to every control on the form.
        /// </summary>
        private void BuscaCFOP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuscaCFOP));
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.dgvTipo = new DataGridView();
            this.label17 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.txbCFOP = new TextBox();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(507, 24);
            this.menuStrip1.TabIndex = 104;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.clienteToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(128, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // dgvTipo
            // 
            this.dgvTipo.AllowUserToAddRows = false;
            this.dgvTipo.AllowUserToDeleteRows = false;
            this.dgvTipo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTipo.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvTipo.BorderStyle = BorderStyle.Fixed3D;
            this.dgvTipo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTipo.Location = new Point(12, 80);
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.RowHeadersVisible = false;
            this.dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new Size(457, 208);
            this.dgvTipo.TabIndex = 102;
            this.dgvTipo.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvTipo_CellDoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = SystemColors.ButtonHighlight;
            this.label17.Location = new Point(12, 15);
            this.label17.Name = "label17";
            this.label17.Size = new Size(86, 13);
            this.label17.TabIndex = 95;
            this.label17.Text = "Descrição CFOP";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 304);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(507, 22);
            this.statusStrip1.TabIndex = 103;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(105, 17);
            this.toolStripStatusLabel1.Text = "ENTER para buscar";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.txbCFOP);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Location = new Point(12, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(457, 44);
            this.panel1.TabIndex = 101;
            // 
            // txbCFOP
            // 
            this.txbCFOP.CharacterCasing = CharacterCasing.Upper;
            this.txbCFOP.Location = new Point(98, 12);
            this.txbCFOP.Name = "txbCFOP";
            this.txbCFOP.Size = new Size(298, 20);
            this.txbCFOP.TabIndex = 1;
            this.txbCFOP.KeyDown += new KeyEventHandler(this.txbCFOP_KeyDown);
            // 
            // BuscaCFOP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(507, 326);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BuscaCFOP";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Buscar CFOP";
            this.Load += new EventHandler(this.BuscaCFOP_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaCFOP_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaCFOP_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvTipo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Row shape bound to the grid; its property names become the column headers.
        /// </summary>
        public class Funcionario
        {
            public int CFOP { get; set; }
            public string Descricao { get; set; }
        }
    }
}
