using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Classes;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Net.Mail;
namespace Principal
{
    /// <summary>
    /// Classe que representa a tela de entrada de mercadoria.
    /// </summary>
    public partial class EntradaMercadoria : Form
    {
        /// <summary>
        /// Enter on the search box resolves a product. Text starting with a digit is treated as a
        /// barcode or product code; any other text is matched as part of the description.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // Verifica se a tecla pressionada é Enter.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Caso o campo de busca esteja vazio, define valores padrão.
                    if (txbBuscaProduto.Text == "")
                    {
                        // With an empty search, the fields are reset. Price fields go back to
                        // "0,00" because the price handlers later parse them as decimals.
                        txbCodProduto.Text = "";
                        txbPrecoVenda.Text = "0,00";
                        txbPrecoCustoTotal.Text = "0,00";
                        txbNovoPrecoCusto.Text = "0,00";
                        txbPrecoVendaVista.Text = "0,00";
                        txbMargem.Text = "0,00";
                        txbPrecoCusto.Text = "0,00";
                        txbPrecoVendaPrazo.Text = "0,00";
                        txbNCM.Text = "";
                        txbDescricaoNCM.Text = "";
                        txbCodTributacao.Text = "";
                        txbNomeTributacao.Text = "";
                        txbLote.Text = "";
                        txbDataValidade.Text = "";
                        txbBuscaProduto.Text = "";
                    }
                    else
                    {
                        string valor = "";

                        // Se o texto for numérico, busca o produto pelo EAN.
                        if (char.IsDigit(txbBuscaProduto.Text[0]))
                        {
                            try
                            {
                                valor = txbBuscaProduto.Text;
                                // A nonzero result is the product code found for the barcode. Zero
                                // means no barcode matched, so the typed text is used as the
                                // product code itself.
                                int buscaEAN = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text);
                                if (buscaEAN != 0)
                                {
                                    valor = buscaEAN.ToString();
                                }
                                conn.desconectar();
                                // The REPLACE calls turn the database decimal point into a comma,
                                // so the text matches the comma-decimal format the screen parses.
                                string strSql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo  WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";
                                SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                                cmd.Parameters.AddWithValue("@codigo", valor);
                                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                using (var dr = cmd.ExecuteReader())
                                {
                                    // If no row matches, Read returns false and the indexer below
                                    // throws. The catch then shows the not-found message, so a
                                    // missing product is reported through that exception.
                                    dr.Read();

                                    txbCodProduto.Text = dr[0].ToString();
                                    txbNomeProduto.Text = dr[1].ToString();
                                    txbPrecoCusto.Text = dr[2].ToString();
                                    txbPrecoVenda.Text = dr[3].ToString();
                                    // The total cost starts equal to the unit cost because the
                                    // quantity is set to 1 below.
                                    txbPrecoCustoTotal.Text = dr[2].ToString();
                                    txbBuscaProduto.Text = "";
                                    txbQuantidade.Text = "1";
                                }
                            }
                            catch (Exception)
                            {
                                txbBuscaProduto.Focus();

                                txbBuscaProduto.Text = "";
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                txbNCM.Text = "";
                                txbDescricaoNCM.Text = "";
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";
                                txbLote.Text = "";
                                txbDataValidade.Text = "";

                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txbNomeProduto.Focus();
                            }
                        }
                        else
                        {
                            conn.desconectar();
                            // The user's text is passed as a parameter and wrapped in wildcards on
                            // the SQL side, so any part of the description matches.
                            string strSql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @busca + '%' and Ativo = 'S' and pre.CodEmp = @codEmp ";
                            SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                            cmd.Parameters.AddWithValue("@busca", txbBuscaProduto.Text);
                            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader dr = cmd.ExecuteReader();
                            // With no rows, the method returns early so the second query below
                            // never runs with an empty code.
                            if (!dr.HasRows)
                            {
                                MessageBox.Show("Registro não encontrado!", "Aviso",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                txbBuscaProduto.Text = "";
                                txbNCM.Text = "";
                                txbDescricaoNCM.Text = "";
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";
                                txbLote.Text = "";
                                txbDataValidade.Text = "";

                                conn.desconectar();
                                txbBuscaProduto.Focus();
                                return;
                            }
                            else
                            {
                                int count = 0;
                                int cod = 0;
                                string produto = "", preco_custo = "", preco_venda = "";
                                // The loop counts the matches and keeps only the values of the
                                // last row read. Those values are used only when exactly one row
                                // came back.
                                while (dr.Read())
                                {
                                    cod = Convert.ToInt32(dr[0].ToString());
                                    produto = dr[1].ToString();
                                    preco_custo = dr[2].ToString();
                                    preco_venda = dr[3].ToString();
                                    count++;
                                }
                                // With zero or several matches, the search form is opened. It
                                // reports through the shared parametros fields, and codigo is
                                // reset to 0 first so a closed dialog can be told apart from a
                                // choice.
                                if (count != 1)
                                {
                                    conn.desconectar();
                                    parametros.codigo = 0;
                                    parametros.pesquisa = txbBuscaProduto.Text;
                                    PesquisaProduto frmconsulta = new PesquisaProduto(parametros.CodEmpresa, false);
                                    frmconsulta.ShowDialog();
                                    // A nonzero codigo means the user picked a product. The form
                                    // returns the name in pesquisa and the prices in
                                    // precovendanota and precocusto.
                                    if (parametros.codigo != 0)
                                    {
                                        txbNomeProduto.Text = parametros.pesquisa;
                                        txbCodProduto.Text = parametros.codigo.ToString();
                                        txbPrecoVenda.Text = parametros.precovendanota;
                                        txbPrecoCustoTotal.Text = parametros.precocusto;
                                        txbPrecoCusto.Text = parametros.precocusto;
                                        txbBuscaProduto.Text = "";
                                        txbQuantidade.Text = "1";
                                        // This sends Tab, or Shift+Tab when Shift was held, so
                                        // focus moves on as it would after a direct match.
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                    else
                                    {
                                        txbBuscaProduto.Focus();
                                    }
                                }
                                else
                                {
                                    txbNomeProduto.Text = produto;
                                    txbCodProduto.Text = cod.ToString();
                                    txbPrecoVenda.Text = preco_venda;
                                    txbPrecoCustoTotal.Text = preco_custo;
                                    txbPrecoCusto.Text = preco_custo;
                                    txbQuantidade.Text = "1";
                                    txbBuscaProduto.Text = "";
                                }
                            }
                        }
                        conn.desconectar();
                        // Whenever a product code was filled by any path above, a second query
                        // loads the cash and term prices, the NCM and the tax code. The margin is
                        // then recalculated from the new cost.
                        if (txbCodProduto.Text != "")
                        {
                            conn.desconectar();
                            string strSql = "SELECT REPLACE(PrecoVenda, '.', ',') as PrecoVenda, REPLACE(PrecoVendaPrazo, '.', ',') as PrecoVendaPrazo, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, prd.NCM, prd.DescricaoNCM, prd.CodTributacao FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo  WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";
                            SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            using (var dr = cmd.ExecuteReader())
                            {
                                // This assumes the row exists, since the code was just resolved.
                                // If the read finds nothing, the outer catch shows the exception
                                // message.
                                dr.Read();

                                txbNovoPrecoCusto.Text = dr["PrecoCusto"].ToString();
                                txbPrecoVendaVista.Text = dr["PrecoVenda"].ToString();
                                txbPrecoVendaPrazo.Text = dr["PrecoVendaPrazo"].ToString();
                                txbNCM.Text = dr["NCM"].ToString();
                                txbDescricaoNCM.Text = dr["DescricaoNCM"].ToString();
                                txbCodTributacao.Text = dr["CodTributacao"].ToString();
                                // The tax description is looked up by code in TributacaoC so the
                                // name field matches the product's tax code.
                                txbNomeTributacao.Text = campo.buscaCampoTabela("Descricao", "TributacaoC", txbCodTributacao.Text);
                                margemLucro();
                            }
                        }
                    }

                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void txbPrecoCusto_TextChanged(object sender, EventArgs e)
        {
        }
        private void txbMargem_Leave(object sender, EventArgs e)
        {
            try
            {
                calculaVendaMargem();
            }
            catch (FormatException Ex)
            {
                MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sale price = cost + cost × margin / 100. For example, a cost of 10,00 with a margin of
        /// 25 gives 12,50. Empty fields are first set to "0,00" so decimal.Parse does not fail on
        /// them.
        /// </summary>
        private void calculaVendaMargem()
        {
            if (txbNovoPrecoCusto.Text == "")
                txbNovoPrecoCusto.Text = "0,00";
            if (txbPrecoVendaVista.Text == "")
                txbPrecoVendaVista.Text = "0,00";
            if (txbMargem.Text == "")
                txbMargem.Text = "0,00";
            validapreco(txbPrecoVendaVista.Text, txbPrecoVendaVista);
            validapreco(txbNovoPrecoCusto.Text, txbNovoPrecoCusto);
            // decimal.Parse uses the current culture. The "0,00" defaults and the comma-converted
            // database values rely on a comma decimal separator.
            decimal precoCusto = decimal.Parse(txbNovoPrecoCusto.Text);
            decimal margemDeLucro = decimal.Parse(txbMargem.Text);
            decimal precoVenda = precoCusto + ((precoCusto * margemDeLucro) / 100);
            // "N2" rounds to two decimals and may add group separators. Later parses in the same
            // culture accept them.
            txbPrecoVendaVista.Text = precoVenda.ToString("N2");
        }
        /// <summary>
        /// Enter on the NCM field resolves an NCM by exact code when the text starts with a digit,
        /// or otherwise by part of its description.
        /// </summary>
        private void txbNCM_KeyDown(object sender, KeyEventArgs e)
        {
            // Verifica se a tecla pressionada é Enter.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Caso o campo NCM esteja vazio, limpa o campo de descrição.
                    if (txbNCM.Text == "")
                    {
                        txbDescricaoNCM.Text = "";
                    }
                    else
                    {
                        // Se o primeiro caractere do texto for numérico, busca o NCM pelo valor informado.
                        if (char.IsDigit(txbNCM.Text[0]))
                        {
                            try
                            {
                                conn.desconectar();
                                string strSql = "SELECT NCM, Descricao FROM NCM WHERE NCM = @ncm";
                                SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                                cmd.Parameters.AddWithValue("@ncm", txbNCM.Text);
                                conn.conectar();
                                using (var dr = cmd.ExecuteReader())
                                {
                                    // A missing code makes the indexer throw. The catch clears
                                    // both fields and shows the not-found message.
                                    dr.Read();

                                    // Se o resultado for encontrado, preenche os campos com o código e a descrição.
                                    txbNCM.Text = dr[0].ToString();
                                    txbDescricaoNCM.Text = dr[1].ToString();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Caso ocorra um erro, foca no campo NCM e limpa os campos.
                                txbNCM.Focus();
                                txbNCM.Text = "";
                                txbDescricaoNCM.Text = "";

                                MessageBox.Show(ex.Message + "Registro Não Encontrado !!!", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // Se o primeiro caractere do texto for alfabético, busca o NCM pela descrição informada.
                            conn.desconectar();
                            // The description search uses wildcards on both sides. No rows leads
                            // to a warning and cleared fields.
                            string strSql = "SELECT NCM, Descricao FROM NCM WHERE descricao like  '%' + @busca + '%'";
                            SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                            cmd.Parameters.AddWithValue("@busca", txbNCM.Text);
                            conn.conectar();

                            // Executa a consulta SQL.
                            SqlDataReader dr = cmd.ExecuteReader();

                            // Verifica se a consulta retornou algum resultado.
                            if (!dr.HasRows)
                            {
                                // Se a consulta não retornou nenhum resultado, exibe uma mensagem de aviso.
                                MessageBox.Show("Registro não encontrado!", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                // Limpa os campos de descrição e codigo.
                                txbDescricaoNCM.Text = "";
                                txbNCM.Text = "";

                                // Fecha a conexão com o banco de dados.
                                conn.desconectar();

                                return;
                            }
                            else
                            {
                                // Verifica se a consulta retornou apenas uma coluna.
                                if (dr.FieldCount != 1)
                                {
                                    // Abre a tela de pesquisa de NCM.
                                    conn.desconectar();
                                    parametros.pesquisa = txbNCM.Text;
                                    PesquisaNCM frmconsulta = new PesquisaNCM();
                                    frmconsulta.ShowDialog();

                                    // Preenche os campos com os valores retornados pela pesquisa.
                                    if (frmconsulta.codigoncmretornado != "")
                                    {
                                        txbDescricaoNCM.Text = frmconsulta.descricaoncmretornado;
                                        txbNCM.Text = frmconsulta.codigoncmretornado;
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                }
                                else
                                {
                                    // Preenche os campos com os valores correspondentes.
                                    txbDescricaoNCM.Text = dr[1].ToString();
                                    txbNCM.Text = Convert.ToString(dr[0]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Enter on the tax name field resolves a tax code. Text starting with a digit tries an
        /// exact description match first, then a match by code. Other text is matched as part of
        /// the description.
        /// </summary>
        private void txbNomeTributacao_KeyDown(object sender, KeyEventArgs e)
        {
            // Verifica se a tecla pressionada é Enter.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Limpa o código caso o campo de tributação esteja vazio.
                    if (txbNomeTributacao.Text == "")
                    {
                        txbCodTributacao.Text = "";
                        return;
                    }
                    // Busca pela descrição da tributação caso o texto seja um número.
                    if (char.IsDigit(txbNomeTributacao.Text[0]))
                    {
                        // This flag records whether the exact-description lookup found a row.
                        // Errors in that lookup are ignored on purpose, so the code lookup still
                        // runs.
                        bool buscaPorDescricaoTributacao = false;
                        try
                        {
                            conn.desconectar();
                            string strSql = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao = @descricao ";
                            SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                            cmd.Parameters.AddWithValue("@descricao", txbNomeTributacao.Text);
                            conn.conectar();
                            using (var dr = cmd.ExecuteReader())
                            {
                                // If nothing matches, the indexer throws before the flag is set,
                                // and control falls through to the code lookup.
                                dr.Read();

                                // Preenche o campo código e descrição com o resultado da consulta.
                                txbCodTributacao.Text = dr[0].ToString();
                                txbNomeTributacao.Text = dr[1].ToString();
                                buscaPorDescricaoTributacao = true;
                            }
                        }
                        catch (Exception)
                        {

                        }
                        // Busca pelo código da tributação caso não tenha encontrado pela busca anterior.
                        if (!buscaPorDescricaoTributacao)
                        {
                            try
                            {
                                conn.desconectar();
                                string strSql = "SELECT Codigo, Descricao FROM TributacaoC WHERE codigo = @codigo ";
                                SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                                cmd.Parameters.AddWithValue("@codigo", txbNomeTributacao.Text);
                                conn.conectar();
                                using (var drw = cmd.ExecuteReader())
                                {
                                    // This is the last attempt. A failure here clears both fields
                                    // and shows the not-found message.
                                    drw.Read();

                                    // Caso o código tenha sido encontrado, preenche os campos código e descrição com o resultado da consulta
                                    txbCodTributacao.Text = drw[0].ToString();
                                    txbNomeTributacao.Text = drw[1].ToString();
                                }
                            }
                            catch (Exception)
                            {

                                // Caso ocorra um erro, foca o campo de tributação, limpa o campo código e descrição e exibe uma mensagem de aviso.
                                txbNomeTributacao.Focus();
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";

                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                            }
                        }
                    }
                    else
                    {
                        // Caso o texto seja uma descrição, busca pela descrição da tributação.
                        string strSql = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao like  '%' + @busca + '%' ";
                        SqlCommand cmd = new SqlCommand(strSql, conn.conectar());
                        cmd.Parameters.AddWithValue("@busca", txbNomeTributacao.Text);
                        conn.conectar();
                        SqlDataReader dr1 = cmd.ExecuteReader();
                        if (!dr1.HasRows)
                        {
                            //Se não encontrar nenhum registro, exibe uma mensagem de aviso e limpa o campo de tributação e de descrição.
                            MessageBox.Show("Registro não encontrado!", "Aviso",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbNomeTributacao.Text = "";
                            txbCodTributacao.Text = "";
                            conn.desconectar();
                            return;
                        }
                        else
                        {
                            int count = 0; //armazena a quantidade de registros encontrados
                            int cod = 0; //armazena o código da tributação encontrado
                            string desc = "";  //armazena a descrição da tributação encontrado
                            // As with products, the values of the last row are kept, and they are
                            // used only when exactly one row matched.
                            while (dr1.Read())
                            {
                                cod = Convert.ToInt32(dr1[0].ToString());
                                desc = dr1[1].ToString();
                                count++;
                            }
                            //Se encontrar mais de um registro abre a tela 
                            if (count != 1)
                            {
                                conn.desconectar();
                                // The search form reports the chosen code through
                                // parametros.codigo. It is reset to 0 so that closing the form
                                // without a choice can be told apart and clears the code.
                                parametros.codigo = 0; //armazena o código do registro selecionado na tela de pesquisa
                                parametros.pesquisa = txbNomeTributacao.Text; //armazena a descrição pesquisada
                                PesquisaTributacao frmconsulta = new PesquisaTributacao();
                                frmconsulta.ShowDialog();
                                //Se o código de tributação for diferente de 0, significa que o usuario escolheu um registro na tela de pesquisa
                                if (parametros.codigo != 0)
                                {
                                    txbNomeTributacao.Text = parametros.pesquisa;
                                    txbCodTributacao.Text = parametros.codigo.ToString();
                                    SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                }
                                else
                                    txbCodTributacao.Text = "";
                            }
                            else
                            {
                                //Se encontrar apenas um registro, preenche os campos de tributação e de descrição com os valores encontrados
                                txbNomeTributacao.Text = desc;
                                txbCodTributacao.Text = cod.ToString();
                            }
                        }
                    }
                    conn.desconectar();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imprimirEntrada();
        }
        /// <summary>
        /// This spreads the header amounts (freight, tax substitution, other costs and IPI, less
        /// the discount) over the total received quantity and adds the per-unit share to each row's
        /// base cost in cell 12. Cell 4 is the new unit cost, cell 6 is the row total, and cell 7
        /// is a copy of the unit cost.
        /// </summary>
        private void calculaValores()
        {
            //Verifica se os campos frete, substituição, outras despesas, IPI e desconto estão vazios. Se estiverem, define o valor como "0,00".
            if (txbFrete.Text == "")
                txbFrete.Text = "0,00";
            // Empty amounts are set to "0,00" so the decimal.Parse calls below do not throw.
            if (txbSubstituicao.Text == "")
                txbSubstituicao.Text = "0,00";
            if (txbOutrasDespesas.Text == "")
                txbOutrasDespesas.Text = "0,00";
            if (txbIPI.Text == "")
                txbIPI.Text = "0,00";
            if (txbDesconto.Text == "")
                txbDesconto.Text = "0,00";
            //Faz um loop pelos itens do datagridview e aplica os valores no campo precocustonovo, precocustotal e precovenda de acordo com os valores do campo quantidade
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                decimal quantidade, precoCusto;
                // Each row must have a quantity in cell 5 and a base cost in cell 12. A null value
                // throws here.
                quantidade = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                precoCusto = decimal.Parse(dgvProduto.Rows[i].Cells[12].Value.ToString());
                dgvProduto.Rows[i].Cells[4].Value = precoCusto.ToString("N2");
                dgvProduto.Rows[i].Cells[6].Value = (precoCusto * quantidade).ToString("N2");
                dgvProduto.Rows[i].Cells[7].Value = precoCusto.ToString("N2");
            }
            //Criação de uma variável total para somar a quantidade de itens que existem no datagridview
            decimal total;
            // The total is the sum of the quantities, not the number of rows. Every amount is
            // divided by this total to give a share per unit.
            total = 0;
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                total += decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
            }

            //Criação de variáveis para armazenar os valores de frete, substituição tributária, desconto, outras despesas e IPI informados pelo usuário.
            decimal valor_frete, valor_substituicao, valor_outras_despesas, valor_ipi, valor_desconto;

            //Inicialização das variáveis de frete, substituição tributária, outras despesas, IPI e desconto com o valor zero.
            valor_frete = 0;
            valor_substituicao = 0;
            valor_outras_despesas = 0;
            valor_ipi = 0;
            valor_desconto = 0;

            //Verificação se a quantidade de itens for maior que zero.
            if (total > 0)
            {
                //Verifica se o valor do frete informado pelo usuário é maior que zero e calcula o valor do frete por unidade.
                if (decimal.Parse(txbFrete.Text) > 0)
                    valor_frete = (decimal.Parse(txbFrete.Text)) / total; //valor do frete dividido pelo total de itens
                //Verifica se o valor da substituição tributária informado pelo usuário é maior que zero e calcula o valor da substituição tributária por unidade.
                if (decimal.Parse(txbSubstituicao.Text) > 0)
                    valor_substituicao = (decimal.Parse(txbSubstituicao.Text)) / total; //valor do ST dividido pelo total de itens
                if (decimal.Parse(txbOutrasDespesas.Text) > 0)
                    valor_outras_despesas = (decimal.Parse(txbOutrasDespesas.Text)) / total; //valor das outras despesas divido pelo total de itens
                if (decimal.Parse(txbIPI.Text) > 0)
                    valor_ipi = (decimal.Parse(txbIPI.Text)) / total; //valor do ipi divido pelo total de itens
                if (decimal.Parse(txbDesconto.Text) > 0)
                    valor_desconto = (decimal.Parse(txbDesconto.Text)) / total; //valor do desconto divido pelo total de itens
            }

            //Itera pelas linhas da tabela e atualiza a coluna de preco custo de acordo com a quantidade, frete, substituição tributária, outras despesas e IPI
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                decimal quantidade, precoCusto;
                quantidade = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                precoCusto = decimal.Parse(dgvProduto.Rows[i].Cells[12].Value.ToString());
                // Multiplying by the quantity and then dividing by it leaves the per-unit share
                // unchanged. A row with quantity 0 throws DivideByZeroException.
                decimal custoRecalculado = (valor_frete + valor_substituicao + valor_outras_despesas + valor_ipi) * quantidade;
                custoRecalculado /= quantidade;
                decimal preNovoValor = precoCusto + custoRecalculado;
                dgvProduto.Rows[i].Cells[4].Value = preNovoValor.ToString("N2");
                dgvProduto.Rows[i].Cells[6].Value = (preNovoValor * quantidade).ToString("N2");
                dgvProduto.Rows[i].Cells[7].Value = preNovoValor.ToString("N2");
            }
            //Itera pelas linhas da tabela e atualiza a coluna de preco custo de acordo com a quantidade, frete, substituição tributária, outras despesas, IPI e desconto
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {

                decimal quantidade, precoCusto;
                quantidade = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                precoCusto = decimal.Parse(dgvProduto.Rows[i].Cells[12].Value.ToString());
                //Calcula o novo custo da mercadoria com base no frete, substituição tributária, outras despesas, IPI e desconto
                decimal custoRecalculado = (valor_frete + valor_substituicao + valor_outras_despesas + valor_ipi - valor_desconto) * quantidade;
                custoRecalculado /= quantidade;
                decimal preNovoValor = precoCusto + custoRecalculado;

                // This loop writes last, so its values, which include the discount, are the ones
                // left in the grid.
                dgvProduto.Rows[i].Cells[4].Value = preNovoValor.ToString("N2");
                dgvProduto.Rows[i].Cells[6].Value = (preNovoValor * quantidade).ToString("N2");
                dgvProduto.Rows[i].Cells[7].Value = preNovoValor.ToString("N2");

            }
            // The grand totals are refreshed only after every row has its final cost.
            atualizaTotais();
        }
        /// <summary>
        /// Leaving any of the header amount fields recalculates every row, so the grid always
        /// reflects the current amounts.
        /// </summary>
        private void txbFrete_Leave(object sender, EventArgs e)
        {
            calculaValores();
        }
        private void txbSubstituicao_Leave(object sender, EventArgs e)
        {
            calculaValores();
        }
        private void txbIPI_Leave(object sender, EventArgs e)
        {
            calculaValores();
        }
        private void txbOutrasDespesas_Leave(object sender, EventArgs e)
        {
            calculaValores();
        }
        private void testeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
