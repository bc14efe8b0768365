/*
 * A Windows Forms screen for browsing and editing rows of the ParametroDinamico table. Load fills
 * the group combo and gives the shared command its connection. The search button calls
 * buscaParametro, which fills the grid row by row from a filtered query. Clicking or arrowing
 * through the grid copies the chosen row into the edit boxes. The two update buttons read those
 * boxes, run an UPDATE through the shared command, and then repeat the last search so the grid
 * shows the stored values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class ParametroDinamico : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One connection helper serves every handler. Each database step calls desconectar and
        /// conectar around its own work instead of keeping a connection open between events.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// buscaParametro declares a local command with the same name, so this field is used only
        /// by Load and the two update handlers.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();

        private System.Windows.Forms.TextBox txbParametro;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbDescricaoParametro;
        private System.Windows.Forms.Button txbBuscarParametro;
        private System.Windows.Forms.DataGridView dgvParametros;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbParametroGrid;
        private System.Windows.Forms.TextBox txbValor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button txbReplicar;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.ComboBox cmbGrupo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbCodParametro;
        private System.Windows.Forms.CheckBox chkBuscarTodosParametros;
        private System.Windows.Forms.TextBox txbEmpresa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cod;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodEmp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parametro;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricaoa;
        private System.Windows.Forms.GroupBox groupBoxFiltros;
        private System.Windows.Forms.GroupBox groupBoxDetalhes;
        private System.Windows.Forms.GroupBox groupBoxResultados;
        private System.Windows.Forms.GroupBox groupBoxEdicao;
        private System.Windows.Forms.Panel panelTitulo;
        private System.Windows.Forms.Label labelTitulo;

        public ParametroDinamico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the combo text and the name filter as they are. buscaParametro ignores the group
        /// when the "all parameters" box is checked.
        /// </summary>
        private void txbBuscarParametro_Click(object sender, EventArgs e)
        {
            buscaParametro(cmbGrupo.Text, txbParametro.Text);
        }

        /// <summary>
        /// Gets its result by querying the table with the name filter, and with the group filter
        /// only when the checkbox is clear. It then appends each row to the grid by hand, or shows
        /// a message when nothing matches. The search button and both update handlers call it, and
        /// the update handlers call it after every attempt.
        /// </summary>
        private void buscaParametro(string grupo,string parametro)
        {
            // The grid is filled with Rows.Add, which works only while the grid is unbound, so
            // DataSource must be cleared first.
            dgvParametros.DataSource = null;
            // Clearing the rows makes a new search replace the previous results instead of adding
            // to them.
            dgvParametros.Rows.Clear();
            dgvParametros.Refresh();

            string sGrupo = "";
            // This clause and the @grupo parameter below depend on the same check. Adding the
            // clause without the parameter makes the query fail.
            if (chkBuscarTodosParametros.Checked == false)
                sGrupo = " and Grupo = @grupo";
            // Closes any connection left from an earlier step before this query opens its own.
            conn.desconectar();
            // Sorting by Parametro, then CodEmp, keeps each parameter's per-company rows next to
            // each other.
            string sql = "SELECT Codigo, CodEmp, Parametro, Valor, Descricao, Grupo from ParametroDinamico where Parametro like @parametro "+ sGrupo + " order by Parametro, CodEmp";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            // Wrapping in % gives a contains match, so "TAXA" finds both "TAXA_JUROS" and
            // "MAX_TAXA". An empty filter matches every non-null name.
            comando.Parameters.AddWithValue("@parametro", "%" + parametro + "%");
            if (chkBuscarTodosParametros.Checked == false)
                comando.Parameters.AddWithValue("@grupo", grupo ?? "");
            conn.conectar();
            SqlDataReader dr = comando.ExecuteReader();

            // The grid was already cleared above, so a search with no matches leaves it empty as
            // well as showing the notice.
            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        // Cell order is Codigo, CodEmp, Parametro, Valor, Grupo, Descricao. The
                        // column named Descricao shows the group, and Descricaoa shows the
                        // description. The handlers below read cells by these indexes, so this
                        // order must not change.
                        dgvParametros.Rows.Add(dr["Codigo"].ToString(), dr["CodEmp"].ToString(), dr["Parametro"].ToString(), dr["Valor"].ToString(), dr["Grupo"].ToString(), dr["Descricao"].ToString());
                        // No row is left selected once loading ends, so the edit fields change
                        // only when the user picks a row.
                        dgvParametros.ClearSelection();
                    }
                }
                // Closes the connection only after every row has been read, because the reader
                // needs it open the whole time.
                conn.desconectar();
            }
        }

        private void ParametroDinamico_Load(object sender, EventArgs e)
        {
            // Both update handlers reuse this shared command and reset its text and parameters on
            // each click. Its connection is set only here.
            comando.Connection = conn.conectar();
            // DISTINCT with ORDER BY lists each group once, in alphabetical order.
            string procuraG = "select distinct(Grupo) from ParametroDinamico order by Grupo";
            SqlDataAdapter daG = new SqlDataAdapter(procuraG, conn.conectar());
            DataTable dtG = new DataTable();
            dtG.Clear();
            // Unbinding before the fill lets the combo take the new table cleanly if Load runs
            // again.
            cmbGrupo.DataSource = null;
            daG.Fill(dtG);
            cmbGrupo.DataSource = dtG;
            // Both members name the single column returned by the query, so the shown text and the
            // value are the same group name.
            cmbGrupo.ValueMember = "Grupo";
            cmbGrupo.DisplayMember = "Grupo";
            cmbGrupo.SelectedItem = "";
            cmbGrupo.Refresh();
            cmbGrupo.Text = "TODOS";
        }

        private void dgvParametros_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // CellClick can arrive with no row selected, so both counts are checked before any
            // cell is read.
            if (dgvParametros.RowCount > 0 && dgvParametros.SelectedRows.Count > 0)
            {
                // Cells 0 to 3 and cell 5 go into the edit boxes. Cell 4, the group, has no box
                // and is skipped.
                txbCodParametro.Text = dgvParametros.SelectedRows[0].Cells[0].Value.ToString();
                txbEmpresa.Text = dgvParametros.SelectedRows[0].Cells[1].Value.ToString();
                txbParametroGrid.Text = dgvParametros.SelectedRows[0].Cells[2].Value.ToString();
                txbValor.Text = dgvParametros.SelectedRows[0].Cells[3].Value.ToString();
                txbDescricaoParametro.Text = dgvParametros.SelectedRows[0].Cells[5].Value.ToString();
            }
        }

        /// <summary>
        /// Writes txbValor to the one row named by the code and company boxes, then reloads the
        /// grid. No success message is shown here. The refreshed grid is the only sign that the
        /// update worked.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // The code box is disabled and filled only from the grid, so an empty value means no
            // row has been picked yet.
            if (txbCodParametro.Text == "")
            {
                MessageBox.Show("Selecione o parâmetro para alterar!");
                txbParametro.Focus();
            }
            else
            {
                try
                {
                    // Cycles the connection before the shared command, whose connection was set at
                    // Load, runs again.
                    conn.desconectar();
                    conn.conectar();
                    // Codigo together with CodEmp targets a single company's row.
                    comando.CommandText = "update ParametroDinamico set Valor = @valor where Codigo = @codigo and CodEmp = @codEmp";
                    // The command is reused across clicks. Without clearing, the same parameter
                    // names would be declared twice and the statement would fail.
                    comando.Parameters.Clear();
                    // All three values are sent as strings, taken from the boxes the grid last
                    // filled. The value box accepts at most 49 characters.
                    comando.Parameters.AddWithValue("@valor", txbValor.Text);
                    comando.Parameters.AddWithValue("@codigo", txbCodParametro.Text);
                    comando.Parameters.AddWithValue("@codEmp", txbEmpresa.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                    // The message text is joined straight onto the error text, with no separator
                    // between them.
                    MessageBox.Show(erro.Message + "Não foi possível atualizar o parâmetro!");
                }
                // This also runs after a failed update. It reloads using the current filters, not
                // the edited row.
                buscaParametro(cmbGrupo.Text, txbParametro.Text);
            }
        }

        /// <summary>
        /// Copies txbValor to every row with the selected parameter's name. For example, with
        /// TAXA_JUROS selected for company 1 and a value of 5, every company's TAXA_JUROS row gets
        /// 5. Then it reloads the grid with the current filters.
        /// </summary>
        private void txbReplicar_Click(object sender, EventArgs e)
        {
            if (txbCodParametro.Text == "")
            {
                MessageBox.Show("Selecione o parâmetro para alterar!");
                txbParametro.Focus();
            }
            else
            {
                try
                {
                    conn.desconectar();
                    conn.conectar();

                    // The match is by name only, so every company's row with this Parametro gets
                    // the value, whatever its group or code.
                    comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = @parametro";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@valor", txbValor.Text);
                    comando.Parameters.AddWithValue("@parametro", txbParametroGrid.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Reached only when the update threw no exception. A failure shows the error
                    // message instead.
                    MessageBox.Show("Parâmetro Atualizado com Sucesso!");
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message + "Não foi possível atualizar o parâmetro!");
                }
                buscaParametro(cmbGrupo.Text, txbParametro.Text);
            }
        }

        /// <summary>
        /// Disables the group combo while the box is checked, because buscaParametro then leaves
        /// out both the group clause and its parameter.
        /// </summary>
        private void chkBuscarTodosParametros_Click(object sender, EventArgs e)
        {
            if (chkBuscarTodosParametros.Checked)
                cmbGrupo.Enabled = false;
            else if (chkBuscarTodosParametros.Checked == false)
                cmbGrupo.Enabled = true;
        }

        /// <summary>
        /// Mirrors the click handler for arrow-key navigation, using the current row instead of the
        /// selection.
        /// </summary>
        private void dgvParametros_KeyUp(object sender, KeyEventArgs e)
        {
            // Guards against an empty grid. CurrentRow is read only when at least one row exists.
            if (dgvParametros.Rows.Count > 0)
            {
                // KeyUp fires after the grid has handled the arrow key, so CurrentRow is already
                // the row the user moved to.
                int index = dgvParametros.CurrentRow.Index;
                txbCodParametro.Text = dgvParametros.Rows[index].Cells[0].Value.ToString();
                txbEmpresa.Text = dgvParametros.Rows[index].Cells[1].Value.ToString();
                txbParametroGrid.Text = dgvParametros.Rows[index].Cells[2].Value.ToString();
                txbValor.Text = dgvParametros.Rows[index].Cells[3].Value.ToString();
                txbDescricaoParametro.Text = dgvParametros.Rows[index].Cells[5].Value.ToString();
            }
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets this see keys before the focused control
        /// does. Escape closes the form. Enter moves focus like Tab, and Shift+Enter moves it
        /// backwards.
        /// </summary>
        private void ParametroDinamico_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs for keys pressed in any control, because of KeyPreview.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void ParametroDinamico_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps the Enter character from reaching the focused control after KeyDown has
            // already moved focus.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key press as handled stops the focused control from processing the
                // Enter character.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Releases the designer's component container when it exists, and then lets the base form
        /// dispose its controls.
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
        /// Builds the layout and wires every event handler. The grid is read-only, allows single
        /// selection and selects whole rows, so SelectedRows[0] is the clicked row. The code,
        /// company and parameter boxes are disabled, so only the grid handlers fill them. The group
        /// combo is a drop-down list, so the user can only pick groups that are in the list.
        /// KeyPreview lets the form's key handlers run before the focused control handles the key.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametroDinamico));
            this.groupBoxFiltros = new System.Windows.Forms.GroupBox();
            this.chkBuscarTodosParametros = new System.Windows.Forms.CheckBox();
            this.txbBuscarParametro = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txbParametro = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbGrupo = new System.Windows.Forms.ComboBox();
            this.groupBoxDetalhes = new System.Windows.Forms.GroupBox();
            this.txbDescricaoParametro = new System.Windows.Forms.TextBox();
            this.groupBoxResultados = new System.Windows.Forms.GroupBox();
            this.dgvParametros = new System.Windows.Forms.DataGridView();
            this.Cod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodEmp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Parametro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descricaoa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxEdicao = new System.Windows.Forms.GroupBox();
            this.txbReplicar = new System.Windows.Forms.Button();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txbValor = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txbEmpresa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbParametroGrid = new System.Windows.Forms.TextBox();
            this.txbCodParametro = new System.Windows.Forms.TextBox();
            this.panelTitulo = new System.Windows.Forms.Panel();
            this.labelTitulo = new System.Windows.Forms.Label();
            this.groupBoxFiltros.SuspendLayout();
            this.groupBoxDetalhes.SuspendLayout();
            this.groupBoxResultados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametros)).BeginInit();
            this.groupBoxEdicao.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFiltros
            // 
            this.groupBoxFiltros.BackColor = System.Drawing.Color.White;
            this.groupBoxFiltros.Controls.Add(this.chkBuscarTodosParametros);
            this.groupBoxFiltros.Controls.Add(this.txbBuscarParametro);
            this.groupBoxFiltros.Controls.Add(this.label1);
            this.groupBoxFiltros.Controls.Add(this.txbParametro);
            this.groupBoxFiltros.Controls.Add(this.label5);
            this.groupBoxFiltros.Controls.Add(this.cmbGrupo);
            this.groupBoxFiltros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxFiltros.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.groupBoxFiltros.Location = new System.Drawing.Point(15, 48);
            this.groupBoxFiltros.Name = "groupBoxFiltros";
            this.groupBoxFiltros.Size = new System.Drawing.Size(840, 71);
            this.groupBoxFiltros.TabIndex = 0;
            this.groupBoxFiltros.TabStop = false;
            this.groupBoxFiltros.Text = "   🔍 Filtros de Pesquisa";
            // 
            // chkBuscarTodosParametros
            // 
            this.chkBuscarTodosParametros.AutoSize = true;
            this.chkBuscarTodosParametros.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chkBuscarTodosParametros.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chkBuscarTodosParametros.Location = new System.Drawing.Point(495, 12);
            this.chkBuscarTodosParametros.Name = "chkBuscarTodosParametros";
            this.chkBuscarTodosParametros.Size = new System.Drawing.Size(153, 17);
            this.chkBuscarTodosParametros.TabIndex = 1;
            this.chkBuscarTodosParametros.Text = "Buscar Todos Parâmetros";
            this.chkBuscarTodosParametros.UseVisualStyleBackColor = true;
            this.chkBuscarTodosParametros.Click += new System.EventHandler(this.chkBuscarTodosParametros_Click);
            // 
            // txbBuscarParametro
            // 
            this.txbBuscarParametro.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.txbBuscarParametro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txbBuscarParametro.FlatAppearance.BorderSize = 0;
            this.txbBuscarParametro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txbBuscarParametro.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.txbBuscarParametro.ForeColor = System.Drawing.Color.White;
            this.txbBuscarParametro.Location = new System.Drawing.Point(650, 31);
            this.txbBuscarParametro.Name = "txbBuscarParametro";
            this.txbBuscarParametro.Size = new System.Drawing.Size(180, 22);
            this.txbBuscarParametro.TabIndex = 4;
            this.txbBuscarParametro.Text = "🔎 Buscar";
            this.txbBuscarParametro.UseVisualStyleBackColor = false;
            this.txbBuscarParametro.Click += new System.EventHandler(this.txbBuscarParametro_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Location = new System.Drawing.Point(241, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 105;
            this.label1.Text = "Parâmetro";
            // 
            // txbParametro
            // 
            this.txbParametro.BackColor = System.Drawing.Color.White;
            this.txbParametro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbParametro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbParametro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbParametro.Location = new System.Drawing.Point(310, 31);
            this.txbParametro.Name = "txbParametro";
            this.txbParametro.Size = new System.Drawing.Size(334, 23);
            this.txbParametro.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Location = new System.Drawing.Point(20, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 210;
            this.label5.Text = "Grupo";
            // 
            // cmbGrupo
            // 
            this.cmbGrupo.BackColor = System.Drawing.Color.White;
            this.cmbGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbGrupo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbGrupo.FormattingEnabled = true;
            this.cmbGrupo.Items.AddRange(new object[] {
            "TODOS"});
            this.cmbGrupo.Location = new System.Drawing.Point(77, 30);
            this.cmbGrupo.Name = "cmbGrupo";
            this.cmbGrupo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbGrupo.Size = new System.Drawing.Size(151, 23);
            this.cmbGrupo.TabIndex = 0;
            // 
            // groupBoxDetalhes
            // 
            this.groupBoxDetalhes.BackColor = System.Drawing.Color.White;
            this.groupBoxDetalhes.Controls.Add(this.txbDescricaoParametro);
            this.groupBoxDetalhes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxDetalhes.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.groupBoxDetalhes.Location = new System.Drawing.Point(15, 124);
            this.groupBoxDetalhes.Name = "groupBoxDetalhes";
            this.groupBoxDetalhes.Size = new System.Drawing.Size(840, 90);
            this.groupBoxDetalhes.TabIndex = 1;
            this.groupBoxDetalhes.TabStop = false;
            this.groupBoxDetalhes.Text = "   📋 Descrição do Parâmetro";
            // 
            // txbDescricaoParametro
            // 
            this.txbDescricaoParametro.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.txbDescricaoParametro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbDescricaoParametro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoParametro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbDescricaoParametro.Location = new System.Drawing.Point(23, 22);
            this.txbDescricaoParametro.Multiline = true;
            this.txbDescricaoParametro.Name = "txbDescricaoParametro";
            this.txbDescricaoParametro.ReadOnly = true;
            this.txbDescricaoParametro.Size = new System.Drawing.Size(792, 56);
            this.txbDescricaoParametro.TabIndex = 0;
            this.txbDescricaoParametro.TabStop = false;
            // 
            // groupBoxResultados
            // 
            this.groupBoxResultados.BackColor = System.Drawing.Color.White;
            this.groupBoxResultados.Controls.Add(this.dgvParametros);
            this.groupBoxResultados.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxResultados.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.groupBoxResultados.Location = new System.Drawing.Point(15, 220);
            this.groupBoxResultados.Name = "groupBoxResultados";
            this.groupBoxResultados.Size = new System.Drawing.Size(840, 252);
            this.groupBoxResultados.TabIndex = 2;
            this.groupBoxResultados.TabStop = false;
            this.groupBoxResultados.Text = "   📊 Resultados da Pesquisa";
            // 
            // dgvParametros
            // 
            this.dgvParametros.AllowUserToAddRows = false;
            this.dgvParametros.AllowUserToDeleteRows = false;
            this.dgvParametros.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParametros.BackgroundColor = System.Drawing.Color.White;
            this.dgvParametros.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvParametros.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParametros.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParametros.ColumnHeadersHeight = 35;
            this.dgvParametros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvParametros.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cod,
            this.CodEmp,
            this.Parametro,
            this.Valor,
            this.Descricao,
            this.Descricaoa});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(230, 245, 248);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParametros.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvParametros.EnableHeadersVisualStyles = false;
            this.dgvParametros.GridColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.dgvParametros.Location = new System.Drawing.Point(23, 25);
            this.dgvParametros.MultiSelect = false;
            this.dgvParametros.Name = "dgvParametros";
            this.dgvParametros.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(230, 245, 248);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParametros.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvParametros.RowHeadersVisible = false;
            this.dgvParametros.RowTemplate.Height = 28;
            this.dgvParametros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParametros.Size = new System.Drawing.Size(792, 221);
            this.dgvParametros.TabIndex = 0;
            this.dgvParametros.TabStop = false;
            this.dgvParametros.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParametros_CellClick);
            this.dgvParametros.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvParametros_KeyUp);
            // 
            // Cod
            // 
            this.Cod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Cod.FillWeight = 50F;
            this.Cod.HeaderText = "Cód";
            this.Cod.Name = "Cod";
            this.Cod.ReadOnly = true;
            this.Cod.Width = 50;
            // 
            // CodEmp
            // 
            this.CodEmp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodEmp.FillWeight = 50F;
            this.CodEmp.HeaderText = "Emp";
            this.CodEmp.Name = "CodEmp";
            this.CodEmp.ReadOnly = true;
            this.CodEmp.Width = 50;
            // 
            // Parametro
            // 
            this.Parametro.FillWeight = 200F;
            this.Parametro.HeaderText = "Parâmetro";
            this.Parametro.Name = "Parametro";
            this.Parametro.ReadOnly = true;
            // 
            // Valor
            // 
            this.Valor.FillWeight = 30F;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            // 
            // Descricao
            // 
            this.Descricao.HeaderText = "Grupo";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            // 
            // Descricaoa
            // 
            this.Descricaoa.FillWeight = 90F;
            this.Descricaoa.HeaderText = "Descrição";
            this.Descricaoa.Name = "Descricaoa";
            this.Descricaoa.ReadOnly = true;
            // 
            // groupBoxEdicao
            // 
            this.groupBoxEdicao.BackColor = System.Drawing.Color.White;
            this.groupBoxEdicao.Controls.Add(this.txbReplicar);
            this.groupBoxEdicao.Controls.Add(this.btnAtualizar);
            this.groupBoxEdicao.Controls.Add(this.label4);
            this.groupBoxEdicao.Controls.Add(this.txbValor);
            this.groupBoxEdicao.Controls.Add(this.label6);
            this.groupBoxEdicao.Controls.Add(this.txbEmpresa);
            this.groupBoxEdicao.Controls.Add(this.label3);
            this.groupBoxEdicao.Controls.Add(this.txbParametroGrid);
            this.groupBoxEdicao.Controls.Add(this.txbCodParametro);
            this.groupBoxEdicao.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxEdicao.ForeColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.groupBoxEdicao.Location = new System.Drawing.Point(15, 478);
            this.groupBoxEdicao.Name = "groupBoxEdicao";
            this.groupBoxEdicao.Size = new System.Drawing.Size(840, 78);
            this.groupBoxEdicao.TabIndex = 3;
            this.groupBoxEdicao.TabStop = false;
            this.groupBoxEdicao.Text = "   ✏️ Edição de Parâmetro";
            // 
            // txbReplicar
            // 
            this.txbReplicar.BackColor = System.Drawing.Color.FromArgb(255, 152, 0);
            this.txbReplicar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txbReplicar.FlatAppearance.BorderSize = 0;
            this.txbReplicar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txbReplicar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.txbReplicar.ForeColor = System.Drawing.Color.White;
            this.txbReplicar.Location = new System.Drawing.Point(714, 32);
            this.txbReplicar.Name = "txbReplicar";
            this.txbReplicar.Size = new System.Drawing.Size(101, 32);
            this.txbReplicar.TabIndex = 3;
            this.txbReplicar.Text = "🔁 Replicar";
            this.txbReplicar.UseVisualStyleBackColor = false;
            this.txbReplicar.Click += new System.EventHandler(this.txbReplicar_Click);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.BackColor = System.Drawing.Color.FromArgb(76, 175, 80);
            this.btnAtualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAtualizar.FlatAppearance.BorderSize = 0;
            this.btnAtualizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAtualizar.ForeColor = System.Drawing.Color.White;
            this.btnAtualizar.Location = new System.Drawing.Point(607, 32);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(101, 32);
            this.btnAtualizar.TabIndex = 2;
            this.btnAtualizar.Text = "💾 Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = false;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label4.Location = new System.Drawing.Point(438, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 120;
            this.label4.Text = "Valor";
            // 
            // txbValor
            // 
            this.txbValor.BackColor = System.Drawing.Color.White;
            this.txbValor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbValor.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbValor.Location = new System.Drawing.Point(441, 36);
            this.txbValor.MaxLength = 49;
            this.txbValor.Name = "txbValor";
            this.txbValor.Size = new System.Drawing.Size(150, 23);
            this.txbValor.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label6.Location = new System.Drawing.Point(386, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 213;
            this.label6.Text = "Emp.";
            // 
            // txbEmpresa
            // 
            this.txbEmpresa.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.txbEmpresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbEmpresa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbEmpresa.Enabled = false;
            this.txbEmpresa.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbEmpresa.Location = new System.Drawing.Point(389, 36);
            this.txbEmpresa.Name = "txbEmpresa";
            this.txbEmpresa.Size = new System.Drawing.Size(40, 23);
            this.txbEmpresa.TabIndex = 214;
            this.txbEmpresa.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label3.Location = new System.Drawing.Point(77, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 118;
            this.label3.Text = "Parâmetro";
            // 
            // txbParametroGrid
            // 
            this.txbParametroGrid.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.txbParametroGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbParametroGrid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbParametroGrid.Enabled = false;
            this.txbParametroGrid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbParametroGrid.Location = new System.Drawing.Point(80, 36);
            this.txbParametroGrid.Name = "txbParametroGrid";
            this.txbParametroGrid.Size = new System.Drawing.Size(295, 23);
            this.txbParametroGrid.TabIndex = 3;
            this.txbParametroGrid.TabStop = false;
            // 
            // txbCodParametro
            // 
            this.txbCodParametro.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.txbCodParametro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbCodParametro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodParametro.Enabled = false;
            this.txbCodParametro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txbCodParametro.Location = new System.Drawing.Point(23, 36);
            this.txbCodParametro.Name = "txbCodParametro";
            this.txbCodParametro.Size = new System.Drawing.Size(45, 23);
            this.txbCodParametro.TabIndex = 211;
            this.txbCodParametro.TabStop = false;
            this.txbCodParametro.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panelTitulo
            // 
            this.panelTitulo.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panelTitulo.Controls.Add(this.labelTitulo);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitulo.Location = new System.Drawing.Point(0, 0);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(870, 43);
            this.panelTitulo.TabIndex = 4;
            // 
            // labelTitulo
            // 
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.labelTitulo.ForeColor = System.Drawing.Color.White;
            this.labelTitulo.Location = new System.Drawing.Point(15, 6);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(312, 32);
            this.labelTitulo.TabIndex = 0;
            this.labelTitulo.Text = "⚙️ Parâmetros Dinâmicos";
            // 
            // ParametroDinamico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 244, 248);
            this.ClientSize = new System.Drawing.Size(870, 568);
            this.Controls.Add(this.panelTitulo);
            this.Controls.Add(this.groupBoxEdicao);
            this.Controls.Add(this.groupBoxResultados);
            this.Controls.Add(this.groupBoxDetalhes);
            this.Controls.Add(this.groupBoxFiltros);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametroDinamico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parâmetros Dinâmicos";
            this.Load += new System.EventHandler(this.ParametroDinamico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ParametroDinamico_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ParametroDinamico_KeyPress);
            this.groupBoxFiltros.ResumeLayout(false);
            this.groupBoxFiltros.PerformLayout();
            this.groupBoxDetalhes.ResumeLayout(false);
            this.groupBoxDetalhes.PerformLayout();
            this.groupBoxResultados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametros)).EndInit();
            this.groupBoxEdicao.ResumeLayout(false);
            this.groupBoxEdicao.PerformLayout();
            this.panelTitulo.ResumeLayout(false);
            this.panelTitulo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
