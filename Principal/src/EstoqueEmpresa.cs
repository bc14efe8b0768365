/*
 * Shows a read-only grid of the current stock of one product at each company. The product code
 * comes in through the constructor. On Load, buscaEstoque queries ProdutoEstoque joined with
 * Empresa and adds one row per company with its code, short name and stock to two decimals. Escape
 * closes the form, and Enter moves focus like Tab.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    public class EstoqueEmpresa : Form
    {
        Conexao conn = new Conexao();

        SqlCommand comando = new SqlCommand();


        /// <summary>
        /// May be null. It is set once by the constructor and read only by buscaEstoque.
        /// </summary>
        string codigoproduto;
        private DataGridView dgvPrecos;
        private Label label4;
        private DataGridViewTextBoxColumn CodEmp;
        private DataGridViewTextBoxColumn Fantasia;
        private DataGridViewTextBoxColumn Estoque;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so the grid exists. The query waits for the Load event.
        /// </summary>
        public EstoqueEmpresa(string codigo_produto)
        {
            InitializeComponent();
            codigoproduto = codigo_produto;
        }

        private void EstoqueEmpresa_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            buscaEstoque();
        }

        /// <summary>
        /// Rebuilds the grid from scratch each time it runs, so calling it again does not duplicate
        /// rows.
        /// </summary>
        void buscaEstoque()
        {
            // The grid must be unbound before Rows.Clear, which fails on a data-bound grid; rows
            // are then added by hand.
            dgvPrecos.DataSource = null;
            dgvPrecos.Rows.Clear();
            dgvPrecos.Refresh();
            conn.desconectar();
            string sql = "select CodEmp, e.NomeReduzido , isnull(EstoqueAtual,0) as EstoqueAtual from ProdutoEstoque as pre inner join Empresa e on e.Codigo = pre.CodEmp where CodProduto = @CodProduto";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            // A null product code is sent as an empty string.
            cmd.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
            conn.conectar();
            SqlDataReader res = cmd.ExecuteReader();

            // With no matching rows the grid stays empty, with no message shown.
            if (res.HasRows)
            {
                while (res.Read())
                {
                    // ISNULL in the query turns missing stock into 0, so the text parsed here is
                    // never empty. Parsing and N2 both follow the current culture, e.g. 3.5 shows
                    // as 3.50 in en-US.
                    float estoqueatual = float.Parse(res["EstoqueAtual"].ToString());
                    // Values follow the designer column order: CodEmp, Fantasia, Estoque.
                    dgvPrecos.Rows.Add(
                        Convert.ToInt32(res["CodEmp"]),
                     res["NomeReduzido"].ToString(),
                     estoqueatual.ToString("N2"));

                    // Runs after every added row, so no row is left highlighted once the grid is
                    // filled.
                    dgvPrecos.ClearSelection();
                }
            }
            conn.desconectar();
        }

        private void EstoqueEmpresa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Shift+Enter sends Shift+Tab, so focus moves backward. KeyPreview lets the form
                // see the key first.
                SendKeys.Send((e.Shift == true ? "+" : "") + "{TAB}");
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

        /// <summary>
        /// Columns have fixed widths because AutoSizeMode is None.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EstoqueEmpresa));
            this.dgvPrecos = new DataGridView();
            this.CodEmp = new DataGridViewTextBoxColumn();
            this.Fantasia = new DataGridViewTextBoxColumn();
            this.Estoque = new DataGridViewTextBoxColumn();
            this.label4 = new Label();
            ((ISupportInitialize)(this.dgvPrecos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPrecos
            // 
            this.dgvPrecos.AllowUserToAddRows = false;
            this.dgvPrecos.AllowUserToDeleteRows = false;
            this.dgvPrecos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPrecos.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvPrecos.BorderStyle = BorderStyle.Fixed3D;
            this.dgvPrecos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrecos.Columns.AddRange(new DataGridViewColumn[] {
            this.CodEmp,
            this.Fantasia,
            this.Estoque});
            this.dgvPrecos.Location = new Point(12, 33);
            this.dgvPrecos.Name = "dgvPrecos";
            this.dgvPrecos.ReadOnly = true;
            this.dgvPrecos.RowHeadersVisible = false;
            this.dgvPrecos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrecos.Size = new Size(400, 231);
            this.dgvPrecos.TabIndex = 140;
            // 
            // CodEmp
            // 
            this.CodEmp.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodEmp.HeaderText = "CodEmp";
            this.CodEmp.Name = "CodEmp";
            this.CodEmp.ReadOnly = true;
            this.CodEmp.Width = 72;
            // 
            // Fantasia
            // 
            this.Fantasia.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Fantasia.HeaderText = "Fantasia";
            this.Fantasia.Name = "Fantasia";
            this.Fantasia.ReadOnly = true;
            this.Fantasia.Width = 200;
            // 
            // Estoque
            // 
            this.Estoque.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Estoque.HeaderText = "Estoque Atual";
            this.Estoque.Name = "Estoque";
            this.Estoque.ReadOnly = true;
            this.Estoque.Width = 120;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(12, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(108, 13);
            this.label4.TabIndex = 141;
            this.label4.Text = "Estoque por Empresa";
            // 
            // EstoqueEmpresa
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Teal;
            this.ClientSize = new Size(425, 284);
            this.Controls.Add(this.dgvPrecos);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EstoqueEmpresa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Estoque por Empresa";
            this.Load += new EventHandler(this.EstoqueEmpresa_Load);
            this.KeyDown += new KeyEventHandler(this.EstoqueEmpresa_KeyDown);
            ((ISupportInitialize)(this.dgvPrecos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
