/*
 * Lists, adds and deletes rows of the FormaPagamentoAFV table for the company in
 * parametros.CodEmpresa, and after each change calls CargaAFV. Load binds the shared command,
 * selects DIN so the type handler fills the client combo and locks inputs, then fills the grid
 * through buscaFormaPagamento. Adding checks the inputs, inserts through the shared comando, calls
 * CargaAFV, reloads the grid and restores the defaults. Deleting a grid row asks first, deletes by
 * Codigo, queues a grid reload and calls CargaAFV. The payment type chosen decides what the client
 * combo holds and whether Parcelas and Dias can be edited, and all of these inputs feed the
 * insert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public class CadFormaPagamentoAFV : Form
    {
        private DataGridView dgvPagamento;
        private Label label1;
        private ComboBox cmbTipoPagamento;
        private TextBox txbDescricao;
        private Label label8;
        private Label label2;
        private txtInteiro txbParcelas;
        private Label label4;
        private ComboBox cmbCliente;
        private Button btnAdicionar;

        /// <summary>
        /// Used by every database step in the form; the insert, delete and grid reload paths call
        /// desconectar on it before connecting again.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn Descricao;
        private DataGridViewTextBoxColumn Pagamento;
        private DataGridViewTextBoxColumn Parcelas;
        private DataGridViewTextBoxColumn CodCliente;
        private DataGridViewTextBoxColumn Dias;
        private txtInteiro txbDias;
        private Label label3;
        /// <summary>
        /// Stays null because InitializeComponent never assigns it, which is why Dispose checks it
        /// before use.
        /// </summary>
        private IContainer components = null;

        public CadFormaPagamentoAFV()
        {
            InitializeComponent();
        }

        private void CadFormaPagamentoAFV_Load(object sender, EventArgs e)
        {
            // The shared command is bound to the connection once here and reused by insert and
            // delete.
            comando.Connection = conn.conectar();
            // On a DropDownList, setting Text selects the matching item and raises
            // SelectedIndexChanged, which sets up the client list and which fields can be edited.
            cmbTipoPagamento.Text = "DIN";
            // Set after the type has been chosen; the DIN branch has already put 1 here and locked
            // the field, so this only matters if that branch changes.
            txbParcelas.Text = "1";
            // Dias is locked for every type except CRD, but the value is still validated and
            // inserted. A DIN row therefore stores 30 unless Dias was changed while CRD was
            // selected, since switching away from CRD locks the field without resetting it.
            txbDias.Text = "30";
            buscaFormaPagamento();
        }
        /// <summary>
        /// Escape closes the form without saving anything that has been typed but not added.
        /// </summary>
        private void CadFormaPagamentoAFV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves to the next field and Shift+Enter to the previous one; KeyPreview
                // lets the form see the key first.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void CadFormaPagamentoAFV_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Stops the Enter character from reaching the focused control, since KeyDown has
            // already moved focus.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            // The empty checks come before each int.Parse, so Parse never sees an empty string.
            // The first failing check shows its message, moves focus to that field and writes
            // nothing.
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!");
                txbDescricao.Focus();
            }
            else if (txbParcelas.Text == "")
            {
                MessageBox.Show("Parcelas não pode ficar em branco!");
                txbParcelas.Focus();
            }
            else if (int.Parse(txbParcelas.Text) <= 0)
            {
                MessageBox.Show("Parcelas não pode ficar em branco!");
                txbParcelas.Focus();
            }
            else if (txbDias.Text == "")
            {
                MessageBox.Show("Dias não pode ficar em branco!");
                txbDias.Focus();
            }
            else if (int.Parse(txbDias.Text) <= 0)
            {
                MessageBox.Show("Dias não pode ficar em branco!");
                txbDias.Focus();
            }
            else
            {
                // Disabled while the insert and the mobile reload run, so a second click cannot
                // insert the same method twice.
                btnAdicionar.Enabled = false;
                // If the insert throws, the catch shows the error, re-enables the button and
                // returns. CargaAFV, the grid reload and the field reset are then skipped, so the
                // user's entries stay on screen for another try.
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO FormaPagamentoAFV (TipoPagamento, Descricao, Parcelas, CodCliente, CodEmp, Dias) " +
                        "VALUES (@TipoPagamento, @Descricao, @Parcelas, @CodCliente, @CodEmp, @Dias)";
                    // comando is shared by insert and delete, so parameters left over from the
                    // last statement must be cleared first.
                    comando.Parameters.Clear();
                    // Example with the load defaults and DIN: TipoPagamento "DIN", Parcelas "1",
                    // Dias "30", and CodCliente "1", the Codigo of DIN's one-row client table.
                    comando.Parameters.AddWithValue("@TipoPagamento", cmbTipoPagamento.Text);
                    comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                    comando.Parameters.AddWithValue("@Parcelas", txbParcelas.Text);
                    // Stored as an empty string when no client is selected, as with CRD, whose
                    // client list is emptied and disabled.
                    comando.Parameters.AddWithValue("@CodCliente", cmbCliente.SelectedValue?.ToString() ?? "");
                    // Each method belongs to one company, and the list below is filtered by the
                    // same CodEmp.
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.Parameters.AddWithValue("@Dias", txbDias.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message);
                    btnAdicionar.Enabled = true;
                    return;
                }

                /*** Atualiza tabela do app mobile ***/
                CargaAFV carga = new CargaAFV();
                // pega todas as empresas
                var empresas = carga.cargaEmpresa();

                // executa a carga das formas de pagamento para as empresas
                carga.cargaFormaPagamento(empresas);
                /*** Atualiza tabela do app mobile ***/

                buscaFormaPagamento();

                // Resets the fields to the same defaults set when the form loads.
                cmbTipoPagamento.Text = "DIN";
                // If DIN was already selected, setting Text does not change the index and the type
                // handler does not run. The enabled state of each input is then left as it was.
                txbDescricao.Text = "";
                txbParcelas.Text = "1";
                txbDias.Text = "30";
                btnAdicionar.Enabled = true;
                txbDescricao.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database for the current company; clearing first stops rows
        /// from being listed twice.
        /// </summary>
        private void buscaFormaPagamento()
        {
            // Buscando as formas de pagamento e jogando no DataGrid
            try
            {
                dgvPagamento.Rows.Clear();
                conn.desconectar();

                // Rows with no Dias are shown as 30, the same default the form uses for new
                // entries.
                string consulta = "select Codigo, TipoPagamento, Descricao, Parcelas, CodCliente, isnull(Dias,30) Dias from " +
                    "FormaPagamentoAFV where CodEmp = @CodEmp";
                // A local command is used here, so reading the list never touches the text or
                // parameters held by the shared comando.
                SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Cells are added by position, so the values follow the grid's column order
                    // (Codigo, Descricao, Pagamento, Parcelas, CodCliente, Dias), not the order of
                    // the select list.
                    dgvPagamento.Rows.Add(reader["Codigo"].ToString(), reader["Descricao"].ToString(),
                        reader["TipoPagamento"].ToString(), reader["Parcelas"].ToString(), reader["CodCliente"].ToString(), reader["Dias"].ToString());
                    // Keeps any row from looking selected after loading.
                    dgvPagamento.ClearSelection();
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                // If a failure happens partway through, the rows added before it stay in the grid
                // and the error is shown as a notice instead of being thrown.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Each type fixes which inputs are editable. DIN, CHV and CHP offer one fixed entry (codes
        /// 1, 2, 3), PIX and CRC list active clients of the matching Tipocliente, and CRD has no
        /// client.
        /// </summary>
        private void cmbTipoPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text holds only one code, so at most one branch runs, even though the checks are not
            // all joined with else.
            if (cmbTipoPagamento.Text == "DIN")
            {
                cmbCliente.Enabled = true;
                DataTable table = new DataTable();
                table.Columns.Add("Codigo", typeof(int));
                table.Columns.Add("Nome", typeof(string));
                table.Rows.Add(1, "Venda à Vista");
                cmbCliente.DataSource = table;
                cmbCliente.ValueMember = "Codigo";
                cmbCliente.DisplayMember = "Nome";
                cmbCliente.SelectedIndex = 0;
                txbParcelas.Text = "1";
                // DIN forces Parcelas to 1 and locks it, so a DIN method always has one
                // installment.
                txbParcelas.Enabled = false;
                txbDias.Enabled = false;
            }
            if (cmbTipoPagamento.Text == "CHV")
            {
                cmbCliente.Enabled = true;
                DataTable table = new DataTable();
                table.Columns.Add("Codigo", typeof(int));
                table.Columns.Add("Nome", typeof(string));
                table.Rows.Add(2, "Cheque à Vista");
                cmbCliente.DataSource = table;
                cmbCliente.ValueMember = "Codigo";
                cmbCliente.DisplayMember = "Nome";
                cmbCliente.SelectedIndex = 0;
                txbParcelas.Text = "1";
                txbParcelas.Enabled = false;
                txbDias.Enabled = false;
            }
            else if (cmbTipoPagamento.Text == "CHP")
            {
                cmbCliente.Enabled = true;
                DataTable table = new DataTable();
                table.Columns.Add("Codigo", typeof(int));
                table.Columns.Add("Nome", typeof(string));
                table.Rows.Add(3, "Cheque a Prazo");
                cmbCliente.DataSource = table;
                cmbCliente.ValueMember = "Codigo";
                cmbCliente.DisplayMember = "Nome";
                cmbCliente.SelectedIndex = 0;
                // Unlike CHV, CHP leaves Parcelas editable and keeps its current value.
                txbDias.Enabled = false;
            }
            if (cmbTipoPagamento.Text == "PIX")
            {
                cmbCliente.Enabled = true;
                string consulta = "select Codigo, Nome from Cliente where Tipocliente = 'PIX' and Inativo = 'N'";
                // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
                // afterwards. An already open connection is left open.
                SqlDataAdapter da = new SqlDataAdapter(consulta, conn.conectar());
                DataTable dt = new DataTable();
                dt.Clear();
                // Detaches the previous list before the new table is filled and bound.
                cmbCliente.DataSource = null;
                da.Fill(dt);
                cmbCliente.DataSource = dt;
                cmbCliente.ValueMember = "Codigo";
                cmbCliente.DisplayMember = "Nome";
                cmbCliente.SelectedItem = "";
                cmbCliente.Refresh();
                txbParcelas.Text = "1";
                txbParcelas.Enabled = false;
                txbDias.Enabled = false;
            }
            if (cmbTipoPagamento.Text == "CRC")
            {
                cmbCliente.Enabled = true;
                // CRC is the only client-list type where Parcelas can be edited; Dias stays
                // locked.
                txbParcelas.Enabled = true;
                txbDias.Enabled = false;

                string consulta = "select Codigo, Nome from Cliente where Tipocliente = 'CARTAO' and Inativo = 'N'";
                SqlDataAdapter da = new SqlDataAdapter(consulta, conn.conectar());
                DataTable dt = new DataTable();
                dt.Clear();
                cmbCliente.DataSource = null;
                da.Fill(dt);
                cmbCliente.DataSource = dt;
                cmbCliente.ValueMember = "Codigo";
                cmbCliente.DisplayMember = "Nome";
                cmbCliente.SelectedItem = "";
                cmbCliente.Refresh();
            }
            if (cmbTipoPagamento.Text == "CRD")
            {
                txbParcelas.Enabled = true;
                cmbCliente.DataSource = null;
                cmbCliente.Enabled = false;
                // CRD is the only type that unlocks Dias.
                txbDias.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes by the Codigo in the first cell, refreshes the mobile data, and reloads the grid
        /// once the row has been removed. Setting e.Cancel when the user says no or the delete fails keeps the row in the
        /// grid.
        /// </summary>
        private void dgvPagamento_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // DialogResult.Yes becomes "Yes", so this compares against its upper-cased name.
                if (MessageBox.Show($"Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    // Cell 0 is the Codigo column, the first one added to the grid.
                    string codigo = e.Row.Cells[0].Value.ToString();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from FormaPagamentoAFV where Codigo = @Codigo";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", codigo);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Queued rather than called directly, so Rows.Clear does not run while the
                    // grid is still removing this row.
                    BeginInvoke(new MethodInvoker(buscaFormaPagamento));

                    /*** Atualiza tabela do app mobile ***/
                    CargaAFV carga = new CargaAFV();
                    // pega todas as empresas
                    var empresas = carga.cargaEmpresa();

                    // executa a carga das formas de pagamento para as empresas
                    carga.cargaFormaPagamento(empresas);
                    /*** Atualiza tabela do app mobile ***/
                }
                else
                {
                    e.Cancel = true;
                }

            }
            catch (Exception erro)
            {
                // This also catches a CargaAFV failure that happens after the delete has been
                // committed. In that case the row stays visible, but the reload queued earlier
                // still rebuilds the grid from the database.
                MessageBox.Show("Erro ao deletar: " + erro.Message);
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Since components stays null, only base.Dispose does any work, and it disposes the
            // controls added to the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TabIndex runs from type (0) to Descricao, Parcelas, Dias and client, ending at the
        /// Adicionar button (5); this is the order the Enter-as-Tab handling follows. The grid is
        /// read-only with full-row selection, and deleting rows is left enabled, which is how
        /// UserDeletingRow is reached. The items listed for cmbCliente here are replaced when Load
        /// selects DIN and binds its table.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadFormaPagamentoAFV));
            this.dgvPagamento = new DataGridView();
            this.label1 = new Label();
            this.cmbTipoPagamento = new ComboBox();
            this.txbDescricao = new TextBox();
            this.label8 = new Label();
            this.label2 = new Label();
            this.txbParcelas = new txtInteiro();
            this.label4 = new Label();
            this.cmbCliente = new ComboBox();
            this.btnAdicionar = new Button();
            this.txbDias = new txtInteiro();
            this.label3 = new Label();
            this.Codigo = new DataGridViewTextBoxColumn();
            this.Descricao = new DataGridViewTextBoxColumn();
            this.Pagamento = new DataGridViewTextBoxColumn();
            this.Parcelas = new DataGridViewTextBoxColumn();
            this.CodCliente = new DataGridViewTextBoxColumn();
            this.Dias = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvPagamento)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPagamento
            // 
            this.dgvPagamento.AllowUserToAddRows = false;
            this.dgvPagamento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPagamento.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPagamento.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvPagamento.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagamento.Columns.AddRange(new DataGridViewColumn[] {
                this.Codigo,
                this.Descricao,
                this.Pagamento,
                this.Parcelas,
                this.CodCliente,
                this.Dias});
            this.dgvPagamento.Location = new Point(35, 153);
            this.dgvPagamento.MultiSelect = false;
            this.dgvPagamento.Name = "dgvPagamento";
            this.dgvPagamento.ReadOnly = true;
            this.dgvPagamento.RowHeadersVisible = false;
            this.dgvPagamento.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagamento.Size = new Size(645, 274);
            this.dgvPagamento.TabIndex = 241;
            this.dgvPagamento.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPagamento_UserDeletingRow);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(35, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 13);
            this.label1.TabIndex = 246;
            this.label1.Text = "Tipo Pagamento";
            // 
            // cmbTipoPagamento
            // 
            this.cmbTipoPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTipoPagamento.FormattingEnabled = true;
            this.cmbTipoPagamento.Items.AddRange(new object[] {
                "DIN",
                "CRC",
                "CRD",
                "CHV",
                "CHP",
                "PIX"});
            this.cmbTipoPagamento.Location = new Point(123, 18);
            this.cmbTipoPagamento.Name = "cmbTipoPagamento";
            this.cmbTipoPagamento.RightToLeft = RightToLeft.No;
            this.cmbTipoPagamento.Size = new Size(84, 21);
            this.cmbTipoPagamento.TabIndex = 0;
            this.cmbTipoPagamento.SelectedIndexChanged += new EventHandler(this.cmbTipoPagamento_SelectedIndexChanged);
            // 
            // txbDescricao
            // 
            this.txbDescricao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricao.Location = new Point(123, 45);
            this.txbDescricao.MaxLength = 30;
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new Size(175, 20);
            this.txbDescricao.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(65, 48);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 13);
            this.label8.TabIndex = 245;
            this.label8.Text = "Descrição";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(72, 74);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 248;
            this.label2.Text = "Parcelas";
            // 
            // txbParcelas
            // 
            this.txbParcelas.Location = new Point(123, 71);
            this.txbParcelas.Name = "txbParcelas";
            this.txbParcelas.Size = new Size(100, 20);
            this.txbParcelas.TabIndex = 2;
            this.txbParcelas.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(81, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(39, 13);
            this.label4.TabIndex = 252;
            this.label4.Text = "Cliente";
            // 
            // cmbCliente
            // 
            this.cmbCliente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCliente.FormattingEnabled = true;
            this.cmbCliente.Items.AddRange(new object[] {
                "DIN",
                "CRC",
                "CRD",
                "CHV",
                "CHP",
                "PIX"});
            this.cmbCliente.Location = new Point(123, 97);
            this.cmbCliente.Name = "cmbCliente";
            this.cmbCliente.RightToLeft = RightToLeft.No;
            this.cmbCliente.Size = new Size(281, 21);
            this.cmbCliente.TabIndex = 4;
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Location = new Point(123, 124);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new Size(281, 23);
            this.btnAdicionar.TabIndex = 5;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new EventHandler(this.btnAdicionar_Click);
            // 
            // txbDias
            // 
            this.txbDias.Location = new Point(259, 70);
            this.txbDias.Name = "txbDias";
            this.txbDias.Size = new Size(76, 20);
            this.txbDias.TabIndex = 3;
            this.txbDias.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(227, 73);
            this.label3.Name = "label3";
            this.label3.Size = new Size(28, 13);
            this.label3.TabIndex = 254;
            this.label3.Text = "Dias";
            // 
            // Codigo
            // 
            this.Codigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.Width = 80;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            // 
            // Pagamento
            // 
            this.Pagamento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Pagamento.HeaderText = "Pagamento";
            this.Pagamento.Name = "Pagamento";
            this.Pagamento.ReadOnly = true;
            // 
            // Parcelas
            // 
            this.Parcelas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Parcelas.HeaderText = "Parcelas";
            this.Parcelas.Name = "Parcelas";
            this.Parcelas.ReadOnly = true;
            // 
            // CodCliente
            // 
            this.CodCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodCliente.HeaderText = "CodCliente";
            this.CodCliente.Name = "CodCliente";
            this.CodCliente.ReadOnly = true;
            // 
            // Dias
            // 
            this.Dias.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Dias.HeaderText = "Dias";
            this.Dias.Name = "Dias";
            this.Dias.ReadOnly = true;
            this.Dias.Width = 30;
            // 
            // CadFormaPagamentoAFV
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(703, 450);
            this.Controls.Add(this.txbDias);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnAdicionar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbCliente);
            this.Controls.Add(this.txbParcelas);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTipoPagamento);
            this.Controls.Add(this.txbDescricao);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dgvPagamento);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "CadFormaPagamentoAFV";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Forma de Pagamento AFV";
            this.Load += new EventHandler(this.CadFormaPagamentoAFV_Load);
            this.KeyDown += new KeyEventHandler(this.CadFormaPagamentoAFV_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.CadFormaPagamentoAFV_KeyPress);
            ((ISupportInitialize)(this.dgvPagamento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
