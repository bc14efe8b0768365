/*
 * Lets the user search quotations in the CotacaoC table by part of their description and pick one,
 * leaving its Codigo in codigoCotacao for the caller. Load runs a first search, and Enter in the
 * text box or the F2 Buscar item runs ObterLista again with the current text. ObterLista queries
 * the database, turns each row into a Funcionario with a readable Situacao label and returns the
 * list, which becomes the grid's DataSource. Double-click or Enter on the grid copies the first
 * cell of the selected row into codigo and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public class BuscaCotacao : Form
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Stays 0 when the dialog closes without a pick, so callers can treat 0 as nothing chosen.
        /// </summary>
        int codigo = 0;
        /// <summary>
        /// When true, only open quotations (Situacao 'A') are listed.
        /// </summary>
        private bool painelCotacao = false;
        /// <summary>
        /// A caller can read the pick here after the form closes. A value set beforehand is kept
        /// when no row is picked, because only the grid handlers overwrite codigo.
        /// </summary>
        public int codigoCotacao
        {
            set { codigo = value; }
            get { return codigo; }
        }

        /// <summary>
        /// The filter flag is stored after InitializeComponent and before Load fires, so the first
        /// search already applies it.
        /// </summary>
        public BuscaCotacao(bool painelCotacao)
        {
            InitializeComponent();
            this.painelCotacao = painelCotacao;
        }

        private void BuscaCotacao_Load(object sender, EventArgs e)
        {
            // The first search runs on open with empty text, giving the pattern "%%", which lists
            // every quotation with a non-null Descricao.
            txbTipo.Focus();
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }

        private void BuscaCotacao_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape before the focused
            // control and Escape closes the dialog from anywhere.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The Buscar menu item has the F2 shortcut, so F2 runs the same search as Enter in the
        /// text box.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }

        /// <summary>
        /// Grid row model. The grid's columns are generated from these properties, and the pick
        /// handlers read Codigo from the first cell.
        /// </summary>
        public class Funcionario
        {
            public int Codigo { get; set; }
            public string Descricao { get; set; }
            public string Situacao { get; set; }
        }
        /// <summary>
        /// Each call builds a new list from the query result, and assigning it to DataSource
        /// replaces the grid's rows. An empty list leaves the grid with no rows, which the pick
        /// handlers check before reading.
        /// </summary>
        private List<Funcionario> ObterLista(string descricao)
        {
            string Complemento = "";

            if (painelCotacao)
            {
                // This is fixed text with no user input, appended after the parameterised filter.
                Complemento = " and Situacao = 'A' ";
            }

            var listaDeFuncionario = new List<Funcionario>();

            string sql_nomes = "SELECT Codigo, Descricao, Situacao FROM CotacaoC WHERE Descricao LIKE @descricao " + Complemento;

            SqlCommand cmd_nomes = new SqlCommand(sql_nomes, conn.conectar());
            // The typed text is wrapped for a contains match, e.g. "PECA" becomes "%PECA%".
            cmd_nomes.Parameters.AddWithValue("@descricao", "%" + descricao + "%");

            conn.conectar();

            SqlDataReader sqldr = cmd_nomes.ExecuteReader();

            
            if (sqldr.HasRows)
            { 
                while (sqldr.Read())
                {
                    // The raw code is kept in a local so it can be swapped for its label before it
                    // is stored.
                    string Situacao = sqldr["Situacao"].ToString();

                    var funcionario = new Funcionario();
                    funcionario.Codigo = Convert.ToInt32(sqldr["Codigo"]);
                    funcionario.Descricao = sqldr["Descricao"].ToString();

                    // Only 'A' and 'F' get a label; any other code is shown as stored.
                    if (Situacao == "A")
                        Situacao = "ABERTA";
                    else if (Situacao == "F")
                        Situacao = "FECHADA";

                    funcionario.Situacao = Situacao;
                    listaDeFuncionario.Add(funcionario);
                }
            }

            conn.desconectar();
            // Focus moves to the grid so the next Enter picks a row instead of searching again.
            dgvTipo.Focus();

            return listaDeFuncionario;
        }

        private void dgvTipo_DoubleClick(object sender, EventArgs e)
        {
            // Guards an empty result; Cells[0] must be Codigo.
            if (dgvTipo.Rows.Count > 0)
            {
                // Full-row selection makes SelectedRows[0] the clicked row, and its first cell
                // holds Codigo.
                codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                Close();
            }

        }

        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                    Close();
                }
            }
        }

        /// <summary>
        /// The text box uppercases input, so typing "peca" and pressing Enter searches with the
        /// pattern "%PECA%".
        /// </summary>
        private void txbTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                dgvTipo.DataSource = ObterLista(txbTipo.Text);
            }
        }

        private void BuscaCotacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled after KeyDown has used it, so the character does not reach
            // the focused control.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        private IContainer components = null;

        /// <summary>
        /// components stays null in this class, so only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. KeyPreview lets the form's key handlers see
        /// Escape and Enter first. The grid is read-only, selects full rows and has no add row, so
        /// every row it shows is a query result.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuscaCotacao));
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
            ((ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(472, 24);
            this.menuStrip1.TabIndex = 93;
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
            this.dgvTipo.Location = new Point(26, 61);
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new Size(420, 206);
            this.dgvTipo.TabIndex = 90;
            this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // txbTipo
            // 
            this.txbTipo.CharacterCasing = CharacterCasing.Upper;
            this.txbTipo.Location = new Point(81, 35);
            this.txbTipo.Name = "txbTipo";
            this.txbTipo.Size = new Size(365, 20);
            this.txbTipo.TabIndex = 89;
            this.txbTipo.KeyDown += new KeyEventHandler(this.txbTipo_KeyDown);
            // 
            // Usuario
            // 
            this.Usuario.AutoSize = true;
            this.Usuario.Location = new Point(23, 38);
            this.Usuario.Name = "Usuario";
            this.Usuario.Size = new Size(55, 13);
            this.Usuario.TabIndex = 92;
            this.Usuario.Text = "Descrição";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 296);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(472, 22);
            this.statusStrip1.TabIndex = 91;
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
            // BuscaCotacao
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(472, 318);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.Usuario);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BuscaCotacao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Cotação";
            this.Load += new EventHandler(this.BuscaCotacao_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaCotacao_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaCotacao_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvTipo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private DataGridView dgvTipo;
        private TextBox txbTipo;
        private Label Usuario;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
    }
}
