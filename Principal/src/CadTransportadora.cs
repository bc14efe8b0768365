/*
 * Windows Forms screen for one carrier record in the Transportadora table. Entering a code and
 * leaving that box loads the row. Saving inserts when the code box is empty and updates that code
 * otherwise. Deleting is refused while NotaFiscalC rows use the code. For a legal entity, a CNPJ
 * can be looked up in the state tax registry through Unimake's ConsultaCadastro, signed with the
 * certificate stored for the current company. The form's handlers share the fields conn and
 * comando and the static parametros values, and each database step calls conn.desconectar then
 * conn.conectar before running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using Unimake.Business.Security;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Business.DFe.Xml;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Principal.Variaveis;
using Principal.Classes;
using ACBrLib.CEP;

namespace Principal
{
    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form's KeyDown and KeyPress handlers see
    /// keys before the focused control does; that is how Enter moves between fields and Escape
    /// clears or closes from anywhere on the screen.
    /// </summary>
    public class CadTransportadora : Form
    {
        /// <summary>
        /// Connection helper shared by every query here; each operation calls desconectar and then
        /// conectar before building or running its command, and desconectar again when done.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Single command reused by save and delete. Its Connection is assigned only in
        /// CadTransportadora_Load, so those handlers depend on Load having run. Each use replaces
        /// CommandText and clears Parameters before adding its own, so values from an earlier
        /// statement are not carried over.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// INI file located by the process's current directory, not by the executable's folder;
        /// salvaACBR writes the TipoResposta key of its Principal section.
        /// </summary>
        IniFile iniACBR = new IniFile(Environment.CurrentDirectory.ToString() + @"\ACBrLib.ini");
        private IContainer components = null;
        private SqlDataReader dr;
        private ToolStripMenuItem buscarToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private TextBox txbCodigo;
        private Label label9;
        private CheckBox chkInativo;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private TextBox txbEmail;
        private Label label15;
        private MaskedTextBox txbCelular;
        private MaskedTextBox txbTelefone;
        private TextBox txbNome;
        private Label label19;
        private TextBox txbCidade;
        private Label label16;
        private Label label8;
        private Label label7;
        private TextBox txbBairro;
        private Label label6;
        private TextBox txbEndereco;
        private Label label5;
        private TextBox txbApelido;
        private Label label2;
        private TabControl Principal;
        private TabPage tabPage1;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private MenuStrip menuCliente;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolGravar;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolExcluir;
        private ToolStripButton toolLimpar;
        private Panel panel3;
        private Label label13;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolUsuariodata;
        private Panel panel1;
        private ComboBox cmbUF;
        private Label label21;
        private Panel panel2;
        private Label lblRGIE;
        private Label lblCPFCNPJ;
        private txtInteiro txbRg;
        private MaskedTextBox txbCpf;
        private RadioButton radioJuridica;
        private RadioButton radioFisica;
        private Button btnConsultar;
        /// <summary>
        /// Created in salvaACBR during Load and disposed in CadTransportadora_FormClosing, so its
        /// lifetime matches the open form.
        /// </summary>
        private ACBrCEP ACBrCEP;

        public CadTransportadora()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the ACBr setup before giving the shared command its connection; the CNPJ lookup
        /// button stays hidden until the Jurídica option is clicked.
        /// </summary>
        private void CadTransportadora_Load(object sender, EventArgs e)
        {
            salvaACBR();
            comando.Connection = conn.conectar();
            btnConsultar.Visible = false;
        }

        /// <summary>
        /// Sets TipoResposta to 0 in the INI while the ACBrCEP object is created and its
        /// configuration (ViaCep as the web service) is written by ConfigGravar, then sets the key
        /// to 2 once that is done. The two writes bracket the library calls, so moving either one
        /// changes what value the library sees while it starts and what value stays in the file
        /// afterwards.
        /// </summary>
        private void salvaACBR()
        {
            iniACBR.IniWriteValue("Principal", "TipoResposta", "0");
            ACBrCEP = new ACBrCEP();
            ACBrCEP.Config.WebService = ACBrLib.Core.CEP.WebService.ViaCep;
            ACBrCEP.ConfigGravar();
            iniACBR.IniWriteValue("Principal", "TipoResposta", "2");

        }

        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by the F3 menu item and the Gravar toolbar button. An empty name stops the save.
        /// The duplicate check receives both the name and the current code; when it returns true
        /// nothing is written. After that, the code box decides the statement: empty means INSERT,
        /// anything else means UPDATE of that code.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbNome.Text == "")
            {
                MessageBox.Show("Nome Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                VericaRegistro vericaRegistro = new VericaRegistro();
                // Passing txbCodigo.Text along with the name lets the check tell a new record
                // (empty code) from the record currently loaded.
                if (vericaRegistro.buscaRegistro("Nome", "Transportadora", txbNome.Text, txbCodigo.Text))
                {
                    MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    if (txbCodigo.Text == "")
                    {
                        string inativo = "";
                        // The check box and radio buttons are stored as single letters: Inativo is
                        // "S" or "N", FisicaJuridica is "F" or "J". buscaTransportadora reads the
                        // same letters back.
                        if (chkInativo.Checked)
                            inativo = "S";
                        else
                            inativo = "N";

                        string fisicajuridica = "";
                        if (radioFisica.Checked)
                            fisicajuridica = "F";
                        else
                            fisicajuridica = "J";

                        conn.desconectar();
                        conn.conectar();

                        // Codigo is not in the column list, so this insert does not pick the key,
                        // and the form reads no code back; after the insert limpaTela empties the
                        // screen. The server's getdate() stamps the time, so the stored time comes
                        // from the database, not this machine.
                        comando.CommandText = "INSERT INTO Transportadora(Cpf, Rg, Nome, Apelido, Endereco, Cidade, Bairro, Telefone, Celular, Email, Inativo, DataHoraUltimaGravacao, UsuarioUltimaGravacao, FisicaJuridica, UF) VALUES ("
                                                                           + "@Cpf, @Rg, @Nome, @Apelido, @Endereco, @Cidade, @Bairro, @Telefone, @Celular, @Email, @Inativo, "
                                                                           + "getdate(), @Usuario, @FisicaJuridica, @UF)";
                        comando.Parameters.Clear();
                        // The CPF/CNPJ is stored as the masked box shows it, separators included,
                        // e.g. "123.456.789-09"; buscaTransportadora puts it back into the same
                        // box under the matching mask.
                        comando.Parameters.AddWithValue("@Cpf", txbCpf.Text);
                        comando.Parameters.AddWithValue("@Rg", txbRg.Text);
                        comando.Parameters.AddWithValue("@Nome", txbNome.Text);
                        comando.Parameters.AddWithValue("@Apelido", txbApelido.Text);
                        comando.Parameters.AddWithValue("@Endereco", txbEndereco.Text);
                        comando.Parameters.AddWithValue("@Cidade", txbCidade.Text);
                        comando.Parameters.AddWithValue("@Bairro", txbBairro.Text);
                        comando.Parameters.AddWithValue("@Telefone", txbTelefone.Text);
                        comando.Parameters.AddWithValue("@Celular", txbCelular.Text);
                        comando.Parameters.AddWithValue("@Email", txbEmail.Text);
                        comando.Parameters.AddWithValue("@Inativo", inativo);
                        // Convert.ToString on an object returns an empty string for null, so a
                        // missing user name is stored as "" rather than failing here.
                        comando.Parameters.AddWithValue("@Usuario", Convert.ToString((object)parametros.usuario));
                        comando.Parameters.AddWithValue("@FisicaJuridica", fisicajuridica);
                        // cmbUF is a drop-down list, so its Text is either one of its 27 listed
                        // abbreviations or empty when nothing is chosen.
                        comando.Parameters.AddWithValue("@UF", cmbUF.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        limpaTela();
                        MessageBox.Show("Cadastro Realizado com Sucesso!", "Transportadora", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    else
                    {
                        string inativo = "";
                        if (chkInativo.Checked)
                            inativo = "S";
                        else
                            inativo = "N";

                        string fisicajuridica = "";
                        if (radioFisica.Checked)
                            fisicajuridica = "F";
                        else
                            fisicajuridica = "J";

                        conn.desconectar();
                        conn.conectar();

                        // Rewrites every editable column of the row whose code is in txbCodigo,
                        // and restamps the last-save time and user; the code box is disabled while
                        // a loaded record is shown, so this targets the record that was loaded.
                        comando.CommandText = "update Transportadora set Cpf = @Cpf"
                                    + ", Rg = @Rg"
                                    + ", Nome = @Nome"
                                    + ", Apelido = @Apelido"
                                    + ", Endereco = @Endereco"
                                    + ", Bairro = @Bairro"
                                    + ", Cidade = @Cidade"
                                    + ", Telefone = @Telefone"
                                    + ", Celular = @Celular"
                                    + ", Email = @Email"
                                    + ", Inativo = @Inativo"
                                    + ", DataHoraUltimaGravacao = getdate()"
                                    + ", UsuarioUltimaGravacao = @Usuario"
                                    + ", FisicaJuridica = @FisicaJuridica"
                                    + ", UF = @UF"
                                    + " where codigo = @Codigo";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Cpf", txbCpf.Text);
                        comando.Parameters.AddWithValue("@Rg", txbRg.Text);
                        comando.Parameters.AddWithValue("@Nome", txbNome.Text);
                        comando.Parameters.AddWithValue("@Apelido", txbApelido.Text);
                        comando.Parameters.AddWithValue("@Endereco", txbEndereco.Text);
                        comando.Parameters.AddWithValue("@Bairro", txbBairro.Text);
                        comando.Parameters.AddWithValue("@Cidade", txbCidade.Text);
                        comando.Parameters.AddWithValue("@Telefone", txbTelefone.Text);
                        comando.Parameters.AddWithValue("@Celular", txbCelular.Text);
                        comando.Parameters.AddWithValue("@Email", txbEmail.Text);
                        comando.Parameters.AddWithValue("@Inativo", inativo);
                        comando.Parameters.AddWithValue("@Usuario", Convert.ToString((object)parametros.usuario));
                        comando.Parameters.AddWithValue("@FisicaJuridica", fisicajuridica);
                        comando.Parameters.AddWithValue("@UF", cmbUF.Text);
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        limpaTela();
                        MessageBox.Show("Alteração Realizada com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
            }
        }

        private void CadTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
            // With no record loaded, Escape closes the form; with one loaded it
            // only clears it, so a second Escape closes.
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                    Close();
                else
                    limpaTela();
            }
            // Enter is turned into Tab, and Shift+Enter into Shift+Tab, because "+" is the Shift
            // prefix in SendKeys; the Return character itself is swallowed in
            // CadTransportadora_KeyPress.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Shared by the F6 menu item and the Excluir toolbar button. Only a Yes answer proceeds;
        /// DialogResult.Yes converts to "Yes", which uppercases to "YES". A code found in
        /// NotaFiscalC.CodTransportadora blocks the delete; otherwise a log entry is written and
        /// then the row is removed.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult perguntar;
            perguntar = MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (perguntar.ToString().ToUpper() == "YES")
            {
                VericaRegistro vericaRegistro = new VericaRegistro();
                if (vericaRegistro.buscaRegistro("CodTransportadora", "NotaFiscalC", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Transportadora não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    InsereLog insereLog = new InsereLog();
                    // The log entry is written before the DELETE runs, so it exists even if the
                    // statement that follows fails.
                    insereLog.insereLog(txbNome.Text, "TRANSPORTADORA", "DELETE", txbNome.Text);

                    conn.desconectar();
                    conn.conectar();

                    comando.CommandText = "delete from Transportadora where Codigo = @Codigo";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    limpaTela();
                    MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buscarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resetting the shared code to 0 first means a search dialog closed without a choice
            // leaves 0, and the screen stays as it was.
            parametros.codigo = 0;
            BuscaTransportadora buscatransportadora = new BuscaTransportadora();
            buscatransportadora.ShowDialog();
            if (parametros.codigo != 0)
            {
                limpaTela();
                // Only the code is filled in here; the record itself is loaded when focus leaves
                // txbCodigo, which fires txbCodigo_Leave and calls buscaTransportadora. limpaTela
                // has just put the focus in that box.
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void CadTransportadora_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the Return character handled stops it from reaching the focused control,
            // after KeyDown has already queued a Tab for it.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Switches the labels and mask to CPF/RG without changing btnConsultar's visibility.
        /// </summary>
        private void radioFisica_Click(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CPF";
            lblRGIE.Text = "RG";
            // In a MaskedTextBox "9" accepts a digit or a space, while the designer's
            // "000.000.000-00" requires digits; once this mask or the clearing routine runs, blank
            // positions are allowed.
            txbCpf.Mask = "999.999.999-99";
        }

        private void radioJuridica_Click(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CNPJ";
            lblRGIE.Text = "IE";
            txbCpf.Mask = "99.999.999/9999-99";
        }

        /// <summary>
        /// Returns the screen to a new-record state; the save handler treats the empty code box it
        /// leaves as an insert.
        /// </summary>
        private void limpaTela()
        {
            // buscaTransportadora disables the code box once a record is shown, so it is enabled
            // again here to allow another code to be typed.
            txbCodigo.Enabled = true;
            txbCpf.Text = "";
            txbCodigo.Text = "";
            // Focus goes to the code box, so the next time focus leaves it txbCodigo_Leave runs;
            // with the code empty that lookup does nothing.
            txbCodigo.Focus();
            txbRg.Text = "";
            txbNome.Text = "";
            txbApelido.Text = "";
            txbEndereco.Text = "";
            txbBairro.Text = "";
            txbCidade.Text = "";
            txbTelefone.Text = "";
            txbCelular.Text = "";
            txbEmail.Text = "";
            chkInativo.Checked = false;
            // Setting Checked from code does not raise the radio buttons' Click handlers, so the
            // CPF and RG labels, the CPF mask and the query button are reset by hand here.
            radioFisica.Checked = true;
            lblCPFCNPJ.Text = "CPF";
            lblRGIE.Text = "RG";
            txbCpf.Mask = "999.999.999-99";
            btnConsultar.Visible = false;
            toolUsuariodata.Text = "";
            cmbUF.Text = "";
        }

        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        /// <summary>
        /// Strips commas, dots, hyphens and slashes and trims, so "123.456.789-09" becomes
        /// "12345678909"; text made only of those separators and spaces ends up empty and skips
        /// validation.
        /// </summary>
        private void verificacpf()
        {
            string verifica = txbCpf.Text;
            verifica = verifica.Trim();
            verifica = verifica.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
            verifica = verifica.Trim();
            if (verifica != "")
            {
                validaCPFCNPJ();
            }
        }

        /// <summary>
        /// Loads the row for the typed code into the fields. It does nothing for an empty code and
        /// clears the screen with a message when no row matches. The date is built with CONVERT
        /// style 103 (dd/mm/yyyy) plus style 14 cut to 8 characters, leaving hh:mi:ss, joined by
        /// one space.
        /// </summary>
        private void buscaTransportadora()
        {
            if (txbCodigo.Text != "")
            {
                conn.desconectar();
                string sql = "SELECT Cpf, Rg, Nome, Apelido, Endereco, Cidade, Bairro, Telefone, Celular, Email, Inativo, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, FisicaJuridica, UF FROM Transportadora WHERE codigo = @Codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                conn.conectar();

                SqlCommand cmdfinal = new SqlCommand(sql, conn.conectar());
                cmdfinal.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();

                SqlDataReader dr = cmdfinal.ExecuteReader();
                if (!dr.HasRows)
                {
                    limpaTela();
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    conn.desconectar();
                }
                else
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // The mask is switched before Text is assigned below, so the stored
                            // number is fitted to the CPF or CNPJ pattern; assigning the text
                            // first would apply it under whatever mask was active before.
                            if (dr["FisicaJuridica"].ToString() == "F")
                            {
                                radioFisica.Checked = true;
                                txbCpf.Mask = "999.999.999-99";
                                lblCPFCNPJ.Text = "CPF";
                                lblRGIE.Text = "RG";
                            }
                            else
                            {
                                radioJuridica.Checked = true;
                                txbCpf.Mask = "99.999.999/9999-99";
                                lblCPFCNPJ.Text = "CNPJ";
                                lblRGIE.Text = "IE";
                            }
                            txbCpf.Text = dr["Cpf"].ToString();
                            txbRg.Text = dr["Rg"].ToString();
                            txbNome.Text = dr["Nome"].ToString();
                            txbApelido.Text = dr["Apelido"].ToString();
                            txbEndereco.Text = dr["Endereco"].ToString();
                            txbCidade.Text = dr["Cidade"].ToString();
                            txbBairro.Text = dr["Bairro"].ToString();
                            txbTelefone.Text = dr["Telefone"].ToString();
                            txbCelular.Text = dr["Celular"].ToString();
                            txbEmail.Text = dr["Email"].ToString();
                            if (dr["Inativo"].ToString() == "S")
                                chkInativo.Checked = true;
                            else
                                chkInativo.Checked = false;
                            // The status bar shows the last saving user followed by the formatted
                            // date and time from the query.
                            toolUsuariodata.Text = dr["UsuarioUltimaGravacao"].ToString() + " " + dr["DataHoraUltimaGravacao"].ToString();
                            cmbUF.Text = dr["UF"].ToString();
                            // Disabling the code box keeps the loaded code fixed, so a save in
                            // this state updates this row; limpaTela enables it again.
                            txbCodigo.Enabled = false;
                        }
                    }
                    conn.desconectar();
                }
            }
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpaTela();
        }

        /// <summary>
        /// Same separator-stripping check as verificacpf, run when Enter is pressed.
        /// </summary>
        private void txbCpf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string verifica = txbCpf.Text;
                verifica = verifica.Trim();
                verifica = verifica.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
                verifica = verifica.Trim();
                if (verifica != "")
                {
                    validaCPFCNPJ();
                }
            }
        }

        /// <summary>
        /// Chooses the CPF or CNPJ validator from the selected radio button and passes the masked
        /// text as shown. On an invalid number it shows a message and returns focus to txbCpf; it
        /// returns nothing, and the save handler does not call it.
        /// </summary>
        private void validaCPFCNPJ()
        {
            if (radioFisica.Checked)
            {
                ValidaCPF validaCPF = new ValidaCPF();
                if (!validaCPF.IsCpf(txbCpf.Text))
                {
                    MessageBox.Show("CPF Inválido, verifique!!!", "CPF Inválido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCpf.Focus();
                }
                else
                {
                }
            }
            else
                if (radioJuridica.Checked)
                {

                    ValidaCNPJ validaCNPJ = new ValidaCNPJ();
                    if (!validaCNPJ.IsCnpj(txbCpf.Text))
                    {
                        // The CNPJ branch reuses the "CPF Inválido" caption; only the message text
                        // differs from the CPF branch.
                        MessageBox.Show("CNPJ Inválido, verifique!!!", "CPF Inválido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCpf.Focus();
                    }
                    else
                    {
                    }
                }
        }

        /// <summary>
        /// Runs the same CPF/CNPJ check when focus leaves the box.
        /// </summary>
        private void txbCpf_Leave(object sender, EventArgs e)
        {
            string verifica = txbCpf.Text;
            verifica = verifica.Trim();
            verifica = verifica.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
            verifica = verifica.Trim();
            if (verifica != "")
            {
                validaCPFCNPJ();
            }
        }

        /// <summary>
        /// Leaving the code box is what loads a record, whether the code was typed or filled in by
        /// the search dialog.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            buscaTransportadora();
        }

        /// <summary>
        /// Handler wired to txbCpf in InitializeComponent: Enter runs verificacpf, and the form's
        /// KeyDown also queues a Tab for the same key.
        /// </summary>
        private void txbCpf_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                verificacpf();
            }
        }

        /// <summary>
        /// Handler wired to txbCpf's Leave event: validates whenever focus leaves the box with
        /// something other than separators in it.
        /// </summary>
        private void txbCpf_Leave_1(object sender, EventArgs e)
        {
            string verifica = txbCpf.Text;
            verifica = verifica.Trim();
            verifica = verifica.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
            verifica = verifica.Trim();
            if (verifica != "")
            {
                validaCPFCNPJ();
            }
        }

        /// <summary>
        /// Looks up a CNPJ in the state registry. It requires Jurídica and a chosen UF, warns on an
        /// invalid CNPJ without stopping, and reads the company's certificate path from Empresa. A
        /// registry answer with status 111 fills name, nickname, street, district, IE and, when the
        /// local Cidade table matches, the city.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            if (!radioJuridica.Checked)
            {
                MessageBox.Show("A consulta deve ser realizada somente com CNPJ");
                return;
            }
            if (cmbUF.Text == "")
            {
                MessageBox.Show("Deve ser escolhido o estado do CNPJ");
                cmbUF.Focus();
                return;
            }
            verificacpf();
            string pathcertificado = "";

            conn.desconectar();
            // ISNULL turns a missing certificate path into 0, and the "0" text check below then
            // stops the lookup with a message.
            string sql = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = @Codigo";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            // The company code comes from the shared parametros, so the certificate belongs to the
            // company that is currently selected.
            cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                if (dr["CertificadoDigital"].ToString() == "0")
                {
                    MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                    return;
                }
                else
                    pathcertificado = dr["CertificadoDigital"].ToString();
            }
            conn.desconectar();
            string caminhoCertificado = pathcertificado;

            CertificadoDigital certificadoDigital = new CertificadoDigital();
            // The certificate is loaded before the CNPJ is checked for emptiness, so a bad
            // certificate path fails here, outside the try block further down.
            var certificado = certificadoDigital.BuscarCertificadoDigital(caminhoCertificado);
            string texto = txbCpf.Text;
            texto = texto.Trim();
            // Removes the mask's separators so only digits are sent, e.g. "11.222.333/0001-81"
            // becomes "11222333000181".
            texto = texto.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
            texto = texto.Trim();
            if (texto == "")
            {
                MessageBox.Show("Digite um CNPJ para consultar!");
                txbCpf.Focus();
            }
            else
            {
                // Registry query for NF-e, layout version "2.00", with the stripped CNPJ and the
                // state chosen in cmbUF converted by buscaUF.
                var consCad = new ConsCad
                {
                    Versao = "2.00",
                    InfCons = new InfCons()
                    {
                        CNPJ = texto,
                        UF = buscaUF()
                    }
                };

                var configuracao = new Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    CertificadoDigital = certificado
                };

                // Errors from the web service call and from the city queries below are caught here
                // and only their message is shown; the fields already filled stay filled.
                try
                {
                    var consultaCadastro = new ConsultaCadastro(consCad, configuracao);
                    consultaCadastro.Executar();

                    // Only status 111 fills the fields, and only from the first InfCad entry; any
                    // other status shows the not-found message and leaves the form unchanged.
                    if (consultaCadastro.Result.InfCons.CStat == 111)
                    {
                        txbNome.Text = consultaCadastro.Result.InfCons.InfCad[0].XNome;
                        // The registry name is copied into both the name and the nickname boxes;
                        // the IE goes into txbRg, which is labelled IE in Jurídica mode.
                        txbApelido.Text = consultaCadastro.Result.InfCons.InfCad[0].XNome;
                        txbEndereco.Text = consultaCadastro.Result.InfCons.InfCad[0].Ender.XLgr;
                        txbBairro.Text = consultaCadastro.Result.InfCons.InfCad[0].Ender.XBairro;
                        txbRg.Text = consultaCadastro.Result.InfCons.InfCad[0].IE;

                        conn.desconectar();
                        bool achou = false;
                        // City is looked up locally by the registry's CEP first; when no row
                        // matches it falls back to an exact match on the registry's city name.
                        string sql1 = "select Codigo, Nome from Cidade where CEP = @CEP";
                        SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
                        cmd1.Parameters.AddWithValue("@CEP", Convert.ToString((object)consultaCadastro.Result.InfCons.InfCad[0].Ender.CEP));
                        conn.conectar();
                        SqlDataReader dr1 = cmd1.ExecuteReader();
                        if (dr1.Read())
                        {
                            txbCidade.Text = dr1["Nome"].ToString();
                            achou = true;
                        }
                        conn.desconectar();
                        // When neither query finds a row, txbCidade keeps whatever it already
                        // held.
                        if (!achou)
                        {
                            conn.desconectar();
                            string sql2 = "select Codigo, Nome from Cidade where Nome = @Nome";
                            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
                            cmd2.Parameters.AddWithValue("@Nome", Convert.ToString((object)consultaCadastro.Result.InfCons.InfCad[0].Ender.XMun));
                            conn.conectar();
                            SqlDataReader dr2 = cmd2.ExecuteReader();
                            if (dr2.Read())
                            {
                                txbCidade.Text = dr2["Nome"].ToString();
                                achou = true;
                            }
                            conn.desconectar();
                        }
                    }
                    else
                        MessageBox.Show("Não foram encontrado informações desse cliente!");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Maps the two-letter text in cmbUF to UFBrasil; empty or unmatched text returns
        /// default(UFBrasil). Each of the 27 items in the combo matches exactly one of the
        /// independent checks below, so at most one assignment runs.
        /// </summary>
        private UFBrasil buscaUF()
        {
            UFBrasil uf = default(UFBrasil);

            if (cmbUF.Text != "")
            {
                if (cmbUF.Text == "RO")
                    uf = UFBrasil.RO;

                if (cmbUF.Text == "AC")
                    uf = UFBrasil.AC;

                if (cmbUF.Text == "AM")
                    uf = UFBrasil.AM;

                if (cmbUF.Text == "RR")
                    uf = UFBrasil.RR;

                if (cmbUF.Text == "PA")
                    uf = UFBrasil.PA;

                if (cmbUF.Text == "AP")
                    uf = UFBrasil.AP;

                if (cmbUF.Text == "TO")
                    uf = UFBrasil.TO;

                if (cmbUF.Text == "MA")
                    uf = UFBrasil.MA;

                if (cmbUF.Text == "PI")
                    uf = UFBrasil.PI;

                if (cmbUF.Text == "CE")
                    uf = UFBrasil.CE;

                if (cmbUF.Text == "RN")
                    uf = UFBrasil.RN;

                if (cmbUF.Text == "PB")
                    uf = UFBrasil.PB;

                if (cmbUF.Text == "PE")
                    uf = UFBrasil.PE;

                if (cmbUF.Text == "AL")
                    uf = UFBrasil.AL;

                if (cmbUF.Text == "SE")
                    uf = UFBrasil.SE;

                if (cmbUF.Text == "BA")
                    uf = UFBrasil.BA;

                if (cmbUF.Text == "MG")
                    uf = UFBrasil.MG;

                if (cmbUF.Text == "ES")
                    uf = UFBrasil.ES;

                if (cmbUF.Text == "RJ")
                    uf = UFBrasil.RJ;

                if (cmbUF.Text == "SP")
                    uf = UFBrasil.SP;

                if (cmbUF.Text == "PR")
                    uf = UFBrasil.PR;

                if (cmbUF.Text == "SC")
                    uf = UFBrasil.SC;

                if (cmbUF.Text == "RS")
                    uf = UFBrasil.RS;

                if (cmbUF.Text == "MS")
                    uf = UFBrasil.MS;

                if (cmbUF.Text == "MT")
                    uf = UFBrasil.MT;

                if (cmbUF.Text == "GO")
                    uf = UFBrasil.GO;

                if (cmbUF.Text == "DF")
                    uf = UFBrasil.DF;
            }

            return uf;
        }

        /// <summary>
        /// Releases the ACBrCEP object created in salvaACBR when the form closes.
        /// </summary>
        private void CadTransportadora_FormClosing(object sender, FormClosingEventArgs e)
        {
            ACBrCEP.Dispose();
        }

        private void radioFisica_Click_1(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CPF";
            lblRGIE.Text = "RG";
            txbCpf.Mask = "999.999.999-99";
            btnConsultar.Visible = false;
        }

        private void radioJuridica_Click_1(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CNPJ";
            lblRGIE.Text = "IE";
            txbCpf.Mask = "99.999.999/9999-99";
            btnConsultar.Visible = true;
        }

        /// <summary>
        /// Disposes the designer's component container when the form is disposed, then hands off to
        /// the base Form.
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
        /// Builds the layout and wires the events. F1 closes, F2 searches, F3 saves and F6 deletes
        /// through the items of the hidden menu. The toolbar buttons reuse the same handlers.
        /// txbCodigo's Leave triggers loading, and txbCpf and the radio buttons use their "_1"
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadTransportadora));
            this.buscarToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.txbCodigo = new TextBox();
            this.label9 = new Label();
            this.chkInativo = new CheckBox();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.txbEmail = new TextBox();
            this.label15 = new Label();
            this.txbCelular = new MaskedTextBox();
            this.txbTelefone = new MaskedTextBox();
            this.txbNome = new TextBox();
            this.label19 = new Label();
            this.txbCidade = new TextBox();
            this.label16 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.txbBairro = new TextBox();
            this.label6 = new Label();
            this.txbEndereco = new TextBox();
            this.label5 = new Label();
            this.txbApelido = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.label2 = new Label();
            this.Principal = new TabControl();
            this.tabPage1 = new TabPage();
            this.btnConsultar = new Button();
            this.panel2 = new Panel();
            this.lblRGIE = new Label();
            this.lblCPFCNPJ = new Label();
            this.txbRg = new txtInteiro();
            this.txbCpf = new MaskedTextBox();
            this.radioJuridica = new RadioButton();
            this.radioFisica = new RadioButton();
            this.cmbUF = new ComboBox();
            this.label21 = new Label();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.menuCliente = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.panel3 = new Panel();
            this.label13 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolUsuariodata = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.toolStrip1.SuspendLayout();
            this.Principal.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuCliente.SuspendLayout();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buscarToolStripMenuItem
            // 
            this.buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
            this.buscarToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.buscarToolStripMenuItem.Size = new Size(128, 22);
            this.buscarToolStripMenuItem.Text = "Buscar";
            this.buscarToolStripMenuItem.Click += new EventHandler(this.buscarToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(128, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            this.sairToolStripMenuItem.Click += new EventHandler(this.sairToolStripMenuItem_Click);
            // 
            // txbCodigo
            // 
            this.txbCodigo.Location = new Point(53, 7);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(100, 20);
            this.txbCodigo.TabIndex = 1;
            this.txbCodigo.KeyDown += new KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(7, 10);
            this.label9.Name = "label9";
            this.label9.Size = new Size(40, 13);
            this.label9.TabIndex = 71;
            this.label9.Text = "Código";
            // 
            // chkInativo
            // 
            this.chkInativo.AutoSize = true;
            this.chkInativo.Location = new Point(374, 15);
            this.chkInativo.Name = "chkInativo";
            this.chkInativo.Size = new Size(133, 17);
            this.chkInativo.TabIndex = 50;
            this.chkInativo.Text = "Transportadora Inativa";
            this.chkInativo.UseVisualStyleBackColor = true;
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(128, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // txbEmail
            // 
            this.txbEmail.CharacterCasing = CharacterCasing.Lower;
            this.txbEmail.Location = new Point(93, 256);
            this.txbEmail.Name = "txbEmail";
            this.txbEmail.Size = new Size(359, 20);
            this.txbEmail.TabIndex = 18;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(14, 259);
            this.label15.Name = "label15";
            this.label15.Size = new Size(32, 13);
            this.label15.TabIndex = 80;
            this.label15.Text = "Email";
            // 
            // txbCelular
            // 
            this.txbCelular.Location = new Point(286, 227);
            this.txbCelular.Name = "txbCelular";
            this.txbCelular.Size = new Size(166, 20);
            this.txbCelular.TabIndex = 17;
            // 
            // txbTelefone
            // 
            this.txbTelefone.Location = new Point(93, 227);
            this.txbTelefone.Name = "txbTelefone";
            this.txbTelefone.Size = new Size(132, 20);
            this.txbTelefone.TabIndex = 16;
            // 
            // txbNome
            // 
            this.txbNome.CharacterCasing = CharacterCasing.Upper;
            this.txbNome.Location = new Point(93, 13);
            this.txbNome.Name = "txbNome";
            this.txbNome.Size = new Size(359, 20);
            this.txbNome.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(14, 16);
            this.label19.Name = "label19";
            this.label19.Size = new Size(77, 13);
            this.label19.TabIndex = 75;
            this.label19.Text = "Nome / Razão";
            // 
            // txbCidade
            // 
            this.txbCidade.CharacterCasing = CharacterCasing.Upper;
            this.txbCidade.Location = new Point(93, 165);
            this.txbCidade.Name = "txbCidade";
            this.txbCidade.Size = new Size(359, 20);
            this.txbCidade.TabIndex = 13;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(14, 172);
            this.label16.Name = "label16";
            this.label16.Size = new Size(40, 13);
            this.label16.TabIndex = 70;
            this.label16.Text = "Cidade";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(241, 230);
            this.label8.Name = "label8";
            this.label8.Size = new Size(39, 13);
            this.label8.TabIndex = 61;
            this.label8.Text = "Celular";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(14, 230);
            this.label7.Name = "label7";
            this.label7.Size = new Size(49, 13);
            this.label7.TabIndex = 58;
            this.label7.Text = "Telefone";
            // 
            // txbBairro
            // 
            this.txbBairro.CharacterCasing = CharacterCasing.Upper;
            this.txbBairro.Location = new Point(93, 195);
            this.txbBairro.Name = "txbBairro";
            this.txbBairro.Size = new Size(275, 20);
            this.txbBairro.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(14, 198);
            this.label6.Name = "label6";
            this.label6.Size = new Size(34, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "Bairro";
            // 
            // txbEndereco
            // 
            this.txbEndereco.CharacterCasing = CharacterCasing.Upper;
            this.txbEndereco.Location = new Point(93, 139);
            this.txbEndereco.Name = "txbEndereco";
            this.txbEndereco.Size = new Size(359, 20);
            this.txbEndereco.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 142);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 53;
            this.label5.Text = "Endereço";
            // 
            // txbApelido
            // 
            this.txbApelido.CharacterCasing = CharacterCasing.Upper;
            this.txbApelido.Location = new Point(113, 46);
            this.txbApelido.Name = "txbApelido";
            this.txbApelido.Size = new Size(339, 20);
            this.txbApelido.TabIndex = 4;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolExcluir,
            this.toolLimpar});
            this.toolStrip1.Location = new Point(1, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(143, 25);
            this.toolStrip1.TabIndex = 199;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = ((Image)(resources.GetObject("toolGravar.Image")));
            this.toolGravar.ImageTransparentColor = Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = ((Image)(resources.GetObject("toolBuscar.BackgroundImage")));
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = ((Image)(resources.GetObject("toolBuscar.Image")));
            this.toolBuscar.ImageTransparentColor = Color.Magenta;
            this.toolBuscar.Margin = new Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new EventHandler(this.buscarToolStripMenuItem_Click);
            // 
            // toolExcluir
            // 
            this.toolExcluir.BackgroundImage = ((Image)(resources.GetObject("toolExcluir.BackgroundImage")));
            this.toolExcluir.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = ((Image)(resources.GetObject("toolExcluir.Image")));
            this.toolExcluir.ImageTransparentColor = Color.Magenta;
            this.toolExcluir.Margin = new Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            this.toolExcluir.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = ((Image)(resources.GetObject("toolLimpar.BackgroundImage")));
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = ((Image)(resources.GetObject("toolLimpar.Image")));
            this.toolLimpar.ImageTransparentColor = Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(93, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Apelido / Fantasia";
            // 
            // Principal
            // 
            this.Principal.Controls.Add(this.tabPage1);
            this.Principal.Location = new Point(18, 78);
            this.Principal.Name = "Principal";
            this.Principal.SelectedIndex = 0;
            this.Principal.Size = new Size(493, 331);
            this.Principal.TabIndex = 191;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.White;
            this.tabPage1.Controls.Add(this.btnConsultar);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.cmbUF);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txbEmail);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txbCelular);
            this.tabPage1.Controls.Add(this.txbTelefone);
            this.tabPage1.Controls.Add(this.txbNome);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.txbCidade);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txbBairro);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txbEndereco);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txbApelido);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(485, 305);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Principal";
            // 
            // btnConsultar
            // 
            this.btnConsultar.BackColor = Color.FromArgb(1, 150, 170);
            this.btnConsultar.FlatStyle = FlatStyle.Flat;
            this.btnConsultar.ForeColor = Color.White;
            this.btnConsultar.Location = new Point(374, 71);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new Size(78, 62);
            this.btnConsultar.TabIndex = 208;
            this.btnConsultar.Text = "Consultar CNPJ";
            this.btnConsultar.UseVisualStyleBackColor = false;
            this.btnConsultar.Click += new EventHandler(this.btnConsultar_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.lblRGIE);
            this.panel2.Controls.Add(this.lblCPFCNPJ);
            this.panel2.Controls.Add(this.txbRg);
            this.panel2.Controls.Add(this.txbCpf);
            this.panel2.Controls.Add(this.radioJuridica);
            this.panel2.Controls.Add(this.radioFisica);
            this.panel2.Location = new Point(93, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(275, 62);
            this.panel2.TabIndex = 5;
            // 
            // lblRGIE
            // 
            this.lblRGIE.AutoSize = true;
            this.lblRGIE.ForeColor = SystemColors.Control;
            this.lblRGIE.Location = new Point(103, 38);
            this.lblRGIE.Name = "lblRGIE";
            this.lblRGIE.Size = new Size(23, 13);
            this.lblRGIE.TabIndex = 75;
            this.lblRGIE.Text = "RG";
            // 
            // lblCPFCNPJ
            // 
            this.lblCPFCNPJ.AutoSize = true;
            this.lblCPFCNPJ.ForeColor = SystemColors.Control;
            this.lblCPFCNPJ.Location = new Point(99, 11);
            this.lblCPFCNPJ.Name = "lblCPFCNPJ";
            this.lblCPFCNPJ.Size = new Size(27, 13);
            this.lblCPFCNPJ.TabIndex = 74;
            this.lblCPFCNPJ.Text = "CPF";
            // 
            // txbRg
            // 
            this.txbRg.Location = new Point(132, 34);
            this.txbRg.Name = "txbRg";
            this.txbRg.Size = new Size(134, 20);
            this.txbRg.TabIndex = 9;
            this.txbRg.TextAlign = HorizontalAlignment.Right;
            // 
            // txbCpf
            // 
            this.txbCpf.Location = new Point(132, 8);
            this.txbCpf.Mask = "000.000.000-00";
            this.txbCpf.Name = "txbCpf";
            this.txbCpf.Size = new Size(134, 20);
            this.txbCpf.TabIndex = 8;
            this.txbCpf.KeyDown += new KeyEventHandler(this.txbCpf_KeyDown_1);
            this.txbCpf.Leave += new EventHandler(this.txbCpf_Leave_1);
            // 
            // radioJuridica
            // 
            this.radioJuridica.AutoSize = true;
            this.radioJuridica.ForeColor = SystemColors.Control;
            this.radioJuridica.Location = new Point(10, 35);
            this.radioJuridica.Name = "radioJuridica";
            this.radioJuridica.Size = new Size(61, 17);
            this.radioJuridica.TabIndex = 7;
            this.radioJuridica.Text = "Juridica";
            this.radioJuridica.UseVisualStyleBackColor = true;
            this.radioJuridica.Click += new EventHandler(this.radioJuridica_Click_1);
            // 
            // radioFisica
            // 
            this.radioFisica.AutoSize = true;
            this.radioFisica.Checked = true;
            this.radioFisica.ForeColor = SystemColors.Control;
            this.radioFisica.Location = new Point(10, 10);
            this.radioFisica.Name = "radioFisica";
            this.radioFisica.Size = new Size(54, 17);
            this.radioFisica.TabIndex = 6;
            this.radioFisica.TabStop = true;
            this.radioFisica.Text = "Física";
            this.radioFisica.UseVisualStyleBackColor = true;
            this.radioFisica.Click += new EventHandler(this.radioFisica_Click_1);
            // 
            // cmbUF
            // 
            this.cmbUF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUF.FormattingEnabled = true;
            this.cmbUF.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AP",
            "AM",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MT",
            "MS",
            "MG",
            "PA",
            "PB",
            "PR",
            "PE",
            "PI",
            "RJ",
            "RN",
            "RS",
            "RO",
            "RR",
            "SC",
            "SP",
            "SE",
            "TO"});
            this.cmbUF.Location = new Point(401, 194);
            this.cmbUF.Name = "cmbUF";
            this.cmbUF.RightToLeft = RightToLeft.No;
            this.cmbUF.Size = new Size(51, 21);
            this.cmbUF.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label21.Location = new Point(374, 197);
            this.label21.Name = "label21";
            this.label21.Size = new Size(21, 13);
            this.label21.TabIndex = 188;
            this.label21.Text = "UF";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new Size(128, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new EventHandler(this.salvarToolStripMenuItem_Click);
            // 
            // menuCliente
            // 
            this.menuCliente.BackColor = SystemColors.GradientActiveCaption;
            this.menuCliente.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuCliente.Location = new Point(0, 0);
            this.menuCliente.Name = "menuCliente";
            this.menuCliente.Size = new Size(583, 24);
            this.menuCliente.TabIndex = 193;
            this.menuCliente.Text = "menuCliente";
            this.menuCliente.Visible = false;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.buscarToolStripMenuItem,
            this.excluirToolStripMenuItem,
            this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(527, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(25, 460);
            this.panel3.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(5, 114);
            this.label13.Name = "label13";
            this.label13.Size = new Size(17, 224);
            this.label13.TabIndex = 1;
            this.label13.Text = "T\r\nR\r\nA\r\nN\r\nS\r\nP\r\nO\r\nR\r\nT\r\nA\r\nD\r\nO\r\nR\r\nA";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.White;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel7,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel8,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.toolUsuariodata});
            this.statusStrip1.Location = new Point(1, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(276, 22);
            this.statusStrip1.TabIndex = 624;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new Size(10, 17);
            this.toolStripStatusLabel6.Text = "I";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel7
            // 
            this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            this.toolStripStatusLabel7.Size = new Size(10, 17);
            this.toolStripStatusLabel7.Text = "I";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(50, 17);
            this.toolStripStatusLabel3.Text = "F6 Exluir";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new Size(10, 17);
            this.toolStripStatusLabel8.Text = "I";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.ForeColor = Color.Black;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(10, 17);
            this.toolStripStatusLabel5.Text = "I";
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txbCodigo);
            this.panel1.Location = new Point(18, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(493, 34);
            this.panel1.TabIndex = 0;
            // 
            // CadTransportadora
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(552, 460);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.chkInativo);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.Principal);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuCliente);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CadTransportadora";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Transportadora";
            this.FormClosing += new FormClosingEventHandler(this.CadTransportadora_FormClosing);
            this.Load += new EventHandler(this.CadTransportadora_Load);
            this.KeyDown += new KeyEventHandler(this.CadTransportadora_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.CadTransportadora_KeyPress);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Principal.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuCliente.ResumeLayout(false);
            this.menuCliente.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
