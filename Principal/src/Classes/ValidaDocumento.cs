/*
 * Validates CPF and CNPJ numbers by recomputing their two check digits from the digits alone and
 * comparing them with the last two digits.
 */
namespace Principal.Classes;

using System.Linq;

/// <summary>CPF check digits (modulo 11 over weights 10..2 and 11..2); punctuation is ignored.</summary>
public class ValidaCPF
{
    public bool IsCpf(string cpf)
    {
        string d = new string((cpf ?? "").Where(char.IsDigit).ToArray());
        // Numbers made of one repeated digit are rejected up front because they pass the digit
        // math: for example, 111.111.111-11 yields check digits 1 and 1.
        if (d.Length != 11 || d.Distinct().Count() == 1) return false;
        return Digito(d, 9, 10) == d[9] - '0' && Digito(d, 10, 11) == d[10] - '0';
    }

    internal static int Digito(string d, int n, int peso)
    {
        int soma = 0;
        for (int i = 0; i < n; i++) soma += (d[i] - '0') * (peso - i);
        int resto = soma % 11;
        // A remainder of 0 or 1 gives digit 0; otherwise the digit is 11 minus the remainder. For
        // example, sum 54 leaves remainder 10, which gives digit 1.
        return resto < 2 ? 0 : 11 - resto;
    }
}

/// <summary>CNPJ check digits (modulo 11 over weights 5..2,9..2 and 6..2,9..2); punctuation is ignored.</summary>
public class ValidaCNPJ
{
    public bool IsCnpj(string cnpj)
    {
        string d = new string((cnpj ?? "").Where(char.IsDigit).ToArray());
        if (d.Length != 14 || d.Distinct().Count() == 1) return false;
        return Digito(d, new[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }) == d[12] - '0' && Digito(d, new[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }) == d[13] - '0';
    }

    static int Digito(string d, int[] pesos)
    {
        int soma = 0;
        for (int i = 0; i < pesos.Length; i++) soma += (d[i] - '0') * pesos[i];
        int resto = soma % 11;
        return resto < 2 ? 0 : 11 - resto;
    }
}
