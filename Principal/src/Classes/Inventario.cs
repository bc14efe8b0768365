/*
 * Writes physical inventory counts. insereInventarioC opens a header row in InventarioC.
 * insereInventarioD adds a detail row per product and then freezes that product's stock row in
 * ProdutoEstoque. atualizaProdutoInventario sets the freeze flag back to 'N'.
 * atualizaQuantidadeInventarioD records the first count for a product in a given inventory. Each
 * method returns true on success and false when a step throws, sharing one SqlCommand whose
 * Parameters are cleared before each statement.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class Inventario
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        #region INSERE INVENTÁRIO C (C = CABEÇALHO)
        public Boolean insereInventarioC(String Tipo, String Status, String CodSecao, String CodProduto, String CodFamilia, String CodEmp, String UsuarioUltimaGravacao)
        {
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Tipo", Tipo ?? "");
                comando.Parameters.AddWithValue("@CodSecao", CodSecao ?? "");
                comando.Parameters.AddWithValue("@CodProduto", CodProduto ?? "");
                comando.Parameters.AddWithValue("@CodFamilia", CodFamilia ?? "");
                comando.Parameters.AddWithValue("@CodEmp", CodEmp ?? "");
                comando.Parameters.AddWithValue("@Usuario", UsuarioUltimaGravacao ?? "");
                // Status is written as 'I' and the three dates come from getdate() on the server,
                // so the client clock does not affect them.
                comando.CommandText = "INSERT INTO InventarioC(Tipo, Status, CodSecao, CodProduto, CodFamilia, CodEmp, DataHoraInicio, DataInventario, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (@Tipo, 'I', @CodSecao, @CodProduto, @CodFamilia, @CodEmp, getdate(), getdate(), getdate(), @Usuario)";
                comando.ExecuteNonQuery();
                conn.desconectar();
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }
        #endregion

        #region INSERE INVENTÁRIO D (D = DETALHE)
        public Boolean insereInventarioD(String codInventarioC, String CodProduto, String estoqueAtual, String Custo, String precoVenda, String contagem1, String contagem2, String contagem3, int CodEmp)
        {
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodInventarioC", codInventarioC ?? "");
                comando.Parameters.AddWithValue("@CodProduto", CodProduto ?? "");
                comando.Parameters.AddWithValue("@EstoqueAtual", estoqueAtual ?? "");
                comando.Parameters.AddWithValue("@Custo", Custo ?? "");
                comando.Parameters.AddWithValue("@PrecoVenda", precoVenda ?? "");
                comando.Parameters.AddWithValue("@Contagem1", contagem1 ?? "");
                comando.Parameters.AddWithValue("@Contagem2", contagem2 ?? "");
                comando.Parameters.AddWithValue("@Contagem3", contagem3 ?? "");
                // Every value is bound as a string with null turned into an empty string; if the
                // server cannot store a value in its column, ExecuteNonQuery throws and the method
                // returns false.
                comando.CommandText = "INSERT INTO InventarioD(CodInventarioC, CodProduto, EstoqueAtual, Custo, PrecoVenda, Contagem1, Contagem2, Contagem3) VALUES (@CodInventarioC, @CodProduto, @EstoqueAtual, @Custo, @PrecoVenda, @Contagem1, @Contagem2, @Contagem3)";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                return (false);
            }

            // Runs only after the detail insert succeeded; the two statements are separate, so if
            // this update throws the detail row stays inserted and false is returned.
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodProduto", CodProduto ?? "");
                // The freeze flag is set per product and company; atualizaProdutoInventario is the
                // step that sets it back to 'N'.
                comando.CommandText = "update ProdutoEstoque set EstoqueCongelado = 'S' where CodProduto = @CodProduto and CodEmp = '" + CodEmp + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }
        #endregion

        #region ATUALIZA INVENTÁRIO
        public Boolean atualizaProdutoInventario(String CodProduto, int CodEmp)
        {
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodProduto", CodProduto ?? "");
                comando.CommandText = "update ProdutoEstoque set EstoqueCongelado = 'N' where CodProduto = @CodProduto and CodEmp = '" + CodEmp + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }

        public Boolean atualizaQuantidadeInventarioD(String codigoinventario, String codigoproduto, float quantidade)
        {
            comando.Connection = conn.conectar();
            // N3 then the two Replace calls give dot-decimal text under a culture that groups with
            // '.' and separates decimals with ','. For example, 1234.5 becomes "1.234,500", then
            // "1234,500", then "1234.500".
            String quantidadeTexto = quantidade.ToString("N3");
            quantidadeTexto = quantidadeTexto.Replace(".", "");
            quantidadeTexto = quantidadeTexto.Replace(',', '.');
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Contagem1", quantidadeTexto);
                comando.Parameters.AddWithValue("@CodInventarioC", codigoinventario ?? "");
                comando.Parameters.AddWithValue("@CodProduto", codigoproduto ?? "");
                // Only Contagem1 and its timestamp change. The row is matched by header and
                // product, so if no detail row exists nothing is updated and the method still
                // returns true.
                comando.CommandText = "update InventarioD set Contagem1 = @Contagem1, DataHoraContagem1 = getdate() where CodInventarioC = @CodInventarioC and CodProduto = @CodProduto";
                comando.ExecuteNonQuery();
                conn.desconectar();
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }
        #endregion
    }
}
