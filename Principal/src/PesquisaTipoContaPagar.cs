/*
 * Two search dialogs list account types from the TipoContaPagar table: the payable form filters
 * TipoConta 'P' and the receivable form filters 'R'. On load, each form uses parametros.pesquisa
 * as a substring filter and fills its grid. A double click or Enter on the grid writes the chosen
 * row's code to parametros.codigo and its description to parametros.pesquisa, then closes the
 * form. Escape closes the form without writing, so callers must tell from parametros whether a
 * choice was made.
 */
namespace Principal;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

public class PesquisaTipoContaPagar : Form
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
    private IContainer components = null;

    public PesquisaTipoContaPagar()
    {
        InitializeComponent();
    }

    void PesquisaTipoConta_Load(Object sender, EventArgs e)
    {
        // A null search text is sent as "", which makes the LIKE pattern '%%' and lists every
        // payable type.
        dgvTipo.DataSource = ObterLista(Principal.parametros.pesquisa);
    }

    /// <summary>
    /// The grid builds its columns from this class, and the selection handlers read cell 0 as the
    /// code and cell 1 as the description, so these two properties must stay the first two columns.
    /// </summary>
    public class Funcionario
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }
    
    private List<Funcionario> ObterLista(string pesquisa)
    {
        List<Funcionario> lista = new List<Funcionario>();
        
        string select = "SELECT Codigo, TipoContaPagar FROM TipoContaPagar WHERE TipoContaPagar LIKE '%' + @Descricao + '%' and TipoConta = 'P'";
        SqlCommand cmd1 = new SqlCommand(select, conn.conectar());
        cmd1.Parameters.AddWithValue("@Descricao", pesquisa ?? "");
        conn.conectar();
        SqlDataReader dr = cmd1.ExecuteReader();
        if (dr.HasRows)
        {
            while (dr.Read())
            {
                Funcionario tipo = new Funcionario();
                tipo.Codigo = Convert.ToInt32(dr["Codigo"]);
                tipo.Descricao = dr["TipoContaPagar"].ToString();

                lista.Add(tipo);

            }
        }

        conn.desconectar();
        // Moves focus to the grid so that arrow keys and Enter act on its rows right away.
        dgvTipo.Focus();
        return lista;
       
    }

    /// <summary>
    /// Marks the Enter character as handled so it is not processed further; the choice itself
    /// happens in dgvTipo_KeyDown.
    /// </summary>
    private void PesquisaTipoConta_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == (char)Keys.Enter)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// KeyPreview lets this handler see Escape even while the grid has focus.
    /// </summary>
    private void PesquisaTipoConta_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            this.Close();
        }
    }

    private void dgvTipo_DoubleClick(object sender, EventArgs e)
    {
        // The guard keeps an empty grid from throwing on SelectedRows[0]. With FullRowSelect,
        // SelectedRows[0] is the highlighted row.
        if (dgvTipo.Rows.Count > 0)
        {
            parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
            parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();

            Close();
        }
    }

    /// <summary>
    /// Enter does the same as a double click. Other keys pass through to the grid's own navigation.
    /// </summary>
    private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
    {
        if (dgvTipo.Rows.Count > 0)
        {
            if (e.KeyCode == Keys.Enter)
            {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();

                Close();

            }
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
    /// KeyPreview = true makes the form's key handlers run before the grid's, and ReadOnly with no
    /// added rows keeps the grid a pure selection list.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PesquisaTipoContaPagar));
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
        this.dgvTipo.Size = new Size(469, 264);
        this.dgvTipo.TabIndex = 90;
        this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
        this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
        // 
        // statusStrip1
        // 
        this.statusStrip1.BackColor = Color.Transparent;
        this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
        this.statusStrip1.Location = new Point(0, 327);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new Size(504, 22);
        this.statusStrip1.TabIndex = 91;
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
        this.panel1.Location = new Point(-7, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(511, 34);
        this.panel1.TabIndex = 93;
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label6.ForeColor = SystemColors.Control;
        this.label6.Location = new Point(178, 6);
        this.label6.Name = "label6";
        this.label6.Size = new Size(173, 20);
        this.label6.TabIndex = 121;
        this.label6.Text = "Tipo de Conta Pagar";
        // 
        // PesquisaTipoContaPagar
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Teal;
        this.ClientSize = new Size(504, 349);
        this.Controls.Add(this.dgvTipo);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.Name = "PesquisaTipoContaPagar";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Pesquisa Tipo de Conta";
        this.Load += new EventHandler(this.PesquisaTipoConta_Load);
        this.KeyDown += new KeyEventHandler(this.PesquisaTipoConta_KeyDown);
        this.KeyPress += new KeyPressEventHandler(this.PesquisaTipoConta_KeyPress);
        ((ISupportInitialize)(this.dgvTipo)).EndInit();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

}

/// <summary>
/// Same dialog as the payable search, except it filters types marked 'R' and uses its own layout
/// sizes.
/// </summary>
public class PesquisaTipoContaReceber : Form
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
    private IContainer components = null;

    public PesquisaTipoContaReceber()
    {
        InitializeComponent();
    }

    void PesquisaTipoContaReceber_Load(Object sender, EventArgs e)
    {
        dgvTipo.DataSource = ObterLista(Principal.parametros.pesquisa);
    }

    public class Funcionario
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }
    
    private List<Funcionario> ObterLista(string pesquisa)
    {
        List<Funcionario> lista = new List<Funcionario>();
        
        // Reads the same TipoContaPagar table and column as the payable form; only the TipoConta
        // value differs.
        string select = "SELECT Codigo, TipoContaPagar FROM TipoContaPagar WHERE TipoContaPagar LIKE '%' + @Descricao + '%' and TipoConta = 'R'";
        SqlCommand cmd1 = new SqlCommand(select, conn.conectar());
        cmd1.Parameters.AddWithValue("@Descricao", pesquisa ?? "");
        conn.conectar();
        SqlDataReader dr = cmd1.ExecuteReader();
        if (dr.HasRows)
        {
            while (dr.Read())
            {
                Funcionario tipo = new Funcionario();
                tipo.Codigo = Convert.ToInt32(dr["Codigo"]);
                tipo.Descricao = dr["TipoContaPagar"].ToString();

                lista.Add(tipo);

            }
        }

        conn.desconectar();
        dgvTipo.Focus();
        return lista;
    
    }

    private void PesquisaTipoContaReceber_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == (char)Keys.Enter)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Escape closes without writing to parametros, so parametros.pesquisa still holds the search
    /// text and parametros.codigo keeps its previous value.
    /// </summary>
    private void PesquisaTipoContaReceber_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Writes the selected code and description back to parametros before closing, just as the
    /// payable form does.
    /// </summary>
    private void dgvTipo_DoubleClick(object sender, EventArgs e)
    {
        if (dgvTipo.Rows.Count > 0)
        {
            parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
            parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();

            Close();
        }
    }

    private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
    {
        if (dgvTipo.Rows.Count > 0)
        {
            if (e.KeyCode == Keys.Enter)
            {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[0].Value.ToString());
                parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[1].Value.ToString();

                Close();

            }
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
    /// Sets the same event wiring as the payable form, including KeyPreview for Escape.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PesquisaTipoContaReceber));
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
        this.dgvTipo.Size = new Size(472, 277);
        this.dgvTipo.TabIndex = 94;
        this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
        this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
        // 
        // statusStrip1
        // 
        this.statusStrip1.BackColor = Color.Transparent;
        this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
        this.statusStrip1.Location = new Point(0, 330);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new Size(496, 22);
        this.statusStrip1.TabIndex = 95;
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
        this.panel1.Size = new Size(496, 34);
        this.panel1.TabIndex = 97;
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label6.ForeColor = SystemColors.Control;
        this.label6.Location = new Point(165, 7);
        this.label6.Name = "label6";
        this.label6.Size = new Size(194, 20);
        this.label6.TabIndex = 121;
        this.label6.Text = "Tipo de Conta Receber";
        // 
        // PesquisaTipoContaReceber
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Teal;
        this.ClientSize = new Size(496, 352);
        this.Controls.Add(this.dgvTipo);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.Name = "PesquisaTipoContaReceber";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Pesquisa Tipo de Conta Receber";
        this.Load += new EventHandler(this.PesquisaTipoContaReceber_Load);
        this.KeyDown += new KeyEventHandler(this.PesquisaTipoContaReceber_KeyDown);
        this.KeyPress += new KeyPressEventHandler(this.PesquisaTipoContaReceber_KeyPress);
        ((ISupportInitialize)(this.dgvTipo)).EndInit();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

}
