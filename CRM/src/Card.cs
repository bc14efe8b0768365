/*
 * Windows Forms screen that loads and edits one CRM card: the card header from CRMC, its product
 * and service items, notes, agenda entries and sent e-mails, plus helpers that turn quantity and
 * price into line totals. The constructor stores the card code and user name and, for a new card
 * (code 0), preselects the funnel stage. Card_Load then opens the shared command's connection,
 * renames the stage radios from CRMEtapas, fills the user combos, applies system parameters and,
 * for an existing card, calls buscaCard. buscaCard fills the grids, sets the next item numbers and
 * the summed quantity, then calls buscaProdutosConsumidos and atualizaTotais. Enter moves focus
 * like Tab and Escape closes the form.
 */
using Principal;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CRM
{
    public partial class Card : Form
    {
        #region "Controles"
        private TabControl tabCard;
        private TabPage tabAnotacao;
        private TabPage tabEmail;
        private TabPage tabaAgenda;
        private DataGridView dgvAnotacao;
        private Button btnInserirAnotacao;
        private Label label1;
        private TextBox txbAnotacao;
        private TextBox txbDataCriacaoCard;
        private Label label2;
        private GroupBox groupBox1;
        private RadioButton radioFechamento;
        private RadioButton radioNegociacao;
        private RadioButton radioFollowUp;
        private RadioButton radioEnvioProposta;
        private RadioButton radioReuniaoAgendada;
        private Label label3;
        private TextBox txbUsuarioUltimaAlteracao;
        private Label label4;
        private TextBox txbDataUltimaAlteracao;
        private Label label5;
        private Label label6;
        private TextBox txbTotalGeral;
        private Label label7;
        private TextBox txbTotalProduto;
        private Label lblServicos;
        private TextBox txbTotalServico;
        private Label label17;
        private TextBox txbDescricaoCard;
        private Label label20;
        private TextBox txbCodigo;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton3;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private MenuStrip menuCliente;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem buscarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private ComboBox cmbUsuario;
        private Label label21;
        private ComboBox cmbStatus;
        private Label label22;
        private TextBox txbNomeCliente;
        private TextBox txbCodCliente;
        private Label label23;
        private GroupBox groupBox2;
        private CheckBox chkTelegram;
        private CheckBox chkEmail;
        private CheckBox chkLigacao;
        private CheckBox chkWhats;
        private TextBox txbEmail;
        private Label label24;
        private TextBox txbTelefone;
        private Label label25;
        private TextBox txbCelular;
        private Label label26;
        private TabPage tabPage1;
        private TabPage tabServicos;
        private Panel panelItemServico;
        private Label lblServicoAlterando;
        private Label label18;
        private Label lblItemServico;
        private Panel panel4;
        private TextBox txbNomeServico;
        private Button btnInserirServico;
        private txtValor txbPrecoTotalServico;
        private txtValor txbPrecoUnitarioServico;
        private Label label9;
        private Label label10;
        private txtQtd txbQuantidadeServico;
        private Label label11;
        private Label label12;
        private TextBox txbCodServico;
        private DataGridView dgvServico;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private Panel panelAlterandoItem;
        private Label lblProdutoAlterando;
        private Label label19;
        private Label lblItem;
        private Panel panel1;
        private RadioButton radioPrecoPrazo;
        private RadioButton radioPrecoVista;
        private TextBox txbNomeProduto;
        private Button btnInserir;
        private txtValor txbPrecoVendaTotal;
        private txtValor txbPrecoVenda;
        private Label label13;
        private Label label14;
        private txtQtd txbQuantidade;
        private Label label15;
        private Label label16;
        private TextBox txbCodProduto;
        private DataGridView dgvProduto;
        private Button btnWhatsapp;
        private ComboBox cmbStatusAgenda;
        private Label label8;
        private Label label27;
        private MaskedTextBox txbHoraAgendamento;
        private Label label28;
        private Label label29;
        private TextBox txbDescricao;
        private DataGridView dgvAgenda;
        private Button btnInserirAgenda;
        private DataGridViewTextBoxColumn Cod;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn Hora;
        private DataGridViewTextBoxColumn Descricao;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn CodCli;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn Email;
        private DataGridViewTextBoxColumn Itenn;
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Un;
        private DataGridViewTextBoxColumn PrecoUnit;
        private DataGridViewTextBoxColumn Qtd;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn Custo;
        private DataGridViewTextBoxColumn Condicional;
        private DataGridViewTextBoxColumn Orcamento;
        private DataGridViewTextBoxColumn EAN;
        private TabPage tabPage2;
        private DataGridView dgvProdutosConsumidos;
        private Button btnEnviarEmail;
        private TextBox txbMensagemEmail;
        private Label label31;
        private TextBox txbAssunto;
        private Label label30;
        private DataGridView dgvEmail;
        private DataGridViewTextBoxColumn DataHorae;
        private DataGridViewTextBoxColumn Emai;
        private DataGridViewTextBoxColumn Assunto;
        private DataGridViewTextBoxColumn Mensagem;
        private DataGridViewTextBoxColumn codpr;
        private DataGridViewTextBoxColumn Produtos;
        private DataGridViewTextBoxColumn Quantida;
        private DataGridViewTextBoxColumn DataHora;
        private DataGridViewTextBoxColumn Anotacao;
        private DataGridViewTextBoxColumn Funil;
        private DateTimePicker datePrevisaoFechamento;
        private TextBox txbBuscaProduto;
        private TextBox txbBuscaServico;
        private Panel panel2;
        private Label label32;
        private Panel panel3;
        private Label label33;
        private ComboBox cmbUsuarioAgenda;
        private Label label34;
        private RadioButton radioImplantacao;
        private Principal.Classes_TextBox.txtDataBranco txbDataAgendamento;
        private Panel panel14dias;
        private Label label35;
        private IContainer components = null;
        #endregion

        #region "Variaveis"
        /// <summary>
        /// Card code given to the constructor; 0 means a new card. Card_Load compares it with 0 to
        /// choose the default funnel stage.
        /// </summary>
        int codigocard = 0; decimal precocusto;
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command object; its Connection is assigned in Card_Load from the Conexao
        /// instance.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        decimal precovendadigitado = 0;
        bool controladordesconto = false;
        int codigocrm = 0;
        /// <summary>
        /// Becomes true in buscaCard when the loaded card's status is anything other than "ABERTO".
        /// </summary>
        bool cardfinalizado = false;
        int linhaservico = 0;
        int linhaproduto = 0;
        public int codigo = 0;
        /// <summary>
        /// Next product item number. It starts at 1, and buscaCard sets it to the last loaded Iten
        /// plus one, so rows with Iten 1, 2 and 3 leave it at 4.
        /// </summary>
        int iten = 1;
        /// <summary>
        /// Next service item number, kept the same way as iten but from the CRMServicos rows.
        /// </summary>
        int itenservico = 1;
        /// <summary>
        /// Sum of the quantities of every product and service row that buscaCard loads. buscaCard
        /// adds to it and never resets it, so a second call adds the same quantities again.
        /// </summary>
        decimal qtdentrada = 0;
        int itenrodape = 0;
        List<parametros.FormaVendas> formasPagamento = new List<parametros.FormaVendas>();
        Estoque est = new Estoque();
        string estoquenegativo = "";
        public int sat = 1;
        /// <summary>
        /// Set to "S" or "N" in Card_Load from the "PrecoPrazoVendas" parameter, which also decides
        /// whether the cash and term price radios are shown.
        /// </summary>
        string precovistaprazo = "";
        string utilizaprecoprazo = "";
        decimal percentualdescontovendas = 0;
        string usuario = "";
        /// <summary>
        /// Parametros.ini is looked for in the process's current working directory, which may
        /// differ from the executable's folder.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        #endregion

        #region "Construtor"
        /// <summary>
        /// Stores the card code and user name and shows the code in txbCodigo, which Card_Load and
        /// buscaCard later read back as the card key.
        /// </summary>
        public Card(int codigocard, string usuario, string funil)
        {
            InitializeComponent();
            this.codigocard = codigocard;
            txbCodigo.Text = codigocard.ToString();
            this.usuario = usuario;
            // Only a new card takes its funnel stage from the funil argument; the codes RA, EP,
            // FU, NO and FC map to the five radios, and any other value leaves none checked. An
            // existing card gets its stage from the database in buscaCard.
            if (codigocard == 0)
            {
                if (funil == "RA") radioReuniaoAgendada.Checked = true;
                if (funil == "EP") radioEnvioProposta.Checked = true;
                if (funil == "FU") radioFollowUp.Checked = true;
                if (funil == "NO") radioNegociacao.Checked = true;
                if (funil == "FC") radioFechamento.Checked = true;
            }
        }
        #endregion

        private void Card_Load(object sender, EventArgs e)
        {
            BuscaParametros param = new BuscaParametros();
            BuscaParametrosEmpresa buscaorcamento = new BuscaParametrosEmpresa();
            // The shared command must get its connection here before other methods use it.
            comando.Connection = conn.conectar();
            // Stage labels are loaded first, so the radio texts already show the CRMEtapas
            // descriptions when the card's stage is checked later.
            buscaEtapas();
            txbDataAgendamento.Text = DateTime.Now.ToShortDateString();
            dgvAnotacao.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvAnotacao.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvEmail.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvEmail.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            cmbStatus.Text = "ABERTO";
            // Only active users (Inativo = 'N') are offered as card owners.
            string sqlusuario = "select Codigo, Usuario from Usuario where Inativo = 'N'";
            SqlDataAdapter usuario = new SqlDataAdapter(sqlusuario, conn.conectar());
            DataTable usu = new DataTable();
            usu.Clear();
            // DataSource is cleared before the table is filled and bound again, so the combo is
            // rebound to the new table.
            cmbUsuario.DataSource = null;
            usuario.Fill(usu);
            cmbUsuario.DataSource = usu;
            cmbUsuario.ValueMember = "Codigo";
            cmbUsuario.DisplayMember = "Usuario";
            cmbUsuario.SelectedItem = "";
            cmbUsuario.Refresh();
            // Setting Text to the logged user's name selects the matching display entry if that
            // user is in the active list.
            cmbUsuario.Text = this.usuario;

            // The agenda owner combo gets its own copy of the same active-user list, so picking an
            // agenda user does not change the card owner selection.
            string sqlusuarioagenda = "select Codigo, Usuario from Usuario where Inativo = 'N'";
            SqlDataAdapter usuarioagenda = new SqlDataAdapter(sqlusuarioagenda, conn.conectar());
            DataTable usuagenda = new DataTable();
            usuagenda.Clear();
            cmbUsuarioAgenda.DataSource = null;
            usuarioagenda.Fill(usuagenda);
            cmbUsuarioAgenda.DataSource = usuagenda;
            cmbUsuarioAgenda.ValueMember = "Codigo";
            cmbUsuarioAgenda.DisplayMember = "Usuario";
            cmbUsuarioAgenda.SelectedItem = "";
            cmbUsuarioAgenda.Refresh();
            cmbUsuarioAgenda.Text = this.usuario;

            // Dynamic parameter with default "N": unless it is set to use services, the services
            // tab is removed and the service total label and box are hidden.
            if (pd.buscaParametroDinamico("UTILIZA_SERVICO_CARD_CRM", parametros.CodEmpresaCRM, "CRM", "UTILIZA LANÇAMENTO DE SERVIÇO NO CARD DO CRM S=SIM, N=NÃO, PADRÃO=N", "N") == "N")
            {
                tabCard.TabPages.Remove(tabServicos);
                lblServicos.Visible = false;
                txbTotalServico.Visible = false;
            }
            cmbStatusAgenda.Text = "AGENDADO";
            
            // Unit and total price boxes stay editable only when the matching parameters allow
            // price changes.
            if (!param.buscaParamentros("AlteraPrecoUnitario")) txbPrecoVenda.Enabled = false;
            if (!param.buscaParamentros("AlteraPrecoTotal")) txbPrecoVendaTotal.Enabled = false;
            if (param.buscaParamentros("PrecoPrazoVendas"))
            {
                utilizaprecoprazo = "S";
                radioPrecoPrazo.Visible = true;
                radioPrecoVista.Visible = true;
                radioPrecoVista.Checked = true;
            }
            else
            {
                utilizaprecoprazo = "N";
                radioPrecoPrazo.Visible = false;
                radioPrecoVista.Visible = false;
            }
            // For an existing card the first stage is checked as a placeholder; buscaCard then
            // checks the stored stage, and the placeholder stays only when the stored Funil
            // matches none of the known codes.
            if (codigocard != 0) radioReuniaoAgendada.Checked = true;
            datePrevisaoFechamento.Text = DateTime.Now.ToShortDateString();
            // The code is read back from txbCodigo, which the constructor filled, so an existing
            // card is loaded only after all combos and parameters are set up.
            if (int.Parse(txbCodigo.Text) != 0)
            {
                buscaCard();
            }
        }
        #region "Busca Etapas"
        /// <summary>
        /// Reads every row of CRMEtapas and uses codes 1 to 5 to rename the five main stage radios;
        /// other codes are ignored and radioImplantacao keeps its designer text. Any exception is
        /// shown in a message box and the load goes on.
        /// </summary>
        private void buscaEtapas()

        {
            try
            {
                // Disconnects first so the reader below runs on a fresh connection from conectar.
                conn.desconectar();
                string sql = "select Codigo, Descricao FROM CRMEtapas";
                SqlCommand consulta = new SqlCommand(sql, conn.conectar());
                conn.conectar();
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                conn.conectar();
                SqlDataReader sqll = cmd.ExecuteReader();
                if (sqll.HasRows)
                {
                    while (sqll.Read())
                    {
                        if (sqll["Codigo"].ToString() == "1") radioReuniaoAgendada.Text = sqll["Descricao"].ToString();
                        if (sqll["Codigo"].ToString() == "2") radioEnvioProposta.Text = sqll["Descricao"].ToString();
                        if (sqll["Codigo"].ToString() == "3") radioFollowUp.Text = sqll["Descricao"].ToString();
                        if (sqll["Codigo"].ToString() == "4") radioNegociacao.Text = sqll["Descricao"].ToString();
                        if (sqll["Codigo"].ToString() == "5") radioFechamento.Text = sqll["Descricao"].ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }
        #endregion

        #region "Busca CRMC"
        private void buscaCard()
        {
            conn.desconectar();
            dgvProduto.Rows.Clear();
            dgvServico.Rows.Clear();
            dgvAnotacao.Rows.Clear();
            dgvAgenda.Rows.Clear();
            conn.desconectar();
            // SQL Server style 103 gives dd/mm/yyyy and style 14 gives hh:mi:ss:mmm, of which
            // VARCHAR(8) keeps hh:mi:ss, so the last save shows as a day-first date followed by a
            // time.
            string sqlcard = "select Descricao,  CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, convert(varchar, DataPrevisaoFechamento, 103) as DataPrevisaoFechamento, convert(varchar, DataCriacao, 103) as DataCriacao, Funil, TotalServico, TotalProduto, TotalGeral, UsuarioCard, Status, CodCliente, NomeCliente, Whats, Ligacao, Email, Telegram, EmailCliente, Telefone, Celular  from CRMC WHERE codigo = @codigo";
            SqlCommand buscacard = new SqlCommand(sqlcard, conn.conectar());
            buscacard.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            using (IDataReader leituracadastrocard = buscacard.ExecuteReader())
            {

                // Read is called once and its result is not checked, so the card code is expected
                // to exist in CRMC; with no row the column reads below throw.
                leituracadastrocard.Read();

                txbDescricaoCard.Text = leituracadastrocard["Descricao"].ToString();
                txbDataUltimaAlteracao.Text = leituracadastrocard["DataHoraUltimaGravacao"].ToString();
                txbUsuarioUltimaAlteracao.Text = leituracadastrocard["UsuarioUltimaGravacao"].ToString();
                datePrevisaoFechamento.Text = leituracadastrocard["DataPrevisaoFechamento"].ToString();
                txbDataCriacaoCard.Text = leituracadastrocard["DataCriacao"].ToString();
                cmbUsuario.Text = leituracadastrocard["UsuarioCard"].ToString();
                cmbStatus.Text = leituracadastrocard["Status"].ToString();
                txbCodCliente.Text = leituracadastrocard["CodCliente"].ToString();
                // The client name is looked up in the Cliente table by client code instead of
                // taken from the card's NomeCliente column.
                txbNomeCliente.Text = campo.buscaCampoTabela("Nome", "Cliente", txbCodCliente.Text);
                txbEmail.Text = leituracadastrocard["EmailCliente"].ToString();
                txbTelefone.Text = leituracadastrocard["Telefone"].ToString();
                txbCelular.Text = leituracadastrocard["Celular"].ToString();
                // Contact checkboxes are only ever checked here, never unchecked, so a value other
                // than "S" leaves whatever state the box already had.
                if (leituracadastrocard["Whats"].ToString() == "S") chkWhats.Checked = true;
                if (leituracadastrocard["Ligacao"].ToString() == "S") chkLigacao.Checked = true;
                if (leituracadastrocard["Email"].ToString() == "S") chkEmail.Checked = true;
                if (leituracadastrocard["Telegram"].ToString() == "S") chkTelegram.Checked = true;
                // Any status other than "ABERTO" marks the card as finished and locks the status
                // combo.
                if (leituracadastrocard["Status"].ToString() != "ABERTO")
                {
                    cardfinalizado = true;
                    cmbStatus.Enabled = false;
                }
                // Each stored funnel code checks its radio; "IM" is the only code here that
                // selects radioImplantacao.
                if (leituracadastrocard["Funil"].ToString() == "RA")
                {
                    radioReuniaoAgendada.Checked = true;
                }
                if (leituracadastrocard["Funil"].ToString() == "EP")
                {
                    radioEnvioProposta.Checked = true;
                }
                if (leituracadastrocard["Funil"].ToString() == "FU")
                {
                    radioFollowUp.Checked = true;
                }
                if (leituracadastrocard["Funil"].ToString() == "NO")
                {
                    radioNegociacao.Checked = true;
                }
                if (leituracadastrocard["Funil"].ToString() == "FC")
                {
                    radioFechamento.Checked = true;
                }
                if (leituracadastrocard["Funil"].ToString() == "IM")
                {
                    radioImplantacao.Checked = true;
                }

                DateTime dataCriacao;
                // The creation date arrives as dd/mm/yyyy text and is parsed with the current
                // culture. When parsing fails the box shows "Data inválida" and the 14-day panel
                // is hidden.
                if (DateTime.TryParse(leituracadastrocard["DataCriacao"].ToString(), out dataCriacao))
                {
                    txbDataCriacaoCard.Text = dataCriacao.ToString("dd/MM/yyyy");

                    // The elapsed time includes the current time of day: a card created 13 days
                    // ago stays under 14 and hides the panel, while one created 14 days ago at
                    // midnight and opened that afternoon gives about 14.5 and shows it.
                    if ((DateTime.Now - dataCriacao).TotalDays >= 14)
                    {
                        panel14dias.Visible = true;
                    }
                    else
                    {
                        panel14dias.Visible = false;
                    }
                }
                else
                {
                    txbDataCriacaoCard.Text = "Data inválida";
                    panel14dias.Visible = false;
                }
            }
            conn.desconectar();
            string sqlcardproduto = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCusto  FROM CRMProdutos WHERE CodCRMC  = @codigo";
            SqlCommand buscacardproduto = new SqlCommand(sqlcardproduto, conn.conectar());
            buscacardproduto.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            int linha = 1;
            using (IDataReader leituracardproduto = buscacardproduto.ExecuteReader())
            {
                while (leituracardproduto.Read())
                {
                    // Numeric columns are read as text and parsed with the current culture's
                    // number format.
                    decimal quantidade = decimal.Parse(leituracardproduto["Quantidade"].ToString()); decimal preco = decimal.Parse(leituracardproduto["PrecoTotal"].ToString());
                    decimal ven = decimal.Parse(leituracardproduto["PrecoVenda"].ToString());
                    decimal cus = decimal.Parse(leituracardproduto["PrecoCusto"].ToString());
                    // Prices and quantities are shown with format N2, two decimals with group
                    // separators, in the same column order as the product grid.
                    dgvProduto.Rows.Add(Convert.ToInt32(leituracardproduto["Iten"]), Convert.ToInt32(leituracardproduto["CodProduto"]), leituracardproduto["NomeProduto"].ToString(), leituracardproduto["Unidade"].ToString(), ven.ToString("N2"), quantidade.ToString("N2"), preco.ToString("N2"), cus.ToString("N2"));
                    dgvProduto.ClearSelection();
                    // Rows come back in no stated order, so iten ends as the Iten of the last row
                    // read plus one.
                    iten = Convert.ToInt32(leituracardproduto["Iten"]) + 1;
                    qtdentrada += quantidade;
                    linha++;
                }
            }
            conn.desconectar();

            conn.desconectar();
            string sqlserico = "SELECT Iten, CodServico, NomeServico, PrecoVenda, Quantidade, PrecoTotal, PrecoCusto  FROM CRMServicos WHERE CodCRMC  = @codigo";
            SqlCommand buscacardserico = new SqlCommand(sqlserico, conn.conectar());
            buscacardserico.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            int linhas = 1;
            using (IDataReader leituracardserico = buscacardserico.ExecuteReader())
            {
                while (leituracardserico.Read())
                {
                    decimal quantidade = decimal.Parse(leituracardserico["Quantidade"].ToString()); decimal preco = decimal.Parse(leituracardserico["PrecoTotal"].ToString());
                    decimal ven = decimal.Parse(leituracardserico["PrecoVenda"].ToString());
                    decimal cus = decimal.Parse(leituracardserico["PrecoCusto"].ToString());
                    // Service rows have no unit column, so they hold one value less than product
                    // rows.
                    dgvServico.Rows.Add(Convert.ToInt32(leituracardserico["Iten"]), Convert.ToInt32(leituracardserico["CodServico"]), leituracardserico["NomeServico"].ToString(), ven.ToString("N2"), quantidade.ToString("N2"), preco.ToString("N2"), cus.ToString("N2"));
                    dgvServico.ClearSelection();
                    // Service quantities go into the same qtdentrada sum as product quantities.
                    qtdentrada += quantidade;
                    itenservico = Convert.ToInt32(leituracardserico["Iten"]) + 1;
                    linhas++;
                }
            }
            conn.desconectar();
            conn.desconectar();
            // Notes are ordered newest first and show their date and time in the same day-first
            // format as the header.
            string sqlanotacao = "SELECT Anotacao, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Funil from CRMAnotacao where CodCRMC  = @codigo order by CRMAnotacao.DataHora desc";
            SqlCommand buscasqlanotacao = new SqlCommand(sqlanotacao, conn.conectar());
            buscasqlanotacao.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            using (IDataReader leituraanotacao = buscasqlanotacao.ExecuteReader())
            {
                while (leituraanotacao.Read())
                {
                    dgvAnotacao.Rows.Add(leituraanotacao["DataHora"].ToString(), leituraanotacao["Anotacao"].ToString(), leituraanotacao["Funil"].ToString());
                    dgvAnotacao.ClearSelection();
                }
            }
            conn.desconectar();
            conn.desconectar();
            // Agenda entries are ordered by date and then by time, and keep their Codigo as the
            // first grid column.
            string sqlagenda = "SELECT Codigo, convert(varchar, DataAgendamento, 103) as DataAgendamento, HoraAgendamento, Descricao, Status, CodCliente, NomeCliente, EmailCliente from Agenda where CodCRMC  = @codigo order by Agenda.DataAgendamento, Agenda.HoraAgendamento";
            SqlCommand buscasqlagenda = new SqlCommand(sqlagenda, conn.conectar());
            buscasqlagenda.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            using (IDataReader leituraagenda = buscasqlagenda.ExecuteReader())
            {
                while (leituraagenda.Read())
                {
                    dgvAgenda.Rows.Add(leituraagenda["Codigo"].ToString(), leituraagenda["DataAgendamento"].ToString(), leituraagenda["HoraAgendamento"].ToString(), leituraagenda["Descricao"].ToString(), leituraagenda["Status"].ToString(), leituraagenda["CodCliente"].ToString(), leituraagenda["NomeCliente"].ToString(), leituraagenda["EmailCliente"].ToString());
                    dgvAgenda.ClearSelection();
                }
            }
            conn.desconectar();
            //CRMEmail
            conn.desconectar();
            // E-mails are listed oldest first, the reverse of the notes.
            string sqlemail = "SELECT CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Email, Assunto, Mensagem from CRMEmail where CodCRMC  = @codigo order by CRMEmail.DataHora";
            SqlCommand buscasqlemail = new SqlCommand(sqlemail, conn.conectar());
            buscasqlemail.Parameters.AddWithValue("@codigo", txbCodigo.Text);
            conn.conectar();
            using (IDataReader leituraemail = buscasqlemail.ExecuteReader())
            {
                while (leituraemail.Read())
                {
                    dgvEmail.Rows.Add(leituraemail["DataHora"].ToString(), leituraemail["Email"].ToString(), leituraemail["Assunto"].ToString(), leituraemail["Mensagem"].ToString());
                    dgvEmail.ClearSelection();
                }
            }
            conn.desconectar();
            // Runs only after every grid is filled, so the consumed-products lookup and the totals
            // see the loaded items.
            buscaProdutosConsumidos();
            atualizaTotais();
        }
        #endregion

        #region "Quantidade Serviço"
        /// <summary>
        /// With no service code it warns and moves focus to the product name box. Otherwise it sets
        /// the service line total to quantity times unit price, for example 3 × 12.50 = 37.50 shown
        /// as "37.50"; text that does not parse throws, since there is no try block.
        /// </summary>
        private void QuantidadeServico()
        {

            if (txbCodServico.Text == "")
            {
                MessageBox.Show("Serviço não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbNomeProduto.Focus();
            }
            else
            {
                decimal quantidade = decimal.Parse(txbQuantidadeServico.Text.ToString()); decimal preco = decimal.Parse(txbPrecoUnitarioServico.Text.ToString());
                decimal total = quantidade * preco;
                txbPrecoTotalServico.Text = total.ToString("N2");
            }
        }
        #endregion

        #region "Calcula Preço Total"
        /// <summary>
        /// Same service total as QuantidadeServico but without the code check; any parse failure is
        /// caught and shown as the "Sem produto" message.
        /// </summary>
        private void calculaPrecoUnitarioServico()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidadeServico.Text.ToString()); decimal preco = decimal.Parse(txbPrecoUnitarioServico.Text.ToString());
                decimal total = quantidade * preco;
                txbPrecoTotalServico.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion

        #region "Quantidade"
        /// <summary>
        /// With no product code it warns and moves focus to the product name box; otherwise the
        /// product total becomes quantity times unit price, e.g. 2 × 45.00 = 90.00.
        /// </summary>
        private void Quantidade()
        {

            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbNomeProduto.Focus();
            }
            else
            {
                decimal quantidade = decimal.Parse(txbQuantidade.Text.ToString()); decimal preco = decimal.Parse(txbPrecoVenda.Text.ToString());
                decimal total = quantidade * preco;
                txbPrecoVendaTotal.Text = total.ToString("N2");
            }
        }
        #endregion

        #region "Calcula Preço Total"
        /// <summary>
        /// Sets the product total from quantity and unit price like Quantidade, but any parse
        /// failure gives the "Sem produto" message instead of an exception.
        /// </summary>
        private void calculaPrecoUnitario()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidade.Text.ToString()); decimal preco = decimal.Parse(txbPrecoVenda.Text.ToString());
                decimal total = quantidade * preco;
                txbPrecoVendaTotal.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion

        #region "Calcula Preço Unitario"
        /// <summary>
        /// Works the other way: derives the unit price from the typed total, e.g. 100 / 3 = 33.333…
        /// shown as "33.33". A zero quantity raises a division error that the catch turns into the
        /// "Sem produto" message.
        /// </summary>
        private void calculaPrecoTotal()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidade.Text.ToString()); decimal preco = decimal.Parse(txbPrecoVendaTotal.Text.ToString());
                decimal total = preco / quantidade;
                txbPrecoVenda.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion

        #region "Calcula Preço Unitario Serviço"
        /// <summary>
        /// Service form of calculaPrecoTotal: unit price = total / quantity rounded for display to
        /// two decimals, with zero quantity or unparsable text reported as "Sem produto".
        /// </summary>
        private void calculaPrecoTotalServico()
        {
            try
            {
                decimal quantidade = decimal.Parse(txbQuantidadeServico.Text.ToString()); decimal preco = decimal.Parse(txbPrecoTotalServico.Text.ToString());
                decimal total = preco / quantidade;
                txbPrecoUnitarioServico.Text = total.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion

        #region "F Enter"
        /// <summary>
        /// Escape closes the form. Enter is turned into Tab, or Shift+Tab when Shift is held, so
        /// Enter steps focus through the fields.
        /// </summary>
        private void Card_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                Close();
            }
            if(e.KeyCode == Keys.Return) SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }
        #endregion

        #region "Card Key Press"
        /// <summary>
        /// Marks the Enter character as handled so controls do not also process it after KeyDown
        /// has already moved focus.
        /// </summary>
        private void Card_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
