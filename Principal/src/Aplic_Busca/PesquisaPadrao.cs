/*
 * Base lookup dialog: the constructor stores a SELECT and seeds the search box, Load runs the
 * search, Enter in the box repeats it, and Enter or a double-click on the grid passes the picked
 * row to the virtual Escolher and closes the window. Each search rebuilds the grid columns from
 * the reader's field names. Derived classes add further SQL parameters in Parametros, which runs
 * after @pesquisa is set and before the command executes. Callers read parametros or the
 * subclass's fields once the window has closed.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Search window shared by the Pesquisa* and Busca* lookups: it lists the rows its query returns
    /// for the typed text (sent as @pesquisa) and hands the chosen row back through parametros.codigo
    /// and parametros.pesquisa, or the fields a lookup sets in Escolher.
    /// </summary>
    public class PesquisaPadrao : Form
    {
        protected Conexao conn = new Conexao();
        protected DataGridView dgvPesquisa;
        protected TextBox txbPesquisa;
        private Panel panel1;
        private Label label6;
        private Label label1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private string consulta;
        private IContainer components = null;

        /// <param name="consulta">SELECT whose first column is the code and second the name; the
        /// typed text is the parameter @pesquisa.</param>
        public PesquisaPadrao(string titulo, string consulta, string textoInicial)
        {
            // Must come first: label6 and txbPesquisa only exist once InitializeComponent has
            // created them.
            InitializeComponent();
            this.consulta = consulta;
            Text = titulo;
            label6.Text = titulo;
            // A null start text becomes empty, so the first search sends '' and a LIKE '%' +
            // @pesquisa + '%' filter then matches any non-NULL value.
            txbPesquisa.Text = textoInicial ?? "";
        }

        /// <summary>Values besides @pesquisa that the query names (company, customer...).</summary>
        protected virtual void Parametros(SqlCommand cmd)
        {
        }

        /// <summary>Hands the chosen row back to the caller.</summary>
        protected virtual void Escolher(DataGridViewRow linha)
        {
            parametros.codigo = Convert.ToInt32(linha.Cells[0].Value.ToString());
            parametros.pesquisa = linha.Cells[1].Value.ToString();
        }

        /// <summary>
        /// Reads a cell by column name and gives "" for a null value; the name must be one the
        /// SELECT returns, because buscaRegistro creates the columns from the result's field names.
        /// </summary>
        protected static string Campo(DataGridViewRow linha, string coluna)
        {
            return linha.Cells[coluna].Value?.ToString() ?? "";
        }

        /// <summary>The addressee's data an invoice screen reads after choosing a customer or supplier.</summary>
        protected static void DadosNota(DataGridViewRow linha, string colunaNumero)
        {
            // Customer and supplier queries use the same column names except for the house number,
            // which the caller passes as colunaNumero.
            parametros.cpfcliente = Campo(linha, "CPF");
            parametros.rgcliente = Campo(linha, "RG");
            parametros.enderecocliente = Campo(linha, "Endereco");
            parametros.numeroenderecocliente = Campo(linha, colunaNumero);
            parametros.bairrocliente = Campo(linha, "Bairro");
            parametros.cidadecliente = Campo(linha, "NomeCidade");
            parametros.estadocliente = Campo(linha, "UF");
            parametros.cependerecocliente = Campo(linha, "CEP");
            parametros.emailcliente = Campo(linha, "Email");
            parametros.contribuinteicmscliente = Campo(linha, "ContribuinteICMS");
            // An empty or non-numeric value leaves codtipo at 0; for example, "" gives 0.
            int.TryParse(Campo(linha, "CodTipoContribuinte"), out int codtipo);
            parametros.codtipocontribuintenotafiscal = codtipo;
            parametros.nometipocontribuintenotafiscal = Campo(linha, "NomeTipoContribuinte");
        }

        protected void buscaRegistro(string textobusca)
        {
            // The grid loses both rows and columns so that the column set can be created afresh
            // from this query's result.
            dgvPesquisa.Rows.Clear();
            dgvPesquisa.Columns.Clear();
            SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
            cmd.Parameters.AddWithValue("@pesquisa", textobusca ?? "");
            // Derived classes add here the other parameters their SELECT names, before the command
            // runs.
            Parametros(cmd);
            SqlDataReader dr = cmd.ExecuteReader();
            for (int i = 0; i < dr.FieldCount; i++)
                dgvPesquisa.Columns.Add(dr.GetName(i), dr.GetName(i));
            while (dr.Read())
            {
                // Values arrive in field order, matching the columns just added, and each row gets
                // a fresh array for Rows.Add.
                object[] valores = new object[dr.FieldCount];
                dr.GetValues(valores);
                dgvPesquisa.Rows.Add(valores);
            }
            dr.Close();
            conn.desconectar();
            dgvPesquisa.AutoResizeColumns();
            dgvPesquisa.Focus();
        }

        private void escolheRegistro()
        {
            // With no rows, the window stays open and Escolher is not called.
            if (dgvPesquisa.Rows.Count <= 0)
                return;
            // Prefers the selected row, then the current cell's row, then the first row; with
            // full-row selection and MultiSelect off, at most one row is selected.
            DataGridViewRow linha = dgvPesquisa.SelectedRows.Count > 0 ? dgvPesquisa.SelectedRows[0] : dgvPesquisa.CurrentRow ?? dgvPesquisa.Rows[0];
            Escolher(linha);
            Close();
        }

        private void PesquisaPadrao_Load(object sender, EventArgs e)
        {
            buscaRegistro(txbPesquisa.Text);
        }

        private void PesquisaPadrao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void PesquisaPadrao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return is marked handled in the KeyPress stage; the KeyDown handlers still act on
            // it.
            if (e.KeyChar == (char)Keys.Return)
                e.Handled = true;
        }

        private void txbPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buscaRegistro(txbPesquisa.Text);
        }

        private void dgvPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                escolheRegistro();
        }

        private void dgvPesquisa_DoubleClick(object sender, EventArgs e)
        {
            escolheRegistro();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvPesquisa = new DataGridView();
            txbPesquisa = new TextBox();
            panel1 = new Panel();
            label6 = new Label();
            label1 = new Label();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            ((ISupportInitialize)dgvPesquisa).BeginInit();
            panel1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // panel1
            panel1.BackColor = Color.Navy;
            panel1.Controls.Add(label6);
            panel1.Location = new Point(0, 0);
            panel1.Size = new Size(604, 34);
            // label6
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.ForeColor = SystemColors.Control;
            label6.Location = new Point(12, 6);
            // label1
            label1.AutoSize = true;
            label1.ForeColor = Color.White;
            label1.Location = new Point(12, 45);
            label1.Text = "Pesquisa";
            // txbPesquisa
            txbPesquisa.CharacterCasing = CharacterCasing.Upper;
            txbPesquisa.Location = new Point(70, 42);
            txbPesquisa.Size = new Size(320, 20);
            txbPesquisa.TabIndex = 0;
            txbPesquisa.KeyDown += txbPesquisa_KeyDown;
            // dgvPesquisa
            dgvPesquisa.AllowUserToAddRows = false;
            dgvPesquisa.AllowUserToDeleteRows = false;
            dgvPesquisa.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvPesquisa.BackgroundColor = SystemColors.ButtonHighlight;
            dgvPesquisa.BorderStyle = BorderStyle.Fixed3D;
            dgvPesquisa.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPesquisa.Location = new Point(12, 70);
            dgvPesquisa.MultiSelect = false;
            dgvPesquisa.ReadOnly = true;
            dgvPesquisa.RowHeadersVisible = false;
            dgvPesquisa.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPesquisa.Size = new Size(580, 264);
            dgvPesquisa.TabIndex = 1;
            dgvPesquisa.DoubleClick += dgvPesquisa_DoubleClick;
            dgvPesquisa.KeyDown += dgvPesquisa_KeyDown;
            // statusStrip1
            statusStrip1.BackColor = Color.Transparent;
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2 });
            toolStripStatusLabel1.ForeColor = Color.White;
            toolStripStatusLabel1.Text = "Enter para buscar";
            toolStripStatusLabel2.ForeColor = Color.White;
            toolStripStatusLabel2.Text = "Duplo clique no grid para escolher";
            // PesquisaPadrao
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Teal;
            ClientSize = new Size(604, 368);
            Controls.Add(dgvPesquisa);
            Controls.Add(txbPesquisa);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(statusStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += PesquisaPadrao_Load;
            KeyDown += PesquisaPadrao_KeyDown;
            KeyPress += PesquisaPadrao_KeyPress;
            ((ISupportInitialize)dgvPesquisa).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
