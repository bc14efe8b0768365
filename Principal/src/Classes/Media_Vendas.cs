/*
 * Computes daily sales quantities per product for one company over a recent window of days, stores
 * them in the MediaVendas table, and later averages the stored rows per product.
 * calculaMediaVendas reads four dynamic parameters and then runs listaFeriado, listaProdutos,
 * dataVenda and listaMedia in that order. The order matters because each step fills a list field
 * that a later step reads: lista_feriado feeds dataVenda, lista_produtos and lista_data feed
 * listaMedia, and lista_media feeds atualizaDados. resultadoMediaVendas reads only the table, so
 * it reflects the last completed calculation for that company.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Principal.Properties;

namespace Principal.Classes
{
    public class MediaVendas
    {
        #region Objetos Globais
        //Instancia novo objeto como a classe de conexao
        private Conexao conn = new Conexao();
        //Instancia novo objeto como a classe de comandos do banco
        private SqlCommand comando = new SqlCommand();
        #endregion

        #region Receb
        private string considerasabado = "";
        private string consideradomingo = "";
        /// <summary>
        /// Kept as text; calculaMediaVendas converts it with Int32.Parse, so a non-numeric
        /// parameter value throws a FormatException there.
        /// </summary>
        private string diascalculo = "";
        /// <summary>
        /// dataVenda reads this field directly instead of taking it as an argument, so it must be
        /// set before dataVenda runs.
        /// </summary>
        private string consideraferiado = "";
        private BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// After listaMedia runs, this holds one entry for every product and included date pair,
        /// and atualizaDados writes exactly these entries.
        /// </summary>
        private List<Media_Vendas> lista_media = new List<Media_Vendas>();
        public class Media_Vendas
        {
            public string CodProduto { get; set; }
            public float Quantidade { get; set; }
            /// <summary>
            /// Holds either the database text of the sale date or a "yyyy-MM-dd" string from
            /// lista_data; atualizaDados parses both forms with DateTime.Parse.
            /// </summary>
            public string DataMovimento { get; set; }
            public string CodEmp { get; set; }
        }

        private List<Lista_Produtos> lista_produtos = new List<Lista_Produtos>();
        public class Lista_Produtos
        {
            public string Codigo { get; set; }
        }

        private List<Data_Venda> lista_data = new List<Data_Venda>();
        public class Data_Venda
        {
            public string Data { get; set; }
        }


        private List<Feriados> lista_feriado = new List<Feriados>();
        public class Feriados
        {
            public string Descricao { get; set; }
            /// <summary>
            /// dataVenda compares Dia and Mes as text against a zero-padded two-digit day and
            /// month, such as "05" and "09", so a holiday matches only when it is stored in that
            /// form.
            /// </summary>
            public string Dia { get; set; }
            public string Mes { get; set; }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Rebuilds the stored daily quantities for one company; call it before
        /// resultadoMediaVendas so that method has rows to average.
        /// </summary>
        public void calculaMediaVendas(int codigo_empresa)
        {
            // atualizaDados runs its delete and inserts through this field command, so it relies
            // on the connection assigned here.
            comando.Connection = conn.conectar();

            //BUSCA PARAMETRO PARA CALCULO DA MEDIA DE VENDAS
            considerasabado = pd.buscaParametroDinamico("CONSIDERA_SABADO_MEDIA_VENDAS", codigo_empresa, "MEDIA_VENDAS",
                "CONSIDERA O SÁBADO PARA CÁLCULO DA MÉDIA DE VENDAS. S=SIM N=NÃO, PADRÃO:S", "S");
            consideradomingo = pd.buscaParametroDinamico("CONSIDERA_DOMINGO_MEDIA_VENDAS", codigo_empresa, "MEDIA_VENDAS",
                "CONSIDERA O DOMINGO PARA CÁLCULO DA MÉDIA DE VENDAS. S=SIM N=NÃO, PADRÃO:S", "S");
            diascalculo = pd.buscaParametroDinamico("DIAS_CALCULO_MEDIA_VENDAS", codigo_empresa, "MEDIA_VENDAS",
                "QUANTIDADE DE DIAS PARA CÁLCULO DA MÉDIA DE VENDAS. EXEMPLO: 30, PADRÃO: 10", "10");
            consideraferiado = pd.buscaParametroDinamico("CONSIDERA_FERIADO_MEDIA_VENDAS", codigo_empresa, "MEDIA_VENDAS",
                "CONSIDERAR OS FERIADOS CADASTRADOS NO CÁLCULO DA MÉDIA DE VENDAS. S=SIM N=NÃO, PADRÃO:S", "S");

            //CHAMA FUNÇÕES PARA CALCULO DA MEDIA DE VENDAS
            listaFeriado();//Busca a lista de todos os feriados
            listaProdutos(codigo_empresa, considerasabado, consideradomingo, diascalculo);//Seleciona a lista de produtos para calcular
            // A diascalculo of 0 produces no dates, which leaves lista_media empty.
            dataVenda(Int32.Parse(diascalculo), considerasabado, consideradomingo);//Cria uma lista das datas que sera usada para o calculo
            listaMedia(codigo_empresa, considerasabado, consideradomingo, diascalculo);//Calcula a media das vendas

            //SE TIVER LISTA PARA ATUALIZAR ENTAO ELE EXECUTA A ATUALIZAÇÃO
            if (lista_media.Count > 0)
                atualizaDados(codigo_empresa);

            return;
        }

        //Função que atualiza o calculo para a tabela do banco de dados
        private void atualizaDados(int codigo_empresa)
        {
            #region EXCLUI TODOS OS DADOS DA EMPRESA PARA INSERIR NOVOS
            // A failure of the delete is caught and discarded, and the inserts below still run.
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from MediaVendas where CodEmp = @CodEmp";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodEmp", codigo_empresa);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch (Exception erro)
            {
                String messageErro = erro.Message;
            }
            #endregion

            #region INSERI OS NOVOS DADOS
            // Each entry gets its own insert, with the connection closed and reopened around it.
            for (int i = 0; i < lista_media.Count; i++)
            {
                // Under a culture that uses '.' for groups and ',' for decimals, 1234.5 becomes
                // "1.234,500", then "1234,500", then "1234.500".
                String quantidade = lista_media[i].Quantidade.ToString("N3");

                quantidade = quantidade.Replace(".", "");
                quantidade = quantidade.Replace(',', '.');

                // Parsed under the current culture and rewritten as "yyyy-MM-dd", whichever form
                // DataMovimento had.
                String data_movimento = DateTime.Parse(lista_media[i].DataMovimento).ToString("yyyy-MM-dd");

                conn.desconectar();
                conn.conectar();
                comando.CommandText = "insert into MediaVendas (CodProduto, Quantidade, CodEmp, DataMovimento) values (@CodProduto, @Quantidade, @CodEmp, @DataMovimento)";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodProduto", (object)lista_media[i].CodProduto ?? DBNull.Value);
                comando.Parameters.AddWithValue("@Quantidade", quantidade);
                comando.Parameters.AddWithValue("@CodEmp", (object)lista_media[i].CodEmp ?? DBNull.Value);
                comando.Parameters.AddWithValue("@DataMovimento", data_movimento);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            #endregion

        }

        //Cria uma lista de produtos
        private List<Lista_Produtos> listaProdutos(int codigoempresa, String considerasabado, String consideradomingo, String diascalculo)
        {

            // Reads the Codigo of every row in Produto, without filtering by company.
            List<Lista_Produtos> lista = new List<Lista_Produtos>();
            conn.desconectar();
            String sql = "Select Codigo from Produto";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            SqlDataReader consulta = comando.ExecuteReader();
            while (consulta.Read())
            {
                Lista_Produtos item = new Lista_Produtos();
                item.Codigo = consulta["Codigo"].ToString();
                lista.Add(item);
            }
            conn.desconectar();

            // Only the field is used afterwards; calculaMediaVendas ignores the return value, and
            // listaMedia iterates lista_produtos.
            lista_produtos.Clear();
            lista_produtos = lista;

            return lista;
        }

        //Usado para selecionar os feriados
        private List<Feriados> listaFeriado()
        {
            // Holidays carry only a day and a month, so each one excludes that date in every year.
            List<Feriados> lista = new List<Feriados>();
            conn.desconectar();
            String sql = "Select Descricao, Dia, Mes from Feriado";
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            SqlDataReader consulta = comando.ExecuteReader();
            while (consulta.Read())
            {
                Feriados item = new Feriados();
                item.Descricao = consulta["Descricao"].ToString();
                item.Dia = consulta["Dia"].ToString();
                item.Mes = consulta["Mes"].ToString();
                lista.Add(item);
            }
            conn.desconectar();

            lista_feriado.Clear();
            lista_feriado = lista;

            return lista;
        }

        //Função que calcula a media de vendas pelo codigo do produto
        private List<Media_Vendas> listaMedia(int codigoempresa, String considerasabado, String consideradomingo, String diascalculo)
        {
            // Runs one query for each product and date pair. For example, 200 products and 10
            // dates give 2000 queries and 2000 entries.
            List<Media_Vendas> lista = new List<Media_Vendas>();
            for (int i = 0; i < lista_produtos.Count; i++)
            {
                for (int j = 0; j < lista_data.Count; j++)
                {
                    Media_Vendas item = new Media_Vendas();
                    conn.desconectar();
                    // Sums the quantity over all VendaD lines of the product on that date for the
                    // company. Because of the grouping, the query returns at most one row.
                    String sql = "select CodProduto, c.DataMovimento, sum(d.Quantidade) as Quantidade from VendaD d inner join VendaC c on c.Codigo = d.CodigoVendaC " +
                        " where  CodProduto = @CodProduto and c.DataMovimento = @DataMovimento and c.CodEmp = @CodEmp" +
                        " group by CodProduto, c.DataMovimento";
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    comando.Parameters.AddWithValue("@CodProduto", (object)lista_produtos[i].Codigo ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@DataMovimento", (object)lista_data[j].Data ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    SqlDataReader consulta = comando.ExecuteReader();

                    // A pair with no sales is still recorded with quantity 0, so days without
                    // sales count toward the divisor in resultadoMediaVendas.
                    if (consulta.HasRows)
                    {
                        consulta.Read();
                        item.CodProduto = consulta["CodProduto"].ToString();
                        // float.Parse reads the summed value's text under the current culture.
                        item.Quantidade = float.Parse(consulta["Quantidade"].ToString());
                        item.DataMovimento = consulta["DataMovimento"].ToString();
                        item.CodEmp = codigoempresa.ToString();
                    }
                    else
                    {
                        item.CodProduto = lista_produtos[i].Codigo;
                        item.Quantidade = 0;
                        item.DataMovimento = lista_data[j].Data;
                        item.CodEmp = codigoempresa.ToString();
                    }
                    lista.Add(item);

                }
            }

            lista_media.Clear();
            lista_media = lista;

            return lista;
        }
        /// <summary>
        /// Builds the list of dates to average over, walking backward one day at a time from
        /// yesterday.
        /// </summary>
        private List<Data_Venda> dataVenda(int diascalculo, String calculasabado, String calculadomingo)
        {
            List<Data_Venda> lista = new List<Data_Venda>();

            // Each excluded date raises the loop limit by one, so the walk continues until
            // diascalculo dates are kept. For example, with diascalculo 10, weekends excluded and
            // today a Monday, the limit grows to 14 and the loop keeps 10 weekdays. A date that
            // matches two rules, such as a holiday on a Saturday, raises the limit twice.
            for (int i = 1; i <= diascalculo; i++)
            {
                Data_Venda item = new Data_Venda();
                DateTime data_temp;
                String data;

                // With i starting at 1, yesterday is the newest date and today is never included.
                data_temp = DateTime.Today.AddDays(-i);
                data = DateTime.Today.AddDays(-i).ToString("yyyy-MM-dd");
                String day = data_temp.ToString("dddd");//dddd retorna o nome do dia não abreviado

                if (calculasabado == "N")
                {
                    // These names match only when the current culture returns lowercase Portuguese
                    // day names; under any other culture, no weekend day is excluded.
                    if (day == "sábado")
                    {
                        data = "";
                        diascalculo++;
                    }
                }

                if (calculadomingo == "N")
                {
                    if (day == "domingo")
                    {
                        data = "";
                        diascalculo++;
                    }
                }

                if (consideraferiado == "N")
                {
                    if (lista_feriado.Count > 0)
                    {
                        for (int j = 0; j < lista_feriado.Count; j++)
                        {
                            // Every matching holiday entry raises the limit again, so two entries
                            // for the same day and month add two steps.
                            if (data_temp.Day.ToString("00") == lista_feriado[j].Dia && data_temp.Month.ToString("00") == lista_feriado[j].Mes)
                            {
                                data = "";
                                diascalculo++;
                            }
                        }
                    }
                }

                // An empty string marks a date that one of the rules above excluded.
                if (data != "")
                {
                    item.Data = data;
                    lista.Add(item);
                }
            }

            lista_data.Clear();
            lista_data = lista;

            return lista;
        }

        /// <summary>
        /// Returns the sum of the stored quantities divided by the number of stored rows for this
        /// product and company. For example, 10 rows totaling 25 give 2.5. When the total is zero
        /// or negative, it returns 0 without dividing, which also avoids 0/0 when there are no
        /// rows.
        /// </summary>
        public float resultadoMediaVendas(int codigo_empresa, String codigo_produto)
        {
            this.comando.Connection = conn.conectar();
            float quantidade = 0;
            float dias = 0;
            float retorno = 0;

            conn.desconectar();
            // An aggregate without GROUP BY always returns one row, even when no rows match, so
            // the read loop runs once.
            String query = "select isnull(SUM(Quantidade),0) Quantidade, isnull(count(Codigo),0) dias from mediavendas where CodProduto = @CodProduto and CodEmp = @CodEmp";
            // This local comando shadows the field; the query runs on the connection returned by
            // this conectar call.
            SqlCommand comando = new SqlCommand(query, conn.conectar());
            comando.Parameters.AddWithValue("@CodProduto", (object)codigo_produto ?? DBNull.Value);
            comando.Parameters.AddWithValue("@CodEmp", codigo_empresa);
            conn.conectar();
            SqlDataReader consulta = comando.ExecuteReader();
            while (consulta.Read())
            {
                quantidade = float.Parse(consulta["Quantidade"].ToString());
                dias = float.Parse(consulta["dias"].ToString());
            }
            conn.desconectar();

            if (quantidade > 0)
                retorno = quantidade / dias;


            return retorno;
        }
        #endregion



    }
}
