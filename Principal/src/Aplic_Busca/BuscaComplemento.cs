/*
 * Searches the ComplementoProduto table by part of its description and lets the user pick one row.
 * Enter in the text box or F2 runs ObterLista, which binds the matches to the grid. A double-click
 * or Enter on the grid stores that row's Codigo in parametros.codigo and closes the form.
 * KeyPreview is on, so the form's key handlers run before those of the focused control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
namespace Principal.Aplic_Busca {
    public class BuscaComplemento : Form {
        MenuStrip menuStrip1;
        ToolStripMenuItem menuToolStripMenuItem;
        ToolStripMenuItem clienteToolStripMenuItem;
        DataGridView dgvTipo;
        TextBox txbTipo;
        Label Usuario;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel2;
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        private IContainer components = null;
        public BuscaComplemento() {
            InitializeComponent();
        }
        void BuscaComplemento_Load(object sender, EventArgs e) {
            txbTipo.Focus();
        }
        /// <summary>
        /// Because KeyPreview is set, this runs for keys pressed in any control, so Escape closes
        /// the form from the grid as well as from the text box.
        /// </summary>
        void BuscaComplemento_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }
        void clienteToolStripMenuItem_Click(object sender, EventArgs e) {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }
        /// <summary>
        /// Builds a substring pattern: typing TAM sends %TAM% and matches any description
        /// containing TAM. An empty box sends %%, which matches every row whose description is not
        /// null. The text is passed as a parameter and is not spliced into the SQL.
        /// </summary>
        List<Funcionario> ObterLista(string descricao) {
            List<Funcionario> lista = new List<Funcionario>();
            string sql = "SELECT Codigo, Descricao FROM ComplementoProduto WHERE Descricao LIKE @descricao";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@descricao", "%" + descricao + "%");
            conn.conectar();
            SqlDataReader ler = comando.ExecuteReader();
            // When nothing matches, an empty list is returned and binding it clears the grid.
            if (ler.HasRows) {
                while (ler.Read()) {
                    Funcionario func = new Funcionario();
                    func.Codigo = Convert.ToInt32(ler["Codigo"]);
                    func.Descricao = ler["Descricao"].ToString();
                    lista.Add(func);
                }
            }
            conn.desconectar();
            // Focus moves to the grid so that the next Enter selects a row instead of repeating
            // the search.
            dgvTipo.Focus();
            return lista;
        }
        public class Funcionario {
            public int Codigo {
                get;
                set;
            }
            public string Descricao {
                get;
                set;
            }
        }
        /// <summary>
        /// Reading SelectedRows[0] needs at least one row; the full-row selection mode keeps a
        /// whole row selected.
        /// </summary>
        void dgvTipo_DoubleClick(object sender, EventArgs e) {
            if (dgvTipo.Rows.Count > 0) {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                Close();
            }
        }
        void dgvTipo_KeyDown(object sender, KeyEventArgs e) {
            if (dgvTipo.Rows.Count > 0) {
                if (e.KeyCode == Keys.Enter) {
                    parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                    Close();
                }
            }
        }
        void txbTipo_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
            if (e.KeyCode == Keys.Enter) {
                dgvTipo.DataSource = ObterLista(txbTipo.Text);
            }
        }
        /// <summary>
        /// With KeyPreview on, this sees a Return character before the focused control does and
        /// marks it handled, so the text box and the grid do not receive it.
        /// </summary>
        void BuscaComplemento_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Return) {
                e.Handled = true;
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls and wires the handlers. Setting KeyPreview here is what routes
        /// every key through the form's KeyDown and KeyPress first.
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaComplemento));
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.dgvTipo = new DataGridView();
            this.txbTipo = new TextBox();
            this.Usuario = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(369, 24);
            this.menuStrip1.TabIndex = 88;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.clienteToolStripMenuItem });
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.Size = new Size(180, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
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
            this.dgvTipo.Location = new Point(26, 61);
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new Size(314, 206);
            this.dgvTipo.TabIndex = 85;
            this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // txbTipo
            // 
            this.txbTipo.CharacterCasing = CharacterCasing.Upper;
            this.txbTipo.Location = new Point(81, 35);
            this.txbTipo.Name = "txbTipo";
            this.txbTipo.Size = new Size(259, 20);
            this.txbTipo.TabIndex = 84;
            this.txbTipo.KeyDown += new KeyEventHandler(this.txbTipo_KeyDown);
            // 
            // Usuario
            // 
            this.Usuario.AutoSize = true;
            this.Usuario.Location = new Point(23, 38);
            this.Usuario.Name = "Usuario";
            this.Usuario.Size = new Size(55, 13);
            this.Usuario.TabIndex = 87;
            this.Usuario.Text = "Descrição";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
            this.statusStrip1.Location = new Point(0, 299);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(369, 22);
            this.statusStrip1.TabIndex = 86;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(98, 17);
            this.toolStripStatusLabel1.Text = "Enter para buscar";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // 
            // BuscaComplemento
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(369, 321);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.Usuario);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BuscaComplemento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Complemento";
            this.Load += new EventHandler(this.BuscaComplemento_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaComplemento_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaComplemento_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTipo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
