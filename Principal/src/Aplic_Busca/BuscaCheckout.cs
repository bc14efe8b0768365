/*
 * Searches the Checkout table by part of its description and lets the user pick one row. Enter in
 * the text box or the F2 menu shortcut runs ObterLista, which queries the table and binds the
 * matches to the grid as Funcionario objects. A double-click or Enter on the grid writes the
 * selected row's Codigo to parametros.codigo and closes the form. Escape closes it without a
 * choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
namespace Principal.Aplic_Busca {
    public class BuscaCheckout : Form {
        MenuStrip menuStrip1;
        ToolStripMenuItem menuToolStripMenuItem;
        ToolStripMenuItem clienteToolStripMenuItem;
        DataGridView dgvTipo;
        TextBox txbTipo;
        Label Usuario;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Connection helper used by ObterLista, which opens it for the query and closes it with
        /// desconectar after reading.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        private IContainer components = null;
        public BuscaCheckout() {
            InitializeComponent();
        }
        void BuscaCheckout_Load(object sender, EventArgs e) {
            txbTipo.Focus();
        }
        void BuscaCheckout_KeyDown(object sender, KeyEventArgs e) {
            // Without KeyPreview this only runs when the form itself has focus, so the text box
            // checks Escape as well.
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }
        void clienteToolStripMenuItem_Click(object sender, EventArgs e) {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }
        /// <summary>
        /// Wraps the text in % for a substring match, so typing CAI sends %CAI% and matches any
        /// description containing CAI. An empty box sends %%, which matches every row whose
        /// description is not null. The text is passed as a parameter and is not spliced into the
        /// SQL.
        /// </summary>
        List<Funcionario> ObterLista(string descricao) {
            List<Funcionario> lista = new List<Funcionario>();
            string sql = "SELECT Codigo, Descricao FROM Checkout WHERE Descricao LIKE @descricao";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@descricao", "%" + descricao + "%");
            conn.conectar();
            SqlDataReader ler = comando.ExecuteReader();
            // With no rows the loop is skipped and an empty list is returned, which empties the
            // grid once it is bound.
            if (ler.HasRows) {
                while (ler.Read()) {
                    Funcionario func = new Funcionario();
                    func.Codigo = Convert.ToInt32(ler["Codigo"]);
                    func.Descricao = ler["Descricao"].ToString();
                    lista.Add(func);
                }
            }
            conn.desconectar();
            // Moves focus to the grid so that the next Enter picks a row through dgvTipo_KeyDown
            // instead of searching again.
            dgvTipo.Focus();
            return lista;
        }
        /// <summary>
        /// Row type bound to the grid, which generates one column per property. Codigo comes first,
        /// and it is the cell the selection handlers read.
        /// </summary>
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
        void dgvTipo_DoubleClick(object sender, EventArgs e) {
            // The guard stops SelectedRows[0] from being read on an empty grid. Cells[0] is the
            // Codigo column.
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
        /// Marks a Return character as handled when it reaches this handler, so nothing after it
        /// acts on that key.
        /// </summary>
        void BuscaCheckout_KeyPress(object sender, KeyPressEventArgs e) {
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
        /// Creates the controls and wires the handlers. The F2 shortcut on the Buscar item and
        /// Enter in the text box both run the search. KeyPreview is left off, so the form's KeyDown
        /// and KeyPress handlers see only keys pressed while the form itself has focus.
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaCheckout));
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
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(368, 24);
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
            this.txbTipo.Size = new Size(145, 20);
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
            this.statusStrip1.Location = new Point(0, 286);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(368, 22);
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
            // BuscaCheckout
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(368, 308);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.Usuario);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscaCheckout";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Checkout";
            this.Load += new EventHandler(this.BuscaCheckout_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaCheckout_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaCheckout_KeyPress);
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
