/*
 * Turns free text typed for a customer into a customer code string by trying three searches in
 * order: an exact code match, a partial match on name or nickname, and a match on the CPF/CNPJ
 * document with punctuation removed. It stops at the first search that yields a code. Every query
 * is limited to rows with TipoCliente 'NORMAL' and Inativo 'N'. When a search finds several
 * customers, a PesquisaClienteClasse dialog lets the user pick one. An empty string means nothing
 * was found or chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class BuscaCodigo
    {
        /// <summary>
        /// Every query in buscaCodigoCliente shares this connection and command, and they persist
        /// between calls on the same instance. Each step therefore clears the parameters and calls
        /// desconectar, then conectar, before setting new command text.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando= new SqlCommand();

        public string buscaCodigoCliente(string parametro)
        {
            comando.Connection = conn.conectar();
            string retorno = "";

            // Empty input returns the empty string at once, so no query runs and no dialog opens.
            if (parametro == "")
                return parametro;

            List<Cliente> listaClienteBusca = new List<Cliente>();

            if (parametro != "")
            {
                try
                {
                    // Input is tried as an exact code only when its first character is a digit.
                    // Any exception in this block is caught and ignored, leaving retorno empty so
                    // the name search still runs.
                    if (Char.IsDigit(parametro[0]))
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@parametro", parametro);
                        comando.CommandText =
                            "select Codigo from Cliente where Codigo = @parametro and TipoCliente = 'NORMAL' and Inativo = 'N'";
                        SqlDataReader rd = comando.ExecuteReader();
                        // The first row, if any, is read before HasRows is checked; with no row,
                        // retorno stays empty.
                        rd.Read();
                        if (rd.HasRows)
                            retorno = rd["Codigo"].ToString();
                        conn.desconectar();
                    }
                }
                catch { }
            }

            //Pesquisa por Nome ou Apelido
            if (retorno == "")
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@parametro", parametro ?? "");
                // Matches the input anywhere inside Nome or Apelido, so input 'ana' matches the
                // Nome 'Mariana'.
                comando.CommandText = "select Codigo, Nome, Apelido from Cliente where (Nome like '%' + @parametro + '%' or Apelido like '%' + @parametro + '%') and TipoCliente = 'NORMAL' and Inativo = 'N'";
                SqlDataReader rd = comando.ExecuteReader();
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        Cliente novoClienteBusca = new Cliente();
                        novoClienteBusca.codigo = rd["Codigo"].ToString();
                        novoClienteBusca.nome = rd["Nome"].ToString();
                        novoClienteBusca.apelido = rd["Apelido"].ToString();
                        listaClienteBusca.Add(novoClienteBusca);
                    }
                    // Two or more matches open the picker dialog, and a single match is taken
                    // directly. If the dialog leaves codigoRetornado at 0 or less, retorno stays
                    // empty and the CPF/CNPJ search below still runs.
                    if (listaClienteBusca.Count > 1)
                    {
                        Principal.Aplic_Busca.PesquisaClienteClasse pesquisaCliente = new Aplic_Busca.PesquisaClienteClasse(listaClienteBusca);
                        pesquisaCliente.ShowDialog();
                        if (pesquisaCliente.codigoRetornado > 0)
                        {
                            retorno = pesquisaCliente.codigoRetornado.ToString();
                        }
                    }
                    else if (listaClienteBusca.Count == 1)
                        retorno = listaClienteBusca[0].codigo;
                }
                conn.desconectar();
            }


            //Se não encontrou, Pesquisa por CPF/CNPJ
            if (retorno == "")
            {
                //Exclui Caracteres Especiais
                string cpf = parametro;
                // Strips the same four characters the SQL strips from the stored Cpf, so
                // '123.456.789-09' is compared as '12345678909'.
                cpf = cpf.Replace(".", "");
                cpf = cpf.Replace("-", "");
                cpf = cpf.Replace(",", "");
                cpf = cpf.Replace("/", "");

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@cpf", cpf);
                // Cleared so that names found by the previous step are not offered again alongside
                // the document matches.
                listaClienteBusca.Clear();
                comando.CommandText = "select Codigo, Nome, Apelido from Cliente where replace(replace(replace(replace(Cpf,'.',''),'-',''),'/',''),',','') = @cpf and TipoCliente = 'NORMAL' and Inativo = 'N'";
                SqlDataReader rd = comando.ExecuteReader();
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        Cliente novoClienteBusca = new Cliente();
                        novoClienteBusca.codigo = rd["Codigo"].ToString();
                        novoClienteBusca.nome = rd["Nome"].ToString();
                        novoClienteBusca.apelido = rd["Apelido"].ToString();
                        listaClienteBusca.Add(novoClienteBusca);
                    }
                    if (listaClienteBusca.Count > 1)
                    {
                        Principal.Aplic_Busca.PesquisaClienteClasse pesquisaCliente = new Aplic_Busca.PesquisaClienteClasse(listaClienteBusca);
                        pesquisaCliente.ShowDialog();
                        if (pesquisaCliente.codigoRetornado > 0)
                        {
                            retorno = pesquisaCliente.codigoRetornado.ToString();
                        }
                    }
                    else if (listaClienteBusca.Count == 1)
                        retorno = listaClienteBusca[0].codigo;
                }
                conn.desconectar();
            }

            return retorno;
        }

        /// <summary>
        /// Carries one result row's Codigo, Nome and Apelido as strings into the list handed to the
        /// picker dialog.
        /// </summary>
        public class Cliente
        {
            public string codigo { get; set; }
            public string nome { get; set; }
            public string apelido { get; set; }
        }
        
    }
}
