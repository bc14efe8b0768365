/*
 * Turns the items of an imported purchase invoice into rows of the goods-receipt grid, and also
 * holds helpers and event handlers for that screen. For each item, geraprodutosNovo adds the
 * item's tax shares to its unit cost. It then finds the product by the supplier's own product
 * code, then by barcode, and finally through dialogs that link or register a product. Every
 * successful path hands the computed values to insereitemgrid, which opens a price dialog and
 * appends the row. The methods share the form's connection wrapper (conn, comando), the static
 * parametros values that dialogs write back, and the continuaimportando flag, which any
 * cancellation or error sets to false. The remaining members map state codes and environments for
 * the document library, store the chosen certificate, color and edit grid cells, and resolve the
 * supplier typed in the supplier box.
 */
namespace Principal
{
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using Principal.Aplicacoes;
    using Principal.Classes;
    using Principal.Classes.EntradaMercadoriaXML;
    using System;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.IO.Compression;
    using System.Linq;
    using System.Management;
    using System.Net.Http;
    using System.Net.Mail;
    using System.Windows.Forms;
    using Unimake.Business.DFe.Utility;
    using ZXing.QrCode.Internal;

    public partial class EntradaMercadoria : Form
    {
        /// <summary>
        /// Handles one invoice item. Numeric arguments arrive as strings and are parsed with the
        /// invariant culture, so a point is the decimal separator ("12.50"). The method tries up to
        /// three ways to find the product, in order, each tried only if the previous one found
        /// nothing. On a cancelled dialog, a refused entry or an exception it clears the screen and
        /// sets continuaimportando to false.
        /// </summary>
        private void geraprodutosNovo(string custoNota, string quantidadeNota, string descontoNota, string unidadeNota, string nomeprodutoNota, string codigoprodutoNota, string codigodebarraNota, string ncmNota, string codigonovofornecedor, string novonomefornecedor, string outrasdepesas, string cfop, string icmsST, decimal quantidadeCompradaItens, string ncmXML, string ipi, string outrasDespesas, string icmsSTItem, string ipiItem, decimal baseIPI, decimal valorIPI, decimal baseICMS, decimal valorICMS, string cst, string totalProduto, string fundoCombatePobresa)
        {
            try
            {
                // custo starts as the invoice unit cost. The per-unit ICMS ST and IPI amounts are
                // added to it below, before the pack size is applied.
                decimal custo = System.Convert.ToDecimal(custoNota, System.Globalization.CultureInfo.InvariantCulture);

                decimal quantidadeItens = System.Convert.ToDecimal(quantidadeNota, System.Globalization.CultureInfo.InvariantCulture);

                decimal icmsSt = System.Convert.ToDecimal(icmsSTItem, System.Globalization.CultureInfo.InvariantCulture);

                decimal valorFCP = Convert.ToDecimal(fundoCombatePobresa, System.Globalization.CultureInfo.InvariantCulture);

                decimal ipiCalc = Convert.ToDecimal(ipiItem, System.Globalization.CultureInfo.InvariantCulture);

                decimal totalProd = Convert.ToDecimal(totalProduto, System.Globalization.CultureInfo.InvariantCulture);
                if (icmsSt > Convert.ToDecimal(0))
                {
                    totalProd = totalProd + icmsSt;
                }

                if (ipiCalc > Convert.ToDecimal(0))
                {
                    totalProd = totalProd + ipiCalc;
                }

                // This is the discount for the whole item line. Later it is spread over every
                // packed unit in custoUnitario rather than taken from the invoice unit cost.
                decimal desconto = System.Convert.ToDecimal(descontoNota, System.Globalization.CultureInfo.InvariantCulture);

                if (desconto > Convert.ToDecimal(0))
                {
                    totalProd = totalProd - desconto;
                }

                // The FCP amount is folded into ICMS ST so that both are spread together. Example:
                // ST 10.00 and FCP 2.00 on 4 invoice units add 3.00 to each unit's cost.
                icmsSt = icmsSt + valorFCP;

                // The tax total is divided by the invoice quantity, so a quantity of zero raises
                // an exception that the outer catch handles. Only a positive result changes the
                // cost; zero or negative ST leaves custo as it was.
                decimal vrUnitarioNFICMSST = icmsSt / quantidadeItens;
                if (vrUnitarioNFICMSST > Convert.ToDecimal(0))
                {
                    custo = custo + vrUnitarioNFICMSST;
                }


                // IPI is spread the same way. Example: IPI 8.00 over 4 units adds 2.00, so a 12.00
                // unit cost becomes 14.00 after the ST step above.
                decimal vrUnitarioNFIPI = ipiCalc / quantidadeItens;
                if (vrUnitarioNFIPI > Convert.ToDecimal(0))
                {
                    custo = custo + vrUnitarioNFIPI;
                }

                // Other expenses for the whole line. Like the discount, they are later divided by
                // the total number of packed units.
                decimal outrasDepe = System.Convert.ToDecimal(outrasdepesas, System.Globalization.CultureInfo.InvariantCulture);

                decimal ipiZ = decimal.Parse(ipi);

                // achou records whether a lookup produced or handled the item. It decides whether
                // the barcode lookup and then the link/register dialogs run.
                bool achou = false;
                conn.desconectar();
                // First lookup: products tied to this supplier's own product code through
                // ProdutoFornecedor. Price and stock rows are limited to the current company, and
                // the stored pack size comes from that link.
                string sql = "select prd.Codigo, prd.Descricao, prd.Unidade, PermiteDecimal, pre.PrecoVenda, pre.PrecoCusto, pre.PrecoVendaPrazo, fo.QuantidadeEmbalagem, est.EstoqueAtual, prd.NCM, prd.CodTributacao from Produto as prd inner join ProdutoFornecedor as fo on prd.Codigo = fo.CodProduto inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque est on est.CodProduto = prd.Codigo where fo.CodProdutoFornecedor = @CodProdutoFornecedor and fo.CodFornecedor = @CodFornecedor and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "' and est.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                // The ?? "" substitution binds an empty string instead of a null when the invoice
                // has no code.
                cmd.Parameters.AddWithValue("@CodProdutoFornecedor", codigoprodutoNota ?? "");
                cmd.Parameters.AddWithValue("@CodFornecedor", codigonovofornecedor ?? "");
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    // Every returned row is added. A supplier code linked to more than one product
                    // therefore produces one grid row per product.
                    while (dr.Read())
                    {
                        decimal estoqueAtual = decimal.Parse(dr["EstoqueAtual"].ToString());

                        decimal quantidadeEmbalagem = decimal.Parse(dr["QuantidadeEmbalagem"].ToString());
                        decimal quantidadeItensXEmbalagem = quantidadeEmbalagem * quantidadeItens;
                        // The cost per packed unit is the unit cost divided by the pack size, plus
                        // a share of other expenses, minus a share of the discount. Example: custo
                        // 12.00, pack 6, quantity 2, expenses 6.00, discount 3.00 gives 12 units
                        // and 12/6 + 6/12 - 3/12 = 2.25 each, for a line total of 27.00.
                        decimal custoUnitario = custo / quantidadeEmbalagem + outrasDepe / quantidadeItensXEmbalagem - desconto / quantidadeItensXEmbalagem;
                        decimal valorTotalItem = custoUnitario * quantidadeItensXEmbalagem;
                        string cod = dr["Codigo"].ToString();
                        decimal custo2 = decimal.Parse(dr["PrecoCusto"].ToString());
                        decimal venda = decimal.Parse(dr["PrecoVenda"].ToString());
                        decimal vendaprazo = decimal.Parse(dr["PrecoVendaPrazo"].ToString());
                        decimal diferenca = venda - custo2;
                        decimal margem = 0;
                        // The margin is the current markup over the stored cost, as a percentage.
                        // PrecoCusto 10.00 and PrecoVenda 13.00 give 30. A stored cost of zero
                        // leaves the margin at 0.
                        if (custo2 > 0) margem = (diferenca / custo2) * 100;

                        decimal lucroBruto = 0;
                        decimal precovendavista = 0;
                        // "M" keeps the markup and reprices from the new cost, so 2.25 at 30%
                        // becomes 2.925. "V" keeps the current sale price. Any other setting
                        // passes 0 as the suggested price.
                        if (mantemvalormargem == "M")
                        {
                            lucroBruto = custoUnitario * margem / 100;
                            precovendavista = custoUnitario + lucroBruto;
                        }
                        else if (mantemvalormargem == "V")
                        {
                            precovendavista = venda;
                        }
                        achou = true;

                        // custoUnitario is passed as both the current and the new cost. The ST and
                        // FCP go in as the original item strings, not as the summed value used for
                        // the cost.
                        insereitemgrid(dr["PermiteDecimal"].ToString(), quantidadeItensXEmbalagem, unidadeNota, dr["Descricao"].ToString(), dr["Codigo"].ToString(), custoUnitario, valorTotalItem, custoUnitario, precovendavista, margem, desconto, estoqueAtual, dr["NCM"].ToString(), dr["CodTributacao"].ToString(), ncmXML, vendaprazo, baseIPI, valorIPI, baseICMS, valorICMS, cfop, cst, icmsSTItem, fundoCombatePobresa, custoNota);
                        // The shared import discount and expense fields are reset to "0" after
                        // each added row.
                        descontoimportaxml = "0";
                        outrasdespesasimportaxml = "0";

                    }
                }

                // Second lookup, used only when no supplier link matched: the product is found by
                // the invoice barcode through the EAN table. Only the first returned row is used.
                if (!achou)
                {
                    conn.desconectar();
                    int precodigo = 0;
                    sql = "select prd.Codigo, prd.Descricao, prd.Unidade, PermiteDecimal, prc.PrecoVenda, prc.PrecoVendaPrazo, prc.PrecoCusto, est.EstoqueAtual, prd.NCM, prd.CodTributacao from Produto as prd inner join ProdutoPreco as prc on prd.Codigo = prc.CodProduto inner join ProdutoEstoque est on est.CodProduto = prd.Codigo inner join EAN as en on en.CodProduto = prd.Codigo where en.EAN = @EAN and prc.CodEmp = '" + parametros.CodEmpresa.ToString() + "' and est.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                    SqlCommand cmd1 = new SqlCommand(sql, conn.conectar());
                    cmd1.Parameters.AddWithValue("@EAN", codigodebarraNota ?? "");
                    conn.conectar();
                    SqlDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        decimal estoqueAtual = decimal.Parse(dr1["EstoqueAtual"].ToString());
                        // precodigo keeps the matched product code for the ProdutoFornecedor row
                        // inserted below.
                        precodigo = int.Parse(dr1["Codigo"].ToString());

                        // The shared pack size is zeroed before the pack dialog opens. It is read
                        // back after the dialog closes as the quantity per invoice unit.
                        parametros.quantidadeembalagementrada = 0;
                        EmbalagemEntradaMercadoria eem = new EmbalagemEntradaMercadoria(dr1["Codigo"].ToString(), dr1["Descricao"].ToString(), codigonovofornecedor, novonomefornecedor, codigoprodutoNota, quantidadeItens);
                        eem.ShowDialog();

                        // Cancelling the pack dialog abandons the whole entry. The screen is
                        // cleared, importing is flagged to stop, and the method returns before any
                        // row is added.
                        if (eem.cancelou)
                        {
                            MessageBox.Show("Entrada de mercadoria cancelada!");
                            limpatela();
                            txbCodigo.Focus();
                            continuaimportando = false;
                            return;
                        }
                        // The barcode match is used with the pack size from the dialog. A
                        // ProdutoFornecedor row is then stored, so later imports of this supplier
                        // code are matched by the first lookup.
                        if (!eem.vinculouOutroProduto)
                        {
                            decimal quantidadeEmbalagem = decimal.Parse(parametros.quantidadeembalagementrada.ToString());
                            decimal quantidadeItensXEmbalagem = quantidadeEmbalagem * quantidadeItens;

                            decimal custoUnitario = custo / quantidadeEmbalagem + outrasDepe / quantidadeItensXEmbalagem - desconto / quantidadeItensXEmbalagem;
                            decimal valorTotalItem = custoUnitario * quantidadeItensXEmbalagem;
                            decimal custo2 = decimal.Parse(dr1["PrecoCusto"].ToString());
                            decimal venda = decimal.Parse(dr1["PrecoVenda"].ToString());
                            decimal vendaprazo = decimal.Parse(dr1["PrecoVendaPrazo"].ToString());
                            decimal diferenca = venda - custo2;
                            decimal margem = 0;
                            if (custo2 > 0) margem = (diferenca / custo2) * 100;

                            decimal lucroBruto = 0;
                            decimal precovendavista = 0;
                            if (mantemvalormargem == "M")
                            {
                                lucroBruto = custoUnitario * margem / 100;
                                precovendavista = custoUnitario + lucroBruto;
                            }
                            else if (mantemvalormargem == "V")
                            {
                                precovendavista = venda;
                            }
                            achou = true;

                            insereitemgrid(dr1["PermiteDecimal"].ToString(), quantidadeItensXEmbalagem, unidadeNota, dr1["Descricao"].ToString(), dr1["Codigo"].ToString(), custoUnitario, valorTotalItem, custoUnitario, precovendavista, margem, desconto, estoqueAtual, dr1["NCM"].ToString(), dr1["CodTributacao"].ToString(), ncmXML, vendaprazo, baseIPI, valorIPI, baseICMS, valorICMS, cfop, cst, icmsSTItem, fundoCombatePobresa, custoNota);
                            descontoimportaxml = "0";
                            outrasdespesasimportaxml = "0";

                            // Formats the pack size with two decimals using "." for thousands and
                            // "," for decimals, whatever the Windows regional settings, then
                            // strips "." and turns "," into ".". Example: 1.234,50 becomes
                            // 1234.50.
                            string embalagem = parametros.quantidadeembalagementrada.ToString("N2", new NumberFormatInfo { NumberGroupSeparator = ".", NumberDecimalSeparator = "," });
                            embalagem = embalagem.Replace(".", "");
                            embalagem = embalagem.Replace(',', '.');

                            // Insert errors are only shown. The grid row added above stays in
                            // place even if the link is not stored.
                            try
                            {
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.CommandText = "INSERT INTO ProdutoFornecedor(CodProduto, CodProdutoFornecedor, CodFornecedor, NomeFornecedor, QuantidadeEmbalagem) VALUES (@CodProduto, @CodProdutoFornecedor, @CodFornecedor, @NomeFornecedor, @QuantidadeEmbalagem)";
                                comando.Parameters.AddWithValue("@CodProduto", precodigo.ToString());
                                comando.Parameters.AddWithValue("@CodProdutoFornecedor", codigoprodutoNota ?? "");
                                comando.Parameters.AddWithValue("@CodFornecedor", codigonovofornecedor ?? "");
                                comando.Parameters.AddWithValue("@NomeFornecedor", novonomefornecedor ?? "");
                                comando.Parameters.AddWithValue("@QuantidadeEmbalagem", embalagem);
                                comando.ExecuteNonQuery();
                                comando.Parameters.Clear();
                                conn.desconectar();
                                parametros.cadastrouproduto = true;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                        else
                        {
                            // When the dialog reports a link to another product, the method runs
                            // again with identical arguments and the lookups start over. achou is
                            // then set, so this call adds nothing more.
                            geraprodutosNovo(custoNota, quantidadeNota, descontoNota, unidadeNota, nomeprodutoNota, codigoprodutoNota, codigodebarraNota, ncmNota, codigonovofornecedor, novonomefornecedor, outrasdepesas, cfop, icmsST, quantidadeCompradaItens, ncmXML, ipi, outrasDespesas, icmsSTItem, ipiItem, baseIPI, valorIPI, baseICMS, valorICMS, cst, totalProduto, fundoCombatePobresa);
                            achou = true;
                        }
                    }
                }
                // Third path: no supplier link or barcode matched. Both shared flags are cleared
                // so that only the dialogs opened below can set them.
                if (!achou)
                {
                    parametros.cadastrouproduto = false;
                    parametros.produtoconsumo = false;
                    VincularCadastrarProdutoEntradaMercadoria vincularcp = new VincularCadastrarProdutoEntradaMercadoria(codigoprodutoNota, nomeprodutoNota, codigodebarraNota, ncmNota, unidadeNota, custo, quantidadeNota, codigonovofornecedor, novonomefornecedor, quantidadeItens, cfop);
                    vincularcp.ShowDialog();
                    if (!vincularcp.cancelou)
                    {
                        // Registering a new product computes the unit cost from the pack size
                        // entered in the link dialog. The product form opens prefilled with the
                        // invoice data and that cost.
                        if (vincularcp.cadastrar)
                        {
                            decimal quantidadeEmbalagem = decimal.Parse(vincularcp.quantidadeEmbalagem.ToString());
                            decimal quantidadeItensXEmbalagem = quantidadeEmbalagem * quantidadeItens;
                            decimal custoUnitario = custo / quantidadeEmbalagem + outrasDepe / quantidadeItensXEmbalagem - desconto / quantidadeItensXEmbalagem;

                            parametros.cadastrouproduto = false;
                            Produto on1 = new Produto(codigodebarraNota, nomeprodutoNota, ncmNota, unidadeNota, custoUnitario, cfop, parametros.CodEmpresa, true);
                            on1.ShowDialog();

                            if (parametros.cadastrouproduto)
                            {
                                // The highest product code is taken as the product just
                                // registered.
                                int codigoproduto = buscaCodProduto();

                                // N2 here uses the current culture. With a culture that groups
                                // with "." and uses "," as the decimal separator, 1234.5 becomes
                                // "1.234,50" and then "1234.50".
                                string embalagem = quantidadeEmbalagem.ToString("N2");
                                embalagem = embalagem.Replace(".", "");
                                embalagem = embalagem.Replace(',', '.');
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.CommandText = "INSERT INTO ProdutoFornecedor(CodProduto, CodProdutoFornecedor, CodFornecedor, NomeFornecedor, QuantidadeEmbalagem) VALUES (@CodProduto, @CodProdutoFornecedor, @CodFornecedor, @NomeFornecedor, @QuantidadeEmbalagem)";
                                comando.Parameters.AddWithValue("@CodProduto", codigoproduto.ToString());
                                comando.Parameters.AddWithValue("@CodProdutoFornecedor", codigoprodutoNota ?? "");
                                // The supplier code and name come from the form's text boxes, not
                                // from the method arguments. Convert.ToInt32 drops leading zeros,
                                // so "007" is stored as "7", and non-numeric text throws into the
                                // outer catch.
                                comando.Parameters.AddWithValue("@CodFornecedor", Convert.ToInt32(txbCodFornecedor.Text).ToString());
                                comando.Parameters.AddWithValue("@NomeFornecedor", txbFornecedor.Text);
                                comando.Parameters.AddWithValue("@QuantidadeEmbalagem", embalagem);
                                comando.ExecuteNonQuery();
                                comando.Parameters.Clear();
                                conn.desconectar();
                            }
                            else
                            {
                                parametros.cadastrouproduto = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Entrada de mercadoria cancelada!");
                        limpatela();
                        txbCodigo.Focus();
                        continuaimportando = false;
                        return;
                    }

                    // When a product is now linked, the supplier-code lookup runs again so the
                    // grid row uses the stored pack size and current prices, as in the first path.
                    if (parametros.cadastrouproduto)
                    {
                        conn.desconectar();
                        string sql1 = "select prd.Codigo, prd.Descricao, prd.Unidade, PermiteDecimal, pre.PrecoVenda, pre.PrecoVendaPrazo, pre.PrecoCusto, fo.QuantidadeEmbalagem, est.EstoqueAtual, prd.NCM, prd.CodTributacao from Produto as prd inner join ProdutoFornecedor as fo on prd.Codigo = fo.CodProduto inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque est on est.CodProduto = prd.Codigo where fo.CodProdutoFornecedor = @CodProdutoFornecedor and fo.CodFornecedor = @CodFornecedor and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "' and est.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                        SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
                        cmd1.Parameters.AddWithValue("@CodProdutoFornecedor", codigoprodutoNota ?? "");
                        cmd1.Parameters.AddWithValue("@CodFornecedor", codigonovofornecedor ?? "");
                        conn.conectar();
                        SqlDataReader dr2 = cmd1.ExecuteReader();
                        if (dr2.HasRows)
                        {
                            while (dr2.Read())
                            {
                                decimal estoqueAtual = decimal.Parse(dr2["EstoqueAtual"].ToString());

                                decimal quantidadeEmbalagem = decimal.Parse(dr2["QuantidadeEmbalagem"].ToString());
                                decimal quantidadeItensXEmbalagem = quantidadeEmbalagem * quantidadeItens;
                                decimal custoUnitario = custo / quantidadeEmbalagem + outrasDepe / quantidadeItensXEmbalagem - desconto / quantidadeItensXEmbalagem;
                                decimal valorTotalItem = custoUnitario * quantidadeItensXEmbalagem;
                                decimal custo2 = decimal.Parse(dr2["PrecoCusto"].ToString());
                                decimal venda = decimal.Parse(dr2["PrecoVenda"].ToString());
                                decimal vendaprazo = decimal.Parse(dr2["PrecoVendaPrazo"].ToString());
                                decimal diferenca = venda - custo2;
                                decimal margem = 0;
                                if (custo2 > 0) margem = (diferenca / custo2) * 100;

                                decimal lucroBruto = 0;
                                decimal precovendavista = 0;
                                if (mantemvalormargem == "M")
                                {
                                    lucroBruto = custoUnitario * margem / 100;
                                    precovendavista = custoUnitario + lucroBruto;
                                }
                                else if (mantemvalormargem == "V")
                                {
                                    precovendavista = venda;
                                }

                                insereitemgrid(dr2["PermiteDecimal"].ToString(), quantidadeItensXEmbalagem, unidadeNota, dr2["Descricao"].ToString(), dr2["Codigo"].ToString(), custoUnitario, valorTotalItem, custoUnitario, precovendavista, margem, desconto, estoqueAtual, dr2["NCM"].ToString(), dr2["CodTributacao"].ToString(), ncmXML, vendaprazo, baseIPI, valorIPI, baseICMS, valorICMS, cfop, cst, icmsSTItem, fundoCombatePobresa, custoNota);
                                descontoimportaxml = "0";
                                outrasdespesasimportaxml = "0";

                            }
                        }
                    }
                    else if (parametros.produtoconsumo)
                    {
                        lblProdutoConsumo.Visible = true;
                        produtoconsumo = "S";
                    }
                    else
                    {
                        // If nothing was linked, registered or marked as consumption, the entry is
                        // refused and the import stops.
                        MessageBox.Show("Entrada de Mercadoria não permitida");
                        limpatela();
                        txbCodigo.Focus();
                        continuaimportando = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the method lands here, including parse failures of empty or
                // malformed numeric strings. The message is shown, importing stops and the screen
                // is cleared.
                MessageBox.Show(ex.Message);
                continuaimportando = false;
                limpatela();
            }
        }

        /// <summary>
        /// Returns the highest code in Produto; isnull makes an empty table return 0. The code is
        /// read from the first row, and the method returns from inside the loop.
        /// </summary>
        private int buscaCodProduto()
        {
            conn.desconectar();
            string sql = "select isnull(max(codigo),0) as Codigo from Produto";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader sqldr = cmd.ExecuteReader();
            if (sqldr.HasRows)
            {
                while (sqldr.Read())
                {
                    return Convert.ToInt32(sqldr["Codigo"]);
                }
            }
            conn.desconectar();

            return 0;
        }

        /// <summary>
        /// Maps a two-letter state abbreviation to the library's state enum. The comparisons are
        /// case-sensitive, so "sp" matches nothing, and an unmatched or empty value returns the
        /// enum's default.
        /// </summary>
        private Unimake.Business.DFe.Servicos.UFBrasil UFEmitente(string uf)
        {
            Unimake.Business.DFe.Servicos.UFBrasil ufBrasil = default(Unimake.Business.DFe.Servicos.UFBrasil);
            if (uf != "")
            {
                if (uf == "RO") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.RO;
                if (uf == "AC") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.AC;
                if (uf == "AM") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.AM;
                if (uf == "RR") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.RR;
                if (uf == "PA") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.PA;
                if (uf == "AP") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.AP;
                if (uf == "TO") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.TO;
                if (uf == "MA") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.MA;
                if (uf == "PI") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.PI;
                if (uf == "CE") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.CE;
                if (uf == "RN") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.RN;
                if (uf == "PB") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.PB;
                if (uf == "PE") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.PE;
                if (uf == "AL") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.AL;
                if (uf == "SE") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.SE;
                if (uf == "BA") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.BA;
                if (uf == "MG") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.MG;
                if (uf == "ES") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.ES;
                if (uf == "RJ") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.RJ;
                if (uf == "SP") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.SP;
                if (uf == "PR") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.PR;
                if (uf == "SC") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.SC;
                if (uf == "RS") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.RS;
                if (uf == "MS") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.MS;
                if (uf == "MT") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.MT;
                if (uf == "GO") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.GO;
                if (uf == "DF") ufBrasil = Unimake.Business.DFe.Servicos.UFBrasil.DF;
            }

            return ufBrasil;

        }

        /// <summary>
        /// Only the exact text "HOMOLOGAÇÃO" selects the homologation environment. Any other value,
        /// including lower case or empty, selects production.
        /// </summary>
        private Unimake.Business.DFe.Servicos.TipoAmbiente buscaAmbiente()
        {
            Unimake.Business.DFe.Servicos.TipoAmbiente tipoAmbiente = Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;

            if (ambienteemitente == "HOMOLOGAÇÃO") tipoAmbiente = Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            else tipoAmbiente = Unimake.Business.DFe.Servicos.TipoAmbiente.Producao;
            return tipoAmbiente;
        }

        private void toolImportaXML_Click(object sender, EventArgs e)
        {
            // The YesNo answer's name, upper-cased, is compared with "YES". Unlike button1_Click,
            // this handler starts the import without resetting itenrodape and qtdentrada.
            if (MessageBox.Show("Deseja realizar entrada por XML?", "Entrada de Mercadoria", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString().ToUpper() == "YES")
            {
                entradaporxml();
            }
        }

        /// <summary>
        /// Checks whether a fractional quantity is allowed, then opens the price dialog. It applies
        /// the cost and prices returned by the dialog, appends the grid row and refreshes the
        /// totals. A rejected or cancelled item adds no row and sets continuaimportando to false.
        /// </summary>
        private void insereitemgrid(string permitedecimal, decimal qtd, string unidade, string descricaoproduto, string codigoproduto, decimal precocusto, decimal precocustototal, decimal novoprecocusto, decimal novoprecovenda, decimal novamargem, decimal desconto, decimal estoqueAtual, string ncm, string codTributacao, string ncmXML, decimal precoVendaPrazo, decimal baseIPI, decimal valorIPI, decimal baseICMS, decimal valorICMS, string cfop, string cst, string valorICMSST, string valorFCP, string custoUnitarioNota)
        {
            // qtd % 1 is non-zero only for fractional quantities. 12.5 units are rejected when
            // PermiteDecimal is "N", while 12.000 units pass.
            if (permitedecimal == "N" && (qtd % 1) != 0)
            {
                MessageBox.Show("Produto não permite decimal, verifique no cadastro do produto: " + codigoproduto);
                txbNomeProduto.Focus();
                conn.desconectar();
                continuaimportando = false;
            }
            else
            {
                // The flag is cleared so that only a change made in the dialog replaces the
                // suggested prices.
                parametros.alterouprecoentrada = false;
                string lote = "";
                string datavalidade = "";
                // Quantity is shown with three decimals, and codigoproduto must be numeric because
                // of Convert.ToInt32.
                AlteraPrecoEntradaMercadoria ape = new AlteraPrecoEntradaMercadoria(Convert.ToInt32(codigoproduto), descricaoproduto, precocusto, novoprecovenda, novamargem, qtd.ToString("N3"), ncm, codTributacao, ncmXML, precoVendaPrazo);
                ape.ShowDialog();
                if (ape.cancelou)
                {
                    MessageBox.Show("Entrada de mercadoria cancelada!");
                    limpatela();
                    txbCodigo.Focus();
                    continuaimportando = false;
                    lote = "";
                    datavalidade = "";
                }
                else
                {
                    lote = ape.lote;
                    datavalidade = ape.datavalidade;
                    // With pdAlteraCusto set to "S", the dialog's cost replaces the computed one
                    // and the line total is recomputed. Example: 2.40 × 12 units = 28.80.
                    if (pdAlteraCusto == "S")
                    {
                        precocusto = ape.custoRetornado;
                        precocustototal = precocusto * qtd;
                        novoprecocusto = ape.custoRetornado;
                    }

                    if (parametros.alterouprecoentrada)
                    {
                        novoprecovenda = parametros.precodevendaentradamercadoria;
                        novamargem = parametros.margementradamercadoria;
                        precoVendaPrazo = parametros.precodevendaprazoentradamercadoria;
                    }


                    // The stock shown in the row is the stock after this entry. qtdentrada
                    // accumulates the entered quantity across all rows.
                    estoqueAtual = estoqueAtual + qtd;
                    qtdentrada = qtdentrada + qtd;

                    // Cell positions are relied on elsewhere. dgvProduto_DoubleClick reads cells
                    // 0, 1, 2, 4–9 and 13–15, and CellFormatting colors 8, 9 and 10, so inserting
                    // a value before them shifts every one of those reads.
                    dgvProduto.Rows.Add(new object[] { iten, codigoproduto, descricaoproduto, unidade, precocusto.ToString("N3"), qtd.ToString("N3"), precocustototal.ToString("N3"), novoprecocusto.ToString("N2"), novoprecovenda.ToString("N2"), novamargem.ToString("N2"), estoqueAtual.ToString("N2"), desconto.ToString("N2"), precocusto.ToString("N2"), lote, datavalidade, precoVendaPrazo.ToString("N2"), baseIPI.ToString("N2"), valorIPI.ToString("N2"), baseICMS.ToString("N2"), valorICMS.ToString("N2"), cfop, cst, valorICMSST, valorFCP, custoUnitarioNota });
                    dgvProduto.ClearSelection();
                    // itenrodape counts the added rows, and iten is the sequence number given to
                    // the next row.
                    itenrodape = itenrodape + 1;
                    iten = iten + 1;
                    // Scrolls so that the newly added last row is visible.
                    dgvProduto.FirstDisplayedScrollingRowIndex = (dgvProduto.RowCount - 1);

                    atualizaTotais();
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The usage level is read from a dynamic parameter whose default is "3". Level "1"
            // cannot use XML entry.
            string nivel = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivel == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }
            // The import starts only when the XML entry setting is "S". The row and quantity
            // counters are reset first.
            if (entradaxml == "S")
            {
                itenrodape = 0;
                qtdentrada = 0;
                entradaporxml();
            }
            else
            {
                MessageBox.Show("Sistema não configurado para entrada de mercadoria utilizando XML, verifique!");
            }
        }

        private void selecionarCertificadoDigitalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user pick a certificate from the Windows dialog. Its thumbprint is stored
            // as the current company's CertificadoDigital; closing the dialog without a choice
            // stores nothing.
            Unimake.Security.Platform.CertificadoDigital certificado = new Unimake.Security.Platform.CertificadoDigital();

            // Abre a tela do Windows para selecionar o certificado digital
            var cert = certificado.AbrirTelaSelecao();

            if (cert == null)
                return;
            string thumb = cert.Thumbprint;
            // gravar banco chave do certificado no campos "certificado digital"
            try
            {
                conn.conectar();
                comando.CommandText = "update Empresa set CertificadoDigital = '" + thumb + "' where Codigo = '" + parametros.CodEmpresa.ToString() + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Column 8 (cash sale price) is shown in blue and column 10 (stock after entry) in cyan.
        /// Column 9 (margin) turns red when negative and green when zero. The text is parsed with
        /// the current culture, matching the N2 formatting used when the row was added.
        /// </summary>
        private void dgvProduto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((e.Value != null) && (e.ColumnIndex == 8))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
            else if ((e.Value != null) && (e.ColumnIndex == 10))
            {
                e.CellStyle.BackColor = Color.Cyan;
                e.CellStyle.ForeColor = Color.Black;
            }
            if (e.ColumnIndex == 9)
            {
                decimal parsedValue;
                if (decimal.TryParse((string)e.Value, out parsedValue) && parsedValue < 0)
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Red;
                    e.CellStyle.ForeColor = System.Drawing.Color.White;
                }
                else if (decimal.TryParse((string)e.Value, out parsedValue) && parsedValue == 0)
                {
                    e.CellStyle.BackColor = System.Drawing.Color.Green;
                    e.CellStyle.ForeColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Copies the selected row into the edit fields and switches the insert button to
        /// "Alterar". The grid and product name are disabled so the row being edited cannot change
        /// underneath. A selected row is required because SelectedRows[0] is read.
        /// </summary>
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount > 0)
            {
                this.btnInserir.Text = "Alterar";
                this.panelAlterandoItem.Visible = true;
                lblItem.Text = this.dgvProduto.SelectedRows[0].Cells[0].Value.ToString();
                lblProdutoAlterando.Text = this.dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbCodProduto.Text = this.dgvProduto.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProduto.Text = this.dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidade.Text = this.dgvProduto.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoCusto.Text = this.dgvProduto.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoCustoTotal.Text = this.dgvProduto.SelectedRows[0].Cells[6].Value.ToString();
                txbNovoPrecoCusto.Text = this.dgvProduto.SelectedRows[0].Cells[7].Value.ToString();
                txbPrecoVendaVista.Text = this.dgvProduto.SelectedRows[0].Cells[8].Value.ToString();
                txbMargem.Text = this.dgvProduto.SelectedRows[0].Cells[9].Value.ToString();
                txbLote.Text = this.dgvProduto.SelectedRows[0].Cells[13].Value.ToString();
                txbDataValidade.Text = this.dgvProduto.SelectedRows[0].Cells[14].Value.ToString();
                txbPrecoVendaPrazo.Text = this.dgvProduto.SelectedRows[0].Cells[15].Value.ToString();
                txbNomeProduto.Enabled = false;
                dgvProduto.Enabled = false;
                txbQuantidade.Focus();
            }
        }

        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Totals are recalculated whenever rows are removed, so they stay in step with the
            // grid.
            atualizaTotais();
        }

        /// <summary>
        /// Resolves the supplier typed in the box when focus leaves it. Text starting with a digit
        /// is looked up as an active supplier code; other text is searched by name with LIKE
        /// %text%. An empty box clears the code field.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                    return;
                }
                if (char.IsDigit(txbFornecedor.Text[0])) // Checa se o primeiro caractere é um número
                {
                    //é um número, execute a consulta buscando por codigo 

                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @codigo";
                        SqlCommand comando = new SqlCommand(sql, conn.conectar());
                        comando.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();

                        using (var rdr = comando.ExecuteReader())
                        {
                            // With no matching row Read returns false, so reading rdr[0] throws.
                            // The catch then clears both fields and reports the record as not
                            // found.
                            rdr.Read();
                            txbCodFornecedor.Text = rdr[0].ToString();
                            txbFornecedor.Text = rdr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                    }
                }
                else
                {
                    // Não é um número, execute a consulta buscando por descrição
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like @nome";
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    comando.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                    conn.conectar();
                    SqlDataReader dr = comando.ExecuteReader();

                    // No active supplier whose name contains the text clears both fields and
                    // returns focus to the box.
                    if (!dr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";
                        conn.desconectar();
                        txbFornecedor.Focus();
                        return;
                    }
                    int qtd = 0;
                    int codigo = 0;
                    string nome = "";
                    while (dr.Read())
                    {
                        codigo = Convert.ToInt32(dr[0].ToString());
                        nome = dr[1].ToString();
                        qtd = qtd + 1;
                    }
                    // This branch is reached only with at least one row, so qtd != 1 means two or
                    // more matches. The search dialog then opens with the typed text as its
                    // filter.
                    if (qtd != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbFornecedor.Text;
                        PesquisaFornecedor ps = new PesquisaFornecedor();
                        ps.ShowDialog();
                        // A code of 0 from the dialog means nothing was chosen. The code is
                        // cleared, the name keeps the typed text and focus returns to it.
                        if (parametros.codigo != 0)
                        {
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
                        // Exactly one match fills both boxes directly without opening the dialog.
                        txbFornecedor.Text = nome;
                        txbCodFornecedor.Text = codigo.ToString();
                    }

                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {

        }
    }
}
