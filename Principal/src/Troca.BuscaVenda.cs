/*
 * Looks up products for the exchange form and loads a past sale whose items are being returned,
 * writing the results into the form's text boxes and product grid. A product search that starts
 * with a digit looks up one product by code or EAN. One that starts with "/" searches by
 * manufacturer, and any other text searches by description. Lookups of the last two kinds that
 * return two or three matches fall back to the PesquisaProduto dialog. Every query closes the
 * shared conn before reconnecting, and dialogs hand their choice back through the shared
 * parametros object, so parametros.codigo is reset to 0 before each dialog and read afterwards.
 * The search also sets the fields precocusto and precovendadigitado, and loading a sale
 * accumulates the returned quantity in qtdentrada.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Principal.Classes;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.Mail;
using System.Linq;
using System.Net.NetworkInformation;
using RestSharp;
using ACBrLib.Mail;
using Microsoft.Toolkit.Uwp.Notifications;
using System.Security.Cryptography;
using Unimake.Business.DFe.Servicos;
using Unimake.Unidanfe.Danfe.Base;
using Unimake.Unidanfe.Danfe;
using Unimake.Business.DFe.Utility;
using Unimake.Unidanfe;
using MercadoPago;
using MercadoPago.Config;
using MercadoPago.Client.PointIntegration;
using MercadoPago.Client.Preference;
using MercadoPago.Resource.Preference;
using MercadoPago.Client.Common;
using System.Security.Policy;
using System.Text.Json;
using Centralizador;
using System.Management;
using zxing;
using ACBrLib.PosPrinter;
using zxing.common;
using Principal.Areas.Vendas;
using iTextSharp.text.pdf;
using Microsoft.ReportingServices.ReportProcessing.ReportObjectModel;
using ACBrLib.CEP;
using Principal.Aplicacoes;
using DevolucaoProdutos;
using produtosDevolucao = Principal.DevolucaoProdutos.produtosDevolucao;

namespace Principal
{
    public partial class Troca : Form
    {
        /// <summary>
        /// Runs only on Enter and fills the product entry fields (code, name, unit price, total,
        /// quantity 1) for the text typed in txbBuscaProdutoVenda.
        /// </summary>
        private void txbBuscaProdutoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Cost starts at zero so that a failed or empty lookup does not keep the
                    // previous product's cost.
                    precocusto = 0;
                    // An empty search clears the code and resets both prices to "0,00", then
                    // returns before the search box is cleared.
                    if (txbBuscaProdutoVenda.Text == "")
                    {
                        txbCodProdutoVenda.Text = "";
                        txbPrecoUnitarioVenda.Text = "0,00";
                        txbPrecoTotalVenda.Text = "0,00";
                        return;
                    }
                    else
                    {
                        int codigo = 0; string descricao = ""; decimal preco = 0; decimal custo = 0;
                        //verificando se o campo de busca começa com NUMERO ou letra
                        if (char.IsDigit(txbBuscaProdutoVenda.Text[0]))
                        {
                            try
                            {
                                // TryParse leaves codigo at 0 when the text is not a whole number
                                // that fits in an int, for example "12a" or a 13-digit barcode; a
                                // nonzero result from buscaProdutoEAN then replaces it.
                                int.TryParse(txbBuscaProdutoVenda.Text, out codigo);
                                int codigoEAN = buscaProd.buscaProdutoEAN(txbBuscaProdutoVenda.Text);
                                if (codigoEAN != 0) { codigo = codigoEAN; }

                                //BUSCANDO PELO  CÓDIGO-------------------------------------------------------------------------
                                conn.desconectar();
                                // Reads the active product for the current company; REPLACE turns
                                // decimal points into commas so the price text passed to
                                // decimal.Parse uses a comma separator, like the "0,00" values the
                                // form shows.
                                String sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM, REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codemp";
                                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                                comando.Parameters.AddWithValue("@codigo", codigo.ToString());
                                comando.Parameters.AddWithValue("@codemp", codigoempresa.ToString());
                                conn.conectar();
                                // If no row matches, Read returns false and reading dado[0]
                                // throws, so a missing product ends in the catch below with the
                                // "not found" message rather than the generic error box.
                                using (IDataReader dado = comando.ExecuteReader())
                                {
                                    dado.Read();
                                    codigo = int.Parse(dado[0].ToString());
                                    descricao = dado[1].ToString();
                                    // Column 3 is the sale price and column 2 the cost; both the
                                    // displayed price and precovendadigitado start from the sale
                                    // price.
                                    preco = decimal.Parse(dado[3].ToString());
                                    precovendadigitado = decimal.Parse(dado[3].ToString());
                                    custo = decimal.Parse(dado[2].ToString());
                                    txbQuantidadeVenda.Text = "1";
                                }
                                //--------------------------------------------------------------------------------------------
                            }
                            catch (Exception)
                            {
                                // After clearing the fields, focus returns to the search box; the
                                // early return also skips clearing the search text.
                                txbNomeProdutoVenda.Focus();
                                txbCodProdutoVenda.Text = "";
                                txbNomeProdutoVenda.Text = "";
                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txbBuscaProdutoVenda.Focus();
                                return;
                            }

                            //processo para buscar se esse produto tem preço de promoção
                            Classes.VerificaPrecoPromocaoProduto buscaPromocaoProcuto = new Classes.VerificaPrecoPromocaoProduto();
                            // A nonzero promotion price replaces both the sale price and the cost;
                            // each call to buscaPrecoPromocao is a separate lookup, repeated here
                            // three times.
                            if (buscaPromocaoProcuto.buscaPrecoPromocao(codigo, codigoempresa) != 0)
                            {
                                preco = buscaPromocaoProcuto.buscaPrecoPromocao(codigo, codigoempresa);
                                custo = buscaPromocaoProcuto.buscaPrecoPromocao(codigo, codigoempresa);
                            }
                            //preparando para exibir os dados encontrados nos campos------------------------------------------
                            txbNomeProdutoVenda.Text = descricao;
                            txbCodProdutoVenda.Text = codigo.ToString();
                            // Unit price and total are equal because the quantity is reset to 1.
                            txbPrecoUnitarioVenda.Text = preco.ToString("N2");
                            precovendadigitado = preco;
                            txbPrecoTotalVenda.Text = preco.ToString("N2");
                            precocusto = custo;
                            txbQuantidadeVenda.Text = "1";

                        }
                        else//DIGITOU QUALQUER NOME DIFERENTE DE INTEIRO
                        {
                            //se o primeiro caracter for / buscar pelo fabricante
                            bool buscaFabricante = txbBuscaProdutoVenda.Text.ToCharArray()[0].ToString() == "/";
                            // A leading "/" means the remaining text is a manufacturer code, for
                            // example "/15" searches CodFabricante 15.
                            if (buscaFabricante)
                            {
                                String textosemfabricante = txbBuscaProdutoVenda.Text;
                                // Drops the "/" before using the text as the query parameter.
                                textosemfabricante = textosemfabricante.Remove(0, 1);

                                conn.desconectar();
                                //buscando pelo fabricante
                                string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE CodFabricante = @fabricante and Ativo = 'S' and pre.CodEmp = @codemp ";

                                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                                comando.Parameters.AddWithValue("@fabricante", textosemfabricante);
                                // This branch takes the company from parametros.CodEmpresa, while
                                // the code and description branches use codigoempresa.
                                comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                SqlDataReader dado = comando.ExecuteReader();
                                // With no matching rows the fields are cleared, the connection
                                // closed, and the method returns without clearing the search text.
                                if (!dado.HasRows)
                                {
                                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txbCodProdutoVenda.Text = "";
                                    txbNomeProdutoVenda.Text = "";
                                    conn.desconectar();
                                    txbNomeProdutoVenda.Focus();
                                    return;
                                }
                                int totalregistros = 0;
                                int codigoProduto = 0;
                                string descricaoProduto = "";
                                string precocustoProduto = "";
                                string precovendaProduto = "";

                                // Every row overwrites the same locals, so after the loop they
                                // hold the last row read; TOP 3 and the HasRows check limit
                                // totalregistros to 1, 2 or 3.
                                while (dado.Read())
                                {
                                    codigoProduto = Convert.ToInt32(dado[0].ToString());
                                    descricaoProduto = dado[1].ToString();
                                    precocustoProduto = dado[2].ToString();
                                    precovendaProduto = dado[3].ToString();
                                    // precovendadigitado is also overwritten on each row and is
                                    // set again below from whichever product is finally chosen.
                                    precovendadigitado = decimal.Parse(dado[3].ToString());
                                    totalregistros++;
                                }

                                // Two or three matches count as ambiguous and open the search
                                // dialog; exactly one match is used directly.
                                if (totalregistros != 1)
                                {
                                    conn.desconectar();
                                    // Resetting codigo to 0 lets the code tell a closed dialog
                                    // (still 0) from a chosen product, which the dialog writes
                                    // back into parametros.
                                    parametros.codigo = 0;
                                    parametros.pesquisa = textosemfabricante;
                                    // The dialog gets true here and false in the description
                                    // branch; the search text goes in through parametros.pesquisa.
                                    PesquisaProduto pesquisaProduto = new PesquisaProduto(parametros.CodEmpresa, true);
                                    pesquisaProduto.ShowDialog();

                                    //---------------------------------------------------------------------
                                    if (parametros.codigo != 0)
                                    {
                                        //processo para buscar se esse produto tem preço de promoção-------
                                        Classes.VerificaPrecoPromocaoProduto buscaPromocaoProcuto = new Classes.VerificaPrecoPromocaoProduto();
                                        if (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                        {
                                            // The promotion price overrides the price and cost
                                            // returned by the dialog, formatted with N2 so
                                            // decimal.Parse can read it back below.
                                            parametros.precovendanota = (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa)).ToString("N2");
                                            parametros.precocusto = (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa)).ToString("N2");
                                        }

                                        //preparando para exibir os dados encontrados nos campos----------
                                        txbNomeProdutoVenda.Text = parametros.pesquisa;
                                        txbCodProdutoVenda.Text = parametros.codigo.ToString();
                                        txbPrecoUnitarioVenda.Text = parametros.precovendanota;
                                        txbPrecoTotalVenda.Text = parametros.precovendanota;
                                        // If the dialog leaves precovendanota or precocusto in a
                                        // form decimal.Parse cannot read, the outer catch shows
                                        // the error.
                                        precovendadigitado = decimal.Parse(parametros.precovendanota);
                                        precocusto = decimal.Parse(parametros.precocusto);
                                        txbQuantidadeVenda.Text = "1";
                                        // Moves focus to the next control, or to the previous one
                                        // as Shift+Tab when Shift was held with Enter.
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");

                                    }
                                    else
                                    {
                                        // Nothing was chosen, so the fields are left as they were
                                        // and focus returns to the search box.
                                        txbBuscaProdutoVenda.Focus();
                                    }
                                }
                                else
                                {
                                    //preparando para exibir os dados encontrados nos campos----------
                                    txbNomeProdutoVenda.Text = descricaoProduto;
                                    txbCodProdutoVenda.Text = codigoProduto.ToString();
                                    txbPrecoUnitarioVenda.Text = precovendaProduto;
                                    precovendadigitado = decimal.Parse(precovendaProduto);
                                    txbPrecoTotalVenda.Text = precovendaProduto;
                                    precocusto = decimal.Parse(precocustoProduto);
                                    txbQuantidadeVenda.Text = "1";
                                }
                            }
                            else//buscar por descrição de produto
                            {
                                //BUSCANDO POR DESCRIÇÃO DE NOME --------------------------------------------------------------
                                conn.desconectar();
                                // Same as the code query but matched by description and capped at
                                // three rows, which is enough to tell one match from several.
                                String sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM,  REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like @descricao and Ativo = 'S' and pre.CodEmp = @codemp";
                                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                                // The wildcards on both sides match the text anywhere in the
                                // description, so "cola" finds "Cola Branca".
                                comando.Parameters.AddWithValue("@descricao", "%" + txbBuscaProdutoVenda.Text + "%");
                                comando.Parameters.AddWithValue("@codemp", codigoempresa.ToString());
                                conn.conectar();
                                SqlDataReader dado = comando.ExecuteReader();
                                // No description match clears the fields and returns, as in the
                                // manufacturer branch.
                                if (!dado.HasRows)
                                {
                                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txbCodProdutoVenda.Text = "";
                                    txbNomeProdutoVenda.Text = "";
                                    conn.desconectar();
                                    txbNomeProdutoVenda.Focus();
                                    return;
                                }
                                int totalregistros = 0;
                                int codigoProduto = 0;
                                string descricaoProduto = "";
                                string precocustoProduto = "";
                                string precovendaProduto = "";

                                // As above, the locals end up holding the last row read, and
                                // totalregistros counts the rows.
                                while (dado.Read())
                                {
                                    codigoProduto = Convert.ToInt32(dado[0].ToString());
                                    descricaoProduto = dado[1].ToString();
                                    precocustoProduto = dado[2].ToString();
                                    precovendaProduto = dado[3].ToString();
                                    precovendadigitado = decimal.Parse(dado[3].ToString());
                                    totalregistros++;
                                }
                                // Two or three matches send the typed text to PesquisaProduto so
                                // the user can pick one product.
                                if (totalregistros != 1)
                                {
                                    conn.desconectar();
                                    parametros.codigo = 0;
                                    parametros.pesquisa = txbBuscaProdutoVenda.Text;
                                    PesquisaProduto pesquisaProduto = new PesquisaProduto(codigoempresa, false);
                                    pesquisaProduto.ShowDialog();

                                    if (parametros.codigo != 0)
                                    {
                                        //processo para buscar se esse produto tem preço de promoção-------
                                        Classes.VerificaPrecoPromocaoProduto buscaPromocaoProcuto = new Classes.VerificaPrecoPromocaoProduto();
                                        if (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, codigoempresa) != 0)
                                        {
                                            // Unlike the manufacturer branch, the promotion price
                                            // is stored with plain ToString rather than N2.
                                            parametros.precovendanota = (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, codigoempresa)).ToString();
                                            parametros.precocusto = (buscaPromocaoProcuto.buscaPrecoPromocao(parametros.codigo, codigoempresa)).ToString();
                                        }

                                        //preparando para exibir os dados encontrados nos campos----------
                                        txbNomeProdutoVenda.Text = parametros.pesquisa;
                                        txbCodProdutoVenda.Text = parametros.codigo.ToString();
                                        txbPrecoUnitarioVenda.Text = parametros.precovendanota;
                                        // A product chosen in the dialog sets both the displayed
                                        // price and precovendadigitado from
                                        // parametros.precovendanota.
                                        precovendadigitado = decimal.Parse(parametros.precovendanota);
                                        txbPrecoTotalVenda.Text = parametros.precovendanota;
                                        precocusto = decimal.Parse(parametros.precocusto);
                                        txbQuantidadeVenda.Text = "1";

                                        // Moves focus forward, or backward with Shift, once a
                                        // product from the dialog is filled in.
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                    else
                                    {
                                        txbBuscaProdutoVenda.Focus();
                                    }
                                }
                                else
                                {
                                    //preparando para exibir os dados encontrados nos campos----------
                                    txbNomeProdutoVenda.Text = descricaoProduto;
                                    // A single description match is used directly without opening
                                    // the dialog.
                                    txbCodProdutoVenda.Text = codigoProduto.ToString();
                                    txbPrecoUnitarioVenda.Text = precovendaProduto;
                                    precovendadigitado = decimal.Parse(precovendaProduto);
                                    txbPrecoTotalVenda.Text = precovendaProduto;
                                    precocusto = decimal.Parse(precocustoProduto);
                                    txbQuantidadeVenda.Text = "1";
                                }
                            }
                        }
                    }
                    // Reached only by lookups that did not return early; closes the connection
                    // used by the last query.
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                    // Catches errors outside the inner code-lookup catch, such as a failed
                    // decimal.Parse of a price string.
                    MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The search box is cleared after each Enter lookup that reaches this point, ready
                // for the next product.
                txbBuscaProdutoVenda.Text = "";
            }
        }
        //BUSCAR A VENDA A SER DEVOLVIDA PARA DAR ENTRADA-------------------------
        private void btnBuscarVendas_Click(object sender, EventArgs e)
        {
            // The sale field is disabled once a sale's items have been loaded, so a second sale
            // cannot be added to the same exchange.
            if (!txbVendaTroca.Enabled)
            {
                return;
            }
            // BuscaVendas returns the chosen sale through parametros.codigo; if the dialog leaves
            // it at 0, the field shows "0" and buscaVenda reports that no sale was found.
            parametros.codigo = 0;
            BuscaVendas buscarvenda = new BuscaVendas("vendas", parametros.CodEmpresa, parametros.empresa, parametros.usuario, false, null);
            buscarvenda.ShowDialog();
            txbVendaTroca.Text = parametros.codigo.ToString();
            buscaVenda();
        }
        //BUSCAR DADOS DA VENDA ------------------------------------------------------
        private void buscaVenda()
        {
            // An empty sale number does nothing.
            if (txbVendaTroca.Text == "")
            {

            }
            else
            {
                int existecodigo = 0;
                conn.desconectar();
                // Counts return headers already linked to this sale; any count above zero blocks a
                // second return of the same sale.
                string verificaSeTemDevolucao = "select count(Codigo) Codigo from DevolucaoC where CodVendaC = @codvenda";
                SqlCommand consultaseexistecodigo = new SqlCommand(verificaSeTemDevolucao, conn.conectar());
                consultaseexistecodigo.Parameters.AddWithValue("@codvenda", txbVendaTroca.Text);
                conn.conectar();
                SqlDataReader preencheseexistecodigo = consultaseexistecodigo.ExecuteReader();
                // The COUNT query yields one row, so the loop reads one value.
                while (preencheseexistecodigo.Read())
                {
                    existecodigo = int.Parse(preencheseexistecodigo["Codigo"].ToString());
                }

                conn.desconectar();

                if (existecodigo > 0)
                {
                    MessageBox.Show("Já foi realizado devolução para essa venda, verifique!");
                }
                else
                {
                    string codigovedaverificar = "";
                    conn.desconectar();
                    // Loads the sale header to confirm the sale exists and to fill in its client
                    // and seller.
                    string buscaSeExisteVenda = "select Codigo, CodVendedor, CodCliente, CodAgenteVendedor from VendaC where Codigo = @codvenda";
                    SqlCommand consultaBuscaSeExisteVenda = new SqlCommand(buscaSeExisteVenda, conn.conectar());
                    consultaBuscaSeExisteVenda.Parameters.AddWithValue("@codvenda", txbVendaTroca.Text);
                    conn.conectar();
                    SqlDataReader preencheseexisteVenda = consultaBuscaSeExisteVenda.ExecuteReader();
                    if (preencheseexisteVenda.HasRows)
                    {
                        // The sale's client code and name go into the txbCodFornecedor and
                        // txbFornecedor fields, and its seller into the seller fields; names are
                        // looked up by code in Cliente and Vendedor.
                        while (preencheseexisteVenda.Read())
                        {
                            codigovedaverificar = preencheseexisteVenda["Codigo"].ToString();
                            txbCodFornecedor.Text = preencheseexisteVenda["CodCliente"].ToString();
                            txbFornecedor.Text = campo.buscaCampoTabela("Nome", "Cliente", preencheseexisteVenda["CodCliente"].ToString());
                            txbCodVendedor.Text = preencheseexisteVenda["CodVendedor"].ToString();
                            txbNomeVendedor.Text = campo.buscaCampoTabela("Nome", "Vendedor", preencheseexisteVenda["CodVendedor"].ToString());
                        }
                    }
                    conn.desconectar();


                    // codigovedaverificar stays empty only when VendaC had no row for the typed
                    // number.
                    if (codigovedaverificar == "")
                    {
                        MessageBox.Show("Venda não encontrada, verifique!");
                        txbVendaTroca.Focus();
                    }
                    else
                    {
                        // ProdutosDevolvidos is opened with the sale number, and its listProdutos
                        // holds the items and quantities to return after it closes.
                        ProdutosDevolvidos produtosEntrar = new ProdutosDevolvidos(codigovedaverificar);
                        produtosEntrar.ShowDialog();
                        // An empty list means nothing to return, so the form is cleared with
                        // LimpaTela.
                        if (produtosEntrar.listProdutos.Count <= 0)
                        {
                            MessageBox.Show("Não foi encontrado produtos para adicionar na devolução!");
                            LimpaTela();
                        }
                        else
                        {
                            // The new list is replaced at once by the dialog's list, so the loop
                            // reads listProdutos itself.
                            List<produtosDevolucao> listProdutosEntrada = new List<produtosDevolucao>();
                            listProdutosEntrada = produtosEntrar.listProdutos;
                            qtdentrada = 0;
                            // qtdentrada is reset first so it holds only this sale's returned
                            // quantity.
                            for (int i = 0; i < listProdutosEntrada.Count; i++)
                            {
                                // Locks the sale field while rows are being added; it is set on
                                // each pass but takes effect from the first row.
                                txbVendaTroca.Enabled = false;
                                // Row total is returned quantity times unit price; for example
                                // 2.000 × 10.50 gives 21.00.
                                decimal totalProduto = listProdutosEntrada[i].QuantidadeDevolvida * listProdutosEntrada[i].PrecoUnitario;
                                // Grid columns are item, product code, name, unit, unit price
                                // (N2), returned quantity (N3), total (N2) and cost (N2).
                                dgvProduto.Rows.Add(listProdutosEntrada[i].Iten,
                                                            listProdutosEntrada[i].CodProduto,
                                                            listProdutosEntrada[i].NomeProduto,
                                                            listProdutosEntrada[i].Unidade,
                                                            listProdutosEntrada[i].PrecoUnitario.ToString("N2"),
                                                            listProdutosEntrada[i].QuantidadeDevolvida.ToString("N3"),
                                                            totalProduto.ToString("N2"),
                                                            listProdutosEntrada[i].PrecoCusto.ToString("N2")
                                                            );
                                dgvProduto.ClearSelection();
                                // Adds each item's returned quantity, so items returning 2 and 1.5
                                // units give qtdentrada 3.5.
                                qtdentrada = qtdentrada + listProdutosEntrada[i].QuantidadeDevolvida;
                                // Totals are recalculated after every added row, so they match the
                                // grid at the end of the loop.
                                atualizaTotais();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Pressing Enter in the sale field runs the same load as the search button, without
        /// opening BuscaVendas.
        /// </summary>
        private void txbVendaTroca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaVenda();
            }
        }

        /// <summary>
        /// Releases the designer's components container when the form is disposed, then lets the
        /// base Form dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
