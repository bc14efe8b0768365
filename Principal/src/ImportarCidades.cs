/*
 * Imports a comma-separated city list into the Cidade table, one INSERT per data line. The user
 * first picks a file with the Local button, which fills the path box, enables the import button
 * and sets the progress range. btnImportar_Click then reads the file line by line and skips the
 * header row. For each other line it maps the first field's state code to a two-letter
 * abbreviation and inserts the name, abbreviation, second field and code. The SqlCommand gets its
 * connection in the Load handler, and one try/catch around the whole loop reports the first
 * failure and stops the import.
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
    public class ImportarCidades : Form
    {
        #region Variaveis
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Line counter that drives the progress bar; it is incremented for every line read, header
        /// included.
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

        public ImportarCidades()
        {
            InitializeComponent();
        }

        private void ImportarCidades_Load(object sender, EventArgs e)
        {

            // Binds the shared command to the connection once; every insert in btnImportar_Click
            // reuses this command and only clears its parameters.
            comando.Connection = conn.conectar();
        }

        private void btnLocalbkp_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdArquivo = new OpenFileDialog();

            ofdArquivo.Filter = "CSV (*.CSV)|*.CSV|All files (*.*)|*.*";

            if (ofdArquivo.ShowDialog() == DialogResult.OK)
            {
                txbPasta.Text = ofdArquivo.FileName;
                btnImportar.Enabled = true;
                progressBar1.Minimum = 0;
                // The progress range is fixed at 12000 steps. The import sets Value to the line
                // count, and a value above Maximum makes the ProgressBar throw, which ends the
                // import through the catch.
                progressBar1.Maximum = 12000;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                string linha = "";
                string[] vetorEndereco = null;
                // Passing true lets a byte order mark in the file override the UTF-8 default.
                StreamReader txt = new StreamReader(@txbPasta.Text, Encoding.UTF8, true);

                while ((linha = txt.ReadLine()) != null)
                {
                    // A plain comma split. Each line needs at least three fields (state code, IBGE
                    // code, name), or indexing throws and the catch stops the import; lines
                    // already inserted stay in the table.
                    vetorEndereco = linha.Split(',');
                    string endereco = string.Format(vetorEndereco[0], vetorEndereco[1],
                    vetorEndereco[2]);
                    progressBar1.Value = i + 1;

                    // The header is recognised only by its first field being exactly COD UF; it
                    // still advances the progress bar but is not inserted.
                    if (vetorEndereco[0] != "COD UF")
                    {
                        string desc = vetorEndereco[2];
                        // Double and single quote marks are stripped, so a quoted name field is
                        // stored without them.
                        desc = desc.Replace("\"", "");
                        desc = desc.Replace("'", "");
                        string uf = "";

                        // Maps the state code to its abbreviation, for example 35 becomes SP. A
                        // code not in the list leaves uf empty, and the row is still inserted.
                        if (vetorEndereco[0] == "11") uf = "RO";
                        if (vetorEndereco[0] == "12") uf = "AC";
                        if (vetorEndereco[0] == "13") uf = "AM";
                        if (vetorEndereco[0] == "14") uf = "RR";
                        if (vetorEndereco[0] == "15") uf = "PA";
                        if (vetorEndereco[0] == "16") uf = "AP";
                        if (vetorEndereco[0] == "17") uf = "TO";
                        if (vetorEndereco[0] == "21") uf = "MA";
                        if (vetorEndereco[0] == "22") uf = "PI";
                        if (vetorEndereco[0] == "23") uf = "CE";
                        if (vetorEndereco[0] == "24") uf = "RN";
                        if (vetorEndereco[0] == "25") uf = "PB";
                        if (vetorEndereco[0] == "26") uf = "PE";
                        if (vetorEndereco[0] == "27") uf = "AL";
                        if (vetorEndereco[0] == "28") uf = "SE";
                        if (vetorEndereco[0] == "29") uf = "BA";
                        if (vetorEndereco[0] == "31") uf = "MG";
                        if (vetorEndereco[0] == "32") uf = "ES";
                        if (vetorEndereco[0] == "33") uf = "RJ";
                        if (vetorEndereco[0] == "35") uf = "SP";
                        if (vetorEndereco[0] == "41") uf = "PR";
                        if (vetorEndereco[0] == "42") uf = "SC";
                        if (vetorEndereco[0] == "43") uf = "RS";
                        if (vetorEndereco[0] == "50") uf = "MS";
                        if (vetorEndereco[0] == "51") uf = "MT";
                        if (vetorEndereco[0] == "52") uf = "GO";
                        if (vetorEndereco[0] == "53") uf = "DF";

                        conn.desconectar();

                        conn.conectar();
                        comando.Parameters.Clear();
                        // The name is upper-cased by SQL, the timestamp comes from the server's
                        // getdate(), and the user column is set to the fixed text IMPORTAÇÃO. IBGE
                        // and CodUF are passed as the raw strings from the file.
                        comando.CommandText = "INSERT INTO Cidade(Nome, UF, IBGE, CodUF, DataHoraUltimaGravacao, UsuarioUltimaGravacao) " +
                                              "VALUES (upper(@nome), @uf, @ibge, @codUF, getdate(), 'IMPORTAÇÃO')";
                        comando.Parameters.AddWithValue("@nome", desc);
                        comando.Parameters.AddWithValue("@uf", uf);
                        comando.Parameters.AddWithValue("@ibge", vetorEndereco[1]);
                        comando.Parameters.AddWithValue("@codUF", vetorEndereco[0]);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    conn.desconectar();
                    
                    i++;
                }

                // Reached only when the whole file was read without an exception.
                MessageBox.Show("Terminou a importação!");
            }
            catch (Exception ex)
            {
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportarCidades));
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
            this.progressBar1.Location = new System.Drawing.Point(32, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(556, 21);
            this.progressBar1.TabIndex = 123;
            // 
            // btnImportar
            // 
            this.btnImportar.BackColor = System.Drawing.Color.Navy;
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(69, 64);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(119, 23);
            this.btnImportar.TabIndex = 122;
            this.btnImportar.Text = "Importar Cidades";
            this.btnImportar.UseVisualStyleBackColor = false;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnLocalbkp
            // 
            this.btnLocalbkp.BackColor = System.Drawing.Color.Navy;
            this.btnLocalbkp.ForeColor = System.Drawing.Color.White;
            this.btnLocalbkp.Location = new System.Drawing.Point(511, 28);
            this.btnLocalbkp.Name = "btnLocalbkp";
            this.btnLocalbkp.Size = new System.Drawing.Size(77, 23);
            this.btnLocalbkp.TabIndex = 121;
            this.btnLocalbkp.Text = "Local";
            this.btnLocalbkp.UseVisualStyleBackColor = false;
            this.btnLocalbkp.Click += new System.EventHandler(this.btnLocalbkp_Click);
            // 
            // txbPasta
            // 
            this.txbPasta.Location = new System.Drawing.Point(69, 30);
            this.txbPasta.Name = "txbPasta";
            this.txbPasta.Size = new System.Drawing.Size(450, 20);
            this.txbPasta.TabIndex = 120;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(29, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 119;
            this.label2.Text = "Pasta";
            // 
            // ImportarCidades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 156);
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
            this.Name = "ImportarCidades";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Cidades";
            this.Load += new System.EventHandler(this.ImportarCidades_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
