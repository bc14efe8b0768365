/*
 * Searches the Empresa table for companies whose Razao contains the typed text and lets the user
 * pick one. F2 (the Buscar menu item) or Enter in the text box calls ObterLista, which queries
 * through the Conexao instance, copies each row into a Funcionario and binds the list to the grid.
 * A double-click or Enter on the grid copies the selected row's first cell, the Codigo, into
 * parametros.codigo and closes the form. Escape closes it from the form, the grid or the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    public class buscaEmpresa : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private DataGridView dgvCliente;
        private TextBox txbRazao;
        private Label label17;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private IContainer components = null;

        /// <summary>
        /// Shared by every search. ObterLista opens it through conectar and closes it through
        /// desconectar.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        public buscaEmpresa()
        {
            InitializeComponent();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void buscaEmpresa_Load(object sender, EventArgs e)
        {

        }

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same search as Enter in the text box. Binding a new list replaces whatever the grid
            // showed before.
            dgvCliente.DataSource = ObterLista(txbRazao.Text);  

        }

        /// <summary>
        /// Holds one Empresa row for the grid. Adding, removing or reordering properties changes
        /// the grid columns.
        /// </summary>
        public class Funcionario
        {

            #region Public Properties  

            public int Codigo { get; set; }
            public string Razao { get; set; }
            public string Fantasia { get; set; }

            public string Cnpj { get; set; }
            public string Ie { get; set; }
            public string Endereco { get; set; }
            public string Bairro { get; set; }
            public string Cidade { get; set; }
            public string Telefone { get; set; }
            public string Celular { get; set; }

            #endregion

        }

        /// <summary>
        /// Reads every matching row into a Funcionario, closes the connection, then focuses the
        /// grid. Codigo is the first property, so it becomes column 0, which the pick handlers read
        /// through Cells[0].
        /// </summary>
        private List<Funcionario> ObterLista(string pesquisa)
        {
            List<Funcionario> lista = new List<Funcionario>();

            string consulta = "SELECT Codigo, Razao, Fantasia, Cnpj, Ie, Endereco, Bairro, Cidade, Telefone, Celular FROM Empresa" +
                " WHERE Razao LIKE @razao";


            // The command runs on the connection object that conectar returns.
            SqlCommand executar = new SqlCommand(consulta, conn.conectar());
            // Wrapping the text in % makes this a substring match, so "SILVA" becomes "%SILVA%".
            // Empty text matches every company. Any % or _ the user types still acts as a LIKE
            // wildcard.
            executar.Parameters.AddWithValue("@razao", "%" + pesquisa + "%");
            conn.conectar();
            SqlDataReader ler = executar.ExecuteReader();

            // With no match the list stays empty and binding it clears the grid.
            if (ler.HasRows == true)
            {
                while (ler.Read())
                {
                    Funcionario empresa = new Funcionario();
                    // Convert.ToInt32 throws on a NULL Codigo. The text columns below turn NULL
                    // into an empty string through DBNull.ToString.
                    empresa.Codigo = Convert.ToInt32(ler["Codigo"]);
                    empresa.Razao = ler["Razao"].ToString();
                    empresa.Fantasia = ler["Fantasia"].ToString();
                    empresa.Cnpj = ler["Cnpj"].ToString();
                    empresa.Ie = ler["Ie"].ToString();
                    empresa.Endereco = ler["Endereco"].ToString();
                    empresa.Bairro = ler["Bairro"].ToString();
                    empresa.Cidade = ler["Cidade"].ToString();
                    empresa.Telefone = ler["Telefone"].ToString();
                    empresa.Celular = ler["Celular"].ToString();

                    lista.Add(empresa);
                }

            }
            conn.desconectar();
            // Focus moves to the grid so Enter or a double-click can pick a row right after the
            // search.
            dgvCliente.Focus();
            return lista;
        }

        /// <summary>
        /// Each focusable control also checks for Escape in its own handler, so the key closes the
        /// form wherever the focus is.
        /// </summary>
        private void buscaEmpresa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void dgvCliente_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // AllowUserToAddRows is false, so a count above zero means at least one real company
            // row.
            if (dgvCliente.Rows.Count > 0)
            {
                // FullRowSelect makes the clicked row the selected row. If that row's Codigo is 7,
                // parametros.codigo becomes 7 before the form closes.
                parametros.codigo = Convert.ToInt32(dgvCliente.SelectedRows[0].Cells[0].Value.ToString());
                this.Close();
            }
        }

        private void dgvCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter on the grid picks a row the same way a double-click does.
            if (e.KeyCode == Keys.Return)
            {
                if (dgvCliente.Rows.Count > 0)
                {
                    parametros.codigo = Convert.ToInt32(dgvCliente.SelectedRows[0].Cells[0].Value.ToString());
                    this.Close();
                }
            }
        }

        private void txbRazao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // CharacterCasing.Upper makes typed "silva" arrive here as "SILVA", so the search
                // text is always upper case.
                dgvCliente.DataSource = ObterLista(txbRazao.Text);
            }
        }

        private void buscaEmpresa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so it goes no further once the KeyDown handlers
            // have acted on Enter.
            if(e.KeyChar == (char)Keys.Return)
            { e.Handled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the handlers above. The grid is read-only, selects whole rows and shows no new-row
        /// line. The text box has the lowest tab index, so it gets focus when the form opens.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(buscaEmpresa));
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.dgvCliente = new DataGridView();
            this.txbRazao = new TextBox();
            this.label17 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvCliente)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(554, 24);
            this.menuStrip1.TabIndex = 85;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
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
            // dgvCliente
            // 
            this.dgvCliente.AllowUserToAddRows = false;
            this.dgvCliente.AllowUserToDeleteRows = false;
            this.dgvCliente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCliente.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvCliente.BorderStyle = BorderStyle.Fixed3D;
            this.dgvCliente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliente.Location = new Point(12, 59);
            this.dgvCliente.Name = "dgvCliente";
            this.dgvCliente.ReadOnly = true;
            this.dgvCliente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCliente.Size = new Size(522, 267);
            this.dgvCliente.TabIndex = 86;
            this.dgvCliente.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvCliente_CellDoubleClick);
            this.dgvCliente.KeyDown += new KeyEventHandler(this.dgvCliente_KeyDown);
            // 
            // txbRazao
            // 
            this.txbRazao.CharacterCasing = CharacterCasing.Upper;
            this.txbRazao.Location = new Point(85, 28);
            this.txbRazao.Name = "txbRazao";
            this.txbRazao.Size = new Size(272, 20);
            this.txbRazao.TabIndex = 1;
            this.txbRazao.KeyDown += new KeyEventHandler(this.txbRazao_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(9, 31);
            this.label17.Name = "label17";
            this.label17.Size = new Size(70, 13);
            this.label17.TabIndex = 83;
            this.label17.Text = "Razão Social";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 347);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(554, 22);
            this.statusStrip1.TabIndex = 81;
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
            // buscaEmpresa
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(554, 369);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvCliente);
            this.Controls.Add(this.txbRazao);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "buscaEmpresa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Buscar Empresa";
            this.Load += new EventHandler(this.buscaEmpresa_Load);
            this.KeyDown += new KeyEventHandler(this.buscaEmpresa_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.buscaEmpresa_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvCliente)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
