/*
 * Lets the user search a tax classification table by description and pick one entry by its code.
 * Pressing Enter in the text box, or choosing the Buscar menu item (F2), runs ObterLista.
 * ObterLista queries TributacaoC with a LIKE filter and binds the resulting Funcionario list to
 * the grid. Double-clicking a row, or pressing Enter in the grid, copies that row's first cell
 * into parametros.codigo and closes the form, so the caller reads the choice from there
 * afterwards. Escape closes the form without choosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using MetroFramework.Forms;

namespace Principal
{
    public class BuscaTributacao : Form
    {
        #region instancia de objetos
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        #endregion

        #region controles
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private DataGridView dgvTipo;
        private TextBox txbTipo;
        private Label Usuario;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private IContainer components = null;
        #endregion

        public BuscaTributacao()
        {
            InitializeComponent();
        }

        private void BuscaTributacao_Load(object sender, EventArgs e)
        {
            txbTipo.Focus();
        }

        private void BuscaTributacao_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this fires before any focused control.
            if ((e.KeyCode == Keys.Escape))
            {
                this.Close();
            }
        }

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }

        /// <summary>
        /// Builds the grid's data source from a substring match. The typed text is wrapped in % on
        /// the SQL side, so ISEN matches any Descricao containing ISEN, and an empty box matches
        /// every row with a non-null Descricao. The text goes in as a parameter and is already
        /// upper-cased as typed by the box. Focus moves to the grid so Enter can pick a row right
        /// after the search.
        /// </summary>
        private List<Funcionario> ObterLista(string pesquisa)

        {

            List<Funcionario> ListFuncionarios = new List<Funcionario>();

            string sql = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao LIKE '%' + @descricao + '%'";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@descricao", pesquisa);

            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();



            // With no matching rows the list stays empty, and binding it clears the grid.
            if (dr.HasRows)

            {

                while (dr.Read())

                {

                    Funcionario _funcionario = new Funcionario();

                    _funcionario.Codigo = Convert.ToInt32(dr["Codigo"]);

                    _funcionario.Descricao = dr["Descricao"].ToString();
                    

                    ListFuncionarios.Add(_funcionario);

                }
            }
            conn.desconectar();
            dgvTipo.Focus();

            return ListFuncionarios;

        }

        /// <summary>
        /// Rows.Count guards against an empty grid. FullRowSelect makes SelectedRows[0] the clicked
        /// row. The first cell is converted through its string form, so it must hold integer text.
        /// </summary>
        private void dgvTipo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());

                this.Close();
            }
        }

        /// <summary>
        /// Enter here mirrors the double-click pick. This handler only sees keys once the grid has
        /// focus, which ObterLista gives it after each search.
        /// </summary>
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

        /// <summary>
        /// Escape closes the form just as the form-level handler does. Enter reruns the search with
        /// the current text, replacing the grid's previous results.
        /// </summary>
        private void txbTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape))
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Enter)
            {
                dgvTipo.DataSource = ObterLista(txbTipo.Text);
            }
        }

        private void BuscaTributacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows Enter so the single-line text box does not beep after a search.
            if (e.KeyChar == (char)Keys.Enter )
            {
                e.Handled = true;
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaTributacao));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvTipo = new System.Windows.Forms.DataGridView();
            this.txbTipo = new System.Windows.Forms.TextBox();
            this.Usuario = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(371, 24);
            this.menuStrip1.TabIndex = 88;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clienteToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.clienteToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.Click += new System.EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // dgvTipo
            // 
            this.dgvTipo.AllowUserToAddRows = false;
            this.dgvTipo.AllowUserToDeleteRows = false;
            this.dgvTipo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTipo.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTipo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTipo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTipo.Location = new System.Drawing.Point(26, 61);
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new System.Drawing.Size(314, 206);
            this.dgvTipo.TabIndex = 85;
            this.dgvTipo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTipo_CellDoubleClick);
            this.dgvTipo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // txbTipo
            // 
            this.txbTipo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbTipo.Location = new System.Drawing.Point(81, 35);
            this.txbTipo.Name = "txbTipo";
            this.txbTipo.Size = new System.Drawing.Size(145, 20);
            this.txbTipo.TabIndex = 84;
            this.txbTipo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbTipo_KeyDown);
            // 
            // Usuario
            // 
            this.Usuario.AutoSize = true;
            this.Usuario.Location = new System.Drawing.Point(23, 38);
            this.Usuario.Name = "Usuario";
            this.Usuario.Size = new System.Drawing.Size(55, 13);
            this.Usuario.TabIndex = 87;
            this.Usuario.Text = "Descrição";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 285);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(371, 22);
            this.statusStrip1.TabIndex = 86;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(98, 17);
            this.toolStripStatusLabel1.Text = "Enter para buscar";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // 
            // BuscaTributacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 307);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.Usuario);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BuscaTributacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Busca Tributação";
            this.Load += new System.EventHandler(this.BuscaTributacao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BuscaTributacao_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BuscaTributacao_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTipo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public class Funcionario

        {

            public int Codigo { get; set; }

            public string Descricao { get; set; }

        }
    }
}
