/*
 * Builds a report of open card receivables ('CRC') for the company in parametros.CodEmpresaPainel,
 * grouped into three due-date bands. Clicking Buscar runs buscaReceber, which clears the grid and
 * queries ContaReceber with a due-date filter chosen by the radio buttons. It then folds the
 * per-date sums into the bands and adds one row per band with its percent. The click handler
 * afterwards appends a TOTAL row summed from those rows. Escape closes the form and Enter moves
 * focus like Tab.
 */
using Principal;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace Painel
{
    /// <summary>
    /// Form that sums open card receivables ('CRC') of the panel's company into three due-date
    /// bands, with each band's percent share and a grand total row.
    /// </summary>
    public class ReceberCartaoGrupoVencimento : Form
    {
        public ReceberCartaoGrupoVencimento()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared by buscaReceber, which opens it through conectar for the query and calls
        /// desconectar at the end of both the empty and the filled branch.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        SqlDataReader dr;

        private ToolTip toolInformacao;
        private DataGridView dgvReceber;
        private DataGridViewTextBoxColumn Dias;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn Percentual;
        private Panel panel1;
        private GroupBox groupBox1;
        private RadioButton radioTodos;
        private RadioButton radioNao;
        private RadioButton radioSim;
        private Button btnBuscar;
        private PictureBox imagemInterrogacao;
        private IContainer components = null;

        /// <summary>
        /// Checking radioSim makes the first search cover only dates before now. The tooltip
        /// appears after 1000 ms, stays 5000 ms, and with ShowAlways it also shows while the form
        /// is inactive.
        /// </summary>
        private void ReceberCartaoGrupoVencimento_Load(object sender, EventArgs e)
        {
            radioSim.Checked = true;

            ToolTip infoBotao = new ToolTip();
            infoBotao.AutoPopDelay = 5000;
            infoBotao.InitialDelay = 1000;
            infoBotao.ReshowDelay = 500;
            infoBotao.ShowAlways = true;

            infoBotao.SetToolTip(this.imagemInterrogacao, "Esse relatório contempla somente títulos em abertos, é mostrado o percentual de cada valor.");
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            buscaReceber();

            // This must run after buscaReceber, because it sums the band rows just added. Cells[1]
            // holds "N2" strings, which are parsed back with the current culture. When no data was
            // found, the grid is empty and the TOTAL row shows 0.00.
            string total = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
            dgvReceber.Rows.Add("TOTAL", total, "<<<");
            dgvReceber.ClearSelection();
        }

        private void buscaReceber()
        {
            string vencido = "";
            if (radioSim.Checked)
            {
                vencido = " and DataVencimento < getdate()";
            }
            else if (radioNao.Checked)
            {
                vencido = " and DataVencimento >= getdate()";
            }
            else
            {
                vencido = "";
            }

            // Clearing first keeps repeated searches from stacking rows, including the previous
            // TOTAL row. Otherwise that TOTAL would be summed again by the click handler.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();

            double valor0a30 = 0;
            double valor30a60 = 0;
            double valorMaior60 = 0;
            // The query groups by DataVencimento, so it returns one row per due date, and the loop
            // below adds them up per band. Dates earlier than now fall into '0 A 30' through the
            // third WHEN.
            string auxReceber = "SELECT sum(Valor) as Valor, CAST ( CASE WHEN DataVencimento >= (GETDATE()) and DataVencimento <=(GETDATE()+30) THEN '0 A 30'  WHEN DataVencimento > (GETDATE()+30) and DataVencimento <= (GETDATE()+60) THEN '30 A 60' WHEN DataVencimento <= (GETDATE()) THEN '0 A 30' Else 'Maior 60'  END AS VARCHAR) AS Grupo FROM ContaReceber  WHERE TipoPagamento = 'CRC' "+vencido+" and DataPagamento is null and ValorPago is null and CodEmp = @CodEmp group by DataVencimento";
            SqlCommand cmd = new SqlCommand(auxReceber, conn.conectar());
            // The company code is passed as a string parameter rather than built into the SQL
            // text, unlike the date filter above.
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaPainel.ToString());
            conn.conectar();
            SqlDataReader sqldr = cmd.ExecuteReader();

            if (!sqldr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                conn.desconectar();
            }
            else
            {
                if (sqldr.HasRows)
                {
                    while (sqldr.Read())
                    {
                        // This reads the sum back through its string form, so the parse follows
                        // the current culture's number format.
                        double valor = double.Parse(sqldr["Valor"].ToString());

                        // Grupo is compared with the exact CASE labels, and any other label,
                        // 'Maior 60' included, lands in the third band. For example, 200 due in 10
                        // days and 50 due in 45 days give 200 for 0 a 30 and 50 for 30 a 60.
                        if (sqldr["Grupo"].ToString() == "0 A 30")
                            valor0a30 += valor;
                        else if (sqldr["Grupo"].ToString() == "30 A 60")
                            valor30a60 += valor;
                        else
                            valorMaior60 += valor;

                    }

                }

                // Each percent is that band's share of the sum of all three. For example, 300, 100
                // and 100 give 60.00, 20.00 and 20.00.
                double total = valor0a30 + valor30a60 + valorMaior60;
                double percentual0a30 = ((valor0a30 / total) * 100);
                double percentual30a60 = ((valor30a60 / total) * 100);
                double percentualMaior60 = ((valorMaior60 / total) * 100);
                // Rows are always added in this order, so TOTAL ends up last. The grid labels use
                // a lowercase "a", unlike the SQL labels. A band with no titles shows 0.00.
                dgvReceber.Rows.Add("0 a 30", valor0a30.ToString("N2"), percentual0a30.ToString("N2"));
                dgvReceber.Rows.Add("30 a 60", valor30a60.ToString("N2"), percentual30a60.ToString("N2"));
                dgvReceber.Rows.Add("Maior 60", valorMaior60.ToString("N2"), percentualMaior60.ToString("N2"));


                conn.desconectar();
            }
        }

        private void ReceberCartaoGrupoVencimento_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. KeyPreview lets the form see keys
            // before the focused control does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab does, and Shift+Enter moves it backwards.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }

        }

        private void ReceberCartaoGrupoVencimento_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the character from reaching the focused control,
            // which has already been moved by KeyDown.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes components, which owns toolInformacao, before the base Form releases its
        /// controls.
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
        /// Creates and lays out the controls with layout suspended, so all settings apply in one
        /// pass. It wires the Load, KeyDown, KeyPress and Buscar Click handlers. KeyPreview is set
        /// here, and the key handlers depend on it. Images and the icon are read from the form's
        /// resources by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle estiloCabecalho = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCelula = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReceberCartaoGrupoVencimento));
            this.toolInformacao = new ToolTip(this.components);
            this.dgvReceber = new DataGridView();
            this.Dias = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.Percentual = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.radioTodos = new RadioButton();
            this.radioNao = new RadioButton();
            this.radioSim = new RadioButton();
            this.btnBuscar = new Button();
            this.imagemInterrogacao = new PictureBox();
            ((ISupportInitialize)(this.dgvReceber)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.imagemInterrogacao)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvReceber
            // 
            this.dgvReceber.AllowUserToAddRows = false;
            this.dgvReceber.AllowUserToDeleteRows = false;
            this.dgvReceber.AllowUserToResizeColumns = false;
            this.dgvReceber.AllowUserToResizeRows = false;
            this.dgvReceber.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReceber.BackgroundColor = SystemColors.Window;
            this.dgvReceber.BorderStyle = BorderStyle.None;
            this.dgvReceber.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvReceber.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            estiloCabecalho.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalho.BackColor = Color.FromArgb(0, 0, 64);
            estiloCabecalho.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalho.ForeColor = Color.White;
            estiloCabecalho.SelectionBackColor = Color.FromArgb(0, 0, 64);
            estiloCabecalho.SelectionForeColor = Color.White;
            estiloCabecalho.WrapMode = DataGridViewTriState.True;
            this.dgvReceber.ColumnHeadersDefaultCellStyle = estiloCabecalho;
            this.dgvReceber.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReceber.Columns.AddRange(new DataGridViewColumn[] {
            this.Dias,
            this.Valor,
            this.Percentual});
            estiloCelula.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCelula.BackColor = Color.White;
            estiloCelula.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCelula.ForeColor = Color.Black;
            estiloCelula.SelectionBackColor = Color.Navy;
            estiloCelula.SelectionForeColor = SystemColors.HighlightText;
            estiloCelula.WrapMode = DataGridViewTriState.False;
            this.dgvReceber.DefaultCellStyle = estiloCelula;
            this.dgvReceber.EnableHeadersVisualStyles = false;
            this.dgvReceber.GridColor = Color.Black;
            this.dgvReceber.Location = new Point(131, 5);
            this.dgvReceber.Name = "dgvReceber";
            this.dgvReceber.ReadOnly = true;
            this.dgvReceber.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvReceber.RowHeadersVisible = false;
            this.dgvReceber.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvReceber.Size = new Size(381, 143);
            this.dgvReceber.TabIndex = 43;
            // 
            // Dias
            // 
            this.Dias.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Dias.HeaderText = "Dias";
            this.Dias.Name = "Dias";
            this.Dias.ReadOnly = true;
            this.Dias.Width = 150;
            // 
            // Valor
            // 
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            // 
            // Percentual
            // 
            this.Percentual.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Percentual.HeaderText = "%";
            this.Percentual.Name = "Percentual";
            this.Percentual.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Navy;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Location = new Point(0, -3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(116, 536);
            this.panel1.TabIndex = 42;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioTodos);
            this.groupBox1.Controls.Add(this.radioNao);
            this.groupBox1.Controls.Add(this.radioSim);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(11, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(86, 81);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Vencido";
            // 
            // radioTodos
            // 
            this.radioTodos.AutoSize = true;
            this.radioTodos.Location = new Point(14, 54);
            this.radioTodos.Name = "radioTodos";
            this.radioTodos.Size = new Size(55, 17);
            this.radioTodos.TabIndex = 2;
            this.radioTodos.TabStop = true;
            this.radioTodos.Text = "Todos";
            this.radioTodos.UseVisualStyleBackColor = true;
            // 
            // radioNao
            // 
            this.radioNao.AutoSize = true;
            this.radioNao.Location = new Point(14, 35);
            this.radioNao.Name = "radioNao";
            this.radioNao.Size = new Size(45, 17);
            this.radioNao.TabIndex = 1;
            this.radioNao.TabStop = true;
            this.radioNao.Text = "Não";
            this.radioNao.UseVisualStyleBackColor = true;
            // 
            // radioSim
            // 
            this.radioSim.AutoSize = true;
            this.radioSim.Location = new Point(14, 16);
            this.radioSim.Name = "radioSim";
            this.radioSim.Size = new Size(42, 17);
            this.radioSim.TabIndex = 0;
            this.radioSim.TabStop = true;
            this.radioSim.Text = "Sim";
            this.radioSim.UseVisualStyleBackColor = true;
            // 
            // btnBuscar
            // 
            this.btnBuscar.FlatStyle = FlatStyle.Flat;
            this.btnBuscar.ForeColor = Color.White;
            this.btnBuscar.Location = new Point(10, 17);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(86, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // imagemInterrogacao
            // 
            this.imagemInterrogacao.BackColor = Color.Transparent;
            this.imagemInterrogacao.BackgroundImage = ((Image)(resources.GetObject("imagemInterrogacao.BackgroundImage")));
            this.imagemInterrogacao.Image = ((Image)(resources.GetObject("imagemInterrogacao.Image")));
            this.imagemInterrogacao.Location = new Point(533, 5);
            this.imagemInterrogacao.Name = "imagemInterrogacao";
            this.imagemInterrogacao.Size = new Size(31, 29);
            this.imagemInterrogacao.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imagemInterrogacao.TabIndex = 45;
            this.imagemInterrogacao.TabStop = false;
            // 
            // ReceberCartaoGrupoVencimento
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 0, 64);
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(577, 170);
            this.Controls.Add(this.dgvReceber);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.imagemInterrogacao);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ReceberCartaoGrupoVencimento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Receber em Cartao por Grupo de Vencimento";
            this.Load += new EventHandler(this.ReceberCartaoGrupoVencimento_Load);
            this.KeyDown += new KeyEventHandler(this.ReceberCartaoGrupoVencimento_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.ReceberCartaoGrupoVencimento_KeyPress);
            ((ISupportInitialize)(this.dgvReceber)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.imagemInterrogacao)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
