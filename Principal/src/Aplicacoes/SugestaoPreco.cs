/*
 * Simulates a sale price from a product cost and six percentages: taxes, financing, fixed
 * expenses, commission, profit margin and discount. On load it fills the cost from the constructor
 * argument and each percentage from its stored default, then calls atualizaValores, which passes
 * the seven box values to sug.sugestaoPrecoVenda and shows the suggested price, each component's
 * amount and a proof total. Leaving any input box turns empty text into "0,00" and recalculates.
 * Each Fixar button saves one percentage as the company's new default through the shared comando,
 * whose connection is assigned only in Load. The apply button copies the price into the public
 * precoVenda field and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;
using Principal.Funcoes;

namespace Principal.Aplicacoes
{
    public partial class SugestaoPreco : Form
    {
        /// <summary>
        /// The Fixar handlers call desconectar and conectar on this object but never reassign
        /// comando.Connection, so they depend on the connection handed out in Load.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused by every Fixar handler; each clears Parameters before adding its own two, so
        /// values from the previous update never carry over.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        Classes.SugestaoPreco sug = new Classes.SugestaoPreco();
        /// <summary>
        /// Replaced on every recalculation; it holds the last result shown on screen.
        /// </summary>
        Classes.SugestaoPreco.ResultadoPrecoVenda r = new Classes.SugestaoPreco.ResultadoPrecoVenda();
        Classes.BuscaParametroDinamico pd = new BuscaParametroDinamico();

        string custo = "";
        /// <summary>
        /// Read by the caller after the form closes; it stays "0,00" unless the apply button was
        /// used, for example when the form is closed with Escape.
        /// </summary>
        public string precoVenda = "0,00";
        string margemLucro = "";

        /// <summary>
        /// An empty custo becomes "0,00" in Load; any other text must parse as a decimal, or the
        /// first recalculation throws.
        /// </summary>
        public SugestaoPreco(string custo)
        {
            InitializeComponent();
            this.custo = custo;
        }

        private void SugestaoPreco_Load(object sender, EventArgs e)
        {
            // This is the only place comando gets a connection, so Load must run before any Fixar
            // button is used.
            comando.Connection = conn.conectar();

            if (custo != "") txbPrecoCusto.Text = custo;
            else txbPrecoCusto.Text = "0,00";

            txbMargemLucro.Text = "0,00";
            txbDespesas.Text = "0,00";
            txbComissao.Text = "0,00";
            txbPrecoVenda.Text = "0,00";
            txbDesconto.Text = "0,00";

            txbImposto.Text = "0,00";
      

            // criaPD overwrites the six percentage zeros set above, and it must run before
            // atualizaValores so the first result uses the stored defaults.
            criaPD();
            atualizaValores();
            
        }

        /// <summary>
        /// Each call reads one percentage under its key for the current company and writes the
        /// returned text straight into the box; atualizaValores parses it later, so it has to be a
        /// valid decimal string.
        /// </summary>
        private void criaPD()
        {
            txbImposto.Text = pd.buscaParametroDinamico("PADRAO_IMPOSTOS_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA IMPOSTOS NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            txbFinanceira.Text = pd.buscaParametroDinamico("PADRAO_FINANCEIRA_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA FINANCEIRA NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            txbDespesas.Text = pd.buscaParametroDinamico("PADRAO_DESPESAS_FIXAS_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA DESPESAS FIXAS NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            txbComissao.Text = pd.buscaParametroDinamico("PADRAO_COMISSAO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA COMISSAO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            txbMargemLucro.Text = pd.buscaParametroDinamico("PADRAO_MARGEM_LUCRO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA MARGEM DE LUCRO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            txbDesconto.Text = pd.buscaParametroDinamico("PADRAO_DESCONTO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA DESCONTO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
           
        }

        /// <summary>
        /// Parsing and the N2 formatting both use the current culture, so shown values parse back;
        /// in pt-BR, 1234.5 is shown as "1.234,50" and read back as 1234.5 because group separators
        /// are accepted.
        /// </summary>
        private void atualizaValores()
        {
            // Cleared first so a null result leaves every output box showing its previous values.
            r = null;

            r = sug.sugestaoPrecoVenda(decimal.Parse(txbPrecoCusto.Text), decimal.Parse(txbImposto.Text), 
                                        decimal.Parse(txbFinanceira.Text), decimal.Parse(txbDespesas.Text), 
                                        decimal.Parse(txbComissao.Text), decimal.Parse(txbMargemLucro.Text), 
                                        decimal.Parse(txbDesconto.Text));

            if (r != null)
            {
                txbPrecoVenda.Text = r.PrecoSugerido.ToString("N2");
                txbProvaImpostos.Text = r.VImpostos.ToString("N2");
                txbProvaFinanceira.Text = r.VFinanceira.ToString("N2");
                txbProvaDespesasFixas.Text = r.VCDFixa.ToString("N2");
                txbProvaComissao.Text = r.VComissao.ToString("N2");
                txbProvaMargemLucro.Text = r.VLucro.ToString("N2");
                txbProvaDesconto.Text = r.VDesconto.ToString("N2");
                txbProvaTotal.Text = r.ProvaReal.ToString("N2");
            }
        }


        private void SugestaoPreco_KeyDown(object sender, KeyEventArgs e)
        {
            // These key handlers see keys for every box only because the designer sets
            // KeyPreview.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab, and Shift+Enter like Shift+Tab, by sending the
                // matching keystroke.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void SugestaoPreco_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the Enter character handled keeps it from reaching the focused box once
            // KeyDown has already turned it into a Tab.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Each Leave handler follows this pattern: blank becomes zero so decimal.Parse never sees
        /// empty text, then every output box is recomputed.
        /// </summary>
        private void txbPrecoCusto_Leave(object sender, EventArgs e)
        {
            if (txbPrecoCusto.Text == "") txbPrecoCusto.Text = "0,00";
            atualizaValores();
        }

        private void txbImposto_Leave(object sender, EventArgs e)
        {
            if (txbImposto.Text == "") txbImposto.Text = "0,00";
            atualizaValores();
        }

        private void txbMargemLucro_Leave(object sender, EventArgs e)
        {
            if (txbMargemLucro.Text == "") txbMargemLucro.Text = "0,00";
            atualizaValores();
        }

        private void txbDespesas_Leave(object sender, EventArgs e)
        {
            if (txbDespesas.Text == "") txbDespesas.Text = "0,00";
            atualizaValores();   
        }

        private void txbComissao_Leave(object sender, EventArgs e)
        {
            if (txbComissao.Text == "") txbComissao.Text = "0,00";
            atualizaValores();
        }

        /// <summary>
        /// The recalculation writes the computed price back into this box, so anything typed here
        /// is replaced.
        /// </summary>
        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            if (txbPrecoVenda.Text == "") txbPrecoVenda.Text = "0,00";
            atualizaValores();
        }

        private void btnAplicarPrecoVenda_Click(object sender, EventArgs e)
        {
            // Takes the displayed, N2-formatted text, so the caller receives the last computed
            // price as a string.
            precoVenda = txbPrecoVenda.Text;
            Close();
        }

        private void btnFixarImpostos_Click(object sender, EventArgs e)
        {

            // Reconnects before the update and disconnects afterwards; the same sequence appears
            // in each of the six Fixar handlers.
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_IMPOSTOS_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            // Saved as the box text, separators included; criaPD later loads this text back into
            // the box unchanged.
            comando.Parameters.AddWithValue("@valor", txbImposto.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            // Only an existing row for this key and company is updated; no row is inserted.
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Impostos Fixados com Sucesso!");
        }

        private void txbFinanceira_Leave(object sender, EventArgs e)
        {
            if (txbFinanceira.Text == "") txbFinanceira.Text = "0,00";
            atualizaValores();
        }

        private void txbDesconto_Leave(object sender, EventArgs e)
        {
            if (txbDesconto.Text == "") txbDesconto.Text = "0,00";
            atualizaValores();
        }

        private void btnFixarFinanceira_Click(object sender, EventArgs e)
        {

            // Same steps as the tax button, applied to the financing key and box.
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_FINANCEIRA_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@valor", txbFinanceira.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Financeira Fixada com Sucesso!");
        }

        private void btnFixarDespesas_Click(object sender, EventArgs e)
        {
            conn.desconectar();
            conn.conectar();
            // Saves the fixed-expense percentage under the key criaPD reads for txbDespesas.
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_DESPESAS_FIXAS_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@valor", txbDespesas.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Despesas Fixada com Sucesso!");
        }

        private void btnFixarComissao_Click(object sender, EventArgs e)
        {
            conn.desconectar();
            conn.conectar();
            // Saves the commission percentage under the key criaPD reads for txbComissao.
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_COMISSAO_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@valor", txbComissao.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Comissão Fixada com Sucesso!");
        }

        private void btnFixarMargem_Click(object sender, EventArgs e)
        {
            conn.desconectar();
            conn.conectar();
            // Saves the profit-margin percentage under the key criaPD reads for txbMargemLucro.
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_MARGEM_LUCRO_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@valor", txbMargemLucro.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Margem Lucro Fixada com Sucesso!");
        }

        private void btnFixarDesconto_Click(object sender, EventArgs e)
        {
            conn.desconectar();
            conn.conectar();
            // Saves the discount percentage; txbDesconto is what criaPD fills from this key on the
            // next load.
            comando.CommandText = "update ParametroDinamico set Valor = @valor where Parametro = 'PADRAO_DESCONTO_SIMULA_PRECO_VENDA' and CodEmp = @codEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@valor", txbDesconto.Text);
            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();
            MessageBox.Show("Desconto Fixado com Sucesso!");
        }
    }
}
