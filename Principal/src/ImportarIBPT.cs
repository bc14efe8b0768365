/*
 * Updates the tax-rate columns of the NCM table in one of two ways: from a web service through the
 * IBPT class, or from a semicolon-separated file picked by the user. The Load handler attaches a
 * connection to the shared comando, reads the company's state into estadoempresa and sets the
 * controls for service mode, which is the default. The import button then either runs importaIBPT
 * over the distinct codes used by products, or reads the file line by line and inserts or updates
 * each eight-character code. Both paths reuse comando, clearing its parameters before each
 * statement, and show progress through progressBar1 and lblNCM.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal
{
    public partial class ImportarIBPT : Form
    {
        /// <summary>
        /// Wrapper whose conectar/desconectar calls are made around every query; readers and
        /// commands in this form take their connection from conectar.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Shared by every INSERT and UPDATE in the form. Its connection is assigned only in the
        /// Load handler, so both import paths rely on Load having run first.
        /// </summary>
        private SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Filled by buscaDadosEmpresa. It stays empty when no company row matches, and importaIBPT
        /// then refuses to run.
        /// </summary>
        string estadoempresa = "";

        /// <summary>
        /// When true, Load locks the checkbox so the user cannot switch to file mode. Load does not
        /// start the import itself.
        /// </summary>
        bool importacaoautomatica = false;

        /// <summary>
        /// Number of file lines read in the current file import, skipped lines included. It is
        /// reset at the start of each file import.
        /// </summary>
        int i = 0;

        public ImportarIBPT(bool importacaoautomatica)
        {
            InitializeComponent();
            this.importacaoautomatica = importacaoautomatica;
        }

        /// <summary>
        /// Holds one code read from Produto for the service loop.
        /// </summary>
        public class listNCM
        {
            public string ncm { get; set; }
        }

        /// <summary>
        /// Picking a file is the only place that sets the progress bar range for the file path. If
        /// the path is typed by hand, the range is whatever it was before, for example the code
        /// count left by an earlier service run.
        /// </summary>
        private void btnLocalbkp_Click(object sender, EventArgs e)
        {
            var buscaArquivo = new OpenFileDialog();
            buscaArquivo.Filter = "CSV (*.CSV)|*.CSV|All files (*.*)|*.*";

            if (buscaArquivo.ShowDialog() == DialogResult.OK)
            {
                txbPasta.Text = buscaArquivo.FileName;
                btnImportar.Enabled = true;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 20000;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (chkAPI.Checked == true)
            {
                importaIBPT();
            }
            else
            {
                try
                {
                    i = 0;

                    string dado;
                    string[] linhas_atualizacao = null;

                    // Passing true lets a byte-order mark override the UTF-8 default.
                    StreamReader leitura = new StreamReader(txbPasta.Text, Encoding.UTF8, true);

                    while ((dado = leitura.ReadLine()) != null)
                    {
                        linhas_atualizacao = dado.Split(';');

                        // Lines with fewer than eight fields are counted and skipped. Field 7 must
                        // exist, but only fields 0, 3, 4, 5 and 6 are used.
                        if (linhas_atualizacao.Length < 8)
                        {
                            i++;
                            continue;
                        }

                        var insert = string.Format(linhas_atualizacao[0], linhas_atualizacao[1], linhas_atualizacao[2],
                            linhas_atualizacao[3], linhas_atualizacao[4], linhas_atualizacao[5],
                            linhas_atualizacao[6], linhas_atualizacao[7]);

                        var valorcod = linhas_atualizacao[0];
                        int codtamanho = valorcod.Length;

                        // Drops the header line and any code that is not exactly eight characters.
                        // For example, "01012100" is processed and "0101" is not.
                        if (linhas_atualizacao[0] != "codigo" && codtamanho == 8)
                        {
                            var valorDescricao = linhas_atualizacao[3];
                            // Double quotes are stripped from the description, so a quoted value
                            // such as "\"Cavalos\"" is stored as "CAVALOS" after upper().
                            valorDescricao = valorDescricao.Replace("\"", "");

                            //verificando se existe o NCM

                            conn.desconectar();
                            var selectNCM = "select NCM FROM NCM WHERE NCM = @ncm";
                            var sqlcomandoNCM = new SqlCommand(selectNCM, conn.conectar());
                            sqlcomandoNCM.Parameters.AddWithValue("@ncm", linhas_atualizacao[0]);
                            conn.conectar();

                            lblNCM.Text = linhas_atualizacao[0];

                            // The query result decides the branch: no row means the code is
                            // inserted, and an existing row means it is updated in place with the
                            // file's description and rates.
                            SqlDataReader dtrNCM = sqlcomandoNCM.ExecuteReader();

                            if (dtrNCM.HasRows == false)
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.CommandText = "INSERT INTO NCM(NCM, Descricao, AliqNacIBPTax, AliqImpIBPTax, AliqEstIBPTax) VALUES " +
                                "(@ncm, upper(@descricao), @aliqNac, @aliqImp, @aliqEst)";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@ncm", valorcod);
                                comando.Parameters.AddWithValue("@descricao", valorDescricao);
                                comando.Parameters.AddWithValue("@aliqNac", linhas_atualizacao[4]);
                                comando.Parameters.AddWithValue("@aliqImp", linhas_atualizacao[5]);
                                comando.Parameters.AddWithValue("@aliqEst", linhas_atualizacao[6]);
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            else
                            {
                                dtrNCM.Read();

                                conn.desconectar();
                                conn.conectar();
                                comando.CommandText = "update NCM set Descricao = upper(@descricao), AliqNacIBPTax = @aliqNac, AliqImpIBPTax = @aliqImp, AliqEstIBPTax = @aliqEst where NCM = @ncm";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@descricao", valorDescricao);
                                comando.Parameters.AddWithValue("@aliqNac", linhas_atualizacao[4]);
                                comando.Parameters.AddWithValue("@aliqImp", linhas_atualizacao[5]);
                                comando.Parameters.AddWithValue("@aliqEst", linhas_atualizacao[6]);
                                comando.Parameters.AddWithValue("@ncm", linhas_atualizacao[0]);
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }

                            // Tracks the file line count, skipped lines included, capped at the
                            // progress bar's current maximum.
                            progressBar1.Value = Math.Min(i + 1, progressBar1.Maximum);
                        }
                        // Runs for every line, including skipped ones, before the counter moves
                        // on.
                        conn.desconectar();
                        i++;
                    }
                    MessageBox.Show("Terminou a importação!");
                }
                catch (Exception q)
                {
                    MessageBox.Show(q.Message);
                }
            }
        }

        private void ImportarIBPT_Load(object sender, EventArgs e)
        {
            // Service mode is always the starting state. Because the designer leaves the box
            // unchecked, setting it raises CheckedChanged.
            chkAPI.Checked = true;

            // Must run before any import, because comando has no other place where its connection
            // is set.
            comando.Connection = conn.conectar();

            buscaDadosEmpresa();

            if (importacaoautomatica == true)
            {
                chkAPI.Enabled = false;
                chkAPI.Checked = true;
            }

            // Applies the enabled states for the current mode a second time, after the
            // automatic-mode lock.
            importarAPI();

        }

        private void buscaDadosEmpresa()
        {
            conn.desconectar();
            var selectcmd = "SELECT Estado FROM Empresa WHERE Codigo = @codigo";
            SqlCommand cmdSelect = new SqlCommand(selectcmd, conn.conectar());
            // The company code comes from the shared parametros settings and is passed as a
            // string.
            cmdSelect.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dtr = cmdSelect.ExecuteReader();
            if (dtr.Read())
            {
                estadoempresa = dtr["Estado"].ToString();
            }
            conn.desconectar();
        }

        /// <summary>
        /// In service mode the file picker and path box are disabled. The import button is enabled
        /// in both modes.
        /// </summary>
        private void importarAPI()
        {
            if (chkAPI.Checked == true)
            {
                btnImportar.Enabled = true;
                btnLocalbkp.Enabled = false;
                txbPasta.Enabled = false;
            }
            else
            {
                btnImportar.Enabled = true;
                btnLocalbkp.Enabled = true;
                txbPasta.Enabled = true;
            }
        }

        /// <summary>
        /// Refreshes rates from the service for every distinct code used by products, using the
        /// company state. A refused code shows its message, stamps the last-update date and stops
        /// the remaining codes. No answer from the service, or an exception for a code, shows its
        /// message and stops without stamping the date, so the next run tries again.
        /// </summary>
        public void importaIBPT()
        {
            if (estadoempresa == "")
            {
                MessageBox.Show("Estado da empresa está em branco, verifique no cadastro!");
                return;
            }

            var listaNCMs = new List<listNCM>();
            listaNCMs.Clear();

            try
            {
                // If this read fails, its message is shown and the list stays empty. The flow then
                // falls into the no-codes branch, which still stamps the update date.
                conn.desconectar();
                var selectcmd = "select distinct(NCM) from Produto where NCM != ''";
                SqlCommand cmdSelect = new SqlCommand(selectcmd, conn.conectar());
                conn.conectar();
                SqlCommand cmd = new SqlCommand(selectcmd, conn.conectar());
                conn.conectar();
                SqlDataReader dtr = cmd.ExecuteReader();
                // Products with an empty code are left out by the query, and DISTINCT means each
                // code is requested from the service only once.
                if (dtr.HasRows == true)
                {
                    while (dtr.Read())
                    {
                        var NCM = new listNCM();
                        NCM.ncm = dtr["NCM"].ToString();
                        listaNCMs.Add(NCM);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            var ibpt = new IBPT();

            progressBar1.Minimum = 0;
            // The bar counts codes. With three codes it moves to 1, 2 and 3 after each successful
            // update.
            progressBar1.Maximum = listaNCMs.Count;

            if (listaNCMs.Count > 0)
            {
                // This loop's i is local and hides the field counter used by the file import.
                for (int i = 0; i < listaNCMs.Count; i++)
                {
                    lblNCM.Text = listaNCMs[i].ncm;
                    try
                    {
                        // The third argument is passed as an empty string. The call depends only
                        // on the code and the company state.
                        var returnIBPT = ibpt.consultaNCM(listaNCMs[i].ncm, estadoempresa, "");

                        if (returnIBPT.Success == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update NCM set AliqNacIBPTax = @aliqNac, AliqImpIBPTax = @aliqImp, " +
                                "AliqEstIBPTax = @aliqEst, DataUltimaAtualizacaoAliquota = getdate() where NCM = @ncm";
                            comando.Parameters.Clear();
                            // A rate missing from the answer is stored as an empty string rather
                            // than NULL.
                            comando.Parameters.AddWithValue("@aliqNac", returnIBPT.Result.Nacional ?? "");
                            comando.Parameters.AddWithValue("@aliqImp", returnIBPT.Result.Importado ?? "");
                            comando.Parameters.AddWithValue("@aliqEst", returnIBPT.Result.Estadual ?? "");
                            comando.Parameters.AddWithValue("@ncm", listaNCMs[i].ncm);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        else
                        {
                            MessageBox.Show(returnIBPT.Message);
                            // A status code of 0 is the case where the service gave no answer, so
                            // the method leaves without stamping the date.
                            if (returnIBPT.StatusCode == 0)
                                return;

                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            return;
                        }
                    }
                    catch(Exception ex)
                    {
                        string erroIBPT = ex.Message;

                        if (ex.InnerException != null)
                            erroIBPT = ex.InnerException.Message;

                        MessageBox.Show(erroIBPT);
                        return;
                    }
                    // Reached only after a code is updated successfully, because both failure
                    // branches return first.
                    progressBar1.Value = i + 1;
                }

                // Stamps the last-update date only after every code has been processed.
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                comando.ExecuteNonQuery();
                conn.desconectar();

                MessageBox.Show("Importação realizada com sucesso!");
                
            }
            else
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                comando.ExecuteNonQuery();
                conn.desconectar();

                MessageBox.Show("Não existem NCMs para atualização!");
            }
        }

        /// <summary>
        /// Keeps the enabled controls in line with the checkbox whenever the mode changes.
        /// </summary>
        private void chkAPI_CheckedChanged(object sender, EventArgs e)
        {
            importarAPI();
        }
    }
}
