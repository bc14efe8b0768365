/*
 * Keeps stock as movement rows in the Estoque table, 'E' for entries and 'S' for exits, per
 * product and company. buscarEstoque sums each kind and subtracts. insereEstoque writes one
 * movement. atualizaEstoqueProdutosCongelados copies pending TempEstoque rows into Estoque and
 * deletes them. verificaEstoqueNegativo compares a requested quantity with
 * ProdutoEstoque.EstoqueAtual under the EstoqueNegativo setting, read through BuscaParametros. All
 * methods share one SqlCommand, so each one resets its text and parameters before running.
 */
namespace Principal;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;

public class Estoque
{
    Conexao conn = new Conexao();
    SqlCommand comando = new SqlCommand();
    /// <summary>
    /// Used only by verificaEstoqueNegativo to read the EstoqueNegativo setting.
    /// </summary>
    BuscaParametros param = new BuscaParametros();  

    /// <summary>
    /// An empty data adds no date filter. Any other value limits both sums to movements with Data
    /// up to that date. The company comes from parametros.CodEmpresa, not from an argument.
    /// </summary>
    public string buscarEstoque(int codigo, string data)
    {
        comando.Connection = conn.conectar();
        string sqldata = "";
        // The parameters are cleared once here, so the @Data value stays on the command for both
        // the entry query and the exit query.
        comando.Parameters.Clear();
        if (data != "")
        {
            sqldata = " and Data <= @Data";
            comando.Parameters.AddWithValue("@Data", data ?? "");
        }

        conn.desconectar();
        conn.conectar();
        // The inner isnull skips NULL quantities and the outer isnull turns an empty sum into 0,
        // so a product with no movements reads as 0.
        comando.CommandText = "select isnull(sum(isnull(Quantidade,0)),0) as Valor from Estoque where CodProduto = '" + codigo.ToString() + "' and TipoMovimento = 'E' and CodEmp = '" + parametros.CodEmpresa.ToString() + "' " + sqldata;
        SqlDataReader Entrada = comando.ExecuteReader();
        Entrada.Read();
        float entrada = 0;
        if (Entrada.HasRows)
            entrada = float.Parse(Entrada["Valor"].ToString());
        conn.desconectar();

        conn.conectar();
        comando.CommandText = "select isnull(sum(isnull(Quantidade,0)),0) as Valor from Estoque where CodProduto = '" + codigo.ToString() + "' and TipoMovimento = 'S' and CodEmp = '" + parametros.CodEmpresa.ToString() + "' " + sqldata;
        SqlDataReader Saida = comando.ExecuteReader();
        Saida.Read();
        float saida = 0;
        if (Saida.HasRows)
            saida = float.Parse(Saida["Valor"].ToString());
        conn.desconectar();

        // Example: entries 10.5 and exits 3 give 7.5, which N3 formats with three decimals and
        // culture group separators, such as "7.500" in en-US or "7,500" in pt-BR.
        float estoque = entrada - saida;
        return estoque.ToString("N3");
    }

    public bool insereEstoque(string codigoproduto, string entradasaida, float quantidade, int codigoempresa, string observacao, string usuario)
    {
        comando.Connection = conn.conectar();

        string tipoMovimento = "";
        // Only the exact text "Entrada" gives 'E'; every other value, including null, is stored as
        // an exit 'S'.
        if (entradasaida == "Entrada")
            tipoMovimento = "E";
        else
            tipoMovimento = "S";

        // These steps expect N3 output that groups with '.' and uses ',' for decimals. Example:
        // 1234.5 becomes "1.234,500", then "1234,500", then "1234.500", the text stored as
        // Quantidade.
        string valorF = quantidade.ToString("N3");
        valorF = valorF.Replace(".", "");
        valorF = valorF.Replace(',', '.');

        try
        {
            // Savalvo o estoque
            conn.desconectar();
            conn.conectar();
            // Entrada and Venda are stored as empty text, and both Data and DataHora take the
            // server's getdate().
            comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, '" + tipoMovimento + "', '" + valorF + "','', '', '" + codigoempresa.ToString() + "', getdate(), @Observacao, getdate(), @Usuario)";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
            comando.Parameters.AddWithValue("@Observacao", observacao ?? "");
            comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
            comando.ExecuteNonQuery();
            conn.desconectar();
            return true;
        }
        catch (Exception e)
        {
            string erro = e.Message;
            return false;
        }
    }

    /// <summary>
    /// Reads every TempEstoque row for the product and company into a list, then for each row
    /// inserts a matching Estoque movement and deletes that TempEstoque row by its Codigo. The
    /// quantidade, entradasaida and observacao arguments are not used. An exception on one row
    /// skips the rest of that row's steps and moves on to the next row. The method always returns
    /// true.
    /// </summary>
    public bool atualizaEstoqueProdutosCongelados(string codigoproduto, string entradasaida, float quantidade, int codigoempresa, string observacao, string usuario)
    {
        comando.Connection = conn.conectar();

        //  Buscando o tem estoque.
        List<tempEstoque> temp = new List<tempEstoque>();

        conn.desconectar();
        // isnull maps NULL Venda and Entrada to 0, so the int.Parse calls below succeed.
        string select = "select Codigo, TipoMovimento, Quantidade, isnull(Venda,0) Venda, isnull(Entrada,0) Entrada from TempEstoque where CodProduto = @CodProduto and CodEmp = '" + codigoempresa.ToString() + "'";
        SqlCommand cmd1 = new SqlCommand(select, conn.conectar());
        cmd1.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
        conn.conectar();
        SqlDataReader dr = cmd1.ExecuteReader();
        if (dr.HasRows)
        {
            while (dr.Read())
            {
                tempEstoque temps = new tempEstoque();
                temps.codigo = int.Parse(dr["Codigo"].ToString());
                temps.tipoMovimento = dr["TipoMovimento"].ToString();
                temps.quantidade = float.Parse(dr["Quantidade"].ToString());
                temps.codVenda = int.Parse(dr["Venda"].ToString());
                temps.codEntrada = int.Parse(dr["Entrada"].ToString());

                temp.Add(temps);
            }
        }
        // The whole list is read and the connection closed before any insert or delete runs, so no
        // reader is open while the same connection writes.
        conn.desconectar();

        if (temp.Count > 0)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                string valorF = temp[i].quantidade.ToString("N3");
                valorF = valorF.Replace(".", "");
                valorF = valorF.Replace(',', '.');
                try
                {
                    // Savalvo o estoque
                    conn.desconectar();
                    conn.conectar();
                    // Copies the row's movement type, quantity and its Entrada and Venda codes,
                    // and marks the row with a fixed observation text.
                    comando.CommandText = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, @TipoMovimento, '" + valorF + "', '" + temp[i].codEntrada.ToString() + "', '" + temp[i].codVenda.ToString() + "', '" + codigoempresa.ToString() + "', getdate(), 'LANÇAMENTO POR ESTOQUE CONGELADO', getdate(), @Usuario)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
                    comando.Parameters.AddWithValue("@TipoMovimento", temp[i].tipoMovimento ?? "");
                    comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Deleta
                    conn.desconectar();
                    conn.conectar();
                    // The delete runs only after the insert for the same row succeeds, because an
                    // exception in the insert jumps past it.
                    comando.CommandText = "delete from TempEstoque where Codigo = '" + temp[i].codigo.ToString() + "'";
                    comando.Parameters.Clear();
                    comando.ExecuteNonQuery();
                    conn.desconectar();


                }
                catch (Exception e)
                {
                    string erro = e.Message;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns "N" when EstoqueNegativo is "N" and the quantity exceeds stock, "A" when it is "A"
    /// and the quantity exceeds stock, and "S" in every other case. Example: stock 5 and quantity 8
    /// give "N" under "N", "A" under "A", and "S" under "S". Quantity 5 gives "S", because only a
    /// strictly greater quantity counts. A product with no ProdutoEstoque row is treated as stock
    /// 0.
    /// </summary>
    public string verificaEstoqueNegativo(string codigoproduto, int codigoempresa, float quantidade)
    {
        comando.Connection = conn.conectar();
        conn.desconectar();
        conn.conectar();
        comando.CommandText = "select isnull(EstoqueAtual,0) EstoqueAtual from ProdutoEstoque where CodProduto = @CodProduto and CodEmp = '" + codigoempresa.ToString() + "'";
        comando.Parameters.Clear();
        comando.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
        SqlDataReader drEt = comando.ExecuteReader();
        drEt.Read();
        float estoque = 0;
        if (drEt.HasRows)
            estoque = float.Parse(drEt["EstoqueAtual"].ToString());
        conn.desconectar();

        string valida = param.buscaParamentrosString("EstoqueNegativo");

        if (valida == "N")
        {
            if (quantidade > estoque)
                return "N";
        }
        else if (valida == "A")
        {
            if (quantidade > estoque)
                return "A";
        }

        return "S";
    }

    /// <summary>
    /// Holds one TempEstoque row between reading it and copying it into Estoque.
    /// </summary>
    public class tempEstoque
    {
        public int codigo { get; set; }
        public string tipoMovimento { get; set; }
        public float quantidade { get; set; }
        public int codVenda { get; set; }
        public int codEntrada { get; set; }
    }
}
