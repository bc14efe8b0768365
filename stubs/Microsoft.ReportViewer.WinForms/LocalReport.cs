// Stand-in for the ReportViewer control (Microsoft.Reporting.WinForms): the local report keeps
// the parameters and data sources the form gives it; Render("PDF") writes them as a plain PDF
// (parameters as text, each data table as a table) with iTextSharp. The report layout named by
// ReportEmbeddedResource is not read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter()
        {
            Values = new StringCollection();
        }

        public ReportParameter(string name, string value) : this()
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }
        public StringCollection Values { get; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        /// <summary>
        /// Typed DataTable here, while the ReportViewer property is object, so other data sources
        /// such as lists cannot be given.
        /// </summary>
        public DataTable Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        // Parameters in the order first set; setting a name again replaces its values.
        private readonly List<ReportParameter> parametros = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportEmbeddedResource { get; set; }
        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                parametros.RemoveAll(x => x.Name == p.Name);
                parametros.Add(p);
            }
        }

        internal string TextoParametros()
        {
            StringBuilder texto = new StringBuilder();
            foreach (ReportParameter p in parametros)
                texto.Append(p.Name).Append(": ").Append(string.Join(", ", p.Values.Cast<string>())).Append('\n');
            return texto.ToString();
        }

        /// <summary>Writes the parameters and data sources to a PDF; PDF is the only format.</summary>
        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de exportação não suportado: " + format);
            using (MemoryStream saida = new MemoryStream())
            {
                Document documento = new Document(PageSize.A4, 30, 30, 30, 30);
                PdfWriter.GetInstance(documento, saida);
                documento.Open();
                Font titulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
                Font normal = FontFactory.GetFont(FontFactory.HELVETICA, 9);
                Font cabecalho = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
                Font celula = FontFactory.GetFont(FontFactory.HELVETICA, 8);
                if (!string.IsNullOrEmpty(ReportEmbeddedResource))
                    documento.Add(new Paragraph(ReportEmbeddedResource, titulo));
                documento.Add(new Paragraph(TextoParametros(), normal));
                foreach (ReportDataSource fonte in DataSources)
                {
                    documento.Add(new Paragraph(fonte.Name, titulo) { SpacingBefore = 8, SpacingAfter = 4 });
                    DataTable tabela = fonte.Value;
                    if (tabela == null || tabela.Columns.Count == 0)
                        continue;
                    PdfPTable grade = new PdfPTable(tabela.Columns.Count) { WidthPercentage = 100, HeaderRows = 1 };
                    foreach (DataColumn coluna in tabela.Columns)
                        grade.AddCell(new Phrase(coluna.ColumnName, cabecalho));
                    foreach (DataRow linha in tabela.Rows)
                        foreach (DataColumn coluna in tabela.Columns)
                            grade.AddCell(new Phrase(Convert.ToString(linha[coluna]), celula));
                    documento.Add(grade);
                }
                documento.Close();
                return saida.ToArray();
            }
        }
    }
}
