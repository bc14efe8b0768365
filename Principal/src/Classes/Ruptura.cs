/*
 * Builds the day's stock-out list for one company. calculaRuptura loads every product code and
 * checks each product's stock at the company. When the resulting list is not empty, it replaces
 * today's Ruptura rows for that company with the list. The steps share the lista_produtos and
 * lista_ruptura fields, so buscaProdutos must run before listaRuptura, and listaRuptura before
 * atualizaDados.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Globalization;

namespace Principal.Classes
{
    public class Ruptura
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        private List<Lista_Produtos> lista_produtos = new List<Lista_Produtos>();
        List<ListaRuptura> lista_ruptura = new List<ListaRuptura>();
        MediaVendas media = new MediaVendas();

        public void calculaRuptura(int codigo_empresa)
        {
            comando.Connection = conn.conectar();
            buscaProdutos(codigo_empresa);
            listaRuptura(codigo_empresa);
           
            // When nothing is out of stock the delete is skipped as well, so rows written earlier
            // today for the company remain.
            if (lista_ruptura.Count > 0)
                atualizaDados(codigo_empresa);
        }

        private List<Lista_Produtos> buscaProdutos(int codigoempresa)
        {
            List<Lista_Produtos> lista = new List<Lista_Produtos>();
            conn.desconectar();

            // All products are read regardless of company; the company filter is applied later in
            // listaRuptura.
            string sql = "Select Codigo from Produto";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());

            SqlDataReader leitor = cmd.ExecuteReader();
            while (leitor.Read())
            {
                Lista_Produtos produto = new Lista_Produtos();

                produto.Codigo= leitor["Codigo"].ToString();
               
                lista.Add(produto);
            }

            // The field is replaced by the new list, so a later call starts from fresh data.
            lista_produtos.Clear();
            lista_produtos = lista;
            return lista;
        }


        private void atualizaDados(int codigo_empresa)
        {
            string data = DateTime.Now.ToString("yyyy-MM-dd");

            try
            {
                // Today's earlier rows for the company are removed first, so a rerun on the same
                // day does not duplicate them. A failing delete is caught, and the inserts still
                // run.
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from Ruptura where CodEmp = '"+codigo_empresa.ToString()+"' and Data = '"+data+"'";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }catch(Exception ex)
            {
                var exe = ex.Message;
            }

            for(int i = 0; i < lista_ruptura.Count; i++)
            {
                // pt-BR N3 text becomes a dot-decimal literal: 1234.5 gives "1.234,500", then
                // "1234.500".
                string qtd = lista_ruptura[i].Quantidade.ToString("N3", new CultureInfo("pt-BR"));
                qtd = qtd.Replace(".", "");
                qtd = qtd.Replace(',', '.');

                string estoque = lista_ruptura[i].Estoque.ToString("N3", new CultureInfo("pt-BR"));
                estoque = estoque.Replace(".", "");
                estoque = estoque.Replace(',', '.');

                string mediaVendas = lista_ruptura[i].MediaVendas.ToString("N3", new CultureInfo("pt-BR"));
                mediaVendas = mediaVendas.Replace(".", "");
                mediaVendas = mediaVendas.Replace(',', '.');

                // Data was set to today's date in yyyy-MM-dd form in listaRuptura; parsing and
                // formatting it again keeps that form.
                string datalista = DateTime.Parse(lista_ruptura[i].Data).ToString("yyyy-MM-dd");

                conn.desconectar();

                conn.conectar();
                comando.CommandText = "insert into Ruptura (CodProduto, Quantidade, CodEmp, Data, Estoque, MediaVendas) values ('" + lista_ruptura[i].CodProduto + "', '" + qtd + "', '" + lista_ruptura[i].CodEmp + "', '" + datalista + "', '" + estoque + "', '" + mediaVendas + "')";
                comando.ExecuteNonQuery();

                conn.desconectar();
            }
        }

        /// <summary>
        /// One stock-out line: the shortfall in Quantidade, together with the stock and sales
        /// average it was computed from.
        /// </summary>
        public class ListaRuptura
        {
            public string CodProduto { get; set; }
            public float Quantidade { get; set; }
            public string Data { get; set; }
            public string CodEmp { get; set; }
            public float Estoque { get; set; }
            public float MediaVendas { get; set; }
            
        }

        /// <summary>
        /// Queries each loaded product's stock at the company, only where EstoqueAtual is 0 or
        /// below, and lists the product when average sales exceed that stock. The shortfall is
        /// average minus stock: stock -2 and average 5 give 7, while stock 0 and average 0 give
        /// nothing.
        /// </summary>
        private List<ListaRuptura> listaRuptura(int codigoempresa)
        {
            List<ListaRuptura> lista = new List<ListaRuptura>();

            for (int i = 0; i < lista_produtos.Count; i++)
            {
                ListaRuptura listagem = new ListaRuptura();

                conn.desconectar();

                string query = "select CodProduto, EstoqueAtual, isnull(e.MediaVendas, 0) MediaVendas from Produto p inner join ProdutoEstoque e on p.Codigo = e.CodProduto where e.CodEmp = '" + codigoempresa.ToString() + "' and CodProduto = '"+lista_produtos[i].Codigo+"' and e.EstoqueAtual <= 0";
                // This is a local command, separate from the comando field, so the field's text is
                // left unchanged.
                SqlCommand comando = new SqlCommand(query, conn.conectar());
                SqlDataReader ler = comando.ExecuteReader();
                if (ler.HasRows)
                {
                    // Only the first matching row is used.
                    ler.Read();
                    
                    float estoque = float.Parse(ler["EstoqueAtual"].ToString());
                    float mediaVendas = float.Parse(ler["MediaVendas"].ToString());

                    if (mediaVendas > estoque)
                    {
                        var qtd = mediaVendas - estoque;
                        listagem.CodProduto = ler["CodProduto"].ToString();
                        listagem.Quantidade = qtd;
                        listagem.Data = DateTime.Now.ToString("yyyy-MM-dd");
                        listagem.CodEmp = codigoempresa.ToString();
                        listagem.Estoque = estoque;
                        listagem.MediaVendas = mediaVendas;
                        lista.Add(listagem);
                    }

                }
            }
            lista_ruptura.Clear();
            lista_ruptura = lista;
            return lista;
        }

        public class Lista_Produtos
        {
            public string Codigo { get; set; }
        }



    }
}
