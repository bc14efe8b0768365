/*
 * Handles point-of-sale menu actions: finishing a sale paid by ticket, opening receivables
 * settlement, cash transfer, the chilled-product flag, and importing a pending AFV order into the
 * current sale. The ticket path checks the cash balance against an alert threshold, reprices items
 * by per-product rules, applies other discounts, recomputes totals, optionally asks for a seller,
 * then opens the payment dialog and records the payments. The import reads header and item rows
 * from the integration tables, creates a sale header before the first item, then inserts each item
 * and adds it to the grid. Grid columns are read by index: 0 item number, 1 product code, 4 unit
 * price, 5 quantity, 6 line total, 13 item discount. The shared connection is disconnected and
 * reconnected before each query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Finishes a ticket sale. It returns with no payment recorded when the grid is empty, when
        /// a required withdrawal still leaves the balance at or above the threshold, or when the
        /// seller dialog yields code 0.
        /// </summary>
        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvProdutoaa.RowCount < 1) { MessageBox.Show("Insira um produto para finalizar a venda!"); return; }

            decimal valor;

            // A threshold of 0 or less turns the balance check off. The string parameter is parsed
            // on every use, so a non-numeric value throws here.
            if (decimal.Parse(pdValorAlertaCaixa) > 0)
            {
                valor = verificaSaldoCaixa();
                // With a threshold of 500 and a balance of 620, the withdrawal icon is shown.
                if (valor >= decimal.Parse(pdValorAlertaCaixa))
                {
                    picRetirada.Visible = true;

                    // When blocking is "S", the withdrawal dialog runs and the balance is read
                    // again. If it is still at or above the threshold, the sale stops and the icon
                    // stays visible.
                    if (pdBloqueiaVendaRetiradaObrigatoria == "S")
                    {
                        Principal.Aplicacoes.BloqueioRetiradaCaixa f = new Principal.Aplicacoes.BloqueioRetiradaCaixa(posPrinter);
                        f.ShowDialog();
                        valor = verificaSaldoCaixa();
                        if (valor >= decimal.Parse(pdValorAlertaCaixa))
                            return;
                        picRetirada.Visible = false;
                    }
                }
                else { picRetirada.Visible = false; }
            }

            // Order matters: the per-product repricing writes grid cells 4 and 6 first, then the
            // other discounts run, then the totals are recomputed, so the total handed to the
            // payment dialog reflects all of them.
            verificaDescontoAcrescimoProduto("TKT", txbVenda.Text);

            verificaDescontoScanntech(txbVenda.Text);
            verificaDescontoProgressivo(txbVenda.Text);

            atualizaTotais();

            if (pdUtilizaVendedorPDV == "S")
            {
                Principal.Aplicacoes.VendedorPDV VD = new Principal.Aplicacoes.VendedorPDV();
                VD.ShowDialog();

                // A code of 0 means no seller was chosen, so the sale is not finished.
                if (VD.codigoVendedor != 0) codigoVendedor = VD.codigoVendedor; else return;
            }

            // "TKT" is the same payment code that the product surcharge and discount rules were
            // matched against above.
            Aplicacoes.FormaPagamentoPDV formaPagamento = new Aplicacoes.FormaPagamentoPDV("TKT", txbValorTotalVenda.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
            formaPagamento.ShowDialog();

            // The list is cleared before the result is checked, so a cancelled payment dialog
            // leaves it empty. On completion it is replaced by the dialog's own list.
            listaPagamento.Clear();

            if (formaPagamento.finalizouPagamento == true)
            {
                listaPagamento = formaPagamento.listaPagamento;
                gravaVendaPagamentos();
            }
        }

        /// <summary>
        /// Opens receivables settlement only when the permission check returns "S". If a
        /// BaixaReceber form is already open, the indexer finds it by the form's Name property and
        /// brings it to the front.
        /// </summary>
        private void baixaReceberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Classes.buscaPermissaoUsuario buPermissao = new Classes.buscaPermissaoUsuario();
            string permissao = buPermissao.permissaoUsuario("BaixaReceber", "MODULO", "BAIXA_RECEBER", parametros.usuario, parametros.senhausuario, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA A RECEBER");

            if (permissao == "S")
            {
                if (Application.OpenForms.OfType<BaixaReceber>().Count() > 0)
                {
                    Application.OpenForms["BaixaReceber"].BringToFront();
                }
                else
                {
                    BaixaReceber f = new BaixaReceber(parametros.CodEmpresa, posPrinter);
                    f.ShowDialog();
                }
            }
            else
                MessageBox.Show("Usuario não tem permissão para acessar a aplicação de baixa!");

        }

        /// <summary>
        /// UsuarioSenha reports the credentials through the parametros fields, which are cleared
        /// first so earlier values are not reused. If both are empty, the dialog was cancelled.
        /// Only a result of "N" blocks access; any other value proceeds.
        /// </summary>
        private void transferênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha d = new UsuarioSenha("Transferência de Caixa");
            d.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "") return;

            Classes.buscaPermissaoUsuario buPermissao = new Classes.buscaPermissaoUsuario();
            string permissao = buPermissao.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");

            if (permissao == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                Principal.Aplicacoes.TransferenciaCaixa f = new Principal.Aplicacoes.TransferenciaCaixa(usuario, parametros.CodEmpresa);
                f.ShowDialog();

                if (f.retirou == true)
                {
                    // The drawer is opened only after a withdrawal, and only when the centralized
                    // printing flag is "S".
                    if (impressaocentralizador == "S")
                    {
                        acbr.abrirGavetaPDV(posPrinter);
                    }
                }
            }
        }

        /// <summary>
        /// Sets produtoGeladoF1 only when the message type is "F1"; any other type leaves it
        /// untouched.
        /// </summary>
        private void produtoGeladoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tipomensagemgelado == "F1")
            {
                produtoGeladoF1 = true;
            }               
            
        }

        private void vendasPendentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buscaVendaPendente();
        }

        /// <summary>
        /// An import is allowed only into an empty grid, because the items are appended as a new
        /// sale.
        /// </summary>
        private void buscaVendaPendente()
        {
            if (dgvProdutoaa.Rows.Count > 0)
            {
                MessageBox.Show("Deve ser finalizado o pedido em andamento para continuar!");
                return;
            }

            Aplicacoes.ImportarPedidoAFV I = new Aplicacoes.ImportarPedidoAFV();
            I.ShowDialog();

            // An empty code means the import dialog closed without choosing an order.
            if (I.codigoVendaAFV != "")
            {
                conn.desconectar();
                string queryv = "select Codigo, Total, Cliente, NumeroVenda, isnull(CodVendedor, 0) as CodVendedor, Observacao, CodCliente from VendaIntegracaoC where Plataforma = 'AFV' and ID = @ID";
                conn.conectar();
                SqlCommand command = new SqlCommand(queryv, conn.conectar());
                command.Parameters.AddWithValue("@ID", I.codigoVendaAFV ?? "");
                SqlDataReader reader = command.ExecuteReader();

                // Only the first header row is read. Its total is shown, but atualizaTotais inside
                // the item loop overwrites it once any item is added.
                if (reader.HasRows)
                {
                    reader.Read();
                    decimal total = decimal.Parse(reader["Total"].ToString());

                    txbCodClienteInicioVendas.Text = reader["CodCliente"].ToString();
                    txbNomeClienteInivioVendas.Text = reader["Cliente"].ToString();
                    txbNumeroAFV.Text = reader["NumeroVenda"].ToString();
                    codigoVendasIntegracaoC = reader["Codigo"].ToString();
                    txbValorTotalVenda.Text = total.ToString("N2");
                    ObservacaoVenda obs = new ObservacaoVenda(reader["Observacao"].ToString(), false);
                    obs.ShowDialog();
                }

                conn.desconectar();

                // Items are joined to Produto to get the unit. They are filtered by the same ID
                // that selected the header, passed as IDVendaIntegracaoC.
                string queryv1 = "select CodProduto, NomeProduto, PrecoUnitario, Quantidade, PrecoTotal, prd.Unidade  from VendaIntegracaoD id inner join Produto prd on prd.Codigo = id.CodProduto where Plataforma = 'AFV' and IDVendaIntegracaoC = @IDVendaIntegracaoC";
                conn.conectar();
                SqlCommand command1 = new SqlCommand(queryv1, conn.conectar());
                command1.Parameters.AddWithValue("@IDVendaIntegracaoC", I.codigoVendaAFV ?? "");
                SqlDataReader reader1 = command1.ExecuteReader();

                if (reader1.HasRows)
                {
                    while (reader1.Read())
                    {
                        decimal precounitario = decimal.Parse(reader1["PrecoUnitario"].ToString());
                        decimal quantidade = decimal.Parse(reader1["Quantidade"].ToString());
                        decimal total = decimal.Parse(reader1["PrecoTotal"].ToString());
                        string codProduto = reader1["CodProduto"].ToString();
                        string nomeProduto = reader1["NomeProduto"].ToString();
                        // Cost is looked up per product and company, comes back as a string, and
                        // is parsed here.
                        decimal custo = decimal.Parse(vendas.verificaCustoProduto(reader1["CodProduto"].ToString(), parametros.CodEmpresa));
                        string unidadeMedida = reader1["Unidade"].ToString();

                        // The sale header is created only once, while the grid is empty and no
                        // sale number exists. The customer code defaults to "1". The returned sale
                        // number goes into txbVenda, and "0" signals failure.
                        if (dgvProdutoaa.RowCount == 0 && txbVenda.Text == "")
                        {
                            string codCli = "1";
                            if (txbCodClienteInicioVendas.Text != "")
                                codCli = txbCodClienteInicioVendas.Text;

                            string resultado = vendas.insereVendaC(codCli, txbNomeClienteInivioVendas.Text, "DIN", "0", "0", "0", parametros.CodEmpresa.ToString(), parametros.usuario, "", "0", "", "A", txbTerminal.Text, codigoVendasIntegracaoC, "");
                            txbVenda.Text = resultado;

                            if (resultado == "0") { MessageBox.Show("Não foi possível inserir o pedido, verifique com o suporte!"); return; }
                        }

                        // The stored PrecoTotal is replaced by unit price times quantity, e.g.
                        // 2.50 × 3.000 = 7.50.
                        total = precounitario * quantidade;
                        // The item is inserted under the current iten counter. A failure stops the
                        // import, while items inserted earlier remain saved and shown.
                        bool resultado1 = vendas.insereVendaD(txbVenda.Text, codProduto, nomeProduto, quantidade.ToString("N3"), precounitario.ToString("N2"), unidadeMedida, iten.ToString(), parametros.CodEmpresa.ToString(), total.ToString("N2"), custo.ToString("N2"), "0", novocodigocomanda.ToString(), "");
                        if (resultado1 == false) { MessageBox.Show("Não foi possível inserir o item, verifique com o suporte!"); return; }

                        // Cells follow the column layout the other methods index into; column 13,
                        // the item discount, starts at "0".
                        dgvProdutoaa.Rows.Add(iten, codProduto, nomeProduto, unidadeMedida, precounitario.ToString("N2"), quantidade.ToString("N3"), total.ToString("N2"), custo.ToString("N2"), promocao, novocodigocomanda, "", "", "", "0");

                        dgvProdutoaa.ClearSelection();
                        atualizaTotais();

                        txbNumeroAFV.Visible = true;
                        lblAFV.Visible = true;

                        // itenrodape is the count shown in the footer, iten is the next item
                        // number, and the grid scrolls to the newest row.
                        itenrodape++;
                        lblQuantidade.Text = Convert.ToString(itenrodape);

                        iten++;
                        dgvProdutoaa.FirstDisplayedScrollingRowIndex = dgvProdutoaa.RowCount - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the total as the column 6 subtotal plus txbAcrescimo, minus lblDesconto and
        /// the column 13 item discounts. Empty cells count as 0. Example: subtotal 100.00 + 5.00 −
        /// 10.00 − 2.50 = 92.50.
        /// </summary>
        private void atualizaTotais()
        {
            decimal descontoItens = decimal.Parse(dgvProdutoaa.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[13].Value ?? 0)).ToString("N2"));
            decimal desconto = decimal.Parse(lblDesconto.Text);
            decimal acrescimo = decimal.Parse(txbAcrescimo.Text);
            decimal subtotal = decimal.Parse(dgvProdutoaa.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2"));
            decimal valorFinal = subtotal + acrescimo - desconto - descontoItens;
            txbValorTotalVenda.Text = valorFinal.ToString("N2");
            lblSubTotal.Text = subtotal.ToString("N2");
        }

        /// <summary>
        /// Applies per-product surcharges or discounts for a payment code. If the rule table is
        /// empty, it returns without touching the grid or the totals.
        /// </summary>
        private void verificaDescontoAcrescimoProduto(string formaPagamento, string codigoVendaC)
        {
            int controle = 0;

            conn.desconectar();
            string query = "select count(Codigo) Codigo from ProdutoAcrescimoDesconto";
            conn.conectar();
            SqlCommand command = new SqlCommand(query, conn.conectar());
            SqlDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    controle = int.Parse(reader["Codigo"].ToString());
                }
            }

            if (!(controle > 0)) return;

            conn.desconectar();
            // Grid prices are first reset from the VendaD rows, matched by item number, so each
            // call starts from the stored prices rather than from values a previous call may have
            // written.
            string queryvg = "select Iten, Quantidade, PrecoVenda, PrecoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
            conn.conectar();
            SqlCommand commandvg = new SqlCommand(queryvg, conn.conectar());
            commandvg.Parameters.AddWithValue("@CodigoVendaC", codigoVendaC ?? "");
            SqlDataReader readervg = commandvg.ExecuteReader();
            if (readervg.HasRows)
            {
                while (readervg.Read())
                {
                    decimal prc = decimal.Parse(readervg["PrecoVenda"].ToString());
                    decimal qtd = decimal.Parse(readervg["Quantidade"].ToString());
                    decimal pct = decimal.Parse(readervg["PrecoTotal"].ToString());
                    string iten = readervg["Iten"].ToString();

                    for (int f = 0; f < dgvProdutoaa.Rows.Count; f++)
                    {
                        if (dgvProdutoaa.Rows[f].Cells[0].Value.ToString() == iten)
                        {
                            dgvProdutoaa.Rows[f].Cells[4].Value = prc.ToString("N2");
                            dgvProdutoaa.Rows[f].Cells[6].Value = pct.ToString("N2");
                        }
                    }
                }
            }

            for (int i = 0; i < dgvProdutoaa.Rows.Count; i++)
            {
                string codprd = dgvProdutoaa.Rows[i].Cells[1].Value.ToString();
                string iten = dgvProdutoaa.Rows[i].Cells[0].Value.ToString();
                decimal pv = decimal.Parse(dgvProdutoaa.Rows[i].Cells[4].Value.ToString());
                decimal q = decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString());
                conn.desconectar();
                string queryp = "select FormaPagamento, Valor from ProdutoAcrescimoDesconto where CodProduto = @CodProduto and CodEmp = @CodEmp";
                conn.conectar();
                SqlCommand commandp = new SqlCommand(queryp, conn.conectar());
                commandp.Parameters.AddWithValue("@CodProduto", codprd);
                commandp.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                SqlDataReader readerp = commandp.ExecuteReader();

                if (readerp.HasRows)
                {
                    while (readerp.Read())
                    {
                        decimal valoracdc = decimal.Parse(readerp["Valor"].ToString());

                        if (readerp["FormaPagamento"].ToString() == "TODOS" || readerp["FormaPagamento"].ToString() == formaPagamento)
                        {
                            // pv and q are read once per row, so several matching rules each start
                            // from the same base and the last one wins. Example: 10.00 + 1.50 =
                            // 11.50, times quantity 2 gives 23.00.
                            decimal precoUnitario = pv + valoracdc;
                            decimal precoTotal = precoUnitario * q;

                            for (int f = 0; f < dgvProdutoaa.Rows.Count; f++)
                            {
                                if (dgvProdutoaa.Rows[f].Cells[0].Value.ToString() == iten)
                                {
                                    dgvProdutoaa.Rows[f].Cells[4].Value = precoUnitario.ToString("N2");
                                    dgvProdutoaa.Rows[f].Cells[6].Value = precoTotal.ToString("N2");
                                }
                            }
                        }
                    }
                }
            }

            // Totals are recomputed only when rules exist; the early return above skips this step.
            atualizaTotais();
        }
    }
}
