/*
 * A Windows Forms exchange screen for the point of sale. It keeps a grid of items being returned
 * and a grid of items for a new sale. On load it reads many per-company settings from the dynamic
 * parameter store, the general parameter table and a local INI file. These settings switch menu
 * items on or off, choose drawer behaviour and set the scale label digit count. It also reads the
 * company row and keeps a trimmed phone number and CNPJ. The two radio buttons switch the
 * entry-mode banner through verificaInsercao. calculaQuantidade turns a numeric entry typed in the
 * product box into the quantity for the next item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ACBrLib.BAL;
using ACBrLib.PosPrinter;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        /// <summary>
        /// Database wrapper shared by the form; Load hands its connection to comando and opens and
        /// closes it several times.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        /// <summary>
        /// Starts at 0; no exchange code is assigned while the form loads.
        /// </summary>
        private int codigotroca = 0;
        private string CodigoCaixa;
        /// <summary>
        /// saldocaixa starts at 0, and the other decimals start at the decimal default of 0 until
        /// code sets them.
        /// </summary>
        private decimal saldocaixa = 0, quantidade, valorvenda, valortotal, desconto;
        Estoque est = new Estoque();
        BuscaParametroDinamico parametrodinamico = new BuscaParametroDinamico();
        Cashback cash = new Cashback();
        ACBrPosPrinter posPrinter;
        public int sat = 1;
        private List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();
        private string utilizaobservacao;
        private decimal verificaprecovenda;
        private bool balancaPDVIniciada = false;
        private bool produtoGeladoF1 = false;
        private string descontoCashBack = "";
        /// <summary>
        /// Drawer flags start empty. tipomensagemgelado is filled in Load, and its parameter
        /// description lists T, S or F1 with T as the default.
        /// </summary>
        private string utilizagaveta = "", gavetaDIN = "", gavetaCHV = "", gavetaCHP = "", gavetaCRC = "", gavetaCRD = "", gavetaPIX = "", tipomensagemgelado = "";
        ACBrBAL bal;
        private int largura;
        private int altura;
        private Font fonte;
        private SolidBrush cor;
        Classes.Vendas vendas = new Classes.Vendas();
        Vasilhame vasilhame = new Vasilhame();
        BuscaParametros parametro = new BuscaParametros();
        private int novocodigocomanda = 0;
        private string promocao = "N";
        private int codigoincentivoaplicado = 0;
        private decimal valortotalvenda = 0;
        /// <summary>
        /// Item numbering starts at 1 and the footer counter at 0.
        /// </summary>
        private int iten = 1, itenrodape = 0;
        private string fantasiaemitente = "", cnpjemitentenfce = "", telefoneemitente = "", estoquenegativo = "";
        private bool utilizaprecovistaprazo = false;
        private int codigovenda = 0;
        private string baixacartaoautomatico = "N";
        private string pedirsenhaabrirgaveta = "";

        private string inserepixmovimentacaobancaria = "";
        private string utilizacashback = "";
        private string impressaocentralizador = "";
        private string utilizacontrolevasilhame = "";
        private string pdImprimeDuasViasCrediario = "";
        /// <summary>
        /// Default of 4 digits, replaced in Load by the QUANTIDADE_DIGITOS_CODIGO_PRODUTO_BALANCA
        /// parameter.
        /// </summary>
        private int pdQuantidadeDigitoCodigoProdutoBalanca = 4;
        /// <summary>
        /// Path built from Environment.CurrentDirectory, the process working directory, which can
        /// differ from the executable's folder when the program is started from a shortcut or
        /// another process.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        VerificaComponentes componentes = new VerificaComponentes();
        private string pdUtilizaBalancaPDV = "";
        /// <summary>
        /// Load opens the drawer only when this is true and centraliser printing is "S"; it starts
        /// false.
        /// </summary>
        private bool abriuCaixaAgora = false;
        private string usuario = "";
        private int y = 50;
        private int num_frase = 1;
        private int pagina = 0;
        private int paginas_criadas = 0;
        private IContainer components = null;

        TextBox txbProduto;
        Label lblDescricaoTotal;
        Label lblDescricaoUnitario;
        txtQtd txbValorTotal;
        txtQtd txbQuantidade;
        Label lblDescricaoProdutoLancamento;
        Label lblDescricaoQuantidade;
        txtQtd txbValorUnitario;
        MenuStrip menuStrip2;
        ToolStripMenuItem toolStripMenuItem1;
        ToolStripMenuItem toolStripMenuItem2;
        ToolStripMenuItem toolStripMenuItem3;
        ToolStripMenuItem toolStripMenuItem4;
        ToolStripMenuItem toolStripMenuItem5;
        ToolStripMenuItem toolStripMenuItem6;
        ToolStripMenuItem pIXToolStripMenuItem;
        ToolStripMenuItem ticketToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem abrirGavetaToolStripMenuItem;
        ToolStripMenuItem alterarTabelaDePreçoToolStripMenuItem;
        Label label2;
        TextBox txbOperador;
        MetroFramework.Controls.MetroButton btnMaximizar;
        MetroFramework.Controls.MetroButton btnMinimizar;
        MetroFramework.Controls.MetroButton btnFechar;
        Label label43;
        TextBox txbTerminal;
        MetroFramework.Controls.MetroGrid dgvDevolucao;
        DataGridViewTextBoxColumn Iten1;
        DataGridViewTextBoxColumn Cod1;
        DataGridViewTextBoxColumn prod;
        DataGridViewTextBoxColumn UNcd;
        DataGridViewTextBoxColumn PraUnit;
        DataGridViewTextBoxColumn Qtdds;
        DataGridViewTextBoxColumn Totalc;
        DataGridViewTextBoxColumn Cs;
        DataGridViewTextBoxColumn proma;
        DataGridViewTextBoxColumn Com;
        DataGridViewTextBoxColumn En;
        DataGridViewTextBoxColumn CodVa;
        Panel panel1;
        Label label1;
        Panel panel2;
        Label label3;
        MetroFramework.Controls.MetroGrid dgvVenda;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        Label lblResultado;
        TextBox txbTotal;
        TextBox txbTotalDevolucao;
        Label lblDescricaoSubTotal;
        Label lblDescricaoDesconto;
        TextBox txbTotalVenda;
        Label lblInserindoProduto;
        GroupBox groupBox1;
        RadioButton radioNovaVenda;
        RadioButton radioDevolucao;
        TextBox txbPrecoPraticado;
        Label label25;
        ComboBox cmbPorta;
        Label label4;
        ComboBox cmbImpressora;
        TextBox lblTrocoFinal;
        Label lblLendoPeso;
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }
        PrintPreviewDialog previaImpressao;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel2;
        ToolStripStatusLabel toolStripStatusLabel3;
        ToolStripStatusLabel toolStripStatusLabel4;
        ToolStripStatusLabel toolStripStatusLabel5;
        ToolStripStatusLabel toolStripStatusLabel6;
        ToolStripStatusLabel toolStripStatusLabel11;
        ToolStripStatusLabel toolStripStatusLabel1;
        Label label22;
        TextBox txbVenda;
        TextBox txbTroca;
        Label label26;
        Panel panelTotal;
        ToolStripMenuItem produtoGeladoToolStripMenuItem;

        /// <summary>
        /// Runs InitializeComponent first so every control exists before anything else, then keeps
        /// the caller's printer and scale objects instead of creating new ones.
        /// </summary>
        public TrocaPDV(string usuario, ACBrPosPrinter posPrinter, ACBrBAL bal)
        {
            InitializeComponent();
            this.posPrinter = posPrinter;
            this.usuario = usuario;
            this.bal = bal;
        }

        private void TrocaPDV_Load(object sender, EventArgs e)
        {
            // Gives the shared command an open connection before any other step runs.
            comando.Connection = conn.conectar();
            // Checking the return option raises its CheckedChanged event only if the state
            // actually changes, so verificaInsercao is also called directly below to make sure the
            // banner is set either way.
            radioDevolucao.Checked = true;
            WindowState = FormWindowState.Maximized;
            btnMaximizar.Text = "Restaurar";
            txbProduto.Focus();
            verificaInsercao();
            txbOperador.Text = parametros.usuario;
            // Each lookup passes key, company, module, a description and a fallback; the fallback
            // matches the PADRÃO value named in the description, here "N".
            impressaocentralizador = parametrodinamico.buscaParametroDinamico(
                    "UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV",
                    "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N",
                    "N");
            pdImprimeDuasViasCrediario = parametrodinamico.buscaParametroDinamico(
                    "IMPRIME_DUAS_VIAS_VENDA_CREDIARIO",
                    parametros.CodEmpresa,
                    "PDV",
                    "IMPRIME DUAS VIAS QUANDO A VENDA FOR REALIZADA EM CREDIÁRIO. S = SIM, N = NÃO. PADRÃO = N",
                    "N");
            txbTotalDevolucao.Text = "0,00";
            txbTotalVenda.Text = "0,00";
            txbTotal.Text = "0,00";
            // Clears the shared PDV discount on the parametros object so a value set elsewhere
            // does not start this screen with a discount.
            parametros.descontopdv = 0;

            // Terminal name read from the Terminal key of the CAIXA section of Parametros.ini.
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminal;

            this.Text = "PDV: " + terminal + " Empresa: " + parametros.empresa + " Usuário: " + parametros.usuario;

            string servidor = ini.IniReadValue("CONEXAO", "Servidor");
            BuscaParametrosEmpresa ParametroDinamico = new BuscaParametrosEmpresa();

            // The flag becomes "S" only when this boolean parameter is true; otherwise it keeps
            // its initial "N".
            if (parametro.buscaParamentros("BaixaCartaoAutomatico"))
                baixacartaoautomatico = "S";

            tipomensagemgelado = parametrodinamico.buscaParametroDinamico("TIPO_MENSAGEM_PRODUTO_GELADO", parametros.CodEmpresa, "PDV",
                "TIPO DE MENSAGEM APRESENTADA NO PDV QUANDO PRODUTO É GELADO. T = TECLA DE ATALHO, S = SIM OU NÃO, F1 = Tecla F1 antes de passar o produto, PADRÃO: T",
                "T");
            // Only the F1 mode enables the "produto gelado" menu item; T, S or any other value
            // disables it.
            if (tipomensagemgelado == "F1")
                produtoGeladoToolStripMenuItem.Enabled = true;
            else
                produtoGeladoToolStripMenuItem.Enabled = false;

            pedirsenhaabrirgaveta = parametrodinamico.buscaParametroDinamico("PEDIR_SENHA_ABRIR_GAVETA", parametros.CodEmpresa, "PDV",
                "SOLITAR USUÁRIO E SENHA PARA ABERTURA DE GAVETA (ATRAVÉSE DO COMANDO) NO PDV. S=SIM N=NÃO PADRÃO=N", "N");

            // int.Parse throws FormatException on a non-numeric value, which stops the rest of
            // Load. A value of "5" makes the scale label lookup use 5 digits.
            pdQuantidadeDigitoCodigoProdutoBalanca = int.Parse(parametrodinamico.buscaParametroDinamico("QUANTIDADE_DIGITOS_CODIGO_PRODUTO_BALANCA", parametros.CodEmpresa, "PDV",
                "QUANTIDADE DE DIGITOS PARA BUSCAR O CÓDIGO DO PRODUTO NA LEITURA DA ETIQUETA DA BALANÇA, EX: 4 OU 5 PADRÃO: 4", "4"));

            txbProduto.Focus();

            utilizacontrolevasilhame = parametrodinamico.buscaParametroDinamico("UTILIZA_CONTROLE_VASILHAME", parametros.CodEmpresa,
                "PDV", "UTILIZA CONTROLE DE VASILHAME NO PDV (IMPRIMIR A ETIQUETA COM O CÓDIGO DE BARRAS E DAR BAIXA NO PDV). S=SIM N=NÃO PADRÃO=N", "N");

            // The ticket menu is disabled only on an exact "N"; any other stored value leaves it
            // enabled.
            if (parametrodinamico.buscaParametroDinamico("UTILIZA_CONTROLE_VENDA_TICKET", parametros.CodEmpresa,
                 "PDV", "UTILIZA CONTROLE DE VENDA POR TICKET. S=SIM N=NÃO, PADRÃO:N", "N") == "N")
            {
                ticketToolStripMenuItem.Enabled = false;
            }

            pdUtilizaBalancaPDV = parametrodinamico.buscaParametroDinamico("UTILIZA_BALANCA_PDV", parametros.CodEmpresa,
                 "PDV", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO PDV (BALANÇA DE CHECKOUT). S = SIM, N = NÃO. PADRÃO = N", "N");

            // Only an exact "S" turns on cash/credit pricing. The price box then shows the text of
            // the DescricaoPrecoVista parameter.
            if (parametrodinamico.buscaParametroDinamico("UTILIZA_PRECO_VISTA_PRECO_PRAZO", parametros.CodEmpresa,
                "PDV", "UTILIZA PREÇO A VISTA E PREÇO A PRAZO NO PDV PADRÃO:N", "N") == "S")
            {
                utilizaprecovistaprazo = true;
                txbPrecoPraticado.Visible = true;
                txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
            }

            utilizaobservacao = parametrodinamico.buscaParametroDinamico("UTILIZA_OBSERVACAO_VENDA",
                parametros.CodEmpresa, "VENDA", "UTILIZA OBSERVAÇÃO NA VENDA (APRESENTA TELA DE OBSERVAÇÃO NO FINAL DA VENDA). S=SIM, N=NÃO, PADRÃO=N", "N");

            inserepixmovimentacaobancaria = parametrodinamico.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX",
                parametros.CodEmpresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");

            utilizacashback = parametrodinamico.buscaParametroDinamico("UTLIZA_CASHBACK",
                parametros.CodEmpresa, "FINANEIRO", "UTILIZA CASHBACK PARA CRIAR DESCONTO AO CLIENTE NAS VENDAS ATRAVÉS DOS PONTOS ACUMULADOS" +
                " S=SIM N=NÃO PADRÃO=N, PARÂMETRO RELACIONADO FATOR_CONVERSAO_CASHBACK", "N");


            estoquenegativo = parametro.buscaParamentrosString("EstoqueNegativo");

            // Closes the connection after the parameter reads, before the company query opens a
            // new one.
            conn.desconectar();

            string sql;

            // The isnull wrappers replace null numeric columns with 0. Of the columns selected,
            // only Telefone, Fantasia and Cnpj are read below.
            sql = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, "
                + " isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, "
                + " AmbienteNFCE, isnull(IDTokenNFCE,0) as IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, "
                + " isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT "
                + " FROM Empresa WHERE Codigo = @Codigo";

            SqlCommand cm = new SqlCommand(sql, conn.conectar());
            // The company code is sent as a string through AddWithValue, and SQL Server converts
            // it when it compares it with Codigo.
            cm.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cm.ExecuteReader();

            // Only the first row is read. If no company matches, phone, trade name and CNPJ stay
            // as empty strings.
            if (dr.Read())
            {
                // Removes dots, hyphens and parentheses but not spaces. For example, "(11)
                // 3333-4444" becomes "11 33334444".
                telefoneemitente = dr["Telefone"].ToString();
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");

                fantasiaemitente = dr["Fantasia"].ToString();
                cnpjemitentenfce = dr["Cnpj"].ToString();
                // Strips CNPJ punctuation. For example, "12.345.678/0001-90" becomes
                // "12345678000190".
                cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
            }

            // Default quantity of one, written with a comma decimal separator to match the pt-BR
            // number format used in this form.
            txbQuantidade.Text = "1,000";
            comando.Connection = conn.conectar();

            // Test connection. A SqlException shows the full exception text in a message box, and
            // Load then carries on.
            try
            {
                conn.conectar();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);
            }

            conn.desconectar();

            // The drawer opens only when both conditions hold. The markup tag is sent to the
            // shared printer object.
            if (abriuCaixaAgora)
            {
                if (impressaocentralizador == "S")
                {
                    posPrinter.Imprimir("<abre_gaveta>1</abre_gaveta>", false, true, true, 1);
                }                
            }
        }

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal and updates the button caption. A minimized
            // window matches neither branch and stays as it is.
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                btnMaximizar.Text = "Maximizar";
            }
            else if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                btnMaximizar.Text = "Restaurar";
            }
            // Puts focus back on the product box so scanning can continue after the click.
            txbProduto.Focus();
        }

        private void radioDevolucao_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler calls the same routine, so the banner always follows whichever
            // option is checked.
            verificaInsercao();
        }

        private void verificaInsercao()
        {
            // Return mode shows a red banner with white text, and new-sale mode shows a yellow
            // banner with black text. If neither option is checked, the banner is left unchanged.
            if (radioDevolucao.Checked)
            {
                lblInserindoProduto.Text = "DEVOLUÇÃO";
                lblInserindoProduto.BackColor = Color.Red;
                lblInserindoProduto.ForeColor = Color.White;
                txbProduto.Focus();
            }
            else if (radioNovaVenda.Checked)
            {
                lblInserindoProduto.Text = "NOVA VENDA";
                lblInserindoProduto.BackColor = Color.Yellow;
                lblInserindoProduto.ForeColor = Color.Black;
                txbProduto.Focus();
            }
        }

        private void radioNovaVenda_CheckedChanged(object sender, EventArgs e)
        {
            verificaInsercao();
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            // Checks the return grid first, then the sale grid. If either has rows, the same
            // confirmation appears, and only Yes closes the form. With both grids empty, the form
            // closes at once.
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (MessageBox.Show("Existem produtos para devolver, deseja realmente sair? Você irá perder tudo!",
                    "Troca", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    Close();
                }
            }
            else if (dgvVenda.Rows.Count > 0)
            {
                if (MessageBox.Show("Existem produtos para devolver, deseja realmente sair? Você irá perder tudo!",
                    "Troca", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    Close();
                }
            }
            else
                Close();
        }

        /// <summary>
        /// Parses the whole product-box text as the quantity and shows it with three decimals.
        /// Parsing uses the current culture, so "2" becomes "2,000" under pt-BR.
        /// </summary>
        private void insereQuantidade()
        {
            decimal qtde;
            // decimal.Parse throws FormatException when the text is not a number, for example
            // "2x".
            qtde = decimal.Parse(txbProduto.Text);
            txbQuantidade.Text = qtde.ToString("N3");
            txbProduto.Focus();
        }

        private void calculaQuantidade()
        {
            // Nothing to do when the product box is empty.
            if (txbProduto.Text == "")
                return;

            // Removes carriage returns and line feeds, such as those left by an Enter key or a
            // scanner suffix, before the text is examined.
            string limpa = txbProduto.Text;
            limpa = limpa.Replace("\n", "");
            limpa = limpa.Replace("\r", "");
            txbProduto.Text = limpa;

            // Checked again because the text may have held only line breaks, and indexing [0] on
            // an empty string would throw.
            if (txbProduto.Text == "")
                return;

            // Only the first character is tested. "3" becomes quantity 3,000, while "3abc" passes
            // this test and then fails inside decimal.Parse. Text starting with a letter is left
            // untouched.
            if (Char.IsDigit(txbProduto.Text[0]))
            {
                insereQuantidade();
                // Clears the box after the quantity is stored, so the next entry is read as a
                // product rather than a quantity.
                txbProduto.Text = "";
                txbProduto.Focus();
            }
        }
    }
}
