/*
 * Runs a search window for NCM codes: the typed text is matched against NCM descriptions, at most
 * 100 rows come back, and they are shown in a read-only grid. Picking a row by double-click or by
 * Enter in the grid copies its first cell, as text, into codigo and closes the form; the caller
 * reads it through codigoNCM afterwards. Closing with Escape leaves codigo as it was, which is
 * null for a new form. Load and Activated both put focus in the search box, and ObterLista is the
 * single query path used by Enter and F2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;


namespace Principal
{
    public class BuscaNCM : Form
    {
        private Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        string codigo;
        /// <summary>
        /// Result of the search; null until a row is chosen, so callers should check it after the
        /// form closes.
        /// </summary>
        public string codigoNCM
        {
            get { return codigo; }
            set { codigo = value; }
        }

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
        private TextBox txbNCM;

        public BuscaNCM()
        {
            InitializeComponent();



        }
        private void BuscaNCM_Load(object sender, EventArgs e)
        {
            this.ActiveControl = txbNCM;
        }

        private void BuscaNCM_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused
            // control does.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource =
                 ObterLista(txbNCM.Text);
        }

        /// <summary>
        /// Wraps the text in % on both sides, so "ACO" becomes "%ACO%", and TOP 100 caps the rows;
        /// with no ORDER BY, an empty box returns the first 100 descriptions in whatever order the
        /// server gives.
        /// </summary>
        private List<Funcionario> ObterLista(string pesquisa)
        {
            var lista = new List<Funcionario>();

            string query = "select" +
                " top 100" +
                " NCM," +
                " Descricao," +
                " REPLACE(AliqNacIBPTax, '.', ',')," +
                " REPLACE(AliqImpIBPTax, '.', ',')," +
                " REPLACE(AliqEstIBPTax, '.', ',')," +
                " CEST" +
                " FROM NCM" +
                " WHERE Descricao LIKE @descricao";

            SqlCommand cmd2 = new SqlCommand(query, conn.conectar());
            cmd2.Parameters.AddWithValue("@descricao", "%" + pesquisa + "%");
            conn.conectar();


            SqlDataReader dr = cmd2.ExecuteReader();
            if (dr.HasRows)
            {

                while (dr.Read())
                {
                    Funcionario f = new Funcionario();
                    // Kept as the string the reader returns, with no numeric conversion, unlike
                    // the CFOP search.
                    f.NCM = dr["NCM"].ToString();
                    f.Descricao = dr["Descricao"].ToString();

                    lista.Add(f);
                }
            }
            conn.desconectar();
            // Focus moves to the grid so the following Enter picks a row rather than searching
            // again.
            dgvTipo.Focus();
            return lista;


        }

        private void dgvTipo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An empty result leaves the form open with codigo unchanged.
            if (dgvTipo.Rows.Count > 0)
            {
                codigo = dgvTipo.SelectedRows[0].Cells[0].Value.ToString();
                this.Close();
            }
        }

        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Same selection as a double-click, for keyboard use.
                    codigo = dgvTipo.SelectedRows[0].Cells[0].Value.ToString();
                    this.Close();
                }
            }

        }

        private void txbNCM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter in the box searches; the form-level KeyPress then drops the Enter character.
            if (e.KeyCode == Keys.Enter)
            {
                dgvTipo.DataSource =
                    ObterLista(txbNCM.Text);
            }

        }

        /// <summary>
        /// Marks Enter as handled so the character is not passed on; with KeyPreview this covers
        /// every control.
        /// </summary>
        private void BuscaNCM_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, not just once, so returning from another window
        /// sends focus to the search box even if the grid had it.
        /// </summary>
        private void BuscaNCM_Activated(object sender, EventArgs e)
        {
            this.ActiveControl = txbNCM;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuscaNCM));
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.dgvTipo = new DataGridView();
            this.label17 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.txbNCM = new TextBox();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(625, 24);
            this.menuStrip1.TabIndex = 100;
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
            this.dgvTipo.Size = new Size(599, 303);
            this.dgvTipo.TabIndex = 98;
            this.dgvTipo.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvTipo_CellDoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = SystemColors.ButtonHighlight;
            this.label17.Location = new Point(12, 16);
            this.label17.Name = "label17";
            this.label17.Size = new Size(82, 13);
            this.label17.TabIndex = 95;
            this.label17.Text = "Descrição NCM";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 386);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(625, 22);
            this.statusStrip1.TabIndex = 99;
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
            this.panel1.Controls.Add(this.txbNCM);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Location = new Point(12, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(599, 44);
            this.panel1.TabIndex = 97;
            // 
            // txbNCM
            // 
            this.txbNCM.CharacterCasing = CharacterCasing.Upper;
            this.txbNCM.Location = new Point(97, 12);
            this.txbNCM.Name = "txbNCM";
            this.txbNCM.Size = new Size(340, 20);
            this.txbNCM.TabIndex = 1;
            this.txbNCM.KeyDown += new KeyEventHandler(this.txbNCM_KeyDown);
            // 
            // BuscaNCM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(625, 408);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BuscaNCM";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Buscar NCM";
            this.Activated += new EventHandler(this.BuscaNCM_Activated);
            this.Load += new EventHandler(this.BuscaNCM_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaNCM_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaNCM_KeyPress);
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
        /// Row shape for the grid; columns follow these two properties, so Cells[0] is read as the
        /// NCM code.
        /// </summary>
        public class Funcionario
        {
            public string NCM { get; set; }
            public string Descricao { get; set; }
        }
    }
}
