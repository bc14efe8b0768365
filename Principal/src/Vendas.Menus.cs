/*
 * Handles the sales form's menu actions: importing a pending AFV order into the current sale,
 * opening customer lookup dialogs, switching grid prices between the cash and term price lists,
 * and releasing resources on close. The AFV import reads the order header, fills the customer and
 * seller fields and runs the customer lookups. It then loads the item rows into dgvProduto,
 * advancing the shared iten, itenrodape and qtdentrada fields, and ends with atualizaTotais.
 * Repricing reads each grid row's product code and quantity, queries ProdutoPreco for
 * parametros.CodEmpresa, and rewrites the unit and total price cells. Every query opens and closes
 * the shared conn object around itself.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.NFe;
using Principal.Aplic_Busca;
using Principal.Aplicacoes;
using Principal.Classes;
using Unimake.Business.DFe.Servicos;
using Principal.Properties;
using Unimake.Business.DFe.Xml.NFe;
using FoxLearn.License;

namespace Principal
{
    public partial class Vendas : Form
    {
        private void vendasPendentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // The dialog is modal, so codigoVendaAFV is read only after the user closes it.
            Aplicacoes.ImportarPedidoAFV form = new Aplicacoes.ImportarPedidoAFV();
            form.ShowDialog();

            // An empty ID means no order was chosen, and the current sale is left untouched.
            if (form.codigoVendaAFV != "")
            {
                LimpaTela();
                conn.desconectar();

                string cmdTxtSQL = "select Codigo, Total, Cliente, NumeroVenda, isnull(CodVendedor, 0) as CodVendedor, Observacao, CodCliente from VendaIntegracaoC where Plataforma = 'AFV' and ID = @ID";

                conn.conectar();
                SqlCommand queryVendaC = new SqlCommand(cmdTxtSQL, conn.conectar());
                // The ?? fallback passes an empty string to the parameter instead of null.
                queryVendaC.Parameters.AddWithValue("@ID", form.codigoVendaAFV ?? "");

                SqlDataReader dr = queryVendaC.ExecuteReader();

                if (dr.HasRows == true)
                {

                    // Only the first row is read, so the ID is expected to match a single header.
                    dr.Read();
                    // The total is parsed from its text form and shown with N2, so 1234.5 displays
                    // as 1,234.50 under a culture that uses a comma for thousands.
                    decimal total = decimal.Parse(dr["Total"].ToString());
                    txbCodFornecedor.Text = dr["CodCliente"].ToString();
                    txbFornecedor.Text = dr["Cliente"].ToString();

                    // The query's isnull turns a missing seller into 0, and that 0 is also what
                    // the seller name lookup below receives.
                    txbCodVendedor.Text = dr["CodVendedor"].ToString();
                    txbNumeroAFV.Text = dr["NumeroVenda"].ToString();
                    codigoVendasIntegracaoC = dr["Codigo"].ToString();

                    txbValorTotalVenda.Text = total.ToString("N2");
                    txbNomeVendedor.Text = tb.buscaCampoTabela("Nome", "Vendedor", dr["CodVendedor"].ToString());
                    ObservacaoVenda observacao = new ObservacaoVenda(dr["Observacao"].ToString(), false);
                    observacao.ShowDialog();

                    // The customer code is parsed back from the text box, so a non-numeric
                    // CodCliente throws a FormatException before any lookup runs.
                    buscaCondicional(int.Parse(txbCodFornecedor.Text));
                    buscaReceberAtrasado(int.Parse(txbCodFornecedor.Text));
                    buscaQuantidadeCompras(int.Parse(txbCodFornecedor.Text));
                    buscaDadosUltimaCompra(int.Parse(txbCodFornecedor.Text));
                    buscaDadosCliente(int.Parse(txbCodFornecedor.Text));
 
                    // txbCodigo is disabled only when a header row was found.
                    txbCodigo.Enabled = false;

                }
                // The connection is closed here before conn is reused for the item query.
                conn.desconectar();

                // The inner join drops any item whose CodProduto has no matching Produto row,
                // because Unidade comes from Produto.
                string cmdTxtSQL2 = "select CodProduto, NomeProduto, PrecoUnitario, Quantidade, PrecoTotal, prd.Unidade  from VendaIntegracaoD id inner join Produto prd on prd.Codigo = id.CodProduto where Plataforma = 'AFV' and IDVendaIntegracaoC = @ID";

                conn.conectar();

                SqlCommand queryVendaD = new SqlCommand(cmdTxtSQL2, conn.conectar());
                queryVendaD.Parameters.AddWithValue("@ID", form.codigoVendaAFV ?? "");

                SqlDataReader dr2 = queryVendaD.ExecuteReader();

                if (dr2.HasRows == true)
                {
                    while (dr2.Read())
                    {
                        decimal preco_unitario = decimal.Parse(dr2["PrecoUnitario"].ToString());
                        decimal quantidade = decimal.Parse(dr2["Quantidade"].ToString());
                        decimal preco_total = decimal.Parse(dr2["PrecoTotal"].ToString());
                        // Cost is looked up per product for the current company and stored as text
                        // in the grid.
                        string custo = vend.verificaCustoProduto(dr2["CodProduto"].ToString(), parametros.CodEmpresa);

                        // Column order matters: cell 0 is the item number, 1 the product code, 4
                        // the unit price, 5 the quantity (N3) and 6 the line total.
                        // mudaValorTabela reads and writes these same indexes.
                        dgvProduto.Rows.Add(iten, (Convert.ToInt32(dr2["CodProduto"])), dr2["NomeProduto"].ToString(), dr2["Unidade"].ToString(), preco_unitario.ToString("N2"), quantidade.ToString("N3"), preco_total.ToString("N2"), custo, 0, 0, "", "0");
                             
                            dgvProduto.ClearSelection();
                            // qtdentrada sums the quantities, so items of 1.5 and 3 add 4.5.
                            qtdentrada += quantidade;

                        // Both counters advance once per row, so the next row added receives the
                        // following item number.
                        itenrodape += 1;
                        iten += 1;
                    }

                }
                // Totals are recalculated even when the order had no items.
                atualizaTotais();
            }

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void enviarCargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the company code from parametros.
            CargaForcaVendas form = new CargaForcaVendas(parametros.CodEmpresa);
            form.ShowDialog();
        }     

        private void Vendas_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ACBrNFe is disposed only when impressaocentralizador is "S", and it is set to null
            // afterwards.
            if (impressaocentralizador == "S") { ACBrNFe.Dispose(); ACBrNFe = null; }
           
        }

        private void produtosPorClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A customer code is required; otherwise the user is warned and focus moves to the
            // customer name field.
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Deve ser inserido o cliente para realizar a consulta!");
                txbFornecedor.Focus();
            }
            else
            {
                // The code is parsed with int.Parse, so it must be numeric.
                BuscaProdutosClientes form = new BuscaProdutosClientes(int.Parse(txbCodFornecedor.Text), txbFornecedor.Text);
                form.ShowDialog();
            }
            
        }

        private void históricoDoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Deve ser inserido o cliente para realizar o histórico!");
                txbFornecedor.Focus();
            }else
            {
                HistoricoCliente form = new HistoricoCliente(int.Parse(txbCodFornecedor.Text), txbFornecedor.Text);
                form.ShowDialog();
            }
           
        }

        private void consultarLimiteDoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Deve ser informado um cliente para buscar o limite");
            }
            else
            {
                // Unlike the other lookups, this one receives the customer code as text, unparsed.
                Aplic_Busca.BuscaLimiteCliente form = new Aplic_Busca.BuscaLimiteCliente(txbCodFornecedor.Text, txbFornecedor.Text);
                form.ShowDialog();
            }            
        }

        /// <summary>
        /// The price column is chosen by the checked radio button; with neither checked the grid is
        /// not changed.
        /// </summary>
        private void mudaValorTabela()
        {
            if (radioPrecoVista.Checked == true)
            {
                if (dgvProduto.RowCount > 0)
                {
                    for (int i = 0; i < dgvProduto.RowCount; i++)
                    {

                        string cod = dgvProduto.Rows[i].Cells[1].Value.ToString();
                        // The quantity is parsed from the formatted cell text using the current
                        // culture.
                        decimal qtd = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                        string codigo = dgvProduto.Rows[i].Cells[0].Value.ToString();

                        decimal preco = 0, totalpreco = 0;

                        conn.desconectar();
                        string cmdTxtSQLF0 = "SELECT isnull(PrecoVenda,0) PrecoVenda from ProdutoPreco where CodProduto = @CodProduto and CodEmp = @CodEmp";
                        SqlCommand queryProdF0 = new SqlCommand(cmdTxtSQLF0, conn.conectar());
                        queryProdF0.Parameters.AddWithValue("@CodProduto", cod);
                        queryProdF0.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();

                        SqlDataReader drProdF0 = queryProdF0.ExecuteReader();

                        if (drProdF0.HasRows == true)
                        {
                            while (drProdF0.Read())
                            {
                                // A product with no price row keeps its old prices, and if several
                                // rows match, the last one wins. With a price of 2.5 and a
                                // quantity of 4, the cells become 2.5000 and 10.0000.
                                preco = decimal.Parse(drProdF0["PrecoVenda"].ToString());
                                totalpreco = preco * qtd;
                                dgvProduto.Rows[i].Cells[4].Value = preco.ToString("N4");
                                dgvProduto.Rows[i].Cells[6].Value = totalpreco.ToString("N4");
                            }
                        }
                        conn.desconectar();
                    }
                    atualizaTotais();
                }
            }
            else if (radioPrecoPrazo.Checked == true)
            {
                if (dgvProduto.RowCount > 0)
                {
                    for (int i = 0; i < dgvProduto.RowCount; i++)
                    {

                        string cod = dgvProduto.Rows[i].Cells[1].Value.ToString();
                        decimal qtd = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                        string codigo = dgvProduto.Rows[i].Cells[0].Value.ToString();
                        decimal preco = 0, totalpreco = 0;

                        conn.desconectar();
                        // Same steps as the cash branch, but the price is taken from
                        // PrecoVendaPrazo.
                        string cmdTxtSQLF0 = "SELECT isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco where CodProduto = @CodProduto and CodEmp = @CodEmp";
                        SqlCommand queryProdF0 = new SqlCommand(cmdTxtSQLF0, conn.conectar());
                        queryProdF0.Parameters.AddWithValue("@CodProduto", cod);
                        queryProdF0.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();

                        SqlDataReader drProdF0 = queryProdF0.ExecuteReader();

                        if (drProdF0.HasRows == true)
                        {
                            while (drProdF0.Read())
                            {

                                preco = decimal.Parse(drProdF0["PrecoVendaPrazo"].ToString());
                                totalpreco = preco * qtd;

                                dgvProduto.Rows[i].Cells[4].Value = preco.ToString("N4");
                                dgvProduto.Rows[i].Cells[6].Value = totalpreco.ToString("N4");
                            }
                        }
                        conn.desconectar();
                    }
                    atualizaTotais();
                }
            }
        }

        /// <summary>
        /// components is disposed only during an explicit dispose (disposing true) and only when it
        /// was created; the base form is disposed in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
