/*
 * Maintains one customer order closing: a header row in FechamentoPedidoC plus freight,
 * commission, invoice and plate rows keyed by the header's code, edited through a Windows Forms
 * screen over SQL Server. Load applies per-field permissions and, when given a code, fills the
 * screen through buscaFechamentoPedido; leaving the code field does the same. The grids are edited
 * only in memory, and calculaTotais recomputes the totals panel after each change. gravaFechamento
 * writes the header, then rewrites the four child tables from the grids under the header's code,
 * while a record loaded as FECHADO takes a narrower path that only raises paid and received flags.
 * The shared comando, the conn helper and statusBusca carry state between these steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Form for entering, loading, saving and soft-deleting a customer order closing
    /// (FechamentoPedidoC) with its freight, commission, invoice and plate child rows.
    /// </summary>
    public class FechamentoPedidoCliente : Form
    {
        ToolStrip toolStrip1;
        ToolStripButton toolGravar;
        ToolStripButton toolBuscar;
        ToolStripButton toolLimpar;
        PanelPersonalizado panelPersonalizado1;
        PanelPersonalizado panelPersonalizado3;
        Label label25;
        TextBox txbPedido;
        Label lblPedido;
        Label label17;
        Label label5;
        TextBox txbCodFornecedor;
        TextBox txbFornecedor;
        TextBox txbCodigo;
        MenuStrip menuStrip1;
        ToolStripMenuItem menuToolStripMenuItem;
        ToolStripMenuItem excluirToolStripMenuItem;
        ToolStripMenuItem buscarVendaToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem dinheiroToolStripMenuItem;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem imprimirToolStripMenuItem;
        TabControlPersonanlizado tabDetalhes;
        TabPage tabGerais;
        PanelPersonalizado panelPersonalizado19;
        PanelPersonalizado panelPersonalizado21;
        Label label29;
        Label label10;
        txtQtd txbPesoTotal;
        TabPage tabFrete;
        PanelPersonalizado panelPersonalizado4;
        DataGridView dgvFrete;
        PanelPersonalizado panelPersonalizado5;
        Label label30;
        Button btnInserirFrete;
        Label label4;
        txtValor txbFrete;
        TabPage tabComissao;
        PanelPersonalizado panelPersonalizado6;
        PanelPersonalizado panelPersonalizado7;
        Label label31;
        Label label3;
        txtQtd txbPesoLiquido;
        Label label13;
        txtValor txbCustoCargaDescarga;
        Label label12;
        txtValor txbImpostoVenda;
        Label label11;
        txtValor txbImpostoCompra;
        Label label8;
        txtValor txbPagamentoFruta;
        Label label7;
        txtValor txbCustoQualidade;
        Label label6;
        txtQtd txbQuantidadeFrutas;
        PanelPersonalizado panelPersonalizado2;
        Label label16;
        PanelPersonalizado panelPersonalizado8;
        Label label15;
        txtValor txbCustoTotal;
        Label label20;
        txtValor txbValorRecebimento;
        Label label18;
        txtValor txbPrecoPosta;
        Label label2;
        txtValor txbLucroLiquido;
        Label label1;
        txtValor txbReceitaTotal;
        DataGridView dgvComissao;
        Button btnInserirComissao;
        Label label9;
        txtValor txbValorComissao;
        Label label19;
        txtValor txbComissao;
        Label label14;
        txtValor txbTotalFrete;
        TabPage tabNotaFiscal;
        PanelPersonalizado panelPersonalizado9;
        DataGridView dgvNotas;
        Button btnInserirNotaFiscal;
        Label label21;
        PanelPersonalizado panelPersonalizado10;
        Label label22;
        PanelPersonalizado panelStatus;
        ComboBox cmbStatus;
        Panel panelLogo;
        TextBox txbNotaFiscal;

        /// <summary>
        /// One connection helper serves the whole form. Each database step below calls desconectar,
        /// then conectar, before running its command, and calls desconectar again afterwards, so no
        /// step relies on a reader left open by an earlier one.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command for the header insert and update, the FECHADO flag updates, the
        /// child-table deletes and the soft delete. Its Parameters collection keeps whatever was
        /// last added, so each group of AddWithValue calls is preceded by Parameters.Clear. Lookups
        /// that need their own parameters build a local SqlCommand instead.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        /// <summary>
        /// Used only by buscaFechamentoPedido, to turn the stored customer code into the name shown
        /// in txbFornecedor.
        /// </summary>
        Principal.Classes.BuscaCampoTabela campo = new Principal.Classes.BuscaCampoTabela();
        /// <summary>
        /// Answers permission questions for the current user and company. Every check in this form
        /// compares the answer with "N"; any other answer counts as allowed.
        /// </summary>
        Principal.Classes.buscaPermissaoUsuario perm = new Principal.Classes.buscaPermissaoUsuario();
        /// <summary>
        /// Holds the status read by the last successful load and is empty before any load and after
        /// limpaTela. gravaFechamento compares it with the combo to choose between the full save
        /// and the flags-only path.
        /// </summary>
        string statusBusca = "";
        /// <summary>
        /// Application number sent with every permissaoAplicacao check and passed to the
        /// permissions dialog.
        /// </summary>
        int codigoAplicacao = 1;
        /// <summary>
        /// Copied from parametros.CodEmpresa when the form is built. Permission checks use this
        /// copy, while the SQL statements read parametros.CodEmpresa directly.
        /// </summary>
        int codEmp = parametros.CodEmpresa;
        /// <summary>
        /// Filled in Load by buscaCodigoUsuario and 0 until then. Every permission check passes it.
        /// </summary>
        int codigoUsuario = 0;
        /// <summary>
        /// Constructor argument. A value above 0 makes Load put it into txbCodigo and load that
        /// record.
        /// </summary>
        int codigoFechamento = 0;
        /// <summary>
        /// Set by the constructor. When true, the load query drops its status filter and the loaded
        /// record is shown with saving and the menus disabled.
        /// </summary>
        bool excluido = false;
        /// <summary>
        /// Stays null in this form, so Dispose only reaches the base class disposal.
        /// </summary>
        IContainer components = null;
        PanelPersonalizado panelPersonalizado12;
        Label label23;
        DataGridViewTextBoxColumn CodigoFrete;
        DataGridViewTextBoxColumn Frete;
        DataGridViewCheckBoxColumn Pago;
        DataGridViewTextBoxColumn CodigoComissao;
        DataGridViewTextBoxColumn Comissao;
        DataGridViewTextBoxColumn Nome;
        DataGridViewCheckBoxColumn Recebido;
        CheckBox chkPGCustoCargaDescarga;
        CheckBox chkPGImpostoVenda;
        CheckBox chkPGImpostoCompra;
        CheckBox chkPGPagamentoFruta;
        CheckBox chkPGCustoQualidade;
        Label label26;
        TextBox txbFormaPagamento;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel6;
        ToolStripStatusLabel toolStripStatusLabel2;
        ToolStripStatusLabel toolStripStatusLabel7;
        ToolStripStatusLabel toolStripStatusLabel3;
        ToolStripStatusLabel toolStripStatusLabel8;
        ToolStripStatusLabel toolStripStatusLabel4;
        ToolStripStatusLabel toolStripStatusLabel5;
        ToolStripStatusLabel toolUsuariodata;
        PanelPersonalizado panelPersonalizado11;
        Label label28;
        txtData txbVencimentoFruta;
        Label label27;
        txtData txbDataVencimento;
        Label label32;
        txtData txbDataFechamento;
        TextBox txbNomeComissao;
        Label label33;
        ToolStripButton toolExcluir;
        ToolStripMenuItem permissõesToolStripMenuItem;
        CheckBox chkPGCustoTurma;
        TabPage tabPlaca;
        PanelPersonalizado panelPersonalizado13;
        TextBox txbPlacaVeiculo;
        DataGridView dgvPlaca;
        DataGridViewTextBoxColumn PlacaVeiculo;
        Button btnInserirPlaca;
        Label label34;
        PanelPersonalizado panelPersonalizado14;
        Label label35;
        Label label24;
        txtValor txbCustoTurma;
        Label label36;
        txtValor txbValorNotaFiscal;
        DataGridViewTextBoxColumn NumeroNota;
        DataGridViewTextBoxColumn ValorNF;
        DataGridViewCheckBoxColumn RecebidoNF;
        Label label37;
        txtValor txbTotalNF;
        private ToolStripMenuItem fechamentosExcluídosToolStripMenuItem;
        Label label38;
        txtValor txbDiferenca;
        GroupBox groupBox1;

        /// <summary>
        /// A code above 0 loads that record on Load. excluido lets excluded records be found and
        /// shows them read-only.
        /// </summary>
        public FechamentoPedidoCliente(int codigoFechamento, bool excluido)
        {
            // Controls are built before the two arguments are stored. Neither argument is read
            // until Load runs.
            InitializeComponent();
            this.codigoFechamento = codigoFechamento;
            this.excluido = excluido;
        }

        private void FechamentoPedidoCliente_Load(object sender, EventArgs e)
        {
            // comando.Connection is assigned only here. Every later use of the shared command
            // therefore runs on the connection object returned at this point, while the local
            // commands get theirs from their own conectar calls.
            comando.Connection = conn.conectar();
            Principal.Classes.LogoEmpresa logo = new Principal.Classes.LogoEmpresa();
            // The logo path comes from the current company's setting. When no file exists at that
            // path, the background image set by the designer stays in the panel.
            String logoEmpresa = logo.buscaLogoEmpresa(parametros.CodEmpresa.ToString());
            if (File.Exists(logoEmpresa))
            {
                panelLogo.BackgroundImage = System.Drawing.Image.FromFile(logoEmpresa);
            }
            // Numeric fields start as "0,00" because calculaTotais parses every one of them, and
            // float.Parse throws on an empty string.
            txbPesoTotal.Text = "0,00";
            txbDiferenca.Text = "0,00";
            txbPesoLiquido.Text = "0,00";
            txbQuantidadeFrutas.Text = "0,00";
            txbCustoQualidade.Text = "0,00";
            txbPagamentoFruta.Text = "0,00";
            txbImpostoCompra.Text = "0,00";
            txbImpostoVenda.Text = "0,00";
            txbCustoCargaDescarga.Text = "0,00";
            txbPrecoPosta.Text = "0,00";
            txbValorRecebimento.Text = "0,00";
            txbTotalFrete.Text = "0,00";
            txbCustoTotal.Text = "0,00";
            txbReceitaTotal.Text = "0,00";
            txbLucroLiquido.Text = "0,00";
            txbComissao.Text = "0,00";
            txbCustoTurma.Text = "0,00";
            txbTotalNF.Text = "0,00";
            // ABERTO is one of the two items the designer puts in this DropDownList combo, so
            // setting Text selects it.
            cmbStatus.Text = "ABERTO";
            // All three dates start as today in the current culture's short date format.
            // gravaFechamento parses them back with DateTime.Parse under the same culture.
            txbDataVencimento.Text = DateTime.Now.ToShortDateString();
            txbVencimentoFruta.Text = DateTime.Now.ToShortDateString();
            txbDataFechamento.Text = DateTime.Now.ToShortDateString();
            // The user code must be known before the permission checks below, since every one of
            // them passes it.
            codigoUsuario = buscaCodigoUsuario(parametros.usuario);

            // Each permission answering "N" disables its control. Any other answer leaves it as
            // designed.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "VISUALIZAR FECHAMENTO", codEmp) == "N") txbCodigo.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PEDIDO", codEmp) == "N") txbPedido.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "CLIENTE", codEmp) == "N") txbFornecedor.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "DATA FECHAMENTO", codEmp) == "N") txbDataFechamento.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PESO TOTAL", codEmp) == "N") txbPesoTotal.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PESO LIQUIDO", codEmp) == "N") txbPesoLiquido.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "QUANT FRUTAS", codEmp) == "N") txbQuantidadeFrutas.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "CUSTO QUALIDADE", codEmp) == "N") txbCustoQualidade.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PAGTO FRUTA", codEmp) == "N") txbPagamentoFruta.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "IMPOSTO COMPRA", codEmp) == "N") txbImpostoCompra.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "CUSTO TURMA", codEmp) == "N") txbCustoTurma.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "IMPOSTO VENDA", codEmp) == "N") txbImpostoVenda.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "CUSTO CARGA", codEmp) == "N") txbCustoCargaDescarga.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PRECO POSTA", codEmp) == "N") txbPrecoPosta.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "VALOR RECEBIMENTO", codEmp) == "N") txbValorRecebimento.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PLACA", codEmp) == "N") txbPlacaVeiculo.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "VENCIMENTO FRUTA", codEmp) == "N") txbVencimentoFruta.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "DATA VENCIMENTO", codEmp) == "N") txbDataVencimento.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "FORMA PAGAMENTO", codEmp) == "N") txbFormaPagamento.Enabled = false;
            // Freight needs both the add button and the grid disabled. With the grid disabled, its
            // paid boxes cannot be ticked either.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "FRETE", codEmp) == "N")
            {
                btnInserirFrete.Enabled = false;
                dgvFrete.Enabled = false;
            }
            // Same rule for commissions: no adding rows and no grid interaction.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "COMISSAO", codEmp) == "N")
            {
                btnInserirComissao.Enabled = false;
                dgvComissao.Enabled = false;
            }
            // Same rule for invoices.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "NOTA FISCAL", codEmp) == "N")
            {
                btnInserirNotaFiscal.Enabled = false;
                dgvNotas.Enabled = false;
            }
            // Without MUDAR STATUS the combo stays on whatever value it holds, so a record can
            // still be saved but not moved between ABERTO and FECHADO.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "MUDAR STATUS", codEmp) == "N") cmbStatus.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "MUDAR COMISSAO RECEBIDO", codEmp) == "N") dgvComissao.Columns[2].ReadOnly = true;
            // Column 2 of the invoice grid is its Recebido checkbox. buscaFechamentoPedido resets
            // the column flags on every load and applies this permission again there.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "MUDAR NOTA FISCAL RECEBIDO", codEmp) == "N") dgvNotas.Columns[2].ReadOnly = true;
            perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "RECEBIDO", codEmp);
            // Each PG box can be blocked on its own. A disabled box keeps the value set by a load,
            // so the save writes the stored flag back unchanged.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG CUSTO QUALIDADE", codEmp) == "N") chkPGCustoQualidade.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG PAGAMENTO FRUTA", codEmp) == "N") chkPGPagamentoFruta.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG IMPOSTO COMPRA", codEmp) == "N") chkPGImpostoCompra.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG IMPOSTO VENDA", codEmp) == "N") chkPGImpostoVenda.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG CUSTO CARGA DESCARGA", codEmp) == "N") chkPGCustoCargaDescarga.Enabled = false;
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG CUSTO TURMA", codEmp) == "N") chkPGCustoTurma.Enabled = false;
            // Without PG FRETE the whole freight grid is disabled, not just the paid column.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "PG FRETE", codEmp) == "N")
            {
                dgvFrete.Columns[1].ReadOnly = true;
                dgvFrete.Enabled = false;
            }

            // Opening with a code loads it straight away.
            if (codigoFechamento > 0)
            {
                // The code goes into the text box first because buscaFechamentoPedido reads the
                // record code from txbCodigo, not from the field.
                txbCodigo.Text = codigoFechamento.ToString();
                buscaFechamentoPedido();
            }
        }

        /// <summary>
        /// Resolves the text typed in the customer box into a customer code and name when the box
        /// loses focus. Only active customers of type NORMAL are accepted, and the hidden
        /// txbCodFornecedor field is what the save checks and stores.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box also clears the hidden code, so a later save stops at the
                // blank-customer check.
                if (txbFornecedor.Text == "")
                {
                    txbFornecedor.Text = "";
                    txbCodFornecedor.Text = "";
                    return;
                }
                // A leading digit means the text is a customer code, looked up exactly. Anything
                // else is searched by name or nickname.
                if (Char.IsDigit(txbFornecedor.Text[0]))
                {
                    // Once a customer is being chosen, the code field is locked, so typing a code
                    // cannot load another record over the data entered.
                    txbCodigo.Enabled = false;
                    try
                    {
                        // The local comando declared below hides the shared field, so this lookup
                        // leaves the form's command and its parameters untouched.
                        conn.desconectar();
                        String sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @Codigo and TipoCliente = 'NORMAL'";
                        SqlCommand comando = new SqlCommand(sql, conn.conectar());
                        // The typed text is sent as the code value. A leading digit followed by
                        // letters still takes this branch, and the lookup then fails into the
                        // catch.
                        comando.Parameters.AddWithValue("@Codigo", txbFornecedor.Text);
                        conn.conectar();
                        using (IDataReader dr = comando.ExecuteReader())
                        {
                            // Read is not checked. An unknown code makes dr[0] throw, which lands
                            // in the catch below as "not found".
                            dr.Read();
                            txbCodFornecedor.Text = dr[0].ToString();
                            txbFornecedor.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                        return;
                    }
                }
                else
                {
                    // The name branch locks the code field the same way the code branch does.
                    txbCodigo.Enabled = false;
                    conn.desconectar();
                    String sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like  @Pesquisa or Apelido like  @Pesquisa) and TipoCliente = 'NORMAL'";
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    // The text is wrapped in % so any name containing it matches, not only names
                    // starting with it.
                    comando.Parameters.AddWithValue("@Pesquisa", "%" + txbFornecedor.Text + "%");
                    conn.conectar();
                    // HasRows is checked before the loop, so the zero-match case gets its own
                    // message and returns early.
                    SqlDataReader dr1 = comando.ExecuteReader();
                    if (!dr1.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";
                        conn.desconectar();
                        txbFornecedor.Focus();
                        return;
                    }
                    // The loop reads every row, counting them and keeping the last one. With
                    // exactly one row, the kept code and name belong to that row.
                    int cont = 0;
                    int cliente = 0;
                    String nomeCliente = "";
                    while (dr1.Read())
                    {
                        cliente = Convert.ToInt32(dr1[0].ToString());
                        nomeCliente = dr1[1].ToString();
                        cont = cont + 1;
                    }
                    // Exactly one match fills the fields directly. Zero was handled above. Several
                    // matches open the picker, seeded with the typed text through parametros.
                    if (cont != 1)
                    {
                        conn.desconectar();
                        // Resetting the shared code to 0 before opening the picker makes a
                        // cancelled dialog distinguishable from a choice.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbFornecedor.Text;
                        PesquisaCliente cl = new PesquisaCliente(false);
                        cl.ShowDialog();
                        // The picker returns its choice through parametros. A code of 0 means
                        // nothing was chosen.
                        if (parametros.codigo > 0)
                        {
                            // The picker also returns the chosen name through parametros.pesquisa,
                            // which replaces the partial text typed.
                            txbFornecedor.Text = parametros.pesquisa;
                            txbCodFornecedor.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodFornecedor.Text = "";
                            txbFornecedor.Focus();
                        }
                    }
                    else
                    {
                        txbFornecedor.Text = nomeCliente;
                        txbCodFornecedor.Text = cliente.ToString();
                    }
                }
                // Closes the connection after either branch completes without an exception.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Errors outside the code lookup, such as a failed query in the name branch, are
                // only shown. The box keeps its text.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Handles both the Gravar menu item (F3) and the toolGravar button, which the designer
        /// wires to this same method.
        /// </summary>
        private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gravaFechamento();
        }
        /// <summary>
        /// Saves the screen. Checks run in a fixed order: each date is present, INSERIR FECHAMENTO
        /// is granted, the FECHADO shortcut applies, the dates parse, and a customer is chosen.
        /// Then the header is inserted or updated and the child tables are rewritten. Each failed
        /// check shows a message and returns before anything is written.
        /// </summary>
        public void gravaFechamento()
        {
            // Emptiness is checked before parsing so that each missing date gets its own message
            // and focus.
            if (txbVencimentoFruta.Text == "")
            {
                MessageBox.Show("Obrigatório informar o vencimento da fruta!");
                txbVencimentoFruta.Focus();
                return;
            }
            if (txbDataVencimento.Text == "")
            {
                MessageBox.Show("Obrigatório informar a data de vencimento!");
                txbDataVencimento.Focus();
                return;
            }
            if (txbDataFechamento.Text == "")
            {
                MessageBox.Show("Obrigatório informar a data de fechamento!");
                txbDataFechamento.Focus();
                return;
            }
            // The same permission gates both inserting and updating, and also the limited path
            // above.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "INSERIR FECHAMENTO", codEmp) == "N")
            {
                MessageBox.Show("Você não tem permissão para inserir um novo fechamento!");
                return;
            }
            // A record that was loaded already FECHADO and is saved as FECHADO takes this limited
            // path. It only raises the checked PG flags to 'S' and marks paid freight and received
            // commissions. No value, date or customer is rewritten, and a flag already 'S' is
            // never set back to 'N'. If the status was changed to FECHADO on screen (statusBusca
            // still ABERTO), the code falls through to the full update below.
            if (cmbStatus.Text == "FECHADO")
            {
                if (statusBusca == "FECHADO")
                {
                    if (txbCodigo.Text != "")
                    {
                        comando.Parameters.Clear();
                        // The same two parameters serve all six flag updates below. Only
                        // CommandText changes between them.
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        if (chkPGCustoQualidade.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGCustoQualidade = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        if (chkPGPagamentoFruta.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGPagamentoFruta = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        if (chkPGImpostoCompra.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGImpostoCompra = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        if (chkPGImpostoVenda.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGImpostoVenda = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        if (chkPGCustoCargaDescarga.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGCustoCargaDescarga = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        if (chkPGCustoTurma.Checked == true)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update FechamentoPedidoC set DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, PGCustoTurma = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        // Freight and commission flags are raised using the row codes held in
                        // column 0 of each grid. Invoice and plate rows are not touched on this
                        // path.
                        atualizaFechamentoPedidoComissao(Int32.Parse(txbCodigo.Text));
                        atualizaFechamentoPedidoFrete(Int32.Parse(txbCodigo.Text));
                    }
                    // The screen is cleared and the method returns without a confirmation message,
                    // even when txbCodigo was empty and nothing was written.
                    limpaTela();
                    return;
                }
            }
            // data is only a scratch target. The three TryParse calls just prove that each date
            // parses before the Parse calls below run on the same text.
            DateTime data;
            if (!DateTime.TryParse(txbVencimentoFruta.Text, out data) || !DateTime.TryParse(txbDataVencimento.Text, out data) || !DateTime.TryParse(txbDataFechamento.Text, out data))
            {
                MessageBox.Show("Data inválida!");
                return;
            }
            // Dates are parsed under the current culture and sent as yyyy-MM-dd text, which SQL
            // Server reads the same regardless of its language setting.
            String vencimentoFruta = DateTime.Parse(txbVencimentoFruta.Text).ToString("yyyy-MM-dd");
            String dataVencimento = DateTime.Parse(txbDataVencimento.Text).ToString("yyyy-MM-dd");
            String dataFechamento = DateTime.Parse(txbDataFechamento.Text).ToString("yyyy-MM-dd");

            // The customer is checked only after the dates, so a screen with bad dates and no
            // customer reports the dates first.
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar em branco");
                txbFornecedor.Focus();
                return;
            }
            // Every amount goes from display form to invariant form. "12.345,67" becomes
            // "12345.67" and is passed as text for SQL Server to convert.
            String pesoTotal = txbPesoTotal.Text;
            pesoTotal = pesoTotal.Replace(".", "");
            pesoTotal = pesoTotal.Replace(',', '.');
            String pesoLiquido = txbPesoLiquido.Text;
            pesoLiquido = pesoLiquido.Replace(".", "");
            pesoLiquido = pesoLiquido.Replace(',', '.');
            String qtdFrutas = txbQuantidadeFrutas.Text;
            qtdFrutas = qtdFrutas.Replace(".", "");
            qtdFrutas = qtdFrutas.Replace(',', '.');
            String totalNF = txbTotalNF.Text;
            totalNF = totalNF.Replace(".", "");
            totalNF = totalNF.Replace(',', '.');
            String custoQualidade = txbCustoQualidade.Text;
            custoQualidade = custoQualidade.Replace(".", "");
            custoQualidade = custoQualidade.Replace(',', '.');
            String pagtoFruta = txbPagamentoFruta.Text;
            pagtoFruta = pagtoFruta.Replace(".", "");
            pagtoFruta = pagtoFruta.Replace(',', '.');
            String impostoCompra = txbImpostoCompra.Text;
            impostoCompra = impostoCompra.Replace(".", "");
            impostoCompra = impostoCompra.Replace(',', '.');
            String impostoVenda = txbImpostoVenda.Text;
            impostoVenda = impostoVenda.Replace(".", "");
            impostoVenda = impostoVenda.Replace(',', '.');
            String custoCargaDescarga = txbCustoCargaDescarga.Text;
            custoCargaDescarga = custoCargaDescarga.Replace(".", "");
            custoCargaDescarga = custoCargaDescarga.Replace(',', '.');
            String precoPosta = txbPrecoPosta.Text;
            precoPosta = precoPosta.Replace(".", "");
            precoPosta = precoPosta.Replace(',', '.');
            String valorRecebimento = txbValorRecebimento.Text;
            valorRecebimento = valorRecebimento.Replace(".", "");
            valorRecebimento = valorRecebimento.Replace(',', '.');
            String totalFrete = txbTotalFrete.Text;
            totalFrete = totalFrete.Replace(".", "");
            totalFrete = totalFrete.Replace(',', '.');
            String totalComissao = txbComissao.Text;
            totalComissao = totalComissao.Replace(".", "");
            totalComissao = totalComissao.Replace(',', '.');
            String totalCusto = txbCustoTotal.Text;
            totalCusto = totalCusto.Replace(".", "");
            totalCusto = totalCusto.Replace(',', '.');
            String receitaTotal = txbReceitaTotal.Text;
            receitaTotal = receitaTotal.Replace(".", "");
            receitaTotal = receitaTotal.Replace(',', '.');
            String lucroLiquido = txbLucroLiquido.Text;
            lucroLiquido = lucroLiquido.Replace(".", "");
            lucroLiquido = lucroLiquido.Replace(',', '.');
            String custoTurma = txbCustoTurma.Text;
            custoTurma = custoTurma.Replace(".", "");
            custoTurma = custoTurma.Replace(',', '.');

            // Cleared because the shared command may still hold the parameters of an earlier save,
            // flag update or deletion.
            comando.Parameters.Clear();
            // Header values are passed as strings, so AddWithValue sends them as text parameters
            // and SQL Server converts them to each column's type.
            comando.Parameters.AddWithValue("@Pedido", txbPedido.Text);
            comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
            comando.Parameters.AddWithValue("@Status", cmbStatus.Text);
            comando.Parameters.AddWithValue("@PesoTotal", pesoTotal);
            comando.Parameters.AddWithValue("@PesoLiquido", pesoLiquido);
            comando.Parameters.AddWithValue("@QuantidadeFrutas", qtdFrutas);
            comando.Parameters.AddWithValue("@CustoQualidade", custoQualidade);
            comando.Parameters.AddWithValue("@PagamentoFruta", pagtoFruta);
            comando.Parameters.AddWithValue("@ImpostoVenda", impostoVenda);
            comando.Parameters.AddWithValue("@CustoCargaDescarga", custoCargaDescarga);
            comando.Parameters.AddWithValue("@PrecoPosta", precoPosta);
            comando.Parameters.AddWithValue("@ValorRecebimento", valorRecebimento);
            comando.Parameters.AddWithValue("@TotalFrete", totalFrete);
            comando.Parameters.AddWithValue("@TotalComissao", totalComissao);
            comando.Parameters.AddWithValue("@CustoTotal", totalCusto);
            comando.Parameters.AddWithValue("@ReceitaTotal", receitaTotal);
            comando.Parameters.AddWithValue("@LucroLiquido", lucroLiquido);
            comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
            comando.Parameters.AddWithValue("@ImpostoCompra", impostoCompra);
            comando.Parameters.AddWithValue("@VencimentoFruta", vencimentoFruta);
            comando.Parameters.AddWithValue("@DataVencimento", dataVencimento);
            comando.Parameters.AddWithValue("@FormaPagamento", txbFormaPagamento.Text);
            comando.Parameters.AddWithValue("@DataFechamento", dataFechamento);
            // CodEmp appears only in the insert statement. An update leaves the company of an
            // existing record as it was.
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            comando.Parameters.AddWithValue("@CustoTurma", custoTurma);
            comando.Parameters.AddWithValue("@TotalNotaRecebida", totalNF);

            // An empty code means a new record (insert). Otherwise the record with that code is
            // updated.
            if (txbCodigo.Text == "")
            {
                // On insert, the six flags take the boxes exactly as shown, ticked or not.
                string PGCustoQualidade = "N";
                if (chkPGCustoQualidade.Checked == true) PGCustoQualidade = "S";
                string PGPagamentoFruta = "N";
                if (chkPGPagamentoFruta.Checked == true) PGPagamentoFruta = "S";
                string PGImpostoCompra = "N";
                if (chkPGImpostoCompra.Checked == true) PGImpostoCompra = "S";
                string PGImpostoVenda = "N";
                if (chkPGImpostoVenda.Checked == true) PGImpostoVenda = "S";
                string PGCustoCargaDescarga = "N";
                if (chkPGCustoCargaDescarga.Checked == true) PGCustoCargaDescarga = "S";
                string PGCustoTurma = "N";
                if (chkPGCustoTurma.Checked == true) PGCustoTurma = "S";
                // Paid flags are stored as 'S' or 'N'.
                comando.Parameters.AddWithValue("@PGCustoQualidade", PGCustoQualidade);
                comando.Parameters.AddWithValue("@PGPagamentoFruta", PGPagamentoFruta);
                comando.Parameters.AddWithValue("@PGImpostoCompra", PGImpostoCompra);
                comando.Parameters.AddWithValue("@PGImpostoVenda", PGImpostoVenda);
                comando.Parameters.AddWithValue("@PGCustoCargaDescarga", PGCustoCargaDescarga);
                comando.Parameters.AddWithValue("@PGCustoTurma", PGCustoTurma);

                // Stays 0 only if the insert throws, and in that case the method returns before
                // any child rows are written.
                int codigoFechamentoPedidoC = 0;
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "INSERT INTO FechamentoPedidoC(Pedido, CodCliente, Status, PesoTotal, PesoLiquido, QuantidadeFrutas, CustoQualidade, PagamentoFruta, ImpostoVenda, CustoCargaDescarga, PrecoPosta, ValorRecebimento, TotalFrete, TotalComissao, " +
                        "CustoTotal, ReceitaTotal, LucroLiquido, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ImpostoCompra, VencimentoFruta, DataVencimento, FormaPagamento, DataFechamento, CodEmp, PGCustoQualidade, PGPagamentoFruta, PGImpostoCompra, PGImpostoVenda, PGCustoCargaDescarga, CustoTurma, PGCustoTurma, TotalNotaRecebida) VALUES (" +
                                                 "@Pedido, " +
                                                 "@CodCliente, " +
                                                 "@Status, " +
                                                 "@PesoTotal, " +
                                                 "@PesoLiquido, " +
                                                 "@QuantidadeFrutas, " +
                                                 "@CustoQualidade, " +
                                                 "@PagamentoFruta, " +
                                                 "@ImpostoVenda, " +
                                                 "@CustoCargaDescarga, " +
                                                 "@PrecoPosta, " +
                                                 "@ValorRecebimento, " +
                                                 "@TotalFrete, " +
                                                 "@TotalComissao, " +
                                                 "@CustoTotal, " +
                                                 "@ReceitaTotal, " +
                                                 "@LucroLiquido," +
                                                 "getdate(), " +
                                                 "@Usuario, " +
                                                 "@ImpostoCompra, " +
                                                 "@VencimentoFruta, " +
                                                 "@DataVencimento, " +
                                                 "@FormaPagamento, " +
                                                 "@DataFechamento, " +
                                                 "@CodEmp, " +
                                                 "@PGCustoQualidade, " +
                                                 "@PGPagamentoFruta, " +
                                                 "@PGImpostoCompra, " +
                                                 "@PGImpostoVenda, " +
                                                 "@PGCustoCargaDescarga, " +
                                                 "@CustoTurma, " +
                                                 "@PGCustoTurma, " +
                                                 "@TotalNotaRecebida" +
                                                 "); SELECT CAST(SCOPE_IDENTITY() AS int)";
                    // ExecuteScalar returns the first column of the first row of the batch's
                    // result, which here is the trailing SELECT of SCOPE_IDENTITY, the identity of
                    // the row just inserted.
                    codigoFechamentoPedidoC = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                }
                catch (Exception ex)
                {
                    // An insert failure leaves the screen as it was, so the user can correct and
                    // save again.
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The new record's code is the identity value generated by the insert above. The
                // child tables below are keyed by that number.
                insereFechamentoPedidoFrete(codigoFechamentoPedidoC);
                insereFechamentoPedidoComissao(codigoFechamentoPedidoC);
                insereFechamentoPedidoNotaFiscal(codigoFechamentoPedidoC);
                insereFechamentoPedidoPlaca(codigoFechamentoPedidoC);
                // The screen is cleared before the message, so the new code is not shown after
                // saving.
                limpaTela();
                MessageBox.Show("Cadastro realizado com sucesso!");
            }
            else
            {
                // Unlike the FECHADO path, the full update writes every flag as shown, so
                // unticking a box here stores 'N'.
                string PGCustoQualidade = "N";
                if (chkPGCustoQualidade.Checked == true) PGCustoQualidade = "S";
                string PGPagamentoFruta = "N";
                if (chkPGPagamentoFruta.Checked == true) PGPagamentoFruta = "S";
                string PGImpostoCompra = "N";
                if (chkPGImpostoCompra.Checked == true) PGImpostoCompra = "S";
                string PGImpostoVenda = "N";
                if (chkPGImpostoVenda.Checked == true) PGImpostoVenda = "S";
                string PGCustoCargaDescarga = "N";
                if (chkPGCustoCargaDescarga.Checked == true) PGCustoCargaDescarga = "S";
                string PGCustoTurma = "N";
                if (chkPGCustoTurma.Checked == true) PGCustoTurma = "S";
                comando.Parameters.AddWithValue("@PGCustoQualidade", PGCustoQualidade);
                comando.Parameters.AddWithValue("@PGPagamentoFruta", PGPagamentoFruta);
                comando.Parameters.AddWithValue("@PGImpostoCompra", PGImpostoCompra);
                comando.Parameters.AddWithValue("@PGImpostoVenda", PGImpostoVenda);
                comando.Parameters.AddWithValue("@PGCustoCargaDescarga", PGCustoCargaDescarga);
                comando.Parameters.AddWithValue("@PGCustoTurma", PGCustoTurma);
                // @Codigo is added only in this branch, because the insert statement has no Codigo
                // parameter.
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update FechamentoPedidoC set " +
                                                    "Pedido = @Pedido, " +
                                                    "CodCliente = @CodCliente, " +
                                                    "Status = @Status, " +
                                                    "PesoTotal = @PesoTotal, " +
                                                    "PesoLiquido = @PesoLiquido, " +
                                                    "QuantidadeFrutas = @QuantidadeFrutas, " +
                                                    "CustoQualidade = @CustoQualidade, " +
                                                    "PagamentoFruta = @PagamentoFruta, " +
                                                    "ImpostoVenda = @ImpostoVenda, " +
                                                    "CustoCargaDescarga = @CustoCargaDescarga, " +
                                                    "PrecoPosta = @PrecoPosta, " +
                                                    "ValorRecebimento = @ValorRecebimento, " +
                                                    "TotalFrete = @TotalFrete, " +
                                                    "TotalComissao = @TotalComissao, " +
                                                    "CustoTotal = @CustoTotal, " +
                                                    "ReceitaTotal = @ReceitaTotal, " +
                                                    "LucroLiquido = @LucroLiquido, " +
                                                    "DataHoraUltimaGravacao = getdate(), " +
                                                    "UsuarioUltimaGravacao = @Usuario, " +
                                                    "ImpostoCompra = @ImpostoCompra, " +
                                                    "VencimentoFruta = @VencimentoFruta, " +
                                                    "dataVencimento = @DataVencimento, " +
                                                    "FormaPagamento = @FormaPagamento, " +
                                                    "DataFechamento = @DataFechamento, " +
                                                    "PGCustoQualidade = @PGCustoQualidade, " +
                                                    "PGPagamentoFruta = @PGPagamentoFruta, " +
                                                    "PGImpostoCompra = @PGImpostoCompra, " +
                                                    "PGImpostoVenda = @PGImpostoVenda, " +
                                                    "PGCustoCargaDescarga = @PGCustoCargaDescarga, " +
                                                    "CustoTurma = @CustoTurma, " +
                                                    "PGCustoTurma = @PGCustoTurma, " +
                                                    "TotalNotaRecebida = @TotalNotaRecebida " +
                                                    "where Codigo = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();
                // After the header update, the four child tables are rewritten from the grids, the
                // same as after an insert.
                int codFechamentoPedidoC = Convert.ToInt32(txbCodigo.Text);
                insereFechamentoPedidoFrete(codFechamentoPedidoC);
                insereFechamentoPedidoComissao(codFechamentoPedidoC);
                insereFechamentoPedidoNotaFiscal(codFechamentoPedidoC);
                insereFechamentoPedidoPlaca(codFechamentoPedidoC);
                limpaTela();
                MessageBox.Show("Cadastro atualizado com sucesso!");
            }
        }
        private int buscaCodigoFechamento()
        {
            conn.desconectar();
            // Returns 0 when the table is empty.
            String sqlCodigo = "select isnull(max(codigo),0) as Codigo from FechamentoPedidoC";
            SqlCommand consultaCodigo = new SqlCommand(sqlCodigo, conn.conectar());
            conn.conectar();
            SqlDataReader dr = consultaCodigo.ExecuteReader();
            // Returns on the first row read.
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    return Convert.ToInt32(dr["Codigo"]);
                }
            }
            conn.desconectar();
            return 0;
        }
        /// <summary>
        /// Returns 0 for an unknown user. Permission checks then run with user code 0.
        /// </summary>
        private int buscaCodigoUsuario(String usuario)
        {
            conn.desconectar();
            String sqlCodigo = "select Codigo from Usuario where Usuario = @Usuario";
            SqlCommand consultaCodigo = new SqlCommand(sqlCodigo, conn.conectar());
            // A null user name is replaced by an empty string so the parameter always carries a
            // value.
            consultaCodigo.Parameters.AddWithValue("@Usuario", usuario ?? "");
            conn.conectar();
            SqlDataReader dr = consultaCodigo.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // Returns the first matching user's code as soon as it is read.
                    return Convert.ToInt32(dr["Codigo"]);
                }
            }
            conn.desconectar();
            return 0;
        }
        /// <summary>
        /// Writes the freight grid as the complete set of freight rows for the given fechamento.
        /// gravaFechamento calls it after both the insert and the update, and rows removed from the
        /// grid disappear from the table because of the delete below.
        /// </summary>
        public void insereFechamentoPedidoFrete(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            conn.conectar();
            // Child rows are replaced wholesale on every save: all rows of this fechamento are
            // deleted, then the grid is inserted again. Any Codigo loaded into the hidden first
            // column is not reused, and the database assigns new codes.
            comando.CommandText = "delete from FechamentoPedidoFrete where CodFechamentoPedidoC = '" + codigoFechamentoPedidoC.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.desconectar();
            String sql = "insert into FechamentoPedidoFrete(CodFechamentoPedidoC, Frete, PGFrete) values (@CodFechamentoPedidoC, @Frete, @PGFrete)";
            try
            {
                conn.conectar();
                // RowCount counts only real rows because the designer sets AllowUserToAddRows to
                // false, so there is no blank new-row at the end to skip.
                for (int i = 0; i < dgvFrete.RowCount; i++)
                {
                    // A fresh command per row keeps the three parameters from piling up. Reusing
                    // one command would add a second @Frete on the next row. This local also hides
                    // the form's shared comando field.
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    // EndEdit commits a checkbox the user is still editing, so the cell Value
                    // matches what is shown.
                    dgvFrete.EndEdit();
                    // Column 2 is Pago. Convert.ToBoolean turns an empty (null) cell into false,
                    // so such a row is stored as 'N'.
                    bool PGFrete = Convert.ToBoolean(dgvFrete.Rows[i].Cells[2].Value);
                    String PGFreteDB = "N";
                    if (PGFrete) PGFreteDB = "S";

                    // Column 1 holds the value as displayed, either typed by the user or formatted
                    // with N2 by a load.
                    String valorFreteDB = Convert.ToString(dgvFrete.Rows[i].Cells[1].Value);
                    // Turns the displayed "1.234,56" into "1234.56": first the thousands dots go,
                    // then the decimal comma becomes a point.
                    valorFreteDB = valorFreteDB.Replace(".", "");
                    valorFreteDB = valorFreteDB.Replace(',', '.');

                    // The parent code is sent as an int, while the amount goes as text for the
                    // server to convert.
                    comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                    comando.Parameters.AddWithValue("@Frete", valorFreteDB);
                    comando.Parameters.AddWithValue("@PGFrete", PGFreteDB);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Used only by the FECHADO path of gravaFechamento. It marks freight rows as paid in place
        /// instead of deleting and reinserting them, so each row keeps its stored Codigo.
        /// </summary>
        public void atualizaFechamentoPedidoFrete(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            String sql = "update FechamentoPedidoFrete set PGFrete = @PGFrete where Codigo = @Codigo and CodFechamentoPedidoC = @CodFechamentoPedidoC";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvFrete.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    dgvFrete.EndEdit();
                    bool PGFrete = Convert.ToBoolean(dgvFrete.Rows[i].Cells[2].Value);
                    // The value is fixed at 'S' because only ticked rows reach the update.
                    String PGFreteDB = "S";
                    // Only rows ticked as paid are written. An unticked row keeps whatever the
                    // database holds, so this path can set 'S' but never 'N'.
                    if (PGFrete)
                    {
                        comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                        // Column 0 holds the freight row's Codigo as loaded by
                        // buscaFechamentoPedido. The where clause also requires the parent code,
                        // so a code from another fechamento matches nothing.
                        comando.Parameters.AddWithValue("@Codigo", dgvFrete.Rows[i].Cells[0].Value);
                        comando.Parameters.AddWithValue("@PGFrete", PGFreteDB);
                        comando.CommandText = sql;
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Same delete-and-reinsert scheme as freight, applied to the commission grid. Each row
        /// carries value, name and received flag.
        /// </summary>
        public void insereFechamentoPedidoComissao(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "delete from FechamentoPedidoComissao where CodFechamentoPedidoC = '" + codigoFechamentoPedidoC.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.desconectar();
            String sql = "insert into FechamentoPedidoComissao(CodFechamentoPedidoC, Comissao, Nome, ComissaoRecebido) values (@CodFechamentoPedidoC, @Comissao, @Nome, @ComissaoRecebido)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvComissao.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    dgvComissao.EndEdit();
                    // In the commission grid, column 0 is the code, 1 the value, 2 the name and 3
                    // Recebido.
                    bool ComissaoRecebido = Convert.ToBoolean(dgvComissao.Rows[i].Cells[3].Value);
                    String ComissaoRecebidoDB = "N";
                    if (ComissaoRecebido) ComissaoRecebidoDB = "S";

                    // The value text gets the same conversion as freight, so "1.500,00" is sent as
                    // "1500.00".
                    String ValorComissaoDB = Convert.ToString(dgvComissao.Rows[i].Cells[1].Value);
                    ValorComissaoDB = ValorComissaoDB.Replace(".", "");
                    ValorComissaoDB = ValorComissaoDB.Replace(',', '.');

                    comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                    comando.Parameters.AddWithValue("@Comissao", ValorComissaoDB);
                    // The name cell's value is passed as is. It comes from txbNomeComissao, which
                    // the designer sets to upper case.
                    comando.Parameters.AddWithValue("@Nome", dgvComissao.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@ComissaoRecebido", ComissaoRecebidoDB);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Commission counterpart of atualizaFechamentoPedidoFrete. It is called first on the
        /// FECHADO path, and column 0 holds the commission row's stored Codigo.
        /// </summary>
        public void atualizaFechamentoPedidoComissao(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            String sql = "update FechamentoPedidoComissao set ComissaoRecebido = @ComissaoRecebido where Codigo = @Codigo and CodFechamentoPedidoC = @CodFechamentoPedidoC";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvComissao.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    dgvComissao.EndEdit();
                    bool ComissaoRecebido = Convert.ToBoolean(dgvComissao.Rows[i].Cells[3].Value);
                    String ComissaoRecebidoDB = "S";
                    // As with freight, only ticked commissions are updated, and only toward 'S'.
                    if (ComissaoRecebido)
                    {
                        comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                        comando.Parameters.AddWithValue("@Codigo", dgvComissao.Rows[i].Cells[0].Value);
                        comando.Parameters.AddWithValue("@ComissaoRecebido", ComissaoRecebidoDB);
                        comando.CommandText = sql;
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Invoices are rewritten the same way. Column 0 holds the invoice number rather than a row
        /// code, column 1 the value and column 2 the received flag.
        /// </summary>
        public void insereFechamentoPedidoNotaFiscal(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "delete from FechamentoPedidoNotaFiscal where CodFechamentoPedidoC = '" + codigoFechamentoPedidoC.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.desconectar();
            String sql = "insert into FechamentoPedidoNotaFiscal(CodFechamentoPedidoC, NotaFiscal, NotaRecebida, Valor) values (@CodFechamentoPedidoC, @NotaFiscal, @NotaRecebida, @Valor)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvNotas.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    dgvNotas.EndEdit();
                    // Rows loaded as received are read-only in the grid, so they come back here
                    // still ticked and are stored again as 'S'.
                    bool NotaRecebida = Convert.ToBoolean(dgvNotas.Rows[i].Cells[2].Value);
                    String NotaRecebidaDB = "N";
                    if (NotaRecebida) NotaRecebidaDB = "S";

                    String ValorDB = Convert.ToString(dgvNotas.Rows[i].Cells[1].Value);
                    ValorDB = ValorDB.Replace(".", "");
                    ValorDB = ValorDB.Replace(',', '.');

                    comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                    comando.Parameters.AddWithValue("@NotaFiscal", dgvNotas.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@NotaRecebida", NotaRecebidaDB);
                    comando.Parameters.AddWithValue("@Valor", ValorDB);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Plates carry only their text. No EndEdit is needed because the grid has no checkbox
        /// column.
        /// </summary>
        public void insereFechamentoPedidoPlaca(int codigoFechamentoPedidoC)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "delete from FechamentoPedidoPlaca where CodFechamentoPedidoC = '" + codigoFechamentoPedidoC.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.desconectar();
            String sql = "insert into FechamentoPedidoPlaca(CodFechamentoPedidoC, Placa) values (@CodFechamentoPedidoC, @Placa)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvPlaca.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    comando.Parameters.AddWithValue("@CodFechamentoPedidoC", codigoFechamentoPedidoC);
                    comando.Parameters.AddWithValue("@Placa", dgvPlaca.Rows[i].Cells[0].Value);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the form to an empty new record: status ABERTO and unlocked, no code, amounts at
        /// 0,00, today's dates, and every grid empty and enabled. The save, the load's error path,
        /// the clear button, Esc and the search menu all call it.
        /// </summary>
        private void limpaTela()
        {
            // Re-enabling status and clearing statusBusca make the next save take the full
            // insert/update path.
            cmbStatus.Enabled = true;
            statusBusca = "";
            // The six PG boxes are unticked here and below so a new record starts with every flag
            // at 'N'.
            chkPGCustoQualidade.Checked = false;
            chkPGPagamentoFruta.Checked = false;
            chkPGImpostoCompra.Checked = false;
            chkPGImpostoVenda.Checked = false;
            dgvComissao.Enabled = true;
            dgvFrete.Enabled = true;
            dgvPlaca.Enabled = true;
            dgvNotas.Enabled = true;
            chkPGCustoCargaDescarga.Checked = false;
            chkPGCustoTurma.Checked = false;
            txbPedido.Text = "";
            txbCodFornecedor.Text = "";
            txbFornecedor.Text = "";
            // Every amount goes back to "0,00" so calculaTotais can parse the fields again.
            txbPesoTotal.Text = "0,00";
            txbPesoLiquido.Text = "0,00";
            txbQuantidadeFrutas.Text = "0,00";
            txbDiferenca.Text = "0,00";
            txbTotalNF.Text = "0,00";
            txbCustoQualidade.Text = "0,00";
            txbPagamentoFruta.Text = "0,00";
            txbImpostoCompra.Text = "0,00";
            txbImpostoVenda.Text = "0,00";
            txbCustoCargaDescarga.Text = "0,00";
            txbCustoTurma.Text = "0,00";
            txbPrecoPosta.Text = "0,00";
            txbValorRecebimento.Text = "0,00";
            txbTotalFrete.Text = "0,00";
            txbComissao.Text = "0,00";
            txbCustoTotal.Text = "0,00";
            txbReceitaTotal.Text = "0,00";
            txbLucroLiquido.Text = "0,00";
            cmbStatus.Text = "ABERTO";
            // The grids are emptied, so the next calculaTotais finds no freight, commission or
            // invoice rows.
            dgvFrete.Rows.Clear();
            dgvComissao.Rows.Clear();
            dgvNotas.Rows.Clear();
            dgvPlaca.Rows.Clear();
            txbPlacaVeiculo.Text = "";
            txbVencimentoFruta.Text = DateTime.Now.ToShortDateString();
            txbDataVencimento.Text = DateTime.Now.ToShortDateString();
            txbDataFechamento.Text = DateTime.Now.ToShortDateString();
            txbFormaPagamento.Text = "";
            // An empty code makes the next save an insert.
            txbCodigo.Text = "";
            txbCodigo.Enabled = true;
            // The permission is applied again because the line above always re-enables the code
            // field.
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "VISUALIZAR FECHAMENTO", codEmp) == "N") txbCodigo.Enabled = false;
            txbCodigo.Focus();
        }

        /// <summary>
        /// Adds one freight amount to the grid. Nothing reaches the database until the screen is
        /// saved.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbFrete.Text == "")
            {
                MessageBox.Show("Frete não pode ficar em branco!");
                txbFrete.Focus();
                return;
            }
            // Zero or a negative value is refused with the same message as a blank one.
            if (float.Parse(txbFrete.Text) <= 0f)
            {
                MessageBox.Show("Frete não pode ficar em branco!");
                txbFrete.Focus();
                return;
            }
            // New rows have an empty code. The database assigns one on save.
            dgvFrete.Rows.Add("", txbFrete.Text, false);
            dgvFrete.ClearSelection();
            // Scrolls so the row just added is visible.
            dgvFrete.FirstDisplayedScrollingRowIndex = dgvFrete.RowCount - 1;
            conn.desconectar();
            // Recomputes right away, so the new amount shows in Total Frete, Custo Total and Lucro
            // Líquido.
            calculaTotais();
            txbFrete.Text = "0,00";
            txbFrete.Focus();
        }

        /// <summary>
        /// Adds one commission to the grid. The designer wires it to the commission tab's Inserir
        /// button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txbValorComissao.Text == "")
            {
                MessageBox.Show("Comissão não pode ficar em branco!");
                txbValorComissao.Focus();
                return;
            }
            if (txbNomeComissao.Text == "")
            {
                MessageBox.Show("Nome não pode ficar em branco!");
                txbNomeComissao.Focus();
                return;
            }
            // Checked after both blank checks, so an empty value never reaches float.Parse.
            if (float.Parse(txbValorComissao.Text) <= 0f)
            {
                MessageBox.Show("Comissao não pode ficar em branco!");
                txbValorComissao.Focus();
                return;
            }
            // New commissions start as not received.
            dgvComissao.Rows.Add("", txbValorComissao.Text, txbNomeComissao.Text, false);
            dgvComissao.ClearSelection();
            dgvComissao.FirstDisplayedScrollingRowIndex = dgvComissao.RowCount - 1;
            // The new value is added to Total Comissão and from there to Custo Total.
            calculaTotais();
            txbValorComissao.Text = "0,00";
            txbNomeComissao.Text = "";
            txbValorComissao.Focus();
        }

        /// <summary>
        /// Adds one invoice to the grid after checking that its number is not already used, either
        /// in the database for another fechamento or in this grid.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (txbNotaFiscal.Text == "")
            {
                MessageBox.Show("Nota Fiscal não pode ficar em branco!");
                txbNotaFiscal.Focus();
                return;
            }
            if (txbValorNotaFiscal.Text == "")
            {
                MessageBox.Show("Valor da Nota Fiscal não pode ficar em branco!");
                txbValorNotaFiscal.Focus();
                return;
            }
            // Decimal.Parse reads the text under the current culture, so "0,00" is refused as
            // zero.
            if (Decimal.Parse(txbValorNotaFiscal.Text) <= 0)
            {
                MessageBox.Show("Valor da Nota Fiscal não pode ficar em branco!");
                txbValorNotaFiscal.Focus();
                return;
            }
            conn.desconectar();
            // An invoice number may belong to only one fechamento. A match on this same code is
            // allowed. For a new record txbCodigo is empty, so any existing match blocks it.
            string sql = "select CodFechamentoPedidoC from FechamentoPedidoNotaFiscal where NotaFiscal = @NotaFiscal";
            // A local command again hides the shared field, keeping the save parameters out of
            // this lookup.
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@NotaFiscal", txbNotaFiscal.Text);
            conn.conectar();
            SqlDataReader dr1 = comando.ExecuteReader();
            if (dr1.HasRows)
            {
                while (dr1.Read())
                {
                    string notaLancadaFec = dr1["CodFechamentoPedidoC"].ToString();
                    if (notaLancadaFec != txbCodigo.Text)
                    {
                        // The message shows the code of the fechamento that already holds the
                        // invoice.
                        MessageBox.Show("Nota já lançada em outro fechamento: " + notaLancadaFec);
                        txbNotaFiscal.Focus();
                        return;
                    }
                }
            }
            // Reached only when no conflicting row was found. The early returns above leave the
            // reader and connection to the next desconectar call.
            conn.desconectar();
            if (dgvNotas.Rows.Count > 0)
            {
                for (int i = 0; i < dgvNotas.Rows.Count; i++)
                {
                    // Also blocks the same number twice in this grid. The comparison is an exact
                    // string match.
                    if (dgvNotas.Rows[i].Cells[0].Value.ToString() == txbNotaFiscal.Text)
                    {
                        MessageBox.Show("Nota já lançada neste fechamento");
                        txbNotaFiscal.Focus();
                        return;
                    }
                }
            }
            // New invoices start as not received, so they add nothing to TotalNF until ticked.
            dgvNotas.Rows.Add(txbNotaFiscal.Text, txbValorNotaFiscal.Text, false);
            dgvNotas.ClearSelection();
            // Scrolls so the row just added is visible.
            dgvNotas.FirstDisplayedScrollingRowIndex = dgvNotas.RowCount - 1;
            calculaTotais();
            txbNotaFiscal.Text = "";
            txbValorNotaFiscal.Text = "";
            txbNotaFiscal.Focus();
        }

        /// <summary>
        /// Receives keys before the focused control because the designer sets KeyPreview on the
        /// form.
        /// </summary>
        private void FechamentoPedidoCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc clears a loaded record, or closes the form when nothing is loaded.
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text != "") limpaTela();
                else Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab, and Shift+Enter goes back. KeyPreview must stay true
                // for the form to see these keys.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Pairs with the KeyDown handler, which already turned Enter into a Tab.
        /// </summary>
        private void FechamentoPedidoCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled so it does not also reach the focused control.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Recomputes every derived amount from the detail fields and the grids: freight and
        /// commission sums, received-invoice total, total cost, revenue, profit and the
        /// received-minus-invoiced difference. The weight and fruit-count fields are not read. Each
        /// caller runs it after any input to these values changes.
        /// </summary>
        private void calculaTotais()
        {
            // Reset first, so an empty grid leaves 0,00 rather than the previous sum.
            txbTotalFrete.Text = "0,00";
            txbComissao.Text = "0,00";
            // Totals are summed from the displayed cell text with Convert.ToDecimal under the
            // current culture. A null cell counts as 0. Example: rows "1.200,00" and "300,50" give
            // "1.500,50".
            if (dgvFrete.Rows.Count > 0) txbTotalFrete.Text = dgvFrete.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
            // Commission total uses the same rule as freight, from column 1 of the commission
            // grid.
            if (dgvComissao.Rows.Count > 0) txbComissao.Text = dgvComissao.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");

            // float is used for the invoice total and the figures below, while the two grid sums
            // above use decimal.
            float TotalNF = 0;
            if (dgvNotas.Rows.Count > 0)
            {
                // Commits a pending checkbox click before the received flags are read.
                dgvNotas.EndEdit();
                for (int i = 0; i < dgvNotas.Rows.Count; i++)
                {
                    // Only invoices ticked as received count toward TotalNF. An unticked invoice
                    // is listed but adds nothing.
                    if (Boolean.Parse(dgvNotas.Rows[i].Cells[2].Value.ToString()))
                    {
                        // The value is parsed from its N2 text under a comma-decimal culture,
                        // matching the form's "0,00" defaults, so "2.500,00" adds 2500.
                        TotalNF += float.Parse(dgvNotas.Rows[i].Cells[1].Value.ToString());
                    }
                }
            }
            // Shows the sum even when no invoice is ticked, in which case it is 0,00.
            txbTotalNF.Text = TotalNF.ToString("N2");

            // Any text float.Parse cannot read throws here, before any of the totals below are
            // written.
            float custoQualidadeLoc = float.Parse(txbCustoQualidade.Text);
            float pagtoFruta = float.Parse(txbPagamentoFruta.Text);
            float impostoCompra = float.Parse(txbImpostoCompra.Text);
            float impostoVenda = float.Parse(txbImpostoVenda.Text);
            float custoCargaDescarga = float.Parse(txbCustoCargaDescarga.Text);
            float comissao = float.Parse(txbComissao.Text);
            float totalFrete = float.Parse(txbTotalFrete.Text);
            float custoTurma = float.Parse(txbCustoTurma.Text);
            float recebimento = float.Parse(txbValorRecebimento.Text);

            // Revenue is simply the amount received. ReceitaTotal has no other input.
            txbReceitaTotal.Text = recebimento.ToString("N2");
            // Cost is the sum of the eight expense fields, frete and comissão included; PrecoPosta
            // enters no total. Example: qualidade 500, fruta 4.000, impostos 300 + 200, carga 250,
            // comissão 400, frete 600, turma 250 gives 6.500,00.
            float totalCusto = custoQualidadeLoc + pagtoFruta + impostoCompra + impostoVenda + custoCargaDescarga + comissao + totalFrete + custoTurma;
            txbCustoTotal.Text = totalCusto.ToString("N2");
            // Profit is received money minus total cost. With recebimento 10.000,00 and cost
            // 6.500,00 it shows 3.500,00.
            float totalLucro = recebimento - totalCusto;
            txbLucroLiquido.Text = totalLucro.ToString("N2");
            // The gap between money received and invoices received. With recebimento 10.000,00 and
            // 8.000,00 in received notes it shows 2.000,00. A negative value means more was
            // invoiced than received.
            float diferenca = recebimento - TotalNF;
            txbDiferenca.Text = diferenca.ToString("N2");

        }

        /// <summary>
        /// Peso total is not among the values calculaTotais reads. The reset still keeps the field
        /// numeric for the save, which sends it as the PesoTotal amount.
        /// </summary>
        private void txbPesoTotal_Leave(object sender, EventArgs e)
        {
            // An emptied field goes back to "0,00" before recalculating, since calculaTotais
            // cannot parse an empty amount.
            if (txbPesoTotal.Text == "") txbPesoTotal.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Same handling for net weight, another saved value that enters no total.
        /// </summary>
        private void txbPesoLiquido_Leave(object sender, EventArgs e)
        {
            if (txbPesoLiquido.Text == "") txbPesoLiquido.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Same handling for the fruit count.
        /// </summary>
        private void txbQuantidadeFrutas_Leave(object sender, EventArgs e)
        {
            if (txbQuantidadeFrutas.Text == "") txbQuantidadeFrutas.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Custo de qualidade is one of the eight terms of Custo Total.
        /// </summary>
        private void txbCustoQualidade_Leave(object sender, EventArgs e)
        {
            if (txbCustoQualidade.Text == "") txbCustoQualidade.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Pagamento da fruta is also part of Custo Total.
        /// </summary>
        private void txbPagamentoFruta_Leave(object sender, EventArgs e)
        {
            if (txbPagamentoFruta.Text == "") txbPagamentoFruta.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Imposto de compra is added into Custo Total.
        /// </summary>
        private void txbImpostoCompra_Leave(object sender, EventArgs e)
        {
            if (txbImpostoCompra.Text == "") txbImpostoCompra.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Imposto de venda is added into Custo Total.
        /// </summary>
        private void txbImpostoVenda_Leave(object sender, EventArgs e)
        {
            if (txbImpostoVenda.Text == "") txbImpostoVenda.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Custo de carga e descarga is added into Custo Total.
        /// </summary>
        private void txbCustoCargaDescarga_Leave(object sender, EventArgs e)
        {
            if (txbCustoCargaDescarga.Text == "") txbCustoCargaDescarga.Text = "0,00";
            calculaTotais();
        }

        private void txbPrecoPosta_Leave(object sender, EventArgs e)
        {
            if (txbPrecoPosta.Text == "") txbPrecoPosta.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// This is the only input for Receita Total, and the amount both Lucro Líquido and
        /// Diferença are subtracted from.
        /// </summary>
        private void txbValorRecebimento_Leave(object sender, EventArgs e)
        {
            if (txbValorRecebimento.Text == "") txbValorRecebimento.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Wired to the toolbar's clear button. It drops unsaved edits without asking.
        /// </summary>
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpaTela();
        }

        /// <summary>
        /// Leaving the code field with text loads that record. Leaving it empty does nothing, so a
        /// new record can be typed.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {

            if (txbCodigo.Text != "")
            {
                buscaFechamentoPedido();
            }
        }

        /// <summary>
        /// Loads the record whose code is in txbCodigo: first the header, filtered by company and,
        /// unless excluido, by status, then its freight, commission, invoice and plate rows. It
        /// sets statusBusca and locks the code field. On any failure it clears the screen and
        /// reports the error.
        /// </summary>
        private void buscaFechamentoPedido()
        {
            conn.desconectar();
            try
            {
                dgvFrete.Rows.Clear();
                dgvComissao.Rows.Clear();
                dgvNotas.Rows.Clear();
                // The designer makes these grids read-only. A load opens their checkbox columns
                // for editing and keeps the code columns locked, and in the invoice grid the value
                // column is opened as well.
                dgvComissao.ReadOnly = false;
                dgvComissao.Columns[0].ReadOnly = true;
                dgvComissao.Columns[1].ReadOnly = true;
                dgvComissao.Columns[3].ReadOnly = false;
                dgvNotas.ReadOnly = false;
                dgvNotas.Columns[0].ReadOnly = true;
                dgvNotas.Columns[1].ReadOnly = false;
                dgvNotas.Columns[2].ReadOnly = false;
                dgvFrete.ReadOnly = false;
                dgvFrete.Columns[0].ReadOnly = true;
                dgvFrete.Columns[2].ReadOnly = false;
                // Reapplied on every load because the lines above have just reset these column
                // flags.
                if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "MUDAR COMISSAO RECEBIDO", codEmp) == "N") dgvComissao.Columns[3].ReadOnly = true;
                if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "MUDAR NOTA FISCAL RECEBIDO", codEmp) == "N") dgvNotas.Columns[2].ReadOnly = true;
                // Records in EXCLUINDO or EXCLUIDO status are hidden, unless the form was opened
                // for excluded records.
                string filtroExcluidos = " and Status NOT IN ('EXCLUINDO', 'EXCLUIDO') ";
                if (excluido) filtroExcluidos = "";
                conn.desconectar();
                // isnull(CodEmp, 1) counts rows with no company as company 1. Dates come back as
                // dd/mm/yyyy (style 103), and the time style 14 string is cut to 8 characters,
                // giving hh:mi:ss.
                String sql = "select Pedido, CodCliente, Status, PesoTotal, PesoLiquido, QuantidadeFrutas, CustoQualidade, PagamentoFruta, ImpostoVenda, CustoCargaDescarga, PrecoPosta, ValorRecebimento, TotalFrete, TotalComissao, " +
                    "CustoTotal, ReceitaTotal, LucroLiquido, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, ImpostoCompra, convert(varchar, VencimentoFruta, 103) as VencimentoFruta, convert(varchar, DataFechamento, 103) as DataFechamento, " +
                    "convert(varchar, DataVencimento, 103) as DataVencimento, FormaPagamento, isnull(PGCustoQualidade,'N') PGCustoQualidade, isnull(PGPagamentoFruta,'N') PGPagamentoFruta, isnull(PGImpostoCompra,'N') PGImpostoCompra, " +
                    "isnull(PGImpostoVenda,'N') PGImpostoVenda, isnull(PGCustoCargaDescarga,'N') PGCustoCargaDescarga, isnull(CustoTurma,0) CustoTurma, isnull(PGCustoTurma,'N') PGCustoTurma from FechamentoPedidoC WHERE codigo = @Codigo and isnull(CodEmp, 1) = '" + parametros.CodEmpresa.ToString() + "' " + filtroExcluidos;
                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                // The code is sent as typed text for the server to compare with Codigo.
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                using (IDataReader dr = comando.ExecuteReader())
                {
                    // Read is not checked. When no row matches (wrong code, other company or an
                    // excluded status), reading a column throws, and the catch clears the screen
                    // and shows the error.
                    dr.Read();
                    // Each stored amount is read back as text and parsed under the current culture
                    // before being reformatted for display.
                    float pesoTotalD = float.Parse(dr["PesoTotal"].ToString());
                    float pesoLiquidoD = float.Parse(dr["PesoLiquido"].ToString());
                    float qtdFrutasD = float.Parse(dr["QuantidadeFrutas"].ToString());
                    float custoQualidadeD = float.Parse(dr["CustoQualidade"].ToString());
                    float pagtoFrutaD = float.Parse(dr["PagamentoFruta"].ToString());
                    float impostoVendaD = float.Parse(dr["ImpostoVenda"].ToString());
                    float custoCaDesD = float.Parse(dr["CustoCargaDescarga"].ToString());
                    float precoPostaD = float.Parse(dr["PrecoPosta"].ToString());
                    float valorRecD = float.Parse(dr["ValorRecebimento"].ToString());
                    float totalFreteD = float.Parse(dr["TotalFrete"].ToString());
                    float totalComD = float.Parse(dr["TotalComissao"].ToString());
                    float custoTotD = float.Parse(dr["CustoTotal"].ToString());
                    float recTotD = float.Parse(dr["ReceitaTotal"].ToString());
                    float lucroLiqD = float.Parse(dr["LucroLiquido"].ToString());
                    float impostoCompraD = float.Parse(dr["ImpostoCompra"].ToString());
                    float custoTurma = float.Parse(dr["CustoTurma"].ToString());
                    // The query turns a null flag into 'N', so only a stored 'S' ticks a box.
                    bool PGQualidade = dr["PGCustoQualidade"].ToString() == "S";
                    bool PGPagCompra = dr["PGPagamentoFruta"].ToString() == "S";
                    bool PGImpCompra = dr["PGImpostoCompra"].ToString() == "S";
                    bool PGImpVenda = dr["PGImpostoVenda"].ToString() == "S";
                    bool PGCargaDescarga = dr["PGCustoCargaDescarga"].ToString() == "S";
                    bool PGCustoTurma = dr["PGCustoTurma"].ToString() == "S";

                    chkPGCustoQualidade.Checked = PGQualidade;
                    chkPGPagamentoFruta.Checked = PGPagCompra;
                    chkPGImpostoCompra.Checked = PGImpCompra;
                    chkPGImpostoVenda.Checked = PGImpVenda;
                    chkPGCustoCargaDescarga.Checked = PGCargaDescarga;
                    chkPGCustoTurma.Checked = PGCustoTurma;
                    txbPedido.Text = dr["Pedido"].ToString();
                    // The customer code goes into the hidden field the save checks.
                    txbCodFornecedor.Text = dr["CodCliente"].ToString();
                    // The customer name is looked up from its code, because the header query
                    // returns only the code.
                    txbFornecedor.Text = campo.buscaCampoTabela("Nome", "Cliente", txbCodFornecedor.Text);
                    cmbStatus.Text = dr["Status"].ToString();
                    // A closed record locks the status combo. statusBusca keeps the loaded status
                    // so gravaFechamento can pick the limited path.
                    if (cmbStatus.Text == "FECHADO") cmbStatus.Enabled = false;
                    statusBusca = dr["Status"].ToString();
                    // Amounts are redisplayed with N2, so 1234.5 from the database shows as
                    // 1.234,50 under a comma-decimal culture.
                    txbPesoTotal.Text = pesoTotalD.ToString("N2");
                    txbPesoLiquido.Text = pesoLiquidoD.ToString("N2");
                    txbQuantidadeFrutas.Text = qtdFrutasD.ToString("N2");
                    txbCustoQualidade.Text = custoQualidadeD.ToString("N2");
                    txbPagamentoFruta.Text = pagtoFrutaD.ToString("N2");
                    txbImpostoVenda.Text = impostoVendaD.ToString("N2");
                    txbCustoCargaDescarga.Text = custoCaDesD.ToString("N2");
                    txbPrecoPosta.Text = precoPostaD.ToString("N2");
                    txbValorRecebimento.Text = valorRecD.ToString("N2");
                    txbTotalFrete.Text = totalFreteD.ToString("N2");
                    txbComissao.Text = totalComD.ToString("N2");
                    txbCustoTotal.Text = custoTotD.ToString("N2");
                    txbReceitaTotal.Text = recTotD.ToString("N2");
                    txbLucroLiquido.Text = lucroLiqD.ToString("N2");
                    // The status strip shows who saved the record last and when, as user, then
                    // date and time.
                    toolUsuariodata.Text = dr["UsuarioUltimaGravacao"].ToString() + " " + dr["DataHoraUltimaGravacao"].ToString();
                    txbImpostoCompra.Text = impostoCompraD.ToString("N2");
                    // The dates come back as dd/mm/yyyy text from style 103 and are placed
                    // straight into the date fields.
                    txbVencimentoFruta.Text = dr["VencimentoFruta"].ToString();
                    txbDataVencimento.Text = dr["DataVencimento"].ToString();
                    txbFormaPagamento.Text = dr["FormaPagamento"].ToString();
                    txbDataFechamento.Text = dr["DataFechamento"].ToString();
                    txbCustoTurma.Text = custoTurma.ToString("N2");
                }
                conn.desconectar();
                // Freight rows are read with their Codigo, which goes into the hidden column 0 for
                // atualizaFechamentoPedidoFrete.
                String sqlFrete = "select Codigo, Frete, isnull(PGFrete, 'N') PGFrete  FROM FechamentoPedidoFrete WHERE CodFechamentoPedidoC  = @Codigo";
                SqlCommand comandoFrete = new SqlCommand(sqlFrete, conn.conectar());
                comandoFrete.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drFrete = comandoFrete.ExecuteReader();
                while (drFrete.Read())
                {
                    float freteD = float.Parse(drFrete["Frete"].ToString());
                    bool PGFrete = drFrete["PGFrete"].ToString() == "S";
                    // The paid flag lands in column 2 as a bool, matching the checkbox column.
                    dgvFrete.Rows.Add(drFrete["Codigo"].ToString(), freteD.ToString("N2"), PGFrete);
                    dgvFrete.ClearSelection();
                }
                conn.desconectar();
                // The code field stays locked after a load, so a different record can only be
                // loaded after limpaTela.
                txbCodigo.Enabled = false;
                // Commission rows also keep their Codigo in hidden column 0, for
                // atualizaFechamentoPedidoComissao.
                String sqlComissao = "select Codigo, Comissao, Nome, isnull(ComissaoRecebido,'N') ComissaoRecebido  FROM FechamentoPedidoComissao WHERE CodFechamentoPedidoC  = @Codigo";
                SqlCommand comandoComissao = new SqlCommand(sqlComissao, conn.conectar());
                comandoComissao.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drComissao = comandoComissao.ExecuteReader();
                while (drComissao.Read())
                {
                    float comissaoD = float.Parse(drComissao["Comissao"].ToString());
                    bool ComissaoRecebido = drComissao["ComissaoRecebido"].ToString() == "S";

                    dgvComissao.Rows.Add(drComissao["Codigo"].ToString(), comissaoD.ToString("N2"), drComissao["Nome"].ToString(), ComissaoRecebido);
                    dgvComissao.ClearSelection();
                }
                conn.desconectar();
                // A null invoice value is read as 0, so it shows as 0,00 and adds nothing once
                // ticked.
                String sqlNF = "select NotaFiscal, isnull(Valor,0) Valor, isnull(NotaRecebida,'N') NotaRecebida  FROM FechamentoPedidoNotaFiscal WHERE CodFechamentoPedidoC  = @Codigo";
                SqlCommand comandoNF = new SqlCommand(sqlNF, conn.conectar());
                comandoNF.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drNF = comandoNF.ExecuteReader();
                while (drNF.Read())
                {
                    decimal Valor = Decimal.Parse(drNF["Valor"].ToString());
                    bool NotaRecebida = drNF["NotaRecebida"].ToString() == "S";

                    int linha = dgvNotas.Rows.Add(drNF["NotaFiscal"].ToString(), Valor.ToString("N2"), NotaRecebida);
                    // A note already received becomes a read-only row, so its tick cannot be
                    // cleared here. On save it is still deleted and reinserted as 'S' by
                    // insereFechamentoPedidoNotaFiscal.
                    if (NotaRecebida)
                    {
                        dgvNotas.Rows[linha].ReadOnly = true;
                    }
                    dgvNotas.ClearSelection();
                }
                conn.desconectar();
                // Plates are read without a code. Saving always deletes and reinserts them.
                String sqlPlaca = "select Placa  FROM FechamentoPedidoPlaca WHERE CodFechamentoPedidoC  = @Codigo";
                SqlCommand comandoPlaca = new SqlCommand(sqlPlaca, conn.conectar());
                comandoPlaca.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drPlaca = comandoPlaca.ExecuteReader();
                while (drPlaca.Read())
                {
                    dgvPlaca.Rows.Add(drPlaca["Placa"].ToString());
                    dgvPlaca.ClearSelection();
                }
                conn.desconectar();
                // An excluded record is shown for viewing only. Saving, the toolbar and the menu
                // are turned off, and "EXCLUÍDO" is added to the combo just to display it.
                if (excluido)
                {
                    toolGravar.Enabled = false;
                    dinheiroToolStripMenuItem.Enabled = false;
                    cmbStatus.Items.Add("EXCLUÍDO");
                    cmbStatus.Text = "EXCLUÍDO";
                    cmbStatus.Enabled = false;

                    // Disabling the toolbar and the Acesso menu removes save, search, delete and
                    // clear, so the form only shows this record.
                    toolStrip1.Enabled = false;
                    menuToolStripMenuItem.Enabled = false;
                    excluirToolStripMenuItem.Enabled = false;
                    buscarVendaToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // After a failed load the screen is cleared, which unlocks the code field again,
                // subject to the VISUALIZAR FECHAMENTO permission.
                limpaTela();
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            conn.desconectar();
            // Runs even after a failed load. Totals are recomputed from the fields and grids, so
            // the stored TotalFrete, TotalComissao, CustoTotal and LucroLiquido are replaced on
            // screen by fresh values. TotalNF is never read from the database; it always comes
            // from the grid.
            calculaTotais();
        }

        /// <summary>
        /// Wired to the Buscar menu item (F2) and the toolBuscar button. It opens the closing
        /// search dialog.
        /// </summary>
        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search dialog returns its choice through parametros.codigo, and 0 means
            // cancelled. Only the code field is filled here; the record loads when that field
            // loses focus.
            parametros.codigo = 0;
            Aplic_Busca.BuscaFechamentoPedido cf = new Aplic_Busca.BuscaFechamentoPedido();
            cf.ShowDialog();
            if (parametros.codigo != 0)
            {
                // The screen is cleared first, which empties the grids and unlocks the code field
                // before the chosen code is placed in it.
                limpaTela();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        /// <summary>
        /// Wired to the Excluir menu item (F6) and the toolExcluir button. The order is application
        /// permission, a loaded code, the second user permission, and then confirmation.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (perm.permissaoAplicacao(codigoUsuario, codigoAplicacao, "EXCLUIR", codEmp) == "N")
            {
                MessageBox.Show("Você não tem permissão para inserir ou alterar ou excluir!");
                return;
            }
            // Deletion works only on the record in txbCodigo, so one must be loaded first.
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve buscar um fechamento para excluir!");
                txbCodigo.Focus();
                return;
            }
            // Deleting needs both the application's EXCLUIR permission and this second user
            // permission check.
            if (perm.permissaoUsuario("AlterarFechamentoPedidoCliente", "PERMISSAO", "ALTERA_FECHAMENTO_PEDIDO_CLIENTE", parametros.usuario, parametros.senhausuario, "GERAIS", "ALTERA INFOMAÇÕES NO FECHAMENTO DE PEDIDO DE CLIENTE (APLICAÇÃO)") == "N")
            {
                MessageBox.Show("Você não tem permissão para inserir ou alterar ou excluir!");
                return;
            }
            // The first button, Yes, is the default, so Enter on the dialog confirms.
            var resposta = MessageBox.Show("Confirma Exclusão?",
                 "Fechamento",
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question,
                 MessageBoxDefaultButton.Button1);
            // DialogResult.Yes.ToString() is "Yes", hence the upper-case compare with "YES".
            if (resposta.ToString().ToUpper() == "YES")
            {
                // Cleared so the two updates below see only the user and code parameters.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.desconectar();
                conn.conectar();
                // Deletion is soft: who and when are recorded, then the status becomes EXCLUINDO.
                // The row and its child rows stay. The load query hides that status.
                comando.CommandText = "update FechamentoPedidoC set UsuarioExclusao1 = @Usuario, DataHoraExclusao1 = getdate() where Codigo = @Codigo ";
                comando.ExecuteNonQuery();
                conn.desconectar();
                conn.desconectar();
                conn.conectar();
                // The status is changed in a second statement that reuses the same two parameters,
                // though only @Codigo is used here.
                comando.CommandText = "update FechamentoPedidoC set status = 'EXCLUINDO' where Codigo = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();
                Principal.Variaveis.InsereLog log = new Principal.Variaveis.InsereLog();
                // The log entry is written after both updates. If either update throws, no log
                // entry is made and the screen is not cleared.
                log.insereLog(txbFornecedor.Text, "FECHAMENTO_PEDIDO_CLIENTE", "DELETE", "DELETOU O FECHAMENTO: " + txbCodigo.Text + "DO CLIENTE: " + txbFornecedor.Text);
                // The screen is cleared so the record is no longer shown after its deletion is
                // requested.
                limpaTela();
                MessageBox.Show("Solicitação de exclusão realizada com sucesso!", "Fechamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // Choosing No only shows this warning. Nothing is written and the record stays on
                // screen.
                MessageBox.Show("Cuidado, você pode perder o fechamento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Opens the permission editor for this application number.
        /// </summary>
        private void permissõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PermissaoAplicacao permissoes = new PermissaoAplicacao(codigoAplicacao);
            permissoes.ShowDialog();
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void dgvFrete_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

        }

        /// <summary>
        /// Removing a row changes the sums, so the totals are recomputed.
        /// </summary>
        private void dgvFrete_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            calculaTotais();
        }

        /// <summary>
        /// Removing a commission changes Total Comissão, so the totals are recomputed as for
        /// freight.
        /// </summary>
        private void dgvComissao_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            calculaTotais();
        }

        /// <summary>
        /// Adds one plate to the grid, refusing blanks and plates already listed. The plate reaches
        /// the database only on save.
        /// </summary>
        private void btnInserirPlaca_Click(object sender, EventArgs e)
        {
            if (txbPlacaVeiculo.Text == "")
            {
                MessageBox.Show("Placa não pode ficar em branco!");
                txbPlacaVeiculo.Focus();
                return;
            }
            if (dgvPlaca.Rows.Count > 0)
            {
                for (int i = 0; i < dgvPlaca.Rows.Count; i++)
                {
                    // Duplicate plates are matched as exact, case-sensitive strings.
                    if (dgvPlaca.Rows[i].Cells[0].Value.ToString() == txbPlacaVeiculo.Text)
                    {
                        MessageBox.Show("Placa já lançada neste fechamento");
                        txbPlacaVeiculo.Focus();
                        return;
                    }
                }
            }
            // The plate text is stored as typed. Plates enter no total, so calculaTotais is not
            // called.
            dgvPlaca.Rows.Add(txbPlacaVeiculo.Text);
            dgvPlaca.ClearSelection();
            dgvPlaca.FirstDisplayedScrollingRowIndex = dgvPlaca.RowCount - 1;
            txbPlacaVeiculo.Text = "";
            txbPlacaVeiculo.Focus();
        }

        /// <summary>
        /// Custo turma is the eighth term of Custo Total.
        /// </summary>
        private void txbCustoTurma_Leave(object sender, EventArgs e)
        {
            if (txbCustoTurma.Text == "") txbCustoTurma.Text = "0,00";
            calculaTotais();
        }

        /// <summary>
        /// Clicking a Recebido box changes TotalNF and Diferença. calculaTotais commits the click
        /// with EndEdit before reading it.
        /// </summary>
        private void dgvNotas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The check skips the recalculation when the grid is empty.
            if (dgvNotas.Rows.Count > 0)
            {
                calculaTotais();
            }
        }

        /// <summary>
        /// Opens the list of excluded closings.
        /// </summary>
        private void fechamentosExcluídosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FechamentoPedidoClienteExcluidos fe = new FechamentoPedidoClienteExcluidos();
            fe.ShowDialog();
        }

        /// <summary>
        /// Standard designer disposal. components is never assigned here, so only the base class
        /// disposal does any work.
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
        /// Builds the controls and wires every handler used above: the Leave handlers on the amount
        /// and code fields, the grid add and delete events, the toolbar and menu clicks with their
        /// F2, F3 and F6 shortcuts, and KeyPreview for the form's Enter and Esc handling.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FechamentoPedidoCliente));
            this.toolStrip1 = new ToolStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.buscarVendaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.dinheiroToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.imprimirToolStripMenuItem = new ToolStripMenuItem();
            this.permissõesToolStripMenuItem = new ToolStripMenuItem();
            this.fechamentosExcluídosToolStripMenuItem = new ToolStripMenuItem();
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
            this.panelPersonalizado11 = new PanelPersonalizado();
            this.label28 = new Label();
            this.txbVencimentoFruta = new txtData();
            this.label27 = new Label();
            this.txbDataVencimento = new txtData();
            this.txbFormaPagamento = new TextBox();
            this.label26 = new Label();
            this.panelPersonalizado12 = new PanelPersonalizado();
            this.label23 = new Label();
            this.panelPersonalizado2 = new PanelPersonalizado();
            this.label38 = new Label();
            this.txbDiferenca = new txtValor();
            this.label37 = new Label();
            this.txbTotalNF = new txtValor();
            this.label19 = new Label();
            this.txbComissao = new txtValor();
            this.label14 = new Label();
            this.txbTotalFrete = new txtValor();
            this.label2 = new Label();
            this.txbLucroLiquido = new txtValor();
            this.label1 = new Label();
            this.txbReceitaTotal = new txtValor();
            this.label16 = new Label();
            this.panelPersonalizado8 = new PanelPersonalizado();
            this.label15 = new Label();
            this.txbCustoTotal = new txtValor();
            this.tabDetalhes = new TabControlPersonanlizado();
            this.tabGerais = new TabPage();
            this.panelPersonalizado19 = new PanelPersonalizado();
            this.chkPGCustoTurma = new CheckBox();
            this.label24 = new Label();
            this.txbCustoTurma = new txtValor();
            this.chkPGCustoQualidade = new CheckBox();
            this.chkPGCustoCargaDescarga = new CheckBox();
            this.chkPGImpostoVenda = new CheckBox();
            this.chkPGImpostoCompra = new CheckBox();
            this.chkPGPagamentoFruta = new CheckBox();
            this.label20 = new Label();
            this.txbValorRecebimento = new txtValor();
            this.label18 = new Label();
            this.txbPrecoPosta = new txtValor();
            this.label13 = new Label();
            this.txbCustoCargaDescarga = new txtValor();
            this.label12 = new Label();
            this.txbImpostoVenda = new txtValor();
            this.label11 = new Label();
            this.txbImpostoCompra = new txtValor();
            this.label8 = new Label();
            this.txbPagamentoFruta = new txtValor();
            this.label7 = new Label();
            this.txbCustoQualidade = new txtValor();
            this.label6 = new Label();
            this.txbQuantidadeFrutas = new txtQtd();
            this.label3 = new Label();
            this.txbPesoLiquido = new txtQtd();
            this.panelPersonalizado21 = new PanelPersonalizado();
            this.label29 = new Label();
            this.label10 = new Label();
            this.txbPesoTotal = new txtQtd();
            this.tabFrete = new TabPage();
            this.panelPersonalizado4 = new PanelPersonalizado();
            this.dgvFrete = new DataGridView();
            this.CodigoFrete = new DataGridViewTextBoxColumn();
            this.Frete = new DataGridViewTextBoxColumn();
            this.Pago = new DataGridViewCheckBoxColumn();
            this.panelPersonalizado5 = new PanelPersonalizado();
            this.label30 = new Label();
            this.btnInserirFrete = new Button();
            this.label4 = new Label();
            this.txbFrete = new txtValor();
            this.tabComissao = new TabPage();
            this.panelPersonalizado6 = new PanelPersonalizado();
            this.txbNomeComissao = new TextBox();
            this.label33 = new Label();
            this.dgvComissao = new DataGridView();
            this.CodigoComissao = new DataGridViewTextBoxColumn();
            this.Comissao = new DataGridViewTextBoxColumn();
            this.Nome = new DataGridViewTextBoxColumn();
            this.Recebido = new DataGridViewCheckBoxColumn();
            this.btnInserirComissao = new Button();
            this.label9 = new Label();
            this.txbValorComissao = new txtValor();
            this.panelPersonalizado7 = new PanelPersonalizado();
            this.label31 = new Label();
            this.tabNotaFiscal = new TabPage();
            this.panelPersonalizado9 = new PanelPersonalizado();
            this.label36 = new Label();
            this.txbValorNotaFiscal = new txtValor();
            this.txbNotaFiscal = new TextBox();
            this.dgvNotas = new DataGridView();
            this.NumeroNota = new DataGridViewTextBoxColumn();
            this.ValorNF = new DataGridViewTextBoxColumn();
            this.RecebidoNF = new DataGridViewCheckBoxColumn();
            this.btnInserirNotaFiscal = new Button();
            this.label21 = new Label();
            this.panelPersonalizado10 = new PanelPersonalizado();
            this.label22 = new Label();
            this.tabPlaca = new TabPage();
            this.panelPersonalizado13 = new PanelPersonalizado();
            this.txbPlacaVeiculo = new TextBox();
            this.dgvPlaca = new DataGridView();
            this.PlacaVeiculo = new DataGridViewTextBoxColumn();
            this.btnInserirPlaca = new Button();
            this.label34 = new Label();
            this.panelPersonalizado14 = new PanelPersonalizado();
            this.label35 = new Label();
            this.panelPersonalizado1 = new PanelPersonalizado();
            this.label32 = new Label();
            this.panelPersonalizado3 = new PanelPersonalizado();
            this.label25 = new Label();
            this.txbDataFechamento = new txtData();
            this.txbPedido = new TextBox();
            this.lblPedido = new Label();
            this.label17 = new Label();
            this.label5 = new Label();
            this.txbCodFornecedor = new TextBox();
            this.txbFornecedor = new TextBox();
            this.txbCodigo = new TextBox();
            this.panelStatus = new PanelPersonalizado();
            this.cmbStatus = new ComboBox();
            this.panelLogo = new Panel();
            this.groupBox1 = new GroupBox();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelPersonalizado11.SuspendLayout();
            this.panelPersonalizado12.SuspendLayout();
            this.panelPersonalizado2.SuspendLayout();
            this.panelPersonalizado8.SuspendLayout();
            this.tabDetalhes.SuspendLayout();
            this.tabGerais.SuspendLayout();
            this.panelPersonalizado19.SuspendLayout();
            this.panelPersonalizado21.SuspendLayout();
            this.tabFrete.SuspendLayout();
            this.panelPersonalizado4.SuspendLayout();
            ((ISupportInitialize)(this.dgvFrete)).BeginInit();
            this.panelPersonalizado5.SuspendLayout();
            this.tabComissao.SuspendLayout();
            this.panelPersonalizado6.SuspendLayout();
            ((ISupportInitialize)(this.dgvComissao)).BeginInit();
            this.panelPersonalizado7.SuspendLayout();
            this.tabNotaFiscal.SuspendLayout();
            this.panelPersonalizado9.SuspendLayout();
            ((ISupportInitialize)(this.dgvNotas)).BeginInit();
            this.panelPersonalizado10.SuspendLayout();
            this.tabPlaca.SuspendLayout();
            this.panelPersonalizado13.SuspendLayout();
            ((ISupportInitialize)(this.dgvPlaca)).BeginInit();
            this.panelPersonalizado14.SuspendLayout();
            this.panelPersonalizado1.SuspendLayout();
            this.panelPersonalizado3.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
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
            this.toolStrip1.Location = new Point(-5, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(143, 25);
            this.toolStrip1.TabIndex = 240;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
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
            this.toolGravar.Click += new EventHandler(this.dinheiroToolStripMenuItem_Click);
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
            this.toolBuscar.Click += new EventHandler(this.buscarVendaToolStripMenuItem_Click);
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
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(170, 4);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(64, 24);
            this.menuStrip1.TabIndex = 241;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.excluirToolStripMenuItem,
            this.buscarVendaToolStripMenuItem,
            this.toolStripSeparator1,
            this.dinheiroToolStripMenuItem,
            this.toolStripSeparator2,
            this.imprimirToolStripMenuItem,
            this.permissõesToolStripMenuItem,
            this.fechamentosExcluídosToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(197, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // buscarVendaToolStripMenuItem
            // 
            this.buscarVendaToolStripMenuItem.Name = "buscarVendaToolStripMenuItem";
            this.buscarVendaToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.buscarVendaToolStripMenuItem.Size = new Size(197, 22);
            this.buscarVendaToolStripMenuItem.Text = "Buscar";
            this.buscarVendaToolStripMenuItem.Click += new EventHandler(this.buscarVendaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(194, 6);
            // 
            // dinheiroToolStripMenuItem
            // 
            this.dinheiroToolStripMenuItem.Name = "dinheiroToolStripMenuItem";
            this.dinheiroToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.dinheiroToolStripMenuItem.Size = new Size(197, 22);
            this.dinheiroToolStripMenuItem.Text = "Gravar";
            this.dinheiroToolStripMenuItem.Click += new EventHandler(this.dinheiroToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(194, 6);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.ShortcutKeys = Keys.F10;
            this.imprimirToolStripMenuItem.Size = new Size(197, 22);
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            // 
            // permissõesToolStripMenuItem
            // 
            this.permissõesToolStripMenuItem.Name = "permissõesToolStripMenuItem";
            this.permissõesToolStripMenuItem.Size = new Size(197, 22);
            this.permissõesToolStripMenuItem.Text = "Permissões";
            this.permissõesToolStripMenuItem.Click += new EventHandler(this.permissõesToolStripMenuItem_Click);
            // 
            // fechamentosExcluídosToolStripMenuItem
            // 
            this.fechamentosExcluídosToolStripMenuItem.Name = "fechamentosExcluídosToolStripMenuItem";
            this.fechamentosExcluídosToolStripMenuItem.Size = new Size(197, 22);
            this.fechamentosExcluídosToolStripMenuItem.Text = "Fechamentos Excluídos";
            this.fechamentosExcluídosToolStripMenuItem.Click += new EventHandler(this.fechamentosExcluídosToolStripMenuItem_Click);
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
            this.statusStrip1.Location = new Point(-1, 478);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(276, 22);
            this.statusStrip1.TabIndex = 663;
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
            // panelPersonalizado11
            // 
            this.panelPersonalizado11.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado11.BorderColor = Color.Gray;
            this.panelPersonalizado11.BorderWidth = 1;
            this.panelPersonalizado11.Controls.Add(this.label28);
            this.panelPersonalizado11.Controls.Add(this.txbVencimentoFruta);
            this.panelPersonalizado11.Controls.Add(this.label27);
            this.panelPersonalizado11.Controls.Add(this.txbDataVencimento);
            this.panelPersonalizado11.Controls.Add(this.txbFormaPagamento);
            this.panelPersonalizado11.Controls.Add(this.label26);
            this.panelPersonalizado11.Controls.Add(this.panelPersonalizado12);
            this.panelPersonalizado11.CornerRadius = 20;
            this.panelPersonalizado11.Location = new Point(16, 401);
            this.panelPersonalizado11.Name = "panelPersonalizado11";
            this.panelPersonalizado11.Size = new Size(905, 68);
            this.panelPersonalizado11.TabIndex = 662;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = SystemColors.Control;
            this.label28.Location = new Point(13, 36);
            this.label28.Name = "label28";
            this.label28.Size = new Size(90, 13);
            this.label28.TabIndex = 668;
            this.label28.Text = "Vencimento Fruta";
            // 
            // txbVencimentoFruta
            // 
            this.txbVencimentoFruta.Location = new Point(107, 32);
            this.txbVencimentoFruta.Name = "txbVencimentoFruta";
            this.txbVencimentoFruta.Size = new Size(100, 20);
            this.txbVencimentoFruta.TabIndex = 14;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = SystemColors.Control;
            this.label27.Location = new Point(222, 36);
            this.label27.Name = "label27";
            this.label27.Size = new Size(89, 13);
            this.label27.TabIndex = 666;
            this.label27.Text = "Data Vencimento";
            // 
            // txbDataVencimento
            // 
            this.txbDataVencimento.Location = new Point(315, 32);
            this.txbDataVencimento.Name = "txbDataVencimento";
            this.txbDataVencimento.Size = new Size(100, 20);
            this.txbDataVencimento.TabIndex = 15;
            // 
            // txbFormaPagamento
            // 
            this.txbFormaPagamento.Location = new Point(553, 32);
            this.txbFormaPagamento.MaxLength = 30;
            this.txbFormaPagamento.Name = "txbFormaPagamento";
            this.txbFormaPagamento.Size = new Size(156, 20);
            this.txbFormaPagamento.TabIndex = 16;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = SystemColors.Control;
            this.label26.Location = new Point(430, 36);
            this.label26.Name = "label26";
            this.label26.Size = new Size(108, 13);
            this.label26.TabIndex = 664;
            this.label26.Text = "Forma de Pagamento";
            // 
            // panelPersonalizado12
            // 
            this.panelPersonalizado12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado12.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado12.BorderColor = Color.Gray;
            this.panelPersonalizado12.BorderWidth = 1;
            this.panelPersonalizado12.Controls.Add(this.label23);
            this.panelPersonalizado12.CornerRadius = 20;
            this.panelPersonalizado12.Location = new Point(-1, -7);
            this.panelPersonalizado12.Name = "panelPersonalizado12";
            this.panelPersonalizado12.Size = new Size(906, 32);
            this.panelPersonalizado12.TabIndex = 659;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = Color.White;
            this.label23.Location = new Point(16, 8);
            this.label23.Name = "label23";
            this.label23.Size = new Size(62, 20);
            this.label23.TabIndex = 656;
            this.label23.Text = "Rodapé";
            // 
            // panelPersonalizado2
            // 
            this.panelPersonalizado2.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado2.BorderColor = Color.Gray;
            this.panelPersonalizado2.BorderWidth = 1;
            this.panelPersonalizado2.Controls.Add(this.label38);
            this.panelPersonalizado2.Controls.Add(this.txbDiferenca);
            this.panelPersonalizado2.Controls.Add(this.label37);
            this.panelPersonalizado2.Controls.Add(this.txbTotalNF);
            this.panelPersonalizado2.Controls.Add(this.label19);
            this.panelPersonalizado2.Controls.Add(this.txbComissao);
            this.panelPersonalizado2.Controls.Add(this.label14);
            this.panelPersonalizado2.Controls.Add(this.txbTotalFrete);
            this.panelPersonalizado2.Controls.Add(this.label2);
            this.panelPersonalizado2.Controls.Add(this.txbLucroLiquido);
            this.panelPersonalizado2.Controls.Add(this.label1);
            this.panelPersonalizado2.Controls.Add(this.txbReceitaTotal);
            this.panelPersonalizado2.Controls.Add(this.label16);
            this.panelPersonalizado2.Controls.Add(this.panelPersonalizado8);
            this.panelPersonalizado2.Controls.Add(this.txbCustoTotal);
            this.panelPersonalizado2.Controls.Add(this.groupBox1);
            this.panelPersonalizado2.CornerRadius = 20;
            this.panelPersonalizado2.Location = new Point(662, 168);
            this.panelPersonalizado2.Name = "panelPersonalizado2";
            this.panelPersonalizado2.Size = new Size(259, 227);
            this.panelPersonalizado2.TabIndex = 660;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = Color.NavajoWhite;
            this.label38.Location = new Point(66, 164);
            this.label38.Name = "label38";
            this.label38.Size = new Size(53, 13);
            this.label38.TabIndex = 685;
            this.label38.Text = "Diferença";
            // 
            // txbDiferenca
            // 
            this.txbDiferenca.Enabled = false;
            this.txbDiferenca.Location = new Point(125, 161);
            this.txbDiferenca.Name = "txbDiferenca";
            this.txbDiferenca.Size = new Size(100, 20);
            this.txbDiferenca.TabIndex = 684;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = SystemColors.Control;
            this.label37.Location = new Point(20, 141);
            this.label37.Name = "label37";
            this.label37.Size = new Size(102, 13);
            this.label37.TabIndex = 683;
            this.label37.Text = "Total NF Recebidas";
            // 
            // txbTotalNF
            // 
            this.txbTotalNF.Enabled = false;
            this.txbTotalNF.Location = new Point(125, 137);
            this.txbTotalNF.Name = "txbTotalNF";
            this.txbTotalNF.Size = new Size(100, 20);
            this.txbTotalNF.TabIndex = 682;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = SystemColors.Control;
            this.label19.Location = new Point(43, 61);
            this.label19.Name = "label19";
            this.label19.Size = new Size(79, 13);
            this.label19.TabIndex = 681;
            this.label19.Text = "Total Comissão";
            // 
            // txbComissao
            // 
            this.txbComissao.Enabled = false;
            this.txbComissao.Location = new Point(125, 58);
            this.txbComissao.Name = "txbComissao";
            this.txbComissao.Size = new Size(100, 20);
            this.txbComissao.TabIndex = 680;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = SystemColors.Control;
            this.label14.Location = new Point(64, 35);
            this.label14.Name = "label14";
            this.label14.Size = new Size(58, 13);
            this.label14.TabIndex = 679;
            this.label14.Text = "Total Frete";
            // 
            // txbTotalFrete
            // 
            this.txbTotalFrete.Enabled = false;
            this.txbTotalFrete.Location = new Point(125, 32);
            this.txbTotalFrete.Name = "txbTotalFrete";
            this.txbTotalFrete.Size = new Size(100, 20);
            this.txbTotalFrete.TabIndex = 678;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = SystemColors.Control;
            this.label2.Location = new Point(49, 191);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 13);
            this.label2.TabIndex = 677;
            this.label2.Text = "Lucro Líquido";
            // 
            // txbLucroLiquido
            // 
            this.txbLucroLiquido.Enabled = false;
            this.txbLucroLiquido.Location = new Point(125, 188);
            this.txbLucroLiquido.Name = "txbLucroLiquido";
            this.txbLucroLiquido.Size = new Size(100, 20);
            this.txbLucroLiquido.TabIndex = 676;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.Control;
            this.label1.Location = new Point(51, 117);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 13);
            this.label1.TabIndex = 675;
            this.label1.Text = "Receita Total";
            // 
            // txbReceitaTotal
            // 
            this.txbReceitaTotal.Enabled = false;
            this.txbReceitaTotal.Location = new Point(125, 114);
            this.txbReceitaTotal.Name = "txbReceitaTotal";
            this.txbReceitaTotal.Size = new Size(100, 20);
            this.txbReceitaTotal.TabIndex = 674;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = SystemColors.Control;
            this.label16.Location = new Point(61, 87);
            this.label16.Name = "label16";
            this.label16.Size = new Size(61, 13);
            this.label16.TabIndex = 673;
            this.label16.Text = "Custo Total";
            // 
            // panelPersonalizado8
            // 
            this.panelPersonalizado8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado8.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado8.BorderColor = Color.Gray;
            this.panelPersonalizado8.BorderWidth = 1;
            this.panelPersonalizado8.Controls.Add(this.label15);
            this.panelPersonalizado8.CornerRadius = 20;
            this.panelPersonalizado8.Location = new Point(0, -7);
            this.panelPersonalizado8.Name = "panelPersonalizado8";
            this.panelPersonalizado8.Size = new Size(259, 32);
            this.panelPersonalizado8.TabIndex = 659;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = Color.White;
            this.label15.Location = new Point(16, 8);
            this.label15.Name = "label15";
            this.label15.Size = new Size(51, 20);
            this.label15.TabIndex = 656;
            this.label15.Text = "Totais";
            // 
            // txbCustoTotal
            // 
            this.txbCustoTotal.Enabled = false;
            this.txbCustoTotal.Location = new Point(125, 84);
            this.txbCustoTotal.Name = "txbCustoTotal";
            this.txbCustoTotal.Size = new Size(100, 20);
            this.txbCustoTotal.TabIndex = 672;
            // 
            // tabDetalhes
            // 
            this.tabDetalhes.Appearance = TabAppearance.FlatButtons;
            this.tabDetalhes.Controls.Add(this.tabGerais);
            this.tabDetalhes.Controls.Add(this.tabFrete);
            this.tabDetalhes.Controls.Add(this.tabComissao);
            this.tabDetalhes.Controls.Add(this.tabNotaFiscal);
            this.tabDetalhes.Controls.Add(this.tabPlaca);
            this.tabDetalhes.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabDetalhes.ItemSize = new Size(100, 30);
            this.tabDetalhes.Location = new Point(12, 133);
            this.tabDetalhes.Name = "tabDetalhes";
            this.tabDetalhes.SelectedIndex = 0;
            this.tabDetalhes.Size = new Size(641, 262);
            this.tabDetalhes.SizeMode = TabSizeMode.Fixed;
            this.tabDetalhes.TabIndex = 242;
            // 
            // tabGerais
            // 
            this.tabGerais.Controls.Add(this.panelPersonalizado19);
            this.tabGerais.Location = new Point(4, 34);
            this.tabGerais.Name = "tabGerais";
            this.tabGerais.Padding = new Padding(3);
            this.tabGerais.Size = new Size(633, 224);
            this.tabGerais.TabIndex = 0;
            this.tabGerais.Text = "Gerais";
            this.tabGerais.UseVisualStyleBackColor = true;
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado19.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado19.BorderColor = Color.Gray;
            this.panelPersonalizado19.BorderWidth = 1;
            this.panelPersonalizado19.Controls.Add(this.chkPGCustoTurma);
            this.panelPersonalizado19.Controls.Add(this.label24);
            this.panelPersonalizado19.Controls.Add(this.txbCustoTurma);
            this.panelPersonalizado19.Controls.Add(this.chkPGCustoQualidade);
            this.panelPersonalizado19.Controls.Add(this.chkPGCustoCargaDescarga);
            this.panelPersonalizado19.Controls.Add(this.chkPGImpostoVenda);
            this.panelPersonalizado19.Controls.Add(this.chkPGImpostoCompra);
            this.panelPersonalizado19.Controls.Add(this.chkPGPagamentoFruta);
            this.panelPersonalizado19.Controls.Add(this.label20);
            this.panelPersonalizado19.Controls.Add(this.txbValorRecebimento);
            this.panelPersonalizado19.Controls.Add(this.label18);
            this.panelPersonalizado19.Controls.Add(this.txbPrecoPosta);
            this.panelPersonalizado19.Controls.Add(this.label13);
            this.panelPersonalizado19.Controls.Add(this.txbCustoCargaDescarga);
            this.panelPersonalizado19.Controls.Add(this.label12);
            this.panelPersonalizado19.Controls.Add(this.txbImpostoVenda);
            this.panelPersonalizado19.Controls.Add(this.label11);
            this.panelPersonalizado19.Controls.Add(this.txbImpostoCompra);
            this.panelPersonalizado19.Controls.Add(this.label8);
            this.panelPersonalizado19.Controls.Add(this.txbPagamentoFruta);
            this.panelPersonalizado19.Controls.Add(this.label7);
            this.panelPersonalizado19.Controls.Add(this.txbCustoQualidade);
            this.panelPersonalizado19.Controls.Add(this.label6);
            this.panelPersonalizado19.Controls.Add(this.txbQuantidadeFrutas);
            this.panelPersonalizado19.Controls.Add(this.label3);
            this.panelPersonalizado19.Controls.Add(this.txbPesoLiquido);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.Controls.Add(this.label10);
            this.panelPersonalizado19.Controls.Add(this.txbPesoTotal);
            this.panelPersonalizado19.CornerRadius = 20;
            this.panelPersonalizado19.Location = new Point(0, 0);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new Size(633, 206);
            this.panelPersonalizado19.TabIndex = 662;
            // 
            // chkPGCustoTurma
            // 
            this.chkPGCustoTurma.AutoSize = true;
            this.chkPGCustoTurma.ForeColor = Color.White;
            this.chkPGCustoTurma.Location = new Point(371, 168);
            this.chkPGCustoTurma.Name = "chkPGCustoTurma";
            this.chkPGCustoTurma.Size = new Size(41, 17);
            this.chkPGCustoTurma.TabIndex = 683;
            this.chkPGCustoTurma.Text = "PG";
            this.chkPGCustoTurma.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = SystemColors.Control;
            this.label24.Location = new Point(219, 170);
            this.label24.Name = "label24";
            this.label24.Size = new Size(67, 13);
            this.label24.TabIndex = 682;
            this.label24.Text = "Custo Turma";
            // 
            // txbCustoTurma
            // 
            this.txbCustoTurma.Location = new Point(292, 167);
            this.txbCustoTurma.Name = "txbCustoTurma";
            this.txbCustoTurma.Size = new Size(78, 20);
            this.txbCustoTurma.TabIndex = 11;
            this.txbCustoTurma.Leave += new EventHandler(this.txbCustoTurma_Leave);
            // 
            // chkPGCustoQualidade
            // 
            this.chkPGCustoQualidade.AutoSize = true;
            this.chkPGCustoQualidade.ForeColor = Color.White;
            this.chkPGCustoQualidade.Location = new Point(371, 38);
            this.chkPGCustoQualidade.Name = "chkPGCustoQualidade";
            this.chkPGCustoQualidade.Size = new Size(41, 17);
            this.chkPGCustoQualidade.TabIndex = 680;
            this.chkPGCustoQualidade.Text = "PG";
            this.chkPGCustoQualidade.UseVisualStyleBackColor = true;
            // 
            // chkPGCustoCargaDescarga
            // 
            this.chkPGCustoCargaDescarga.AutoSize = true;
            this.chkPGCustoCargaDescarga.ForeColor = Color.White;
            this.chkPGCustoCargaDescarga.Location = new Point(371, 142);
            this.chkPGCustoCargaDescarga.Name = "chkPGCustoCargaDescarga";
            this.chkPGCustoCargaDescarga.Size = new Size(41, 17);
            this.chkPGCustoCargaDescarga.TabIndex = 679;
            this.chkPGCustoCargaDescarga.Text = "PG";
            this.chkPGCustoCargaDescarga.UseVisualStyleBackColor = true;
            // 
            // chkPGImpostoVenda
            // 
            this.chkPGImpostoVenda.AutoSize = true;
            this.chkPGImpostoVenda.ForeColor = Color.White;
            this.chkPGImpostoVenda.Location = new Point(371, 116);
            this.chkPGImpostoVenda.Name = "chkPGImpostoVenda";
            this.chkPGImpostoVenda.Size = new Size(41, 17);
            this.chkPGImpostoVenda.TabIndex = 678;
            this.chkPGImpostoVenda.Text = "PG";
            this.chkPGImpostoVenda.UseVisualStyleBackColor = true;
            // 
            // chkPGImpostoCompra
            // 
            this.chkPGImpostoCompra.AutoSize = true;
            this.chkPGImpostoCompra.ForeColor = Color.White;
            this.chkPGImpostoCompra.Location = new Point(371, 90);
            this.chkPGImpostoCompra.Name = "chkPGImpostoCompra";
            this.chkPGImpostoCompra.Size = new Size(41, 17);
            this.chkPGImpostoCompra.TabIndex = 677;
            this.chkPGImpostoCompra.Text = "PG";
            this.chkPGImpostoCompra.UseVisualStyleBackColor = true;
            // 
            // chkPGPagamentoFruta
            // 
            this.chkPGPagamentoFruta.AutoSize = true;
            this.chkPGPagamentoFruta.ForeColor = Color.White;
            this.chkPGPagamentoFruta.Location = new Point(371, 64);
            this.chkPGPagamentoFruta.Name = "chkPGPagamentoFruta";
            this.chkPGPagamentoFruta.Size = new Size(41, 17);
            this.chkPGPagamentoFruta.TabIndex = 676;
            this.chkPGPagamentoFruta.Text = "PG";
            this.chkPGPagamentoFruta.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = SystemColors.Control;
            this.label20.Location = new Point(417, 66);
            this.label20.Name = "label20";
            this.label20.Size = new Size(97, 13);
            this.label20.TabIndex = 675;
            this.label20.Text = "Valor Recebimento";
            // 
            // txbValorRecebimento
            // 
            this.txbValorRecebimento.Location = new Point(520, 63);
            this.txbValorRecebimento.Name = "txbValorRecebimento";
            this.txbValorRecebimento.Size = new Size(100, 20);
            this.txbValorRecebimento.TabIndex = 13;
            this.txbValorRecebimento.Leave += new EventHandler(this.txbValorRecebimento_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = SystemColors.Control;
            this.label18.Location = new Point(449, 39);
            this.label18.Name = "label18";
            this.label18.Size = new Size(65, 13);
            this.label18.TabIndex = 673;
            this.label18.Text = "Preço Posta";
            // 
            // txbPrecoPosta
            // 
            this.txbPrecoPosta.Location = new Point(520, 36);
            this.txbPrecoPosta.Name = "txbPrecoPosta";
            this.txbPrecoPosta.Size = new Size(100, 20);
            this.txbPrecoPosta.TabIndex = 12;
            this.txbPrecoPosta.Leave += new EventHandler(this.txbPrecoPosta_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = SystemColors.Control;
            this.label13.Location = new Point(171, 144);
            this.label13.Name = "label13";
            this.label13.Size = new Size(116, 13);
            this.label13.TabIndex = 671;
            this.label13.Text = "Custo Carga/Descarga";
            // 
            // txbCustoCargaDescarga
            // 
            this.txbCustoCargaDescarga.Location = new Point(292, 141);
            this.txbCustoCargaDescarga.Name = "txbCustoCargaDescarga";
            this.txbCustoCargaDescarga.Size = new Size(78, 20);
            this.txbCustoCargaDescarga.TabIndex = 10;
            this.txbCustoCargaDescarga.Leave += new EventHandler(this.txbCustoCargaDescarga_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = SystemColors.Control;
            this.label12.Location = new Point(194, 118);
            this.label12.Name = "label12";
            this.label12.Size = new Size(93, 13);
            this.label12.TabIndex = 669;
            this.label12.Text = "Imposto de Venda";
            // 
            // txbImpostoVenda
            // 
            this.txbImpostoVenda.Location = new Point(292, 115);
            this.txbImpostoVenda.Name = "txbImpostoVenda";
            this.txbImpostoVenda.Size = new Size(78, 20);
            this.txbImpostoVenda.TabIndex = 9;
            this.txbImpostoVenda.Leave += new EventHandler(this.txbImpostoVenda_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = SystemColors.Control;
            this.label11.Location = new Point(189, 92);
            this.label11.Name = "label11";
            this.label11.Size = new Size(98, 13);
            this.label11.TabIndex = 667;
            this.label11.Text = "Imposto de Compra";
            // 
            // txbImpostoCompra
            // 
            this.txbImpostoCompra.Location = new Point(292, 89);
            this.txbImpostoCompra.Name = "txbImpostoCompra";
            this.txbImpostoCompra.Size = new Size(78, 20);
            this.txbImpostoCompra.TabIndex = 8;
            this.txbImpostoCompra.Leave += new EventHandler(this.txbImpostoCompra_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = SystemColors.Control;
            this.label8.Location = new Point(210, 65);
            this.label8.Name = "label8";
            this.label8.Size = new Size(77, 13);
            this.label8.TabIndex = 665;
            this.label8.Text = "Pagto da Fruta";
            // 
            // txbPagamentoFruta
            // 
            this.txbPagamentoFruta.Location = new Point(292, 62);
            this.txbPagamentoFruta.Name = "txbPagamentoFruta";
            this.txbPagamentoFruta.Size = new Size(78, 20);
            this.txbPagamentoFruta.TabIndex = 7;
            this.txbPagamentoFruta.Leave += new EventHandler(this.txbPagamentoFruta_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.Control;
            this.label7.Location = new Point(187, 39);
            this.label7.Name = "label7";
            this.label7.Size = new Size(100, 13);
            this.label7.TabIndex = 663;
            this.label7.Text = "Custo de Qualidade";
            // 
            // txbCustoQualidade
            // 
            this.txbCustoQualidade.Location = new Point(292, 36);
            this.txbCustoQualidade.Name = "txbCustoQualidade";
            this.txbCustoQualidade.Size = new Size(78, 20);
            this.txbCustoQualidade.TabIndex = 6;
            this.txbCustoQualidade.Leave += new EventHandler(this.txbCustoQualidade_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(6, 92);
            this.label6.Name = "label6";
            this.label6.Size = new Size(68, 13);
            this.label6.TabIndex = 661;
            this.label6.Text = "Quant Frutas";
            // 
            // txbQuantidadeFrutas
            // 
            this.txbQuantidadeFrutas.Location = new Point(80, 88);
            this.txbQuantidadeFrutas.Name = "txbQuantidadeFrutas";
            this.txbQuantidadeFrutas.Size = new Size(77, 20);
            this.txbQuantidadeFrutas.TabIndex = 5;
            this.txbQuantidadeFrutas.TextAlign = HorizontalAlignment.Center;
            this.txbQuantidadeFrutas.Leave += new EventHandler(this.txbQuantidadeFrutas_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(6, 66);
            this.label3.Name = "label3";
            this.label3.Size = new Size(68, 13);
            this.label3.TabIndex = 659;
            this.label3.Text = "Peso Liquido";
            // 
            // txbPesoLiquido
            // 
            this.txbPesoLiquido.Location = new Point(80, 62);
            this.txbPesoLiquido.Name = "txbPesoLiquido";
            this.txbPesoLiquido.Size = new Size(77, 20);
            this.txbPesoLiquido.TabIndex = 4;
            this.txbPesoLiquido.TextAlign = HorizontalAlignment.Center;
            this.txbPesoLiquido.Leave += new EventHandler(this.txbPesoLiquido_Leave);
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado21.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado21.BorderColor = Color.Gray;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.label29);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Location = new Point(0, -7);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Size = new Size(634, 32);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = Color.White;
            this.label29.Location = new Point(16, 8);
            this.label29.Name = "label29";
            this.label29.Size = new Size(53, 20);
            this.label29.TabIndex = 656;
            this.label29.Text = "Gerais";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.White;
            this.label10.Location = new Point(16, 40);
            this.label10.Name = "label10";
            this.label10.Size = new Size(58, 13);
            this.label10.TabIndex = 100;
            this.label10.Text = "Peso Total";
            // 
            // txbPesoTotal
            // 
            this.txbPesoTotal.Location = new Point(80, 36);
            this.txbPesoTotal.Name = "txbPesoTotal";
            this.txbPesoTotal.Size = new Size(77, 20);
            this.txbPesoTotal.TabIndex = 3;
            this.txbPesoTotal.TextAlign = HorizontalAlignment.Center;
            this.txbPesoTotal.Leave += new EventHandler(this.txbPesoTotal_Leave);
            // 
            // tabFrete
            // 
            this.tabFrete.Controls.Add(this.panelPersonalizado4);
            this.tabFrete.Location = new Point(4, 34);
            this.tabFrete.Name = "tabFrete";
            this.tabFrete.Padding = new Padding(3);
            this.tabFrete.Size = new Size(633, 224);
            this.tabFrete.TabIndex = 1;
            this.tabFrete.Text = "Frete";
            this.tabFrete.UseVisualStyleBackColor = true;
            // 
            // panelPersonalizado4
            // 
            this.panelPersonalizado4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado4.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado4.BorderColor = Color.Gray;
            this.panelPersonalizado4.BorderWidth = 1;
            this.panelPersonalizado4.Controls.Add(this.dgvFrete);
            this.panelPersonalizado4.Controls.Add(this.panelPersonalizado5);
            this.panelPersonalizado4.Controls.Add(this.btnInserirFrete);
            this.panelPersonalizado4.Controls.Add(this.label4);
            this.panelPersonalizado4.Controls.Add(this.txbFrete);
            this.panelPersonalizado4.CornerRadius = 20;
            this.panelPersonalizado4.Location = new Point(0, 0);
            this.panelPersonalizado4.Name = "panelPersonalizado4";
            this.panelPersonalizado4.Size = new Size(635, 219);
            this.panelPersonalizado4.TabIndex = 662;
            // 
            // dgvFrete
            // 
            this.dgvFrete.AllowUserToAddRows = false;
            this.dgvFrete.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvFrete.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFrete.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvFrete.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFrete.Columns.AddRange(new DataGridViewColumn[] {
            this.CodigoFrete,
            this.Frete,
            this.Pago});
            this.dgvFrete.GridColor = SystemColors.ActiveCaptionText;
            this.dgvFrete.Location = new Point(16, 58);
            this.dgvFrete.MultiSelect = false;
            this.dgvFrete.Name = "dgvFrete";
            this.dgvFrete.ReadOnly = true;
            this.dgvFrete.RowHeadersVisible = false;
            this.dgvFrete.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFrete.Size = new Size(579, 148);
            this.dgvFrete.TabIndex = 228;
            this.dgvFrete.UserDeletedRow += new DataGridViewRowEventHandler(this.dgvFrete_UserDeletedRow);
            this.dgvFrete.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvFrete_UserDeletingRow);
            // 
            // CodigoFrete
            // 
            this.CodigoFrete.HeaderText = "Código";
            this.CodigoFrete.Name = "CodigoFrete";
            this.CodigoFrete.ReadOnly = true;
            this.CodigoFrete.Visible = false;
            this.CodigoFrete.Width = 46;
            // 
            // Frete
            // 
            this.Frete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Frete.HeaderText = "Frete";
            this.Frete.Name = "Frete";
            this.Frete.ReadOnly = true;
            // 
            // Pago
            // 
            this.Pago.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Pago.HeaderText = "Pago";
            this.Pago.Name = "Pago";
            this.Pago.ReadOnly = true;
            this.Pago.Resizable = DataGridViewTriState.True;
            this.Pago.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // panelPersonalizado5
            // 
            this.panelPersonalizado5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado5.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado5.BorderColor = Color.Gray;
            this.panelPersonalizado5.BorderWidth = 1;
            this.panelPersonalizado5.Controls.Add(this.label30);
            this.panelPersonalizado5.CornerRadius = 20;
            this.panelPersonalizado5.Location = new Point(0, -7);
            this.panelPersonalizado5.Name = "panelPersonalizado5";
            this.panelPersonalizado5.Size = new Size(635, 32);
            this.panelPersonalizado5.TabIndex = 657;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = Color.White;
            this.label30.Location = new Point(16, 8);
            this.label30.Name = "label30";
            this.label30.Size = new Size(45, 20);
            this.label30.TabIndex = 656;
            this.label30.Text = "Frete";
            // 
            // btnInserirFrete
            // 
            this.btnInserirFrete.Location = new Point(166, 29);
            this.btnInserirFrete.Name = "btnInserirFrete";
            this.btnInserirFrete.Size = new Size(131, 23);
            this.btnInserirFrete.TabIndex = 1;
            this.btnInserirFrete.Text = "Inserir";
            this.btnInserirFrete.UseVisualStyleBackColor = true;
            this.btnInserirFrete.Click += new EventHandler(this.btnInserir_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = SystemColors.Control;
            this.label4.Location = new Point(27, 34);
            this.label4.Name = "label4";
            this.label4.Size = new Size(31, 13);
            this.label4.TabIndex = 100;
            this.label4.Text = "Frete";
            // 
            // txbFrete
            // 
            this.txbFrete.Location = new Point(60, 31);
            this.txbFrete.Name = "txbFrete";
            this.txbFrete.Size = new Size(100, 20);
            this.txbFrete.TabIndex = 0;
            // 
            // tabComissao
            // 
            this.tabComissao.BackColor = Color.White;
            this.tabComissao.Controls.Add(this.panelPersonalizado6);
            this.tabComissao.Location = new Point(4, 34);
            this.tabComissao.Name = "tabComissao";
            this.tabComissao.Padding = new Padding(3);
            this.tabComissao.Size = new Size(633, 224);
            this.tabComissao.TabIndex = 2;
            this.tabComissao.Text = "Comissão";
            // 
            // panelPersonalizado6
            // 
            this.panelPersonalizado6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado6.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado6.BorderColor = Color.Gray;
            this.panelPersonalizado6.BorderWidth = 1;
            this.panelPersonalizado6.Controls.Add(this.txbNomeComissao);
            this.panelPersonalizado6.Controls.Add(this.label33);
            this.panelPersonalizado6.Controls.Add(this.dgvComissao);
            this.panelPersonalizado6.Controls.Add(this.btnInserirComissao);
            this.panelPersonalizado6.Controls.Add(this.label9);
            this.panelPersonalizado6.Controls.Add(this.txbValorComissao);
            this.panelPersonalizado6.Controls.Add(this.panelPersonalizado7);
            this.panelPersonalizado6.CornerRadius = 20;
            this.panelPersonalizado6.Location = new Point(0, 0);
            this.panelPersonalizado6.Name = "panelPersonalizado6";
            this.panelPersonalizado6.Size = new Size(635, 229);
            this.panelPersonalizado6.TabIndex = 662;
            // 
            // txbNomeComissao
            // 
            this.txbNomeComissao.BackColor = Color.White;
            this.txbNomeComissao.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeComissao.Location = new Point(267, 29);
            this.txbNomeComissao.MaxLength = 50;
            this.txbNomeComissao.Name = "txbNomeComissao";
            this.txbNomeComissao.Size = new Size(132, 20);
            this.txbNomeComissao.TabIndex = 1;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = Color.White;
            this.label33.Location = new Point(224, 33);
            this.label33.Name = "label33";
            this.label33.Size = new Size(35, 13);
            this.label33.TabIndex = 663;
            this.label33.Text = "Nome";
            // 
            // dgvComissao
            // 
            this.dgvComissao.AllowUserToAddRows = false;
            this.dgvComissao.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvComissao.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvComissao.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvComissao.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComissao.Columns.AddRange(new DataGridViewColumn[] {
            this.CodigoComissao,
            this.Comissao,
            this.Nome,
            this.Recebido});
            this.dgvComissao.GridColor = SystemColors.ActiveCaptionText;
            this.dgvComissao.Location = new Point(15, 57);
            this.dgvComissao.MultiSelect = false;
            this.dgvComissao.Name = "dgvComissao";
            this.dgvComissao.ReadOnly = true;
            this.dgvComissao.RowHeadersVisible = false;
            this.dgvComissao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvComissao.Size = new Size(579, 157);
            this.dgvComissao.TabIndex = 661;
            this.dgvComissao.UserDeletedRow += new DataGridViewRowEventHandler(this.dgvComissao_UserDeletedRow);
            // 
            // CodigoComissao
            // 
            this.CodigoComissao.HeaderText = "Código";
            this.CodigoComissao.Name = "CodigoComissao";
            this.CodigoComissao.ReadOnly = true;
            this.CodigoComissao.Visible = false;
            this.CodigoComissao.Width = 46;
            // 
            // Comissao
            // 
            this.Comissao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Comissao.HeaderText = "Comissão";
            this.Comissao.Name = "Comissao";
            this.Comissao.ReadOnly = true;
            // 
            // Nome
            // 
            this.Nome.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Nome.HeaderText = "Nome";
            this.Nome.Name = "Nome";
            this.Nome.ReadOnly = true;
            this.Nome.Width = 150;
            // 
            // Recebido
            // 
            this.Recebido.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Recebido.HeaderText = "Recebido";
            this.Recebido.Name = "Recebido";
            this.Recebido.ReadOnly = true;
            // 
            // btnInserirComissao
            // 
            this.btnInserirComissao.Location = new Point(405, 28);
            this.btnInserirComissao.Name = "btnInserirComissao";
            this.btnInserirComissao.Size = new Size(131, 23);
            this.btnInserirComissao.TabIndex = 2;
            this.btnInserirComissao.Text = "Inserir";
            this.btnInserirComissao.UseVisualStyleBackColor = true;
            this.btnInserirComissao.Click += new EventHandler(this.button1_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = SystemColors.Control;
            this.label9.Location = new Point(26, 33);
            this.label9.Name = "label9";
            this.label9.Size = new Size(79, 13);
            this.label9.TabIndex = 660;
            this.label9.Text = "Valor Comissão";
            // 
            // txbValorComissao
            // 
            this.txbValorComissao.Location = new Point(111, 29);
            this.txbValorComissao.Name = "txbValorComissao";
            this.txbValorComissao.Size = new Size(100, 20);
            this.txbValorComissao.TabIndex = 0;
            // 
            // panelPersonalizado7
            // 
            this.panelPersonalizado7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado7.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado7.BorderColor = Color.Gray;
            this.panelPersonalizado7.BorderWidth = 1;
            this.panelPersonalizado7.Controls.Add(this.label31);
            this.panelPersonalizado7.CornerRadius = 20;
            this.panelPersonalizado7.Location = new Point(0, -7);
            this.panelPersonalizado7.Name = "panelPersonalizado7";
            this.panelPersonalizado7.Size = new Size(634, 32);
            this.panelPersonalizado7.TabIndex = 657;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = Color.White;
            this.label31.Location = new Point(16, 8);
            this.label31.Name = "label31";
            this.label31.Size = new Size(76, 20);
            this.label31.TabIndex = 656;
            this.label31.Text = "Comissão";
            // 
            // tabNotaFiscal
            // 
            this.tabNotaFiscal.Controls.Add(this.panelPersonalizado9);
            this.tabNotaFiscal.Location = new Point(4, 34);
            this.tabNotaFiscal.Name = "tabNotaFiscal";
            this.tabNotaFiscal.Padding = new Padding(3);
            this.tabNotaFiscal.Size = new Size(633, 224);
            this.tabNotaFiscal.TabIndex = 3;
            this.tabNotaFiscal.Text = "NotaFiscal";
            this.tabNotaFiscal.UseVisualStyleBackColor = true;
            // 
            // panelPersonalizado9
            // 
            this.panelPersonalizado9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado9.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado9.BorderColor = Color.Gray;
            this.panelPersonalizado9.BorderWidth = 1;
            this.panelPersonalizado9.Controls.Add(this.label36);
            this.panelPersonalizado9.Controls.Add(this.txbValorNotaFiscal);
            this.panelPersonalizado9.Controls.Add(this.txbNotaFiscal);
            this.panelPersonalizado9.Controls.Add(this.dgvNotas);
            this.panelPersonalizado9.Controls.Add(this.btnInserirNotaFiscal);
            this.panelPersonalizado9.Controls.Add(this.label21);
            this.panelPersonalizado9.Controls.Add(this.panelPersonalizado10);
            this.panelPersonalizado9.CornerRadius = 20;
            this.panelPersonalizado9.Location = new Point(-1, 0);
            this.panelPersonalizado9.Name = "panelPersonalizado9";
            this.panelPersonalizado9.Size = new Size(635, 223);
            this.panelPersonalizado9.TabIndex = 663;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = SystemColors.Control;
            this.label36.Location = new Point(203, 37);
            this.label36.Name = "label36";
            this.label36.Size = new Size(31, 13);
            this.label36.TabIndex = 663;
            this.label36.Text = "Valor";
            // 
            // txbValorNotaFiscal
            // 
            this.txbValorNotaFiscal.Location = new Point(240, 33);
            this.txbValorNotaFiscal.Name = "txbValorNotaFiscal";
            this.txbValorNotaFiscal.Size = new Size(100, 20);
            this.txbValorNotaFiscal.TabIndex = 1;
            // 
            // txbNotaFiscal
            // 
            this.txbNotaFiscal.Location = new Point(92, 33);
            this.txbNotaFiscal.Name = "txbNotaFiscal";
            this.txbNotaFiscal.Size = new Size(100, 20);
            this.txbNotaFiscal.TabIndex = 0;
            // 
            // dgvNotas
            // 
            this.dgvNotas.AllowUserToAddRows = false;
            this.dgvNotas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvNotas.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvNotas.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvNotas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotas.Columns.AddRange(new DataGridViewColumn[] {
            this.NumeroNota,
            this.ValorNF,
            this.RecebidoNF});
            this.dgvNotas.GridColor = SystemColors.ActiveCaptionText;
            this.dgvNotas.Location = new Point(15, 62);
            this.dgvNotas.MultiSelect = false;
            this.dgvNotas.Name = "dgvNotas";
            this.dgvNotas.ReadOnly = true;
            this.dgvNotas.RowHeadersVisible = false;
            this.dgvNotas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvNotas.Size = new Size(579, 144);
            this.dgvNotas.TabIndex = 661;
            this.dgvNotas.CellContentClick += new DataGridViewCellEventHandler(this.dgvNotas_CellContentClick);
            // 
            // NumeroNota
            // 
            this.NumeroNota.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.NumeroNota.FillWeight = 130F;
            this.NumeroNota.HeaderText = "Numero Nota Fiscal";
            this.NumeroNota.Name = "NumeroNota";
            this.NumeroNota.ReadOnly = true;
            this.NumeroNota.Width = 130;
            // 
            // ValorNF
            // 
            this.ValorNF.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorNF.HeaderText = "Valor";
            this.ValorNF.Name = "ValorNF";
            this.ValorNF.ReadOnly = true;
            // 
            // RecebidoNF
            // 
            this.RecebidoNF.HeaderText = "Recebido";
            this.RecebidoNF.Name = "RecebidoNF";
            this.RecebidoNF.ReadOnly = true;
            this.RecebidoNF.Width = 59;
            // 
            // btnInserirNotaFiscal
            // 
            this.btnInserirNotaFiscal.Location = new Point(346, 32);
            this.btnInserirNotaFiscal.Name = "btnInserirNotaFiscal";
            this.btnInserirNotaFiscal.Size = new Size(131, 23);
            this.btnInserirNotaFiscal.TabIndex = 2;
            this.btnInserirNotaFiscal.Text = "Inserir";
            this.btnInserirNotaFiscal.UseVisualStyleBackColor = true;
            this.btnInserirNotaFiscal.Click += new EventHandler(this.button2_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = SystemColors.Control;
            this.label21.Location = new Point(26, 37);
            this.label21.Name = "label21";
            this.label21.Size = new Size(60, 13);
            this.label21.TabIndex = 660;
            this.label21.Text = "Nota Fiscal";
            // 
            // panelPersonalizado10
            // 
            this.panelPersonalizado10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado10.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado10.BorderColor = Color.Gray;
            this.panelPersonalizado10.BorderWidth = 1;
            this.panelPersonalizado10.Controls.Add(this.label22);
            this.panelPersonalizado10.CornerRadius = 20;
            this.panelPersonalizado10.Location = new Point(0, -7);
            this.panelPersonalizado10.Name = "panelPersonalizado10";
            this.panelPersonalizado10.Size = new Size(634, 32);
            this.panelPersonalizado10.TabIndex = 657;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = Color.White;
            this.label22.Location = new Point(16, 8);
            this.label22.Name = "label22";
            this.label22.Size = new Size(86, 20);
            this.label22.TabIndex = 656;
            this.label22.Text = "Nota Fiscal";
            // 
            // tabPlaca
            // 
            this.tabPlaca.Controls.Add(this.panelPersonalizado13);
            this.tabPlaca.Location = new Point(4, 34);
            this.tabPlaca.Name = "tabPlaca";
            this.tabPlaca.Padding = new Padding(3);
            this.tabPlaca.Size = new Size(633, 224);
            this.tabPlaca.TabIndex = 4;
            this.tabPlaca.Text = "Placa";
            this.tabPlaca.UseVisualStyleBackColor = true;
            // 
            // panelPersonalizado13
            // 
            this.panelPersonalizado13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado13.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado13.BorderColor = Color.Gray;
            this.panelPersonalizado13.BorderWidth = 1;
            this.panelPersonalizado13.Controls.Add(this.txbPlacaVeiculo);
            this.panelPersonalizado13.Controls.Add(this.dgvPlaca);
            this.panelPersonalizado13.Controls.Add(this.btnInserirPlaca);
            this.panelPersonalizado13.Controls.Add(this.label34);
            this.panelPersonalizado13.Controls.Add(this.panelPersonalizado14);
            this.panelPersonalizado13.CornerRadius = 20;
            this.panelPersonalizado13.Location = new Point(-1, 1);
            this.panelPersonalizado13.Name = "panelPersonalizado13";
            this.panelPersonalizado13.Size = new Size(635, 223);
            this.panelPersonalizado13.TabIndex = 664;
            // 
            // txbPlacaVeiculo
            // 
            this.txbPlacaVeiculo.Location = new Point(67, 30);
            this.txbPlacaVeiculo.MaxLength = 20;
            this.txbPlacaVeiculo.Name = "txbPlacaVeiculo";
            this.txbPlacaVeiculo.Size = new Size(125, 20);
            this.txbPlacaVeiculo.TabIndex = 0;
            // 
            // dgvPlaca
            // 
            this.dgvPlaca.AllowUserToAddRows = false;
            this.dgvPlaca.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPlaca.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPlaca.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvPlaca.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlaca.Columns.AddRange(new DataGridViewColumn[] {
            this.PlacaVeiculo});
            this.dgvPlaca.GridColor = SystemColors.ActiveCaptionText;
            this.dgvPlaca.Location = new Point(15, 62);
            this.dgvPlaca.MultiSelect = false;
            this.dgvPlaca.Name = "dgvPlaca";
            this.dgvPlaca.ReadOnly = true;
            this.dgvPlaca.RowHeadersVisible = false;
            this.dgvPlaca.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlaca.Size = new Size(579, 144);
            this.dgvPlaca.TabIndex = 661;
            // 
            // PlacaVeiculo
            // 
            this.PlacaVeiculo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.PlacaVeiculo.HeaderText = "Placa";
            this.PlacaVeiculo.Name = "PlacaVeiculo";
            this.PlacaVeiculo.ReadOnly = true;
            this.PlacaVeiculo.Width = 150;
            // 
            // btnInserirPlaca
            // 
            this.btnInserirPlaca.Location = new Point(198, 28);
            this.btnInserirPlaca.Name = "btnInserirPlaca";
            this.btnInserirPlaca.Size = new Size(131, 23);
            this.btnInserirPlaca.TabIndex = 1;
            this.btnInserirPlaca.Text = "Inserir";
            this.btnInserirPlaca.UseVisualStyleBackColor = true;
            this.btnInserirPlaca.Click += new EventHandler(this.btnInserirPlaca_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = SystemColors.Control;
            this.label34.Location = new Point(26, 33);
            this.label34.Name = "label34";
            this.label34.Size = new Size(34, 13);
            this.label34.TabIndex = 660;
            this.label34.Text = "Placa";
            // 
            // panelPersonalizado14
            // 
            this.panelPersonalizado14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado14.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado14.BorderColor = Color.Gray;
            this.panelPersonalizado14.BorderWidth = 1;
            this.panelPersonalizado14.Controls.Add(this.label35);
            this.panelPersonalizado14.CornerRadius = 20;
            this.panelPersonalizado14.Location = new Point(0, -7);
            this.panelPersonalizado14.Name = "panelPersonalizado14";
            this.panelPersonalizado14.Size = new Size(634, 32);
            this.panelPersonalizado14.TabIndex = 657;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = Color.White;
            this.label35.Location = new Point(16, 8);
            this.label35.Name = "label35";
            this.label35.Size = new Size(114, 20);
            this.label35.TabIndex = 656;
            this.label35.Text = "Placa do Vículo";
            // 
            // panelPersonalizado1
            // 
            this.panelPersonalizado1.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado1.BorderColor = Color.Gray;
            this.panelPersonalizado1.BorderWidth = 1;
            this.panelPersonalizado1.Controls.Add(this.label32);
            this.panelPersonalizado1.Controls.Add(this.panelPersonalizado3);
            this.panelPersonalizado1.Controls.Add(this.txbDataFechamento);
            this.panelPersonalizado1.Controls.Add(this.txbPedido);
            this.panelPersonalizado1.Controls.Add(this.lblPedido);
            this.panelPersonalizado1.Controls.Add(this.label17);
            this.panelPersonalizado1.Controls.Add(this.label5);
            this.panelPersonalizado1.Controls.Add(this.txbCodFornecedor);
            this.panelPersonalizado1.Controls.Add(this.txbFornecedor);
            this.panelPersonalizado1.Controls.Add(this.txbCodigo);
            this.panelPersonalizado1.CornerRadius = 20;
            this.panelPersonalizado1.Location = new Point(12, 31);
            this.panelPersonalizado1.Name = "panelPersonalizado1";
            this.panelPersonalizado1.Size = new Size(717, 95);
            this.panelPersonalizado1.TabIndex = 239;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = SystemColors.Control;
            this.label32.Location = new Point(448, 63);
            this.label32.Name = "label32";
            this.label32.Size = new Size(92, 13);
            this.label32.TabIndex = 670;
            this.label32.Text = "Data Fechamento";
            // 
            // panelPersonalizado3
            // 
            this.panelPersonalizado3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado3.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado3.BorderColor = Color.Gray;
            this.panelPersonalizado3.BorderWidth = 1;
            this.panelPersonalizado3.Controls.Add(this.label25);
            this.panelPersonalizado3.CornerRadius = 20;
            this.panelPersonalizado3.Location = new Point(0, -7);
            this.panelPersonalizado3.Name = "panelPersonalizado3";
            this.panelPersonalizado3.Size = new Size(717, 32);
            this.panelPersonalizado3.TabIndex = 659;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = Color.White;
            this.label25.Location = new Point(16, 8);
            this.label25.Name = "label25";
            this.label25.Size = new Size(80, 20);
            this.label25.TabIndex = 656;
            this.label25.Text = "Cabeçalho";
            // 
            // txbDataFechamento
            // 
            this.txbDataFechamento.Location = new Point(541, 59);
            this.txbDataFechamento.Name = "txbDataFechamento";
            this.txbDataFechamento.Size = new Size(100, 20);
            this.txbDataFechamento.TabIndex = 3;
            // 
            // txbPedido
            // 
            this.txbPedido.BackColor = Color.White;
            this.txbPedido.CharacterCasing = CharacterCasing.Upper;
            this.txbPedido.Location = new Point(174, 34);
            this.txbPedido.MaxLength = 50;
            this.txbPedido.Name = "txbPedido";
            this.txbPedido.Size = new Size(72, 20);
            this.txbPedido.TabIndex = 1;
            // 
            // lblPedido
            // 
            this.lblPedido.AutoSize = true;
            this.lblPedido.ForeColor = Color.White;
            this.lblPedido.Location = new Point(135, 37);
            this.lblPedido.Name = "lblPedido";
            this.lblPedido.Size = new Size(40, 13);
            this.lblPedido.TabIndex = 248;
            this.lblPedido.Text = "Pedido";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = Color.White;
            this.label17.Location = new Point(25, 62);
            this.label17.Name = "label17";
            this.label17.Size = new Size(39, 13);
            this.label17.TabIndex = 100;
            this.label17.Text = "Cliente";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(24, 36);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 13);
            this.label5.TabIndex = 100;
            this.label5.Text = "Código";
            // 
            // txbCodFornecedor
            // 
            this.txbCodFornecedor.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodFornecedor.CharacterCasing = CharacterCasing.Upper;
            this.txbCodFornecedor.Enabled = false;
            this.txbCodFornecedor.Location = new Point(69, 60);
            this.txbCodFornecedor.Name = "txbCodFornecedor";
            this.txbCodFornecedor.Size = new Size(53, 20);
            this.txbCodFornecedor.TabIndex = 2;
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.BackColor = SystemColors.Window;
            this.txbFornecedor.CharacterCasing = CharacterCasing.Upper;
            this.txbFornecedor.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbFornecedor.Location = new Point(122, 60);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new Size(308, 20);
            this.txbFornecedor.TabIndex = 2;
            this.txbFornecedor.Leave += new EventHandler(this.txbFornecedor_Leave);
            // 
            // txbCodigo
            // 
            this.txbCodigo.BackColor = Color.White;
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new Point(69, 34);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(53, 20);
            this.txbCodigo.TabIndex = 0;
            this.txbCodigo.Leave += new EventHandler(this.txbCodigo_Leave);
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = Color.FromArgb(21, 100, 148);
            this.panelStatus.BorderColor = Color.Gray;
            this.panelStatus.BorderWidth = 1;
            this.panelStatus.Controls.Add(this.cmbStatus);
            this.panelStatus.Controls.Add(this.panelLogo);
            this.panelStatus.CornerRadius = 20;
            this.panelStatus.Location = new Point(734, 11);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new Size(187, 198);
            this.panelStatus.TabIndex = 661;
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Items.AddRange(new object[] {
            "ABERTO",
            "FECHADO"});
            this.cmbStatus.Location = new Point(7, 17);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.RightToLeft = RightToLeft.No;
            this.cmbStatus.Size = new Size(172, 26);
            this.cmbStatus.TabIndex = 8;
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = Color.White;
            this.panelLogo.BackgroundImage = ((Image)(resources.GetObject("panelLogo.BackgroundImage")));
            this.panelLogo.BackgroundImageLayout = ImageLayout.Zoom;
            this.panelLogo.Location = new Point(7, 46);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new Size(172, 98);
            this.panelLogo.TabIndex = 127;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(3, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(248, 81);
            this.groupBox1.TabIndex = 686;
            this.groupBox1.TabStop = false;
            // 
            // FechamentoPedidoCliente
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(932, 501);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelPersonalizado11);
            this.Controls.Add(this.panelPersonalizado2);
            this.Controls.Add(this.tabDetalhes);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelPersonalizado1);
            this.Controls.Add(this.panelStatus);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FechamentoPedidoCliente";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fechamento de Pedido do Cliente";
            this.Load += new EventHandler(this.FechamentoPedidoCliente_Load);
            this.KeyDown += new KeyEventHandler(this.FechamentoPedidoCliente_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.FechamentoPedidoCliente_KeyPress);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelPersonalizado11.ResumeLayout(false);
            this.panelPersonalizado11.PerformLayout();
            this.panelPersonalizado12.ResumeLayout(false);
            this.panelPersonalizado12.PerformLayout();
            this.panelPersonalizado2.ResumeLayout(false);
            this.panelPersonalizado2.PerformLayout();
            this.panelPersonalizado8.ResumeLayout(false);
            this.panelPersonalizado8.PerformLayout();
            this.tabDetalhes.ResumeLayout(false);
            this.tabGerais.ResumeLayout(false);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.tabFrete.ResumeLayout(false);
            this.panelPersonalizado4.ResumeLayout(false);
            this.panelPersonalizado4.PerformLayout();
            ((ISupportInitialize)(this.dgvFrete)).EndInit();
            this.panelPersonalizado5.ResumeLayout(false);
            this.panelPersonalizado5.PerformLayout();
            this.tabComissao.ResumeLayout(false);
            this.panelPersonalizado6.ResumeLayout(false);
            this.panelPersonalizado6.PerformLayout();
            ((ISupportInitialize)(this.dgvComissao)).EndInit();
            this.panelPersonalizado7.ResumeLayout(false);
            this.panelPersonalizado7.PerformLayout();
            this.tabNotaFiscal.ResumeLayout(false);
            this.panelPersonalizado9.ResumeLayout(false);
            this.panelPersonalizado9.PerformLayout();
            ((ISupportInitialize)(this.dgvNotas)).EndInit();
            this.panelPersonalizado10.ResumeLayout(false);
            this.panelPersonalizado10.PerformLayout();
            this.tabPlaca.ResumeLayout(false);
            this.panelPersonalizado13.ResumeLayout(false);
            this.panelPersonalizado13.PerformLayout();
            ((ISupportInitialize)(this.dgvPlaca)).EndInit();
            this.panelPersonalizado14.ResumeLayout(false);
            this.panelPersonalizado14.PerformLayout();
            this.panelPersonalizado1.ResumeLayout(false);
            this.panelPersonalizado1.PerformLayout();
            this.panelPersonalizado3.ResumeLayout(false);
            this.panelPersonalizado3.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
