/*
 * Reads companies, products, promotions, clients, users and payment forms from the local SQL
 * Server database and mirrors them to the AFV sync API with blocking HTTP calls. The company list
 * that cargaEmpresa returns is the input that cargaProdutos, cargaCliente, cargaUsuario and
 * cargaFormaPagamento take, so they can repeat their work once per company CNPJ. Each of those
 * loaders follows the same two steps: an upsert POST of the local rows, then a GET of the codes
 * the API holds for that CNPJ and a DELETE for every code no longer present locally. Upload
 * methods catch their exceptions, show a MessageBox and return false, while the removal methods
 * let exceptions reach the caller. The stock, price, complement and section loaders only fill
 * instance lists, which every load clears before it refills them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Principal.Classes
{
    public class CargaAFV
    {
        // Base address of the sync API, as Tarefas reads it (ApiObvaNo in the program's .config).
        static readonly string ApiObvaNo = System.Configuration.ConfigurationManager.AppSettings["ApiObvaNo"] ?? "https://api.obvano.example";
        /// <summary>
        /// Connection helper shared by the loaders that call conectar() and desconectar() around
        /// their readers; cargaProdutos and BuscarPromocoesAtivas use their own ConexaoNova
        /// instead.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Each conectar-style loader points this command's Connection at conectar() before its
        /// query, but the queries themselves run on separate SqlCommand objects created inside each
        /// method.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Per-instance buffers holding the result of the most recent load; each loader clears its
        /// own list first, so a second call replaces the rows rather than appending to them.
        /// </summary>
        List<produtosCarga> listaProdutos = new List<produtosCarga>();
        List<complementosCarga> lsitaCompelementos = new List<complementosCarga>();
        List<secaoCarga> listaSecao = new List<secaoCarga>();
        List<clienteCarga> listaCliente = new List<clienteCarga>();
        List<usuarioCarga> listaUsuario = new List<usuarioCarga>();
        List<produtosEstoqueCarga> listaProdutosEstoque = new List<produtosEstoqueCarga>();
        List<produtosPrecoCarga> listaProdutoPreco = new List<produtosPrecoCarga>();
        /// <summary>
        /// Filled and returned by cargaEmpresa as the same list object, so a caller holding an
        /// earlier result sees it cleared and refilled on the next call.
        /// </summary>
        List<empresas> listaEmpresas = new List<empresas>();

        /// <summary>
        /// Loads every company whose Inativo flag is 'N', uploads them when there is at least one,
        /// and returns the list the per-company loaders need for their CNPJ and CodEmp values.
        /// </summary>
        public List<empresas> cargaEmpresa()
        {
            //Busca empresas para sincronizar....
            comando.Connection = conn.conectar();
            // Clearing here also empties any list a caller kept from an earlier call, because the
            // method returns this field rather than a new list.
            listaEmpresas.Clear();
            conn.desconectar();
            // Only companies with Inativo = 'N' are read, so an inactive company gets no uploads
            // and no removals from the loaders that take this list.
            string sql = "select Codigo, Razao, Fantasia, CNPJ, Endereco, NomeReduzido from Empresa where Inativo = 'N'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            // The reader is not in a using block; it runs on the connection handed to the command,
            // and desconectar() below is the only teardown after the loop.
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    empresas e = new empresas();
                    e.codigo = dr["Codigo"].ToString();
                    e.Razao = dr["Razao"].ToString();
                    e.Fantasia = dr["Fantasia"].ToString();
                    e.Endereco = dr["Endereco"].ToString();
                    e.NomeReduzido = dr["NomeReduzido"].ToString();
                    // Strips the punctuation so the CNPJ holds digits only and can go straight
                    // into URL paths; for example "11.222.333/0001-44" becomes "11222333000144".
                    e.CNPJ = dr["CNPJ"].ToString().Replace(".", "").Replace("-", "").Replace(",", "").Replace("/", "");
                    listaEmpresas.Add(e);
                }
            }
            conn.desconectar();
            // An empty result skips the upload, and the boolean from EnviarEmpresasAFV is ignored,
            // so the list is returned whether or not the API accepted it.
            if (listaEmpresas.Count > 0)
            {
                EnviarEmpresasAFV(listaEmpresas);
            }
            return listaEmpresas;
        }

        /// <summary>
        /// Sends every company in one POST to the upsert endpoint and returns true only on a 2xx
        /// response; any other status or any exception shows a MessageBox and returns false.
        /// </summary>
        public bool EnviarEmpresasAFV(List<empresas> lista)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // Unlike the other loaders, companies carry their CNPJ only inside each JSON
                    // item, not in the URL.
                    string url = $"{ApiObvaNo}/api/sync/afv/empresas/upsert";

                    // Converte lista local (empresas) para o DTO da API (EmpresaRequest)
                    var empresas = lista.Select(x => new CargaAFV.EmpresaRequest
                    {
                        Codigo = x.codigo,
                        Razao = x.Razao,
                        Fantasia = x.Fantasia,
                        Endereco = x.Endereco,
                        NomeReduzido = x.NomeReduzido,
                        CNPJ = x.CNPJ
                    }).ToList();

                    // Json.NET writes the property names exactly as declared on EmpresaRequest, so
                    // the server must accept the PascalCase names Codigo, Razao, Fantasia and so
                    // on.
                    string json = JsonConvert.SerializeObject(empresas);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    // .Result blocks the calling thread until the response arrives; a timeout or
                    // network error surfaces as an exception that the catch below turns into a
                    // MessageBox.
                    var response = client.PostAsync(url, content).Result;

                    // The response body is read only on failure, so the message shows whatever
                    // text the server returned with the error status.
                    if (!response.IsSuccessStatusCode)
                    {
                        MessageBox.Show("Erro ao sincronizar empresa AFV: " +
                            response.Content.ReadAsStringAsync().Result);
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from .Result come wrapped in an AggregateException, so ex.Message
                // here may be its generic text rather than the inner network error.
                MessageBox.Show("Erro Empresa AFV API: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// For each company, builds the product list with prices, stock, section name, reduced
        /// image and active promotion price, uploads it, then deletes from the API any product code
        /// no longer sent for that CNPJ.
        /// </summary>
        public void cargaProdutos(List<empresas> listaEmpresas)
        {
            // Companies are processed one after another; an exception for one company ends the
            // whole loop, since nothing here catches it.
            for (int i = 0; i < listaEmpresas.Count; i++)
            {
                // Cleared per company so each upload and each removal check compares only that
                // company's products.
                listaProdutos.Clear();

                // This local ConexaoNova hides the conn field inside the loop; the company's
                // active promotions are then loaded once into a dictionary, and a product not
                // found there gets PrecoPromocao 0.
                ConexaoNova conn = new ConexaoNova();

                // Carrega todas as promoções ativas da empresa de uma vez
                Dictionary<string, decimal> promocoesAtivas = BuscarPromocoesAtivas(listaEmpresas[i].codigo);

                // Inner joins mean a product appears only if it has a ProdutoPreco row and a
                // ProdutoEstoque row for this CodEmp and a matching Secao; missing any of those
                // drops it from the upload and, later, from the API.
                string sqlProdutos = @"select prd.Codigo, prd.Descricao, prd.CodSecao, sec.Descricao as NomeSecao, prd.Unidade, prd.Imagem, isnull(pre.PrecoCusto,0) PrecoCusto, isnull(pre.PrecoVenda,0) PrecoVenda, isnull(est.EstoqueAtual,0) EstoqueAtual from Produto prd inner join ProdutoPreco pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque est on prd.Codigo = est.CodProduto inner join Secao sec on prd.CodSecao = sec.Codigo where pre.CodEmp = @CodEmp and est.CodEmp = @CodEmp and prd.EnviaForcaVendas = 'S'";

                using (SqlConnection cnProdutos = conn.Abrir())
                {
                    using (SqlCommand cmd = new SqlCommand(sqlProdutos, cnProdutos))
                    {
                        // The company code is bound as a parameter and used for both the price and
                        // the stock filters.
                        cmd.Parameters.AddWithValue("@CodEmp", listaEmpresas[i].codigo);

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    produtosCarga p = new produtosCarga();
                                    string codigo = dr["Codigo"].ToString();

                                    p.Codigo = codigo;
                                    p.Descricao = dr["Descricao"].ToString();
                                    p.Unidade = dr["Unidade"].ToString();
                                    // CodSecao must hold an integer; a NULL reads as an empty
                                    // string and int.Parse throws, which stops the whole
                                    // cargaProdutos run.
                                    p.CodSecao = int.Parse(dr["CodSecao"].ToString());
                                    p.NomeSecao = dr["NomeSecao"].ToString();

                                    // Checagem e redução de imagem
                                    if (dr["Imagem"] != DBNull.Value)
                                    {
                                        // The direct cast needs the Imagem column to come back as
                                        // binary data; a NULL is handled by the else branch.
                                        byte[] imagemOriginal = (byte[])dr["Imagem"];
                                        // Shrinks the stored picture to fit 300 by 300 and
                                        // recompresses it as JPEG at quality 70 before it is kept
                                        // in memory; bytes that are not a readable image make
                                        // Image.FromStream throw here.
                                        p.Imagem = ReduzirImagem(imagemOriginal, 300, 300, 70); // ajusta tamanho
                                    }
                                    else
                                    {
                                        p.Imagem = null;
                                    }

                                    // The isnull in the query turns missing costs, prices and
                                    // stock into 0, so these parses see a number; the ToString and
                                    // Parse pair uses the current culture both ways.
                                    p.PrecoCusto = decimal.Parse(dr["PrecoCusto"].ToString());
                                    p.PrecoVenda = decimal.Parse(dr["PrecoVenda"].ToString());
                                    p.EstoqueAtual = decimal.Parse(dr["EstoqueAtual"].ToString());

                                    // Aplica promoção se existir para esse produto
                                    p.PrecoPromocao = promocoesAtivas.ContainsKey(codigo) ? promocoesAtivas[codigo] : 0;

                                    // The product is added whether or not it has an image or a
                                    // promotion.
                                    listaProdutos.Add(p);
                                }
                            }
                        }
                    }
                }

                // With no products for the company, neither the upload nor the removal runs, so
                // whatever the API already holds for that CNPJ stays untouched.
                if (listaProdutos.Count > 0)
                {
                    // The upload runs before the removal check, and the removal still runs when
                    // the upload returns false.
                    EnviarProdutosAFVNuvem(listaProdutos, listaEmpresas[i].CNPJ);
                    // Remover produtos que não estão mais na listaProdutos (prontos para envio)
                    RemoverProdutosNaoPermitidos(listaProdutos, listaEmpresas[i].CNPJ);
                }
            }
        }

        /// <summary>
        /// Returns a map from product code to promotional price for the company, holding only rows
        /// whose promotion window includes today and whose price is above zero.
        /// </summary>
        private Dictionary<string, decimal> BuscarPromocoesAtivas(string codigoEmpresa)
        {
            Dictionary<string, decimal> promocoes = new Dictionary<string, decimal>();
            ConexaoNova conn = new ConexaoNova();

            // Both window ends are inclusive, and rows with either date equal to 1900-01-01 are
            // excluded even if the range would otherwise cover today.
            string sqlPromocao = @"
        select CodProduto, isnull(PrecoPromocao,0) as PrecoPromocao 
        from ProdutoPreco 
        where CodEmp = @CodEmp 
          and DataInicioPromocao <= @DataAtual 
          and DataFimPromocao >= @DataAtual 
          and DataInicioPromocao <> '1900-01-01' 
          and DataFimPromocao <> '1900-01-01'
          and PrecoPromocao > 0";

            using (SqlConnection cnPromocao = conn.Abrir())
            {
                using (SqlCommand cmdPromocao = new SqlCommand(sqlPromocao, cnPromocao))
                {
                    cmdPromocao.Parameters.AddWithValue("@CodEmp", codigoEmpresa);
                    // Today is sent as a date-only string, so the comparisons run against midnight
                    // of the current day.
                    cmdPromocao.Parameters.AddWithValue("@DataAtual", DateTime.Now.ToString("yyyy-MM-dd"));

                    using (SqlDataReader drPromocao = cmdPromocao.ExecuteReader())
                    {
                        while (drPromocao.Read())
                        {
                            string codigoProduto = drPromocao["CodProduto"].ToString();
                            decimal precoPromocao = decimal.Parse(drPromocao["PrecoPromocao"].ToString());
                            // The indexer rather than Add is used, so if a product has more than
                            // one qualifying row the last one read wins instead of throwing.
                            promocoes[codigoProduto] = precoPromocao;
                        }
                    }
                }
            }

            return promocoes;
        }

        /// <summary>
        /// Fetches the list of product codes the API holds for this CNPJ and issues a DELETE for
        /// each code absent from produtosLocais; a non-2xx answer to the GET ends the method
        /// without deleting anything.
        /// </summary>
        public void RemoverProdutosNaoPermitidos(List<produtosCarga> produtosLocais, string cnpj)
        {
            // Habilitar TLS1.2 caso o servidor exija (depende da versão do .NET)
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Unlike the upload methods there is no try/catch here, so a network error or a
            // malformed JSON body propagates to cargaProdutos.
            using (HttpClient client = new HttpClient())
            {
                // The CNPJ is inserted unescaped; it is digits only when it comes from
                // cargaEmpresa.
                string url = $"{ApiObvaNo}/api/sync/afv/produtos/{cnpj}";
                // The GET response body must be a JSON array of code strings, such as ["10","25"].
                HttpResponseMessage response = client.GetAsync(url).Result;

                if (!response.IsSuccessStatusCode)
                {
                    return;
                }

                string json = response.Content.ReadAsStringAsync().Result;
                // Comparison below is exact, case-sensitive string equality, so "010" in the API
                // does not match a local code "10" and would be deleted.
                var produtosNuvem = JsonConvert.DeserializeObject<List<string>>(json);

                foreach (var codigoAFV in produtosNuvem)
                {
                    // Any scans the local list once per cloud code, so the work grows as local
                    // count times cloud count.
                    bool existe = produtosLocais.Any(p => p.Codigo == codigoAFV);
                    if (!existe)
                    {
                        string deleteUrl = $"{ApiObvaNo}/api/sync/afv/produtos/{cnpj}/{codigoAFV}";
                        // Deletes run one at a time and the response status is not checked, so a
                        // rejected delete is neither reported nor retried.
                        client.DeleteAsync(deleteUrl).Wait();
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the products in batches of 100 with a half-second pause between them; the first
        /// failing batch shows the server's error and returns false, leaving earlier batches
        /// already applied.
        /// </summary>
        public bool EnviarProdutosAFVNuvem(List<produtosCarga> lista, string cnpj)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                                                                // Habilitar TLS1.2 caso o servidor exija (depende da versão do .NET)
                            ServicePointManager.SecurityProtocol =
                                SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                    // The CNPJ goes inside each item rather than in this URL, so one endpoint
                    // serves every company.
                    string url = $"{ApiObvaNo}/api/sync/afv/produtos/upsert";
                    int batchSize = 100;
                    int total = lista.Count;

                    // Example: 250 products give batches of items 0 to 99, 100 to 199 and 200 to
                    // 249, three POSTs, after which i equals 250 and the loop ends.
                    for (int i = 0; i < total;)
                    {
                        // Skip walks the list from the start for every batch, so this is a plain
                        // slice of the in-memory list in its original order.
                        var lote = lista.Skip(i).Take(batchSize).ToList();

                        // Each product is mapped to the request shape, adding the company CNPJ to
                        // every item.
                        var produtos = lote.Select(p => new CargaAFV.ProdutoAFVRequest
                        {
                            Codigo = p.Codigo,
                            Descricao = p.Descricao,
                            Unidade = p.Unidade,
                            CodSecao = p.CodSecao,
                            NomeSecao = p.NomeSecao,
                            PrecoCusto = p.PrecoCusto,
                            PrecoVenda = p.PrecoVenda,
                            PrecoPromocao = p.PrecoPromocao,
                            EstoqueAtual = p.EstoqueAtual,
                            CNPJ = cnpj,
                            Imagem = p.Imagem != null ? ReduzirImagem(p.Imagem, 300, 300, 70) : new byte[0]
                        }).ToList();

                        // Json.NET writes byte arrays as base64 strings, so Imagem travels as text
                        // and an empty array becomes an empty string.
                        string json = JsonConvert.SerializeObject(produtos);
                        var content = new StringContent(json, Encoding.UTF8, "application/json");
                        var response = client.PostAsync(url, content).Result;

                        // A failure stops at this batch; later batches are never sent and the
                        // pause is skipped.
                        if (!response.IsSuccessStatusCode)
                        {
                            string erro = response.Content.ReadAsStringAsync().Result;
                            MessageBox.Show("Erro ao sincronizar Produto AFV: " + erro);
                            return false;
                        }

                        // Advancing by the real batch size rather than by 100 lets the last,
                        // shorter batch end the loop exactly at total.
                        i += lote.Count;
                        System.Threading.Thread.Sleep(500); // pausa para aliviar servidor
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ProdutoAFV API: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Scales an encoded image to fit inside larguraMax by alturaMax while keeping its aspect
        /// ratio, then returns it re-encoded as JPEG at the given quality, whatever the input
        /// format was.
        /// </summary>
        private byte[] ReduzirImagem(byte[] imagemOriginal, int larguraMax, int alturaMax, long qualidade = 70)
        {
            using (MemoryStream ms = new MemoryStream(imagemOriginal))
            {
                using (Image original = Image.FromStream(ms))
                {
                    // calcula proporção mantendo tamanho máximo
                    double fatorRedimensionamento = Math.Min((double)larguraMax / original.Width, (double)alturaMax / original.Height);

                    // Example with 300 by 300 limits: a 1200 by 800 picture gets factor min(0.25,
                    // 0.375) = 0.25 and becomes 300 by 200; a 150 by 100 picture gets factor 2 and
                    // is enlarged to 300 by 200.
                    int novaLargura = (int)(original.Width * fatorRedimensionamento);
                    int novaAltura = (int)(original.Height * fatorRedimensionamento);

                    // The int casts truncate, so a very thin image can reach a width or height of
                    // 0 (3000 by 5 gives 300 by 0), and Bitmap then throws ArgumentException.
                    using (Bitmap reduzida = new Bitmap(novaLargura, novaAltura))
                    {
                        using (Graphics g = Graphics.FromImage(reduzida))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            // Drawing with these quality settings into the new bitmap is what
                            // performs the resize; the original is not modified.
                            g.DrawImage(original, 0, 0, novaLargura, novaAltura);
                        }

                        // --- passo extra: forçar recompressão em JPEG ---
                        using (MemoryStream msJpeg = new MemoryStream())
                        {
                            // The JPEG encoder is looked up among the installed GDI+ encoders by
                            // its format GUID.
                            ImageCodecInfo jpegEncoder = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                            EncoderParameters encParams = new EncoderParameters(1);
                            encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualidade);

                            // JPEG has no alpha channel, so any transparency in the source is lost
                            // in the saved output.
                            reduzida.Save(msJpeg, jpegEncoder, encParams);

                            return msJpeg.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads stock rows for every company at once, with no CodEmp filter, for products flagged
        /// EnviaForcaVendas = 'S', and keeps them in listaProdutosEstoque as formatted strings;
        /// nothing in this method sends them.
        /// </summary>
        public void caragaProdtutosEstoque()
        {
            listaProdutosEstoque.Clear();
            comando.Connection = conn.conectar();
            conn.desconectar();
            // Unlike cargaProdutos, EstoqueAtual is not wrapped in isnull, so a NULL stock reads
            // as an empty string and float.Parse throws.
            string sql = "select est.Codigo, CodProduto, CodEmp, EstoqueAtual from produtoEstoque est inner join Produto prd on prd.Codigo = est.CodProduto where prd.EnviaForcaVendas = 'S'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    produtosEstoqueCarga p = new produtosEstoqueCarga();
                    // Parsing through float keeps about seven significant digits, so a stock of
                    // 12345.678 is held as roughly 12345.68 before formatting.
                    float estoqueTemp = float.Parse(dr["EstoqueAtual"].ToString());

                    p.codigo = dr["Codigo"].ToString();
                    p.codProduto = dr["CodProduto"].ToString();
                    p.codEmp = dr["CodEmp"].ToString();
                    // N2 uses the current culture, so 1234.5 becomes "1,234.50" under en-US and
                    // "1.234,50" under pt-BR.
                    p.estoqueAtual = estoqueTemp.ToString("N2");


                    listaProdutosEstoque.Add(p);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Reads cost, sale and term prices for every company's rows of flagged products into
        /// listaProdutoPreco as N2-formatted strings; nothing in this method sends them.
        /// </summary>
        public void caragaProdtutosPreco()
        {
            listaProdutoPreco.Clear();
            comando.Connection = conn.conectar();
            conn.desconectar();
            // Only PrecoVendaPrazo defaults to 0 here; a NULL PrecoCusto or PrecoVenda makes the
            // float.Parse below throw.
            string sql = "select est.Codigo, CodProduto, CodEmp, PrecoCusto, PrecoVenda, isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco est inner join Produto prd on prd.Codigo = est.CodProduto where prd.EnviaForcaVendas = 'S'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    produtosPrecoCarga p = new produtosPrecoCarga();
                    // Parsing through float limits precision to about seven significant digits
                    // before the values are formatted with two decimals.
                    float precoCustoTemp = float.Parse(dr["PrecoCusto"].ToString());
                    float precoVendaTemp = float.Parse(dr["PrecoVenda"].ToString());
                    float precoPrazoTemp = float.Parse(dr["PrecoVendaPrazo"].ToString());

                    p.codigo = dr["Codigo"].ToString();
                    p.codProduto = dr["CodProduto"].ToString();
                    p.codEmp = dr["CodEmp"].ToString();
                    p.precoCusto = precoCustoTemp.ToString("N2");
                    p.precoVenda = precoVendaTemp.ToString("N2");
                    p.precoPrazo = precoPrazoTemp.ToString("N2");

                    listaProdutoPreco.Add(p);
                }
            }
            conn.desconectar();
        }

        public void cargaComplementos()
        {
            //Monta o objeto para enviar....
            lsitaCompelementos.Clear();
            // Loads every product complement with its section code and an N2-formatted unit price
            // into lsitaCompelementos; nothing in this method sends them.
            comando.Connection = conn.conectar();
            conn.desconectar();
            // The SQL selects PrecoVEnda while the reader asks for "PrecoVenda"; SqlDataReader
            // falls back to a case-insensitive match on column names, so the value is still found.
            string sql = "select Codigo, Descricao, CodSecao, PrecoVEnda from ComplementoProduto";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    complementosCarga p = new complementosCarga();
                    // A NULL price or a non-integer CodSecao makes these parses throw, ending the
                    // load with the list partly filled.
                    float precoVenda = float.Parse(dr["PrecoVenda"].ToString());

                    p.codigo = dr["Codigo"].ToString();
                    p.descricao = dr["Descricao"].ToString();
                    p.precoUnitario = precoVenda.ToString("N2");
                    p.codSecao = int.Parse(dr["CodSecao"].ToString());
                    lsitaCompelementos.Add(p);
                }
            }
            conn.desconectar();
        }

        public void cargaSecao()
        {
            listaSecao.Clear();
            // Loads every section's code and description into listaSecao with no filter; nothing
            // in this method sends them.
            comando.Connection = conn.conectar();
            conn.desconectar();
            string sql = "select Codigo, Descricao from Secao";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    secaoCarga s = new secaoCarga();
                    s.codigo = dr["Codigo"].ToString();
                    s.descricao = dr["Descricao"].ToString();
                    listaSecao.Add(s);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Client rows are not tied to a company, so the same full client list is uploaded to every
        /// company's CNPJ and checked for removals against each one.
        /// </summary>
        public void cargaCliente(List<empresas> listaEmpresas)
        {
            listaCliente.Clear();
            comando.Connection = conn.conectar();
            conn.desconectar();
            // Only clients of type NORMAL flagged for the sales force are read; a client that
            // loses either condition disappears from the list and is then deleted from the API by
            // the removal step.
            string sql = @"select Codigo, Cpf, Rg, Nome, Apelido, Endereco, Bairro, NomeCidade, Telefone, Email, Observacao from Cliente where TipoCliente = 'NORMAL' and EnviaForcaVendas = 'S'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    clienteCarga p = new clienteCarga();

                    p.codigo = dr["Codigo"].ToString();
                    p.cpf = dr["Cpf"].ToString();
                    p.rg = dr["Rg"].ToString();
                    p.nome = dr["Nome"].ToString();
                    p.apelido = dr["Apelido"].ToString();
                    p.endereco = dr["Endereco"].ToString();
                    p.bairro = dr["Bairro"].ToString();
                    p.nomecidade = dr["NomeCidade"].ToString();
                    p.telefone = dr["Telefone"].ToString();
                    p.email = dr["Email"].ToString();
                    p.observacao = dr["Observacao"].ToString();

                    listaCliente.Add(p);
                }
            }
            conn.desconectar();
            // With no qualifying clients the loop is skipped entirely, so no upload and no
            // deletion happen for any company.
            if (listaCliente.Count > 0)
            {
                // Upload and removal alternate per company, and the upload's false result does not
                // prevent the removal that follows.
                for(int i = 0; i < listaEmpresas.Count; i++)
                {
                    EnviarClientesAFV(listaCliente, listaEmpresas[i].CNPJ);
                    // Remover clientes que não estão mais em listaCliente (prontos para envio)
                    RemoverClientesNaoPermitidos(listaCliente, listaEmpresas[i].CNPJ);
                }
            }
        }

        /// <summary>
        /// Gets the client codes the API holds for this CNPJ and deletes each one missing from
        /// clientesLocais; a non-2xx GET returns without changes and exceptions propagate to
        /// cargaCliente.
        /// </summary>
        public void RemoverClientesNaoPermitidos(List<CargaAFV.clienteCarga> clientesLocais, string cnpj)
        {
            using (HttpClient client = new HttpClient())
            {
                // Buscar clientes da nuvem
                string url = $"{ApiObvaNo}/api/sync/afv/clientes/{cnpj}";
                // No TLS setting is made here; it relies on the process-wide ServicePointManager
                // value that EnviarClientesAFV sets just before in cargaCliente.
                HttpResponseMessage response = client.GetAsync(url).Result;

                if (!response.IsSuccessStatusCode) return;

                string json = response.Content.ReadAsStringAsync().Result;
                var clientesNuvem = JsonConvert.DeserializeObject<List<string>>(json);

                foreach (var codigoAFV in clientesNuvem)
                {
                    // Match is exact string equality on the client code.
                    bool existe = clientesLocais.Any(c => c.codigo == codigoAFV);
                    if (!existe)
                    {
                        string deleteUrl = $"{ApiObvaNo}/api/sync/afv/clientes/{cnpj}/{codigoAFV}";
                        // Each delete waits for completion, and its response status is not
                        // checked.
                        client.DeleteAsync(deleteUrl).Wait();
                    }
                }
            }
        }



        /// <summary>
        /// Uploads clients in batches of 500 with a 300 ms pause; for example 1200 clients go as
        /// 500, 500 and 200, and the first failing batch stops the run and returns false.
        /// </summary>
        public bool EnviarClientesAFV(List<clienteCarga> lista, string cnpj)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // Habilitar TLS1.2 caso o servidor exija (depende da versão do .NET)
                            ServicePointManager.SecurityProtocol =
                                SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                    string url = $"{ApiObvaNo}/api/sync/afv/clientes/upsert";
                    // Clients go five times larger per batch than products, which carry images.
                    int batchSize = 500; // número de registros por lote
                    int total = lista.Count;

                    for (int i = 0; i < total;)
                    {
                        // Batches keep the list order, and each item carries the CNPJ passed in.
                        var lote = lista.Skip(i).Take(batchSize).ToList();

                        var clientesDto = lote.Select(c => new ClienteAFVRequest
                        {
                            Codigo = c.codigo,
                            CPF = c.cpf,
                            RG = c.rg,
                            Nome = c.nome,
                            Apelido = c.apelido,
                            Endereco = c.endereco,
                            Bairro = c.bairro,
                            NomeCidade = c.nomecidade,
                            Telefone = c.telefone,
                            Email = c.email,
                            Observacao = c.observacao,
                            CNPJ = cnpj
                        }).ToList();

                        string json = JsonConvert.SerializeObject(clientesDto);
                        var content = new StringContent(json, Encoding.UTF8, "application/json");
                        // .Result blocks until the batch is answered; a timeout or connection
                        // error jumps to the catch below.
                        var response = client.PostAsync(url, content).Result;

                        if (!response.IsSuccessStatusCode)
                        {
                            string erro = response.Content.ReadAsStringAsync().Result;
                            MessageBox.Show("Erro ao sincronizar clientes AFV: " + erro);
                            return false;
                        }

                        // Advancing by the actual batch size makes the shorter last batch finish
                        // the loop exactly at total.
                        i += lote.Count;
                        System.Threading.Thread.Sleep(300); // pequeno delay para não travar o servidor
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ClienteAFV API: " + ex.Message);
                return false;
            }
        }

        //USUÁRIO
        public void cargaUsuario(List<empresas> listaEmpresas)
        {
            // Monta o objeto para enviar....
            listaUsuario.Clear();
            // Loads every user, active or not, and sends the same list to every company's CNPJ,
            // followed by the removal check; the Inativo value travels with each user so the API
            // receives the status.
            comando.Connection = conn.conectar();
            conn.desconectar();
            // No filter on Inativo, so inactive users are uploaded with their flag rather than
            // removed from the API.
            string sql = "select Codigo, Usuario, Senha, CodVendedor, Inativo from Usuario";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    usuarioCarga p = new usuarioCarga();
                    p.codigo = dr["Codigo"].ToString();
                    p.usuario = dr["Usuario"].ToString();
                    // Senha is copied as stored in the Usuario table and sent unchanged in the
                    // request body.
                    p.senha = dr["Senha"].ToString();
                    p.codigoVendedor = dr["CodVendedor"].ToString();
                    p.inativo = dr["Inativo"].ToString();
                    listaUsuario.Add(p);
                }
            }
            conn.desconectar();

            // An empty user table skips both the upload and the deletions for all companies.
            if (listaUsuario.Count > 0)
            {
                for (int i = 0; i < listaEmpresas.Count; i++)
                {
                    EnviarUsuariosAFV(listaUsuario, listaEmpresas[i].CNPJ);
                    // Remover usuários que não estão mais em listaUsuario (prontos para envio)
                    RemoverUsuariosNaoPermitidos(listaUsuario, listaEmpresas[i].CNPJ);
                }
            }
        }

        /// <summary>
        /// Sends all users in a single POST without batching; a non-2xx response or an exception
        /// shows a MessageBox and returns false.
        /// </summary>
        public bool EnviarUsuariosAFV(List<usuarioCarga> lista, string cnpj)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The CNPJ goes inside each item, not in this URL.
                    string url = $"{ApiObvaNo}/api/sync/afv/usuarios/upsert";

                    var usuarios = lista.Select(u => new UsuarioAFVRequest
                    {
                        Codigo = u.codigo,
                        Usuario = u.usuario,
                        Senha = u.senha,
                        CodigoVendedor = u.codigoVendedor,
                        CNPJ = cnpj,
                        Inativo = u.inativo
                    }).ToList();

                    string json = JsonConvert.SerializeObject(usuarios);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    var response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        MessageBox.Show("Erro ao sincronizar usuários AFV: " + response.Content.ReadAsStringAsync().Result);
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro UsuarioAFV API: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the user codes the API holds for this CNPJ and deletes each one absent from
        /// usuariosLocais; a non-2xx GET returns silently and exceptions propagate to cargaUsuario.
        /// </summary>
        public void RemoverUsuariosNaoPermitidos(List<usuarioCarga> usuariosLocais, string cnpj)
        {
            using (HttpClient client = new HttpClient())
            {
                string url = $"{ApiObvaNo}/api/sync/afv/usuarios/{cnpj}";
                HttpResponseMessage response = client.GetAsync(url).Result;

                if (!response.IsSuccessStatusCode) return;

                string json = response.Content.ReadAsStringAsync().Result;
                var usuariosNuvem = JsonConvert.DeserializeObject<List<string>>(json);

                foreach (var cod in usuariosNuvem)
                {
                    // Exact string comparison on the user code, so a difference in leading zeros
                    // or case counts as a missing user.
                    bool existe = usuariosLocais.Any(u => u.codigo == cod);
                    if (!existe)
                    {
                        string deleteUrl = $"{ApiObvaNo}/api/sync/afv/usuarios/{cnpj}/{cod}";
                        client.DeleteAsync(deleteUrl).Wait();
                    }
                }
            }
        }

        //FORMA PAGAMENTO
        public void cargaFormaPagamento(List<empresas> listaEmpresas)
        {
            // Payment forms are read per company, one query for each CodEmp, then uploaded and
            // checked for removals for that company's CNPJ.
            comando.Connection = conn.conectar();

            // Reusa para cada empresa
            List<formaPagamentoCarga> lista = new List<formaPagamentoCarga>();

            // One list is reused across companies; both API calls finish before the next Clear, so
            // each company's upload and removal see only its own rows.
            for (int i = 0; i < listaEmpresas.Count; i++)
            {
                // Limpa os dados antes de iniciar nova carga
                lista.Clear();
                // Each iteration closes the helper's connection before building the next command
                // on a fresh conectar() call.
                conn.desconectar();

                // A NULL Dias is read as 30, while Parcelas and CodCliente have no default.
                string sql = "select Codigo, Descricao, Parcelas, CodCliente, TipoPagamento, isnull(Dias,30) Dias from FormaPagamentoAFV where CodEmp = @CodEmp";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                // A null company code becomes SQL NULL, and CodEmp = NULL matches no row, so that
                // company gets neither an upload nor deletions.
                cmd.Parameters.AddWithValue("@CodEmp", (object)listaEmpresas[i].codigo ?? DBNull.Value);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        formaPagamentoCarga p = new formaPagamentoCarga();

                        p.codigo = dr["Codigo"].ToString();
                        p.descricao = dr["Descricao"].ToString();
                        // These are direct unboxing casts, so the columns must come back as int; a
                        // NULL Parcelas or CodCliente, or a column of another numeric type, throws
                        // InvalidCastException.
                        p.parcelas = (int)dr["Parcelas"];
                        p.codCliente = (int)dr["CodCliente"];
                        p.dias = (int)dr["Dias"];
                        p.tipoPagamento = dr["TipoPagamento"].ToString();

                        lista.Add(p);
                    }
                }
                conn.desconectar();

                // A company with no payment forms is skipped, leaving whatever the API holds for
                // its CNPJ untouched.
                if (lista.Count > 0)
                {
                    EnviarFormasPagamentoAFV(lista, listaEmpresas[i].CNPJ);
                    RemoverFormasPagamentoNaoPermitidas(lista, listaEmpresas[i].CNPJ);
                }
            }
        }

        /// <summary>
        /// Sends all payment forms of one company in a single POST whose URL carries the escaped
        /// CNPJ; a non-2xx response or an exception shows a MessageBox and returns false.
        /// </summary>
        public bool EnviarFormasPagamentoAFV(List<formaPagamentoCarga> lista, string cnpj)
        {
            try
            {
                // ServicePointManager is process-wide, so this setting also applies to every later
                // request in the program.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                using (HttpClient client = new HttpClient())
                {
                    // Here the CNPJ is both in the path and in each item; a null cnpj makes
                    // EscapeDataString throw, which the catch below reports.
                    string url = $"{ApiObvaNo}/api/sync/afv/formasPagamento/sync/{Uri.EscapeDataString(cnpj)}";

                    var formas = lista.Select(x => new CargaAFV.FormaPagamentoAFVRequest
                    {
                        CodFormaPagamentoAFV = x.codigo,
                        Descricao = x.descricao,
                        Parcelas = x.parcelas,
                        CodCliente = x.codCliente,
                        TipoPagamento = x.tipoPagamento,
                        Dias = x.dias,
                        CNPJ = cnpj
                    }).ToList();

                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(formas);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    // .Result blocks until the server answers; the body is read only when the
                    // status is not 2xx.
                    var response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        MessageBox.Show("Erro ao sincronizar FormaPagamentoAFV: " + response.Content.ReadAsStringAsync().Result);
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro FormaPagamentoAFV API: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the payment form codes the API holds for this CNPJ and deletes each one no longer
        /// present locally; a non-2xx GET returns without changes and exceptions reach
        /// cargaFormaPagamento.
        /// </summary>
        public void RemoverFormasPagamentoNaoPermitidas(List<formaPagamentoCarga> formasLocais, string cnpj)
        {
            using (HttpClient client = new HttpClient())
            {
                // Habilitando TLS 1.0 a 1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // The CNPJ is percent-encoded here, matching the upload URL for payment forms.
                string url = $"{ApiObvaNo}/api/sync/afv/formasPagamento/{Uri.EscapeDataString(cnpj)}";
                HttpResponseMessage response = client.GetAsync(url).Result;

                if (!response.IsSuccessStatusCode) return;

                string json = response.Content.ReadAsStringAsync().Result;
                var formasNuvem = JsonConvert.DeserializeObject<List<string>>(json);

                foreach (var codigoAFV in formasNuvem)
                {
                    // Verifica se o CodFormaPagamentoAFV ainda existe na lista local
                    bool existe = formasLocais.Any(f => f.codigo == codigoAFV);

                    if (!existe)
                    {
                        // Both path parts are escaped, so a code containing '/' or '?' stays a
                        // single path segment instead of changing the route.
                        string deleteUrl = $"{ApiObvaNo}/api/sync/afv/formasPagamento/{Uri.EscapeDataString(cnpj)}/{Uri.EscapeDataString(codigoAFV)}";
                        client.DeleteAsync(deleteUrl).Wait();
                    }
                }
            }
        }
        
        

        /// <summary>
        /// Request item for the company upsert; Json.NET serializes these properties under their
        /// declared names.
        /// </summary>
        public class EmpresaRequest
        {
            public string Codigo { get; set; }
            public string Razao { get; set; }
            public string Fantasia { get; set; }
            public string Endereco { get; set; }
            public string NomeReduzido { get; set; }
            public string CNPJ { get; set; }
        }

        /// <summary>
        /// Request item for the product upsert, one per product per company, tagged with that
        /// company's CNPJ.
        /// </summary>
        public class ProdutoAFVRequest
        {
            public string Codigo { get; set; }
            public string Descricao { get; set; }
            public int CodSecao { get; set; }
            public string NomeSecao { get; set; }
            public string Unidade { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal PrecoVenda { get; set; }
            public decimal PrecoPromocao { get; set; }
            public decimal EstoqueAtual { get; set; }
            public string CNPJ { get; set; }
            /// <summary>
            /// Holds JPEG bytes, or an empty array when the product has no picture; Json.NET sends
            /// it as a base64 string.
            /// </summary>
            public byte[] Imagem { get; set; }
        }

        /// <summary>
        /// Request item for the client upsert; the same client is sent once per company with a
        /// different CNPJ.
        /// </summary>
        public class ClienteAFVRequest
        {
            public string Codigo { get; set; }
            public string CPF { get; set; }
            public string RG { get; set; }
            public string Nome { get; set; }
            public string Apelido { get; set; }
            public string Endereco { get; set; }
            public string Bairro { get; set; }
            public string NomeCidade { get; set; }
            public string Telefone { get; set; }
            public string Email { get; set; }
            public string Observacao { get; set; }
            public string CNPJ { get; set; } // adicionado para filtro do servidor
        }

        /// <summary>
        /// Request item for the user upsert; Senha and Inativo are passed through as strings read
        /// from the Usuario table.
        /// </summary>
        public class UsuarioAFVRequest
        {
            public string Codigo { get; set; }
            public string Usuario { get; set; }
            public string Senha { get; set; }
            public string CodigoVendedor { get; set; }
            public string CNPJ { get; set; }
            public string Inativo { get; set; }
        }
        public class FormaPagamentoAFVRequest
        {
            public string CodFormaPagamentoAFV { get; set; }  // Corresponde ao "Codigo"
            public string Descricao { get; set; }             // Corresponde ao "Descricao"
            public int Parcelas { get; set; }                 // Corresponde ao "Parcelas"
            public int CodCliente { get; set; }               // Corresponde ao "CodCliente"
            public string TipoPagamento { get; set; }         // Corresponde ao "TipoPagamento"
            public string CNPJ { get; set; }                  // Adicionado para filtro por empresa
            /// <summary>
            /// Number of days, read as 30 when the database value is NULL.
            /// </summary>
            public int Dias { get; set; }
        }

        /// <summary>
        /// In-memory product row built by cargaProdutos; decimals come straight from the query with
        /// NULLs already replaced by 0.
        /// </summary>
        public class produtosCarga
        {
            public string Codigo { get; set; }
            public string Descricao { get; set; }
            public string NomeSecao { get; set; }
            public int CodSecao { get; set; }
            public string Unidade { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal PrecoVenda { get; set; }
            public decimal EstoqueAtual { get; set; }
            /// <summary>
            /// Reduced JPEG bytes from ReduzirImagem, or null when the database has no image.
            /// </summary>
            public byte[] Imagem { get; set; }
            /// <summary>
            /// 0 when no active promotion was found for the product.
            /// </summary>
            public decimal PrecoPromocao { get; set; }
        }

        /// <summary>
        /// Complement row; precoUnitario is already a culture-formatted string such as "12.50", not
        /// a number.
        /// </summary>
        public class complementosCarga
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
            public string precoUnitario { get; set; }
            public int codSecao { get; set; }
        }

        public class secaoCarga
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
        }

        public class clienteCarga
        {
            public string codigo { get; set; }
            public string cpf { get; set; }
            public string rg { get; set; }
            public string nome { get; set; }
            public string apelido { get; set; }
            public string endereco { get; set; }
            public string bairro { get; set; }
            public string nomecidade { get; set; }
            public string telefone { get; set; }
            public string email { get; set; }
            public string observacao { get; set; }
        }
        
        /// <summary>
        /// User row as read from the database; every field, including inativo, is kept as text.
        /// </summary>
        public class usuarioCarga
        {
            public string codigo { get; set; }
            public string usuario { get; set; }
            public string senha { get; set; }
            public string codigoVendedor { get; set; }
            public string inativo { get; set; }
        }

        /// <summary>
        /// Payment form row; parcelas, dias and codCliente come from unboxed int columns.
        /// </summary>
        public class formaPagamentoCarga
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
            public int parcelas { get; set; }
            public int dias { get; set; }
            public int codCliente { get; set; }
            public string tipoPagamento { get; set; }
        }

        /// <summary>
        /// Stock row with estoqueAtual pre-formatted with two decimals in the current culture.
        /// </summary>
        public class produtosEstoqueCarga
        {
            public string codigo { get; set; }
            public string codProduto { get; set; }
            public string codEmp { get; set; }
            public string estoqueAtual { get; set; }
        }

        /// <summary>
        /// Price row whose three prices are N2-formatted strings; precoPrazo is "0.00" or its
        /// culture equivalent when the database value is NULL.
        /// </summary>
        public class produtosPrecoCarga
        {
            public string codigo { get; set; }
            public string codProduto { get; set; }
            public string codEmp { get; set; }
            public string precoCusto { get; set; }
            public string precoVenda { get; set; }
            public string precoPrazo { get; set; }
        }

        /// <summary>
        /// Company row from cargaEmpresa; codigo filters the per-company queries and CNPJ keys
        /// every API call.
        /// </summary>
        public class empresas
        {
            public string codigo { get; set; }
            public string Razao { get; set; } 
            public string Fantasia { get; set; } 
            /// <summary>
            /// Digits only after cargaEmpresa strips dots, dashes, commas and slashes.
            /// </summary>
            public string CNPJ { get; set; } 
            public string Endereco { get; set; } 
            public string NomeReduzido { get; set; } 
        }


    }
}
