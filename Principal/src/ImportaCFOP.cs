/*
 * Lets the user pick a pipe-separated file and load its rows into the CFOP table. The Local button
 * fills the path box, and the Import button then reads that path line by line and inserts each
 * qualifying row through one shared SqlCommand. The command gets its connection only in the Load
 * handler, which InitializeComponent wires up, so Load must run before any import. Progress is
 * tracked per line read, header and skipped lines included.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace Principal
{
    /// <summary>
    /// Imports tax operation codes from a pipe-separated file into the CFOP table, one INSERT per
    /// accepted line.
    /// </summary>
    public class ImportaCFOP : Form
    {
        #region Variaveis
        Conexao conn = new Conexao();
        /// <summary>
        /// One command object is reused for every insert, so its parameters have to be cleared
        /// before each line.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Counts lines read in the current import and drives the progress bar value.
        /// </summary>
        int i = 0;
        #endregion

        #region controles
        private ProgressBar progressBar1;
        private Button btnImportar;
        private Button btnLocalbkp;
        private TextBox txbPasta;
        private Label label2;
        private IContainer components = null;
        #endregion

        public ImportaCFOP()
        {
            InitializeComponent();
        }

        private void ImportaCFOP_Load(object sender, EventArgs e)
        {

            // The command's Connection is set only here. The later conectar and desconectar calls
            // in the import loop never reassign it.
            comando.Connection = conn.conectar();
        }

        private void btnLocalbkp_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdArquivo = new OpenFileDialog();

            ofdArquivo.Filter = "CSV (*.CSV)|*.CSV|All files (*.*)|*.*";

            if (ofdArquivo.ShowDialog() == DialogResult.OK)
            {
                // The import reads the path from this box, not from the dialog, so any edit the
                // user makes to the text afterwards is used.
                txbPasta.Text = ofdArquivo.FileName;
                btnImportar.Enabled = true;
                progressBar1.Minimum = 0;
                // Progress assumes at most 1000 lines. Setting Value above Maximum throws, which
                // ends the import through the catch.
                progressBar1.Maximum = 1000;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset so a second import starts its progress from 1 again.
                i = 0;
                string linha = "";
                string[] campos = null;
                // With BOM detection on, a byte order mark in the file overrides the UTF-8
                // default.
                using (StreamReader txt = new StreamReader(@txbPasta.Text, Encoding.UTF8, true))
                while ((linha = txt.ReadLine()) != null)
                {
                    // Every line, header included, must have at least seven fields, or indexing
                    // throws and the import stops there.
                    campos = linha.Split('|');
                    string endereco = string.Format(campos[0], campos[1], campos[2],
                    campos[3], campos[4], campos[5], campos[6]);
                    // The first line read sets the bar to 1, the second to 2, and so on, whether
                    // or not the line is inserted.
                    progressBar1.Value = i + 1;

                    string nivel = campos[3];

                    // The header test comes first, so the header's fourth field is never parsed.
                    // Data lines need an integer there, and only values of 1000 or more are
                    // inserted.
                    if (campos[0] != "cfop" && Convert.ToInt32(campos[3]) >= 1000)
                    {
                        string descricao = campos[5];
                        descricao = descricao.Replace("\"", "");
                        // Quotes are stripped before the length check, so the limit of 150 (and
                        // 499 below) counts stored characters only.
                        if (descricao.Length > 150) descricao = descricao.Substring(0, 150);

                        string descricaoCompleta = campos[6];
                        descricaoCompleta = descricaoCompleta.Replace("\"", "");
                        if (descricaoCompleta.Length > 499) descricaoCompleta = descricaoCompleta.Substring(0, 499);

                        conn.desconectar();

                        conn.conectar();
                        // Without this, AddWithValue would add a second @cfop on the next line and
                        // the statement would fail.
                        comando.Parameters.Clear();
                        // SQL's upper() uppercases both descriptions. For example, a fourth field
                        // of 5102 passes the filter and inserts field 0, while 999 is skipped.
                        comando.CommandText = "INSERT INTO CFOP(CFOP, Descricao, DescricaoCompleta, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                                            "VALUES (@cfop, upper(@descricao) ,upper(@descricaoCompleta), getdate(), 'IMPORTAÇÃO')";
                        comando.Parameters.AddWithValue("@cfop", campos[0]);
                        comando.Parameters.AddWithValue("@descricao", descricao);
                        comando.Parameters.AddWithValue("@descricaoCompleta", descricaoCompleta);
                        // There is no transaction: rows inserted before a failing line remain in
                        // the table.
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    conn.desconectar();
                    i++;
                }

                MessageBox.Show("Terminou a importação!");
            }
            catch (Exception ex)
            {
                // Any exception, including an empty or unreadable path, stops the loop here, and
                // no later lines are read.
                MessageBox.Show(ex.Message + " Não importou!");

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It also hooks the Load handler that attaches the command's connection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportaCFOP));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnLocalbkp = new System.Windows.Forms.Button();
            this.txbPasta = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Black;
            this.progressBar1.Location = new System.Drawing.Point(29, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(556, 21);
            this.progressBar1.TabIndex = 128;
            // 
            // btnImportar
            // 
            this.btnImportar.BackColor = System.Drawing.Color.Navy;
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(66, 64);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(119, 23);
            this.btnImportar.TabIndex = 127;
            this.btnImportar.Text = "Importar CFOP";
            this.btnImportar.UseVisualStyleBackColor = false;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnLocalbkp
            // 
            this.btnLocalbkp.BackColor = System.Drawing.Color.Navy;
            this.btnLocalbkp.ForeColor = System.Drawing.Color.White;
            this.btnLocalbkp.Location = new System.Drawing.Point(508, 28);
            this.btnLocalbkp.Name = "btnLocalbkp";
            this.btnLocalbkp.Size = new System.Drawing.Size(77, 23);
            this.btnLocalbkp.TabIndex = 126;
            this.btnLocalbkp.Text = "Local";
            this.btnLocalbkp.UseVisualStyleBackColor = false;
            this.btnLocalbkp.Click += new System.EventHandler(this.btnLocalbkp_Click);
            // 
            // txbPasta
            // 
            this.txbPasta.Location = new System.Drawing.Point(66, 30);
            this.txbPasta.Name = "txbPasta";
            this.txbPasta.Size = new System.Drawing.Size(450, 20);
            this.txbPasta.TabIndex = 125;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(26, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 124;
            this.label2.Text = "Pasta";
            // 
            // ImportaCFOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 158);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnLocalbkp);
            this.Controls.Add(this.txbPasta);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportaCFOP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importa CFOP";
            this.Load += new System.EventHandler(this.ImportaCFOP_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
