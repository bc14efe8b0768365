/*
 * Shows a maximized dialog that lists one company's manifests from ManifestoDocumentoFiscalC,
 * filtered by issue-date range and status, and hands the chosen manifest number back through
 * codigoMDFE. A search starts either from the Buscar button or its F2 menu item, after the date
 * checks, or straight from Load when the constructor flag is set. Both paths go through
 * buscaNotaFiscal, which rebuilds the unbound grid row by row. Cell formatting colours the Status
 * column. Enter or double-click on a selected row stores its first cell and closes the form. The
 * grid's column order is shared by the row filling, the colouring and the selection code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Principal.Aplic_Busca
{
    /// <summary>
    /// Lookup dialog listing this company's manifests for an issue-date range and a status. After
    /// it closes, the caller reads codigoMDFE, which stays empty when nothing was chosen.
    /// </summary>
    public class LsitarMDFE : Form
    {
        private Label label10;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Unbound grid: buscaNotaFiscal adds its rows one at a time, and InitializeComponent sets
        /// the column order that every index in this class relies on.
        /// </summary>
        private DataGridView dgvCliente;
        private txtData dateFim;
        private txtData dateInicio;
        private GroupBox groupBox2;
        private Label label2;
        private Label label1;
        private ComboBox cmbStatus;
        private Button btnBuscar;
        private DataGridViewTextBoxColumn NumeroNota;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn UF;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn Peso;
        private DataGridViewTextBoxColumn DataEmissao;
        private DataGridViewTextBoxColumn Chave;

        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Set to the selected row's first cell (the manifest number) just before Close. It stays
        /// empty if the dialog is left with Esc.
        /// </summary>
        public string codigoMDFE = "";
        /// <summary>
        /// Set once by the constructor and read only in LsitarMDFE_Load.
        /// </summary>
        private bool notasPendentesEncerramento = false;

        private IContainer components = null;

        /// <summary>
        /// When notasPendentesEncerramento is true, the dialog opens with an ENVIADA search already
        /// run.
        /// </summary>
        public LsitarMDFE(bool notasPendentesEncerramento)
        {
            // Load fires when the form is first shown, after the constructor returns, so storing
            // the flag after InitializeComponent is still in time.
            InitializeComponent();
            this.notasPendentesEncerramento = notasPendentesEncerramento;
        }

        private void LsitarMDFE_Load(object sender, EventArgs e)
        {
            // cmbStatus is a DropDownList, so setting Text selects the item with exactly that
            // text.
            cmbStatus.Text = "TODOS";
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();

            // These values replace the defaults set above, so that every ENVIADA manifest is
            // listed whatever its issue date.
            if (notasPendentesEncerramento)
            {
                cmbStatus.Text = "ENVIADA";
                // Day and month are both 01, so these strings parse to the same dates whichever
                // order the current culture uses.
                dateInicio.Text = "01/01/2000";
                dateFim.Text = "01/01/2050";
                // This path skips btnBuscar_Click's date checks. The fixed dates always parse, and
                // the start comes before the end.
                buscaNotaFiscal();
                dgvCliente.ClearSelection();
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Both boxes are parsed with the current culture, the same culture ToShortDateString
            // used to fill them.
            DateTime data1;
            DateTime data2;
            // If either box fails to parse, a warning is shown and the method stops before any
            // query runs.
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A start date later than the end date only shows a warning, and the grid keeps its
            // previous rows.
            if (DateTime.Compare(data1, data2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                buscaNotaFiscal();
                dgvCliente.ClearSelection();
            }
        }

        /// <summary>
        /// Runs the manifest query with the current filter boxes and refills dgvCliente. It expects
        /// both date boxes to parse, which btnBuscar_Click checks and the Load path's fixed dates
        /// satisfy.
        /// </summary>
        private void buscaNotaFiscal()
        {
            // Rows are added one by one below, and Rows.Add only works on an unbound grid, so
            // DataSource is cleared first.
            dgvCliente.DataSource = null;
            dgvCliente.Rows.Clear();
            dgvCliente.Refresh();

            // The "yyy" format prints at least three year digits, so a four-digit year comes out
            // whole, e.g. 2024-03-05. The between filter includes both ends.
            string inicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string fim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            string statusFiltro = "";

            if (cmbStatus.Text == "ENVIADA") statusFiltro = " and Status = 'ENVIADA'";
            if (cmbStatus.Text == "PENDENTE") statusFiltro = " and Status = 'PENDENTE'";
            if (cmbStatus.Text == "PROCESSANDO") statusFiltro = " and Status = 'PROCESSANDO'";
            if (cmbStatus.Text == "CANCELADA") statusFiltro = " and Status = 'CANCELADA'";
            if (cmbStatus.Text == "ENCERRADA") statusFiltro = " and Status = 'ENCERRADA'";
            if (cmbStatus.Text == "TODOS") statusFiltro = "";

            conn.desconectar();

            // isnull turns missing totals into 0 so that float.Parse below always gets a number.
            // Styles 103 and 14 give text such as 05/03/2024 14:07:33.
            string consulta = "select Codigo, NumeroMDFE, Status, UFDestino, " +
                              "isnull(TotalNota,0) TotalNota, isnull(PesoTotal,0) PesoTotal, " +
                              "CONVERT(VARCHAR(10), DataHoraEmissao, 103) + ' ' + " +
                              "convert(VARCHAR(8), DataHoraEmissao, 14) as DataHoraEmissao, Chave " +
                              "from ManifestoDocumentoFiscalC where CodEmp = @codEmp" +
                              " and DataEmissao between @inicio and @fim " +
                              statusFiltro;

            SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
            // The company code and both dates are sent as text, e.g. @inicio = 2024-03-05, leaving
            // any conversion to SQL Server.
            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            cmd.Parameters.AddWithValue("@inicio", inicio);
            cmd.Parameters.AddWithValue("@fim", fim);
            conn.conectar();

            SqlDataReader r = cmd.ExecuteReader();

            // With no matching rows the grid stays empty, since it was cleared above.
            if (r.HasRows)
            {
                while (r.Read())
                {
                    // ToString and float.Parse both use the current culture, so the decimal
                    // separator survives the round trip. N2 shows two decimals for value, N3 three
                    // for weight.
                    float vlrTotal = float.Parse(r["TotalNota"].ToString());
                    float pesoTotal = float.Parse(r["PesoTotal"].ToString());

                    // Values must follow the grid's column order. Status sits at index 1, which
                    // dgvCliente_CellFormatting depends on.
                    dgvCliente.Rows.Add(
                        Convert.ToInt32(r["NumeroMDFE"]),
                        r["Status"].ToString(),
                        r["UFDestino"].ToString(),
                        vlrTotal.ToString("N2"),
                        pesoTotal.ToString("N3"),
                        r["DataHoraEmissao"].ToString(),
                        r["Chave"].ToString()
                    );

                    // Runs after every added row, so no row stays selected while the grid fills
                    // and the user must pick one before Enter or double-click act.
                    dgvCliente.ClearSelection();
                }
            }
        }

        private void LsitarMDFE_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc leaves codigoMDFE unchanged, so the caller sees no choice.
            if (e.KeyCode == Keys.Escape)
                Close();

            // Enter moves focus to the next control and Shift+Enter to the previous one.
            // KeyPreview lets the form see the key before the focused control does.
            if (e.KeyCode == Keys.Return)
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        private void LsitarMDFE_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so the focused control does not also act on it.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// e.Value holds the string put there by Rows.Add, and Equals compares it exactly, so a
        /// status stored as 'enviada' would not be coloured.
        /// </summary>
        private void dgvCliente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 1 (Status) is coloured. Statuses not listed here keep the default style.
            if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("ENVIADA"))
            {
                e.CellStyle.BackColor = System.Drawing.Color.Blue;
                e.CellStyle.ForeColor = System.Drawing.Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("PENDENTE"))
            {
                e.CellStyle.BackColor = System.Drawing.Color.Red;
                e.CellStyle.ForeColor = System.Drawing.Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("PROCESSANDO"))
            {
                e.CellStyle.BackColor = System.Drawing.Color.Green;
                e.CellStyle.ForeColor = System.Drawing.Color.Black;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("CANCELADA"))
            {
                e.CellStyle.BackColor = System.Drawing.Color.Black;
                e.CellStyle.ForeColor = System.Drawing.Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("ENCERRADA"))
            {
                e.CellStyle.BackColor = System.Drawing.Color.DarkBlue;
                e.CellStyle.ForeColor = System.Drawing.Color.White;
            }
        }

        private void dgvCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();

            if (e.KeyCode == Keys.Return)
            {
                // A selected row is required. Both load and search clear the selection, so Enter
                // does nothing until the user picks a row.
                if (dgvCliente.Rows.Count > 0 && dgvCliente.SelectedRows.Count > 0)
                {
                    // Cells[0] holds the NumeroMDFE integer, so manifest number 123 comes back as
                    // "123". The query's Codigo column is not put in the grid.
                    codigoMDFE = dgvCliente.SelectedRows[0].Cells[0].Value.ToString();
                    Close();
                }
            }
        }

        /// <summary>
        /// Picks and closes the same way as Enter in dgvCliente_KeyDown, and likewise needs a
        /// selected row.
        /// </summary>
        private void dgvCliente_DoubleClick(object sender, EventArgs e)
        {
            if (dgvCliente.Rows.Count > 0 && dgvCliente.SelectedRows.Count > 0)
            {
                codigoMDFE = dgvCliente.SelectedRows[0].Cells[0].Value.ToString();
                Close();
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
        /// Builds the layout. The column order (NumeroNota, Status, UF, Valor, Peso, DataEmissao,
        /// Chave) fixes the cell indices used by Rows.Add, CellFormatting and the selection
        /// handlers. The F2 menu item and the Buscar button both run btnBuscar_Click. KeyPreview
        /// sends keys to the form's handlers before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LsitarMDFE));
            this.label10 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.dgvCliente = new DataGridView();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.groupBox2 = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cmbStatus = new ComboBox();
            this.btnBuscar = new Button();
            this.NumeroNota = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.UF = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.Peso = new DataGridViewTextBoxColumn();
            this.DataEmissao = new DataGridViewTextBoxColumn();
            this.Chave = new DataGridViewTextBoxColumn();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvCliente)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(302, 48);
            this.label10.Name = "label10";
            this.label10.Size = new Size(37, 13);
            this.label10.TabIndex = 216;
            this.label10.Text = "Status";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(871, 24);
            this.menuStrip1.TabIndex = 215;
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
            this.clienteToolStripMenuItem.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 428);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(871, 22);
            this.statusStrip1.TabIndex = 213;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = Color.AliceBlue;
            this.toolStripStatusLabel1.ForeColor = Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(105, 17);
            this.toolStripStatusLabel1.Text = "ENTER para buscar";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = Color.AliceBlue;
            this.toolStripStatusLabel2.ForeColor = Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(191, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher";
            // 
            // dgvCliente
            // 
            this.dgvCliente.AllowUserToAddRows = false;
            this.dgvCliente.AllowUserToDeleteRows = false;
            this.dgvCliente.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgvCliente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCliente.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvCliente.BorderStyle = BorderStyle.Fixed3D;
            this.dgvCliente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliente.Columns.AddRange(new DataGridViewColumn[] {
            this.NumeroNota,
            this.Status,
            this.UF,
            this.Valor,
            this.Peso,
            this.DataEmissao,
            this.Chave});
            this.dgvCliente.Location = new Point(12, 76);
            this.dgvCliente.Name = "dgvCliente";
            this.dgvCliente.ReadOnly = true;
            this.dgvCliente.RowHeadersVisible = false;
            this.dgvCliente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCliente.Size = new Size(847, 349);
            this.dgvCliente.TabIndex = 212;
            this.dgvCliente.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvCliente_CellFormatting);
            this.dgvCliente.DoubleClick += new EventHandler(this.dgvCliente_DoubleClick);
            this.dgvCliente.KeyDown += new KeyEventHandler(this.dgvCliente_KeyDown);
            // 
            // dateFim
            // 
            this.dateFim.Location = new Point(165, 11);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new Size(84, 20);
            this.dateFim.TabIndex = 3;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new Point(33, 12);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new Size(84, 20);
            this.dateInicio.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = Color.Black;
            this.groupBox2.Location = new Point(12, 34);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(277, 36);
            this.groupBox2.TabIndex = 208;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Emissão";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(136, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Items.AddRange(new object[] {
            "TODOS",
            "ENVIADA",
            "PROCESSANDO",
            "PENDENTE",
            "CANCELADA",
            "ENCERRADA"});
            this.cmbStatus.Location = new Point(339, 45);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.RightToLeft = RightToLeft.No;
            this.cmbStatus.Size = new Size(152, 21);
            this.cmbStatus.TabIndex = 209;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new Point(523, 44);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(75, 23);
            this.btnBuscar.TabIndex = 210;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // NumeroNota
            // 
            this.NumeroNota.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.NumeroNota.HeaderText = "Número MDFe";
            this.NumeroNota.Name = "NumeroNota";
            this.NumeroNota.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // UF
            // 
            this.UF.HeaderText = "UF Destino";
            this.UF.Name = "UF";
            this.UF.ReadOnly = true;
            this.UF.Width = 85;
            // 
            // Valor
            // 
            this.Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            // 
            // Peso
            // 
            this.Peso.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Peso.HeaderText = "Peso";
            this.Peso.Name = "Peso";
            this.Peso.ReadOnly = true;
            // 
            // DataEmissao
            // 
            this.DataEmissao.HeaderText = "Data Emissão";
            this.DataEmissao.Name = "DataEmissao";
            this.DataEmissao.ReadOnly = true;
            this.DataEmissao.Width = 97;
            // 
            // Chave
            // 
            this.Chave.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Chave.HeaderText = "Chave";
            this.Chave.Name = "Chave";
            this.Chave.ReadOnly = true;
            this.Chave.Width = 300;
            // 
            // LsitarMDFE
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(871, 450);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dgvCliente);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.btnBuscar);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LsitarMDFE";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Lsitar MDFE";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.LsitarMDFE_Load);
            this.KeyDown += new KeyEventHandler(this.LsitarMDFE_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.LsitarMDFE_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvCliente)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
