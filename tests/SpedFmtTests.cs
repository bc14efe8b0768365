/*
 * SpedFmt pipes each field, leaves null empty, writes numbers with a dot and dates as ddMMyyyy.
 */
using System;
using Principal.Classes;
using Xunit;

namespace Tests;

public class SpedFmtTests
{
    [Fact]
    public void LinhaFechaCadaCampoComPipeEFormataNumerosComPonto()
    {
        Assert.Equal("0000|A||18.5|", SpedFmt.Line("0000", "A", null, SpedFmt.N(18.50m)));
        Assert.Equal("31122025", SpedFmt.D(new DateTime(2025, 12, 31)));
    }
}
