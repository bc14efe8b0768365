/*
 * Closes a point-of-sale sale. The handler validates the screen, reads the sale's stored status,
 * optionally asks for a sale date, runs the customer and product crítica dialogs and collects
 * payment forms. It then inserts a new VendaC header or rewrites a pending one, along with its
 * receivables, cash, stock, item, recipe and cashback rows. After that it may print a crediário
 * booklet, issue a boleto, print card receipts and emit an NFC-e or NF-e, then marks any
 * integration record as consumed and clears the screen. Every SQL step shares the form's conn
 * connection wrapper and the reused comando command, so each step clears parameters and reconnects
 * before running. The helpers fechaCondicional and fechaOrcamento run only on the insert path and
 * read grid columns 8 and 9 to close the conditional and quote documents a sale came from.
 */
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using ACBrLib.PIXCD;
using Principal.Aplicacoes;
using Principal.Classes;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NF3e;
using Unimake.Business.DFe.Security;
using Unimake.Business.DFe.Utility;
using Unimake.Unidanfe.Danfe;
using Unimake.Unidanfe.Danfe.DTO;
using Unimake.Unidanfe;
using Microsoft.Reporting.WinForms;
using Unimake.Business.DFe.Servicos.NFe;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Data.SqlTypes;


namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Handles the cash menu item and runs the whole closing sequence in a fixed order: screen
        /// checks, status check, date, crítica checks, payment, persistence, printing and fiscal
        /// emission, then cleanup. Each early check shows a message and returns before anything is
        /// written to the database.
        /// </summary>
        private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs atualizaTotais before anything else, so whatever it recalculates on the form is
            // in place before txbValorTotalVenda and lblDesconto are read further down.
            atualizaTotais();
            // PRIMEIRO TEM QUE VERIFICAR SE É FECHAMENTO DE VENDA SEPARADO OU NÃO
            // SE FOR FECHAMENTO DE VENDAS SEPARADO, DEVE-SE DEFINIR A FORMA DE PAGAMENTO E FECHAR A VENDA APENAS NO GERENCIAL
            // SE NÃO FOR SEPARADO, DEVE GRAVAR A VENDA NO GERENCIAL, FAZER O RECEBIMENTO LA E EMITIR A NFCE

            // VERIFICA SE NÃO TEM NADA EM ALTERAÇÃO PARA GRAVAR
            if (this.panelAlterandoItem.Visible == true)
            {
                // An open item-edit panel blocks the save, because the grid is read row by row
                // below and must hold the finished edit.
                MessageBox.Show("Existe produto em alteração, finalize para gravar!");
                return;
            }
            //VERIFICA SE EXISTE ALGUM PRODUTO PARA INSERIR A VENDA
            if (this.dgvProduto.RowCount < 1)
            {
                MessageBox.Show("Deve ser inserido um produto para gravar a venda!");
                txbNomeProduto.Focus();
                return;
            }
            //VERIFICA SE EXISTE FORNECEDOR PARA INSERIR A VENDA
            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Deve ser inserido o cliente!");
                txbFornecedor.Focus();
                return;
            }
            //VERIFICA SE O VENDEDOR FOI INFORMADO
            if (utiliza_vendedor == "S")
            {
                if (txbCodVendedor.Text == "")
                {
                    MessageBox.Show("Deve ser inserido o vendedor!");
                    txbNomeVendedor.Focus();
                    return;
                }
            }
            //VERIFICA SE JÁ FOI FINALIZADA OU NÃO
            string status = "";
            // A non-empty txbCodigo means a sale already stored is being reopened. The status read
            // here is reused near the end to choose between the update path (only for "P") and the
            // refusal message. An empty code leaves status as "" and the insert path is taken.
            if(txbCodigo.Text != "")
            {
                conn.desconectar();
                string stringverifica = "Select Status from VendaC where Codigo = @Codigo";
                SqlCommand cmdverifica = new SqlCommand(stringverifica, conn.conectar());
                cmdverifica.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader verifica = cmdverifica.ExecuteReader();
                // The query filters by Codigo, so at most one status is expected; if several rows
                // came back, the last one read would win.
                if (verifica.HasRows)
                {
                    while (verifica.Read())
                    {
                        status = verifica["Status"].ToString();
                    }
                }
                conn.desconectar();
                
                // "F" marks a finished sale, which can no longer be changed from this screen.
                if (status == "F")
                {
                    MessageBox.Show("Venda já finalizada, não é possível alterar!");
                    return;
                }
            }
            
            // The default date is today in yyyy-MM-dd, the form the SQL parameters and
            // InsereEstoque receive.
            string data = DateTime.Now.ToString("yyyy-MM-dd");
            // When pdInformarDataVenda is "S", the DataVenda dialog chooses the date instead. An
            // empty retornoData aborts the save. Otherwise the chosen text is shown on screen and
            // re-parsed with the current culture into yyyy-MM-dd.
            if (pdInformarDataVenda == "S")
            {
                DataVenda data2 = new DataVenda();
                data2.ShowDialog();
                if (data2.retornoData == "")
                {
                    MessageBox.Show("Data da venda não definida, grave novamente a venda para escolher a data");
                    return;
                }
                else
                {
                    string datatela = data2.retornoData;
                    txbDataAtual.Text = datatela;
                    data = DateTime.Parse(datatela).ToString("yyyy-MM-dd");
                }
            }
           
            //CHECA CRÍTICA DO FORNECEDOR
            parametros.liberoucritica = false;
            // A non-empty result from verificaCriticaCliente means the customer hits a crítica.
            // The crítica is recorded through gravaCritica with "N", and the CriticaVenda dialog
            // receives that record and the release rule. liberoucritica is reset to false just
            // above, so only a change made while the dialog is open lets the sale continue.
            if (critica.verificaCriticaCliente(int.Parse(txbCodFornecedor.Text)) != "")
            {
                string grava = critica.gravaCritica(critica.verificaCriticaCliente(int.Parse(txbCodFornecedor.Text)), parametros.usuario, "N", txbCodFornecedor.Text, parametros.CodEmpresa.ToString());
                string criticaCliente = critica.verificaCriticaCliente(int.Parse(txbCodFornecedor.Text));
                Aplicacoes.CriticaVenda verificaCritica = new Aplicacoes.CriticaVenda(criticaCliente, "O pedido caiu um crítica de venda através da crítica: " + criticaCliente, grava, critica.verificaCriticaLibera(criticaCliente), parametros.CodEmpresa, txbTerminal.Text, parametros.usuario);
                verificaCritica.ShowDialog();
                if (parametros.liberoucritica == false)
                {
                    return;
                }
            }
            //CHECA CRÍTICA DOS PRODUTOS INSERIDOS
            parametros.liberoucritica = false;
            // Each grid row is checked by the product code in column 1, with column 2 used only
            // for the message text. The first product whose dialog leaves liberoucritica false
            // ends the save.
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                if (critica.verificaCriticaProduto(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString())) != "")
                {
                    string grava = critica.gravaCritica(critica.verificaCriticaProduto(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString())), parametros.usuario, "N", txbCodFornecedor.Text, parametros.CodEmpresa.ToString());
                    string criticaProduto = critica.verificaCriticaProduto(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()));
                    Aplicacoes.CriticaVenda verificaCritica = new Aplicacoes.CriticaVenda(criticaProduto, "O pedido caiu um crítica de venda através da crítica: " + criticaProduto + " do produto: " + dgvProduto.Rows[i].Cells[1].Value.ToString() + " - " + dgvProduto.Rows[i].Cells[2].Value.ToString(), grava, critica.verificaCriticaLibera(criticaProduto), parametros.CodEmpresa, txbTerminal.Text, parametros.usuario);
                    verificaCritica.ShowDialog();
                    if (parametros.liberoucritica == false)
                    {
                        return;
                    }
                }
            }
            // Cleared so a cashback discount from an earlier sale cannot leak into this one when
            // no payment dialog runs.
            descontoCashBack = "";
            // SE O FECHAMENTO DE VENDAS FOI GERAL, OU SE O FECHAMENTO FOI SEPARADO E A OPÇÃO DEFINIR FORMA PAGAMENTO FOI MARCADA, MOSTRA OPÇÃO DE GRAVAR NO CAIXA
            if (utiliza_fechamento_vendas_separado == "N")
            {
                // In combined closing ("N"), the value, customer code and customer name are placed
                // in parametros before FormaPagamentoVendas opens, and indicadorformapagamento is
                // reset to 0. The chosen payment forms and any cashback discount are copied back
                // once the dialog closes.
                parametros.valorvendavendas = txbValorTotalVenda.Text;
                parametros.codigoclientevendas = int.Parse(txbCodFornecedor.Text);
                parametros.nomeclientevendas = txbFornecedor.Text;
                parametros.indicadorformapagamento = 0;
                Principal.FormaPagamentoVendas pagamento = new Principal.FormaPagamentoVendas(lblDesconto.Text, txbCodFornecedor.Text, txbFornecedor.Text, parametros.CodEmpresa.ToString(), parametros.empresa, data, false, false, null, false, "0,00");
                pagamento.ShowDialog();
                formasPagamento = pagamento.FormasPagamentos;
                descontoCashBack = pagamento.descontoCashBack;
            }else if (pdFormaPagamentoFechamentoVendaSeparado == "S"  && utiliza_fechamento_vendas_separado == "S")
            {
                // Separate closing with pdFormaPagamentoFechamentoVendaSeparado "S" opens the same
                // payment dialog. In separate closing without that option no dialog runs, and
                // formasPagamento keeps whatever the form field already holds.
                parametros.valorvendavendas = txbValorTotalVenda.Text;
                parametros.codigoclientevendas = int.Parse(txbCodFornecedor.Text);
                parametros.nomeclientevendas = txbFornecedor.Text;
                parametros.indicadorformapagamento = 0;
                Principal.FormaPagamentoVendas pagamento = new Principal.FormaPagamentoVendas(lblDesconto.Text, txbCodFornecedor.Text, txbFornecedor.Text, parametros.CodEmpresa.ToString(), parametros.empresa, data, false, false, null, false, "0,00");
                pagamento.ShowDialog();
                formasPagamento = pagamento.FormasPagamentos;
                descontoCashBack = pagamento.descontoCashBack;
            }
            // GUARDA A VARIÁVEL SE FOI FINALIZADA OU PENDENTE
            string finalizacao = "";
            // GUARDA VARIAVEL DO DESCONTO
            decimal desconto = 0;
            //CHECA CRÍTICA DE VENDA PENDENTE PARA SÓ DEIXAR GRAVAR A VENDA QUANDO TODOS FOR RECEBIDOS
            if (utiliza_fechamento_vendas_separado == "S")
            {
                bool temDinheiro;
                //IF PARA DEFINIR SE É A VENDA É PRA FICAR PENDENTE OU NÃO
                temDinheiro = formasPagamento.Any(v => v.pagto.Contains("DIN"));
                if (venda_vista_pendente_fechamento_vendas == "S" && temDinheiro == true)
                {
                    finalizacao = "P";
                }
                else if (temDinheiro == false)
                {
                    finalizacao = "F";
                }
                else
                {
                    finalizacao = "P";
                }

                try
                {
                    // The discount always comes from the first payment form. An empty list or an
                    // unparseable value leaves desconto at 0.
                    desconto = decimal.Parse(formasPagamento[0].desconto);
                }
                catch
                {

                }
            }
            else
            {
                //SEMPRE VAI SER F PORQUE FOR FECHAMENTO DE VENDAS JUNTO, MESMO EMISSÃO DA NFCE SENDO EM SEGUNDO PLANO, OU ATRAVÉS DE OBSERVAÇÃO FINAL
                finalizacao = "F";
                // Combined closing always stores "F", and reads the discount from the first
                // payment form only when there is at least one.
                if (formasPagamento.Count > 0)
                    desconto = decimal.Parse(formasPagamento[0].desconto);
            }
            if(finalizacao == "F"){
                // Only finished sales post to the cash register (insereCaixa below), so only they
                // require an open register.
                if (verificaCaixaAberto() == false)
                {
                    MessageBox.Show("Caixa fechado, abra o caixa para inserir venda!");
                    return;
                }
            }
            // If indicadorformapagamento is still 0 after the payment dialog was shown, the sale
            // stops here without writing anything. When separate closing skipped the dialog, this
            // flag does not stop the sale.
            if (parametros.indicadorformapagamento == 0)
            {
                if (utiliza_fechamento_vendas_separado == "S" && pdFormaPagamentoFechamentoVendaSeparado == "S")
                    return;
                if (utiliza_fechamento_vendas_separado == "N") return;
            }
            // For a sale imported from AFV, the integration record named by
            // codigoVendasIntegracaoC is checked. "CON" is the value this method itself writes
            // once a sale is stored, so it means another terminal already closed the sale.
            if (txbNumeroAFV.Text != "")
            {
                conn.desconectar();
                string stringVerifica = "select Situacao from VendaIntegracaoC where Codigo = @Codigo";
                conn.conectar();
                SqlCommand cmdVerifica = new SqlCommand(stringVerifica, conn.conectar());
                cmdVerifica.Parameters.AddWithValue("@Codigo", "" + codigoVendasIntegracaoC);
                SqlDataReader verifica = cmdVerifica.ExecuteReader();
                if (verifica.HasRows)
                {
                    verifica.Read();
                    string situacao = verifica["Situacao"].ToString();
                    if (situacao == "CON")
                    {
                        MessageBox.Show("Venda já finalizada em outro terminal");
                        return;
                    }
                }
            }
            if ((this.dgvProduto.RowCount) > 0)
            {
                // codigovenda is reset here. Later it is filled by BuscaCodigoVenda on insert or
                // taken from txbCodigo on update, and printing, boleto and fiscal emission all
                // read it.
                codigovenda = 0;
                
                // valores is the net total: screen total minus the payment discount. The strings
                // sent to SQL go through N2, then dots are removed and the comma becomes a dot,
                // which assumes the culture groups with "." and uses "," for decimals. For
                // example, a total of 1250 with a discount of 50 gives 1200, then "1.200,00", then
                // "1200.00".
                decimal valores = decimal.Parse(txbValorTotalVenda.Text) - desconto;
                string valorTotalVenda = valores.ToString("N2");
                valorTotalVenda = valorTotalVenda.Replace(".", "");
                valorTotalVenda = valorTotalVenda.Replace(',', '.');
                string valorSubTotalVenda = txbValorTotalVenda.Text;
                valorSubTotalVenda = valorSubTotalVenda.Replace(".", "");
                valorSubTotalVenda = valorSubTotalVenda.Replace(',', '.');
                string valorDescontoVenda = desconto.ToString("N2");
                valorDescontoVenda = valorDescontoVenda.Replace(".", "");
                valorDescontoVenda = valorDescontoVenda.Replace(',', '.');
                string custo = Convert.ToString(valortotalvenda);
                custo = custo.Replace(".", "");
                custo = custo.Replace(',', '.');

                // The observation is cleared for every sale. When utilizaobservacao is "S", the
                // ObservacaoVenda dialog runs, and the Observacao column is filled from
                // parametros.observacaovenda afterwards.
                parametros.observacaovenda = "";
                if (utilizaobservacao == "S")
                {
                    ObservacaoVenda chama = new ObservacaoVenda("", true);
                    chama.ShowDialog();
                }

                if (txbCodigo.Text == "") // INSERE A VENDA NO MODO INSERE
                {
                    // Insert path for a new sale. Every step inside shares one catch block that
                    // shows the message and stops.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // DataMovimento takes the chosen sale date, while DataVencimento and
                        // DataHora both take the server's getdate().
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, TotalVenda, DataMovimento, DataVencimento, CodEmp, CodVendedor, NomeVendedor, DataHora, Usuario, SubTotal, Desconto, Status, Observacao, CodAgenteVendedor, Terminal, CodVendaIntegracaoC) VALUES (@CodCliente, @NomeCliente, @TotalVenda, @DataMovimento, getdate(), @CodEmp, @CodVendedor, @NomeVendedor, getdate(), @Usuario, @SubTotal, @Desconto, @Status, @Observacao, @CodAgenteVendedor, @Terminal, @CodVendaIntegracaoC)";
                        comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                        comando.Parameters.AddWithValue("@TotalVenda", valorTotalVenda);
                        comando.Parameters.AddWithValue("@DataMovimento", data);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                        comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                        comando.Parameters.AddWithValue("@SubTotal", valorSubTotalVenda);
                        comando.Parameters.AddWithValue("@Desconto", valorDescontoVenda);
                        comando.Parameters.AddWithValue("@Status", finalizacao);
                        comando.Parameters.AddWithValue("@Observacao", "" + parametros.observacaovenda);
                        comando.Parameters.AddWithValue("@CodAgenteVendedor", txbCodAgenteVendedor.Text);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendaIntegracaoC", "" + codigoVendasIntegracaoC);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();

                        // BuscaCodigoVenda must run right after the insert: every call below,
                        // including receivables, cash, items, recipes and cashback, is keyed by
                        // the codigovenda it sets.
                        BuscaCodigoVenda(); // FUNÇÃO PARA BUSCAR O CÓDIGO DA VENDA INSERIDA E MANTER EM VARIAVEL
                        // Receivables are created only when payment forms exist, and they use the
                        // net value valores.
                        if(formasPagamento.Count > 0) insereReceber(codigovenda,valores);

                        if (finalizacao == "F") 
                        { 
                            // Cash and stock movements are posted only for finished sales; pending
                            // sales ("P") write just the header, receivables and items.
                            VerificaCaixa();
                            insereCaixa();
                            InsereEstoque(data);
                        }
                        
                        // Conditional and quote documents referenced in the grid are closed after
                        // the header and before the items are inserted.
                        fechaCondicional();
                        fechaOrcamento();
                        // When an item fails the error has been shown and the sale goes no further.
                        if (!InsereVendaD(desconto.ToString("N2"), codigovenda)) return; // FUNÇÃO PARA INSERIR OS ITENS DA VENDA
                        // VERIFICA SE EXISTE NA LISTA AQUELE PRODUTO, DE MESMO ITEM DA VENDA. CASO EXISTA, JÁ INSERE UMA PRODUÇÃO COM A QUANTIDADE VENDIDA
                        if (parametrodinamico.buscaParametroDinamico("PRODUZIR_RECEITA_AUTOMATICAMENTE", parametros.CodEmpresa, "RECEITA", "PRODUZIR RECEITA AUTOMATICAMENTE QUANDO O PRODUTO SAIR POR VENDAS: S=SIM, N=NÃO PADRÃO: N", "N") == "S")
                        {
                            // With PRODUZIR_RECEITA_AUTOMATICAMENTE set to "S", each sold product
                            // that has an active recipe in this company triggers a production run
                            // for the quantity sold.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // codReceita stays 0 when the product has no active recipe. If
                                // several recipes match, the last one read is used.
                                int codReceita = 0;
                                conn.desconectar();
                                string stringReceita = "select Codigo from Receitac where Inativo = 'N' and CodProduto = @CodProduto and CodEmp = @CodEmp";
                                SqlCommand cmdReceita = new SqlCommand(stringReceita, conn.conectar());
                                cmdReceita.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value.ToString());
                                cmdReceita.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                SqlDataReader receita = cmdReceita.ExecuteReader();
                                if (receita.HasRows)
                                {
                                    while (receita.Read())
                                    {
                                        codReceita = int.Parse(receita["Codigo"].ToString());
                                    }
                                }
                                conn.desconectar();

                                if (codReceita != 0)
                                {
                                    // The quantity in column 5 goes from decimal to text and back
                                    // to float under the current culture before it reaches
                                    // produzReceita, together with the sale code.
                                    decimal quantidade = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                                    Classes.Receita classeReceita = new Classes.Receita();
                                    string grava = classeReceita.produzReceita(codReceita, parametros.CodEmpresa, float.Parse(quantidade.ToString()), dgvProduto.Rows[i].Cells[1].Value.ToString(), codigovenda.ToString());
                                }
                            }
                        }
                        //INSERE O CASH BACK SE FOR NECESSÁRIO TANTO O CRÉDITO QUANTO O DÉBITO
                        // CRÉDITO
                        if (utilizacashback == "S")
                            cash.insereCashbach("C", valorTotalVenda, codigovenda, parametros.CodEmpresa, "Crédito da Venda: " + codigovenda.ToString(), int.Parse(txbCodFornecedor.Text), parametros.usuario);
                        // DÉBITO
                        if (utilizacashback == "S" && descontoCashBack != "")
                        {
                            // Cashback is credited on the net total above and debited here by the
                            // cashback discount returned from the payment dialog. That discount
                            // text goes through the same dot-removal and comma-to-dot conversion,
                            // so "1.234,56" becomes "1234.56".
                            string desconto2 = descontoCashBack;
                            desconto2 = desconto2.Replace(".", "");
                            desconto2 = desconto2.Replace(',', '.');
                            cash.insereCashbach("D", desconto2, codigovenda, parametros.CodEmpresa, "Débito da Venda: " + codigovenda.ToString(), int.Parse(txbCodFornecedor.Text), parametros.usuario);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the insert path with its message. Rows written before
                        // the failing step stay in the database, because nothing here rolls them
                        // back.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else // UPDATE DA VENDA PARA VENDAS PENDENTES (SE ESTIVER ATIVO A OPÇÃO NA CONFIGURAÇÃO E O PARÂMETRO FOREM CONFIGURADOS)
                {
                    // Only a sale stored as pending ("P") can be rewritten. The header is updated
                    // in place, but DataMovimento and CodVendaIntegracaoC are not part of the
                    // update.
                    if (status == "P")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "update VendaC set CodCliente = @CodCliente, NomeCliente = @NomeCliente,  CodVendedor =  @CodVendedor, TotalVenda = @TotalVenda, DataHora = getdate(), Usuario = @Usuario, SubTotal = @SubTotal, Desconto = @Desconto, Status = @Status, Observacao = @Observacao, CodAgenteVendedor = @CodAgenteVendedor, Terminal = @Terminal where Codigo = @Codigo";
                        comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.Parameters.AddWithValue("@TotalVenda", valorTotalVenda);
                        comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                        comando.Parameters.AddWithValue("@SubTotal", valorSubTotalVenda);
                        comando.Parameters.AddWithValue("@Desconto", valorDescontoVenda);
                        comando.Parameters.AddWithValue("@Status", finalizacao);
                        comando.Parameters.AddWithValue("@Observacao", "" + parametros.observacaovenda);
                        comando.Parameters.AddWithValue("@CodAgenteVendedor", txbCodAgenteVendedor.Text);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                        conn.desconectar();
                        conn.conectar();
                        // The old items and receivables are deleted first, then recreated from the
                        // grid and the new payment forms. This order keeps the reopened sale from
                        // ending up with both its old and new rows.
                        comando.CommandText = "delete from VendaD where CodigoVendaC = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "delete from ContaReceber where CodVendaC = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                        if (formasPagamento.Count > 0) insereReceber(int.Parse(txbCodigo.Text), valores);
                        if (!InsereVendaD(desconto.ToString("N2"), int.Parse(txbCodigo.Text))) return;
                        // codigovenda takes the reopened code only after the items are stored, so
                        // the printing and emission below refer to the existing sale.
                        codigovenda = int.Parse(txbCodigo.Text);
                    }
                    else
                    {
                        // Any status other than "P" lands here, including "" when the code on
                        // screen matched no VendaC row.
                        MessageBox.Show("Não pode alterar uma venda finalizada!");
                        return;
                    }

                }
                //IMPRESSÃO DO CARNÊ
                if (utiliza_impressao_vendas == "S") 
                { 
                    // The crediário booklet receives the discount, the sale code, and the stored
                    // yyyy-MM-dd date reformatted as dd/MM/yyyy.
                    impressaocrediario(desconto.ToString("N2"), codigovenda.ToString(), DateTime.Parse(data).ToString("dd/MM/yyyy"));
                }
                //EMITE BOLETO
                if(pdEmiteBoletoVenda == "S")
                {
                    // A missing EmiteBoleto on the customer counts as "S" through isnull. A
                    // customer with no row leaves the value empty, so no boleto is issued. A
                    // boleto is offered only when at least one payment form is "CRD".
                    string emiteBoleto = "";
                    conn.desconectar();
                    string emitstring = "select isnull(EmiteBoleto,'S') EmiteBoleto from Cliente where Codigo = @Codigo";
                    SqlCommand emitcomando = new SqlCommand(emitstring, conn.conectar());
                    emitcomando.Parameters.AddWithValue("@Codigo", txbCodFornecedor.Text);
                    conn.conectar();
                    SqlDataReader emitemite = emitcomando.ExecuteReader();
                    if (emitemite.HasRows)
                    {
                        while (emitemite.Read())
                        {
                            emiteBoleto = emitemite["EmiteBoleto"].ToString();
                        }
                    }
                    conn.desconectar();
                    if (emiteBoleto == "S")
                    {
                        bool crediario = false;
                        for (int i = 0; i < formasPagamento.Count; i++)
                        {
                            if (formasPagamento[i].pagto == "CRD") crediario = true;
                        }
                        if (crediario)
                        {
                            EmissaoBoleto gerabol = new EmissaoBoleto(codigovenda.ToString(), parametros.CodEmpresa, "");
                            gerabol.ShowDialog();
                        }
                    }
                }
                
                // EMISSÃO DA NFCE
                if (finalizacao == "F")// SE A FINALIZAÇÃO FOI SÓ EM SEGUNDO PLANO (OU SEJA F), PERGUNTA SE QUER EMITIR A NFCE
                {
                    // Card receipts are printed only for finished sales. Payment forms without a
                    // customer receipt are dropped, and Distinct on the customer and establishment
                    // pair prints a repeated pair only once. Each pair prints the customer copy
                    // first, then the establishment copy.
                    List<(string comprovanteCartaoCliente, string comprovanteCartaoEstabelecimento)> distintos = formasPagamento
                .Where(f => !string.IsNullOrEmpty(f.comprovanteCartaoCliente))  // Garante que não haja nulos ou vazios
                .Select(f => (f.comprovanteCartaoCliente, f.comprovanteCartaoEstabelecimento))
                .Distinct()
                .ToList();

                    Classes.ImpressaoACBR imprimeTEF = new Classes.ImpressaoACBR();

                    foreach (var item in distintos)
                    {
                        imprimeTEF.impressaoTEF(item.comprovanteCartaoCliente, posPrinter);
                        imprimeTEF.impressaoTEF(item.comprovanteCartaoEstabelecimento, posPrinter);
                    }
                    
                    // emitiu makes NFC-e and NF-e mutually exclusive. It starts at 0, so that part
                    // of the first condition always holds, and any NFC-e attempt sets it to 1.
                    // Both documents are offered only in combined closing.
                    int emitiu = 0;
                    if (emitenfce == "SIM" && emitiu == 0 && utiliza_fechamento_vendas_separado == "N") //SE A OPÇÃO DE EMITIR NFCE ESTIVER ATIVADA NO CAIXA, ENTÃO PERGUNTA SE QUER EMITIR OU NÃO A NFCE
                    {
                        // With VENDA_NFCE_OBRIGATORIO set to "S", the question dialog is skipped
                        // and the NFC-e is always emitted.
                        string parametroNFCE = parametrodinamico.buscaParametroDinamico("VENDA_NFCE_OBRIGATORIO", parametros.CodEmpresa, "PDV", "EMITIR NFCE OBRIGATÓRIAMENTE EM TODAS AS VENDAS EMITIDAS NO PDV (OPÇÃO NFCE FICA MARCADA SEMPRE) S=SIM, N=NÃO, PADRÃO=N", "N");
                        bool opcao = false;
                        if (parametroNFCE == "S")
                            opcao = true;
                        else
                        {
                            PerguntaEmiteNFCE perguntanfce = new PerguntaEmiteNFCE();
                            perguntanfce.ShowDialog();
                            opcao = perguntanfce.opcao;
                        }
                        if (opcao == true)
                        {
                            EnviandoSAT enviando = new EnviandoSAT();
                            enviando.Show();
                            string retorno = "";


                            // The customer's stored CPF is stripped of dots, dashes, commas and
                            // spaces, so "111.222.333-44" becomes "11122233344". CPFClientePDV
                            // then lets the operator confirm or change it, and its cpfCliente is
                            // the value passed to emitirNFCE.
                            string cpf = "";
                            conn.desconectar();
                            string cpfsql = "select CPF from Cliente where Codigo = @Codigo";
                            conn.conectar();
                            SqlCommand cpfcomando = new SqlCommand(cpfsql, conn.conectar());
                            cpfcomando.Parameters.AddWithValue("@Codigo", txbCodFornecedor.Text);
                            SqlDataReader cpfsqls = cpfcomando.ExecuteReader();
                            if (cpfsqls.HasRows)
                            {
                                cpfsqls.Read();
                                cpf = cpfsqls["CPF"].ToString();
                            }
                            conn.desconectar();
                            cpf = cpf.Replace(".", "").Replace("-", "").Replace(",", "").Replace(" ", "");
                            CPFClientePDV cpfClienteCupom = new CPFClientePDV(cpf);
                            cpfClienteCupom.ShowDialog();
                            doc.emitirNFCE(parametros.CodEmpresa, codigovenda.ToString(), parametros.usuario, cpfClienteCupom.cpfCliente, false, false, out retorno);
                            // Any return other than "OK" shows the error and skips printing. On
                            // success, the XML path is read from NotaFiscalC by sale code, and the
                            // last row read wins.
                            if (retorno != "OK")
                            {
                                MessageBox.Show("Ocorreu um erro ao validar a NFCe! \n" + retorno);
                            }
                            else
                            {
                                string dir = "";
                                conn.desconectar();
                                string comandostring3 = "select XMLNFE from NotaFiscalC where CodVendaC = '" + codigovenda.ToString() + "'";
                                SqlCommand comando = new SqlCommand(comandostring3, conn.conectar());
                                conn.conectar();
                                SqlDataReader reader = comando.ExecuteReader();
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        dir = reader["XMLNFE"].ToString();
                                    }
                                }
                                conn.desconectar();
                                // impressaonfce "I" prints the receipt at once, and "V" asks first
                                // through ImprimirNFCE. Any other value prints nothing. Printing
                                // clears the ACBr list before loading the XML, so only this note
                                // is printed.
                                if (impressaonfce == "I")
                                {
                                    this.ACBrNFe.LimparLista();
                                    this.ACBrNFe.CarregarXML(dir);
                                    this.ACBrNFe.Imprimir("RAW", 1, "", false);   //Para imprimir o cupom
                                }
                                else if (impressaonfce == "V")
                                {
                                    Aplicacoes.ImprimirNFCE impressao = new Aplicacoes.ImprimirNFCE();
                                    impressao.ShowDialog();
                                    if (impressao.imprimir == true)
                                    {
                                        this.ACBrNFe.LimparLista();
                                        this.ACBrNFe.CarregarXML(dir);
                                        this.ACBrNFe.Imprimir("RAW", 1, "", false);   //Para imprimir o cupom
                                    }
                                }
                            }
                            // The waiting window is hidden and emitiu is set even when emission
                            // failed, so a failed NFC-e attempt still prevents the NF-e question
                            // below.
                            enviando.Hide();
                            emitiu = 1;
                        }
                    }
                   //PERGUNTA SE DESEJA EMITIR A NFE VALIDADA
                    if (emitenfefinalvenda == true && emitiu == 0 && utiliza_fechamento_vendas_separado == "N")
                    {
                        // Before emiteNotaFiscalVenda runs, the sale is stamped with fixed invoice
                        // type 1 (VENDA), destination 1 (internal operation) and the customer
                        // order number from the question dialog. Returns of "OK" and
                        // "INCONSISTÊNCIA" show no message.
                        PerguntaEmiteNFE perguntanfe = new PerguntaEmiteNFE();
                        perguntanfe.ShowDialog();
                        if (perguntanfe.opcao == true)
                        {
                            EnviandoSAT enviando = new EnviandoSAT();
                            enviando.Show();

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update VendaC set CodTipoNotaFiscal = 1, NomeTipoNotaFiscal = 'VENDA', CodDestinoOperacao = 1, NomeDestinoOperacao = '1 - Operação Interna', NumeroPedidoCliente = @NumeroPedidoCliente where Codigo = '" + codigovenda.ToString() + "'";
                            comando.Parameters.AddWithValue("@NumeroPedidoCliente", "" + perguntanfe.numeroPedidoXPed);
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();

                            string retorno = doc.emiteNotaFiscalVenda(codigovenda.ToString(), false);
                            if(retorno != "OK")
                                if(retorno != "INCONSISTÊNCIA")
                                    MessageBox.Show(retorno);
                            enviando.Hide();
                            emitiu = 1;
                        }
                    }
                }
                // Marking the integration record "CON" and linking it to the sale is what the
                // check before saving looks for on other terminals.
                if (codigoVendasIntegracaoC != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update VendaIntegracaoc set Situacao = 'CON', CodVendaC = '" + codigovenda.ToString() + "' where Codigo = @Codigo";
                    comando.Parameters.AddWithValue("@Codigo", "" + codigoVendasIntegracaoC);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
                // The AFV record is marked "I", matched by platform and by the ID typed on screen
                // rather than by integration code.
                if (txbNumeroAFV.Text != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update VendaIntegracaoC set Situacao = 'I' where Plataforma = 'AFV' and ID = @ID";
                    comando.Parameters.AddWithValue("@ID", txbNumeroAFV.Text);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
                //Limpa a tela do caixa depois de terminar 

                LimpaTela();
                // The screen, customer data and running total valortotalvenda are cleared, so the
                // next sale starts empty; this runs for both inserted and updated sales.
                limpaInformacoesCliente();
                valortotalvenda = 0;
            }
            else //CASO NÃO TENHA ITEM NA VENDA, MOSTRA UMA MENSAGEM INFORMANDO
            {
                // The same grid is checked at the start of the handler, so this message only
                // appears if the grid empties between that check and this one.
                MessageBox.Show("Não foi encontrado produtos para essa venda!");
                txbBuscaProduto.Focus();
            }
        }

        //FUNÇÃO PARA FAZER O FECHAMENTO DO CONDICIONAL, SE A VENDA FOR FINALIZADA, ASSIM COMO ATUALIZAR O ESTOQUE
        private void fechaCondicional()
        {
            // Column 8 holds the conditional code, where 0 means the row came from no conditional.
            // Every such row marks its conditional IMPORTADO, but condicional keeps only the last
            // non-zero code, so stock is returned for that one conditional. For example, rows 0,
            // 15, 15 update conditional 15 twice and return its stock once.
            string condicional = "";
            for (int c = 0; c < dgvProduto.RowCount; c++)
            {
                // The parse sits outside the try, so an empty or non-numeric cell throws to the
                // caller; on the insert path that is the catch that ends the sale.
                if (int.Parse(dgvProduto.Rows[c].Cells[8].Value.ToString()) != 0)
                {
                    try
                    {
                        condicional = dgvProduto.Rows[c].Cells[8].Value.ToString();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "update condicionalc set status = 'IMPORTADO' where codigo = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", dgvProduto.Rows[c].Cells[8].Value.ToString());
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + " - Não atualizou o status do condicional");
                    }
                }
            }
            if (condicional != "")
            {
                // The stock to return comes from the conditional's own CondicionalD lines, not
                // from the quantities in the sale grid.
                List<produtoEstoque> itensEstoque = new List<produtoEstoque>();
                conn.desconectar();
                string stringCondicional = "Select CodProduto, Quantidade from CondicionalD where CodCondicionalC = @CodCondicionalC";
                SqlCommand buscaEstoqueItens = new SqlCommand(stringCondicional, conn.conectar());
                buscaEstoqueItens.Parameters.AddWithValue("@CodCondicionalC", condicional);
                conn.conectar();
                SqlDataReader estoqueItens = buscaEstoqueItens.ExecuteReader();
                while (estoqueItens.Read())
                {
                    produtoEstoque item = new produtoEstoque();
                    item.codigoProduto = estoqueItens["CodProduto"].ToString();
                    item.quantidade = decimal.Parse(estoqueItens["Quantidade"].ToString());
                    itensEstoque.Add(item);
                }
                conn.desconectar();
                // Each item is returned as an entry movement ("E"), because it already left stock
                // when the conditional was issued. The quantity goes through N3 and the separator
                // conversion, so 2.5 becomes "2,500" and then "2.500".
                if (itensEstoque.Count > 0)
                {
                    //INSERE NO ESTOQUE O COMPENSAÇÃO DO ESTOQUE É DE ENTRADA, JÁ QUE O PRODUTO JÁ SAIU DO ESTOQUE DO CONDICIONAL, ELE PRECISA RETORNAR AO ESTOQUE
                    conn.desconectar();
                    string stringEstoque;
                    stringEstoque = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, CodCondicionalC, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, getdate(), @Observacao, getdate(), @CodCondicionalC, @Usuario)";
                    try
                    {
                        conn.conectar();
                        for (int i = 0; i < itensEstoque.Count; i++)
                        {
                            // A new command is built for each item on the shared connection. The
                            // first failure shows a warning and ends the loop, leaving earlier
                            // entries in place.
                            SqlCommand inserestoque = new SqlCommand(stringEstoque, conn.conectar());
                            string qtd = itensEstoque[i].quantidade.ToString("N3");
                            qtd = qtd.Replace(".", "");
                            qtd = qtd.Replace(',', '.');
                            inserestoque.Parameters.AddWithValue("@CodProduto", itensEstoque[i].codigoProduto);
                            inserestoque.Parameters.AddWithValue("@TipoMovimento", "E");
                            inserestoque.Parameters.AddWithValue("@Quantidade", qtd);
                            inserestoque.Parameters.AddWithValue("@Entrada", "");
                            inserestoque.Parameters.AddWithValue("@Venda", 0);
                            inserestoque.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                            inserestoque.Parameters.AddWithValue("@Observacao", "IMPORTAÇÃO DO CONDICIONAL: " + condicional);
                            inserestoque.Parameters.AddWithValue("@CodCondicionalC", condicional);
                            inserestoque.Parameters.AddWithValue("@Usuario", parametros.usuario);
                            inserestoque.CommandText = stringEstoque;
                            inserestoque.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }


        //FUNÇÃO PARA FAZER O FECHAMENTO DO ORÇEMENTO, SE A VENDA FOR FINALIZADA, ASSIM COMO ATUALIZAR O ESTOQUE
        private void fechaOrcamento()
        {
            // Column 9 holds the quote code, where 0 means the row came from no quote. Each
            // non-zero code is marked IMPORTADO; quotes get no stock movement here. A failed
            // update shows its message and the loop moves on to the next row.
            for (int c = 0; c < dgvProduto.RowCount; c++)
            {
                if (int.Parse(dgvProduto.Rows[c].Cells[9].Value.ToString()) != 0)
                {
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "update orcamentoc set status = 'IMPORTADO' where Codigo = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", dgvProduto.Rows[c].Cells[9].Value.ToString());
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + " - Não atualizou o status do orcamento");
                    }
                }
            }
        }

       
    }
}
