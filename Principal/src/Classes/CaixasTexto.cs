using System;
using System.Globalization;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Date box: takes digits and '/', and on leaving writes the date as dd/MM/yyyy ("25122026",
    /// "25/12/26" and "1/2/2026" are accepted). Left empty it stays empty; a text that is no date is
    /// cleared, so the forms' own empty checks catch it.
    /// </summary>
    public class txtData : TextBox
    {
        private static readonly string[] formatos = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy", "d/M/yy", "ddMMyyyy", "ddMMyy" };

        public txtData()
        {
            MaxLength = 10;
        }

        public static bool TentaLerData(string texto, out DateTime data)
        {
            return DateTime.TryParseExact((texto ?? "").Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '/' && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text.Trim() != "")
                Text = TentaLerData(Text, out DateTime data) ? data.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : "";
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// Number box with a fixed count of decimals: takes digits, one decimal separator (',' or '.',
    /// shown as the current culture's) and a leading minus; on leaving writes the value as N
    /// with that many decimals, the way the forms write and read it back (ToString("N2"),
    /// decimal.Parse). A text that is no number is cleared (0 where the box is never empty).
    /// </summary>
    public class txtNumero : TextBox
    {
        protected int casas = 2;
        protected bool vazioZero = false;
        protected bool negativo = true;
        protected bool formata = true;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                if (casas == 0 || Text.Remove(SelectionStart, SelectionLength).Contains(separador))
                    e.Handled = true;
                else if (e.KeyChar.ToString() != separador)
                {
                    e.Handled = true;
                    SelectedText = separador;
                }
            }
            else if (e.KeyChar == '-')
            {
                if (!negativo || SelectionStart != 0 || Text.Remove(SelectionStart, SelectionLength).Contains("-"))
                    e.Handled = true;
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text.Trim() == "")
            {
                if (vazioZero) Text = 0m.ToString("N" + casas);
            }
            else if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal valor))
                Text = vazioZero ? 0m.ToString("N" + casas) : "";
            else if (formata)
                Text = valor.ToString("N" + casas);
            base.OnLeave(e);
        }
    }

    /// <summary>Money: two decimals, right-aligned; starts empty (the forms test "" for a value not typed), 0,00 when left empty.</summary>
    public class txtValor : txtNumero
    {
        public txtValor()
        {
            casas = 2;
            vazioZero = true;
            TextAlign = HorizontalAlignment.Right;
        }
    }

    /// <summary>Quantity: whole or fractional, kept as typed once it is a number.</summary>
    public class txtQtd : txtNumero
    {
        public txtQtd()
        {
            formata = false;
        }
    }

    /// <summary>Quantity with three decimals.</summary>
    public class txtQtd3CadasDecimais : txtNumero
    {
        public txtQtd3CadasDecimais()
        {
            casas = 3;
        }
    }

    /// <summary>Whole numbers: digits only, kept as typed.</summary>
    public class txtInteiro : txtNumero
    {
        public txtInteiro()
        {
            casas = 0;
            negativo = false;
            formata = false;
        }
    }
}

namespace Principal.Classes_TextBox
{
    /// <summary>Date box that starts, and may stay, empty.</summary>
    public class txtDataBranco : Principal.txtData
    {
    }

    public class txtValor : Principal.txtValor
    {
    }

    /// <summary>Money or rate with three decimals; 0,000 when empty.</summary>
    public class txtValor3CasasDecimais : txtNumero
    {
        public txtValor3CasasDecimais()
        {
            casas = 3;
            vazioZero = true;
            TextAlign = HorizontalAlignment.Right;
        }
    }
}
