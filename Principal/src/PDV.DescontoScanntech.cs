/*
 * Applies promotional discounts to the items of a sale stored in VendaD and mirrors them in the
 * product grid. The promotion method reads a per-company flag and loads the promotions valid
 * today. It then matches each promotion's EAN rows against the sale's barcodes, lets a per-type
 * helper change the discounts in an in-memory item list, and writes every item back one UPDATE at
 * a time. verificaDescontoProgressivo loads the sale's items with the multiple and discount set in
 * ProdutoPreco, has CalcularDesconto compute the amounts and saves them in one batched command.
 * Both methods use the form's conn and dgvProdutoaa, close and reopen the connection around each
 * query, and end by copying discounts into grid column 13 and recomputing the totals.
 */
using ScintillaNET;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Principal
{
    public partial class PDV : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works in three stages: a flag check, a promotion stage that runs only when the flag is
        /// on and at least one promotion is active, and a grid refresh that always runs.
        /// codigoVendaC selects the VendaD rows the promotions work on, while the refresh reads the
        /// sale code from txbVenda.Text. Nothing here catches exceptions, so a failed query or
        /// parse stops the method before atualizaTotais runs.
        /// </summary>
        private void verificaDescontoScanntech(string codigoVendaC)
        {

            // Stays false unless a flag row holds exactly 'S'. No row, a NULL (which isnull turns
            // into 'N') or any other text keeps promotions off, and then only the grid refresh at
            // the end runs.
            bool usaPromocaoScanntech = false;

            // Each query in this method follows the same pattern: close, build the SQL, open, run
            // the command on the connection that conectar returns, then close again before the
            // next query.
            conn.desconectar();
            // The flag is read for company 1 only.
            string verficaScanntech = "select isnull(UtilizaScanntech, 'N') UtilizaScanntech from Scanntech where CodEmp = 1";
            conn.conectar();
            SqlCommand varCommandScanntech = new SqlCommand(verficaScanntech, conn.conectar());
            SqlDataReader dtrScanntech = varCommandScanntech.ExecuteReader();

            if (dtrScanntech.HasRows)
            {
                // With several flag rows, any 'S' turns promotions on, and a later row with
                // another value does not turn them off again.
                while (dtrScanntech.Read())
                {
                    if (dtrScanntech["UtilizaScanntech"].ToString() == "S") usaPromocaoScanntech = true;
                }
            }

            if (usaPromocaoScanntech == true)
            {

                // listaPromocaoScantech holds the active promotions and listaProdutos the sale
                // items. The other two lists are refilled for each promotion inside the loop below
                // and are cleared at the start of every branch that fills them, so they only hold
                // the current promotion's rows.
                List<promocaoScanntech> listaPromocaoScantech = new List<promocaoScanntech>();
                List<produtosVenda> listaProdutos = new List<produtosVenda>();
                List<produtosPromocaoScanntech> listaProdutosPromocao = new List<produtosPromocaoScanntech>();
                List<produtosPresente> listaProdutosPromocaoBeneficios = new List<produtosPresente>();

                // Today's date without the time of day, sent as yyyy-MM-dd text. Both bounds in
                // the query are inclusive, so a promotion that starts or ends today is loaded.
                var dataAtual = DateTime.Now.ToString("yyyy-MM-dd");

                conn.desconectar();
                // Only promotions with Status 'A' inside the validity window are read. A NULL
                // LimitePromocional or Paga becomes 0 through isnull. Preco and Desconto have no
                // default, so a NULL there reaches decimal.Parse as an empty string and throws a
                // FormatException.
                string varPromocao = "select Codigo, ID, TipoFinal, isnull(LimitePromocional,0) LimitePromocional, Preco, Desconto, isnull(Paga,0) Paga from PromocoesScanntechC where Status = 'A' and  VigenciaDesde <= @DataAtual and VigenciaAte >= @DataAtual";
                conn.conectar();
                SqlCommand varCommandPromocao = new SqlCommand(varPromocao, conn.conectar());
                varCommandPromocao.Parameters.AddWithValue("@DataAtual", dataAtual);
                SqlDataReader dtrPromocao = varCommandPromocao.ExecuteReader();

                if (dtrPromocao.HasRows)
                {
                    while (dtrPromocao.Read())
                    {

                        promocaoScanntech objetoScanntech = new promocaoScanntech();

                        // The price and discount are turned into text and parsed back. Both the
                        // conversion to text and the parse use the current culture, so the
                        // separators agree.
                        decimal precoC = decimal.Parse(dtrPromocao["Preco"].ToString());
                        decimal descontoC = decimal.Parse(dtrPromocao["Desconto"].ToString());

                        // Codigo is the promotion key used to load its detail and benefit rows and
                        // to tag matching sale items. tipo, from TipoFinal, picks the branch in
                        // the loop below and must equal a branch name exactly, including case.
                        objetoScanntech.codigo = dtrPromocao["Codigo"].ToString();
                        objetoScanntech.id = dtrPromocao["ID"].ToString();
                        objetoScanntech.tipo = dtrPromocao["TipoFinal"].ToString();
                        // Through isnull, a promotion with no LimitePromocional gets limite 0.
                        // This value is handed unchanged to every discount helper below.
                        objetoScanntech.limite = int.Parse(dtrPromocao["LimitePromocional"].ToString());
                        objetoScanntech.preco = precoC;
                        objetoScanntech.desconto = descontoC;
                        objetoScanntech.paga = int.Parse(dtrPromocao["Paga"].ToString());

                        listaPromocaoScantech.Add(objetoScanntech);

                    }
                }


                // The promotion list is complete here. If it is empty, the whole promotion stage
                // is skipped, no waiting form is shown and only the grid refresh below runs.
                conn.desconectar();

                if (listaPromocaoScantech.Count > 0)
                {

                    //chama formulario aplicando Descontos
                    Principal.Aplic_Busca.AplicandoDescontos aplicaD = new Principal.Aplic_Busca.AplicandoDescontos();
                    // ShowDialog is modal, so this method stops here until that form closes, and
                    // loading the sale items starts only afterwards.
                    aplicaD.ShowDialog();

                    conn.desconectar();

                    // ve os produtos para aplicar desconto
                    string varItemVenda = "select Codigo, CodProduto, Iten, Quantidade, PrecoVenda, PrecoTotal, CodigoBarras, DescontoTotal, isnull(DescontoScanntech,'N') DescontoScanntech from VendaD where CodigoVendaC = @CodigoVendaC";
                    conn.conectar();
                    SqlCommand varCommandItemVenda = new SqlCommand(varItemVenda, conn.conectar());
                    // A null sale code is sent as DBNull. A comparison with NULL is never true in
                    // SQL, so no item is loaded, listaProdutos stays empty and no promotion is
                    // evaluated.
                    varCommandItemVenda.Parameters.AddWithValue("@CodigoVendaC", (object)codigoVendaC ?? DBNull.Value);
                    SqlDataReader dtrProdutoVenda = varCommandItemVenda.ExecuteReader();



                    if (dtrProdutoVenda.HasRows)
                    {
                        while (dtrProdutoVenda.Read())
                        {

                            // Each VendaD row becomes its own entry. A product scanned on two
                            // lines therefore appears twice with separate quantities, and both
                            // lines count toward a promotion's threshold.
                            produtosVenda objetoProdutos = new produtosVenda();

                            // PrecoVenda, Quantidade, PrecoTotal and DescontoTotal have no isnull
                            // in the query, so a NULL in any of them reaches decimal.Parse as an
                            // empty string and throws a FormatException.
                            decimal precoPV = decimal.Parse(dtrProdutoVenda["PrecoVenda"].ToString());
                            decimal qtd = decimal.Parse(dtrProdutoVenda["Quantidade"].ToString());
                            decimal precoPT = decimal.Parse(dtrProdutoVenda["PrecoTotal"].ToString());
                            string itenV = dtrProdutoVenda["Iten"].ToString();
                            string codigoBarra = dtrProdutoVenda["CodigoBarras"].ToString();
                            decimal desconto = decimal.Parse(dtrProdutoVenda["DescontoTotal"].ToString());
                            string codigoP = dtrProdutoVenda["CodProduto"].ToString();

                            objetoProdutos.precounitario = precoPV;
                            objetoProdutos.qtd = qtd;
                            objetoProdutos.precototal = precoPT;
                            objetoProdutos.item = itenV;
                            objetoProdutos.codigoBarras = codigoBarra;
                            objetoProdutos.desconto = desconto;
                            objetoProdutos.codigoProduto = codigoP;
                            // Codigo is the VendaD row key, and every later UPDATE in this method
                            // targets a single row through it. The promotion flag column read just
                            // below is defaulted to 'N' by isnull.
                            objetoProdutos.codigoVendaD = dtrProdutoVenda["Codigo"].ToString();
                            objetoProdutos.descontoScanntech = dtrProdutoVenda["DescontoScanntech"].ToString();

                            listaProdutos.Add(objetoProdutos);
                        }
                    }

                    conn.desconectar();

                    // This list gets the EAN rows of every promotion in the detail table, with no
                    // filter by promotion, status or date, and serves only the quick test below.
                    List<produtosPromocaoScanntech> listaProdutosPromocaoCompara = new List<produtosPromocaoScanntech>();

                    conn.desconectar();

                    //Busca Codigo de barras produto na promocao
                    string varPromocaoC = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD" ;
                    conn.conectar();
                    SqlCommand varCommandPromocaoC = new SqlCommand(varPromocaoC, conn.conectar());
                    SqlDataReader dtrPromocaoC = varCommandPromocaoC.ExecuteReader();

                    if (dtrPromocaoC.HasRows)
                    {
                        while (dtrPromocaoC.Read())
                        {

                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                            objetoPromocao.EAN = dtrPromocaoC["EAN"].ToString();
                            objetoPromocao.quantidade = decimal.Parse(dtrPromocaoC["Quantidade"].ToString());

                            listaProdutosPromocaoCompara.Add(objetoPromocao);
                        }
                    }
                    conn.desconectar();

                    // True when at least one sale barcode appears among those EANs; when false, no
                    // promotion is evaluated and nothing is written. Matching is exact string
                    // equality, so a barcode stored with extra leading zeros or spaces does not
                    // match.
                    bool existeCodigo = listaProdutos.Any(pv => listaProdutosPromocaoCompara.Any(pp => pp.EAN == pv.codigoBarras));

                    if (existeCodigo)
                    {
                        if (listaProdutos.Count > 0)
                        {
                            // Promotions run in the order the header query returned them, and that
                            // query has no ORDER BY. All promotions work on the same
                            // listaProdutos, so discounts and tags set by an earlier promotion are
                            // still there when a later one runs and are written again by its
                            // update loop. A tipo that matches none of the six branch names below
                            // is skipped.
                            for (int i = 0; i < listaPromocaoScantech.Count; i++)
                            {


                                //========================================= Inicio - Preco_Fixo =================================================
                                if (listaPromocaoScantech[i].tipo == "Preco_Fixo")
                                {
                                    // Each branch first reloads only this promotion's detail rows,
                                    // filtered by its Codigo. Clearing the shared list first keeps
                                    // EANs of the previous promotion out of the match.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    // A promotion with no detail rows is skipped. Otherwise
                                    // quantidadePromocao comes from the first detail row only, so
                                    // Quantidade on the other rows has no effect here. A NULL read
                                    // as 0 makes the threshold test below pass even when no sale
                                    // item matches.
                                    if (listaProdutosPromocao.Count > 0)
                                    {
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        // Sums the quantities of all sale items whose barcode is
                                        // in this promotion, across different EANs. With detail
                                        // EANs A and B and Quantidade 3, items A×1 and B×2 give
                                        // totalPeso 3, which qualifies. If an EAN is listed twice
                                        // in the detail rows, a matching item's quantity is added
                                        // twice.
                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    // Items are tagged before the threshold is tested,
                                                    // so an item counted here keeps this promotion's
                                                    // Codigo even if the promotion then fails to
                                                    // qualify. A later promotion's update loop stores
                                                    // whatever tag each item carries at that moment.
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;
                                                }
                                            }
                                        }


                                        // The test is inclusive, so a sale with exactly the
                                        // required quantity qualifies. Quantities are summed as
                                        // decimals, so 1.5 plus 1.5 meets a requirement of 3.
                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            if (listaProdutos.Count > 0)
                                            {

                                                // The helper receives plain EAN strings rather than
                                                // the detail objects, plus the limit and the fixed
                                                // price. The loop after the call writes
                                                // listaProdutos[j].desconto for each item, so
                                                // whatever discount the helper leaves on the list is
                                                // what reaches VendaD.
                                                List<string> listaCodigoProdutos = new List<string>();

                                                for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                {
                                                    listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                }

                                                // The decimal quantity is converted to int directly,
                                                // so 2 stored as 2.000 is passed as 2. A fractional
                                                // part is dropped.
                                                AplicarDescontoPrecoFixo(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite, listaPromocaoScantech[i].preco);

                                                // Every item of the sale is updated, not only those
                                                // in this promotion. Each item gets its current
                                                // desconto, the promotion flag column set to 'S',
                                                // and its tag, or an empty string when no promotion
                                                // has tagged it.
                                                for (int j = 0; j < listaProdutos.Count; j++)
                                                {
                                                    // "N2" is formatted with pt-BR separators, '.' for
                                                    // thousands and ',' for decimals, which the two
                                                    // Replace calls expect. For example, 1.234,50
                                                    // becomes 1234.50, which SQL Server can convert.
                                                    string desconto1 = listaProdutos[j].desconto.ToString("N2", System.Globalization.CultureInfo.GetCultureInfo("pt-BR"));
                                                    // The dots are removed before the comma is replaced.
                                                    // In the other order the decimal comma would become
                                                    // a dot and then be deleted, so 12,50 would end up
                                                    // as 1250.
                                                    desconto1 = desconto1.Replace(".", "");
                                                    desconto1 = desconto1.Replace(',', '.');

                                                    conn.desconectar();
                                                    conn.conectar();
                                                    // comando is a form field reused for every row.
                                                    // Clearing its parameters first keeps the previous
                                                    // row's three parameters from staying in the
                                                    // collection next to new ones with the same names.
                                                    comando.Parameters.Clear();
                                                    comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                    // The discount is passed as text such as 1234.50,
                                                    // and SQL Server converts it to the column's type
                                                    // when it runs the UPDATE.
                                                    comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                    comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                    comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                    comando.ExecuteNonQuery();
                                                    conn.desconectar();
                                                }
                                            }
                                        }

                                    }

                                    //Fim Preco FixoITEM
                                }

                                //========================================= Fim - Preco_Fixo =================================================

                                //========================================= Inicio - Leva_Paga =================================================

                                if (listaPromocaoScantech[i].tipo == "Leva_Paga")
                                {
                                    // Same detail reload, summing and inclusive threshold as the
                                    // fixed-price branch; only the helper and the text format of
                                    // the stored discount differ.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    if (listaProdutosPromocao.Count > 0)
                                    {
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;
                                                }
                                            }
                                        }


                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            if (listaProdutos.Count > 0)
                                            {

                                                List<string> listaCodigoProdutos = new List<string>();

                                                for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                {
                                                    listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                }

                                                // The first detail row's Quantidade is truncated to
                                                // int, so 3.7 becomes 3, and a value beyond the
                                                // Int32 range makes decimal.ToInt32 throw an
                                                // OverflowException. No price is passed: the helper
                                                // gets only the items, the EANs, that quantity and
                                                // the limit.
                                                AplicarDescontoLevaPaga(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite);

                                                for (int j = 0; j < listaProdutos.Count; j++)
                                                {
                                                    // N3 formats with the current culture and keeps
                                                    // three decimals. Under pt-BR, 1234.5 gives
                                                    // 1.234,500, which the two Replace calls turn into
                                                    // 1234.500 before it is stored.
                                                    string desconto1 = listaProdutos[j].desconto.ToString("N3");
                                                    desconto1 = desconto1.Replace(".", "");
                                                    desconto1 = desconto1.Replace(',', '.');

                                                    conn.desconectar();
                                                    conn.conectar();
                                                    comando.Parameters.Clear();
                                                    comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                    comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                    comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                    comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                    comando.ExecuteNonQuery();
                                                    conn.desconectar();
                                                }
                                            }
                                        }

                                    }

                                }
                                //========================================= Fim - Leva_Paga =================================================
                                //========================================= Inicio - Desconto_Variavel_Percentual =================================================
                                if (listaPromocaoScantech[i].tipo == "Desconto_Variavel_Percentual")
                                {
                                    // Same detail reload as the branches above, again clearing the
                                    // shared list so only this promotion's EANs are compared.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    if (listaProdutosPromocao.Count > 0)
                                    {
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;
                                                }
                                            }
                                        }


                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            if (listaProdutos.Count > 0)
                                            {

                                                List<string> listaCodigoProdutos = new List<string>();


                                                for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                {
                                                    listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                }

                                                // Besides the truncated quantity and the limit, the
                                                // promotion's desconto value goes to the helper, and
                                                // how that value turns into each item's discount is
                                                // decided there.
                                                AplicarDescontoDescontoVariavelPercentual(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite, listaPromocaoScantech[i].desconto);


                                                for (int j = 0; j < listaProdutos.Count; j++)
                                                {
                                                    // N2 formats with the current culture and rounds to
                                                    // two places. Under pt-BR, a discount of 3.456
                                                    // becomes 3,46 and is stored as 3.46.
                                                    string desconto1 = listaProdutos[j].desconto.ToString("N2");
                                                    desconto1 = desconto1.Replace(".", "");
                                                    desconto1 = desconto1.Replace(',', '.');

                                                    conn.desconectar();
                                                    conn.conectar();
                                                    comando.Parameters.Clear();
                                                    comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                    comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                    comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                    comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                    comando.ExecuteNonQuery();
                                                    conn.desconectar();
                                                }
                                            }
                                        }

                                    }

                                }
                                //========================================= Fim - Desconto_Variavel_Percentual =================================================
                                //========================================= Inicio - Presente ==========================================================
                                if (listaPromocaoScantech[i].tipo == "Presente")
                                {
                                    // This branch loads two EAN sets for the current promotion:
                                    // the qualifying products from the detail table and the gift
                                    // products from the benefits table.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    // The benefits list is shared with the Desconto_Percentual
                                    // branch and is cleared here so only this promotion's gift
                                    // EANs remain.
                                    listaProdutosPromocaoBeneficios.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao Beneficio
                                    string varPromocao3 = "select EAN from PromocoesscanntechBeneficios where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao3 = new SqlCommand(varPromocao3, conn.conectar());
                                    varCommandPromocao3.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    // The benefits query reads only EAN, so gift rows carry no
                                    // quantity, and any gift unit in the sale counts.
                                    SqlDataReader dtrPromocao3 = varCommandPromocao3.ExecuteReader();

                                    if (dtrPromocao3.HasRows)
                                    {
                                        while (dtrPromocao3.Read())
                                        {

                                            produtosPresente objetoPromocao2 = new produtosPresente();


                                            objetoPromocao2.EAN = dtrPromocao3["EAN"].ToString();

                                            listaProdutosPromocaoBeneficios.Add(objetoPromocao2);
                                        }
                                    }
                                    conn.desconectar();

                                    // Only the qualifying rows decide whether this block runs.
                                    // With no detail rows the gift EANs are ignored, even when the
                                    // benefits table has rows for this promotion.
                                    if (listaProdutosPromocao.Count > 0)
                                    {

                                        //============
                                        // verifica se o Principal existe
                                        //============
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        //verifica se existe o principal

                                        //============
                                        // percore a venda
                                        //============
                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            //percore o principal que está na promocao
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                //verifica se o produto na venda é o mesmo do principal na promocao
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;

                                                }
                                            }
                                        }



                                        //============
                                        // verifica se o brinde existe
                                        //============
                                        decimal totalpesoBeneficio = 0;


                                        //============
                                        // percore a venda
                                        //============
                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            //percore o beneficio que está na promocao
                                            for (int a = 0; a < listaProdutosPromocaoBeneficios.Count; a++)
                                            {
                                                //verifica se o produto na venda é o mesmo do beneficio na promocao
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocaoBeneficios[a].EAN)
                                                {
                                                    // Gift items are tagged with the promotion as well,
                                                    // so they are written with its Codigo. An EAN listed
                                                    // both as qualifying and as gift adds to both
                                                    // totals.
                                                    totalpesoBeneficio = totalpesoBeneficio + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;

                                                }
                                            }
                                        }


                                        // verifica se vai aplicar os descontos da promocao
                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            // verifica se o presente existe para aplicar
                                            if (totalpesoBeneficio > 0)
                                            {
                                                // Two gates come before this: a qualifying quantity
                                                // at or above the threshold and at least one gift
                                                // unit in the sale. With a threshold of 2, two
                                                // qualifying units and no gift scanned, no helper
                                                // runs and nothing is written for this promotion.
                                                if (listaProdutos.Count > 0)
                                                {

                                                    List<string> listaCodigoProdutos = new List<string>();
                                                    List<string> listaCodigoProdutosPresente = new List<string>();


                                                    for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                    {
                                                        listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                    }

                                                    // The gift EAN list is built in the same way as the
                                                    // qualifying one and passed to the helper as a
                                                    // separate argument.
                                                    for (int k = 0; k < listaProdutosPromocaoBeneficios.Count; k++)
                                                    {
                                                        listaCodigoProdutosPresente.Add(listaProdutosPromocaoBeneficios[k].EAN);
                                                    }



                                                    // The helper gets both EAN lists, the truncated
                                                    // quantity, the limit and the promotion desconto.
                                                    // The write loop below then stores every item's
                                                    // desconto with the same N2 conversion as the
                                                    // percentage branch.
                                                    AplicarDescontoDescontoPresente(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite, listaPromocaoScantech[i].desconto, listaCodigoProdutosPresente);


                                                    for (int j = 0; j < listaProdutos.Count; j++)
                                                    {
                                                        string desconto1 = listaProdutos[j].desconto.ToString("N2");
                                                        desconto1 = desconto1.Replace(".", "");
                                                        desconto1 = desconto1.Replace(',', '.');

                                                        conn.desconectar();
                                                        conn.conectar();
                                                        comando.Parameters.Clear();
                                                        comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                        comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                        comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                        comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                        comando.ExecuteNonQuery();
                                                        conn.desconectar();
                                                    }
                                                }
                                            }
                                        }

                                    }

                                }
                                //========================================= Fim - Presente =============================================================


                                //========================================= Inicio - Desconto_Percentual ==========================================================
                                if (listaPromocaoScantech[i].tipo == "Desconto_Percentual")
                                {
                                    // Loads the same two EAN sets and applies the same gates as
                                    // the gift branch, a qualifying quantity at the threshold and
                                    // a benefit item present in the sale, before calling its own
                                    // helper.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    // Clearing the shared benefits list here drops gift EANs left
                                    // from an earlier gift or percentage promotion.
                                    listaProdutosPromocaoBeneficios.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao Beneficio
                                    string varPromocao3 = "select EAN from PromocoesscanntechBeneficios where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao3 = new SqlCommand(varPromocao3, conn.conectar());
                                    varCommandPromocao3.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao3 = varCommandPromocao3.ExecuteReader();

                                    if (dtrPromocao3.HasRows)
                                    {
                                        while (dtrPromocao3.Read())
                                        {

                                            produtosPresente objetoPromocao2 = new produtosPresente();


                                            objetoPromocao2.EAN = dtrPromocao3["EAN"].ToString();

                                            listaProdutosPromocaoBeneficios.Add(objetoPromocao2);
                                        }
                                    }
                                    conn.desconectar();

                                    if (listaProdutosPromocao.Count > 0)
                                    {

                                        //============
                                        // verifica se o Principal existe
                                        //============
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        //verifica se existe o principal

                                        //============
                                        // percore a venda
                                        //============
                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            //percore o principal que está na promocao
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                //verifica se o produto na venda é o mesmo do principal na promocao
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;

                                                }
                                            }
                                        }



                                        //============
                                        // verifica se o brinde existe
                                        //============
                                        decimal totalpesoBeneficio = 0;


                                        //============
                                        // percore a venda
                                        //============
                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            //percore o beneficio que está na promocao
                                            for (int a = 0; a < listaProdutosPromocaoBeneficios.Count; a++)
                                            {
                                                //verifica se o produto na venda é o mesmo do beneficio na promocao
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocaoBeneficios[a].EAN)
                                                {
                                                    // As in the gift branch, benefit items are tagged
                                                    // too, so a benefit item in the sale is written with
                                                    // this promotion's Codigo.
                                                    totalpesoBeneficio = totalpesoBeneficio + listaProdutos[z].qtd;
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;

                                                }
                                            }
                                        }


                                        // verifica se vai aplicar os descontos da promocao
                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            // verifica se o presente existe para aplicar
                                            if (totalpesoBeneficio > 0)
                                            {
                                                // Nothing is written for this promotion when no
                                                // benefit-table item is in the sale, even if the
                                                // qualifying quantity is met.
                                                if (listaProdutos.Count > 0)
                                                {

                                                    List<string> listaCodigoProdutos = new List<string>();
                                                    List<string> listaCodigoProdutosPresente = new List<string>();


                                                    for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                    {
                                                        listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                    }

                                                    for (int k = 0; k < listaProdutosPromocaoBeneficios.Count; k++)
                                                    {
                                                        listaCodigoProdutosPresente.Add(listaProdutosPromocaoBeneficios[k].EAN);
                                                    }



                                                    // The benefit EAN list is the last argument, in the
                                                    // same position as in the gift branch's call.
                                                    AplicarDescontoDescontoPercentual(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite, listaPromocaoScantech[i].desconto, listaCodigoProdutosPresente);


                                                    for (int j = 0; j < listaProdutos.Count; j++)
                                                    {
                                                        // Because every branch rewrites all items, the
                                                        // values left in VendaD after the loop are the
                                                        // in-memory state at the last promotion that reached
                                                        // its update loop.
                                                        string desconto1 = listaProdutos[j].desconto.ToString("N2");
                                                        desconto1 = desconto1.Replace(".", "");
                                                        desconto1 = desconto1.Replace(',', '.');

                                                        conn.desconectar();
                                                        conn.conectar();
                                                        comando.Parameters.Clear();
                                                        comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                        comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                        comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                        comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                        comando.ExecuteNonQuery();
                                                        conn.desconectar();
                                                    }
                                                }
                                            }
                                        }

                                    }

                                }
                                //========================================= Fim - Desconto_Percentual =============================================================

                                //========================================= Inicio - Desconto_Fixo_Valor=================================================
                                if (listaPromocaoScantech[i].tipo == "Desconto_Fixo_Valor")
                                {
                                    // A single-set branch like the fixed-price one: only
                                    // qualifying EANs are loaded, and the promotion desconto is
                                    // passed to the helper with the truncated quantity and limit.
                                    listaProdutosPromocao.Clear();
                                    conn.desconectar();
                                    //Busca Codigo de barras produto na promocao
                                    string varPromocao2 = "select EAN, isnull(Quantidade,0) Quantidade from PromocoesscanntechD where CodPromocoesScanntechC = @CodPromocoesScanntechC";
                                    conn.conectar();
                                    SqlCommand varCommandPromocao2 = new SqlCommand(varPromocao2, conn.conectar());
                                    varCommandPromocao2.Parameters.AddWithValue("@CodPromocoesScanntechC", listaPromocaoScantech[i].codigo);
                                    SqlDataReader dtrPromocao2 = varCommandPromocao2.ExecuteReader();

                                    if (dtrPromocao2.HasRows)
                                    {
                                        while (dtrPromocao2.Read())
                                        {

                                            produtosPromocaoScanntech objetoPromocao = new produtosPromocaoScanntech();

                                            objetoPromocao.EAN = dtrPromocao2["EAN"].ToString();
                                            objetoPromocao.quantidade = decimal.Parse(dtrPromocao2["Quantidade"].ToString());

                                            listaProdutosPromocao.Add(objetoPromocao);
                                        }
                                    }
                                    conn.desconectar();

                                    if (listaProdutosPromocao.Count > 0)
                                    {
                                        decimal totalPeso = 0;

                                        decimal quantidadePromocao = listaProdutosPromocao[0].quantidade;

                                        for (int z = 0; z < listaProdutos.Count; z++)
                                        {
                                            for (int a = 0; a < listaProdutosPromocao.Count; a++)
                                            {
                                                if (listaProdutos[z].codigoBarras == listaProdutosPromocao[a].EAN)
                                                {
                                                    totalPeso = totalPeso + listaProdutos[z].qtd;
                                                    // A product that belongs to several promotions ends
                                                    // up with the Codigo of the last promotion in loop
                                                    // order that contains it.
                                                    listaProdutos[z].codigoPromocaoScanntechC = listaPromocaoScantech[i].codigo;

                                                }
                                            }
                                        }


                                        if (totalPeso >= quantidadePromocao)
                                        {
                                            if (listaProdutos.Count > 0)
                                            {

                                                List<string> listaCodigoProdutos = new List<string>();

                                                for (int k = 0; k < listaProdutosPromocao.Count; k++)
                                                {
                                                    listaCodigoProdutos.Add(listaProdutosPromocao[k].EAN);
                                                }

                                                AplicarDescontoDescontoFixo(listaProdutos, listaCodigoProdutos, decimal.ToInt32(listaProdutosPromocao[0].quantidade), listaPromocaoScantech[i].limite, listaPromocaoScantech[i].desconto);

                                                // There is one round trip per item. For a sale of 20
                                                // items and three qualifying promotions this runs 60
                                                // UPDATE statements, each preceded by closing and
                                                // reopening conn.
                                                for (int j = 0; j < listaProdutos.Count; j++)
                                                {
                                                    // Same conversion as the other branches: under
                                                    // pt-BR, 1234.5 gives 1.234,50 and is stored as
                                                    // 1234.50.
                                                    string desconto1 = listaProdutos[j].desconto.ToString("N2");
                                                    desconto1 = desconto1.Replace(".", "");
                                                    desconto1 = desconto1.Replace(',', '.');


                                                    conn.desconectar();
                                                    conn.conectar();
                                                    comando.Parameters.Clear();
                                                    comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal, DescontoScanntech = 'S', CodPromocoesScanntechC = @CodPromocoesScanntechC where Codigo = @Codigo";
                                                    comando.Parameters.AddWithValue("@DescontoTotal", desconto1);
                                                    comando.Parameters.AddWithValue("@CodPromocoesScanntechC", listaProdutos[j].codigoPromocaoScanntechC ?? "");
                                                    comando.Parameters.AddWithValue("@Codigo", listaProdutos[j].codigoVendaD);
                                                    comando.ExecuteNonQuery();
                                                    conn.desconectar();
                                                }
                                            }
                                        }

                                    }
                                }
                                //========================================= Fim - Desconto_Fixo_Valor=================================================


                            }

                        }


                    }
                }
            }
            //ve desconto e aplica nas grids
            conn.desconectar();
            // Runs whether or not any promotion applied. It reads the sale code from txbVenda.Text
            // rather than the method's argument, so the grid gets the discounts stored for the
            // sale shown in that box. isnull turns a NULL discount into 0, so the parse below does
            // not fail on items without one.
            string varDesconto = "select Iten, CodProduto, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
            conn.conectar();
            SqlCommand varCommandDesconto = new SqlCommand(varDesconto, conn.conectar());
            varCommandDesconto.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text);
            SqlDataReader dtrDesconto = varCommandDesconto.ExecuteReader();

            if (dtrDesconto.HasRows)
            {
                while (dtrDesconto.Read())
                {
                    // Only positive discounts are copied, so a grid row whose stored discount is 0
                    // keeps whatever column 13 showed before.
                    decimal desconto = decimal.Parse(dtrDesconto["DescontoTotal"].ToString());

                    if (desconto > 0)
                    {
                        // Grid rows are matched by item number in column 0 and product code in
                        // column 1, both compared as text. Every matching row is updated, not only
                        // the first, and the value is written with N2 in the current culture.
                        for (int z = 0; z < dgvProdutoaa.Rows.Count; z++)
                        {
                            if (dgvProdutoaa.Rows[z].Cells[0].Value.ToString() == dtrDesconto["Iten"].ToString())
                                if (dgvProdutoaa.Rows[z].Cells[1].Value.ToString() == dtrDesconto["CodProduto"].ToString())
                                    dgvProdutoaa.Rows[z].Cells[13].Value = desconto.ToString("N2");

                        }

                    }
                }
            }

            conn.desconectar();

            // Totals are recomputed after column 13 changes so they include the new discounts.
            atualizaTotais();

        }
        private void verificaDescontoProgressivo(string codigoVendaC) // aplica o desconto progressivo nos itens da venda
        {


            // Both lists are filled straight from the readers with Convert, so a NULL in any
            // loaded column without an ISNULL default makes Convert throw an InvalidCastException.
            var listaProdutos = new List<produtosVendaDesconto>();

            var listaProdutosDesconto = new List<produtosDesconto>();

            // busca os produtos da venda
            conn.desconectar();
            // Only item, product and quantity are read; prices and existing discounts are not.
            // CalcularDesconto receives just these values and the ProdutoPreco settings.
            string varProdutos = "SELECT Iten, CodProduto, Quantidade FROM VendaD WHERE CodigoVendaC = @CodigoVendaC";
            conn.conectar();
            SqlCommand varComandProdutos = new SqlCommand(varProdutos, conn.conectar());
            varComandProdutos.Parameters.AddWithValue("@CodigoVendaC", codigoVendaC);
            SqlDataReader varDrProdutos = varComandProdutos.ExecuteReader();
            while (varDrProdutos.Read())
            {
                listaProdutos.Add(new produtosVendaDesconto
                {
                    iten = Convert.ToInt32(varDrProdutos["Iten"]),
                    codigoProduto = Convert.ToInt32(varDrProdutos["CodProduto"]),
                    quantidade = Convert.ToDecimal(varDrProdutos["Quantidade"])
                });
            }
            conn.desconectar();

            // Returning here also prevents an empty IN () list below, which SQL Server would
            // reject as a syntax error.
            if (listaProdutos.Count == 0) // se não tiver produtos na lista para os descontos não faz nada
                return;

            // busca os produtos desconto
            string varCodigosP = string.Join(",", listaProdutos.Select(p => p.codigoProduto));
            // The IN list is the sale's integer product codes joined by commas, so items of
            // products 12, 15 and 12 give 12,15,12, and repeats are harmless inside IN. A NULL
            // Multiplo becomes 2 and a NULL ValorDescontoMultiplo becomes 0. Products with no
            // ProdutoPreco row for the company are absent from the result.
            string varProdutosDesconto = @"
        SELECT CodProduto, ISNULL(Multiplo, 2) AS Multiplo, ISNULL(ValorDescontoMultiplo, 0) AS ValorDescontoMultiplo
        FROM ProdutoPreco
        WHERE CodEmp = @CodEmp AND CodProduto IN (" + varCodigosP + @")
    ";
            conn.conectar();
            SqlCommand varCommandProdutoDesconto = new SqlCommand(varProdutosDesconto, conn.conectar());
            // The company comes from parametros.CodEmpresa, so each company has its own multiple
            // and discount settings.
            varCommandProdutoDesconto.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
            SqlDataReader varDrProdutoDesconto = varCommandProdutoDesconto.ExecuteReader();
            while (varDrProdutoDesconto.Read())
            {
                listaProdutosDesconto.Add(new produtosDesconto
                {
                    codigoProduto = Convert.ToInt32(varDrProdutoDesconto["CodProduto"]),
                    multiplo = Convert.ToInt32(varDrProdutoDesconto["Multiplo"]),
                    descontoMultiplo = Convert.ToDecimal(varDrProdutoDesconto["ValorDescontoMultiplo"])
                });
            }
            conn.desconectar();

            // When none of the sale's products has a settings row, the method ends before the
            // waiting form exists, so nothing is left on screen.
            if (listaProdutosDesconto.Count == 0) // se não tiver produtos na lista de desconto não faz nada
                return;

            // Aplica os descontos
            Aplicacoes.AplicandoDesconto apl = new Aplicacoes.AplicandoDesconto(); // tela apslicando desconto
            // Show is non-modal, so the method continues at once. Refresh makes the form paint
            // now, before the work below keeps the UI thread busy.
            apl.Show(); // mostra a tela
            apl.Refresh(); // atualiza



            // Only entries with a positive descontoAplicado are kept. An item whose computed
            // discount is 0 is neither saved nor changed in the grid and keeps any discount it
            // already had.
            var produtosComDesconto = CalcularDesconto(listaProdutos, listaProdutosDesconto)
                .Where(x => x.descontoAplicado > 0)
                .ToList();

            // Atualiza os descontos no banco
            if (produtosComDesconto.Count > 0)
            {
                conn.conectar();
                // The UPDATE statements are collected in one StringBuilder, one line per
                // discounted item, and sent together below.
                var comandoSql = new System.Text.StringBuilder();

                foreach (var item in produtosComDesconto)
                {
                    // InvariantCulture always gives '.' as the decimal separator and no grouping,
                    // so 1234.5 is written into the SQL as 1234.50. The pattern also rounds to two
                    // places, so 2.345 becomes 2.35.
                    string descontoEmString = item.descontoAplicado.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

                    // Tudo vai pra uma string só
                    comandoSql.AppendLine(
                        $"UPDATE VendaD SET DescontoTotal = {descontoEmString} WHERE Iten = {item.iten} AND CodProduto = {item.codigoProduto} AND CodigoVendaC = @CodigoVendaC;"
                    );
                }

                // All statements go to the server as one batch in a single ExecuteNonQuery.
                // @CodigoVendaC is declared once and shared by every statement, and each row is
                // chosen by item, product and sale together.
                SqlCommand comandExecute = new SqlCommand(comandoSql.ToString(), conn.conectar());
                comandExecute.Parameters.AddWithValue("@CodigoVendaC", codigoVendaC);
                comandExecute.ExecuteNonQuery();

                conn.desconectar();
            }

            // aplica desconto nas grid
            foreach (var item in produtosComDesconto)
            {
                // Same column layout as the promotion method: item in column 0, product in column
                // 1, and the discount written to column 13 with N2 in the current culture.
                for (int i = 0; i < dgvProdutoaa.Rows.Count; i++)
                {
                    if (dgvProdutoaa.Rows[i].Cells[0].Value.ToString() == item.iten.ToString() &&
                        dgvProdutoaa.Rows[i].Cells[1].Value.ToString() == item.codigoProduto.ToString())
                    {
                        dgvProdutoaa.Rows[i].Cells[13].Value = item.descontoAplicado.ToString("N2");
                    }
                }
            }

            // Rows are recolored and totals recomputed so both reflect the new discounts, and only
            // then is the waiting form hidden.
            atualizaCorLinhaDataGridView();
            atualizaTotais();
            apl.Hide();
        }
    }
}
