/*
 * Builds a list of products to print as labels and saves it as a header row in EtiquetaC with one
 * detail row per product in EtiquetaD. Load opens the shared connection, fills the user combo,
 * reads the company name and CNPJ, and then fills the grid with the EtiquetaD rows saved under the
 * selected user. Products are added through insereProduto, which reads name and prices for the
 * current company, and gravarToolStripMenuItem_Click persists the grid; an empty txbCodigo means a
 * new label, a filled one means replacing an existing one. The grid columns are used by index: 0
 * item number, 1 product code, 2 name, 3 short description, 4 unit, 5 cash price, 6 promotion
 * price, 7 chilled price, 8 manufacturer code, 9 shelf days, 10 term price. The label-printer
 * settings move between the EtiquetaConfiguracao table, the form controls and the acbrEtq object,
 * which exists only after Load has run.
 */
using Centralizador;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Classes;
using System.Drawing.Printing;
using System.Drawing;
using System.Media;
using System.IO;
using ACBrLib.ETQ;
using ACBrLib.Core.ETQ;
using Comercial;

namespace Principal
{
    public partial class EmissaoEtiqueta : Form
    {
        /// <summary>
        /// Shared connection helper; each query brackets its work with conectar and desconectar
        /// calls on this one object.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused for the EtiquetaC insert, update and EtiquetaD delete; its Connection is assigned
        /// in Load and its parameters are cleared before each new statement.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        LogoEmpresa logoempresa = new LogoEmpresa();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        
        public int codigo = 0;

        /// <summary>
        /// Next value for the item-number column 0, starting at 1, raised by one per added row and
        /// set back to 1 only by LimpaTela.
        /// </summary>
        int iten = 1;
        decimal precovendadigitado = 0;
        /// <summary>
        /// Filled from the Fantasia and Cnpj columns of the company row in Load; stays empty when
        /// that row is missing.
        /// </summary>
        string cnpjempresa = "";
        string nomeempresa = "";
        /// <summary>
        /// Holds the code of the last EtiquetaC header inserted by the save path for new labels.
        /// </summary>
        int codetiqueta = 0;

        /// <summary>
        /// Created in Load, so inicializaACBR, LoadConfig and SaveConfig depend on Load having run
        /// before them.
        /// </summary>
        ACBrETQ acbrEtq;

        /// <summary>
        /// Parametros.ini is resolved against the current working directory, not the executable
        /// folder; it supplies ETIQUETA/MODELOPADRAO and CAIXA/Terminal.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

        private System.ComponentModel.IContainer components = null;

        private Panel panel7;
        private TextBox txbCodigo;
        private Label label5;
        private TextBox txbDescricaoEtiqueta;
        private Label label17;
        private DataGridView dgvProduto;
        private Panel panel1;
        private TextBox txbNomeProduto;
        private Button btnInserir;
        private Label label2;
        private Label label1;
        private TextBox txbCodProduto;
        private Label label36;
        private Label lblQuantidade;
        private Button btnImprimir;
        private Button btnSalvar;
        private Label label3;
        private ToolStrip toolStrip1;
        private ToolStripButton toolGravar;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolExcluir;
        private ToolStripButton toolLimpar;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem buscarVendaToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private ToolStripMenuItem gravarToolStripMenuItem;
        private txtInteiro txbQuantidade;
        private Label label9;
        private ComboBox cmbModeloEtiqueta;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private ToolStripMenuItem importarToolStripMenuItem;
        private ToolStripMenuItem entradaDeMercadoriaToolStripMenuItem;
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
        private ComboBox cmbUsuario;
        private Label label7;
        private PrintPreviewDialog previaImpressao;
        private GroupBox dgvConfiguracaoImpressora;
        private Label label10;
        private ComboBox cmbPageCode;
        private Label label4;
        private ComboBox cbbPortas;
        private Label label6;
        private ComboBox comboBoxBackFeed;
        private Label label8;
        private ComboBox comboBoxDPI;
        private CheckBox checkBoxLimparMemoria;
        private Label label11;
        private NumericUpDown numericUpDownAvancoEtq;
        private Label label12;
        private NumericUpDown numericUpDownVelocidade;
        private Label label14;
        private NumericUpDown numericUpDownTemperatura;
        private Label label15;
        private ComboBox comboBoxModelo;
        private Label label16;
        private NumericUpDown numericUpDownCopias;
        private TextBox txbBuscaProduto;
        private ToolStripMenuItem todosOsProdutosToolStripMenuItem;
        private Panel panel2;
        private GroupBox groupBox1;
        private ToolStripMenuItem produtosEmPromoçãoToolStripMenuItem;
        private ToolStripMenuItem todosOsProdutosComEstoqueToolStripMenuItem;
        private DataGridViewTextBoxColumn Itens;
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Resumido;
        private DataGridViewTextBoxColumn Un;
        private DataGridViewTextBoxColumn PrecoUnit;
        private DataGridViewTextBoxColumn PrPromocao;
        private DataGridViewTextBoxColumn PrGelado;
        private DataGridViewTextBoxColumn CodFabricante;
        private DataGridViewTextBoxColumn DiasValidade;
        private DataGridViewTextBoxColumn PrVEndaPrazo;

        public EmissaoEtiqueta()
        {
            InitializeComponent();
        }

        private SizeF dimensaoItenNr
        {
            get;
            set;
        }

        private SizeF dimensaoProduto
        {
            get;
            set;

        }
        private SizeF dimensaoCodigo
        {
            get;
            set;

        }

        private SizeF dimensaoValorUnit
        {
            get;
            set;

        }
        private SizeF dimensaoQtde
        {
            get;
            set;

        }

        private SizeF dimensaoOBservacao
        {
            get;
            set;

        }

        private SizeF dimensaoValorTotal
        {
            get;
            set;

        }
        private SizeF dimensaoOperador
        {
            get;
            set;

        }


        PrintDocument printDocument;
        int largura, altura;
        Font fonte;
        SolidBrush cor;
        int y = 50, num_frase = 1, pagina = 0;
        int paginas_criadas = 0;
        int indexImpressao = 0;

        /// <summary>
        /// Prepares the form in order: default quantity, shared command connection, printer library
        /// object, default label model, user list, company data, price-column headers, and finally
        /// the saved rows of the selected user.
        /// </summary>
        private void EmissaoEtiqueta_Load(object sender, EventArgs e)
        {
            // With quantity 1 the insert button adds exactly one row per product.
            txbQuantidade.Text = "1";
            // The save handler relies on this assignment to run its statements through comando.
            comando.Connection = conn.conectar();
            // The library object is created with two empty arguments; every later use of acbrEtq
            // needs this line to have run.
            acbrEtq = new ACBrETQ("", "");
            string localEntrada = logoempresa.buscaLogoEmpresa(parametros.CodEmpresa.ToString());

            if (File.Exists(localEntrada))
            {

            }

            string modeloPadrao = "";

            // When the key is missing or empty the model combo text is left empty.
            if (ini.IniReadValue("ETIQUETA", "MODELOPADRAO") == "")
                modeloPadrao = "";
            else
                modeloPadrao = ini.IniReadValue("ETIQUETA", "MODELOPADRAO");

            cmbModeloEtiqueta.Text = modeloPadrao;



            //Preenche o combo de  usuário
            string comandoSQL1 = "select Usuario from Usuario where Inativo = 'N' or Inativo is null";
            SqlDataAdapter da1 = new SqlDataAdapter(comandoSQL1, conn.conectar());
            DataTable dt1 = new DataTable();
            dt1.Clear();
            cmbUsuario.DataSource = null;
            da1.Fill(dt1);
            cmbUsuario.DataSource = dt1;
            cmbUsuario.ValueMember = "Usuario";
            cmbUsuario.DisplayMember = "Usuario";
            // The combo text is then set to the logged-in user, and that text is what selects the
            // saved rows loaded at the end of Load.
            cmbUsuario.SelectedItem = "";
            cmbUsuario.Refresh();
            conn.desconectar();

            cmbUsuario.Text = parametros.usuario;

            // Connection test only: a failure shows the exception text but Load continues with the
            // next queries.
            try
            {
                conn.conectar();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);
            }
            conn.desconectar();

            string empresa;

            // Many company columns are selected, but only Fantasia and Cnpj are read below.
            empresa = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, " +
                "isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, " +
                "IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, " +
                "isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT " +
                "FROM Empresa WHERE Codigo = @CodEmpresa";

            SqlCommand comandoempresa = new SqlCommand(empresa, conn.conectar());
            comandoempresa.Parameters.AddWithValue("@CodEmpresa", parametros.CodEmpresa.ToString());

            conn.conectar();

            SqlDataReader dtrEmpresa = comandoempresa.ExecuteReader();

            // Only the first matching row is read; with no row the name and CNPJ fields keep their
            // empty defaults.
            if (dtrEmpresa.Read())
            {
                nomeempresa = dtrEmpresa["Fantasia"].ToString();
                cnpjempresa = dtrEmpresa["Cnpj"].ToString();
            }

            conn.desconectar();


            BuscaParametros buscaparam = new BuscaParametros();
            // When the PrecoPrazoVendas parameter is off the term-price column 10 is hidden; when
            // on, columns 5 and 10 take their captions from the DescricaoPrecoVista and
            // DescricaoPrecoPrazo parameters.
            if (buscaparam.buscaParamentros("PrecoPrazoVendas") == false)
            {
                dgvProduto.Columns[10].Visible = false;
            }
            else
            {
                dgvProduto.Columns[5].HeaderText = buscaparam.buscaParamentrosString("DescricaoPrecoVista");
                dgvProduto.Columns[10].HeaderText = buscaparam.buscaParamentrosString("DescricaoPrecoPrazo");
            }

            // Loads the rows saved under the user shown in the combo, which is normally the
            // logged-in user.
            buscaEtiquetasUsuario(cmbUsuario.Text);
        }

        /// <summary>
        /// Clears the grid and refills it from EtiquetaD rows filtered only by user name, not by
        /// label code, so rows of every label that user saved appear together. Only nine values are
        /// added per row, so shelf days (9) and term price (10) stay empty for reloaded rows.
        /// </summary>
        private void buscaEtiquetasUsuario(string usuario)
        {
            dgvProduto.Rows.Clear();
            // Closes any connection left open before the helper opens it again for this query.
            conn.desconectar();

            string consulta = "SELECT CodProduto, NomeProduto, CodFabricante, Unidade, isnull(PrecoVenda,0) PrecoVenda, " + 
                "isnull(PrecoPromocao,0) PrecoPromocao, isnull(PrecoGelado,0) PrecoGelado, DescricaoResumida FROM EtiquetaD WHERE Usuario  = @Usuario";

            SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
            // A null user name is sent as an empty string, which matches only rows saved with an
            // empty user.
            cmd.Parameters.AddWithValue("@Usuario", usuario ?? "");
            conn.conectar();
            int cont = 1;
            SqlDataReader dtrEtiqueta = cmd.ExecuteReader();
            while (dtrEtiqueta.Read())
            {

                // isnull in the query turns missing prices into 0, so each parse sees a number
                // rather than an empty value; the parse follows the current culture.
                decimal precovista = decimal.Parse(dtrEtiqueta["PrecoVenda"].ToString());
                decimal precopromocao = decimal.Parse(dtrEtiqueta["PrecoPromocao"].ToString());
                decimal precogelado = decimal.Parse(dtrEtiqueta["PrecoGelado"].ToString());


                // The item number continues from the shared iten counter. Prices are shown with N2
                // in the current culture, e.g. 1234.5 becomes 1.234,50 under a comma-decimal
                // culture, which is the text InsereEtiquetaD later converts back.
                dgvProduto.Rows.Add(iten, Convert.ToInt32(dtrEtiqueta["CodProduto"]), dtrEtiqueta["NomeProduto"].ToString(), dtrEtiqueta["DescricaoResumida"].ToString(), dtrEtiqueta["Unidade"].ToString(),
                    precovista.ToString("N2"), precopromocao.ToString("N2"), precogelado.ToString("N2"), dtrEtiqueta["CodFabricante"].ToString());

                dgvProduto.ClearSelection();

                iten = iten + 1;
                cont++;
            }
            conn.desconectar();
            // Keeps the quantity label equal to the grid row count after the reload.
            atualizaTotais();

        }

        /// <summary>
        /// Fills the port combo with fixed entries and each installed printer prefixed with RAW:,
        /// fills the enum combos, sets the library log level and folder, then overwrites the
        /// controls with this terminal's EtiquetaConfiguracao row and persists the library
        /// configuration.
        /// </summary>
        private void inicializaACBR()
        {

            string terminal = ini.IniReadValue("CAIXA", "Terminal");


            cbbPortas.Items.Add("LPT1");
            cbbPortas.Items.Add("LPT2");
            cbbPortas.Items.Add("\\\\localhost\\Epson");
            cbbPortas.Items.Add("c:\\temp\\etq.txt");
            // The selected index is taken when four entries exist, so the default port is the
            // fourth, text-file entry, before the network entry and the printers are appended.
            cbbPortas.SelectedIndex = cbbPortas.Items.Count - 1;
            cbbPortas.Items.Add("TCP:192.168.0.31:9100");

            foreach (String sImpressora in PrinterSettings.InstalledPrinters)
            {
                cbbPortas.Items.Add("RAW:" + sImpressora);
            }

            //Popular combos a partir dos enumeradores
            comboBoxModelo.EnumDataSource<ETQModelo>(default(ETQModelo));
            // DPI defaults to dpi300; the other enum combos default to their enum's default value.
            comboBoxDPI.EnumDataSource<ETQDPI>(ETQDPI.dpi300);
            comboBoxBackFeed.EnumDataSource<ETQBackFeed>(default(ETQBackFeed));
            cmbPageCode.EnumDataSource<ETQPageCode>(default(ETQPageCode));

            // Library logging at level 4 is written to a Docs folder under the startup path, which
            // is created here if absent.
            acbrEtq.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogNivel", "4");

            //Log
            var path = Path.Combine(Application.StartupPath, "Docs");

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            acbrEtq.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogPath", path);

            conn.desconectar();

            string cmdSQL = "select ModeloEtiqueta, Porta, Modelo, Temperatura, Terminal, DPIImpressora, Velocidade, BackFeed, AvancoEtiqueta, PaginaCodigo, NumeroCopias, LimpaMemoria " +
                "from EtiquetaConfiguracao where Terminal = @Terminal";

            SqlCommand cmd4 = new SqlCommand(cmdSQL, conn.conectar());
            // The terminal name comes from the CAIXA section of the ini file; a null value is sent
            // as an empty string.
            cmd4.Parameters.AddWithValue("@Terminal", terminal ?? "");
            conn.conectar();
            SqlDataReader drd5 = cmd4.ExecuteReader();

            // Only the first row for the terminal is used; with no row the controls keep the
            // defaults set above. Numeric columns are parsed from their text form.
            if (drd5.HasRows)
            {
                drd5.Read();

                cbbPortas.Text = drd5["Porta"].ToString();
                comboBoxModelo.Text = drd5["Modelo"].ToString();
                numericUpDownTemperatura.Value = decimal.Parse(drd5["Temperatura"].ToString());
                comboBoxDPI.Text = drd5["DPIImpressora"].ToString();
                numericUpDownVelocidade.Value = decimal.Parse(drd5["Velocidade"].ToString());
                comboBoxBackFeed.Text = drd5["BackFeed"].ToString();
                numericUpDownAvancoEtq.Value = decimal.Parse(drd5["AvancoEtiqueta"].ToString());
                cmbPageCode.Text = drd5["PaginaCodigo"].ToString();
                numericUpDownCopias.Value = decimal.Parse(drd5["NumeroCopias"].ToString());

                // Only the value "S" checks the clear-memory box; anything else, including NULL,
                // unchecks it.
                if (drd5["LimpaMemoria"].ToString() == "S")
                    checkBoxLimparMemoria.Checked = true;
                else
                    checkBoxLimparMemoria.Checked = false;

            }



            conn.desconectar();

            // Persists the library configuration including the log values written above; the
            // control values read from the table reach acbrEtq.Config only through SaveConfig.
            acbrEtq.ConfigGravar("");

        }

        /// <summary>
        /// Reloads the library configuration and shows it in the controls, the reverse of
        /// SaveConfig; enum combos are matched by value rather than by text.
        /// </summary>
        private void LoadConfig()
        {
            acbrEtq.ConfigLer("");

            //Converte o valor do componente de conf
            cbbPortas.SelectedItem = acbrEtq.Config.Porta;
            comboBoxModelo.SetSelectedValue(acbrEtq.Config.Modelo);
            numericUpDownTemperatura.Value = acbrEtq.Config.Temperatura;
            comboBoxDPI.SetSelectedValue(acbrEtq.Config.DPI);
            numericUpDownVelocidade.Value = acbrEtq.Config.Velocidade;
            comboBoxBackFeed.SetSelectedValue(acbrEtq.Config.BackFeed);
            cmbPageCode.SetSelectedValue(acbrEtq.Config.PaginaDeCodigo);
            numericUpDownAvancoEtq.Value = acbrEtq.Config.Avanco;
            checkBoxLimparMemoria.Checked = acbrEtq.Config.LimparMemoria;
        }

        /// <summary>
        /// Copies the controls into acbrEtq.Config and persists it; the numeric casts drop any
        /// fraction, e.g. 12.7 becomes 12.
        /// </summary>
        private void SaveConfig()
        {
            acbrEtq.Config.Porta = cbbPortas.Text;
            acbrEtq.Config.Modelo = comboBoxModelo.GetSelectedValue<ETQModelo>();
            acbrEtq.Config.Temperatura = (int)numericUpDownTemperatura.Value;
            acbrEtq.Config.DPI = comboBoxDPI.GetSelectedValue<ETQDPI>();
            acbrEtq.Config.Velocidade = (int)numericUpDownVelocidade.Value;
            acbrEtq.Config.BackFeed = comboBoxBackFeed.GetSelectedValue<ETQBackFeed>();
            acbrEtq.Config.PaginaDeCodigo = cmbPageCode.GetSelectedValue<ETQPageCode>();
            acbrEtq.Config.Avanco = (int)numericUpDownAvancoEtq.Value;
            acbrEtq.Config.LimparMemoria = checkBoxLimparMemoria.Checked;

            acbrEtq.ConfigGravar("");
        }


        /// <summary>
        /// Escape closes the form only when no saved label is loaded (empty code) and the user
        /// confirms; with a code loaded it clears the screen instead. Enter is turned into Tab, and
        /// Shift+Enter into Shift+Tab, to move focus between fields.
        /// </summary>
        private void EmissaoEtiqueta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                if (txbCodigo.Text == "")
                {
                    // The DialogResult is compared by its upper-cased name, so only a Yes answer
                    // closes.
                    if ((MessageBox.Show("Confirma Saída da Etiqueta?", "Etiqueta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString().ToUpper() == "YES")
                    {
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder a etiqueta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    LimpaTela();
                    txbCodigo.Text = "";
                    txbCodigo.Focus();

                }

            }


            if (e.KeyCode == Keys.Return)
            {

                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }


        }

        /// <summary>
        /// Swallows the Enter character so only the Tab sent from KeyDown takes effect.
        /// </summary>
        private void EmissaoEtiqueta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }


        }

        /// <summary>
        /// Requires a product code, then calls insereProduto once per unit of quantity, each call
        /// adding its own row and running its own query; e.g. quantity 3 on item counter 5 adds
        /// rows 5, 6 and 7.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodProduto.Focus();
            }
            else
            {
                for (int i = 1; i <= int.Parse(txbQuantidade.Text); i++)
                {
                    insereProduto(txbCodProduto.Text);
                }

                // After inserting, the product fields are reset and focus goes to the search box
                // for the next product.
                txbCodProduto.Text = "";
                txbQuantidade.Text = "1";
                txbNomeProduto.Text = "";
                txbBuscaProduto.Focus();

            }
        }

        /// <summary>
        /// Reads one product with its price row for the current company and appends it as a grid
        /// row; an unknown code or a product without a price row for this company adds nothing,
        /// though the count is still refreshed.
        /// </summary>
        private void insereProduto(string codigoproduto)
        {

            conn.desconectar();

            // PrecoVenda has its dots replaced by commas in SQL so that decimal.Parse below reads
            // it under a comma-decimal culture.
            string consultapro = "SELECT prd.Codigo, Descricao, prd.CodFabricante, isnull(prd.ValidadeBalanca,0) ValidadeBalanca, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, " +
                "isnull(PrecoPromocao,0) PrecoPromocao, isnull(DiferencaGelado,0) DiferencaGelado, PermiteDecimal, DescricaoResumida, isnull(pre.PrecoVendaPrazo,0) PrecoVendaPrazo " +
                "FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                "WHERE prd.Codigo = @CodProduto and pre.CodEmp = @CodEmp";

            SqlCommand comandoProd = new SqlCommand(consultapro, conn.conectar());
            comandoProd.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
            comandoProd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader dtrProd = comandoProd.ExecuteReader();

            if (dtrProd.Read())
            {
                // The term price is parsed first; isnull in the query makes it 0 when missing.
                decimal precovendavista = 0, precopromocao = 0, precogelado = 0, precovendaprazo = (decimal.Parse(dtrProd["PrecoVendaPrazo"].ToString()));

                precovendavista = decimal.Parse(dtrProd["PrecoVenda"].ToString());

                VerificaPrecoPromocaoProduto verificaprecopromocao = new VerificaPrecoPromocaoProduto();

                // A non-zero promotion price from the helper replaces the default of 0; the helper
                // is called once to test and again to read the value.
                if (verificaprecopromocao.buscaPrecoPromocao(int.Parse(dtrProd["Codigo"].ToString()), parametros.CodEmpresa) != 0)
                {
                    precopromocao = verificaprecopromocao.buscaPrecoPromocao(int.Parse(dtrProd["Codigo"].ToString()), parametros.CodEmpresa);
                }

                // The chilled price adds DiferencaGelado to the promotion price when one exists,
                // else to the cash price; e.g. cash 10.00, promotion 8.50, difference 1.00 gives
                // 9.50, and with no promotion 11.00.
                if (precopromocao > 0)
                    precogelado = precopromocao + decimal.Parse(dtrProd["DiferencaGelado"].ToString());
                else
                    precogelado = precovendavista + decimal.Parse(dtrProd["DiferencaGelado"].ToString());

                // Unlike reloaded rows, inserted rows fill all eleven columns, including shelf
                // days (9) and term price (10).
                dgvProduto.Rows.Add(iten, codigoproduto,
                     dtrProd["Descricao"].ToString(), dtrProd["DescricaoResumida"].ToString(), dtrProd["Unidade"].ToString(), precovendavista.ToString("N2"),
                     precopromocao.ToString("N2"), precogelado.ToString("N2"), dtrProd["CodFabricante"].ToString(), dtrProd["ValidadeBalanca"].ToString(), precovendaprazo.ToString("N2"));

                dgvProduto.ClearSelection();

                iten = iten + 1;

                //aqui estou mandando o scroll ir para a última linha do grid
                dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;

            }
            conn.desconectar();

            atualizaTotais();
        }

        /// <summary>
        /// The quantity label shows the grid row count, which equals the number of labels listed.
        /// </summary>
        private void atualizaTotais()
        {
            lblQuantidade.Text = dgvProduto.RowCount.ToString();
        }

        /// <summary>
        /// Resets the grid, fields and item counter so the next label starts at item 1; it also
        /// re-enables the code box, empties txbCodigo and puts focus back on it.
        /// </summary>
        public void LimpaTela()
        {
            dgvProduto.Rows.Clear();

            txbNomeProduto.Text = "";

            lblQuantidade.Text = "0";

            txbCodigo.Text = "";

            txbDescricaoEtiqueta.Text = "";

            iten = 1;
            txbCodigo.Enabled = true;
            txbCodigo.Focus();
            txbQuantidade.Text = "1";

            toolUsuariodata.Text = "";
        }
        /// <summary>
        /// An empty txbCodigo saves a new label after checking the description and that the grid
        /// has rows; a filled one rewrites the existing label's header and detail rows from the
        /// grid.
        /// </summary>
        private void gravarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                if (txbDescricaoEtiqueta.Text == "")
                {
                    MessageBox.Show("Descrição não pode ficar vazio!");
                    txbDescricaoEtiqueta.Focus();
                }
                else
                {
                    if (dgvProduto.RowCount < 1)
                    {
                        MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {

                        conn.desconectar();
                        conn.conectar();

                        // The header stores the movement and last-save times from the database
                        // clock and the current user and company.
                        comando.CommandText = "INSERT INTO EtiquetaC(Descricao, DataMovimento, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodEmp) " +
                            "VALUES (@Descricao,getdate(), getdate(), @Usuario, @CodEmp)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Descricao", txbDescricaoEtiqueta.Text);
                        // A null current user is stored as a database NULL.
                        comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? DBNull.Value);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());

                        comando.ExecuteNonQuery();

                        conn.desconectar();

                        // This local variable hides the public field codigo, which this path
                        // leaves unchanged.
                        int codigo = buscaCodigoEtiqueta();

                        codetiqueta = codigo;

                        // The detail rows are written under the code returned by
                        // buscaCodigoEtiqueta after the header insert.
                        InsereEtiquetaD(codigo);

                        LimpaTela();

                        MessageBox.Show("Etiqueta gravada com sucesso!", "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                    }
                }
            }
            else
            {
                conn.desconectar();
                conn.conectar();

                // Deleting every detail row first makes the saved set match the grid exactly,
                // including rows removed from the grid.
                comando.CommandText = "delete from EtiquetaD where CodEtiquetaC = @Codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                comando.ExecuteNonQuery();

                conn.desconectar();

                conn.desconectar();

                conn.conectar();

                comando.CommandText = "update EtiquetaC set Descricao = @Descricao, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where Codigo = @Codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Descricao", txbDescricaoEtiqueta.Text);
                comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? DBNull.Value);
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                comando.ExecuteNonQuery();

                conn.desconectar();

                // txbCodigo is parsed as an integer here, so it has to hold a numeric code.
                InsereEtiquetaD(int.Parse(txbCodigo.Text));

                MessageBox.Show("Etiqueta gravada com sucesso!", "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                LimpaTela();
            }
        }

        /// <summary>
        /// Inserts one EtiquetaD row per grid row under the given header code, building a new
        /// command for each row. Any exception is shown as a message and stops the loop, leaving
        /// the rows already inserted in place. Columns 9 and 10 are not saved.
        /// </summary>
        public void InsereEtiquetaD(int codetiqueta)
        {
            string consultaSQL = "insert into EtiquetaD (CodEtiquetaC, CodProduto, NomeProduto, Unidade, PrecoVenda, PrecoPromocao, PrecoGelado, " +
                "CodEmp, DescricaoResumida, CodFabricante) values (@CodEtiquetaC, @CodProduto, @NomeProduto, @Unidade, @PrecoVenda, @PrecoPromocao, @PrecoGelado, " +
                "@CodEmp, @DescricaoResumida, @CodFabricante)";

            try
            {
                conn.desconectar();
                conn.conectar();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand cmd = new SqlCommand(consultaSQL, conn.conectar());

                    // Converts the displayed price back to dot-decimal text: "1.234,50" loses its
                    // dots to give "1234,50", then the comma becomes a dot, giving "1234.50",
                    // which is passed as a string parameter.
                    string precovista = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    precovista = precovista.Replace(".", "");
                    precovista = precovista.Replace(',', '.');

                    string precopromocao = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                    precopromocao = precopromocao.Replace(".", "");
                    precopromocao = precopromocao.Replace(',', '.');

                    string precogelado = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                    precogelado = precogelado.Replace(".", "");
                    precogelado = precogelado.Replace(',', '.');

                    cmd.Parameters.AddWithValue("@CodEtiquetaC", codetiqueta);
                    cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                    cmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                    cmd.Parameters.AddWithValue("@DescricaoResumida", dgvProduto.Rows[i].Cells[3].Value);
                    cmd.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[4].Value);
                    cmd.Parameters.AddWithValue("@PrecoVenda", precovista);
                    cmd.Parameters.AddWithValue("@PrecoPromocao", precopromocao);
                    cmd.Parameters.AddWithValue("@PrecoGelado", precogelado);
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    cmd.Parameters.AddWithValue("@CodFabricante", dgvProduto.Rows[i].Cells[8].Value);

                    cmd.CommandText = consultaSQL;
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// parametros.codigo is zeroed before opening the search dialog, so a zero afterwards means
        /// nothing was chosen.
        /// </summary>
        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            BuscaEtiqueta buscaEtiqueta = new BuscaEtiqueta();
            buscaEtiqueta.ShowDialog();

            if (parametros.codigo != 0)
            {
                // The screen is cleared before the chosen code is written, because LimpaTela
                // empties txbCodigo; a filled code makes the save handler take the update path.
                LimpaTela();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }

        }
    }
}
