/*
 * Runs the order-entry form for a table tab, delivery or counter sale. On load it reads company
 * settings and dynamic parameters into form fields, resolves the waiter, loads the company's
 * fiscal data, picks the next launch sequence and, for delivery or counter, asks for the customer.
 * Closing with Escape writes the header totals back to ComandaC and may queue a production print
 * for the latest sequence; cancelling an item can queue a cancellation print at the product's
 * print point. The delivery and balcao flags pick the type letter D, B or C that each path passes
 * to BuscaCodigoComanda before codigocomanda is read. Queries share the conn and comando fields
 * and call desconectar before opening each new command.
 */
using ACBrLib.Core;
using ACBrLib.Core.DFe;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using Consumer.Aplicacoes;
using Consumer.Classes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Principal;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
        /// <summary>
        /// Queues a CANCELAMENTO print job at the print point of the cancelled product. The four
        /// result fields are cleared first, so a product without a print point leaves
        /// descricaopontoprodutocancelamento empty and nothing is sent. If the query returns
        /// several rows, the last one read wins. The quantity is kept in the field of the same name
        /// and must parse as a decimal in the current culture, otherwise decimal.Parse throws to
        /// the caller.
        /// </summary>
        private void pontoImpressaoCancelamento(string codigoproduto, string quantidadeprodutocancelamento, string sequencia)
        {
            codigoprodutocancelamento = "";
            descricaopontoprodutocancelamento = "";
            descricaoprodutocancelamento = "";
            impressoraprodutocancelamento = "";
            this.quantidadeprodutocancelamento = quantidadeprodutocancelamento;

            //passo1, buscar o ponto de impressão do produto
            conn.desconectar();

            // The inner join returns no rows when CodPontoImpressao matches no PontoImpressao row;
            // that is how a product without a print point is detected.
            string buscaponto = "select prd.Codigo, prd.Descricao as DescricaoProduto, pti.Descricao, pti.Impressora from Produto as prd inner join PontoImpressao as pti " +
            "on pti.Codigo = prd.CodPontoImpressao where prd.Codigo = @codigo";

            SqlCommand cmdponto = new SqlCommand(buscaponto, conn.conectar());
            // A null code is sent as an empty string.
            cmdponto.Parameters.AddWithValue("@codigo", codigoproduto ?? "");
            conn.conectar();
            SqlDataReader drponto = cmdponto.ExecuteReader();
            if (drponto.HasRows)
            {
                while (drponto.Read())
                {
                    codigoprodutocancelamento = drponto["Codigo"].ToString();
                    descricaoprodutocancelamento = drponto["DescricaoProduto"].ToString();
                    descricaopontoprodutocancelamento = drponto["Descricao"].ToString();
                    impressoraprodutocancelamento = drponto["Impressora"].ToString();
                }
            }

            conn.desconectar();

            // An empty description means no print point was found, or its description is blank, so
            // no job is queued.
            if (descricaopontoprodutocancelamento != "")
            {
                string tipocomanda = "C";
                if (delivery) tipocomanda = "D";
                else if (balcao) tipocomanda = "B";

                // Sets codigocomanda for the current tab type; it must run before insereImpressao
                // reads that field.
                BuscaCodigoComanda(tipocomanda);
                decimal qtdprodcance = decimal.Parse(quantidadeprodutocancelamento);

                // The item text is the quantity with no decimal places, then the description:
                // quantity "3" and product "SUCO" give "3 - SUCO". A false return only shows a
                // message.
                if (!comanda.insereImpressao(codigocomanda.ToString(), "CANCELAMENTO", impressoraprodutocancelamento, sequencia, Principal.parametros.CodEmpresaConsumer, qtdprodcance.ToString("N0") + " - " + descricaoprodutocancelamento, lblComandaMesa.Text))
                {
                    MessageBox.Show("Não foi possível enviar a impressão para o servidor");
                }
            }
        }

        /// <summary>
        /// Escape (key value 27) finishes the launch and closes the form; Enter is turned into Tab
        /// so the fields can be walked with the keyboard.
        /// </summary>
        private void LancamentoComandaMesa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                // Delivery and counter sales that still have items cannot be left with Escape;
                // they must be closed through a payment option.
                if(delivery || balcao)
                {
                    if(dgvProduto.Rows.Count > 0)
                    {
                        MessageBox.Show("Deve ser escolhido uma forma de pagamento para finalizar");
                        return;
                    }
                }

                // The header is saved with an empty observation before the production print is
                // tried, so the totals are written even when printing is skipped or declined.
                atualizaComandaC("");
                // Prints only when this sequence is the highest one in the grid; see
                // pontoImpressao.
                pontoImpressao(txbSequencia.Text);

                Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Shift+Enter sends Shift+Tab, which moves focus backwards.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Writes the on-screen subtotal, service or delivery fee, total and discount to the
        /// ComandaC row of the current tab, together with the given observation. The values come
        /// from text shown in the Brazilian format, so dots (thousand separators) are removed and
        /// the comma becomes a decimal point: "1.234,56" becomes "1234.56". They are sent as string
        /// parameters. Any failure is reported in a message box and is not rethrown.
        /// </summary>
        private void atualizaComandaC(string obs)
        {
            string tipocomanda = "C";
            if (delivery) tipocomanda = "D";
            else if (balcao) tipocomanda = "B";

            // Resolves codigocomanda, which the WHERE clause below concatenates.
            BuscaCodigoComanda(tipocomanda);

            var sub = lblSubTotal.Text;
            sub = sub.Replace(".", "");
            sub = sub.Replace(',', '.');

            var taxa = txbTaxaServicoEntrega.Text;
            taxa = taxa.Replace(".", "");
            taxa = taxa.Replace(',', '.');

            var tot = txbValorTotalVenda.Text;
            tot = tot.Replace(".", "");
            tot = tot.Replace(',', '.');

            var desc = lblDesconto.Text;
            desc = desc.Replace(".", "");
            desc = desc.Replace(',', '.');

            try
            {
                conn.desconectar();
                conn.conectar();
                // comando is a shared field. Clearing it first drops parameters left by earlier
                // commands that would clash with these names.
                comando.Parameters.Clear();
                comando.CommandText = "update ComandaC set Subtotal = @subtotal, Taxa = @taxa, Total = @total, Desconto = @desconto, Observacao = @observacao where Codigo = '" + codigocomanda.ToString() + "'";
                comando.Parameters.AddWithValue("@subtotal", sub);
                comando.Parameters.AddWithValue("@taxa", taxa);
                comando.Parameters.AddWithValue("@total", tot);
                comando.Parameters.AddWithValue("@desconto", desc);
                // A null observation is stored as an empty string.
                comando.Parameters.AddWithValue("@observacao", obs ?? "");
                comando.ExecuteNonQuery();
                comando.Parameters.Clear();
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show("Não atualizou o cabeçalho da comanda, entre em contato com o suporte" + erro.Message);
            }
        }

        /// <summary>
        /// Decides whether to send the launch to production. It acts only when the grid has rows
        /// and the given sequence equals the largest sequence in column 9: for rows with sequences
        /// 1, 2 and 2, only "2" goes on. It then stops if ComandaD already marks that sequence as
        /// printed ("S"). When print points are enabled, it either sends automatically or asks
        /// through the EnviarProducao dialog.
        /// </summary>
        private void pontoImpressao(string sequencia)
        {
            if (dgvProduto.Rows.Count > 0)
            {
                List<listaSequencia> dadosSeq = new List<listaSequencia>();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    listaSequencia item = new listaSequencia();

                    // Column 9 holds the launch sequence; a null, blank or non-numeric cell throws
                    // here.
                    item.sequencia = int.Parse(dgvProduto.Rows[i].Cells[9].Value.ToString());
                    dadosSeq.Add(item);
                }

                // The maximum is compared as text, so "02" would not match "2".
                string seqmax = dadosSeq.Max(t => t.sequencia).ToString();

                if (sequencia != seqmax)
                {
                    return;
                }

                // Defaults to not printed when no ComandaD row matches.
                string imprimiuponto = "N";
                conn.desconectar();
                string buscaimprimiuponto = "select isnull(ImprimiuPontoImpressao, 'N') ImprimiuPontoImpressao from ComandaD where Sequencia = @sequencia and CodComandaC = '" + codigocomanda.ToString() + "'";
                SqlCommand cmdimprimiuponto = new SqlCommand(buscaimprimiuponto, conn.conectar());
                cmdimprimiuponto.Parameters.AddWithValue("@sequencia", sequencia);
                conn.conectar();
                SqlDataReader drimprimiuponto = cmdimprimiuponto.ExecuteReader();
                if (drimprimiuponto.HasRows)
                {
                    while (drimprimiuponto.Read())
                    {
                        imprimiuponto = drimprimiuponto["ImprimiuPontoImpressao"].ToString();
                    }
                }
                conn.desconectar();

                // This sequence was already sent to production, so it is not sent twice.
                if (imprimiuponto == "S") return;

                if (utilizapontoimpressao == "S")
                {
                    if(imprimepontoipressaoautomatico == "S")
                    {
                        enviaPontoImpressao(sequencia);
                    }
                    else
                    {
                        // The dialog asks the user, and opcao true means send.
                        EnviarProducao enviarProducao = new EnviarProducao();
                        enviarProducao.ShowDialog();
                        if (enviarProducao.opcao) enviaPontoImpressao(sequencia);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Queues the whole launch at the print server. It resolves codigocomanda by type letter,
        /// then sets the tipocomanda field to the readable label DELIVERY, BALCÃO or COMANDA, which
        /// becomes the job kind. The job carries no item text, and a false return from
        /// insereImpressao only shows a message.
        /// </summary>
        private void enviaPontoImpressao(string sequencia)
        {
            string tipo = "C";
            if (delivery) tipo = "D";
            else if (balcao) tipo = "B";

            BuscaCodigoComanda(tipo);

            if (delivery) tipocomanda = "DELIVERY";
            else if (balcao) tipocomanda = "BALCÃO";
            else tipocomanda = "COMANDA";


            if (!comanda.insereImpressao(codigocomanda.ToString(), tipocomanda, "TESTE", sequencia, Principal.parametros.CodEmpresaConsumer, "", lblComandaMesa.Text))
            {
                MessageBox.Show("Não foi possível enviar a impressão para o servidor");
            }
        }

        /// <summary>
        /// Returns every print point as code and description, in the order the query yields them;
        /// an empty table gives an empty list. Codigo must convert to int, or Convert.ToInt32
        /// throws.
        /// </summary>
        private List<pontosImpressao> buscaPontoImpressao()
        {
            List<pontosImpressao> Lista = new List<pontosImpressao>();
            Lista.Clear();

            conn.desconectar();

            string buscaponto = "select Codigo, Descricao from PontoImpressao";

            SqlCommand cmdponto = new SqlCommand(buscaponto, conn.conectar());
            conn.conectar();
            SqlDataReader drponto = cmdponto.ExecuteReader();
            if (drponto.HasRows)
            {
                while (drponto.Read())
                {
                    pontosImpressao dados = new pontosImpressao();

                    dados.codigo = Convert.ToInt32(drponto["Codigo"]);
                    dados.descricao = drponto["Descricao"].ToString();
                    Lista.Add(dados);
                }
            }

            return Lista;
        }

        /// <summary>
        /// Marks the Enter character as handled so it is not passed on as typed input, which
        /// complements the Tab sent in KeyDown.
        /// </summary>
        private void LancamentoComandaMesa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prepares the form: default amounts, dynamic parameters, waiter, payment menus, company
        /// fiscal data, current tab and sequence, section buttons and, for delivery or counter, the
        /// customer. Most of this runs inside one try, so an exception shows its message and skips
        /// all the remaining setup. One example is a parameter that is not a valid decimal.
        /// </summary>
        private void LancamentoComandaMesa_Load(object sender, EventArgs e)
        {
            txbTaxaServicoEntrega.Text = "0,00";
            lblDesconto.Text = "0,00";
             
            // Drops pooled connections so the connections opened below are new ones.
            SqlConnection.ClearAllPools();

            // Uses the ini field here; inside the try below, the name ini refers to the local
            // instance instead.
            Servidor = ini.IniReadValue("CONEXAO", "Servidor");


            txbSecaoProduto.Text = "SEÇÃO";

            conn.desconectar();
            impressaonfce = parametroempresa.buscaParamentrosEmpresaString("ImpressaoNFCE", Principal.parametros.CodEmpresaConsumer);

            try
            {
                
                // A local IniFile read from Parametros.ini in the working directory. Later reads
                // of ini in this block, such as the terminal, use this file.
                IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

                valorCashBack = "";

                BuscaParametros bp = new BuscaParametros();
                Principal.Classes.BuscaParametrosEmpresa bpe = new Principal.Classes.BuscaParametrosEmpresa();

                if (bp.buscaParamentros("BaixaCartaoAutomatico")) baixacartaoautomatico = "S";

                // Each dynamic parameter is read by key, company, group and description, with the
                // last argument as the default; most flags hold "S" or "N".
                utilizacashback = pd.buscaParametroDinamico("UTLIZA_CASHBACK", Principal.parametros.CodEmpresaConsumer, "FINANEIRO", "UTILIZA CASHBACK PARA CRIAR DESCONTO AO CLIENTE NAS VENDAS ATRAVÉS DOS PONTOS ACUMULADOS S=SIM N=NÃO PADRÃO=N, PARÂMETRO RELACIONADO FATOR_CONVERSAO_CASHBACK", "N");

                if (utilizacashback == "S") btnAplicarCashback.Visible = true;

                inserequantidadebotao = pd.buscaParametroDinamico("DIGITA_QUANTIDADE_BOTAO_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "QUANTO ESCOLHER O PRODUTO ATRAVÉS DO BOTÃO NO LANÇAMENTO DA COMANDA, PEDIR A QUANTIDADE DO PRODUTO QUE SERÁ INSERIDA. S=SIM, N=NÃO, PADRÃO=N", "N");

                // The number of points worth a discount of 1,00. A non-numeric value makes
                // decimal.Parse throw, which ends the load in the catch.
                pdConversorCashBack = decimal.Parse(pd.buscaParametroDinamico("FATOR_CONVERSAO_CASHBACK", Principal.parametros.CodEmpresaConsumer, "FINANEIRO", "FATOR DE CONVERSÃO SOBRE OS PONTOS, CADA REAL VALE UM PONTO, QUANTOS PONTOS O CLIENTE PRECISA PARA CONCEDER O DESCONTO DE 1,00 REAL, INSERIR VALOR SEPARADO POR VÍRGULA PADRÃO=0, PARAMETRO RELACIONADO = UTLIZA_CASHBACK", "0"));

                // A percentage, for example 10 for ten percent.
                percentualtaxaservico = decimal.Parse(pd.buscaParametroDinamico("TAXA_SERVICO_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "PERCENTUAL DE TAXA DE SERVIÇO COBRADO NO CONSUMER. EXEMPLO: 10 PADRÃO: 0", "0"));

                pdUtilizaBalancaPDV = pd.buscaParametroDinamico("UTILIZA_BALANCA_PDV", Principal.parametros.CodEmpresaConsumer, "PDV", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO PDV (BALANÇA DE CHECKOUT). S = SIM, N = NÃO. PADRÃO = N", "N");

                pdQuantidadeCasasDecimaisProdutos = pd.buscaParametroDinamico("QUANTIDADE_CASAS_DECIMAIS_QUANTIDADE", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "QUANTIDADE DE CASAS DECIMAIS UTILIZADAS NA QUANTIDADE DOS PRODUTOS NO CONSUMER (EXE: 0 = NENHUMA CASA DECIMAL, 1 = UMA CASA DECIMAL). PADRÃO = 0", "0");

                pdResumoPedidoWhats = pd.buscaParametroDinamico("RESUMO_PEDIDO_WHATS", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "ENVIAR RESUMO DO PEDIDO REALIZADO NO CONSUMER POR WHATS APP QUANDO EXISTIR NUMERO DE TELEFONE. S = SIM, N = NÃO. PADRÃO = N", "N");

                taxaentrega = decimal.Parse(pd.buscaParametroDinamico("TAXA_ENTREGA_CONSUMER_DELIVERY", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "VALOR DA TAXA DE ENTREGA PADRÃO PARA DELIVERY. EXEMPLO: 5 PADRÃO: 0", "0"));

                utilizapontoimpressao = pd.buscaParametroDinamico("UTILIZA_PONTO_IMPRESSAO_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "UTILIZA PONTO DE IMPRESSÃO PARA PRODUTOS DA COMANDA, DELIVERY E BALCÃO NO CONSUMER. S = SIM, N = NÃO. PADRÃO = N", "N");

                emitesatcartao = pd.buscaParametroDinamico("EMITIR_SAT_VENDA_CARTAO", Principal.parametros.CodEmpresaConsumer, "VENDA", "IMPRIMIR SAT FISCAL SEMPRE QUE O FECHAMENTO DA VENDA FOR CARTÃO. S = SIM, N = NÃO. PADRÃO = N", "N");

                emiteNFCEPIX = pd.buscaParametroDinamico("EMITIR_NFCE_VENDA_PIX", Principal.parametros.CodEmpresaConsumer, "VENDA", "IMPRIMIR NFCE SEMPRE QUE O FECHAMENTO DA VENDA FOR PIX. VERIFICAR PD EMITIR_SAT_VENDA_PIX (NÃO PODE ESTAR MARCOS OS DOIS) S = SIM, N = NÃO. PADRÃO = N", "N");

                // The ticket sales menu is disabled when this parameter is "N".
                if (pd.buscaParametroDinamico("UTILIZA_CONTROLE_VENDA_TICKET", Principal.parametros.CodEmpresaConsumer, "PDV", "UTILIZA CONTROLE DE VENDA POR TICKET. S=SIM N=NÃO, PADRÃO:N", "N") == "N")
                {
                    ticketToolStripMenuItem.Enabled = false;
                }

                impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", Principal.parametros.CodEmpresaConsumer, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

                imprimecancelamentopontoimpressao = pd.buscaParametroDinamico("IMPRIME_CANCELAMENTO_PRODUTO_PONTO_IMPRESSAO", Principal.parametros.CodEmpresaConsumer, "PDV", "IMPRIME O CANCELAMENTO DO PRODUTO NO PONTO DE IMPRESSÃO QUANDO O PRODUTO JÁ FOI PARA PRODUÇÃO. S = SIM, N = NÃO. PADRÃO = S", "S");

                imprimepontoipressaoautomatico = pd.buscaParametroDinamico("IMPRIME_PONTO_IMPRESSAO_AUTOMATICO", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "IMPRIME OS PRODUTOS PARA PRODUÇÃO (PONTO DE IMPRESSÃO) AUTOMÁTICO NO FINAL DO LANÇAMENTO (NÃO PERGUNTA SE VAI IMPRIMIR). S = SIM, N = NÃO. PADRÃO = N", "N");

                emiteNFCECartao = pd.buscaParametroDinamico("EMITIR_NFCE_VENDA_CARTAO", Principal.parametros.CodEmpresaConsumer, "VENDA", "IMPRIMIR NFCE SEMPRE QUE O FECHAMENTO DA VENDA FOR CARTÃO. VERIFICAR PD EMITIR_SAT_VENDA_CARTAO (NÃO PODE ESTAR MARCOS OS DOIS) S = SIM, N = NÃO. PADRÃO = N", "N");

                pdUtilizaQuantidadeEmbalabem = pd.buscaParametroDinamico("UTILIZA_QUANTIDADE_EMBALAGEM_COMPLEMENTO", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "UTILIZA VALIDAÇÃO DA QUANTIDADE DE EMBALAGEM NO COMPLEMENTO (CASO ESTEJA COMO S, SERÁ VERIFICADO SE A QUANTIDADE DE COMPLEMENTOS INSERIDAS BATEM COM A EMBALAGEM). S = SIM, N = NÃO. PADRÃO = N", "N");

                // Besides S and N, this parameter accepts T.
                pdImpressaoFinalServidor = pd.buscaParametroDinamico("IMPRIMIR_FINALIZACAO_COMANDA_SERVIDOR_IMPRESSAO", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "IMPRIMIR A FINALIZAÇÃO DA COMANDA (IMPRESSÃO FINAL QUE APARECE SER QUER IMPRIMIR) NO SERVIDOR DE IMPRESSÃO (SERVIÇO QUE FICA RODANDO ONDE ESTÁ LOCALIZADO AS IMPRESSORAS). S = SIM, N = NÃO. PADRÃO = N T = NÃO IMPRIME DE FORMA ALGUMA", "N");

                pedirobsrvacaoitem = pd.buscaParametroDinamico("PEDIR_OBSERVACAO_ITEM_BOTAO_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "PEDIR OBSERVACAO DO ITEM NO MOMENTO DE INSERIR NO GRID ATRAVÉS DO BOTÃO DO PRODUTO. S=SIM N=NÃO, PADRÃO:N", "N");

                emitesatpix = pd.buscaParametroDinamico("EMITIR_SAT_VENDA_PIX", Principal.parametros.CodEmpresaConsumer, "VENDA", "IMPRIMIR SAT FISCAL SEMPRE QUE O FECHAMENTO DA VENDA FOR PIX. S = SIM, N = NÃO. PADRÃO = N", "N");

                apresentacartoes = pd.buscaParametroDinamico("APRESENTAR_CARTAO_DISPONIVEIS", Principal.parametros.CodEmpresaConsumer, "PDV", "APRESENTAR UMA TELA COM TODOS OS CARTÕES DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");

                apresentapix = pd.buscaParametroDinamico("APRESENTAR_PIX_DISPONIVEIS", Principal.parametros.CodEmpresaConsumer, "PDV", "APRESENTAR UMA TELA COM TODOS OS PIX DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");

                // When waiters are chosen per launch, a dialog asks for one; a returned code of 0
                // means none was chosen, and codigoVendedorGarcom keeps its previous value.
                // Otherwise the waiter is the vendor linked to the logged user, or 0 when the user
                // has none.
                if (pd.buscaParametroDinamico("CONTROLA_GARCOM_POR_LANCAMENTO_COMANDA", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "A CADA LANÇAMENTO NA MESA OU COMANDA PEDIDR O GARÇOM. S=SIM N=NÃO, PADRÃO:N", "N") == "S")
                {
                    Garcom garcom = new Garcom();
                    garcom.ShowDialog();
                    if(garcom.codigoVendedor != 0)
                    {
                        codigoVendedorGarcom = garcom.codigoVendedor;
                    }
                }
                else
                {
                    conn.desconectar();
                    string vendedorlogado = "select isnull(codVendedor,0) CodVendedor from Usuario where Usuario = @usuario";
                    SqlCommand cmdvendedorlogado = new SqlCommand(vendedorlogado, conn.conectar());
                    cmdvendedorlogado.Parameters.AddWithValue("@usuario", Principal.parametros.usuarioConsumer ?? "");
                    conn.conectar();
                    SqlDataReader drvendedorlogado = cmdvendedorlogado.ExecuteReader();
                    if (drvendedorlogado.HasRows)
                    {
                        while (drvendedorlogado.Read())
                        {
                            // If no user row matches, codigoVendedorGarcom is left unchanged.
                            codigoVendedorGarcom = int.Parse(drvendedorlogado["CodVendedor"].ToString());
                        }
                    }
                    conn.desconectar();
                }

                // Without permission to close sales here, every payment, fiscal emission and
                // partial-payment entry point is turned off.
                if (!bp.buscaParamentros("FechaVendaConsumer"))
                {
                    dinheiroToolStripMenuItem.Enabled = false;
                    chequeAVistaToolStripMenuItem.Enabled = false;
                    chequeAPrazoToolStripMenuItem.Enabled = false;
                    cartãoToolStripMenuItem.Enabled = false;
                    crediárioToolStripMenuItem.Enabled = false;
                    pIXToolStripMenuItem.Enabled = false;
                    consultaVendasToolStripMenuItem.Enabled = false;
                    menuEmiteSAT.Enabled = false;
                    menuEmiteNFCe.Enabled = false;
                    esToolStripMenuItem.Enabled = false;
                    btnPagamentoParcial.Visible = false;
                    btnConsultarPagamentoParcial.Visible = false;
                }

                // Requiring a customer applies only when sales can be closed here; it shows the
                // customer panel and focuses its name box.
                if (pd.buscaParametroDinamico("EXIGIR_CLIENTE_PDV", Principal.parametros.CodEmpresaConsumer, "PDV", "EXIGIR CLIENTE NA ABERTURA DA VENDA NO PDV, CLIENTE DEVE SER INFORMADO OBRIGATÓRIAMENTE S=SIM N=NÃO PADRÃO=N", "N") == "S" && bp.buscaParamentros("FechaVendaConsumer"))
                {
                    pedirclientepdv = "S";
                    panelCliente.Visible = true;
                    txbNomeClienteInivioVendas.Focus();
                }

                lblComandaMesa.Text = Principal.parametros.codigocomanda.ToString();
                txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");

                comando.Connection = conn.conectar();

                inserepixmovimentacaobancaria = pd.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", Principal.parametros.CodEmpresaConsumer, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");

                pdConsumidorBalcao = pd.buscaParametroDinamico("PEDIR_CONSUMIDOR_BALCAO", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "PEDIR CONSUMIDOR (TELA COM O NOME DO CLIENTE) AO INVÉS DO CADASTRO DO CLIENTE QUANDO FOR LANÇAMENTO EM BALCÃO: S=SIM, N=NÃO, PADRÃO N", "N");

                estoquenegativo = bp.buscaParamentrosString("EstoqueNegativo");

                mensagemPadraoWhats = bp.buscaParamentrosString("MensagemPadraoPedidoWhats");

                conn.desconectar();

                // Only EmiteNFCE is used from this query. The NFC-e menu and the ACBrNFe instance
                // follow it, and with no company row both are left untouched.
                string buscaEmiteSAT = "SELECT isnull(EmiteSAT,0) as EmiteSAT, isnull(EmiteNFCE,0) as EmiteNFCE from Empresa where codigo = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";

                SqlCommand cmdEmiteSAT = new SqlCommand(buscaEmiteSAT, conn.conectar());
                conn.conectar();
                SqlDataReader drEmiteSAT = cmdEmiteSAT.ExecuteReader();
                if (drEmiteSAT.HasRows)
                {
                    drEmiteSAT.Read();
                    if (drEmiteSAT["EmiteNFCE"].ToString() == "S")
                    {
                        menuEmiteNFCe.Enabled = true;
                        ACBrNFe = new ACBrNFe("", "");
                        emitenfce = true;
                    }
                    else
                    {
                        menuEmiteNFCe.Enabled = false;
                        emitenfce = false;
                    }
                }

                conn.desconectar();

                // The SAT menu follows the emitesat field as it stands; this method does not set
                // it.
                if (emitesat) menuEmiteSAT.Enabled = true;
                else menuEmiteSAT.Enabled = false;

                conn.desconectar();

                string buscaEmpresa = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, isnull(IDTokenNFCE,0) as IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";

                SqlCommand cmdEmpresa = new SqlCommand(buscaEmpresa, conn.conectar());
                conn.conectar();
                SqlDataReader drempresa = cmdEmpresa.ExecuteReader();
                // A single Read, not a loop: only the first company row is used, and with no row
                // all emitter fields keep their previous values.
                if (drempresa.Read())
                {
                    enderecoemitente = drempresa["Endereco"].ToString();
                    versaoxmlsat = drempresa["VersaoXMLSAT"].ToString();
                    bairroemitente = drempresa["Bairro"].ToString();
                    cidadeemitente = drempresa["Cidade"].ToString();
                    telefoneemitente = drempresa["Telefone"].ToString();

                    // Strips punctuation from the phone: "(11) 3333-4444" becomes "11 33334444";
                    // spaces are not removed.
                    telefoneemitente = telefoneemitente.Replace(".", "");
                    telefoneemitente = telefoneemitente.Replace("-", "");
                    telefoneemitente = telefoneemitente.Replace("(", "");
                    telefoneemitente = telefoneemitente.Replace(")", "");

                    numeroenderecoemitente = drempresa["NumeroEndereco"].ToString();
                    ibgeemitente = drempresa["IBGE"].ToString();
                    cepemitente = drempresa["CEP"].ToString();
                    razaoemitente = drempresa["Razao"].ToString();
                    fantasiaemitente = drempresa["Fantasia"].ToString();
                    cnpjemitentenfce = drempresa["Cnpj"].ToString();

                    // Keeps only the digits of a formatted CNPJ: "12.345.678/0001-90" becomes
                    // "12345678000190".
                    cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                    cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                    cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");

                    ieemitentenfce = drempresa["Ie"].ToString();
                    // The isnull in the query maps a missing number to 0; a non-numeric stored
                    // value throws.
                    proximanfeemitente = Convert.ToInt32(drempresa["ProximaNFE"].ToString());
                    emitenfeempresa = drempresa["EmiteNFE"].ToString();
                    regimeemitente = drempresa["RegimeEmpresa"].ToString();
                    cnaemitente = drempresa["CNAE"].ToString();
                    ambienteemitente = drempresa["AmbienteNFCE"].ToString();
                    idtokennfce = int.Parse(drempresa["IDTokenNFCE"].ToString());
                    cscnfce = drempresa["CSCNFCE"].ToString();
                    cnpjsoftwarehouse = drempresa["CNPJSoftwareHouse"].ToString();
                    assinaturasoftwarehouse = drempresa["AssinaturaSoftwareHouse"].ToString();
                    cnpjemitentesat = drempresa["CNPJEmitenteSAT"].ToString();
                    ieemitentesat = drempresa["IEEmitenteSAT"].ToString();

                }

                string terminal = ini.IniReadValue("CAIXA", "Terminal");

                txbTerminal.Text = terminal;

                lblUsuario.Text = Principal.parametros.usuarioConsumer;

                txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");

                // Focus stays on the customer name when the required-customer prompt was turned on
                // above.
                if (pedirclientepdv == "N") txbNomeProduto.Focus();
                txbQuantidade.Text = "1";

                comando.Connection = conn.conectar();

                if (!delivery) buscaComanda();
                // The sequence starts at 1 and is raised below only when the grid already lists
                // items.
                txbSequencia.Text = "1";

                if(dgvProduto.Rows.Count > 0)
                {
                    conn.desconectar();
                    // Looks up the open (Situacao 'O') ComandaC row for this tab number and
                    // company. Its stored Sequencia plus one is the next launch, so 3 gives 4;
                    // with no open row the sequence stays 1.
                    string buscaseq = "select Sequencia from ComandaC where NumeroComanda = '" + lblComandaMesa.Text + "' and Situacao = 'O' and CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
                    SqlCommand cmdseq = new SqlCommand(buscaseq, conn.conectar());
                    conn.conectar();
                    SqlDataReader drseq = cmdseq.ExecuteReader();
                    if (drseq.HasRows)
                    {
                        drseq.Read();
                        int seq = int.Parse(drseq["Sequencia"].ToString()) + 1;
                        txbSequencia.Text = seq.ToString();
                    }
                }

                buscaSecao();

                // Hover and click handlers are attached only to the buttons that are in flowSecao
                // at this point.
                foreach (Button botao in flowSecao.Controls.OfType<Button>())
                {
                    botao.MouseHover += new EventHandler(B_MouseHover);
                    botao.MouseClick += new MouseEventHandler(CliqueSecao);
                }

                if (delivery || balcao)
                {
                    // Counter sales set to ask only for a consumer name skip the customer dialog
                    // here.
                    if(balcao && pdConsumidorBalcao == "S")
                    {

                    }
                    else
                    {
                        panelCliente.Visible = true;
                        txbNomeClienteInivioVendas.Enabled = false;
                        // Customer and vendor are taken only when the dialog returns a non-empty
                        // code. The address, phone, notes and complement are copied as returned,
                        // even when empty.
                        ClienteVendedor cliven = new ClienteVendedor(delivery, balcao);
                        cliven.ShowDialog();
                        if (cliven.codigocliente != "")
                        {
                            txbCodClienteInicioVendas.Text = cliven.codigocliente;
                            txbNomeClienteInivioVendas.Text = cliven.nomecliente;
                        }
                        if (cliven.codvendedor != "")
                        {
                            codvendedor = cliven.codvendedor;
                            nomevendedor = cliven.nomevendedor;
                        }

                        enderecocliente = cliven.enderecocliente;
                        numeroenderecocliente = cliven.numeroenderecocliente;
                        bairrocliente = cliven.bairrocliente;
                        telefonecliente = cliven.telefonecliente;
                        observacaocliente = cliven.observacaocliente;
                        complementoendereco = cliven.complementoendereco;
                        txbBuscaProduto.Focus();
                    }
                }
            }
            catch (Exception erro1)
            {
                // A failure during load only shows its message, and the form stays open with
                // whatever setup was done before it.
                MessageBox.Show(erro1.Message);
            }
        }

        private void B_MouseHover(object sender, EventArgs e)
        {
            // mudar o cursor para uma mão quando passar no botão
            ((Button)sender).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The button caption is the section key passed to buscaProdutosBotao; the section panel is
        /// hidden afterwards.
        /// </summary>
        private void CliqueSecao(object sender, EventArgs e)
        {
            var secao = ((Button)sender).Text;

            buscaProdutosBotao(secao);
            flowSecao.Visible = false;
        }

        /// <summary>
        /// Product buttons carry the product code in their Name, not their caption.
        /// </summary>
        private void CliqueProduto(object sender, EventArgs e)
        {
            string prdCodigo = ((System.Windows.Forms.Button)sender).Name;

            buscaProdutoInsereGride(prdCodigo);
        }
    }
}
