/*
 * Shows a small dialog for choosing an active waiter from the Vendedor table. When the user leaves
 * the name box, the form looks the text up by code if it starts with a digit and by partial name
 * otherwise, and puts the result into the disabled code box. If a name matches several rows, the
 * choice goes to PesquisaVendedor through the static parametros fields. Gravar requires a filled
 * code, stores it in codigoVendedor and closes the form. Enter and Shift+Enter move focus like Tab
 * and Shift+Tab.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal;

namespace Consumer
{
    public class Garcom : Form
    {
        /// <summary>
        /// Used by both lookup branches, which call desconectar before building a command and again
        /// when the lookup ends.
        /// </summary>
        private Conexao conn = new Conexao();
        private TextBox txbCodVendedor;
        private TextBox txbNomeVendedor;
        private Label lblVendedor;
        private Button btnGravar;
        private SqlCommand comando = new SqlCommand();
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private IContainer components = null;
        /// <summary>
        /// Set in this class only by btnGravar_Click, right before Close, from the code the lookup
        /// wrote into txbCodVendedor.
        /// </summary>
        public int codigoVendedor { get; set; }
        public Garcom()
        {
            this.InitializeComponent();
        }
        private void Garcom_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty name box clears the code. Text starting with a digit is matched exactly against
        /// codigo, so "12" becomes codigo = '12'. Any other text is matched as a fragment, so "ANA"
        /// becomes nome LIKE '%ANA%'. Both queries skip rows whose Inativo is not 'N'.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txbNomeVendedor.Text == "")
                {
                    this.txbCodVendedor.Text = "";
                }
                else
                {
                    if (char.IsDigit(this.txbNomeVendedor.Text[0]))
                    {
                        try
                        {
                            this.conn.desconectar();
                            string cmdText = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @codigo";
                            SqlCommand command = new SqlCommand(cmdText, this.conn.conectar());
                            command.Parameters.AddWithValue("@codigo", this.txbNomeVendedor.Text);
                            this.conn.conectar();
                            // If no row matches, Read returns false and reading column 0 throws.
                            // The catch below turns that into the not-found message and empties
                            // both boxes.
                            using (IDataReader dataReader = command.ExecuteReader())
                            {
                                dataReader.Read();
                                this.txbCodVendedor.Text = dataReader[0].ToString();
                                this.txbNomeVendedor.Text = dataReader[1].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            this.txbNomeVendedor.Focus();
                            this.txbCodVendedor.Text = "";
                            this.txbNomeVendedor.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.txbNomeVendedor.Focus();
                        }
                    }
                    else
                    {
                        this.conn.desconectar();
                        string cmdText = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like @nome ";
                        SqlCommand command = new SqlCommand(cmdText, this.conn.conectar());
                        command.Parameters.AddWithValue("@nome", "%" + this.txbNomeVendedor.Text + "%");
                        this.conn.conectar();
                        SqlDataReader sqlDataReader = command.ExecuteReader();
                        // With no matches, both boxes are cleared and focus returns to the name
                        // box. The early return skips the shared desconectar below, so that call
                        // is made here.
                        if (!sqlDataReader.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.txbNomeVendedor.Text = "";
                            this.txbCodVendedor.Text = "";
                            this.conn.desconectar();
                            this.txbNomeVendedor.Focus();
                            return;
                        }
                        else
                        {
                            // Every row is counted, but only the last row's id and name are kept.
                            // They are used only when exactly one row matched.
                            int encontrados = 0;
                            int id = 0;
                            string nome = "";
                            while (sqlDataReader.Read())
                            {
                                id = Convert.ToInt32(sqlDataReader[0].ToString());
                                nome = sqlDataReader[1].ToString();
                                ++encontrados;
                            }
                            // Because HasRows was true, reaching this branch means two or more
                            // matches. parametros.codigo is reset to 0 first, so a nonzero value
                            // after the dialog shows that a row was picked.
                            if (encontrados != 1)
                            {
                                this.conn.desconectar();
                                parametros.codigo = 0;
                                parametros.pesquisa = this.txbNomeVendedor.Text;
                                new PesquisaVendedor().ShowDialog();
                                if (parametros.codigo != 0)
                                {
                                    this.txbNomeVendedor.Text = parametros.pesquisa;
                                    this.txbCodVendedor.Text = parametros.codigo.ToString();
                                }
                                else
                                    this.txbNomeVendedor.Focus();
                            }
                            else
                            {
                                this.txbNomeVendedor.Text = nome;
                                this.txbCodVendedor.Text = id.ToString();
                            }
                        }
                    }
                    // Reached after either lookup branch, except for the no-match return above.
                    this.conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Only the lookup fills txbCodVendedor, so an empty box means no waiter has been resolved
        /// yet. int.Parse relies on the numeric text the lookup wrote.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            if (this.txbCodVendedor.Text == "")
            {
                MessageBox.Show("Garçom não pode ficar em branco");
                this.txbNomeVendedor.Focus();
            }
            else
            {
                this.codigoVendedor = int.Parse(this.txbCodVendedor.Text);
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control. Sending Tab moves focus
        /// off the name box, which raises its Leave lookup.
        /// </summary>
        private void Garcom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        /// <summary>
        /// Marks the Enter character as handled so the focused control does not also process it
        /// after KeyDown has sent Tab.
        /// </summary>
        private void Garcom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
                return;
            e.Handled = true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The name box has TabIndex 0 and Gravar has 1, so Tab from the name box reaches Gravar.
        /// The code box is disabled and never takes focus.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Garcom));
            this.txbCodVendedor = new TextBox();
            this.txbNomeVendedor = new TextBox();
            this.lblVendedor = new Label();
            this.btnGravar = new Button();
            this.panel1 = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.SuspendLayout();
            this.txbCodVendedor.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbCodVendedor.Enabled = false;
            this.txbCodVendedor.Location = new Point(182, 50);
            this.txbCodVendedor.Name = "txbCodVendedor";
            this.txbCodVendedor.Size = new Size(53, 20);
            this.txbCodVendedor.TabIndex = 209;
            this.txbNomeVendedor.BackColor = SystemColors.Window;
            this.txbNomeVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeVendedor.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.txbNomeVendedor.Location = new Point(235, 50);
            this.txbNomeVendedor.Name = "txbNomeVendedor";
            this.txbNomeVendedor.Size = new Size(276, 20);
            this.txbNomeVendedor.TabIndex = 0;
            this.txbNomeVendedor.Leave += new EventHandler(this.txbNomeVendedor_Leave);
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.ForeColor = Color.Black;
            this.lblVendedor.Location = new Point(134, 53);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new Size(44,13);
            this.lblVendedor.TabIndex = 211;
            this.lblVendedor.Text = "Garçom";
            this.btnGravar.FlatStyle = FlatStyle.Flat;
            this.btnGravar.Location = new Point(517, 48);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new Size(105, 23);
            this.btnGravar.TabIndex = 1;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.UseVisualStyleBackColor = true;
            this.btnGravar.Click += new EventHandler(this.btnGravar_Click);
            this.panel1.BackgroundImage = (Image)componentResourceManager.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(114, 100);
            this.panel1.TabIndex = 212;
            this.flowLayoutPanel1.BackColor = Color.FromArgb(1, 150, 170);
            this.flowLayoutPanel1.Location = new Point(468, -5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(200, 131);
            this.flowLayoutPanel1.TabIndex = 213;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(658, 123);
            this.ControlBox = false;
            this.Controls.Add((Control)this.panel1);
            this.Controls.Add((Control)this.btnGravar);
            this.Controls.Add((Control)this.txbCodVendedor);
            this.Controls.Add((Control)this.txbNomeVendedor);
            this.Controls.Add((Control)this.lblVendedor);
            this.Controls.Add((Control)this.flowLayoutPanel1);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "Garcom";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Garçom";
            this.Load += new EventHandler(this.Garcom_Load);
            this.KeyDown += new KeyEventHandler(this.Garcom_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.Garcom_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
