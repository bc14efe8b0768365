/*
 * Discount rules on sale lines, a gift-bonus pass that edits both the product grid and the VendaD
 * table, and a set of menu handlers for the PDV form. The discount methods take a list of sale
 * lines and promotion barcode lists, and write each discount into the lines' desconto or
 * descontoAplicado fields in place. They share one combo count: the summed quantity of promo lines
 * divided by the units needed per combo, capped when a limit is set. calculaBonificacao reads its
 * rules through conn and the shared comando, updates grid cells and VendaD rows, and then calls
 * atualizaTotais. The remaining handlers open dialogs behind permission checks, recolour
 * discounted grid rows, and route menu choices to existing handlers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Totals the quantity per product code and splits each rule's discount across the lines in
        /// proportion to their quantity. Example: lines of product 10 with quantities 2 and 3 give
        /// a total of 5. With multiplo 2 and descontoMultiplo 1.50 that is 2 multiples and 3.00 of
        /// discount, or 0.60 per unit. The first line gets 1.20 and the second 1.80.
        /// </summary>
        private List<produtosVendaDesconto> CalcularDesconto(List<produtosVendaDesconto> produtosVenda, List<produtosDesconto> produtosDesconto)
        {
            // Quantities are summed per code first, so a product split over several lines counts
            // its multiples once over the combined quantity rather than per line.
            var quantidadeTotalPorCodigo = new Dictionary<int, decimal>();

            foreach (var produtoVenda in produtosVenda)
            {
                if (!quantidadeTotalPorCodigo.ContainsKey(produtoVenda.codigoProduto))
                {
                    quantidadeTotalPorCodigo[produtoVenda.codigoProduto] = 0;
                }
                quantidadeTotalPorCodigo[produtoVenda.codigoProduto] += produtoVenda.quantidade;
            }

            foreach (var produtoVenda in produtosVenda)
            {
                // Only the first rule with a matching code is used; any later rules for the same
                // code are ignored.
                var produtoDesconto = produtosDesconto.FirstOrDefault(p => p.codigoProduto == produtoVenda.codigoProduto);
                if (produtoDesconto != null)
                {
                    var quantidadeTotal = quantidadeTotalPorCodigo[produtoVenda.codigoProduto];
                    // The cast truncates toward zero, so 5 / 2 gives 2 multiples. A multiplo of
                    // zero makes the decimal division throw.
                    var multiplos = (int)(quantidadeTotal / produtoDesconto.multiplo);
                    var descontoTotal = multiplos * produtoDesconto.descontoMultiplo;
                    // Discount per unit over the combined quantity. If that quantity is zero, the
                    // division throws DivideByZeroException.
                    var percentualDescontoPorItem = descontoTotal / quantidadeTotal;

                    // Each line gets its share by its own quantity, so the shares across lines of
                    // one code add back up to descontoTotal.
                    produtoVenda.descontoAplicado = produtoVenda.quantidade * percentualDescontoPorItem;
                    produtoVenda.quantidadeDescontada = produtoVenda.quantidade;
                }
                else
                {
                    // Lines with no rule are reset to zero so values from an earlier call are not
                    // left on them.
                    produtoVenda.descontoAplicado = 0;
                    produtoVenda.quantidadeDescontada = 0;
                }
            }

            // Returns the same list instance that was passed in, with its items changed in place.
            return produtosVenda;
        }





        /// <summary>
        /// Applies valorDesconto as a percentage off the unit price, for up to
        /// QuantidadeNecessariaPorCombo × combos units, in list order. Example: combo size 3, limit
        /// 1, two promo lines of quantity 2 at price 10, and valorDesconto 10. The total of 4 gives
        /// 1 combo and 3 eligible units. The first line gets 10×10/100×2 = 2.00 and the second is
        /// capped to 1 unit for 1.00.
        /// </summary>
        public void AplicarDescontoDescontoVariavelPercentual(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda, decimal valorDesconto)
        {
            // Lines are matched by barcode membership and keep the order of the input list, which
            // decides which lines get the discount first.
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                // The cast truncates, so 7 units with a combo size of 3 give 2 combos. A combo
                // size of zero makes the division throw.
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                // For a non-negative total this gives the same count as the truncating cast above,
                // but with no cap.
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }

            decimal descontoTotal = valorDesconto;

            // Units eligible for the discount; zero when no full combo was reached.
            decimal quantidadeTotalDaPromocao = QuantidadeNecessariaPorCombo * TotalCombos;

            // When valorDesconto is zero or negative nothing is written, and lines keep whatever
            // desconto they already had.
            if (descontoTotal > 0)
            {
                decimal percentualDescontoPorItem = totalQuantidade > 0 ? descontoTotal / totalQuantidade : 0;

                foreach (var produto in produtosDesconto)
                {
                    if (quantidadeTotalDaPromocao > 0)
                    {
                        decimal qtdDesc = produto.qtd;

                        // Limita a quantidade descontada ao que resta da promoção
                        if (qtdDesc > quantidadeTotalDaPromocao)
                        {
                            qtdDesc = quantidadeTotalDaPromocao;
                        }
                        // valorDesconto is read as a percentage of precounitario, multiplied by
                        // the units allowed on this line.
                        decimal novoDesconto = (produto.precounitario * valorDesconto) / 100 * qtdDesc;
                        produto.desconto = novoDesconto;
                        // The full line quantity is subtracted, not qtdDesc, so after a capped
                        // line the remainder is zero or below and later lines are left untouched.
                        quantidadeTotalDaPromocao -= produto.qtd;
                    }

                }
            }
        }

        /// <summary>
        /// The promo lines decide how many combos were reached, and each combo then makes one unit
        /// of a gift line free, with the discount equal to its unit price. Example: 2 combos and a
        /// gift line of quantity 3 at 5.00 give qtdDesc 2 and a discount of 10.00. The count then
        /// becomes 2 − 3 = −1, so no further gift lines are touched. valorDesconto does not enter
        /// the discount amount here.
        /// </summary>
        public void AplicarDescontoDescontoPresente(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda, decimal valorDesconto, List<string> produtosPresente)
        {
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            // Gift lines are picked by their own barcode list. A barcode in both lists counts
            // toward the combos and can also receive the gift discount.
            var produtosPresenteAtt = produtos.Where(p => produtosPresente.Contains(p.codigoBarras)).ToList();
            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }

            decimal descontoTotal = valorDesconto;

            decimal percentualDescontoPorItem = totalQuantidade > 0 ? descontoTotal / totalQuantidade : 0;

            foreach (var produto in produtosPresenteAtt)
            {
                // TotalCombos serves here as the number of free units still to hand out; gift
                // lines reached after it hits zero keep their previous desconto.
                if (TotalCombos > 0)
                {
                    decimal qtdDesc = produto.qtd;

                    // Limita a quantidade descontada ao número de combos restantes
                    if (qtdDesc > TotalCombos)
                    {
                        qtdDesc = TotalCombos;
                    }
                    // Unit price times free units is the value of those units, so they are fully
                    // discounted.
                    decimal novoDesconto = (produto.precounitario * qtdDesc);
                    produto.desconto = novoDesconto;
                    // The remainder drops by the whole line quantity, rounded up to a whole
                    // number.
                    TotalCombos -= (int)Math.Ceiling(produto.qtd);

                }
            }
        }

        /// <summary>
        /// Same combo count and gift-line walk as AplicarDescontoDescontoPresente, but each free
        /// unit gets valorDesconto percent off instead of its full price. Example: 1 combo and a
        /// gift line of quantity 2 at 20.00 with valorDesconto 50 give qtdDesc 1 and a discount of
        /// 20×50/100×1 = 10.00.
        /// </summary>
        public void AplicarDescontoDescontoPercentual(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda, decimal valorDesconto, List<string> produtosPresente)
        {
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            var produtosPresenteAtt = produtos.Where(p => produtosPresente.Contains(p.codigoBarras)).ToList();
            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }

            decimal descontoTotal = valorDesconto;

            // quantidadeTotalDaPromocao is not used to limit the gift lines; the cap below is the
            // remaining combo count.
            decimal quantidadeTotalDaPromocao = QuantidadeNecessariaPorCombo * TotalCombos;

            decimal percentualDescontoPorItem = totalQuantidade > 0 ? descontoTotal / totalQuantidade : 0;

            foreach (var produto in produtosPresenteAtt)
            {
                if (TotalCombos > 0)
                {
                    decimal qtdDesc = produto.qtd;

                    // Limita a quantidade descontada ao número de combos restantes
                    if (qtdDesc > TotalCombos)
                    {
                        qtdDesc = TotalCombos;
                    }
                    // Percentage of the unit price times the units capped to the remaining combos.
                    decimal novoDesconto = (produto.precounitario * valorDesconto) / 100 * qtdDesc;
                    produto.desconto = novoDesconto;
                    // The remaining count drops by the line quantity rounded up, so a line of 1.5
                    // uses up 2.
                    TotalCombos -= (int)Math.Ceiling(produto.qtd);

                }
            }
        }

        /// <summary>
        /// Buy-X-pay-less discount: one unit's price per combo is spread over the combo's units,
        /// then the rounded total is reconciled on the last discounted line. Example: combo size 3
        /// and price 9.00 give 3.00 per unit, so three eligible units receive 9.00 in total, the
        /// price of one unit.
        /// </summary>
        public void AplicarDescontoLevaPaga(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda)
        {
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }
            decimal descontoTotal = 0.0M;

            string indexDesconto = "";
            string codigoPromocaoScanntechC = "";
            foreach (var produto in produtosDesconto)
            {
                // Overwritten on every pass, so it ends as the unit price of the last promo line
                // in list order, or 0 when there are none.
                descontoTotal = produto.precounitario;

            }

            decimal quantidadeTotalDaPromocao = QuantidadeNecessariaPorCombo * TotalCombos;

            decimal descontoTotalAplicado = 0;

            // Per-unit share of that price. Example: 10.00 over 3 gives 3.3333…, whose line totals
            // need rounding later.
            decimal percentualDescontoPorItem = descontoTotal / QuantidadeNecessariaPorCombo;

            foreach (var produto in produtosDesconto)
            {
                if (quantidadeTotalDaPromocao > 0)
                {
                    // The same per-unit amount is used for every promo line, whatever that line's
                    // own price.
                    decimal novoDesconto1 = percentualDescontoPorItem;
                    decimal qtdDesc = produto.qtd;

                    // Limita a quantidade descontada ao que resta da promoção
                    if (produto.qtd > quantidadeTotalDaPromocao)
                    {
                        qtdDesc = quantidadeTotalDaPromocao;
                    }

                    produto.desconto = novoDesconto1 * qtdDesc;
                    // Running total of what was written, kept unrounded for the reconciliation
                    // below.
                    descontoTotalAplicado += novoDesconto1 * qtdDesc;

                    // Remembers the last discounted line and its Scanntech promotion code; the
                    // correction is applied to that line and matched on that code.
                    indexDesconto = produto.item;
                    codigoPromocaoScanntechC = produto.codigoPromocaoScanntechC;

                    // The full quantity is subtracted, so once a line is capped no later line is
                    // discounted.
                    quantidadeTotalDaPromocao -= produto.qtd;
                }
            }

            // CORREÇÃO DO DESCONTO
            decimal SomaDesconto = 0M;

            // Adds up, across the whole sale list, every positive discount carrying the remembered
            // promotion code, each rounded to 2 places away from zero. Lines from other calls that
            // share the code are included too.
            for (int i = 0; i < produtos.Count; i++)
            {
                if (produtos[i].desconto > 0)
                {
                    if (produtos[i].codigoPromocaoScanntechC == codigoPromocaoScanntechC)
                    {
                        decimal desconto = decimal.Parse(Math.Round(produtos[i].desconto, 2, MidpointRounding.AwayFromZero).ToString());
                        SomaDesconto += desconto;
                    }
                }

            }

            // The unrounded applied total is compared with the sum of the rounded values, so the
            // two differ whenever rounding changed any line.
            if (decimal.Parse(descontoTotalAplicado.ToString()) != SomaDesconto)
            {
                decimal Correcao = 0M;
                if (decimal.Parse(descontoTotalAplicado.ToString()) > SomaDesconto)
                {
                    Correcao = decimal.Parse(descontoTotalAplicado.ToString()) - SomaDesconto;

                    if (Correcao > 0)
                    {
                        // Finds the remembered line by its item value; 0 is used if it is not
                        // found, and no change is written in that case.
                        decimal DescontoOld = produtos.FirstOrDefault(p => p.item == indexDesconto)?.desconto ?? 0;
                        // The difference is subtracted from that line's discount.
                        decimal NovoDesconto = DescontoOld - decimal.Parse(Correcao.ToString());
                        var item = produtos.FirstOrDefault(p => p.item == indexDesconto);
                        if(item != null)
                        {
                            item.desconto = NovoDesconto;

                        }

                    }
                }
                else
                {
                    // In this branch the difference is also subtracted from the remembered line's
                    // discount.
                    Correcao = SomaDesconto - decimal.Parse(descontoTotalAplicado.ToString());

                    if (Correcao > 0)
                    {
                        decimal DescontoOld = produtos.FirstOrDefault(p => p.item == indexDesconto)?.desconto ?? 0;
                        decimal NovoDesconto = DescontoOld - decimal.Parse(Correcao.ToString());
                        var item = produtos.FirstOrDefault(p => p.item == indexDesconto);
                        if(item != null)
                        {
                            item.desconto = NovoDesconto;

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fixed combo price: each eligible unit is discounted by its unit price minus the combo
        /// price's share per unit. Example: 3 units for 12.00 give a share of 4.00. A product at
        /// 5.00 then gets 1.00 off per unit, or 3.00 for three units, so the combo totals 12.00.
        /// </summary>
        public void AplicarDescontoPrecoFixo(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda, decimal DescontoPorCombo)
        {
            // Filtra produtos que estão na lista de promoção
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }

            // Calcula o desconto total com base no número de combos e o desconto por combo
            decimal descontoTotal = TotalCombos * DescontoPorCombo;

            // Calcula o desconto por unidade considerando a quantidade necessária por combo
            decimal percentualDescontoPorItem = DescontoPorCombo / QuantidadeNecessariaPorCombo;

            // Aplica o desconto se houver algum combo e o desconto total for maior que zero
            if (descontoTotal > 0)
            {
                decimal totalQuantidade2 = produtosDesconto.Sum(p => p.qtd);
                // Calcula a quantidade total de produtos na promoção com base nos combos válidos
                decimal quantidadeTotalDaPromocao = QuantidadeNecessariaPorCombo * TotalCombos;

                // Lines are taken in list order, and each draws from the remaining eligible units
                // until they run out.
                foreach (var produto in produtosDesconto)
                {
                    if (quantidadeTotalDaPromocao > 0)
                    {
                        // Calcula o novo preço subtraindo o percentual de desconto por item
                        decimal novoDesconto1 = produto.precounitario;
                        decimal novoPreco = novoDesconto1 - percentualDescontoPorItem; // Desconto aplicado ao preço unitário

                        // qtdDesc is the line quantity capped to the units still eligible for the
                        // combo price.
                        decimal qtdDesc = produto.qtd;

                        // Limita a quantidade descontada ao que resta da promoção
                        if (produto.qtd > quantidadeTotalDaPromocao)
                        {
                            qtdDesc = quantidadeTotalDaPromocao;
                        }

                        // Aplica o novo preço no campo desconto
                        produto.desconto = novoPreco * qtdDesc;

                        // Decrementa a quantidade total da promoção restante
                        quantidadeTotalDaPromocao -= produto.qtd;
                    }
                }
            }
        }


        /// <summary>
        /// Fixed discount per combo, spread evenly over its units. Example: 2.00 per combo of 4
        /// gives 0.50 per unit. Two lines of quantity 3 total 6, so 1 combo and 4 eligible units.
        /// The first line gets 1.50 and the second, capped to 1 unit, gets 0.50, for 2.00 in all.
        /// </summary>
        public void AplicarDescontoDescontoFixo(List<produtosVenda> produtos, List<string> produtosPromocao, int QuantidadeNecessariaPorCombo, int LimiteDeCombosPorVenda, decimal DescontoPorCombo)
        {
            // Filtra produtos que estão na lista de promoção
            var produtosDesconto = produtos.Where(p => produtosPromocao.Contains(p.codigoBarras)).ToList();

            // Calcula o total de quantidade dos produtos que contém na lista de promoção
            decimal totalQuantidade = produtosDesconto.Sum(p => p.qtd);

            int TotalCombos = 0;

            // Verifica se há um limite de combos
            if (LimiteDeCombosPorVenda > 0)
            {
                TotalCombos = (int)(totalQuantidade / QuantidadeNecessariaPorCombo);
                // Limita o número de combos aos permitidos pelo limite
                if (TotalCombos >= LimiteDeCombosPorVenda)
                {
                    TotalCombos = LimiteDeCombosPorVenda;
                }
            }
            else
            {
                TotalCombos = (int)Math.Floor(totalQuantidade / QuantidadeNecessariaPorCombo);
            }

            // Calcula o desconto total com base no número de combos e o desconto por combo
            decimal descontoTotal = TotalCombos * DescontoPorCombo;

            // Calcula o desconto por unidade considerando a quantidade necessária por combo
            decimal percentualDescontoPorItem = DescontoPorCombo / QuantidadeNecessariaPorCombo;

            // Aplica o desconto se houver algum combo e o desconto total for maior que zero
            if (descontoTotal > 0)
            {
                decimal totalQuantidade2 = produtosDesconto.Sum(p => p.qtd);
                // Calcula a quantidade total de produtos na promoção com base nos combos válidos
                decimal quantidadeTotalDaPromocao = QuantidadeNecessariaPorCombo * TotalCombos;

                // Lines past the eligible units keep their previous desconto, because nothing is
                // written to them.
                foreach (var produto in produtosDesconto)
                {
                    if (quantidadeTotalDaPromocao > 0)
                    {
                        // Preço unitário original do produto
                        decimal precoOriginal = produto.precounitario;


                        // Units on this line that fall within the combos; the rest of the line is
                        // charged in full.
                        decimal qtdDesc = produto.qtd;
                        // Limita a quantidade descontada ao que resta da promoção
                        if (produto.qtd > quantidadeTotalDaPromocao)
                        {
                            qtdDesc = quantidadeTotalDaPromocao;
                        }

                        // Aplica o desconto por unidade no campo desconto
                        produto.desconto = percentualDescontoPorItem * qtdDesc;

                        // Decrementa a quantidade total da promoção restante
                        quantidadeTotalDaPromocao -= produto.qtd;
                    }
                }
            }
        }


        /// <summary>
        /// For the sale codigoVendaC, checks each active "Leve X e ganhe Y" rule. When the sale
        /// holds every required quantity, the value of the gift units is taken off one grid row of
        /// the gift product, and the rule code is stamped on all of that product's rows, both in
        /// the grid and in VendaD.
        /// </summary>
        private void calculaBonificacao(string codigoVendaC)
        {
            try
            {
                // The date is passed as a yyyy-MM-dd string and compared in SQL with DataInicio
                // and DataFim, with both ends inclusive.
                string dataAtual = DateTime.Now.ToString("yyyy-MM-dd");
                List<bonificacaoC> bonificao = new List<bonificacaoC>();
                List<bonificacaoProduto> bonificacaoProdutos = new List<bonificacaoProduto>();
                conn.desconectar();
                // The query keeps only rules of this company that are not inactive, and computes
                // an S/N flag for today's date window.
                string buscaBonificacao = "select Codigo, Tipo, Descricao, CodProduto, isnull(Quantidade,0) Quantidade, case when DataInicio <= @dataAtual and DataFim >= @dataAtual then 'S' else 'N' end as DataBonificacao from BonificacaoC where CodEmp = @codEmp and Inativo = 'N'";
                conn.conectar();
                // Each query first calls conn.desconectar and then builds its command on the
                // connection returned by conn.conectar.
                SqlCommand comBonificacao = new SqlCommand(buscaBonificacao, conn.conectar());
                comBonificacao.Parameters.AddWithValue("@dataAtual", dataAtual);
                comBonificacao.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                SqlDataReader dtrBonificacao = comBonificacao.ExecuteReader();
                if (dtrBonificacao.HasRows)
                {
                    while (dtrBonificacao.Read())
                    {
                        bonificacaoC bonificacaoC = new bonificacaoC();
                        // Rules outside their date window are dropped here, so the rest of the
                        // method only sees rules valid today.
                        if (dtrBonificacao["DataBonificacao"].ToString() == "S")
                        {
                            bonificacaoC.codigo = dtrBonificacao["Codigo"].ToString();
                            bonificacaoC.tipo = dtrBonificacao["Tipo"].ToString();
                            bonificacaoC.descricao = dtrBonificacao["Descricao"].ToString();
                            // The query turns a null Quantidade into 0, so the parse always
                            // receives a number.
                            bonificacaoC.quantidade = decimal.Parse(dtrBonificacao["Quantidade"].ToString());
                            bonificacaoC.codProduto = dtrBonificacao["CodProduto"].ToString();
                            bonificao.Add(bonificacaoC);
                        }
                    }
                }
                if (bonificao.Count > 0)
                {

                    for (int i = 0; i < bonificao.Count; i++)
                    {
                        // Only rules of this exact Tipo text are processed; any other type is read
                        // but ignored.
                        if (bonificao[i].tipo == "Leve X e ganhe Y")
                        {
                            // Cleared for each rule so requirements from the previous rule are not
                            // checked again.
                            bonificacaoProdutos.Clear();
                            conn.desconectar();
                            string buscaBonificacaoProdutos = "select CodProduto, Quantidade from BonificacaoProduto where CodBonificacaoC = @codBonificacao";
                            conn.conectar();
                            SqlCommand comBonificacaoProdutos = new SqlCommand(buscaBonificacaoProdutos, conn.conectar());
                            comBonificacaoProdutos.Parameters.AddWithValue("@codBonificacao", bonificao[i].codigo);
                            SqlDataReader dtrBonificacaoProdutos = comBonificacaoProdutos.ExecuteReader();
                            if (dtrBonificacaoProdutos.HasRows)
                            {
                                while (dtrBonificacaoProdutos.Read())
                                {
                                    bonificacaoProduto bonifProd = new bonificacaoProduto();
                                    decimal quantidade = decimal.Parse(dtrBonificacaoProdutos["Quantidade"].ToString());
                                    bonifProd.codProduto = dtrBonificacaoProdutos["CodProduto"].ToString();
                                    bonifProd.quantidade = quantidade;
                                    bonificacaoProdutos.Add(bonifProd);
                                }
                            }
                            if (bonificacaoProdutos.Count > 0)
                            {
                                for (int k = 0; k < bonificacaoProdutos.Count; k++)
                                {
                                    decimal quantidade = 0;
                                    conn.desconectar();
                                    // Sums the sold quantity of the required product over every
                                    // line of this sale, giving 0 when it is absent.
                                    string consultaVenda = "select isnull(sum(isnull(Quantidade,0)),0) Quantidade from VendaD where CodProduto = @codProduto and CodigoVendaC = @codigoVendaC";
                                    conn.conectar();
                                    SqlCommand comVenda = new SqlCommand(consultaVenda, conn.conectar());
                                    comVenda.Parameters.AddWithValue("@codProduto", bonificacaoProdutos[k].codProduto);
                                    comVenda.Parameters.AddWithValue("@codigoVendaC", codigoVendaC);
                                    SqlDataReader dtrVenda = comVenda.ExecuteReader();
                                    if (dtrVenda.HasRows)
                                    {
                                        while (dtrVenda.Read())
                                        {
                                            quantidade = decimal.Parse(dtrVenda["Quantidade"].ToString());
                                        }
                                    }
                                    // A requirement is met when the sold quantity is at least the
                                    // required one, e.g. 3 sold against 2 required.
                                    if (quantidade >= bonificacaoProdutos[k].quantidade)
                                        bonificacaoProdutos[k].bateuQuantidade = true;
                                    else
                                        bonificacaoProdutos[k].bateuQuantidade = false;
                                }
                            }
                            // Stays 0 only if every requirement is met. It also stays 0 when the
                            // rule lists no products, so such a rule goes on to grant the gift.
                            int bateuTudoV = 0;
                            for (int o = 0; o < bonificacaoProdutos.Count; o++)
                            {
                                if (bateuTudoV == 0)
                                {
                                    if (!bonificacaoProdutos[o].bateuQuantidade)
                                        bateuTudoV = 1;
                                }
                            }
                            if (bateuTudoV == 0)
                            {
                                decimal precoVenda = 0;
                                conn.desconectar();
                                // If several price rows match, the last one read is kept; with
                                // none, the price stays 0.
                                string consultaPreco = "select isnull(PrecoVenda,0) as PrecoVenda from ProdutoPreco where CodProduto = @codProduto and CodEmp = @codEmp";
                                conn.conectar();
                                SqlCommand comPreco = new SqlCommand(consultaPreco, conn.conectar());
                                comPreco.Parameters.AddWithValue("@codProduto", bonificao[i].codProduto);
                                comPreco.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                                SqlDataReader dtrPreco = comPreco.ExecuteReader();
                                if (dtrPreco.HasRows)
                                {
                                    while (dtrPreco.Read())
                                    {
                                        precoVenda = decimal.Parse(dtrPreco["PrecoVenda"].ToString());
                                    }
                                }
                                // Value of the gift: unit price times the bonus quantity, e.g.
                                // 4.50 × 2 = 9.00.
                                precoVenda = (precoVenda * bonificao[i].quantidade);
                                bool finalizadorBonificacao = false;
                                // Column 1 of the grid holds the product code, compared as text
                                // with the gift product code.
                                for (int cont = 0; cont < dgvProdutoaa.Rows.Count; cont++)
                                {
                                    if (dgvProdutoaa.Rows[cont].Cells[1].Value.ToString() == bonificao[i].codProduto)
                                    {
                                        // The cent is taken off again on each matching row, so
                                        // 9.00 becomes 8.99 at the first match and 8.98 at the
                                        // second. The literal is parsed with the current culture
                                        // and relies on a comma decimal separator.
                                        precoVenda = (precoVenda - decimal.Parse("0,01"));
                                        // Column 6 is the line total, column 5 the quantity,
                                        // column 0 the item number and column 12 the bonus or
                                        // discount marker.
                                        decimal total = decimal.Parse(dgvProdutoaa.Rows[cont].Cells[6].Value.ToString());
                                        decimal qtd = decimal.Parse(dgvProdutoaa.Rows[cont].Cells[5].Value.ToString());
                                        string item = dgvProdutoaa.Rows[cont].Cells[0].Value.ToString();
                                        var DescPerfil = dgvProdutoaa.Rows[cont].Cells[12].Value;
                                        // Because && binds tighter than ||, the quantity test
                                        // applies only together with the null marker. The right
                                        // side is an object reference comparison with the empty
                                        // string literal.
                                        if (qtd >= bonificao[i].quantidade && DescPerfil == null || DescPerfil == (object)"")
                                        {
                                            // The flag lets only the first qualifying row of this
                                            // rule receive the price reduction.
                                            if (!finalizadorBonificacao)
                                            {
                                                dgvProdutoaa.Rows[cont].Cells[6].Value = (total - precoVenda).ToString("N2");
                                                dgvProdutoaa.Rows[cont].Cells[12].Value = bonificao[i].codigo;
                                                string totalNovo = (total - precoVenda).ToString("N2");
                                                // Turns the culture-formatted N2 text into
                                                // dot-decimal form for SQL, e.g. "1.234,56" becomes
                                                // "1234,56" and then "1234.56"; this expects '.' for
                                                // thousands and ',' for decimals.
                                                totalNovo = totalNovo.Replace(".", "");
                                                totalNovo = totalNovo.Replace(',', '.');
                                                conn.desconectar();
                                                conn.conectar();
                                                // comando is shared with the rest of the form, so
                                                // its parameters are cleared before and after use to
                                                // keep earlier values from carrying over.
                                                comando.Parameters.Clear();
                                                comando.CommandText = "update VendaD set " +
                                                                      " PrecoTotal = @precoTotal, CodBonificacaoC = @codBonificacao " +
                                                                      "where Iten = @item and CodProduto = @codProduto and CodigoVendaC = @codigoVendaC";
                                                comando.Parameters.AddWithValue("@precoTotal", totalNovo);
                                                comando.Parameters.AddWithValue("@codBonificacao", bonificao[i].codigo);
                                                comando.Parameters.AddWithValue("@item", item);
                                                comando.Parameters.AddWithValue("@codProduto", bonificao[i].codProduto);
                                                comando.Parameters.AddWithValue("@codigoVendaC", codigoVendaC);
                                                comando.ExecuteNonQuery();
                                                comando.Parameters.Clear();
                                                conn.desconectar();
                                                finalizadorBonificacao = true;
                                            }
                                        }
                                        // Every matching row is stamped with the rule code,
                                        // whether or not it received the price reduction.
                                        dgvProdutoaa.Rows[cont].Cells[12].Value = bonificao[i].codigo;
                                        conn.desconectar();
                                        conn.conectar();
                                        comando.Parameters.Clear();
                                        comando.CommandText = "update VendaD set " +
                                                              " CodBonificacaoC = @codBonificacao " +
                                                              "where Iten = @item and CodProduto = @codProduto and CodigoVendaC = @codigoVendaC";
                                        comando.Parameters.AddWithValue("@codBonificacao", bonificao[i].codigo);
                                        comando.Parameters.AddWithValue("@item", item);
                                        comando.Parameters.AddWithValue("@codProduto", bonificao[i].codProduto);
                                        comando.Parameters.AddWithValue("@codigoVendaC", codigoVendaC);
                                        comando.ExecuteNonQuery();
                                        comando.Parameters.Clear();
                                        conn.desconectar();
                                    }
                                }
                            }
                        }
                    }
                    // Grid totals are recomputed once, after all rules, and only when at least one
                    // rule was within its date window.
                    atualizaTotais();
                }
            }
            catch (Exception erro)
            {
                // Any exception stops the remaining rules; cell and VendaD changes already made
                // are kept.
                MessageBox.Show("Não foi possível calcular a bonificação, verifique: " + erro.Message);
            }
        }

        /// <summary>
        /// Flips indicadorDelivery between 0 and 1. The label is hidden when the flag becomes 1 and
        /// shown when it becomes 0, and any value other than 0 leads to 0.
        /// </summary>
        private void deliveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (indicadorDelivery == 0)
            {
                lblDelivery.Visible = false;
                indicadorDelivery = 1;

            }
            else
            {
                lblDelivery.Visible = true;
                indicadorDelivery = 0;
            }
        }

        private void ticketToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
            // The module opens only when the permission lookup returns "S"; any other result does
            // nothing, without a message.
            string vendaTK = buscaPermissao.permissaoUsuario("Ticket", "MODULO", "TICKET", parametros.usuario, parametros.senhausuario, "VENDER", "ACESSAR APLICAÇÃO DE TICKET");
            if (vendaTK == "S")
            {
                Principal.Aplicacoes.Ticket ticket = new Aplicacoes.Ticket(parametros.CodEmpresa, parametros.usuario, posPrinter);
                ticket.ShowDialog();
            }
        }

        /// <summary>
        /// Colours a row blue when its column 2 text contains "Desconto:". Rows without that text
        /// are not reset here.
        /// </summary>
        private void dgvProdutoaa_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The header row has a RowIndex of −1, and the column count check makes sure index 2
            // exists before it is read.
            if (dgvProdutoaa.Columns.Count > 2 && e.RowIndex >= 0)
            {
                string produtocod = dgvProdutoaa.Rows[e.RowIndex].Cells[2].Value?.ToString() ?? "";

                if (produtocod.Contains("Desconto:"))
                {
                    dgvProdutoaa.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(21, 100, 148);
                }
            }
        }

        /// <summary>
        /// Recolours every grid row by the value in the DescontoPDVA column: blue when it parses as
        /// a positive number, black otherwise.
        /// </summary>
        private void atualizaCorLinhaDataGridView()
        {
            string columnName = "DescontoPDVA"; // Nome da coluna de verificação

            foreach (DataGridViewRow row in dgvProdutoaa.Rows)
            {
                // The value is parsed with the current culture, so zero, negative, blank or
                // non-numeric values all fall to black.
                if (row.Cells[columnName].Value != null && decimal.TryParse(row.Cells[columnName].Value.ToString(), out decimal descontoValor) && descontoValor > 0)
                {
                    row.DefaultCellStyle.ForeColor = Color.FromArgb(21, 100, 148); // Cor da linha com desconto
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Black; // Cor padrão para as linhas sem desconto
                }
            }
        }

        private void aplicarDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing runs while the sale number box is empty.
            if (txbVenda.Text != "")
            {
                // The Scanntech check, the progressive check and the description step run in this
                // order on the same sale code.
                verificaDescontoScanntech(txbVenda.Text);
                verificaDescontoProgressivo(txbVenda.Text);

                insereDescricaoDesconto();
            }
        }

        private void cadastroDeClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks the client-registration permission; without "S", a message is shown instead
            // of the form.
            Principal.Classes.buscaPermissaoUsuario buscaPermissao = new buscaPermissaoUsuario();
            string permissaoCliente = buscaPermissao.permissaoUsuario("cliente", "MODULO", "CLIENTE", parametros.usuario, parametros.senhausuario, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CLIENTES");
            if (permissaoCliente == "S")
            {
                CadClienteBasico cadCliente = new CadClienteBasico("");
                cadCliente.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuario não tem permissão para acessar a aplicação!");
            }
        }

        private void funçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.FuncoesPDV funcoes = new Principal.Aplicacoes.FuncoesPDV();
            funcoes.ShowDialog();
            // A function code of 0 means the dialog was closed without a choice, and nothing is
            // done.
            if (funcoes.funcao != 0)
            {
                switch (funcoes.funcao)
                {
                    case 1: //CANCELAR ITEM
                        this.CancelaIten();
                        break;
                    case 2: //CANCELA VENDA 
                        cancelaVenda();
                        break;
                    case 3: //CONSULTA VENDA CUPONS
                        // Calls the menu handlers directly with a placeholder sender and empty
                        // event args.
                        consultarVendasToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 4: //EMITE NFC-e
                        menuEmiteNFCe_Click(new object(), new EventArgs());
                        break;
                    case 5: //DESCONTO NO PDV 
                        this.DescontoPDV();
                        break;
                    case 6: //CONSULTA PRECO
                        toolConsultaPreco_Click(new object(), new EventArgs());
                        break;
                    case 7: //ABRE GAVETA 
                        abrirGavetaToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 8: //FECHA CAIXA 
                        fecharCaixaToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 9: //ACRESCIMO NO CAIXA 
                        acréscimoNoCaixaToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 10: //RETIRADA DO CAIXA 
                        retiradaDoCaixaToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 11: //TRANSFERENCIA 
                        transferênciaToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    case 12: //TROCA DE PRODUTOS
                        trocaDeProdutosToolStripMenuItem_Click(new object(), new EventArgs());
                        break;
                    default:
                        // Any code outside 1–12 only shows a message.
                        MessageBox.Show("Número fora do intervalo esperado.");
                        break;
                }
            }
        }

        private void reimpressãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the TEF dialog modally with operation argument 114 and the terminal settings
            // pdIPTEF, pdEmpresaTEF and pdNumeroTermilanTEF, leaving the sale arguments null or
            // empty.
            Principal.Aplicacoes.PagamentoTEF pagamentoTEF = new Principal.Aplicacoes.PagamentoTEF(0, null, false, null, "", false, null, "", "", "", "", "", pdIPTEF, pdEmpresaTEF, pdNumeroTermilanTEF, string.Empty, "", 114, 1);
            pagamentoTEF.ShowDialog();
            // Only an unapproved result shows the message; after approval the receipts are
            // printed.
            if (!pagamentoTEF.aprovada)
            {
                MessageBox.Show("Não foi possível cancelar o cartão, verifique!!!");
            }
            else
            {
                // Receipts are printed only when impressaocentralizador is "S".
                if (impressaocentralizador == "S")
                {
                    try
                    {
                        // The customer and merchant receipts are printed separately, each skipped
                        // when it is null or empty, each through a new ImpressaoACBR on
                        // posPrinter.
                        if (pagamentoTEF.comprovanteCliente != null)
                        {
                            if (pagamentoTEF.comprovanteCliente != "")
                            {
                                Classes.ImpressaoACBR impressao = new Classes.ImpressaoACBR();
                                impressao.impressaoTEF(pagamentoTEF.comprovanteCliente, posPrinter);
                            }
                        }
                        if (pagamentoTEF.comprovanteEstabelecimento != null)
                        {
                            if (pagamentoTEF.comprovanteEstabelecimento != "")
                            {
                                Classes.ImpressaoACBR impressao = new Classes.ImpressaoACBR();
                                impressao.impressaoTEF(pagamentoTEF.comprovanteEstabelecimento, posPrinter);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Não foi possível imprimir o TEF, verifique a impressora: " + ex.Message);
                    }
                }
            }
        }

        private void configuraçãoTSLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same TEF dialog, opened with operation argument 669; only a result that is not
            // approved is reported.
            Principal.Aplicacoes.PagamentoTEF pagamentoTEF = new Principal.Aplicacoes.PagamentoTEF(0, null, false, null, "", false, null, "", "", "", "", "", pdIPTEF, pdEmpresaTEF, pdNumeroTermilanTEF, string.Empty, "", 669, 1);
            pagamentoTEF.ShowDialog();
            if (!pagamentoTEF.aprovada)
            {
                MessageBox.Show("Não foi possível cancelar o cartão, verifique!!!");
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }
    }
}
