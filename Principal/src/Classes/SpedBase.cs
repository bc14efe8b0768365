/*
 * Models pipe-delimited text records, with one class per record code. Each class turns its public
 * fields into a single line through SpedFmt. Callers fill record objects, queue them on
 * SpedBuilder in output order, then call Save. Save writes each record's line and ends with a 9999
 * record that counts every line, itself included. Argument position in each Line call defines the
 * column layout, so empty strings hold unused slots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Principal.Classes
{
    public abstract class RegistroBase : IRegistro
    {
        public abstract string Codigo { get; }
        public abstract string Escrever();
        /// <summary>
        /// Printing a record yields its output line, because ToString calls Escrever.
        /// </summary>
        public override string ToString() => Escrever();
    }

    // Bloco 0
    public class R0000 : RegistroBase
    {
        public override string Codigo => "0000";
        public string CodVer = "015", CodFin = "0";
        public DateTime DtIni, DtFin;
        public string Nome = "", CNPJ = "", IE = "", UF = "", CodMun = "";
        public string IndPerfil = "A", IndAtiv = "0";

        /// <summary>
        /// Nome, CNPJ and IE pass through S, which trims them and turns null into empty; UF and
        /// CodMun are written as stored. The empty string keeps one slot blank between CodMun and
        /// IndPerfil. Unset dates come out as "01010001".
        /// </summary>
        public override string Escrever() =>
            SpedFmt.Line(Codigo, CodVer, CodFin,
                SpedFmt.D(DtIni), SpedFmt.D(DtFin), SpedFmt.S(Nome),
                SpedFmt.S(CNPJ), SpedFmt.S(IE), UF, CodMun, "",
                IndPerfil, IndAtiv);
    }

    public class R0001 : RegistroBase
    {
        public override string Codigo => "0001";
        public string IndMov = "0";
        public override string Escrever() => SpedFmt.Line(Codigo, IndMov);
    }

    public class R0150 : RegistroBase
    {
        public override string Codigo => "0150";
        public string CodPart = "", Nome = "", CodPais = "1058";
        public string CNPJ = "", CPF = "", IE = "", UF = "", CodMun = "";
        public string End = "", Num = "", Bairro = "";

        public override string Escrever() =>
            SpedFmt.Line(Codigo, CodPart, SpedFmt.S(Nome), CodPais,
                CNPJ, CPF, IE, UF, CodMun, End, Num, "", Bairro);
    }

    public class R0200 : RegistroBase
    {
        public override string Codigo => "0200";
        public string CodItem = "", DescrItem = "", CodBarra = "";
        public string UnidInv = "UN", CodNCM = "", CEST = "";
        public string AliqICMS = "18";

        public override string Escrever() =>
            SpedFmt.Line(Codigo, CodItem, DescrItem, CodBarra, "", UnidInv,
                "", CodNCM, "", "", AliqICMS, CEST);
    }

    // Bloco C
    public class RC100 : RegistroBase
    {
        public override string Codigo => "C100";
        public string IndOper = "1", IndEmit = "0", CodPart = "";
        public string CodMod = "55", CodSit = "00", Ser = "", NumDoc = "";
        public DateTime DtDoc, DtES;
        public decimal VLDoc;
        public string IndPgto = "0";
        public string ChvNFe = "", CNPJDest = "";

        /// <summary>
        /// Two blanks come before the document value and twelve sit between IndPgto and ChvNFe.
        /// Adding a field means changing these counts to keep later columns in place.
        /// </summary>
        public override string Escrever() =>
            SpedFmt.Line(Codigo, IndOper, IndEmit, CodPart, CodMod, CodSit, Ser,
                NumDoc, SpedFmt.D(DtDoc), SpedFmt.D(DtES),
                "", "", SpedFmt.N(VLDoc, "0.00"), IndPgto,
                "", "", "", "", "", "", "", "", "", "", "", "",
                ChvNFe, CNPJDest);
    }

    public class RC170 : RegistroBase
    {
        public override string Codigo => "C170";
        public int NumItem;
        public string CodItem = "", DescrCompl = "", Unid = "UN";
        public decimal Qtd, VLItem, VLDesc;
        public string CSTICMS = "", CFOP = "";
        public decimal VLBCICMS, VICMS, VLBcIPI, VIPI;

        /// <summary>
        /// Qtd keeps up to three decimals (2.5 gives "2.5"), while money fields always get two (10
        /// gives "10.00"). NumItem is written through its own ToString.
        /// </summary>
        public override string Escrever() =>
            SpedFmt.Line(Codigo, NumItem, CodItem, DescrCompl,
                SpedFmt.N(Qtd, "0.###"), Unid,
                SpedFmt.N(VLItem, "0.00"), SpedFmt.N(VLDesc, "0.00"),
                "", CSTICMS, CFOP,
                SpedFmt.N(VLBCICMS, "0.00"), SpedFmt.N(VICMS, "0.00"),
                "", "", "", "",
                SpedFmt.N(VLBcIPI, "0.00"), SpedFmt.N(VIPI, "0.00"));
    }

    // Bloco E — apuração ICMS
    public class RE100 : RegistroBase
    {
        public override string Codigo => "E100";
        public DateTime DtIni, DtFin;
        public override string Escrever() =>
            SpedFmt.Line(Codigo, SpedFmt.D(DtIni), SpedFmt.D(DtFin));
    }

    public class RE110 : RegistroBase
    {
        public override string Codigo => "E110";
        public decimal VLDebitos, VLCreditos;
        /// <summary>
        /// This value is computed on each read and can be negative: debits 100 and credits 150 give
        /// -50, written as "-50.00".
        /// </summary>
        public decimal VLSaldoApurado => VLDebitos - VLCreditos;
        public override string Escrever() =>
            SpedFmt.Line(Codigo, SpedFmt.N(VLDebitos, "0.00"),
                SpedFmt.N(VLCreditos, "0.00"),
                SpedFmt.N(VLSaldoApurado, "0.00"));
    }

    public class R9999 : RegistroBase
    {
        public override string Codigo => "9999";
        public int QtdLin;
        public override string Escrever() => SpedFmt.Line(Codigo, QtdLin);
    }

    public class SpedBuilder
    {
        /// <summary>
        /// Records are written in the order they were added; nothing sorts or checks them.
        /// </summary>
        private readonly List<IRegistro> _registros = new List<IRegistro>();

        /// <summary>
        /// Returning the builder lets Add calls be chained.
        /// </summary>
        public SpedBuilder Add(IRegistro r) { _registros.Add(r); return this; }

        public void Save(string filePath)
        {
            var linhas = _registros.Select(r => r.Escrever()).ToList();
            // The +1 counts the 9999 line itself, so three queued records give QtdLin 4.
            var totalizador = new R9999 { QtdLin = linhas.Count + 1 };
            linhas.Add(totalizador.Escrever());
            // WriteAllLines replaces any existing file and ends each line with the platform
            // newline.
            File.WriteAllLines(filePath, linhas);
        }
    }
}
