/*
 * Looks up products for a table, delivery or counter ticket and handles the form's other ticket
 * actions: changing the delivery customer, adding item notes and complements, moving a ticket to
 * another table, reprinting a sequence, adding grouped products and adding or removing the service
 * or delivery fee. Most database steps follow one pattern: disconnect, connect, clear the shared
 * `comando` parameters, set its text, execute, then disconnect again. Dialogs hand their results
 * back through fields on `parametros`, so some of those fields are reset before a dialog opens and
 * read right after it closes. Prices shown as text such as 1.234,56 are written to the database as
 * 1234.56 by removing the dots and turning the comma into a dot.
 */
using ACBrLib.BAL;
using Consumer.Properties;
using Principal;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
        /// <summary>
        /// Runs only on Enter and fills the product code, name, unit price, total, cost label,
        /// quantity and promotion label. Text starting with a digit is looked up by code, any other
        /// text by description. A found product may then be weighed on the scale. Both later steps
        /// read txbCodProduto and txbPrecoVenda, so the lookup must fill them first.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // An empty search box resets the product fields and leaves the handler without
                    // running the final steps at the end of the method.
                    if (txbBuscaProduto.Text == "")
                    {
                        txbCodProduto.Text = "";
                        txbNomeProduto.Text = "";
                        txbPrecoVenda.Text = "0,00";
                        txbPrecoVendaTotal.Text = "0,00";
                        lblPrecoCusto.Text = "0,00";
                        return;
                    }
                    // Resets the promotion flag for each search so that an "S" from the previous
                    // product does not carry over.
                    promocao = "N";
                    bool produtoGelado = false;
                    //pesquisa por codigo do produto
                    if (char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            string pesquisa = txbBuscaProduto.Text;
                            // When the barcode lookup returns a nonzero code, that code replaces
                            // the typed text. On zero, the typed text is used as the product code.
                            // For example, typing 123 with a lookup result of 0 queries product
                            // 123.
                            int codigo = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text);
                            if (codigo != 0) pesquisa = codigo.ToString();
                            conn.desconectar();
                            // REPLACE turns the stored prices into the comma form that the
                            // decimal.Parse calls below read. Only active products that have a
                            // price row for the current company are matched.
                            string pesquisaprd = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codemp ";
                            SqlCommand prd = new SqlCommand(pesquisaprd, conn.conectar());
                            prd.Parameters.AddWithValue("@codigo", pesquisa);
                            prd.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                            conn.conectar();
                            using (IDataReader dr = prd.ExecuteReader())
                            {
                                // The result of Read is not checked. When no row matches, reading
                                // the columns throws, and the catch below turns that into the
                                // not-found message.
                                dr.Read();
                                int cod = Convert.ToInt32(dr[0].ToString());
                                // Column 3 holds the sale price and column 2 the cost, matching
                                // the order of the SELECT.
                                decimal pr_venda = decimal.Parse(dr[3].ToString());
                                decimal pr_custo = decimal.Parse(dr[2].ToString());
                                string desc = dr[1].ToString();
                                VerificaPrecoPromocaoProduto verificaPromocao = new VerificaPrecoPromocaoProduto();
                                // A promotion price of zero means no promotion. A nonzero price
                                // replaces the sale price and marks the item "S". For example, a
                                // sale price of 10,00 with a promotion of 8,50 shows 8,50.
                                if (verificaPromocao.buscaPrecoPromocao(cod, parametros.CodEmpresaConsumer) != 0)
                                {
                                    pr_venda = verificaPromocao.buscaPrecoPromocao(cod, parametros.CodEmpresaConsumer);
                                    promocao = "S";
                                }
                                // A nonzero extra price opens the ProdutoGelado dialog, and the
                                // answer it leaves in parametros.produtogelado decides whether the
                                // extra is added. For example, 8,50 plus 1,00 becomes 9,50.
                                if (verificaPromocao.buscaPrecoGelado(cod, parametros.CodEmpresaConsumer) != 0)
                                {
                                    ProdutoGelado produtoGel = new ProdutoGelado();
                                    produtoGel.ShowDialog();
                                    if (parametros.produtogelado == true)
                                    {
                                        pr_venda = pr_venda + verificaPromocao.buscaPrecoGelado(cod, parametros.CodEmpresaConsumer);
                                    }
                                    produtoGelado = true;
                                }
                                // A new product starts with quantity 1, so the total equals the
                                // unit price until it is weighed or edited.
                                txbCodProduto.Text = dr[0].ToString();
                                txbNomeProduto.Text = desc;
                                txbPrecoVenda.Text = pr_venda.ToString("N2");
                                txbPrecoVendaTotal.Text = pr_venda.ToString("N2");
                                lblPrecoCusto.Text = pr_custo.ToString("N2");
                                txbQuantidade.Text = "1";
                                lblPromocao.Text = promocao;
                            }
                        }
                        catch (Exception)
                        {
                            // Clearing txbCodProduto here also makes the scale step below skip
                            // this search. The price fields keep their previous text.
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaProduto.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // The LIKE pattern matches the text anywhere in the description. TOP 3
                        // limits the rows, because the code only needs to tell one match from
                        // several.
                        string pesquisaprd = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " + "WHERE Descricao like  '%' + @descricao + '%' and Ativo = 'S' and pre.CodEmp = @codemp";
                        SqlCommand prd = new SqlCommand(pesquisaprd, conn.conectar());
                        prd.Parameters.AddWithValue("@descricao", txbBuscaProduto.Text);
                        prd.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                        conn.conectar();
                        SqlDataReader prdr = prd.ExecuteReader();
                        // With no match, the return leaves the handler before the search box is
                        // cleared at the end, so the typed text stays for correction.
                        if (!prdr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbBuscaProduto.Focus();
                            return;
                        }
                        else
                        {
                            // The loop counts the rows and keeps the last row's values. Those
                            // values are used only when exactly one row came back.
                            int registro = 0;
                            int cod = 0;
                            string desc = "";
                            decimal pr_custo = 0, pr_venda = 0;
                            while (prdr.Read())
                            {
                                cod = Convert.ToInt32(prdr[0].ToString());
                                desc = prdr[1].ToString();
                                pr_custo = decimal.Parse(prdr[2].ToString());
                                pr_venda = decimal.Parse(prdr[3].ToString());
                                registro++;
                            }
                            // Because an empty result was handled above, reaching this branch
                            // means two or three matches. The operator then picks a product in
                            // PesquisaProduto. parametros.codigo is set to 0 first, so a 0 after
                            // the dialog means nothing was chosen, and parametros.pesquisa
                            // preloads the dialog with the typed text.
                            if (registro != 1)
                            {
                                conn.desconectar();
                                parametros.codigo = 0;
                                parametros.pesquisa = txbBuscaProduto.Text;
                                PesquisaProduto pesqProd = new PesquisaProduto(parametros.CodEmpresaConsumer, false);
                                pesqProd.ShowDialog();
                                if (parametros.codigo != 0)
                                {
                                    // The picker returns its prices as text in parametros and its
                                    // product name in parametros.pesquisa. They are parsed here
                                    // and then go through the same promotion and extra-price rules
                                    // as the other branches.
                                    decimal pr_venda1 = decimal.Parse(parametros.precovendanota);
                                    decimal pr_custo1 = decimal.Parse(parametros.precocusto);
                                    VerificaPrecoPromocaoProduto verificaPromocao = new VerificaPrecoPromocaoProduto();
                                    if (verificaPromocao.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresaConsumer) != 0)
                                    {
                                        pr_venda1 = verificaPromocao.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresaConsumer);
                                        promocao = "S";
                                    }
                                    if (verificaPromocao.buscaPrecoGelado(parametros.codigo, parametros.CodEmpresaConsumer) != 0)
                                    {
                                        ProdutoGelado produtoGel = new ProdutoGelado();
                                        produtoGel.ShowDialog();
                                        if (parametros.produtogelado == true)
                                        {
                                            pr_venda1 = pr_venda1 + verificaPromocao.buscaPrecoGelado(parametros.codigo, parametros.CodEmpresaConsumer);
                                        }
                                        produtoGelado = true;
                                    }
                                    txbNomeProduto.Text = parametros.pesquisa;
                                    txbCodProduto.Text = (parametros.codigo).ToString();
                                    txbPrecoVenda.Text = pr_venda1.ToString("N2");
                                    txbPrecoVendaTotal.Text = pr_venda1.ToString("N2");
                                    lblPrecoCusto.Text = pr_custo1.ToString("N2");
                                    txbQuantidade.Text = "1";
                                    lblPromocao.Text = promocao;
                                    // Moves focus to the next control, or to the previous one when
                                    // Shift was held with Enter.
                                    SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                }
                                else txbBuscaProduto.Focus();
                            }
                            else
                            {
                                // A single match gets the same promotion and extra-price rules as
                                // the lookup by code, using the values kept from the loop.
                                VerificaPrecoPromocaoProduto verificaPromocao = new VerificaPrecoPromocaoProduto();
                                if (verificaPromocao.buscaPrecoPromocao(cod, parametros.CodEmpresaConsumer) != 0)
                                {
                                    pr_venda = verificaPromocao.buscaPrecoPromocao(cod, parametros.CodEmpresaConsumer);
                                    promocao = "S";
                                }
                                if (verificaPromocao.buscaPrecoGelado(cod, parametros.CodEmpresaConsumer) != 0)
                                {
                                    ProdutoGelado produtoGel = new ProdutoGelado();
                                    produtoGel.ShowDialog();
                                    if (parametros.produtogelado == true)
                                    {
                                        pr_venda = pr_venda + verificaPromocao.buscaPrecoGelado(cod, parametros.CodEmpresaConsumer);
                                    }
                                    produtoGelado = true;
                                }
                                txbNomeProduto.Text = desc;
                                txbCodProduto.Text = cod.ToString();
                                txbPrecoVenda.Text = pr_venda.ToString("N2");
                                txbPrecoVendaTotal.Text = pr_venda.ToString("N2");
                                lblPrecoCusto.Text = pr_custo.ToString("N2");
                                txbQuantidade.Text = "1";
                                lblPromocao.Text = promocao;
                            }
                        }
                    }
                    conn.desconectar();
                    // The scale step runs only when one of the branches above filled a product
                    // code.
                    if (txbCodProduto.Text != "")
                    {
                        bool prdBal = false;
                        conn.desconectar();
                        // A product counts as weighed only when ProdutoBal is "S" and TipoBalanca
                        // is "P". The scale is also read only when pdUtilizaBalancaPDV is "S".
                        string pesquisaprdbal = "SELECT Codigo, ProdutoBal, TipoBalanca FROM Produto where Codigo = @codigo";
                        SqlCommand prdbal = new SqlCommand(pesquisaprdbal, conn.conectar());
                        prdbal.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                        conn.conectar();
                        SqlDataReader prdbalr = prdbal.ExecuteReader();
                        if (prdbalr.Read())
                        {
                            if (prdbalr["ProdutoBal"].ToString() == "S")
                                if (prdbalr["TipoBalanca"].ToString() == "P")
                                    prdBal = true;
                            if (prdBal == true && pdUtilizaBalancaPDV == "S")
                            {
                                txbQuantidade.Enabled = true;
                                decimal peso = bal.LePeso(1000);
                                // A weight of zero or less clears the product and quantity fields
                                // and returns, so nothing can be inserted with a missing weight.
                                if (peso <= 0)
                                {
                                    MessageBox.Show("Falha no retorno do peso!", "Falha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    txbCodProduto.Text = "";
                                    txbNomeProduto.Text = "";
                                    txbPrecoVenda.Text = "0,00";
                                    txbPrecoVendaTotal.Text = "0,00";
                                    txbQuantidade.Text = "1,00";
                                    conn.desconectar();
                                    txbBuscaProduto.Focus();
                                    return;
                                }
                                else
                                {
                                    // The weight is shown with three decimals and then parsed back
                                    // to compute the total. For example, 0,750 at 20,00 gives
                                    // 15,00. The quantity field is then locked and focus moves to
                                    // the insert button.
                                    txbQuantidade.Text = peso.ToString("N3");
                                    decimal total = decimal.Parse(txbQuantidade.Text) * decimal.Parse(txbPrecoVenda.Text);
                                    txbPrecoVendaTotal.Text = total.ToString("N2");
                                    txbQuantidade.Enabled = false;
                                    btnInserir.Focus();
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any other failure clears the product fields and shows the exception text.
                    // Execution then continues to the lines below, so the search box is still
                    // emptied.
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbPrecoVenda.Text = "0,00";
                    txbPrecoVendaTotal.Text = "0,00";
                    txbQuantidade.Text = "1,00";
                    conn.desconectar();
                    txbBuscaProduto.Focus();
                    MessageBox.Show(exc.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Clears the search box for the next entry. An empty or zero price enables the
                // price field so the operator can type one, and leaving that field recalculates
                // through calculaPrecoUnitario.
                txbBuscaProduto.Text = "";
                if (txbPrecoVenda.Text == "" || txbPrecoVenda.Text == "0,00")
                {
                    txbPrecoVenda.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Goes back to the section list. It shows the section panel, resets the caption and hides
        /// the group button, which reads txbSecaoProduto.Text when clicked.
        /// </summary>
        private void btnVoltarSecao_Click(object sender, EventArgs e)
        {
            flowSecao.Visible = true;
            txbSecaoProduto.Text = "SEÇÃO";
            btnAgregarProduto.Visible = false;
        }

        private void LancamentoComandaMesa_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// For delivery or counter sales that still have items, closing is refused until a payment
        /// method is chosen. Otherwise the ticket header is updated and the current sequence is
        /// sent to pontoImpressao before the form closes.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            if (delivery == true || balcao == true)
            {
                if (dgvProduto.Rows.Count > 0)
                {
                    MessageBox.Show("Deve ser escolhido uma forma de pagamento para finalizar");
                    return;
                }
            }
            atualizaComandaC("");
            pontoImpressao(txbSequencia.Text);
            Close();
        }

        /// <summary>
        /// Works only for delivery tickets.
        /// </summary>
        private void alterarClienteDeliveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (delivery != true)
            {
                MessageBox.Show("Não é delivery");
                return;
            }
            Aplicacoes.ClienteVendedor clientevendedor = new Aplicacoes.ClienteVendedor(delivery, balcao);
            clientevendedor.ShowDialog();
            // Writes every field returned by the ClienteVendedor dialog to the open ticket with
            // this number for the current company, storing nulls as empty strings. If the update
            // fails, the method returns before changing the form's fields, so the form does not
            // show data the database lacks.
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "Update ComandaC set CodCliente = @codcliente, NomeCliente = @nomecliente, CodVendedor = @codvendedor, NomeVendedor = @nomevendedor, Endereco = @endereco, Numero = @numero, Bairro = @bairro, Telefone = @telefone, Observacao = @observacao, ComplementoEndereco = @complementoendereco where NumeroComanda = @numerocomanda and CodEmp = @codemp and Situacao = 'O'";
                comando.Parameters.AddWithValue("@codcliente", clientevendedor.codigocliente ?? "");
                comando.Parameters.AddWithValue("@nomecliente", clientevendedor.nomecliente ?? "");
                comando.Parameters.AddWithValue("@codvendedor", clientevendedor.codvendedor ?? "");
                comando.Parameters.AddWithValue("@nomevendedor", clientevendedor.nomevendedor ?? "");
                comando.Parameters.AddWithValue("@endereco", clientevendedor.enderecocliente ?? "");
                comando.Parameters.AddWithValue("@numero", clientevendedor.numeroenderecocliente ?? "");
                comando.Parameters.AddWithValue("@bairro", clientevendedor.bairrocliente ?? "");
                comando.Parameters.AddWithValue("@telefone", clientevendedor.telefonecliente ?? "");
                comando.Parameters.AddWithValue("@observacao", clientevendedor.observacaocliente ?? "");
                comando.Parameters.AddWithValue("@complementoendereco", clientevendedor.complementoendereco ?? "");
                comando.Parameters.AddWithValue("@numerocomanda", lblComandaMesa.Text);
                comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception)
            {
                MessageBox.Show("Não atualizou informações no banco de dados");
                return;
            }
            // The customer shown and the seller kept change only when the dialog returned a
            // non-empty code. The address and contact fields are copied every time.
            if (clientevendedor.codigocliente != "")
            {
                txbCodClienteInicioVendas.Text = clientevendedor.codigocliente;
                txbNomeClienteInivioVendas.Text = clientevendedor.nomecliente;
            }
            if (clientevendedor.codvendedor != "")
            {
                this.codvendedor = clientevendedor.codvendedor;
                this.nomevendedor = clientevendedor.nomevendedor;
            }
            this.enderecocliente = clientevendedor.enderecocliente;
            this.numeroenderecocliente = clientevendedor.numeroenderecocliente;
            this.bairrocliente = clientevendedor.bairrocliente;
            this.telefonecliente = clientevendedor.telefonecliente;
            this.observacaocliente = clientevendedor.observacaocliente;
            this.complementoendereco = clientevendedor.complementoendereco;
        }

        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            // The sale type letter is C for a table, D for delivery and B for counter. It is
            // passed to BuscaCodigoComanda before codigocomanda is used in the updates below.
            string tipovenda = "C";
            if (delivery) tipovenda = "D";
            else if (balcao) tipovenda = "B";
            BuscaCodigoComanda(tipovenda);                        
            if (dgvProduto.RowCount > 0)
            {
                // The item number comes from column 0 of the first selected row. Columns 1, 2 and
                // 10 are passed to the Complemento dialog.
                string item = dgvProduto.SelectedRows[0].Cells[0].Value.ToString();
                Complemento complemento = new Complemento(dgvProduto.SelectedRows[0].Cells[1].Value.ToString(), dgvProduto.SelectedRows[0].Cells[2].Value.ToString(), dgvProduto.SelectedRows[0].Cells[10].Value.ToString());
                complemento.ShowDialog();
                // A non-empty note goes into column 10 and into ComandaD.ObservacaoItem for each
                // grid row whose item number matches.
                if (complemento.observacao != "")
                {
                    for (int c = 0; c < dgvProduto.Rows.Count; c++)
                    {
                        if (dgvProduto.Rows[c].Cells[0].Value.ToString() == item)
                        {
                            dgvProduto.Rows[c].Cells[10].Value = complemento.observacao;
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "Update ComandaD set ObservacaoItem = @observacao where CodProduto = @codproduto and CodComandaC = @codcomanda and Iten = @item";
                            comando.Parameters.AddWithValue("@observacao", complemento.observacao ?? "");
                            comando.Parameters.AddWithValue("@codproduto", dgvProduto.Rows[c].Cells[1].Value?.ToString() ?? "");
                            comando.Parameters.AddWithValue("@codcomanda", codigocomanda.ToString());
                            comando.Parameters.AddWithValue("@item", item);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                }
                // Each complement adds " | name(qty X)" to the note and its total price to the
                // extra amount, and inserts one ComandaComplemento row. For example, Queijo 2 at
                // 3,00 plus Bacon 1 at 4,50 gives " | Queijo(2 X) | Bacon(1 X)" and an extra of
                // 7,50.
                listaComplementos = complemento.listaComplementos;
                if (listaComplementos.Count > 0)
                {
                    string observacao = "";
                    decimal valor_adicional = 0;
                    for (int i = 0; i < listaComplementos.Count; i++)
                    {
                        observacao = observacao + " | " + listaComplementos[i].nomecomplemento + "(" + listaComplementos[i].quantidade + " X)";
                        valor_adicional = valor_adicional + decimal.Parse(listaComplementos[i].precototal);
                        string quantidade = listaComplementos[i].quantidade;
                        // Converts text such as 1.234,50 to 1234.50 before it is written.
                        quantidade = quantidade.Replace(".", "");
                        quantidade = quantidade.Replace(',', '.');
                        string precototal = listaComplementos[i].precototal;
                        precototal = precototal.Replace(".", "");
                        precototal = precototal.Replace(',', '.');
                        string itemcompl = "";
                        string codproduto_compl = "";
                        // Takes the item number and product code from the row that matches the
                        // selected item. If several rows match, the last one wins.
                        for (int c = 0; c < dgvProduto.Rows.Count; c++)
                        {
                            if (dgvProduto.Rows[c].Cells[0].Value.ToString() == item)
                            {
                                itemcompl = dgvProduto.Rows[c].Cells[0].Value.ToString();
                                codproduto_compl = dgvProduto.Rows[c].Cells[1].Value.ToString();
                            }
                        }

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "insert into ComandaComplemento (CodComandaC, CodComplementoProduto, NomeComplemento, Quantidade, PrecoTotal, CodProduto, Item) values (@codcomanda, @codcomplemento, @nomecomplemento, @quantidade, @precototal, @codproduto, @item)";
                        comando.Parameters.AddWithValue("@codcomanda", codigocomanda.ToString());
                        comando.Parameters.AddWithValue("@codcomplemento", listaComplementos[i].codcomplemento + "");
                        comando.Parameters.AddWithValue("@nomecomplemento", listaComplementos[i].nomecomplemento + "");
                        comando.Parameters.AddWithValue("@quantidade", quantidade);
                        comando.Parameters.AddWithValue("@precototal", precototal);
                        comando.Parameters.AddWithValue("@codproduto", codproduto_compl);
                        comando.Parameters.AddWithValue("@item", itemcompl);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    // On the matching row, the note is appended to column 12 and the extra is
                    // added to the unit price in column 4. The total in column 6 is then
                    // recomputed as the new unit price times the quantity in column 5. For
                    // example, a unit price of 20,00 plus 7,50 at quantity 2 gives 27,50 and
                    // 55,00.
                    for (int row = 0; row < dgvProduto.Rows.Count; row++)
                    {
                        if (dgvProduto.Rows[row].Cells[0].Value.ToString() == item)
                        {
                            observacao = dgvProduto.Rows[row].Cells[12].Value.ToString() + observacao;
                            dgvProduto.Rows[row].Cells[12].Value = observacao;
                            valor_adicional = valor_adicional + decimal.Parse(dgvProduto.Rows[row].Cells[4].Value.ToString());
                            dgvProduto.Rows[row].Cells[4].Value = valor_adicional.ToString("N2");
                            decimal total = valor_adicional * decimal.Parse(dgvProduto.Rows[row].Cells[5].Value.ToString());
                            dgvProduto.Rows[row].Cells[6].Value = total.ToString("N2");
                            string PrVenda = dgvProduto.Rows[row].Cells[4].Value.ToString();
                            PrVenda = PrVenda.Replace(".", "");
                            PrVenda = PrVenda.Replace(',', '.');
                            string PrTotal = dgvProduto.Rows[row].Cells[6].Value.ToString();
                            PrTotal = PrTotal.Replace(".", "");
                            PrTotal = PrTotal.Replace(',', '.');
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "Update ComandaD set Complemento = @complemento, PrecoVenda = @precovenda, PrecoTotal = @precototal where CodProduto = @codproduto and CodComandaC = @codcomanda and Iten = @item";
                            comando.Parameters.AddWithValue("@complemento", dgvProduto.Rows[row].Cells[12].Value.ToString());
                            comando.Parameters.AddWithValue("@precovenda", PrVenda);
                            comando.Parameters.AddWithValue("@precototal", PrTotal);
                            comando.Parameters.AddWithValue("@codproduto", dgvProduto.Rows[row].Cells[1].Value?.ToString() ?? "");
                            comando.Parameters.AddWithValue("@codcomanda", codigocomanda.ToString());
                            comando.Parameters.AddWithValue("@item", item);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                    // Reloads the ticket so the grid and totals reflect the rows just written.
                    buscaComanda();
                }
            }
        }

        private void transferênciaDeMesaComandaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount <= 0)
            {
                MessageBox.Show("Nenhum produto para transferir.");
                return;
            }
            // The permission fields are cleared before the login dialog opens. If both are still
            // empty after it closes, the dialog was cancelled and the method returns.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usuarioSenha = new UsuarioSenha("Perm Transf Comanda");
            usuarioSenha.ShowDialog();
            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;
            if (usuario == "" && senha == "") return;
            buscaPermissaoUsuario buscaPerm = new buscaPermissaoUsuario();
            // A result of "N" from the permission check denies the transfer.
            if (buscaPerm.permissaoUsuario("PermTransferirMesa", "PERMISSAO", "TRANFERIR_MESA", usuario, senha, "CONSUMER", "PERMITE TRANSFERIR MESA NO CONSUMER") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                Aplicacoes.TransferenciaMesaComanda transfMesa = new Aplicacoes.TransferenciaMesaComanda();
                transfMesa.ShowDialog();
                // An empty target number does nothing. A target of 0, a target above 110, or the
                // current table is rejected before any query runs.
                if (transfMesa.mesatransferencia != "")
                {
                    if (int.Parse(transfMesa.mesatransferencia) == 0)
                    {
                        MessageBox.Show("Mesa não pode ser zerada!");
                        return;
                    }
                    else if (int.Parse(transfMesa.mesatransferencia) > 110)
                    {
                        MessageBox.Show("Mesa não encontrada, verifique se o número da mesa está correto!");
                        return;
                    }
                    else if (transfMesa.mesatransferencia == lblComandaMesa.Text)
                    {
                        MessageBox.Show("Não pode transferir para mesa atual!");
                        return;
                    }
                    // Checks whether the target table already has an open ticket and, if so, keeps
                    // that ticket's Codigo.
                    bool mesaOcupada = false;
                    string codigomesa = "";
                    conn.desconectar();
                    string verificaMesa = "select Codigo, Situacao from ComandaC where NumeroComanda = @mesa and CodEmp = @codemp and Situacao = 'O'";
                    SqlCommand ver = new SqlCommand(verificaMesa, conn.conectar());
                    ver.Parameters.AddWithValue("@mesa", transfMesa.mesatransferencia);
                    ver.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                    conn.conectar();
                    SqlDataReader ve = ver.ExecuteReader();
                    if (ve.HasRows)
                    {
                        ve.Read();
                        codigomesa = ve["Codigo"].ToString();
                        mesaOcupada = true;
                    }
                    // When the target table is free, the open ticket is simply renumbered to the
                    // target table and the form closes.
                    if (!mesaOcupada)
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "Update ComandaC set NumeroComanda = @mesanova where NumeroComanda = @mesaatual and CodEmp = @codemp and Situacao = 'O'";
                        comando.Parameters.AddWithValue("@mesanova", transfMesa.mesatransferencia);
                        comando.Parameters.AddWithValue("@mesaatual", lblComandaMesa.Text);
                        comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        Close();
                    }
                    else
                    {
                        // When the target table is occupied, this reads the open ticket of the
                        // current table. Its Codigo is the source for the item move below.
                        conn.desconectar();                        
                        string codcomandatmp = "";
                        string seqtmp = "";
                        string verificaCodComandaTmp = "select Codigo, Sequencia from ComandaC where NumeroComanda = @mesa and CodEmp = @codemp and Situacao = 'O'";
                        SqlCommand codtmp = new SqlCommand(verificaCodComandaTmp, conn.conectar());
                        codtmp.Parameters.AddWithValue("@mesa", lblComandaMesa.Text);
                        codtmp.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                        conn.conectar();
                        SqlDataReader ctmp = codtmp.ExecuteReader();
                        if (ctmp.HasRows)
                        {
                            ctmp.Read();
                            codcomandatmp = ctmp["Codigo"].ToString();
                            seqtmp = ctmp["Sequencia"].ToString();
                        }
                        conn.desconectar();
                        try
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // Moves every item line to the target table's ticket with Sequencia
                            // '-1'. Only after that is the source ticket set to 'L', so a failure
                            // in the move leaves the source ticket open.
                            comando.CommandText = "Update ComandaD set CodComandaC = @codigomesa, Sequencia = '-1' where CodComandaC = @codcomanda";
                            comando.Parameters.AddWithValue("@codigomesa", codigomesa);
                            comando.Parameters.AddWithValue("@codcomanda", codcomandatmp);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "Update ComandaC set Situacao = 'L' where Codigo = @codcomanda";
                            comando.Parameters.AddWithValue("@codcomanda", codcomandatmp);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show("Não transferiu! " + exc.Message);
                            return;
                        }
                        Close();
                        return;
                    }
                }
            }
        }

        private void reimprimirSequênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.ReimprimirSequencia reimprimirSequencia = new Aplicacoes.ReimprimirSequencia();
            reimprimirSequencia.ShowDialog();
            // Reprints only when the dialog returned a sequence.
            if (reimprimirSequencia.sequenciaPonto != null) pontoImpressao(reimprimirSequencia.sequenciaPonto);
        }

        private void btnAgregarProduto_Click(object sender, EventArgs e)
        {
            // Lists the products of the current section. Each product chosen in AgregaProdutos is
            // passed to insereProduto with its own quantity, unit price and total. The promotion
            // label is reset to "N" first so a flag from an earlier search is not shown.
            listaAgregaProdutos.Clear();
            Aplicacoes.AgregaProdutos agregaProd = new Aplicacoes.AgregaProdutos(txbSecaoProduto.Text);
            agregaProd.ShowDialog();
            listaAgregaProdutos = agregaProd.listaProdutos;
            lblPromocao.Text = "N";
            if (listaAgregaProdutos.Count > 0)
            {
                for (int i = 0; i < listaAgregaProdutos.Count; i++)
                {
                    insereProduto(listaAgregaProdutos[i].codigoproduto, listaAgregaProdutos[i].quantidade, true, listaAgregaProdutos[i].precounitario, listaAgregaProdutos[i].precototal, true);
                }
            }
        }

        /// <summary>
        /// Leaving the price field recalculates the unit price through calculaPrecoUnitario.
        /// </summary>
        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            calculaPrecoUnitario();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void retiraTaxaDeEntregaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            acrescentaRetiraTaxa("R");
        }

        private void acrescentarTaxaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            acrescentaRetiraTaxa("A");
        }

        /// <summary>
        /// "R" removes the fee and "A" adds it. Either way the choice is stored in the retiraTaxa
        /// and acrescentaTaxa flags, the fee is written to ComandaC.Taxa for the current ticket,
        /// and the ticket is reloaded.
        /// </summary>
        private void acrescentaRetiraTaxa(string RetiraAcrescenta)
        {
            if (RetiraAcrescenta == "R")
            {
                txbTaxaServicoEntrega.Text = "0,00";
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "update ComandaC set Taxa = 0 where Codigo = '" + codigocomanda.ToString() + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
                retiraTaxa = true;
                acrescentaTaxa = false;
                buscaComanda();
            }
            else if (RetiraAcrescenta == "A")
            {
                // For table tickets the fee is a percentage of the ticket total. For example,
                // 150,00 at 10 gives 15,00. With a percentage of 0, whatever fee text is already
                // shown is stored.
                if (!delivery && !balcao)
                {
                    if (percentualtaxaservico > 0)
                    {
                        decimal valorTaxaServico = 0;
                        valorTaxaServico = valorTaxaServico + (valortotal * percentualtaxaservico) / 100;
                        txbTaxaServicoEntrega.Text = valorTaxaServico.ToString("N2");
                    }
                    acrescentaTaxa = true;
                    retiraTaxa = false;
                    string taxa = txbTaxaServicoEntrega.Text;
                    taxa = taxa.Replace(".", "");
                    taxa = taxa.Replace(',', '.');
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update ComandaC set Taxa = @taxa where Codigo = '" + codigocomanda.ToString() + "'";
                    comando.Parameters.AddWithValue("@taxa", taxa);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                else if (delivery)
                {
                    if (taxaentrega > 0)
                    {
                        txbTaxaServicoEntrega.Text = taxaentrega.ToString("N2");
                    }
                    acrescentaTaxa = true;
                    retiraTaxa = false;
                    string taxa = txbTaxaServicoEntrega.Text;
                    taxa = taxa.Replace(".", "");
                    taxa = taxa.Replace(',', '.');
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update ComandaC set Taxa = @taxa where Codigo = '" + codigocomanda.ToString() + "'";
                    comando.Parameters.AddWithValue("@taxa", taxa);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                buscaComanda();
            }
        }
    }
}
