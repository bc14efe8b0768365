/*
 * Gathers one service order's header, customer, company, product, service and payment data from
 * SQL Server and passes all of it to frmImpressaoOS for display. imprimeOSGrafica runs three
 * single-row queries in a set order: the order joined to its vehicle, then the customer by the
 * code read from the order, then the company by parametros.CodEmpresa. It keeps the values in
 * locals, then calls three private builders that each read one detail table into a DataTable of
 * text columns. Every query uses the shared conn field the same way: desconectar, build the
 * command on conectar(), add the parameter, call conectar again, then read. Money values reach the
 * form already formatted as current-culture "N2" text.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System;
using System.Data;

namespace Principal.Classes
{
    public class OrdemServico
    {
        /// <summary>
        /// Shared by the header queries and all three detail builders, which run one after another
        /// on it.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Used by the product and service builders to look up a vendor's Nome by its code.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();

        /// <summary>
        /// Loads everything for order codigoOS, opens the print form modally and returns "OK" once
        /// the form is closed; database and parse errors are not caught here and reach the caller.
        /// If no order row exists, the strings stay empty, the totals stay 0 and the status falls
        /// through to ABERTA.
        /// </summary>
        public string imprimeOSGrafica(int codigoOS)
        {
            #region var

            string quilometragemInicial = "", quilometragemFinal = "", placa = "", marca = "", modelo = "", ano = "";
            string status = "", codigoCliente = "", nomeCliente = "", dataMovimento = "";
            float totalOrdemServico = 0, totalServico = 0, totalProduto = 0, descontoServico = 0, descontoProduto = 0;
            string descricaoServico = "", frota = "";

            #endregion

            conn.desconectar();
            // isnull turns NULL totals and discounts into 0, so float.Parse below never receives
            // DBNull, whose ToString is an empty string. Style 103 formats the date as dd/mm/yyyy.
            // Plates are compared with hyphens removed, so ABC-1234 on the order matches ABC1234
            // on Veiculo. The left join keeps the order even when no vehicle matches, and Frota is
            // then empty.
            string strSelectOrdemServicoC = "select isnull(DescontoProduto,0) DescontoProduto, isnull(DescontoServico,0) DescontoServico, DescricaoServico, isnull(TotalServico,0) TotalServico, isnull(TotalProduto,0) TotalProduto, isnull(TotalOS,0) TotalOS, convert(varchar, DataMovimento, 103) as DataMovimento, KmInicial, KMFinal, c.Placa, Marca, Modelo, Ano, Status, c.CodCliente, c.NomeCliente, v.Frota" +
                                            " from OrdemServicoC c left join Veiculo v on REPLACE(c.Placa, '-', '') = REPLACE(v.Placa, '-', '') where c.Codigo = @codigo";
            SqlCommand acessaOrdemServicoC = new SqlCommand(strSelectOrdemServicoC, conn.conectar());
            acessaOrdemServicoC.Parameters.AddWithValue("@codigo", codigoOS.ToString());
            conn.conectar();

            SqlDataReader drOrdemServicoC = acessaOrdemServicoC.ExecuteReader();
            if (drOrdemServicoC.HasRows)
            {
                // One row is expected per code; if several matched, the values from the last row
                // read are the ones kept.
                while (drOrdemServicoC.Read())
                {
                    // KM, vehicle and customer columns are not wrapped in isnull, so a NULL value
                    // becomes an empty string rather than an error.
                    quilometragemInicial = drOrdemServicoC["KMInicial"].ToString();
                    quilometragemFinal = drOrdemServicoC["KMFinal"].ToString();
                    placa = drOrdemServicoC["Placa"].ToString();
                    marca = drOrdemServicoC["Marca"].ToString();
                    modelo = drOrdemServicoC["Modelo"].ToString();
                    ano = drOrdemServicoC["Ano"].ToString();
                    status = drOrdemServicoC["Status"].ToString();
                    codigoCliente = drOrdemServicoC["CodCliente"].ToString();
                    nomeCliente = drOrdemServicoC["NomeCliente"].ToString();
                    dataMovimento = drOrdemServicoC["DataMovimento"].ToString();
                    // ToString and float.Parse both use the current culture, so a value such as
                    // 150,5 or 150.5 converts back to the same number.
                    totalOrdemServico = float.Parse(drOrdemServicoC["TotalOS"].ToString());
                    totalProduto = float.Parse(drOrdemServicoC["TotalProduto"].ToString());
                    totalServico = float.Parse(drOrdemServicoC["TotalServico"].ToString());
                    descricaoServico = drOrdemServicoC["DescricaoServico"].ToString();
                    descontoProduto = float.Parse(drOrdemServicoC["DescontoProduto"].ToString());
                    descontoServico = float.Parse(drOrdemServicoC["DescontoServico"].ToString());
                    frota = drOrdemServicoC["Frota"].ToString();
                }
            }
            conn.desconectar();

            #region cadastroCliente

            string cpf = "";
            string endereco = "";
            string cidade = "";
            string bairro = "";
            string celular = "";

            conn.desconectar();
            string strSelectCadastroCliente = "select Cpf, Endereco, Cidade, Bairro, Celular, NumeroEndereco " +
                                              " from Cliente where Codigo = @codigo";
            SqlCommand acessaCadastroCliente = new SqlCommand(strSelectCadastroCliente, conn.conectar());
            // Keyed by codigoCliente read from the order row, so this query has to run after the
            // order query.
            acessaCadastroCliente.Parameters.AddWithValue("@codigo", codigoCliente);
            conn.conectar();

            SqlDataReader drCadastroCliente = acessaCadastroCliente.ExecuteReader();
            if (drCadastroCliente.HasRows)
            {
                while (drCadastroCliente.Read())
                {
                    cpf = drCadastroCliente["Cpf"].ToString();
                    // Street and number are joined with a dash: "Rua A" and "12" give "Rua A -
                    // 12", and a missing number leaves a trailing " - ".
                    endereco = drCadastroCliente["Endereco"].ToString() + " - " + drCadastroCliente["NumeroEndereco"].ToString(); 
                    cidade = drCadastroCliente["Cidade"].ToString();
                    bairro = drCadastroCliente["Bairro"].ToString();
                    celular = drCadastroCliente["Celular"].ToString();
                }
            }
            conn.desconectar();

            #endregion

            string enderecoEmpresa = "";
            string telefoneEmpresa = "";
            string cidadeEmpresa = "";
            string bairroEmpresa = "";
            string estadoEmpresa = "";
            string cnpjEmpresa = "";
            string emailEmpresa = "";

            conn.desconectar();
            string strSelectParametros = "select Email, Estado, Endereco, Telefone, Cidade, Bairro, CNPJ from Empresa where Codigo = @codigo";
            SqlCommand acessaParametros = new SqlCommand(strSelectParametros, conn.conectar());
            // The company row comes from the current company code in parametros, not from the
            // order itself.
            acessaParametros.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader drParametros = acessaParametros.ExecuteReader();
            if (drParametros.HasRows)
            {
                while (drParametros.Read())
                {
                    enderecoEmpresa = drParametros["Endereco"].ToString();
                    telefoneEmpresa = drParametros["Telefone"].ToString();
                    cidadeEmpresa = drParametros["Cidade"].ToString();
                    bairroEmpresa = drParametros["Bairro"].ToString();
                    estadoEmpresa = drParametros["Estado"].ToString();
                    cnpjEmpresa = drParametros["CNPJ"].ToString();
                    emailEmpresa = drParametros["Email"].ToString();
                }
            }
            conn.desconectar();

            // Status code mapping: "F" gives FECHADA, "G" gives GARANTIA, and any other value,
            // including an empty one, stays ABERTA.
            string statusOrdemServico = "ABERTA";
            if (status == "F") statusOrdemServico = "FECHADA";
            else if (status == "G") statusOrdemServico = "GARANTIA";
            // Print date in the current culture's short date format, taken when the report is
            // built.
            string dataImpressao = DateTime.Now.ToShortDateString();

            if (statusOrdemServico == "ABERTA")
            {
                // The detail tables are built only after the three header queries have finished
                // with conn.
                DataTable dtDadosProduto = GerarDadosRelatorio(Convert.ToString(codigoOS));
                DataTable dtDadosServico = GerarDadosRelatorioServico(Convert.ToString(codigoOS));
                DataTable dtFormaPagamento = GerarRelatorioPagamento(Convert.ToString(codigoOS));
                // Arguments are positional and must follow the order of the frmImpressaoOS
                // constructor; the two empty strings, "1" and "0" are fixed literals. The using
                // block disposes of the form after ShowDialog returns.
                using (frmImpressaoOS imprimi = new frmImpressaoOS(Convert.ToString(codigoOS), codigoCliente + "-" + nomeCliente, "", "", "1", dataImpressao, dtDadosProduto, totalOrdemServico.ToString("N2"), parametros.empresa, "0", dtDadosServico, totalServico.ToString("N2"), totalProduto.ToString("N2"), enderecoEmpresa, telefoneEmpresa, cidadeEmpresa, bairroEmpresa, estadoEmpresa, "ABERTA", dtFormaPagamento, endereco, cidade, bairro, celular, dataMovimento, descricaoServico, parametros.CodEmpresa.ToString(), placa, marca, modelo, ano, quilometragemInicial, quilometragemFinal, cpf, descontoServico.ToString("N2"), descontoProduto.ToString("N2"), frota, cnpjEmpresa, emailEmpresa)) { imprimi.ShowDialog(); }
            }
            else
            {
                DataTable dtDadosProduto = GerarDadosRelatorio(Convert.ToString(codigoOS));
                DataTable dtDadosServico = GerarDadosRelatorioServico(Convert.ToString(codigoOS));
                DataTable dtFormaPagamento = GerarRelatorioPagamento(Convert.ToString(codigoOS));
                // Passes the mapped status (FECHADA or GARANTIA) in the same position where the
                // other branch passes the literal "ABERTA".
                using (frmImpressaoOS imprimi = new frmImpressaoOS(Convert.ToString(codigoOS), codigoCliente + "-" + nomeCliente, "", "", "1", dataImpressao, dtDadosProduto, totalOrdemServico.ToString("N2"), parametros.empresa, "0", dtDadosServico, totalServico.ToString("N2"), totalProduto.ToString("N2"), enderecoEmpresa, telefoneEmpresa, cidadeEmpresa, bairroEmpresa, estadoEmpresa, statusOrdemServico, dtFormaPagamento, endereco, cidade, bairro, celular, dataMovimento, descricaoServico, parametros.CodEmpresa.ToString(), placa, marca, modelo, ano, quilometragemInicial, quilometragemFinal, cpf, descontoServico.ToString("N2"), descontoProduto.ToString("N2"), frota, cnpjEmpresa, emailEmpresa)) { imprimi.ShowDialog(); }
            }

            return "OK";
        }

        /// <summary>
        /// Builds one display row for each product line of the order, with every value stored as
        /// text.
        /// </summary>
        private DataTable GerarDadosRelatorio(string codigoOrdemC)
        {
            DataTable dtDados = new DataTable();
            // Seven text columns; the Rows.Add call below supplies values in this same order.
            dtDados.Columns.Add("item");
            dtDados.Columns.Add("codigo");
            dtDados.Columns.Add("produto");
            dtDados.Columns.Add("unidade");
            dtDados.Columns.Add("precounitario");
            dtDados.Columns.Add("quantidade");
            dtDados.Columns.Add("valortotal");

            conn.desconectar();
            // A NULL CodVendedor is turned into 0, which the row builder treats as "no vendor".
            string strSelectOrdemServicoP = "select Iten, CodProduto, NomeProduto, isnull(PrecoVenda,0) PrecoVenda, isnull(Quantidade,0) Quantidade, isnull(PrecoTotal,0) PrecoTotal, isnull(CodVendedor,0) CodVendedor, Unidade from OrdemServicoP where CodOrdemServicoC = @codigo";
            SqlCommand acessaOrdemServicoP = new SqlCommand(strSelectOrdemServicoP, conn.conectar());
            acessaOrdemServicoP.Parameters.AddWithValue("@codigo", codigoOrdemC);
            conn.conectar();

            SqlDataReader drOrdemServicoP = acessaOrdemServicoP.ExecuteReader();
            if (drOrdemServicoP.HasRows)
            {
                while (drOrdemServicoP.Read())
                {
                    // Prices and quantity are parsed and then reformatted to two decimals, e.g. 3
                    // becomes "3.00" or "3,00" depending on the culture.
                    float precoUnitario = float.Parse(drOrdemServicoP["PrecoVenda"].ToString());
                    float quantidade = float.Parse(drOrdemServicoP["Quantidade"].ToString());
                    float precoTotal = float.Parse(drOrdemServicoP["PrecoTotal"].ToString());

                    // When a vendor is set, the product name gets a second line: CodVendedor 7
                    // turns "Filtro" into "Filtro\nVend: 7-" followed by the Nome found in
                    // Vendedor. A code of 0 adds nothing.
                    dtDados.Rows.Add(
                        drOrdemServicoP["Iten"].ToString(),
                        drOrdemServicoP["CodProduto"].ToString(),
                        drOrdemServicoP["NomeProduto"].ToString() + (drOrdemServicoP["CodVendedor"].ToString() != "0" ? "\nVend: " + drOrdemServicoP["CodVendedor"].ToString() + "-" + campo.buscaCampoTabela("Nome", "Vendedor", drOrdemServicoP["CodVendedor"].ToString()) : ""),
                        drOrdemServicoP["Unidade"].ToString(),
                        precoUnitario.ToString("N2"),
                        quantidade.ToString("N2"),
                        precoTotal.ToString("N2")
                    );
                }
            }

            // With no product lines, the table is returned with its columns but no rows.
            return dtDados;
        }

        /// <summary>
        /// Builds one row per ContaReceber entry linked to the order: the payment type, the amount
        /// as N2 text, and the two dates as dd/mm/yyyy.
        /// </summary>
        private DataTable GerarRelatorioPagamento(string codigoOrdemServicoC)
        {
            DataTable tabela = new DataTable();
            tabela.Columns.Add("pagamento");
            tabela.Columns.Add("valor");
            tabela.Columns.Add("movimento");
            tabela.Columns.Add("vencimento");

            conn.desconectar();
            string strSelectContaReceber = "select TipoPagamento, isnull(Valor,0) Valor, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where CodOrdemServicoC = @codigo";
            SqlCommand acessaContaReceber = new SqlCommand(strSelectContaReceber, conn.conectar());
            acessaContaReceber.Parameters.AddWithValue("@codigo", codigoOrdemServicoC);
            conn.conectar();

            SqlDataReader drContaReceber = acessaContaReceber.ExecuteReader();
            if (drContaReceber.HasRows)
            {
                while (drContaReceber.Read())
                {
                    // isnull makes a missing Valor show as 0.00 instead of failing to parse.
                    float valorFormaPagamento = float.Parse(drContaReceber["Valor"].ToString());
                    tabela.Rows.Add(
                        drContaReceber["TipoPagamento"].ToString(),
                        valorFormaPagamento.ToString("N2"),
                        drContaReceber["DataMovimento"].ToString(),
                        drContaReceber["DataVencimento"].ToString()
                    );
                }
            }

            return tabela;
        }

        /// <summary>
        /// Same pattern as the product builder for OrdemServicoS rows, without the item and unit
        /// columns.
        /// </summary>
        private DataTable GerarDadosRelatorioServico(string codigoOrdemC)
        {
            DataTable dtDados = new DataTable();
            dtDados.Columns.Add("codigo");
            dtDados.Columns.Add("servico");
            dtDados.Columns.Add("precounitario");
            dtDados.Columns.Add("quantidade");
            dtDados.Columns.Add("valortotal");

            conn.desconectar();
            string strSelectOrdemServicoS = "select CodServico, NomeServico, isnull(PrecoVenda,0) PrecoVenda, isnull(Quantidade,0) Quantidade, isnull(PrecoTotal,0) PrecoTotal, isnull(CodVendedor,0) CodVendedor from OrdemServicoS where CodOrdemServicoC = @codigo";
            SqlCommand acessaOrdemServicoS = new SqlCommand(strSelectOrdemServicoS, conn.conectar());
            acessaOrdemServicoS.Parameters.AddWithValue("@codigo", codigoOrdemC);
            conn.conectar();

            SqlDataReader drOrdemServicoS = acessaOrdemServicoS.ExecuteReader();
            if (drOrdemServicoS.HasRows)
            {
                while (drOrdemServicoS.Read())
                {
                    float precoUnitario = float.Parse(drOrdemServicoS["PrecoVenda"].ToString());
                    float quantidade = float.Parse(drOrdemServicoS["Quantidade"].ToString());
                    float precoTotal = float.Parse(drOrdemServicoS["PrecoTotal"].ToString());

                    // A non-zero CodVendedor adds "\nTéc: code-name" beneath the service name,
                    // using the same Vendedor lookup as products.
                    dtDados.Rows.Add(
                        drOrdemServicoS["CodServico"].ToString(),
                        drOrdemServicoS["NomeServico"].ToString() + (drOrdemServicoS["CodVendedor"].ToString() != "0" ? "\nTéc: " + drOrdemServicoS["CodVendedor"].ToString() + "-" + campo.buscaCampoTabela("Nome", "Vendedor", drOrdemServicoS["CodVendedor"].ToString()) : ""),
                        precoUnitario.ToString("N2"),
                        quantidade.ToString("N2"),
                        precoTotal.ToString("N2")
                    );
                }
            }
            // Only this builder calls desconectar after reading.
            conn.desconectar();

            return dtDados;
        }

    }
}
