/*
 * Lets the user search the Critica table by part of the description and pick one entry, whose
 * Codigo is written to parametros.codigo before the form closes. Nothing is listed until Enter in
 * the text box or F2 calls ObterLista, which runs a contains query, maps each row to a Funcionario
 * and returns the list that is bound to the grid. Double-click or Enter on a grid row makes the
 * pick. Closing any other way leaves parametros.codigo as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public class BuscaCritica : Form
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// This form never writes this field; a pick is stored in parametros.codigo.
        /// </summary>
        public int codigo = 0;

        /// <summary>
        /// Takes no filter option, so every search covers the whole Critica table.
        /// </summary>
        public BuscaCritica()
        {
            InitializeComponent();
        }

        private void BuscaCritica_Load(object sender, EventArgs e)
        {
            // No search runs on open, so the grid stays empty until Enter in the text box or F2.
            txbTipo.Focus();
        }

        private void BuscaCritica_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. With KeyPreview on, the form sees it first, so it closes from
            // any control.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// F2 is this item's shortcut and runs the same search as Enter in the text box.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvTipo.DataSource = ObterLista(txbTipo.Text);
        }

        /// <summary>
        /// Grid row model. Codigo must stay the first property, because the pick handlers read
        /// Cells[0].
        /// </summary>
        public class Funcionario
        {
            public int Codigo { get; set; }
            public string Descricao { get; set; }
        }
        /// <summary>
        /// Each call returns a new list, and binding it replaces the grid rows. The columns come
        /// from the two Funcionario properties.
        /// </summary>
        private List<Funcionario> ObterLista(string descricao)
        {
            var listaDeFuncionario = new List<Funcionario>();
            string sql_nomes = "SELECT Codigo, Descricao FROM Critica WHERE Descricao LIKE @descricao";

            SqlCommand cmd_nomes = new SqlCommand(sql_nomes, conn.conectar());
            // Contains match: "ABC" becomes "%ABC%", and empty text matches every non-null
            // Descricao.
            cmd_nomes.Parameters.AddWithValue("@descricao", "%" + descricao + "%");

            conn.conectar();

            SqlDataReader sqldr = cmd_nomes.ExecuteReader();


            if (sqldr.HasRows)
            {
                while (sqldr.Read())
                {
                    // Convert.ToInt32 turns the Codigo column into the int that the pick handlers
                    // read back from the first cell.
                    var funcionario = new Funcionario();
                    funcionario.Codigo = Convert.ToInt32(sqldr["Codigo"]);
                    funcionario.Descricao = sqldr["Descricao"].ToString();

                    listaDeFuncionario.Add(funcionario);
                }
            }

            // The connection is closed only after every row has been read into the list.
            conn.desconectar();
            // Focus moves to the grid so the next Enter picks a row rather than searching again.
            dgvTipo.Focus();

            return listaDeFuncionario;
        }

        private void dgvTipo_DoubleClick(object sender, EventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                // Rows.Count guards an empty result. This form writes parametros.codigo only here
                // and in the Enter handler.
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                Close();
            }

        }

        /// <summary>
        /// Enter on the grid picks the selected row. The Rows.Count check keeps SelectedRows[0]
        /// from being read on an empty grid.
        /// </summary>
        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                    Close();
                }
            }
        }

        /// <summary>
        /// The text box uppercases input, so typing "abc" and pressing Enter searches with "%ABC%".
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

        private void BuscaCritica_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled so the character does not reach the focused control after
            // KeyDown used it.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. KeyPreview makes the form's KeyDown and
        /// KeyPress run before the focused control's, and F2 is bound to the Buscar item.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuscaCritica));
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
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(370, 24);
            this.menuStrip1.TabIndex = 88;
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
            this.clienteToolStripMenuItem.Size = new Size(180, 22);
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
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 301);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(370, 22);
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
            // BuscaCritica
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(370, 323);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.Usuario);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BuscaCritica";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca Crítica";
            this.Load += new EventHandler(this.BuscaCritica_Load);
            this.KeyDown += new KeyEventHandler(this.BuscaCritica_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BuscaCritica_KeyPress);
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
