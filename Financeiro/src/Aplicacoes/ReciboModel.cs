/*
 * Holds the data for one receipt: issuer header lines, customer, document, dates, number of copies
 * and line items. The PDF writer lays this data out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Financeiro.Aplicacoes
{
    public sealed class ReciboItem
    {
        public string Especie { get; set; }
        public string Historico { get; set; }
        public decimal Valor { get; set; }
    }

    public sealed class ReciboModel
    {
        public string EmpresaNome { get; set; }
        public string EmpresaLinha1 { get; set; }
        public string EmpresaLinha2 { get; set; }
        public string EmpresaLinha3 { get; set; }
        public string Firma { get; set; }
        public string Endereco { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string Observacoes { get; set; }
        public DateTime EmitidoEm { get; set; }
        public DateTime Vencimento { get; set; }
        /// <summary>
        /// Number of copies to print; the writer treats zero or less as one.
        /// </summary>
        public int Vias { get; set; }
        public List<ReciboItem> Itens { get; set; }
        /// <summary>
        /// Recomputed on every read from the current items; a null list gives 0.
        /// </summary>
        public decimal Total { get { return Itens == null ? 0 : Itens.Sum(i => i.Valor); } }
    }
}
