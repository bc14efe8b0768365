/*
 * Maintains supplier rows in the Fornecedor table from one screen. It loads a row by code,
 * validates the CPF or CNPJ, checks the required fields, and then inserts, updates or deletes the
 * row; a delete is refused when EntradaC or ContaPagar still holds the supplier's code. City, tipo
 * de contribuinte, plano de contas and centro de custo are typed as a code or as part of a
 * description and resolved when the field loses focus; when the match is not unique a search
 * dialog opens and returns its choice through the fields of parametros. A CEP is resolved first
 * from the Cidade table and then through the ACBr CEP component, which may add or refresh Cidade
 * rows, and a CNPJ can be queried with ConsultaCadastro using the company's digital certificate,
 * falling back to ConsultaCNPJ. Queries share the single Conexao instance and usually call
 * desconectar before conectar; comando gets its connection in Fornecedor_Load, and ACBrCEP exists
 * only from Load until FormClosing.
 */
using ACBrLib.Core.CEP;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using Unimake.Security.Platform;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Principal.Classes;

namespace Principal
{
    public partial class Fornecedor : Form
    {
        /// <summary>
        /// CEP lookup component. salvaACBR creates it during Fornecedor_Load and
        /// Fornecedor_FormClosing disposes it, so buscaCEP can only run once the form has loaded.
        /// </summary>
        private ACBrLib.CEP.ACBrCEP ACBrCEP;

        /// <summary>
        /// Single connection helper shared by every query on this form; its conectar result is
        /// passed as the connection of each SqlCommand.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command used for the Fornecedor insert, update and delete and for the Cidade
        /// writes in buscaCEP. Its Connection is assigned once in Fornecedor_Load, and each user
        /// clears or refills Parameters before executing.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Result of the most recent validaCPFCNPJ run, read by salvarToolStripMenuItem_Click. It
        /// starts true, and verificacpf leaves it unchanged when the document field holds no
        /// digits.
        /// </summary>
        bool cpfvalido = true;

        /// <summary>
        /// Looks up a single column of another table by code; buscaFornecedor uses it to show the
        /// plano de contas and centro de custo descriptions.
        /// </summary>
        Principal.Classes.BuscaCampoTabela campo = new Principal.Classes.BuscaCampoTabela();
        /// <summary>
        /// Settings file ACBrLib.ini in the current working directory; salvaACBR and buscaCEP write
        /// its TipoResposta key.
        /// </summary>
        private IniFile iniACBR = new IniFile(Environment.CurrentDirectory.ToString() + "\\" + "ACBrLib.ini");
        /// <summary>
        /// CNPJ query used by buscaDadosCNPJ when the ConsultaCadastro query does not produce data.
        /// Inside the constructor this field is hidden by the parameter of the same name.
        /// </summary>
        private Principal.Classes.ConsultaCNPJ cnpj = new Principal.Classes.ConsultaCNPJ();

        /// <summary>
        /// Holds the last result of cnpj.consultaCNPJEmpresa; buscaDadosCNPJ reads Success and
        /// Result from it.
        /// </summary>
        private Principal.Classes.GenericResult<Principal.Classes.EmpresaCnpj> retorno = new Principal.Classes.GenericResult<Principal.Classes.EmpresaCnpj>();
        /// <summary>
        /// Opens the form with a supplier already filled in from the arguments, without a Codigo,
        /// so a save from here goes down the INSERT path. tipofornecedor "J" selects pessoa
        /// jurídica and any other value selects física. The city code is then looked up from the
        /// Cidade table, first by CEP and then by the exact city name.
        /// </summary>
        public Fornecedor(string razao, string fantasia, string cnpj, string ie, string tipofornecedor, string endereco, string cidade, string cep, string bairro, string numeroendereco, string telefone, string estadoUF)
        {
            InitializeComponent();
            txbNome.Text = razao;
            txbApelido.Text = fantasia;
            txbRg.Text = ie;
            // The mask must be set before txbCpf.Text is assigned below, so that the digits are
            // laid out in the CNPJ or CPF pattern that matches the chosen type.
            if (tipofornecedor == "J")
            {
                radioJuridica.Checked = true;
                txbCpf.Mask = "99.999.999/9999-99";
                lblCPFCNPJ.Text = "CNPJ";
                lblRGIE.Text = "IE";
            }
            else
            {
                radioFisica.Checked = true;
                txbCpf.Mask = "999.999.999-99";
                lblCPFCNPJ.Text = "CPF";
                lblRGIE.Text = "RG";
            }
            // cnpj here is the constructor argument, not the field. Null arguments for document,
            // telephone and CEP become empty strings.
            txbCpf.Text = cnpj ?? "";
            txbEndereco.Text = endereco;
            txbBairro.Text = bairro;
            txbNumeroEndereco.Text = numeroendereco;
            txbTelefone.Text = telefone ?? "";
            txbCEP.Text = cep ?? "";
            cmbUF.Text = estadoUF;

            conn.desconectar();

            bool encontrouCidade = false;

            // First attempt: an exact match on the CEP passed in. The first row read supplies the
            // code and the name.
            string sql = "select Codigo, Nome from Cidade where CEP = @cep";
            SqlCommand command = new SqlCommand(sql, conn.conectar());
            command.Parameters.AddWithValue("@cep", cep ?? "");
            conn.conectar();
            SqlDataReader dr1 = command.ExecuteReader();
            if (dr1.Read())
            {
                txbCodCidade.Text = dr1["Codigo"].ToString();
                txbNomeCidade.Text = dr1["Nome"].ToString();
                encontrouCidade = true;
            }
            conn.desconectar();

            // Fallback when no Cidade row carries this CEP: an exact match on the city name passed
            // in. If that also finds nothing, txbCodCidade stays empty and txbNomeCidade keeps its
            // designer value.
            if (!encontrouCidade)
            {
                conn.desconectar();
                string sql1 = "select Codigo, Nome from Cidade where Nome = @nome";
                SqlCommand command1 = new SqlCommand(sql1, conn.conectar());
                command1.Parameters.AddWithValue("@nome", cidade ?? "");
                conn.conectar();
                SqlDataReader dr2 = command1.ExecuteReader();
                if (dr2.Read())
                {
                    txbCodCidade.Text = dr2["Codigo"].ToString();
                    txbNomeCidade.Text = dr2["Nome"].ToString();
                    encontrouCidade = true;
                }
                conn.desconectar();
            }
        }
        
        private void menuCliente_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Bound to the Sair menu item (F1). The status bar's ESC hint is handled separately in
        /// Fornecedor_KeyDown.
        /// </summary>
        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Prepares the screen after the constructor has run. ACBrCEP is created first because
        /// buscaCEP at the end needs it. The CEP lookup then fills the city and address from
        /// whatever CEP the constructor placed in txbCEP.
        /// </summary>
        private void Fornecedor_Load(object sender, EventArgs e)
        {
            salvaACBR();

            // comando keeps this connection for the life of the form. Later writes only call
            // desconectar and conectar on conn, without reassigning comando.Connection.
            comando.Connection = conn.conectar();

            cmbContribuinteICMS.Text = "CONTRIBUINTE";

            // The CNPJ query button starts hidden because radioFisica is checked by default;
            // radioJuridica_Click shows it.
            btnConsultar.Visible = false;

            // Default tipo de contribuinte comes from the parameters table. It is used only when
            // the value is positive and the field is still empty, so a value already set is kept.
            BuscaParametros prmt = new BuscaParametros();
            int CodTipoContribuinte = prmt.buscaParamentrosInteiro("CodTipoContribuinte");
            String NomeTipoContribuinte = prmt.buscaParamentrosString("NomeTipoContribuinte");

            if (CodTipoContribuinte > 0 && txbCodTipoContribuinte.Text == "")
            {
                txbCodTipoContribuinte.Text = CodTipoContribuinte.ToString();
                txbNomeTipoContribuinte.Text = NomeTipoContribuinte;
            }

            // With an empty CEP this still runs both lookups; any failure is caught inside
            // buscaCEP and only clears the city fields.
            buscaCEP();

        }

        /// <summary>
        /// Builds the ACBr CEP component set to the ViaCep web service and saves its configuration.
        /// TipoResposta in ACBrLib.ini is written as "0" before the component is created and its
        /// configuration saved, and as "2" afterwards, so the file is left at "2".
        /// </summary>
        private void salvaACBR()
        {
            iniACBR.IniWriteValue("Principal", "TipoResposta", "0");
            this.ACBrCEP = new ACBrLib.CEP.ACBrCEP("", "");
            this.ACBrCEP.Config.WebService = WebService.ViaCep;
            this.ACBrCEP.ConfigGravar("");

            iniACBR.IniWriteValue("Principal", "TipoResposta", "2");
        }

        /// <summary>
        /// Refills comando.Parameters with every Fornecedor column shared by the INSERT and UPDATE
        /// in salvarToolStripMenuItem_Click. Values go in as the raw control text, so masked fields
        /// are stored with whatever literals their TextMaskFormat keeps. txbCEP excludes prompt and
        /// literals and is stored as digits only.
        /// </summary>
        private void preencheParametrosFornecedor(String inativo, String tipo)
        {
            // comando is reused by buscaCEP and the delete, so leftover parameters must be
            // cleared; a repeated name would make SqlCommand reject the command.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@cpf", txbCpf.Text);
            comando.Parameters.AddWithValue("@rg", txbRg.Text);
            comando.Parameters.AddWithValue("@nome", txbNome.Text);
            comando.Parameters.AddWithValue("@apelido", txbApelido.Text);
            comando.Parameters.AddWithValue("@endereco", txbEndereco.Text);
            comando.Parameters.AddWithValue("@bairro", txbBairro.Text);
            comando.Parameters.AddWithValue("@telefone", txbTelefone.Text);
            comando.Parameters.AddWithValue("@celular", txbCelular.Text);
            comando.Parameters.AddWithValue("@email", txbEmail.Text);
            // inativo is "S" or "N" and tipo is "F" or "J", the same codes buscaFornecedor reads
            // back.
            comando.Parameters.AddWithValue("@inativo", inativo);
            comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
            comando.Parameters.AddWithValue("@tipo", tipo);
            comando.Parameters.AddWithValue("@codCidade", txbCodCidade.Text);
            comando.Parameters.AddWithValue("@nomeCidade", txbNomeCidade.Text);
            comando.Parameters.AddWithValue("@numero", txbNumeroEndereco.Text);
            comando.Parameters.AddWithValue("@cep", txbCEP.Text);
            comando.Parameters.AddWithValue("@uf", cmbUF.Text);
            comando.Parameters.AddWithValue("@contribuinteICMS", cmbContribuinteICMS.Text);
            comando.Parameters.AddWithValue("@codTipoContribuinte", txbCodTipoContribuinte.Text);
            comando.Parameters.AddWithValue("@nomeTipoContribuinte", txbNomeTipoContribuinte.Text);
            comando.Parameters.AddWithValue("@codPlanoContas", txbCodPlanoContas.Text);
            comando.Parameters.AddWithValue("@codCentroCustos", txbCodCentroCusto.Text);
        }

        /// <summary>
        /// Save handler for F3, the menu item and the toolbar button. Checks run in this order:
        /// document validity, a non-empty name, a duplicate name through VericaRegistro, then the
        /// fields required when the company emits NF-e. A blank txbCodigo inserts a new row;
        /// otherwise the row with that code is updated. Any failed check shows a message and stops
        /// before SQL is run; a successful write clears the screen.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Re-runs the CPF/CNPJ check so cpfvalido reflects the current text rather than the
            // last Leave. An empty field skips the check and keeps the previous result.
            verificacpf();
            if (!cpfvalido)
            {
                MessageBox.Show("CPF/CPNJ inválido!");
            }
            else
            {
                if(txbNome.Text == "")
                {
                    MessageBox.Show("Nome Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                                        
                    // Passing txbCodigo lets buscaRegistro take the record being edited into
                    // account when looking for another Fornecedor with the same Nome.
                    VericaRegistro vr = new VericaRegistro();
                    if (vr.buscaRegistro("Nome", "Fornecedor", txbNome.Text, txbCodigo.Text))
                    {
                        MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The NF-e checks apply only when the EmiteNFE company parameter is set
                        // for parametros.CodEmpresa; otherwise city, CEP, UF, ICMS and tipo de
                        // contribuinte may be saved blank.
                        bool emiteNFe = false;
                        Classes.BuscaParametrosEmpresa imposto = new Classes.BuscaParametrosEmpresa();
                        if (imposto.buscaParamentrosEmpresa("EmiteNFE", parametros.CodEmpresa)) emiteNFe = true;

                        if (emiteNFe)
                        {
                            // The code box is filled only by the lookups, so "0" counts as blank
                            // here just as "" does.
                            if (txbCodCidade.Text == "" || int.Parse(txbCodCidade.Text) == 0)
                            {
                                MessageBox.Show("Quando utiliza Nota Fiscal, cidade não pode ficar em branco!");
                                txbNomeCidade.Focus();
                                return;
                            }

                            if (txbCEP.Text == "")
                            {
                                MessageBox.Show("Quando utiliza Nota Fiscal, cep não pode ficar em branco!");
                                txbCEP.Focus();
                                return;
                            }

                            if (cmbContribuinteICMS.Text == "")
                            {
                                MessageBox.Show("Quando utiliza Nota Fiscal, contribuinte de ICMS não pode ficar em branco!");
                                cmbContribuinteICMS.Focus();
                                return;
                            }

                            if (cmbUF.Text == "")
                            {
                                MessageBox.Show("Quando utiliza Nota Fiscal, UF não pode ficar em branco!");
                                cmbUF.Focus();
                                return;
                            }

                            // Blank or zero tipo de contribuinte code; focus goes to the
                            // description box, because the code box is disabled and is filled by
                            // txbNomeTipoContribuinte_Leave.
                            if (txbCodTipoContribuinte.Text == "" || int.Parse(txbCodTipoContribuinte.Text) == 0)
                            {
                                MessageBox.Show("Quando utiliza Nota Fiscal, tipo de contribuinte não pode ficar em branco!");
                                txbNomeTipoContribuinte.Focus();
                                return;
                            }

                        }

                        // A blank code means no record was loaded through buscaFornecedor, so this
                        // is a new supplier.
                        if (txbCodigo.Text == "")
                        {
                            String inativo;
                            if (chkInativo.Checked) inativo = "S";
                            else inativo = "N";

                            String tipo;
                            if (radioFisica.Checked) tipo = "F";
                            else tipo = "J";

                            // Cycling the connection before a write matches the pattern used
                            // across this form; comando was bound to conn in Fornecedor_Load.
                            conn.desconectar();
                            conn.conectar();
                            // DataHoraUltimaGravacao comes from the server's getdate() rather than
                            // the client clock, and UsuarioUltimaGravacao from parametros.usuario.
                            comando.CommandText = "INSERT INTO Fornecedor(Cpf, Rg, Nome, Apelido, Endereco, Bairro, Telefone, " +
                                                "Celular, Email, Inativo, DataHoraUltimaGravacao, UsuarioUltimaGravacao, " +
                                                "FisicaJuridica, CodCidade, NomeCidade, Numero, CEP, UF, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte," +
                                                " CodPlanoContas, CodCentroCustos) " +
                                                "VALUES (@cpf, @rg, @nome, @apelido, @endereco, @bairro, @telefone, @celular, @email, @inativo, " +
                                                "getdate(), @usuario, @tipo, @codCidade, @nomeCidade, @numero, @cep, @uf, @contribuinteICMS, " +
                                                "@codTipoContribuinte, @nomeTipoContribuinte, @codPlanoContas, @codCentroCustos)";
                            // Parameters are added after CommandText is set; the order does not
                            // matter to SqlCommand, only the names do.
                            preencheParametrosFornecedor(inativo, tipo);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            // Clearing the screen also empties txbCodigo, so a second save
                            // straight after this one would insert again.
                            limpaTela();
                            MessageBox.Show("Cadastro Realizado com Sucesso!", "Fornecedor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        else
                        {
                            // Same flag mapping as the insert branch, so both writes store
                            // identical codes for the same screen state.
                            String inativo;
                            if (chkInativo.Checked) inativo = "S";
                            else inativo = "N";

                            String tipo;
                            if (radioFisica.Checked) tipo = "F";
                            else tipo = "J";

                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update Fornecedor set Cpf = @cpf, Rg = @rg, Nome = @nome, Apelido = @apelido, Endereco = @endereco, Bairro = @bairro, " +
                                                "Telefone = @telefone, Celular = @celular, Email = @email, Inativo = @inativo, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario, " +
                                                "FisicaJuridica = @tipo, CodCidade = @codCidade, NomeCidade = @nomeCidade, Numero = @numero, CEP = @cep, UF = @uf, ContribuinteICMS = @contribuinteICMS, " +
                                                "CodTipoContribuinte = @codTipoContribuinte, NomeTipoContribuinte = @nomeTipoContribuinte, CodPlanoContas = @codPlanoContas, " +
                                                "CodCentroCustos = @codCentroCustos where codigo = @codigo";
                            preencheParametrosFornecedor(inativo, tipo);
                            // @codigo is added after preencheParametrosFornecedor because that
                            // method clears the collection first.
                            comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            limpaTela();
                            MessageBox.Show("Alteração Realizada com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

            /// <summary>
            /// Copies the name into Apelido / Fantasia only when that box is empty, so a fantasy
            /// name the user typed is never overwritten.
            /// </summary>
            private void geraFantasia()
        {
            if(txbApelido.Text == "") txbApelido.Text = txbNome.Text;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees each key before the focused control does. ESC closes
        /// the form when no record is loaded and otherwise only clears it. Enter is turned into Tab
        /// (Shift+Enter into Shift+Tab) to move between fields.
        /// </summary>
        private void Fornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "") Close();
                else
                    limpaTela();
            }

            // SendKeys queues the Tab, so the control's own KeyDown handler runs first and the
            // focus change, with its Leave lookups, follows. For example, Enter in txbCEP runs
            // buscaCEP from txbCEP_KeyDown and then again from txbCEP_Leave_1.
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Delete handler for F6, the menu item and the toolbar button, after a Yes/No
        /// confirmation. A supplier referenced by EntradaC or ContaPagar is kept and a message is
        /// shown. Otherwise a log entry is written first and then the row is deleted by code.
        /// Answering No only shows a warning.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The DialogResult is compared through its name, so "YES" matches DialogResult.Yes.
            if (MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                VericaRegistro vr = new VericaRegistro();
                // Empty last argument: the reference check here is by code alone.
                if (vr.buscaRegistro("CodFornecedor", "EntradaC", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Fornecedor não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if(vr.buscaRegistro("CodFornecedor", "ContaPagar", txbCodigo.Text, ""))
                    {
                        MessageBox.Show("Fornecedor não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                    else
                    {
                        // The log entry is written before the DELETE runs, so it exists even if
                        // the DELETE then fails.
                        Principal.Variaveis.InsereLog log = new Principal.Variaveis.InsereLog();
                        log.insereLog(txbNome.Text, "FORNECEDOR", "DELETE", txbNome.Text);
                        
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "delete from Fornecedor where Codigo = @codigo";
                        // Clears whatever a previous save or buscaCEP left in the shared command.
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        limpaTela();
                        MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // Shown only when the user answers No to the confirmation.
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the BuscaFornecedor dialog modally. The dialog reports its choice through
        /// parametros.codigo, which is reset to 0 first so a cancelled search leaves the screen
        /// untouched.
        /// </summary>
        private void buscarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            BuscaFornecedor pesquisa = new BuscaFornecedor();
            pesquisa.ShowDialog();
            if (parametros.codigo != 0)
            {
                limpaTela();
                // Only the code is set here. The record itself is loaded by buscaFornecedor when
                // txbCodigo loses focus, which happens through txbCodigo_Leave.
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        /// <summary>
        /// Marks Enter as handled in KeyPress so the control does not also process it as a
        /// character; navigation is done in Fornecedor_KeyDown.
        /// </summary>
        private void Fornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }

        }


        private void Principal_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void Principal_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Switches the document field to CPF: label, RG label, an 11-digit mask, and the CNPJ
        /// query button hidden. Text already typed is re-laid out under the new mask.
        /// </summary>
        private void radioFisica_Click(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CPF";
            lblRGIE.Text = "RG";
            txbCpf.Mask = "999.999.999-99";
            btnConsultar.Visible = false;
        }

        /// <summary>
        /// Switches to CNPJ: a 14-digit mask, the IE label, and the query button shown, because
        /// button2_Click only queries a CNPJ.
        /// </summary>
        private void radioJuridica_Click(object sender, EventArgs e)
        {
            lblCPFCNPJ.Text = "CNPJ";
            lblRGIE.Text = "IE";
            txbCpf.Mask = "99.999.999/9999-99";
            btnConsultar.Visible = true;
        }


        /// <summary>
        /// Returns the screen to a blank new supplier: every field empty, pessoa física with the
        /// CPF mask, ICMS reset to CONTRIBUINTE, and the audit label cleared. txbCodigo is
        /// re-enabled, since buscaFornecedor disables it once a record is loaded.
        /// </summary>
        private void limpaTela()
        {
            txbCodigo.Enabled = true;
            cmbContribuinteICMS.Text = "CONTRIBUINTE";
            txbCodTipoContribuinte.Text = "";
            txbNomeTipoContribuinte.Text = "";
            txbCpf.Text = "";
            txbCodigo.Text = "";
            // Focus moves to the code box so the next search or new entry starts there.
            txbCodigo.Focus();
            txbRg.Text = "";
            txbNome.Text = "";
            txbApelido.Text = "";
            txbEndereco.Text = "";
            txbBairro.Text = "";
            txbCodCidade.Text = "";
            txbNomeCidade.Text = "";
            txbNumeroEndereco.Text = "";
            txbCEP.Text = "";
            cmbUF.Text = "";
            txbTelefone.Text = "";
            txbCelular.Text = "";
            txbEmail.Text = "";
            chkInativo.Checked = false;
            radioFisica.Checked = true;
            lblCPFCNPJ.Text = "CPF";
            lblRGIE.Text = "RG";
            txbCpf.Mask = "999.999.999-99";
            btnConsultar.Visible = false;
            toolUsuariodata.Text = "";
            txbCodPlanoContas.Text = "";
            txbDescricaoPlanoContas.Text = "";
            txbCodCentroCusto.Text = "";
            txbDescricaoCentroCusto.Text = "";
        }

        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        /// <summary>
        /// Loads the supplier whose code is in txbCodigo; a blank code does nothing. When the row
        /// is found, every field is filled, the plano de contas and centro de custo descriptions
        /// are looked up by code, and txbCodigo is locked. When no row is found, the screen is
        /// cleared and a message is shown.
        /// </summary>
        private void buscaFornecedor()
        {
            if (txbCodigo.Text != "")
            {
                conn.desconectar();
                // The last-saved timestamp is built in SQL as style 103 (dd/mm/yyyy), a space, and
                // style 14 cut to 8 characters, so "hh:mi:ss:mmm" becomes "hh:mi:ss"; for example,
                // 03/07/2024 14:05:09.
                string str = "SELECT Cpf, Rg, Cnpj, Ie, Nome, Apelido, Endereco, Cidade, Bairro, Telefone, Celular," +
                            " Email, Inativo, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, " +
                            "UsuarioUltimaGravacao, FisicaJuridica, CodCidade, NomeCidade, Numero, CEP, UF, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte, CodPlanoContas, CodCentroCustos FROM Fornecedor WHERE codigo = @codigo";
                SqlCommand schamado = new SqlCommand(str, conn.conectar());
                conn.conectar();

                // The codigo parameter is taken as text straight from the box; SQL Server converts
                // it when comparing with the column.
                SqlCommand schamado1 = new SqlCommand(str, conn.conectar());
                schamado1.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                conn.conectar();


                SqlDataReader dr;

                dr = schamado1.ExecuteReader();

                // HasRows is read before any Read, so an unknown code is reported without touching
                // the fields.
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
                            // Any value other than "F" is treated as pessoa jurídica. The mask is
                            // set before txbCpf.Text so the stored digits fall into the right
                            // pattern.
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
                            txbBairro.Text = dr["Bairro"].ToString();
                            txbTelefone.Text = dr["Telefone"].ToString();
                            txbCelular.Text = dr["Celular"].ToString();
                            txbEmail.Text = dr["Email"].ToString();
                            // Only "S" marks the supplier inactive; any other stored value leaves
                            // the box unchecked.
                            if (dr["Inativo"].ToString() == "S") chkInativo.Checked = true;
                            else chkInativo.Checked = false;
                            // Audit text in the status bar is the user followed by the formatted
                            // timestamp from the query.
                            toolUsuariodata.Text = dr["UsuarioUltimaGravacao"].ToString() + " " + dr["DataHoraUltimaGravacao"].ToString();
                            txbCodCidade.Text = dr["CodCidade"].ToString();
                            txbNomeCidade.Text = dr["NomeCidade"].ToString();
                            txbNumeroEndereco.Text = dr["Numero"].ToString();
                            txbCEP.Text = dr["CEP"].ToString();
                            cmbUF.Text = dr["UF"].ToString();
                            cmbContribuinteICMS.Text = dr["ContribuinteICMS"].ToString();
                            txbCodTipoContribuinte.Text = dr["CodTipoContribuinte"].ToString();
                            txbNomeTipoContribuinte.Text = dr["NomeTipoContribuinte"].ToString();
                            txbCodPlanoContas.Text = dr["CodPlanoContas"].ToString();
                            // The description is not stored in Fornecedor, so it is fetched from
                            // PlanoContas by the stored code each time the record is loaded; the
                            // centro de custo description below is fetched the same way.
                            txbDescricaoPlanoContas.Text = campo.buscaCampoTabela("Descricao", "PlanoContas", txbCodPlanoContas.Text);
                            txbCodCentroCusto.Text = dr["CodCentroCustos"].ToString();
                            txbDescricaoCentroCusto.Text = campo.buscaCampoTabela("Descricao", "CentroCusto", txbCodCentroCusto.Text);
                            // Locking the code keeps the loaded row and any later update pointed
                            // at the same record until limpaTela re-enables it.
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
        /// Enter in the document field validates it at once; the form's Enter-to-Tab then moves
        /// focus, and txbCpf_Leave validates again.
        /// </summary>
        private void txbCpf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                verificacpf();
            }
        }

        /// <summary>
        /// Strips commas, dots, dashes and slashes, which covers the literals of both masks, and
        /// calls validaCPFCNPJ only if digits remain. When nothing remains, cpfvalido keeps its
        /// previous value and no message is shown.
        /// </summary>
        private void verificacpf()
        {
            string cpf = txbCpf.Text;
            cpf = cpf.Trim();
            cpf = cpf.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/","");
            cpf = cpf.Trim();

            if (cpf != "")
            {
                validaCPFCNPJ();
            }
        }

        /// <summary>
        /// Validates the masked text with ValidaCPF or ValidaCNPJ depending on which person-type
        /// radio is checked. cpfvalido is reset to true first and becomes false only on a failed
        /// check, which also shows a message and returns focus to the field.
        /// </summary>
        private void validaCPFCNPJ()
        {
            cpfvalido = true;

            if (radioFisica.Checked)
            {
                Principal.Classes.ValidaCPF validarcpf = new Principal.Classes.ValidaCPF();
                if (!validarcpf.IsCpf(txbCpf.Text))
                {
                    MessageBox.Show("CPF Inválido, verifique!!!", "CPF Inválido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCpf.Focus();
                    cpfvalido = false;
                }
                else
                {
                }
            }
            else if (radioJuridica.Checked)
            {
                Principal.Classes.ValidaCNPJ validarcpnj = new Principal.Classes.ValidaCNPJ();

                if (!validarcpnj.IsCnpj(txbCpf.Text))
                {
                    MessageBox.Show("CNPJ Inválido, verifique!!!", "CPF Inválido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCpf.Focus();
                    cpfvalido = false;
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Same digit-presence test as verificacpf before validating, so leaving an empty document
        /// field raises no message.
        /// </summary>
        private void txbCpf_Leave(object sender, EventArgs e)
        {
            string cpf = txbCpf.Text;
            cpf = cpf.Trim();
            cpf = cpf.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
            cpf = cpf.Trim();

            if (cpf != "")
            {
                validaCPFCNPJ();
            }
        }

        /// <summary>
        /// This is where a code typed by hand, or placed by buscarToolStripMenuItem_Click, is
        /// turned into a loaded record.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            buscaFornecedor();
        }

        private void txbNomeCidade_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeCidade.Text == "")
                {
                    txbCodCidade.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeCidade.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String conssql = "SELECT Codigo, Nome, UF FROM Cidade WHERE codigo = @codigo";
                        SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                        schamado.Parameters.AddWithValue("@codigo", txbNomeCidade.Text);
                        conn.conectar();

                        using (var cr = schamado.ExecuteReader())
                        {
                            cr.Read();

                            txbCodCidade.Text = cr[0].ToString();
                            txbNomeCidade.Text = cr[1].ToString();
                            cmbUF.Text = cr[2].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCidade.Focus();
                        txbCodCidade.Text = "";
                        txbNomeCidade.Text = "";
                        cmbUF.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCidade.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    String conssql = "SELECT Codigo, Nome, UF FROM Cidade WHERE Nome like '%' + @nome + '%'";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@nome", txbNomeCidade.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    if (!cr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCidade.Text = "";
                        txbCodCidade.Text = "";
                        cmbUF.Text = "";
                        conn.desconectar();
                        txbNomeCidade.Focus();
                        return;
                    }

                    int rgs = 0;
                    int codigo = 0;
                    String nome = "";
                    String UF = "";
                    while (cr.Read())
                    {
                        codigo = Convert.ToInt32(cr[0].ToString());
                        nome = cr[1].ToString();
                        UF = cr[2].ToString();
                        rgs++;
                    }

                    if (rgs != 1)
                    {
                        conn.desconectar();

                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCidade.Text;
                        PesquisaCidade pesquisa = new PesquisaCidade();

                        pesquisa.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbNomeCidade.Text = parametros.pesquisa;
                            txbCodCidade.Text = parametros.codigo.ToString();
                            cmbUF.Text = parametros.uf;
                        }
                        else
                            txbNomeCidade.Focus();

                    }
                    else
                    {
                        txbNomeCidade.Text = nome;
                        txbCodCidade.Text = codigo.ToString();
                        cmbUF.Text = UF;
                    }
                }
                conn.desconectar();
                if (txbCodCidade.Text != "")
                {
                    conn.desconectar();
                    String conssql = "SELECT CEP FROM Cidade WHERE Codigo = @codigo";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@codigo", txbCodCidade.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    while (cr.Read())
                    {
                        txbCEP.Text = cr["CEP"].ToString();
                    }
                }
                else txbCEP.Text = "";
            }
            catch (Exception w)
            {
                MessageBox.Show(w.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CadCidade cd = new CadCidade();
            cd.ShowDialog();
        }

        /// <summary>
        /// When the name box loses focus, an empty Apelido / Fantasia is filled with the name.
        /// </summary>
        private void txbNome_Leave(object sender, EventArgs e)
        {
            geraFantasia();
        }

        /// <summary>
        /// Resolves the tipo de contribuinte the same way txbNomeCidade_Leave_1 resolves a city,
        /// against TipoContribuinte.Descricao. Text starting with a digit is taken as a code and
        /// must match exactly. Other text is a substring search: no rows clears both boxes, one row
        /// is taken directly, and several rows open PesquisaTipoContribuinte with the text
        /// pre-filled.
        /// </summary>
        private void txbNomeTipoContribuinte_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeTipoContribuinte.Text == "")
                {
                    txbCodTipoContribuinte.Text = "";
                    return;
                }

                // Only the first character is tested, so "1ABC" is still sent as a code; if the
                // lookup fails or finds nothing, the catch below clears the boxes.
                if (Char.IsDigit(txbNomeTipoContribuinte.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String conssql = "SELECT Codigo, Descricao FROM TipoContribuinte WHERE codigo = @codigo";
                        SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                        schamado.Parameters.AddWithValue("@codigo", txbNomeTipoContribuinte.Text);
                        conn.conectar();

                        using (var cr = schamado.ExecuteReader())
                        {
                            // When no row matches, Read returns false and the indexer throws; the
                            // catch turns that into the not-found message.
                            cr.Read();

                            txbCodTipoContribuinte.Text = cr[0].ToString();
                            txbNomeTipoContribuinte.Text = cr[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbNomeTipoContribuinte.Focus();
                        txbCodTipoContribuinte.Text = "";
                        txbNomeTipoContribuinte.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeTipoContribuinte.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    String conssql = "SELECT Codigo, Descricao FROM TipoContribuinte WHERE Descricao like '%' + @descricao + '%' ";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@descricao", txbNomeTipoContribuinte.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    if (!cr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeTipoContribuinte.Text = "";
                        txbCodTipoContribuinte.Text = "";
                        conn.desconectar();
                        txbNomeTipoContribuinte.Focus();
                        return;
                    }

                    int rgs = 0;
                    int codigo = 0;
                    String nome = "";
                    // Reads every match to count them, keeping the last row's values for the
                    // single-match case.
                    while (cr.Read())
                    {
                        codigo = Convert.ToInt32(cr[0].ToString());
                        nome = cr[1].ToString();
                        rgs++;
                    }

                    // Zero rows returned earlier, so rgs here is 2 or more and the dialog decides.
                    if (rgs != 1)
                    {
                        conn.desconectar();

                        // The dialog reads parametros.pesquisa as its starting filter and writes
                        // the chosen code and description back; a code of 0 means nothing was
                        // chosen.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeTipoContribuinte.Text;
                        PesquisaTipoContribuinte pesquisa = new PesquisaTipoContribuinte();

                        pesquisa.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbNomeTipoContribuinte.Text = parametros.pesquisa;
                            txbCodTipoContribuinte.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodTipoContribuinte.Text = "";
                            txbNomeTipoContribuinte.Focus();
                        }

                    }
                    else
                    {
                        txbNomeTipoContribuinte.Text = nome;
                        txbCodTipoContribuinte.Text = codigo.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception w)
            {
                MessageBox.Show(w.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the tipo de contribuinte registration form modally; the boxes here are not
        /// refreshed afterwards.
        /// </summary>
        private void btnCadTipoContribuinte_Click(object sender, EventArgs e)
        {
            CadTipoContribuinte cd = new CadTipoContribuinte();
            cd.ShowDialog();
        }

        /// <summary>
        /// Consultar CNPJ handler. It needs pessoa jurídica and a UF, then reads the company's
        /// certificate from Empresa and sends a ConsultaCadastro request for the CNPJ. A status of
        /// 111 fills the name, address, CEP and IE from the first returned entry and resolves the
        /// city. Any other status, or any exception during the call, falls back to buscaDadosCNPJ.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // The button is hidden unless pessoa jurídica is checked, but the check is repeated
            // here.
            if (!radioJuridica.Checked)
            {
                MessageBox.Show("A consulta deve ser realizada somente com CNPJ");
            }
            else
            {
                // The UF is sent with the query through buscaUF, so it must be chosen first.
                if (cmbUF.Text == "")
                {
                    MessageBox.Show("Deve ser escolhido o estado do CNPJ");
                    cmbUF.Focus();
                }
                else
                {
                    // Shows the invalid-CNPJ message if the number fails, but the query below
                    // still runs.
                    verificacpf();

                    String local_caminho_certificado_digital = "";

                    conn.desconectar();
                    // A NULL CertificadoDigital is turned into 0, so "0" below means the company
                    // has no certificate set up.
                    string sql = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = @codigo";
                    SqlCommand command = new SqlCommand(sql, conn.conectar());
                    command.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dr;

                    dr = command.ExecuteReader();
                    if (dr.Read())
                    {
                        if (dr["CertificadoDigital"].ToString() == "0")
                        {
                            MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                            return;
                        }
                        local_caminho_certificado_digital = dr["CertificadoDigital"].ToString();
                    }
                    conn.desconectar();
                    String caminho_certificado_digital = local_caminho_certificado_digital;

                        //Abre o certificado digital do cliente
                        CertificadoDigital objCertificadoDigital = new CertificadoDigital();

                        // The stored value is passed as-is to BuscarCertificadoDigital to obtain
                        // the X509 certificate for the request.
                        X509Certificate2 certificado = objCertificadoDigital.BuscarCertificadoDigital(caminho_certificado_digital);
                        String cpf = txbCpf.Text;
                        cpf = cpf.Trim();
                        cpf = cpf.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "");
                        cpf = cpf.Trim();
                        // Same stripping as verificacpf; an empty result means only mask literals
                        // were present.
                        if (cpf == "")
                        {
                            MessageBox.Show("Digite um CNPJ para consultar!");
                            txbCpf.Focus();
                        }
                        else
                        {
                            //1 - criando objeto de enviar consulta para sefaz
                            var ExtpNFe = new ConsCad
                            {
                                Versao = "2.00",
                                InfCons = new Unimake.Business.DFe.Xml.NFe.InfCons
                                {
                                    CNPJ = cpf,
                                    UF = buscaUF()
                                }
                            };


                            // The request is signed with the certificate loaded above; only the
                            // NF-e document type is configured.
                            var cadConfig = new Configuracao
                            {
                                TipoDFe = TipoDFe.NFe,
                                //4 - Carregando o certificado digital
                                CertificadoDigital = certificado

                            };

                            try
                            {
                                //5 - Enviando a consulta para sefaz
                                var retCad = new ConsultaCadastro(ExtpNFe, cadConfig);
                                retCad.Executar();

                                // Only status 111 is read as data; any other status takes the
                                // ConsultaCNPJ path below.
                                if (retCad.Result.InfCons.CStat == 111)
                                {
                                    txbNome.Text = retCad.Result.InfCons.InfCad[0].XNome;
                                    txbApelido.Text = retCad.Result.InfCons.InfCad[0].XNome;
                                    txbEndereco.Text = retCad.Result.InfCons.InfCad[0].Ender.XLgr;
                                    txbNumeroEndereco.Text = retCad.Result.InfCons.InfCad[0].Ender.Nro;
                                    txbBairro.Text = retCad.Result.InfCons.InfCad[0].Ender.XBairro;
                                    txbCEP.Text = retCad.Result.InfCons.InfCad[0].Ender.CEP;
                                    txbRg.Text = retCad.Result.InfCons.InfCad[0].IE;


                                    conn.desconectar();

                                    bool exite = false;

                                    // The city is matched by exact CEP first and then by the exact
                                    // municipality name from the response, as in the constructor;
                                    // if neither matches, the city boxes keep their previous
                                    // contents.
                                    string sql1 = "select Codigo, Nome from Cidade where CEP = @cep";
                                    SqlCommand command1 = new SqlCommand(sql1, conn.conectar());
                                    command1.Parameters.AddWithValue("@cep", retCad.Result.InfCons.InfCad[0].Ender.CEP ?? "");
                                    conn.conectar();
                                    SqlDataReader dr1 = command1.ExecuteReader();
                                    if (dr1.Read())
                                    {
                                        txbCodCidade.Text = dr1["Codigo"].ToString();
                                        txbNomeCidade.Text = dr1["Nome"].ToString();
                                        exite = true;
                                    }
                                    conn.desconectar();

                                    if (!exite)
                                    {
                                        conn.desconectar();
                                        string sql2 = "select Codigo, Nome from Cidade where Nome = @nome";
                                        SqlCommand command2 = new SqlCommand(sql2, conn.conectar());
                                        command2.Parameters.AddWithValue("@nome", retCad.Result.InfCons.InfCad[0].Ender.XMun ?? "");
                                        conn.conectar();
                                        SqlDataReader dr2 = command2.ExecuteReader();
                                        if (dr2.Read())
                                        {
                                            txbCodCidade.Text = dr2["Codigo"].ToString();
                                            txbNomeCidade.Text = dr2["Nome"].ToString();
                                            exite = true;
                                        }
                                        conn.desconectar();
                                    }

                                }
                                else
                                {
                                    buscaDadosCNPJ();
                                }
                            }
                            catch(Exception)
                            {
                                buscaDadosCNPJ();
                            }
                            
                        }
                }
            }
        }

        /// <summary>
        /// Second source for CNPJ data. The CNPJ digits go to ConsultaCNPJ, and on Success the
        /// name, fantasy name, address, UF, CEP, municipality, telephone and number are copied into
        /// the form. buscaCEP then resolves the city code from the CEP. On failure nothing changes.
        /// </summary>
        private void buscaDadosCNPJ()
        {
            // Removes the mask literals; for example "12.345.678/0001-90" becomes
            // "12345678000190".
            String cnpjPJ = txbCpf.Text;
            cnpjPJ = cnpjPJ.Replace(",", "");
            cnpjPJ = cnpjPJ.Replace("/", "");
            cnpjPJ = cnpjPJ.Replace(".", "");
            cnpjPJ = cnpjPJ.Replace("-", "");
            cnpjPJ = cnpjPJ.Trim();
            // chama o metodo
            retorno = cnpj.consultaCNPJEmpresa(cnpjPJ);

            //verifica se houve sucesso
            if (retorno.Success)
            {
                txbNome.Text = retorno.Result.nome;
                txbApelido.Text = retorno.Result.fantasia;
                txbEndereco.Text = retorno.Result.logradouro;
                txbBairro.Text = retorno.Result.bairro;
                cmbUF.Text = retorno.Result.uf;
                // Punctuation is removed so the CEP fits txbCEP, which stores digits only.
                String cep = retorno.Result.cep;
                cep = cep.Replace(",", "");
                cep = cep.Replace("/", "");
                cep = cep.Replace(".", "");
                cep = cep.Replace("-", "");
                cep = cep.Trim();
                txbCEP.Text = cep;
                txbNomeCidade.Text = retorno.Result.municipio;
                // Only punctuation and parentheses are removed; spaces inside stay. For example,
                // "(11) 2345-6789" becomes "11 23456789".
                String telefone = retorno.Result.telefone;
                telefone = telefone.Replace(",", "");
                telefone = telefone.Replace("/", "");
                telefone = telefone.Replace(".", "");
                telefone = telefone.Replace("-", "");
                telefone = telefone.Replace(")", "");
                telefone = telefone.Replace("(", "");
                telefone = telefone.Trim();
                txbTelefone.Text = telefone;
                txbNumeroEndereco.Text = retorno.Result.numero;
                // buscaCEP can replace the municipality name set above with the Cidade row found
                // for the CEP, and it fills address and bairro only where they are still empty.
                buscaCEP();
            }
        }

        /// <summary>
        /// Turns the two-letter text in cmbUF into the UFBrasil value sent with the query. An empty
        /// or unrecognised text returns default(UFBrasil).
        /// </summary>
        private UFBrasil buscaUF()
        {
            var estado = default(UFBrasil);
            if (cmbUF.Text != "")
            {
                if (cmbUF.Text == "RO") estado = UFBrasil.RO;
                if (cmbUF.Text == "AC") estado = UFBrasil.AC;
                if (cmbUF.Text == "AM") estado = UFBrasil.AM;
                if (cmbUF.Text == "RR") estado = UFBrasil.RR;
                if (cmbUF.Text == "PA") estado = UFBrasil.PA;
                if (cmbUF.Text == "AP") estado = UFBrasil.AP;
                if (cmbUF.Text == "TO") estado = UFBrasil.TO;
                if (cmbUF.Text == "MA") estado = UFBrasil.MA;
                if (cmbUF.Text == "PI") estado = UFBrasil.PI;
                if (cmbUF.Text == "CE") estado = UFBrasil.CE;
                if (cmbUF.Text == "RN") estado = UFBrasil.RN;
                if (cmbUF.Text == "PB") estado = UFBrasil.PB;
                if (cmbUF.Text == "PE") estado = UFBrasil.PE;
                if (cmbUF.Text == "AL") estado = UFBrasil.AL;
                if (cmbUF.Text == "SE") estado = UFBrasil.SE;
                if (cmbUF.Text == "BA") estado = UFBrasil.BA;
                if (cmbUF.Text == "MG") estado = UFBrasil.MG;
                if (cmbUF.Text == "ES") estado = UFBrasil.ES;
                if (cmbUF.Text == "RJ") estado = UFBrasil.RJ;
                if (cmbUF.Text == "SP") estado = UFBrasil.SP;
                if (cmbUF.Text == "PR") estado = UFBrasil.PR;
                if (cmbUF.Text == "SC") estado = UFBrasil.SC;
                if (cmbUF.Text == "RS") estado = UFBrasil.RS;
                if (cmbUF.Text == "MS") estado = UFBrasil.MS;
                if (cmbUF.Text == "MT") estado = UFBrasil.MT;
                if (cmbUF.Text == "GO") estado = UFBrasil.GO;
                if (cmbUF.Text == "DF") estado = UFBrasil.DF;
            }
            return estado;
        }

        /// <summary>
        /// Resolves the plano de contas like the other description lookups, but only among
        /// PlanoContas rows whose characters 9 to 11 of Codigo are not zero. The code is kept as a
        /// string, and the search dialog signals no choice with an empty
        /// parametros.codigoplanocontas instead of 0.
        /// </summary>
        private void txbDescricaoPlanoContas_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoPlanoContas.Text == "")
                {
                    txbCodPlanoContas.Text = "";
                    return;
                }

                // A leading digit means the text is taken as a full Codigo and compared with the
                // same character filter.
                if (Char.IsDigit(txbDescricaoPlanoContas.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String conssql = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and codigo = @codigo";
                        SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                        schamado.Parameters.AddWithValue("@codigo", txbDescricaoPlanoContas.Text);
                        conn.conectar();

                        using (var cr = schamado.ExecuteReader())
                        {
                            // When no row matches, Read returns false and reading cr[0] throws;
                            // the catch clears both boxes and reports it.
                            cr.Read();

                            txbCodPlanoContas.Text = cr[0].ToString();
                            txbDescricaoPlanoContas.Text = cr[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbCodPlanoContas.Focus();
                        txbCodPlanoContas.Text = "";
                        txbDescricaoPlanoContas.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDescricaoPlanoContas.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    String conssql = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and Descricao like '%' + @descricao + '%'";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@descricao", txbDescricaoPlanoContas.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    if (!cr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDescricaoPlanoContas.Text = "";
                        txbCodPlanoContas.Text = "";
                        conn.desconectar();
                        txbDescricaoPlanoContas.Focus();
                        return;
                    }

                    int rgs = 0;
                    // Codigo stays a string here, unlike the city and centro de custo lookups,
                    // which convert it to int.
                    String codigo = "";
                    String nome = "";
                    while (cr.Read())
                    {
                        codigo = cr[0].ToString();
                        nome = cr[1].ToString();
                        rgs++;
                    }

                    if (rgs != 1)
                    {
                        conn.desconectar();

                        // Reset so a cancelled PesquisaPlanoContas dialog leaves it empty and
                        // clears the code box below.
                        parametros.codigoplanocontas = "";
                        parametros.pesquisa = txbDescricaoPlanoContas.Text;
                        PesquisaPlanoContas pesquisa = new PesquisaPlanoContas();

                        pesquisa.ShowDialog();

                        if (parametros.codigoplanocontas != "")
                        {
                            txbDescricaoPlanoContas.Text = parametros.pesquisa;
                            txbCodPlanoContas.Text = parametros.codigoplanocontas;
                        }
                        else
                        {
                            txbCodPlanoContas.Text = "";
                            txbDescricaoPlanoContas.Focus();
                        }

                    }
                    else
                    {
                        txbDescricaoPlanoContas.Text = nome;
                        txbCodPlanoContas.Text = codigo;
                    }
                }
                conn.desconectar();
            }
            catch (Exception y)
            {
                MessageBox.Show(y.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the centro de custo against CentroCusto.Descricao in the same code-or-substring
        /// way as the other lookups, with PesquisaCentroCusto opened when several rows match. The
        /// chosen code ends up in txbCodCentroCusto, which is what preencheParametrosFornecedor
        /// saves.
        /// </summary>
        private void txbDescricaoCentroCusto_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoCentroCusto.Text == "")
                {
                    txbCodCentroCusto.Text = "";
                    return;
                }

                // Only the first character decides between code lookup and description search.
                if (Char.IsDigit(txbDescricaoCentroCusto.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String conssql = "SELECT Codigo, Descricao FROM CentroCusto WHERE codigo = @codigo";
                        SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                        schamado.Parameters.AddWithValue("@codigo", txbDescricaoCentroCusto.Text);
                        conn.conectar();

                        using (var cr = schamado.ExecuteReader())
                        {
                            cr.Read();

                            txbCodCentroCusto.Text = cr[0].ToString();
                            txbDescricaoCentroCusto.Text = cr[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbCodCentroCusto.Focus();
                        txbCodCentroCusto.Text = "";
                        txbDescricaoCentroCusto.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDescricaoCentroCusto.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    String conssql = "SELECT Codigo, Descricao FROM CentroCusto WHERE Descricao like '%' + @descricao + '%'";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@descricao", txbDescricaoCentroCusto.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    if (!cr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDescricaoCentroCusto.Text = "";
                        txbCodCentroCusto.Text = "";
                        conn.desconectar();
                        txbDescricaoCentroCusto.Focus();
                        return;
                    }

                    int rgs = 0;
                    // Codes are converted to int while counting, so a non-numeric Codigo would
                    // throw and be reported by the outer catch.
                    int codigo = 0;
                    String nome = "";
                    while (cr.Read())
                    {
                        codigo = Convert.ToInt32(cr[0].ToString());
                        nome = cr[1].ToString();
                        rgs++;
                    }

                    if (rgs != 1)
                    {
                        conn.desconectar();

                        // The centro de custo dialog uses parametros.codigo, where 0 means nothing
                        // was chosen.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbDescricaoCentroCusto.Text;
                        PesquisaCentroCusto pesquisa = new PesquisaCentroCusto();

                        pesquisa.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbDescricaoCentroCusto.Text = parametros.pesquisa;
                            txbCodCentroCusto.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodCentroCusto.Text = "";
                            txbDescricaoCentroCusto.Focus();
                        }

                    }
                    else
                    {
                        txbDescricaoCentroCusto.Text = nome;
                        txbCodCentroCusto.Text = codigo.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the plano de contas registration form modally; the lookup boxes are not refreshed
        /// afterwards.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            PlanoContas pl = new PlanoContas();
            pl.ShowDialog();
        }

        /// <summary>
        /// Opens the centro de custo registration form modally.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            CentroCusto cc = new CentroCusto();
            cc.ShowDialog();
        }

        /// <summary>
        /// Resolves txbCEP into a city and address. A Cidade row with this exact CEP wins, and ACBr
        /// is then used only to fill an empty address or bairro. Without such a row, ACBr supplies
        /// the city, and a Cidade row is matched by name and UF or created. Any exception clears
        /// the city code, name and UF.
        /// </summary>
        private void buscaCEP()
        {
            try
            {
                // txbCEP already excludes mask literals, so the replacements only matter for text
                // assigned from other sources; an underscore left by a prompt is also removed. For
                // example, "12.345-678" becomes "12345678".
                String cep = txbCEP.Text;
                cep = cep.Replace(".", "");
                cep = cep.Replace("-", "");
                cep = cep.Replace("/", "");
                cep = cep.Replace("_", "");

                String codigoCidade = "";
                String municipio = "";
                String UF = "";

                conn.desconectar();
                String sql = "select Codigo, Nome, UF, CEP from Cidade where CEP = @cep";
                SqlCommand command = new SqlCommand(sql, conn.conectar());
                command.Parameters.AddWithValue("@cep", cep);
                conn.conectar();
                SqlDataReader dr;

                dr = command.ExecuteReader();

                // Only the first Cidade row with this CEP is used.
                if (dr.Read())
                {
                    codigoCidade = dr["Codigo"].ToString();
                    municipio = dr["Nome"].ToString();
                    UF = dr["UF"].ToString();
                }
                conn.desconectar();

                if (codigoCidade != "")
                {
                    // The name and UF are rewritten only when the code differs, so a city already
                    // shown for this code is left as it is.
                    if(txbCodCidade.Text != codigoCidade)
                    {
                        txbCodCidade.Text = codigoCidade;
                        txbNomeCidade.Text = municipio;
                        cmbUF.Text = UF;
                    }

                    // Called with the digit string; a null result leaves the address fields as
                    // they are.
                    ACBrLib.CEP.ACBrEndereco End = ACBrCEP.BuscarPorCep(cep);

                    if (End != null)
                    {
                        string codCidade = End.IBGE_Municipio;
                        string cidade = End.Municipio;
                        string uf = End.UF;
                        string codUF = End.IBGE_UF;
                        string logradouro = End.Logradouro;
                        string complemento = End.Complemento;
                        string bairro = End.Bairro;

                        // Service data fills only empty boxes, so an address the user typed
                        // survives a CEP lookup.
                        if (txbEndereco.Text == "") txbEndereco.Text = logradouro;
                        if (txbBairro.Text == "") txbBairro.Text = bairro;
                    }
                }
                else
                {
                    // The local table has no row for this CEP, so the service result decides the
                    // city.
                    ACBrLib.CEP.ACBrEndereco End = ACBrCEP.BuscarPorCep(cep);
                    if (End != null)
                    {
                        string codCidade = End.IBGE_Municipio;
                        string cidade = End.Municipio;
                        string uf = End.UF;
                        string codUF = End.IBGE_UF;
                        string logradouro = End.Logradouro;
                        string complemento = End.Complemento;
                        string bairro = End.Bairro;
                        String codigoCidadeInsert = "";
                        conn.desconectar();
                        // No local row holds this CEP, so the city the service returns is matched
                        // by exact name and UF. A match gets its UF, IBGE code, CEP and CodUF refreshed,
                        // so the next lookup of this CEP is answered from the Cidade table. No
                        // match inserts a new Cidade row.
                        String sql1 = "select Codigo, Nome, UF, CEP from Cidade where Nome = @nome and UF = @uf";
                        SqlCommand command1 = new SqlCommand(sql1, conn.conectar());
                        command1.Parameters.AddWithValue("@nome", cidade ?? "");
                        command1.Parameters.AddWithValue("@uf", uf ?? "");
                        conn.conectar();
                        SqlDataReader dr1;

                        dr1 = command1.ExecuteReader();

                        if (dr1.Read())
                        {
                            codigoCidadeInsert = dr1["Codigo"].ToString();
                        }
                        conn.desconectar();

                        if (codigoCidadeInsert != "")
                        {
                            if (txbEndereco.Text == "") txbEndereco.Text = logradouro;
                            if (txbBairro.Text == "") txbBairro.Text = bairro;
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update Cidade set UF = @uf, IBGE = @ibge, CEP = @cep, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = 'ATUALIZAÇÃO ACBR', CodUF = @codUF where Codigo = @codigo";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@uf", uf ?? "");
                            comando.Parameters.AddWithValue("@ibge", codCidade ?? "");
                            comando.Parameters.AddWithValue("@cep", cep);
                            comando.Parameters.AddWithValue("@codUF", codUF ?? "");
                            comando.Parameters.AddWithValue("@codigo", codigoCidadeInsert);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            txbCodCidade.Text = codigoCidadeInsert;
                            txbNomeCidade.Text = cidade;
                            cmbUF.Text = uf;
                        }
                        else
                        {
                            conn.desconectar();
                            conn.conectar();
                            // The new row is stamped with the IMPORTACAO ACBR user text, while
                            // refreshed rows use ATUALIZAÇÃO ACBR.
                            comando.CommandText = "INSERT INTO Cidade(Nome, UF, IBGE, CEP, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodUF) VALUES (@nome, @uf, @ibge, @cep, getdate(), 'IMPORTACAO ACBR', @codUF)";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@nome", cidade ?? "");
                            comando.Parameters.AddWithValue("@uf", uf ?? "");
                            comando.Parameters.AddWithValue("@ibge", codCidade ?? "");
                            comando.Parameters.AddWithValue("@cep", cep);
                            comando.Parameters.AddWithValue("@codUF", codUF ?? "");
                            comando.ExecuteNonQuery();
                            // @cep is still in comando.Parameters from the INSERT, which is why
                            // the collection is not cleared between the two commands. The highest
                            // Codigo for the CEP is taken as the new row's code.
                            comando.CommandText = "select max(Codigo) from Cidade where CEP = @cep";
                            codigoCidadeInsert = Convert.ToString(comando.ExecuteScalar());
                            conn.desconectar();

                            txbCodCidade.Text = codigoCidadeInsert;
                            txbNomeCidade.Text = cidade;
                            cmbUF.Text = uf;

                        }
                    }
                    else
                    {
                        // Neither the local table nor the service knows this CEP, so the city
                        // fields are emptied.
                        txbCodCidade.Text = "";
                        txbNomeCidade.Text = "";
                        cmbUF.Text = "";
                    }
                }
                // Writes TipoResposta "2" to ACBrLib.ini, the same value salvaACBR leaves there.
                iniACBR.IniWriteValue("Principal", "TipoResposta", "2");
            }
            catch
            {
                // Any failure, whether from SQL or from the ACBr call, clears the three city
                // fields and shows no message.
                txbCodCidade.Text = "";
                txbNomeCidade.Text = "";
                cmbUF.Text = "";
            }
        }

        private void txbCEP_Leave(object sender, EventArgs e)
        {
            buscaCEP();
        }

        /// <summary>
        /// Releases the ACBr component created in salvaACBR.
        /// </summary>
        private void Fornecedor_FormClosing(object sender, FormClosingEventArgs e)
        {
            ACBrCEP.Dispose();
        }

        /// <summary>
        /// Enter runs the CEP lookup immediately; the Tab the form then queues moves focus and
        /// triggers txbCEP_Leave_1, which runs it again with the city already set.
        /// </summary>
        private void txbCEP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaCEP();
            }
        }

        /// <summary>
        /// Leaving the CEP box resolves city and address through buscaCEP.
        /// </summary>
        private void txbCEP_Leave_1(object sender, EventArgs e)
        {
            buscaCEP();
        }

        /// <summary>
        /// Opens the city registration form from the CAD button beside the city fields.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            CadCidade cd = new CadCidade();
            cd.ShowDialog();
        }

        /// <summary>
        /// Resolves the city box when it loses focus. A leading digit is read as a Cidade code, and
        /// any other text is a substring search on Nome: no rows clears the fields, one row is used
        /// directly, and several rows open PesquisaCidade. When a code results, txbCEP is filled
        /// from that city's CEP only if it is empty.
        /// </summary>
        private void txbNomeCidade_Leave_1(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, so a save sees no city.
                if (txbNomeCidade.Text == "")
                {
                    txbCodCidade.Text = "";
                    return;
                }

                // Only the first character is checked; "3550308" is looked up as a code, while
                // "SAO 2" goes to the name search.
                if (Char.IsDigit(txbNomeCidade.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String conssql = "SELECT Codigo, Nome, UF FROM Cidade WHERE codigo = @codigo";
                        SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                        schamado.Parameters.AddWithValue("@codigo", txbNomeCidade.Text);
                        conn.conectar();

                        using (var cr = schamado.ExecuteReader())
                        {
                            // No matching row makes Read return false and the indexer throw, which
                            // the catch reports as not found.
                            cr.Read();

                            txbCodCidade.Text = cr[0].ToString();
                            txbNomeCidade.Text = cr[1].ToString();
                            cmbUF.Text = cr[2].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCidade.Focus();
                        txbCodCidade.Text = "";
                        txbNomeCidade.Text = "";
                        cmbUF.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCidade.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The text is wrapped in % on the server side, so "PAULO" also matches longer
                    // names that contain it.
                    String conssql = "SELECT Codigo, Nome, UF FROM Cidade WHERE Nome like '%' + @nome + '%'";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@nome", txbNomeCidade.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    // HasRows is tested before reading, so the not-found case returns early and
                    // the count below is at least 1.
                    if (!cr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCidade.Text = "";
                        txbCodCidade.Text = "";
                        cmbUF.Text = "";
                        conn.desconectar();
                        txbNomeCidade.Focus();
                        return;
                    }

                    // Every row is read to count the matches, keeping the last one for the
                    // single-match case.
                    int rgs = 0;
                    int codigo = 0;
                    String nome = "";
                    String UF = "";
                    while (cr.Read())
                    {
                        codigo = Convert.ToInt32(cr[0].ToString());
                        nome = cr[1].ToString();
                        UF = cr[2].ToString();
                        rgs++;
                    }

                    // Two or more matches: the user chooses in PesquisaCidade, which starts
                    // filtered by the typed text.
                    if (rgs != 1)
                    {
                        conn.desconectar();

                        // parametros.codigo is reset so 0 afterwards means the dialog was closed
                        // without a choice.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCidade.Text;
                        PesquisaCidade pesquisa = new PesquisaCidade();

                        pesquisa.ShowDialog();

                        // The dialog returns the city name in parametros.pesquisa, the code in
                        // parametros.codigo and the state in parametros.uf.
                        if (parametros.codigo != 0)
                        {
                            txbNomeCidade.Text = parametros.pesquisa;
                            txbCodCidade.Text = parametros.codigo.ToString();
                            cmbUF.Text = parametros.uf;
                        }
                        else
                        {
                            txbCodCidade.Text = "";
                            txbNomeCidade.Focus();
                        }

                    }
                    else
                    {
                        // Exactly one match: its name replaces the partial text, so "CAMPIN" would
                        // become the full stored name.
                        txbNomeCidade.Text = nome;
                        txbCodCidade.Text = codigo.ToString();
                        cmbUF.Text = UF;
                    }
                }
                conn.desconectar();
                // A resolved code lets the city's CEP be offered; if no code resulted, txbCEP is
                // emptied.
                if (txbCodCidade.Text != "")
                {
                    conn.desconectar();
                    String conssql = "SELECT CEP FROM Cidade WHERE Codigo = @codigo";
                    SqlCommand schamado = new SqlCommand(conssql, conn.conectar());
                    schamado.Parameters.AddWithValue("@codigo", txbCodCidade.Text);
                    conn.conectar();

                    SqlDataReader cr;
                    cr = schamado.ExecuteReader();

                    while (cr.Read())
                    {
                        // A CEP already in the box is kept, so choosing a city never overwrites a
                        // CEP the user entered.
                        if (txbCEP.Text == "") txbCEP.Text = cr["CEP"].ToString();
                    }
                }
                else txbCEP.Text = "";
            }
            catch (Exception w)
            {
                MessageBox.Show(w.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
