/*
 * Turns what the operator types into the sale form's customer, salesperson, sales agent and
 * product boxes into a database record, and fills the matching code, name and price boxes. The
 * customer, salesperson and agent handlers share one pattern. Text starting with a digit is looked
 * up as a code. Other text goes to a LIKE search: no match clears the boxes, one match fills them,
 * and more than one opens a modal search dialog. The customer, salesperson and product dialogs
 * return the choice through the shared parametros object (codigo, pesquisa, and for products
 * precovendanota and precocusto); the agent dialog returns it on the form itself. The product
 * handler also picks the cash or term price column, applies a promotional price, loads stock,
 * reads the scale for weighed products and shows the product image. Each query is preceded by
 * conn.desconectar() and built on the connection returned by conn.conectar().
 */
#nullable disable
using Principal.Aplic_Busca;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Runs when focus leaves the customer box and searches only active rows of Cliente whose
        /// TipoCliente is 'NORMAL'. When a customer is settled it fills txbCodFornecedor, runs the
        /// follow-up lookups for that code and recomputes totals. Any exception that escapes the
        /// inner blocks ends up in the outer catch as an error box.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {  

                // Called before the empty check, so emptying the box also clears the customer
                // details shown on the form.
                limpaInformacoesCliente();

            // An empty box clears the code and returns early, so neither the follow-up lookups nor
            // atualizaTotais run on this path.
            if (txbFornecedor.Text == "")
            {
                txbCodFornecedor.Text = "";
                return;
            }

                // Only the first character decides the mode: "42" is looked up as code 42, while
                // "Ana" goes to the name search below.
                if (char.IsDigit(txbFornecedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string queryString = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();
                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            // The result of Read is not checked. When no row matches, reading
                            // rd[0] throws, and the catch below turns that into the "not found"
                            // message.
                            rd.Read();
                            txbCodFornecedor.Text = rd[0].ToString();
                            txbFornecedor.Text = rd[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Handles a missing code and any other failure of this lookup alike. It
                        // clears both boxes and the customer details and returns, which skips the
                        // follow-up lookups and the totals.
                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        limpaInformacoesCliente();
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                        return;
                    }

                }
                else
                {
                    conn.desconectar();
                    // The same parameter is matched against both nome and Apelido. It is wrapped
                    // in % on both sides, so "silva" matches a name or nickname containing it
                    // anywhere.
                    string queryString = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like @nome or Apelido like @nome) and TipoCliente = 'NORMAL'";
                    SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    // HasRows is tested before any Read, so an empty result gives a message
                    // instead of an exception.
                    if (rd.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";
                        conn.desconectar();
                        limpaInformacoesCliente();
                        txbFornecedor.Focus();
                        return;
                    }
                    int count = 0;
                    int cod = 0; string nome = "";
                    // Counts the matching rows and keeps the code and name of the last one read.
                    // These are used only when exactly one row came back.
                    while (rd.Read())
                    {
                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();
                        ++count;
                    }
                    // With two or more matches, the typed text is handed to PesquisaCliente
                    // through parametros.pesquisa. parametros.codigo is reset to 0 first, so a
                    // dialog closed without a choice leaves it at 0 and falls into the else
                    // branch.
                    if (count != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbFornecedor.Text;
                        PesquisaCliente pesquisaForm = new PesquisaCliente(false);
                        pesquisaForm.ShowDialog();
                        // The dialog's choice comes back in parametros.codigo and
                        // parametros.pesquisa. Only a positive code is accepted here.
                        if (parametros.codigo > 0)
                        {
                            txbFornecedor.Text = parametros.pesquisa;
                            txbCodFornecedor.Text = parametros.codigo.ToString();

                        }
                        else
                        {
                            txbCodFornecedor.Text = "";
                            limpaInformacoesCliente();
                            txbFornecedor.Focus();
                        }
                    }
                    else
                    {
                        txbFornecedor.Text = nome;
                        txbCodFornecedor.Text = cod.ToString();
                    }
                }
                // Both search branches reach this point, unless they returned early after a failed
                // lookup.
                conn.desconectar();
                if (txbCodFornecedor.Text != "")
                {
                    // The five detail lookups are skipped for customer code 1. For any other code,
                    // each lookup receives the code parsed again from txbCodFornecedor.
                    if( Int32.Parse(txbCodFornecedor.Text) != 1)
                    {
                        buscaCondicional(Int32.Parse(txbCodFornecedor.Text)); 
                        buscaReceberAtrasado(Int32.Parse(txbCodFornecedor.Text)); 
                        buscaQuantidadeCompras(Int32.Parse(txbCodFornecedor.Text));
                        buscaDadosUltimaCompra(Int32.Parse(txbCodFornecedor.Text));
                        buscaDadosCliente(Int32.Parse(txbCodFornecedor.Text));
                    }                                        
                }
                    

                // Totals are recomputed after a found or chosen customer, and also after a
                // cancelled dialog, where the code box is empty.
                atualizaTotais();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Salesperson lookup on the Vendedor table, following the same code-or-name pattern as the
        /// customer box. It has no follow-up lookups and no totals. Its code-lookup catch does not
        /// return, so control goes on to the final desconectar.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                
                if (txbNomeVendedor.Text == "")
            {
                txbCodVendedor.Text = "";
                return;
            }

                // A leading digit means the whole text is treated as a salesperson code.
                if (char.IsDigit(txbNomeVendedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string queryString = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeVendedor.Text);
                        conn.conectar();
                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            // As in the customer lookup, a missing row makes rd[0] throw, and the
                            // catch below reports "not found".
                            rd.Read();
                            txbCodVendedor.Text = rd[0].ToString();
                            txbNomeVendedor.Text = rd[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeVendedor.Focus();
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeVendedor.Focus();
                    }

                }
                else
                {
                    conn.desconectar();
                    // Only nome is searched here, with % on both sides of the typed text.
                    string queryString = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like @nome ";
                    SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", "%" + txbNomeVendedor.Text + "%");
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (rd.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        txbNomeVendedor.Focus();
                        conn.desconectar();
                        return;
                    }
                    // Counts the rows and keeps the last row's code and name for the single-match
                    // case.
                    int count = 0;
                    int cod = 0; string nome = "";
                    while (rd.Read())
                    {
                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();
                        ++count;
                    }
                    // Several matches open PesquisaVendedor with the typed text prefilled.
                    // parametros.codigo is reset to 0 so that a cancel can be detected.
                    if (count != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeVendedor.Text;
                        PesquisaVendedor pesquisaForm = new PesquisaVendedor();
                        pesquisaForm.ShowDialog();
                        // Any non-zero code returned by the dialog is accepted here, unlike the
                        // customer box, which requires a positive one.
                        if (parametros.codigo != 0)
                        {
                            txbNomeVendedor.Text = parametros.pesquisa;
                            txbCodVendedor.Text = parametros.codigo.ToString();

                        }
                        else
                        {
                            txbCodVendedor.Text = "";
                            txbNomeVendedor.Focus();
                        }
                    }
                    else
                    {
                        txbNomeVendedor.Text = nome;
                        txbCodVendedor.Text = cod.ToString();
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
        /// Acts only on Enter. The typed text is resolved to a product as a code or barcode, as a
        /// manufacturer code when prefixed with '/', or as a description. The product and footer
        /// boxes are then filled, and stock, scale weight and image are loaded for the chosen
        /// product.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    string promocao = "";
                    // The price column name is reset to PrecoVenda on every Enter. It switches to
                    // PrecoVendaPrazo only when utilizaprecoprazo is "S" and the cash radio is not
                    // checked. The name is spliced into the SELECT text below as a column, not
                    // passed as a parameter.
                    precovistaprazo = "PrecoVenda";
                    if (utilizaprecoprazo == "S")
                    {
                        if (radioPrecoVista.Checked)
                            precovistaprazo = "PrecoVenda";
                        else
                            precovistaprazo = "PrecoVendaPrazo";
                    }
                    string codigo = "";

                    // Pressing Enter on an empty box opens the product dialog directly. It is
                    // seeded with the last search text and the last manufacturer-search flag kept
                    // in parametros.
                    if (txbBuscaProduto.Text == "")
                    {
                        bool fabricante = parametros.pesquisaFabricante;
                        parametros.codigo = 0;
                        parametros.pesquisa = parametros.ultimaPesquisa;
                        PesquisaProduto pesquisonForm = new PesquisaProduto(parametros.CodEmpresa, fabricante);
                        pesquisonForm.ShowDialog();
                        // A non-zero parametros.codigo means a product was chosen. The dialog has
                        // also placed its sale and cost prices as text in
                        // parametros.precovendanota and parametros.precocusto.
                        if (parametros.codigo != 0)
                        {
                            var v = new Classes.VerificaPrecoPromocaoProduto();
                            // A non-zero promotional price replaces both the sale and the cost
                            // text. Here it is stored with plain ToString, while the other dialog
                            // branches format it with "N2". buscaPrecoPromocao is called again for
                            // each value.
                            if (v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                            {
                                parametros.precovendanota = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                parametros.precocusto = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                promocao = "S";
                            }
                            txbNomeProduto.Text = parametros.pesquisa;
                            txbCodProduto.Text = parametros.codigo.ToString();
                            txbPrecoVenda.Text = parametros.precovendanota;
                            txbPrecoVendaTotal.Text = parametros.precovendanota;
                            // The price text is parsed back into decimals, so a price string the
                            // current culture cannot parse throws and lands in the outer catch.
                            precovendadigitado = decimal.Parse(parametros.precovendanota);
                            precocusto = decimal.Parse(parametros.precocusto);
                            txbQuantidade.Text = "1";
                            // Sends Tab, or Shift+Tab when Shift was held with Enter, to move
                            // focus on from the search box.
                            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                        }
                        else
                            txbBuscaProduto.Focus();
                    }
                    else
                    {
                        // The stored cost is cleared before a typed search, so a failed lookup
                        // does not leave the previous product's cost behind.
                        precocusto = 0;
                        if (txbBuscaProduto.Text == "")
                        {
                            txbCodProduto.Text = "";
                            txbPrecoVenda.Text = "0,00";
                            txbPrecoVendaTotal.Text = "0,00";
                            txbEstoque.Text = "0,00";
                            txbNomeProduto.Text = "";
                            txbCustoRodape.Text = "0,00"; txbValorVendaRodape.Text = "0,00"; txbMargemRodape.Text = "0,00";
                            return;
                        }
                        string nomeprod = "";
                        decimal precovenda = 0, preco = 0;
                    // A leading digit means a product code or a barcode.
                    if (char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            codigo = txbBuscaProduto.Text;
                            // buscaProdutoEAN maps the typed text to a product code. A non-zero
                            // result replaces the text, for example a barcode mapped to 153
                            // queries product 153. A zero result keeps the typed text as the code.
                            int codbarras = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text);
                            if (codbarras != 0)
                                codigo = codbarras.ToString();
                            conn.desconectar();

                            // The query joins the company's price row and keeps only active
                            // products. REPLACE turns a '.' in the cost and sale text into ','
                            // before decimal.Parse reads it, for example 12.50 becomes "12,50".
                            string queryString = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(" + precovistaprazo + ", '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                            SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", codigo);
                            conn.conectar();
                            using (IDataReader rd = cmd.ExecuteReader())
                            {
                                // When there is no matching row, the reads below throw, and the
                                // catch shows "not found" and returns before stock or image are
                                // loaded.
                                rd.Read();
                                codigo = rd[0].ToString();
                                nomeprod = rd[1].ToString();
                                precovenda = decimal.Parse(rd["PrecoVenda"].ToString());
                                precovendadigitado = decimal.Parse(rd["PrecoVenda"].ToString());
                                preco = decimal.Parse(rd[2].ToString());
                                txbQuantidade.Text = "1";
                                btnCancelaIten.Enabled = true;
                            }
                        }
                        catch (Exception)
                        {
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbCustoRodape.Text = "0,00"; txbValorVendaRodape.Text = "0,00"; txbMargemRodape.Text = "0,00";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbBuscaProduto.Focus();
                            return;
                        }

                        // The promotion check uses the code returned by the query, which may come
                        // from a barcode. A promotion replaces both the sale price and the cost,
                        // so the footer margin becomes 0,00. For example, a promotional price of 8
                        // gives a sale of 8, a cost of 8 and a margin of 0.
                        var ve = new Classes.VerificaPrecoPromocaoProduto();
                        if (ve.buscaPrecoPromocao(int.Parse(codigo), parametros.CodEmpresa) != 0)
                        {
                            precovenda = decimal.Parse(ve.buscaPrecoPromocao(int.Parse(codigo), parametros.CodEmpresa).ToString());
                            preco = decimal.Parse(ve.buscaPrecoPromocao(int.Parse(codigo), parametros.CodEmpresa).ToString());
                            promocao = "S";
                        }
                        txbNomeProduto.Text = nomeprod;
                        txbCodProduto.Text = codigo;
                        txbPrecoVenda.Text = precovenda.ToString("N2");
                        precovendadigitado = precovenda;
                        txbPrecoVendaTotal.Text = precovenda.ToString("N2");
                        precocusto = preco;
                        txbQuantidade.Text = "1";
                        btnCancelaIten.Enabled = true;
                        txbBuscaProduto.Text = "";

                        // The footer shows cost, sale price and their difference. For example, a
                        // cost of 6,00 and a sale price of 10,00 give a margin of 4,00.
                        txbCustoRodape.Text = preco.ToString("N2"); txbValorVendaRodape.Text = precovenda.ToString("N2"); txbMargemRodape.Text = (precovenda - preco).ToString("N2");
                    }
                    //VERIFICA SE O QUE ESTÁ NO BUSCAR PRODUTO É FABRICANTE
                    else if (txbBuscaProduto.Text.ToCharArray()[0] == '/')
                    {
                        // The leading '/' is removed, so "/25" searches CodFabricante = '25'.
                        string fabricante = txbBuscaProduto.Text;
                        fabricante = fabricante.Remove(0, 1);
                        conn.desconectar();

                        // TOP 3 caps the result at three rows, so the count below is 1, 2 or 3,
                        // and anything above 1 opens the dialog.
                        string queryString = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(" + precovistaprazo + ", '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE CodFabricante = @fabricante and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "' ";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@fabricante", fabricante);
                        conn.conectar();
                        SqlDataReader rd = cmd.ExecuteReader();
                        if (rd.HasRows == false)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbCustoRodape.Text = "0,00"; txbValorVendaRodape.Text = "0,00"; txbMargemRodape.Text = "0,00";
                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }
                        int count = 0;
                        int cod = 0; string nome = "", custo = "", venda = "";
                        // Keeps the last row's code, name, cost and sale price text. These are
                        // applied only when exactly one row came back.
                        while (rd.Read())
                        {
                            cod = Convert.ToInt32(rd[0].ToString());
                            nome = rd[1].ToString();
                            custo = rd[2].ToString();
                            venda = rd[3].ToString();
                            precovendadigitado = decimal.Parse(rd[3].ToString());
                            ++count;
                        }
                        // Several products from this manufacturer open PesquisaProduto in
                        // manufacturer mode (true), seeded with the code without the slash.
                        if (count != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = fabricante;
                            PesquisaProduto pesquisonForm = new PesquisaProduto(parametros.CodEmpresa, true);
                            pesquisonForm.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                var v = new Classes.VerificaPrecoPromocaoProduto();
                                if (v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                {
                                    // Here the promotional price is formatted with "N2", so the
                                    // boxes show two decimals.
                                    parametros.precovendanota = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");
                                    parametros.precocusto = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");
                                    promocao = "S";
                                }
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbPrecoVenda.Text = parametros.precovendanota;
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);
                                // The footer is filled from the parsed decimals: cost, sale and
                                // sale minus cost.
                                txbCustoRodape.Text = precocusto.ToString("N2"); txbValorVendaRodape.Text = precovendadigitado.ToString("N2"); txbMargemRodape.Text = (precovendadigitado - precocusto).ToString("N2");
                                txbQuantidade.Text = "1";
                            }
                            else
                                txbBuscaProduto.Focus();
                        }
                        else
                        {
                            txbNomeProduto.Text = nome;
                            txbCodProduto.Text = cod.ToString();
                            txbPrecoVenda.Text = venda;
                            precovendadigitado = decimal.Parse(venda);

                            txbPrecoVendaTotal.Text = venda;
                            precocusto = decimal.Parse(custo);
                            txbCustoRodape.Text = precocusto.ToString("N2"); txbValorVendaRodape.Text = precovendadigitado.ToString("N2"); txbMargemRodape.Text = (precovendadigitado - precocusto).ToString("N2");
                            txbQuantidade.Text = "1";
                        }
                    }
                    else
                    {
                        // Any other text is a description search, also capped at three rows with
                        // TOP 3 and wrapped in % on both sides.
                        conn.desconectar();
                        string queryString = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(" + precovistaprazo + ", '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like @descricao and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "' ";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@descricao", "%" + txbBuscaProduto.Text + "%");
                        conn.conectar();
                        SqlDataReader rd = cmd.ExecuteReader();
                        if (rd.HasRows == false)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbCustoRodape.Text = "0,00"; txbValorVendaRodape.Text = "0,00"; txbMargemRodape.Text = "0,00";
                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }
                        int count = 0;
                        int cod = 0; string nome = "", custo = "", venda = "";
                        while (rd.Read())
                        {
                            cod = Convert.ToInt32(rd[0].ToString());
                            nome = rd[1].ToString();
                            custo = rd[2].ToString();
                            venda = rd[3].ToString();
                            precovendadigitado = decimal.Parse(rd[3].ToString());
                            ++count;
                        }
                        // With two or three matches, the dialog opens in description mode (false)
                        // with the typed text. A chosen product gets the same promotion handling
                        // as the manufacturer branch and then moves focus to the quantity box.
                        if (count != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProduto.Text;
                            PesquisaProduto pesquisonForm = new PesquisaProduto(parametros.CodEmpresa, false);
                            pesquisonForm.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                var v = new Classes.VerificaPrecoPromocaoProduto();
                                if (v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                {
                                    parametros.precovendanota = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");
                                    parametros.precocusto = v.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");
                                    promocao = "S";
                                }
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbPrecoVenda.Text = parametros.precovendanota;
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);
                                txbCustoRodape.Text = precocusto.ToString("N2"); txbValorVendaRodape.Text = precovendadigitado.ToString("N2"); txbMargemRodape.Text = (precovendadigitado - precocusto).ToString("N2");
                                txbQuantidade.Text = "1";
                                txbQuantidade.Focus();
                                btnCancelaIten.Enabled = true;
                            }
                            else
                                txbBuscaProduto.Focus();
                        }
                        else
                        {
                            txbNomeProduto.Text = nome;
                            txbCodProduto.Text = cod.ToString();
                            txbPrecoVenda.Text = venda;
                            precovendadigitado = decimal.Parse(venda);
                            txbPrecoVendaTotal.Text = venda;
                            precocusto = decimal.Parse(custo);
                            txbCustoRodape.Text = precocusto.ToString("N2"); txbValorVendaRodape.Text = precovendadigitado.ToString("N2"); txbMargemRodape.Text = (precovendadigitado - precocusto).ToString("N2");
                            txbQuantidade.Text = "1";
                            btnCancelaIten.Enabled = true;
                        }
                    }
                    conn.desconectar();
                    }
                    // The stock, scale and image steps run for whatever code ended up in
                    // txbCodProduto. They are skipped when no product was settled.
                    if (txbCodProduto.Text != "")
                    {
                        conn.desconectar();
                        string queryString = "SELECT EstoqueAtual FROM ProdutoEstoque WHERE CodProduto = @codproduto and CodEmp = '" + parametros.CodEmpresa.ToString() + "' ";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
                        conn.conectar();
                        SqlDataReader returnData = cmd.ExecuteReader();
                        // When the company has no stock row for the product, txbEstoque keeps its
                        // previous text.
                        if (returnData.HasRows)
                        {
                            returnData.Read();
                            decimal estoque = decimal.Parse(returnData["EstoqueAtual"].ToString());
                            txbEstoque.Text = estoque.ToString("N2");
                        }

                        // The scale steps run only when pdUtilizaBalancaVendas is "S".
                        if (pdUtilizaBalancaVendas == "S")
                        {
                            bool etiquetaBalanca = false;
                            // A positive result from buscaprodutobalanca marks the text as a scale
                            // label. In that case the weight is not read from the scale below.
                            int retorno = buscaprodutobalanca(txbBuscaProduto.Text);
                            if (retorno > 0)
                            {
                                etiquetaBalanca = true;
                            }
                            bool UtilizaBalanca = false;

                            conn.desconectar();
                            string query = "SELECT Codigo, ProdutoBal, TipoBalanca FROM Produto where Codigo = @codigo";
                            SqlCommand comandbal = new SqlCommand(query, conn.conectar());
                            comandbal.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                            conn.conectar();
                            SqlDataReader returntabela = comandbal.ExecuteReader();
                            // UtilizaBalanca becomes true only when ProdutoBal is "S" and
                            // TipoBalanca is "P". Both must hold, and the label check must be
                            // false, before the scale is read.
                            if (returntabela.Read())
                            {
                                if (returntabela["ProdutoBal"].ToString() == "S")
                                    if (returntabela["TipoBalanca"].ToString() == "P")
                                        UtilizaBalanca = true;

                                if (UtilizaBalanca == true && pdUtilizaBalancaVendas == "S" && etiquetaBalanca == false)
                                {
                                    // LePeso is called with 1000. A result of zero or less is
                                    // treated as a failed reading: the product is cleared and the
                                    // method returns before the image step and before the search
                                    // box is cleared.
                                    var pesoproduto = bal.LePeso(1000);
                                    if (pesoproduto <= 0)
                                    {
                                        MessageBox.Show("Falha no retorno do peso!", "Falha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        limpaProduto(); return;
                                    }
                                    // The weight becomes the quantity, with three decimal places.
                                    txbQuantidade.Text = pesoproduto.ToString("N3");
                                }
                            }
                            conn.desconectar();
                        }

                        conn.desconectar();
                        string query2 = "SELECT Imagem FROM Produto where Codigo = @codigo";
                        SqlCommand Command = new SqlCommand(query2, conn.conectar());
                        Command.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                        conn.conectar();
                        using (SqlDataReader leituraImagem = Command.ExecuteReader())
                        {
                            // When the product row is missing, the image panel keeps its current
                            // visibility and picture.
                            if (leituraImagem.Read())
                            {
                                // A NULL Imagem hides the panel. Otherwise the stored bytes are
                                // decoded with Image.FromStream and shown zoomed as the panel
                                // background.
                                if (!leituraImagem.IsDBNull(0))
                                {
                                    byte[] imagem = (byte[])leituraImagem["Imagem"];

                                    using (MemoryStream ms = new MemoryStream(imagem))
                                    {
                                        panelImagemProduto.Visible = true;
                                        panelImagemProduto.BackgroundImage = System.Drawing.Image.FromStream(ms);
                                        panelImagemProduto.BackgroundImageLayout = ImageLayout.Zoom;
                                    }
                                }
                                else
                                {
                                    panelImagemProduto.Visible = false;
                                }
                            }
                        }
                        conn.desconectar();
                    }
                    // Reached only when nothing returned early, so the box is empty and ready for
                    // the next product.
                    txbBuscaProduto.Text = "";
                }
                catch (Exception erro)
                {
                    // Any exception in the product steps clears the product fields through
                    // limpaProduto before the error message is shown.
                    limpaProduto();
                    MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads a scale label and returns the code of the active scale product for the current
        /// company, or 0. Text shorter than 8 characters returns 0 at once. Beyond that check,
        /// Substring(7, 5) needs at least 12 characters and the product-code Substring needs 1 +
        /// pdQuantidadeDigitoCodigoProdutoBalanca.
        /// </summary>
        private int buscaprodutobalanca(string codigoprodutodigitado)
        {
            if (codigoprodutodigitado.Length < 8)
                return 0;

            // The product part starts at the second character, so the first character is skipped.
            // For example, with six digits configured, "2001230012505" gives "001230".
            string codigoProduto = codigoprodutodigitado.Substring(1, pdQuantidadeDigitoCodigoProdutoBalanca);
            // The five characters from index 7 form the numeric field. For the same label this
            // gives "01250", which parses to 1250.
            string codshort = codigoprodutodigitado.Substring(7, 5);
            string codigo = "";
            int peso = Int32.Parse(codshort);
            // A comma is inserted before the last two digits, e.g. "01250" parses to 1250 and
            // becomes "12,50"; a value under 10 is padded to two digits first, e.g. 5 gives ",05".
            string pesointeiro = peso.ToString().PadLeft(2, '0').Insert(peso.ToString().PadLeft(2, '0').Length - 2, ",");

            conn.desconectar();
            // Int32.Parse drops leading zeros before the code is compared with codigobalanca, so
            // "001230" is matched as '1230'. Only active products with ProdutoBal 'S' and a price
            // row for the current company qualify.
            string query = "SELECT prd.Codigo, prd.Descricao, prd.Unidade, pre.PrecoVenda, pre.PrecoCusto FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where codigobalanca = '" + Int32.Parse(codigoProduto).ToString() + "' and Ativo = 'S' and ProdutoBal = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand command = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader returnData = command.ExecuteReader();
            // Returns the first matching row's product Codigo. When nothing matches, it
            // disconnects and returns 0.
            if (returnData.Read())
            {
                return int.Parse(returnData["Codigo"].ToString());
            }
            else
            {
                conn.desconectar();
                return 0;
            }
        }       

        private void label17_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sales agent lookup on the AgenteVendedor table, with the same code-or-name pattern. Its
        /// dialog returns the choice through its own codigo and nome fields rather than through
        /// parametros, so parametros.codigo is not reset before it opens.
        /// </summary>
        private void txbNomeAgenteVendedor_Leave(object sender, EventArgs e)
        {
            try
            {

            if (txbNomeAgenteVendedor.Text == "")
            {
                txbCodAgenteVendedor.Text = "";
                return;
            }

            // A leading digit means the whole text is used as an agent code.
            if (char.IsDigit(txbNomeAgenteVendedor.Text[0]))
            {
                    try
                    {
                        conn.desconectar();
                        string queryString = "SELECT Codigo, Nome FROM AgenteVendedor WHERE Inativo = 'N' and codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeAgenteVendedor.Text);
                        conn.conectar();
                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            // As in the other code lookups, a missing row makes rd[0] throw, and
                            // the catch reports "not found".
                            rd.Read();
                            txbCodAgenteVendedor.Text = rd[0].ToString();
                            txbNomeAgenteVendedor.Text = rd[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeAgenteVendedor.Focus();
                        txbCodAgenteVendedor.Text = "";
                        txbNomeAgenteVendedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeAgenteVendedor.Focus();
                    }

                }
                else
                {
                    conn.desconectar();
                    // Only nome is matched, with % on both sides of the typed text.
                    string queryString = "SELECT Codigo, Nome FROM AgenteVendedor WHERE Inativo = 'N' and nome like @nome ";
                    SqlCommand cmd = new SqlCommand(queryString, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", "%" + txbNomeAgenteVendedor.Text + "%");
                    conn.conectar();
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (rd.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodAgenteVendedor.Text = "";
                        txbNomeAgenteVendedor.Text = "";
                        txbNomeAgenteVendedor.Focus();
                        conn.desconectar();
                        return;
                    }
                    int count = 0;
                    int cod = 0; string nome = "";
                    // Counts the rows and keeps the last code and name for the single-match case.
                    while (rd.Read())
                    {
                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();
                        ++count;
                    }
                    if (count != 1)
                    {
                        conn.desconectar();
                        parametros.pesquisa = txbNomeAgenteVendedor.Text;
                        PesquisaAgenteVendedor pesquisaForm = new PesquisaAgenteVendedor();
                        pesquisaForm.ShowDialog();
                        // The choice is read from the dialog instance after ShowDialog returns. A
                        // zero code means nothing was picked, and the code box is cleared.
                        if (pesquisaForm.codigo != 0)
                        {
                            txbNomeAgenteVendedor.Text = pesquisaForm.nome;
                            txbCodAgenteVendedor.Text = pesquisaForm.codigo.ToString();

                        }
                        else
                        {
                            txbCodAgenteVendedor.Text = "";
                            txbNomeAgenteVendedor.Focus();
                        }
                    }
                    else
                    {
                        txbNomeAgenteVendedor.Text = nome;
                        txbCodAgenteVendedor.Text = cod.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
