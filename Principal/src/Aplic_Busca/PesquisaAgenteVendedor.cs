/*
 * Shows a fixed-size dialog that, on load, fills a grid with a list of Funcionario rows read from
 * AgenteVendedor, matching active agents by the shared parametros.pesquisa text. Enter or
 * double-click on the grid copies the selected row's Codigo and Nome into the public fields and
 * closes the form. Esc closes without touching them. The selection handlers read the generated
 * grid columns by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Principal.Aplic_Busca
{
    /// <summary>
    /// Lookup dialog for active sales agents whose name contains parametros.pesquisa. After it
    /// closes, the caller reads codigo and nome, which stay 0 and empty when nothing was chosen.
    /// </summary>
    public class PesquisaAgenteVendedor : Form
    {
        private DataGridView dgvTipo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Panel panel1;
        private Label label6;

        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigo = 0;
        public string nome = "";

        private IContainer components = null;

        public PesquisaAgenteVendedor()
        {
            InitializeComponent();
        }

        private void PesquisaAgenteVendedor_Load(object sender, EventArgs e)
        {
            // Binds the list directly, so the grid builds its columns from Funcionario's public
            // properties and shows one row per agent read.
            dgvTipo.DataSource = ObterLista(parametros.pesquisa);
        }

        private void PesquisaAgenteVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Closing here leaves codigo 0 and nome empty for the caller.
                Close();
            }
        }

        private void PesquisaAgenteVendedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows the Enter character once KeyPreview has passed it to the form, so the
            // focused control does not act on it too.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        private void dgvTipo_DoubleClick(object sender, EventArgs e)
        {
            if (dgvTipo.Rows.Count > 0)
            {
                // Cells 0 and 1 are Codigo and Nome, the columns generated from Funcionario's
                // properties.
                codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                nome = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();
                Close();
            }
        }

        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a non-empty grid picks the selected row the same way dgvTipo_DoubleClick
            // does.
            if (dgvTipo.Rows.Count > 0)
            {
                if (e.KeyCode == Keys.Return)
                {
                    codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                    nome = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();
                    Close();
                }
            }
        }

        /// <summary>
        /// Lists agents with Inativo = 'N'. A null search becomes empty, and LIKE '%%' then matches
        /// every non-null name.
        /// </summary>
        private List<Funcionario> ObterLista(string nomeFuncionario)
        {
            List<Funcionario> lista = new List<Funcionario>();

            // The % signs are joined around the parameter in SQL, so the search text stays a
            // parameter. For example, 'ana' matches 'Mariana'. A % or _ typed in the search still
            // acts as a LIKE wildcard.
            string consulta = "SELECT Codigo, Nome FROM AgenteVendedor WHERE Inativo = 'N' and Nome LIKE '%' + @nome + '%'";
            SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
            cmd.Parameters.AddWithValue("@nome", parametros.pesquisa ?? "");
            conn.conectar();
            SqlDataReader r = cmd.ExecuteReader();

            // No matching rows yields an empty list, and the grid shows no rows.
            if (r.HasRows)
            {
                while (r.Read())
                {
                    Funcionario novo = new Funcionario();

                    novo.Codigo = Convert.ToInt32(r["Codigo"]);
                    novo.Nome = r["Nome"].ToString();

                    lista.Add(novo);
                }
            }

            // Runs after the reader loop, once every row has been copied into the list.
            conn.desconectar();

            // Focus moves to the grid so Enter and double-click act on the list straight away.
            dgvTipo.Focus();

            return lista;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PesquisaAgenteVendedor));
            this.dgvTipo = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.label6 = new Label();
            ((ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTipo
            // 
            this.dgvTipo.AllowUserToAddRows = false;
            this.dgvTipo.AllowUserToDeleteRows = false;
            this.dgvTipo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTipo.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvTipo.BorderStyle = BorderStyle.Fixed3D;
            this.dgvTipo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTipo.Location = new Point(12, 40);
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new Size(415, 369);
            this.dgvTipo.TabIndex = 102;
            this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 415);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(439, 22);
            this.statusStrip1.TabIndex = 103;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(98, 17);
            this.toolStripStatusLabel1.Text = "Enter para buscar";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Navy;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(439, 34);
            this.panel1.TabIndex = 104;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = SystemColors.Control;
            this.label6.Location = new Point(139, 7);
            this.label6.Name = "label6";
            this.label6.Size = new Size(150, 20);
            this.label6.TabIndex = 121;
            this.label6.Text = "Agente Vendedor";
            // 
            // PesquisaAgenteVendedor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Teal;
            this.ClientSize = new Size(439, 437);
            this.Controls.Add(this.dgvTipo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PesquisaAgenteVendedor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pesquisa Agente Vendedor";
            this.Load += new EventHandler(this.PesquisaAgenteVendedor_Load);
            this.KeyDown += new KeyEventHandler(this.PesquisaAgenteVendedor_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.PesquisaAgenteVendedor_KeyPress);
            ((ISupportInitialize)(this.dgvTipo)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Row type bound to the grid. The selection handlers read its columns by position.
        /// </summary>
        public class Funcionario
        {
            public int Codigo { get; set; }
            public string Nome { get; set; }
        }
    }
}
