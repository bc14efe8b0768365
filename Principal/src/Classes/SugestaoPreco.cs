namespace Principal.Classes
{
    /// <summary>
    /// Suggested sale price from the cost and the percentages of the sale price that go to taxes,
    /// financing, fixed expenses, commission, profit and discount (markup divisor): the price is the
    /// cost divided by what is left of 100 % once all percentages are taken.
    /// </summary>
    public class SugestaoPreco
    {
        public class ResultadoPrecoVenda
        {
            public decimal PrecoSugerido { get; set; }
            public decimal VImpostos { get; set; }
            public decimal VFinanceira { get; set; }
            public decimal VCDFixa { get; set; }
            public decimal VComissao { get; set; }
            public decimal VLucro { get; set; }
            public decimal VDesconto { get; set; }
            /// <summary>Cost plus every share: equals the suggested price.</summary>
            public decimal ProvaReal { get; set; }
        }

        /// <summary>Returns null when the percentages take 100 % or more of the price.</summary>
        public ResultadoPrecoVenda sugestaoPrecoVenda(decimal custo, decimal impostos, decimal financeira, decimal despesasFixas,
                                                      decimal comissao, decimal margemLucro, decimal desconto)
        {
            decimal divisor = 1 - (impostos + financeira + despesasFixas + comissao + margemLucro + desconto) / 100;
            if (divisor <= 0)
                return null;

            ResultadoPrecoVenda r = new ResultadoPrecoVenda();
            r.PrecoSugerido = decimal.Round(custo / divisor, 2);
            r.VImpostos = decimal.Round(r.PrecoSugerido * impostos / 100, 2);
            r.VFinanceira = decimal.Round(r.PrecoSugerido * financeira / 100, 2);
            r.VCDFixa = decimal.Round(r.PrecoSugerido * despesasFixas / 100, 2);
            r.VComissao = decimal.Round(r.PrecoSugerido * comissao / 100, 2);
            r.VLucro = decimal.Round(r.PrecoSugerido * margemLucro / 100, 2);
            r.VDesconto = decimal.Round(r.PrecoSugerido * desconto / 100, 2);
            r.ProvaReal = custo + r.VImpostos + r.VFinanceira + r.VCDFixa + r.VComissao + r.VLucro + r.VDesconto;
            return r;
        }
    }
}
