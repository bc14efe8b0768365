/*
 * Closes a PDV sale and records its payments. It first checks that the grid has products and that
 * the till can return any change owed. It then rewrites the sale header with status 'P' and writes
 * each payment as receivable and till rows, chosen by its type code. After that it posts stock,
 * marks the sale 'F', and prints a receipt or emits a SAT or NFC-e document. Every insert and
 * update written here goes through executaComandoParametros on the form's shared comando, so
 * identity reads right after an insert use that same command. Amounts stay as strings and are
 * turned from the 1.234,56 style into 1234.56 before SQL sees them.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.NFe;
using Centralizador;
using Principal.Aplicacoes;
using Principal.Classes;
using ACBrLib.Core;
using System.Web.UI.WebControls;
using Principal.Formularios;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MarketPlace.Model;
using MarketPlace.Controller;
using System.Drawing.Imaging;
using MercadoPago.Resource.Payment;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Preconditions: listaPagamento must hold at least one entry, since index 0 is read
        /// without a check. txbVenda must hold an integer sale code. Each payment's codCliente must
        /// parse as an int, or int.Parse throws in the middle of the writes. A return after the
        /// header update leaves every row written so far in place, and the sale stays at 'P'.
        /// </summary>
        private void gravaVendaPagamentos()
        {
            // With an empty product grid nothing is written and only the message in the else
            // branch is shown.
            if (dgvProdutoaa.RowCount > 0)
            {
                // The overlay covers the whole form and Refresh paints it at once, because the
                // database work below runs on the UI thread and would otherwise delay the repaint.
                panelProcessando.Dock = DockStyle.Fill;
                panelProcessando.Visible = true;
                panelProcessando.BringToFront();
                panelProcessando.Refresh();
                // Centres the loading image, e.g. panel width 800 and image width 200 give Left =
                // 300; the label is then placed 10 pixels below the image.
                panelImgLoading.Left = (panelProcessando.Width - panelImgLoading.Width) / 2;
                panelImgLoading.Top = (panelProcessando.Height - panelImgLoading.Height) / 2;
                lblProcessando.Left = (panelProcessando.Width - lblProcessando.Width) / 2;
                lblProcessando.Top = panelImgLoading.Bottom + 10;

                // codigovenda is set again only after the header update succeeds, so until then it
                // stays 0.
                codigovenda = 0;
                // Cleared so the printing choice further down starts with no leftover value; only
                // that logic sets it to "S" or "N".
                parametros.imprimepdv = "";

                bool crediario = false;
                // Each amount drops the thousands dots and turns the decimal comma into a dot,
                // e.g. "1.234,56" becomes "1234.56". Input is expected in that style; a value such
                // as 12.5 would become 125.
                string totalVenda = txbValorTotalVenda.Text;
                totalVenda = totalVenda.Replace(".", "");
                totalVenda = totalVenda.Replace(',', '.');

                string valorRecebido = txbValorTotalVenda.Text;
                valorRecebido = valorRecebido.Replace(".", "");
                valorRecebido = valorRecebido.Replace(',', '.');

                string subTotal = lblSubTotal.Text;
                subTotal = subTotal.Replace(".", "");
                subTotal = subTotal.Replace(',', '.');

                string desconto = lblDesconto.Text;
                desconto = desconto.Replace(".", "");
                desconto = desconto.Replace(',', '.');

                // Each pass of the loop overwrites troco, so afterwards it holds the last
                // payment's normalised change, which can be an empty string. "0" survives only
                // when the list is empty.
                string troco = "0";

                // The label shows the raw change text of the last payment whose change is not
                // zero, with an "R$ " prefix.
                for (int a = 0; a < listaPagamento.Count; a++)
                {
                    troco = listaPagamento[a].troco;
                    troco = troco.Replace(".", "");
                    troco = troco.Replace(',', '.');

                    if (listaPagamento[a].troco != "")
                    {
                        // The parse uses the raw text, not the normalised copy above, so it
                        // follows the current culture's number format.
                        if (decimal.Parse(listaPagamento[a].troco) != 0)
                        {
                            lblTrocoFinal.Visible = true;
                            panelTroco.Visible = true;
                            lblTrocoFinal.Text = "R$ " + listaPagamento[a].troco;
                        }
                    }
                }

                // All payments are checked before anything is written, so an early return here
                // leaves the database untouched. Each payment's change is compared to the balance
                // on its own rather than summed: two payments each returning 30 against a balance
                // of 50 both pass.
                for (int z = 0; z < listaPagamento.Count; z++)
                {
                    if (decimal.Parse(listaPagamento[z].trocoPagamentoMaior) > 0)
                    {
                        decimal saldoCaixa = verificaSaldoCaixa();

                        if (saldoCaixa < decimal.Parse(listaPagamento[z].trocoPagamentoMaior))
                        {
                            MessageBox.Show("Saldo insuficiente para retornar troco!");
                            panelProcessando.Visible = false;
                            return;
                        }
                    }
                }

                // Cleared so the header never carries the text of an earlier sale unless it is set
                // again here.
                parametros.observacaovenda = "";
                if (utilizaobservacao == "S")
                {
	                ObservacaoVenda observa = new ObservacaoVenda("", true);
	                observa.ShowDialog();
                }

                // The client is chosen in three steps: the first payment's client, then the client
                // of the last CRD payment, then the start-of-sale client box if it is filled. For
                // example, payments [DIN for client 1, CRD for client 7] give 7, and a box holding
                // "12" gives 12 with its name read from Cliente.
                string codigocliente = listaPagamento[0].codCliente;
                string nomecliente = listaPagamento[0].nomeCliente;

                for (int a = 0; a < listaPagamento.Count; a++)
                {
                    if (listaPagamento[a].tipoPagamento == "CRD")
                    {
                        codigocliente = listaPagamento[a].codCliente;
                        nomecliente = listaPagamento[a].nomeCliente;
                    }
                }

                if (txbCodClienteInicioVendas.Text != "")
                {
                    codigocliente = txbCodClienteInicioVendas.Text;
                    nomecliente = campo.buscaCampoTabela("Nome", "Cliente", txbCodClienteInicioVendas.Text);
                }


                // The delivery flag comes only from whether the delivery label is visible.
                string delivery = "N";
                if (lblDelivery.Visible) delivery = "S";

                // The header stores only the first payment's type, even when the sale has several
                // payments.
                string tipopagamento = listaPagamento[0].tipoPagamento;

                // The header is written with status "P"; it becomes 'F' only near the end, after
                // all payments and stock are recorded.
                bool atualizaVenda = vendas.atualizaVendaC(txbVenda.Text, codigocliente, nomecliente, tipopagamento, totalVenda, subTotal, desconto, parametros.observacaovenda, codigoincentivoaplicado.ToString(), "P", troco, delivery, codigoVendedor);

                // When the header update fails, none of the payment, stock or printing steps run.
                if (!atualizaVenda)
                {
                    MessageBox.Show("Não atualizou informações do cabeçalho do pedido, entre em contato com o suporte!");
                }
                else
                {
                    // The comanda is closed and the item detail written before codigovenda is set
                    // from the sale code box.
                    fechaComanda();
                    atualizaVendaD(codigoVendedor);

                    // From here on, codigovenda is the CodVendaC written into every receivable,
                    // till, ticket and bank row.
                    codigovenda = int.Parse(txbVenda.Text);

               VerificaCaixa();

               // The dynamic parameter is read with a default of "N", so recipe production stays
               // off unless it is set to "S".
               if(parametrodinamico.buscaParametroDinamico("PRODUZIR_RECEITA_AUTOMATICAMENTE", parametros.CodEmpresa, "RECEITA", "PRODUZIR RECEITA AUTOMATICAMENTE QUANDO O PRODUTO SAIR POR VENDAS: S=SIM, N=NÃO PADRÃO: N", "N") == "S")
                {
                    // For each grid row, cell 1 is the product code and cell 5 the quantity. When
                    // several active recipes match, the last one read wins; 0 means the product
                    // has no recipe and the row is skipped.
                    for (int g = 0; g < dgvProdutoaa.Rows.Count; g++)
                    {
                        int codigoReceita = 0;
	                    conn.desconectar();
                        string sql = "select Codigo from Receitac where Inativo = 'N' and CodProduto = @CodProduto and CodEmp = @CodEmp";
                        SqlCommand comando1 = new SqlCommand(sql, conn.conectar());
                        comando1.Parameters.AddWithValue("@CodProduto", dgvProdutoaa.Rows[g].Cells[1].Value.ToString());
                        comando1.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader reader = comando1.ExecuteReader();

                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                codigoReceita = int.Parse(reader["Codigo"].ToString());
                            }
                        }
                        conn.desconectar();

                        if (codigoReceita != 0)
                        {
	                        decimal Qtd = decimal.Parse(dgvProdutoaa.Rows[g].Cells[5].Value.ToString());

	                        Classes.Receita rcProduzir = new Classes.Receita();
	                        // The quantity goes from decimal to float through its text form, so it
	                        // follows the current culture on both sides. The returned text is kept
	                        // but not examined.
	                        string produzido = rcProduzir.produzReceita(codigoReceita, parametros.CodEmpresa, float.Parse(Qtd.ToString()), dgvProdutoaa.Rows[g].Cells[1].Value.ToString(), codigovenda.ToString());
                        }
                    }
               }

               // Credits cashback for the full normalised total. int.Parse throws if codigocliente
               // is empty or not numeric.
               if(utilizacashback == "S")
               cash.insereCashbach("C", totalVenda, codigovenda, parametros.CodEmpresa, "Crédito da Venda: " + codigovenda.ToString(), int.Parse(codigocliente), parametros.usuario);

               // A cashback discount used in this sale is debited as a separate 'D' entry after
               // the normalisation below.
               if (utilizacashback == "S" && descontoCashBack != "")
               {
                    string cashDesconto = descontoCashBack;
                    cashDesconto = cashDesconto.Replace(".", "");
                    cashDesconto = cashDesconto.Replace(',', '.');

                    cash.insereCashbach("D", cashDesconto, codigovenda, parametros.CodEmpresa, "Débito da Venda: " + codigovenda.ToString(), int.Parse(codigocliente), parametros.usuario);
               }

               // Each payment is matched against the type codes by separate if blocks. Since the
               // codes are distinct, at most one block runs, and an unknown code adds no rows at
               // all.
               for (int a = 0; a < listaPagamento.Count; a++)
               {
                   // The due date is parsed with the current culture and written as yyyy-MM-dd, so
                   // the database reads it the same way whatever the regional settings.
                   string data = DateTime.Parse(listaPagamento[a].dataVencimento).ToString("yyyy-MM-dd");

                   string valor = listaPagamento[a].valorPago;
                   valor = valor.Replace(".", "");
                   valor = valor.Replace(',', '.');

                   // The normalised change goes into the Troco columns, while the > 0 checks below
                   // parse the raw text.
                   string trocoPagamento = listaPagamento[a].trocoPagamentoMaior;
                   trocoPagamento = trocoPagamento.Replace(".", "");
                   trocoPagamento = trocoPagamento.Replace(',', '.');

                   // Cash is recorded as already settled: DataPagamento is the current time and
                   // ValorPago reuses @p3, the same value as Valor. The till row puts the amount
                   // in the DIN column.
                   if (listaPagamento[a].tipoPagamento == "DIN")
                   {
                       conn.desconectar();
                       conn.conectar();
                       executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
                                               " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV', getdate(), @p3, 'DIN', @p4, @p5, getdate(), @p6, @p7 )",
                                               data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
                       conn.desconectar();

                       conn.desconectar();
                       conn.conectar();
                       executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                               " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                               CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                       conn.desconectar();

                       // A drawer failure only shows a message; the sale carries on.
                       try
                       {
	                       if (utilizagaveta == "S" && gavetaDIN == "S")
		                       acbr.abrirGavetaPDV(posPrinter);
                           
                       }
                       catch
                       {
	                       MessageBox.Show("Não abriu a gaveta");
                       }
                   }
                   if (listaPagamento[a].tipoPagamento == "CHV")
                   {
	                   // Cheques paid on the spot fall due today. With automatic write-off the
	                   // receivable is written as paid; otherwise it stays open without
	                   // DataPagamento or ValorPago.
	                   if (pdBaixaChequeVistaAutomatico == "S")
	                   {
		                   conn.desconectar();
		                   conn.conectar();
                            executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
                                                   " VALUES ('1','VENDA', getdate(), getdate(), @p0, @p1, @p2, '1', '1', 'VENDA PDV', getdate(), @p2, 'CHV', @p3, @p4, @p5, @p6, @p7 , @p8 , @p9, getdate(), @p10, @p11)",
                                                   int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, listaPagamento[a].cpfCheque, listaPagamento[a].agenciaCheque, listaPagamento[a].contaCheque, listaPagamento[a].numeroCheque, listaPagamento[a].nomeCheque, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
		                   conn.desconectar();
	                   }
	                   else
	                   {
		                   conn.desconectar();
		                   conn.conectar();
		                   executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
	                                             " VALUES ('1','VENDA', getdate(), getdate(), @p0, @p1, @p2, '1', '1', 'VENDA PDV','CHV', @p3, @p4, @p5, @p6, @p7 , @p8 , @p9, getdate(), @p10, @p11)",
	                                             int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, listaPagamento[a].cpfCheque, listaPagamento[a].agenciaCheque, listaPagamento[a].contaCheque, listaPagamento[a].numeroCheque, listaPagamento[a].nomeCheque, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
		                   conn.desconectar(); 
	                   }
                       
                       conn.conectar();
                       executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                               " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                               CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                       conn.desconectar();

                       // A false result from geraTrocoPagamentos ends the method here. Later
                       // payments, stock, the 'F' status and printing are not reached, and the
                       // sale stays at 'P'.
                       if (decimal.Parse(listaPagamento[a].trocoPagamentoMaior) > 0)
                       {
                           if (!geraTrocoPagamentos("CHV", codigovenda.ToString(), listaPagamento[a].trocoPagamentoMaior))
                               return;
                       }
                       
                       try
                       {
	                       if (utilizagaveta == "S" && gavetaCHV == "S")
		                       acbr.abrirGavetaPDV(posPrinter);
                       }
                       catch
                       {
	                       MessageBox.Show("Não abriu a gaveta");
                       }
                   }
                   // A post-dated cheque uses the payment's own due date and is always written
                   // open, with no DataPagamento or ValorPago.
                   if (listaPagamento[a].tipoPagamento == "CHP")
                   {
                       conn.conectar();
                       executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
                                               " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV', 'CHP', @p4, @p5, @p6, @p7, @p8, @p9, @p10, getdate(), @p11, @p12)",
                                               data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, listaPagamento[a].cpfCheque, listaPagamento[a].agenciaCheque, listaPagamento[a].contaCheque, listaPagamento[a].numeroCheque, listaPagamento[a].nomeCheque, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
                       conn.desconectar();

                       conn.conectar();
                       executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                               " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                               CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                       conn.desconectar();

                       if (decimal.Parse(listaPagamento[a].trocoPagamentoMaior) > 0)
                       {
                           if (!geraTrocoPagamentos("CHP", codigovenda.ToString(), listaPagamento[a].trocoPagamentoMaior))
                               return;
                       }
                       
                       try
                       {
	                       if (utilizagaveta == "S" && gavetaCHP == "S")
		                       acbr.abrirGavetaPDV(posPrinter);
                       }
                       catch
                       {
	                       MessageBox.Show("Não abriu a gaveta");
                       }
                   }
                   // SAT is chosen first and NFCE after it, so when both card settings apply the
                   // label ends as "NFCE".
                   if (listaPagamento[a].tipoPagamento == "CRC")
                   {
	                   if (emitesatcartao == "S" && emitesat)
	                   {
		                   lblSAT.Text = "SAT";
	                   }

	                   // TipoCartao defaults to 'C' when null, and the last row read wins. The
	                   // value stays empty when the client is not found, and it is written as
	                   // DebitoCredito.
	                   string tipoCliente = "";

	                   conn.desconectar();
	                   string sql = "select isnull(TipoCartao, 'C') TipoCartao from Cliente where Codigo  = @Codigo";
	                   SqlCommand comando1 = new SqlCommand(sql, conn.conectar());
	                   comando1.Parameters.AddWithValue("@Codigo", listaPagamento[a].codCliente ?? "");
	                   conn.conectar();
	                   SqlDataReader reader = comando1.ExecuteReader();

	                   if (reader.HasRows)
	                   {
		                   while (reader.Read())
		                   {
			                   tipoCliente = reader["TipoCartao"].ToString();
		                   }
	                   }
	                   conn.desconectar();

                       if (emiteNFCECartao == "S" && emitenfce)
                       {
                           lblSAT.Text = "NFCE";
                       }

                        // With automatic card write-off the receivable is written as paid;
                        // otherwise it is left open for later settlement.
                        if (baixacartaoautomatico == "S")
	                   {
		                   conn.desconectar();
		                   conn.conectar();
                            // The TEF NSU value is stored in the NSUPos column.
                            executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco, DebitoCredito, NSUHost, NSUPos, Bandeira)" +
                                                   " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV',  getdate(), @p3 ,'CRC', @p4, @p5, getdate(), @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                                                   data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, listaPagamento[a].autorizacaoCartao, trocoPagamento, tipoCliente, listaPagamento[a].NSUHost, listaPagamento[a].NSUTef, listaPagamento[a].bandeira);
		                   conn.desconectar();
	                   } 
	                   else
                        {
		                   conn.desconectar();
		                   conn.conectar();
                            executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, Troco, DebitoCredito, NSUHost, NSUPos, Bandeira)" +
		                                           " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV', 'CRC', @p4, @p5, getdate(), @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
		                                           data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, listaPagamento[a].autorizacaoCartao, trocoPagamento, tipoCliente, listaPagamento[a].NSUHost, listaPagamento[a].NSUTef, listaPagamento[a].bandeira);
		                   conn.desconectar();
	                   }

	                   conn.desconectar();
                       conn.conectar();
                       executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                               " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                               CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                       conn.desconectar();

                       if (decimal.Parse(listaPagamento[a].trocoPagamentoMaior) > 0)
                       {
                           if (!geraTrocoPagamentos("CRC", codigovenda.ToString(), listaPagamento[a].trocoPagamentoMaior))
                               return;
                       }
                       
                       try
                       {
                           if (utilizagaveta == "S" && gavetaCRC == "S")
                           acbr.abrirGavetaPDV(posPrinter);
                       }
                       catch
                       {
                       	MessageBox.Show("Não abriu a gaveta");
                       }
                   }
                   // CRD sets crediario, which later adds a second receipt copy and the client
                   // statement. The receivable is left open until its due date, and this branch
                   // has no change handling.
                   if (listaPagamento[a].tipoPagamento == "CRD")
                   {                  
	                   crediario = true;

                       conn.conectar();
                       executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
                                               " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV', 'CRD', @p4, @p5, getdate(), @p6, @p7)",
                                               data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
                       conn.desconectar();

                       conn.conectar();
                       executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                               " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                               CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                       conn.desconectar();

                       try
                       {
	                       if (utilizagaveta == "S" && gavetaCRD == "S")
		                       acbr.abrirGavetaPDV(posPrinter);
                       }
                       catch
                       {
	                       MessageBox.Show("Não abriu a gaveta");
                       }
                   }


                    // PIX follows the same SAT-then-NFCE order as card, so NFCE wins when both
                    // apply.
                    if (listaPagamento[a].tipoPagamento == "PIX")
                    {
	                    if (emitesatpix == "S" && emitesat)
	                    {
		                    lblSAT.Text = "SAT";
	                    }

	                    if (emiteNFCEPIX == "S" && emitenfce)
	                    {
		                    lblSAT.Text = "NFCE";
	                    }

	                    conn.desconectar();
	                    conn.conectar();
	                    // The PIX receivable is written as paid, but its DataPagamento is the due
	                    // date @p0 rather than the current time.
	                    executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento, Troco, NSUHost, NSUPos, Bandeira)" +
	                                          " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', 'VENDA PDV', 'PIX', @p4, @p5, getdate(), @p6, @p3, @p0, @p7, @p8, @p9, @p10)",
	                                          data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento, listaPagamento[a].NSUHost, listaPagamento[a].NSUTef, listaPagamento[a].bandeira);
	                    // This is read on the insert's own connection, before it closes, so the
	                    // bank entries below can reference the new receivable in TitulosBaixa.
	                    comando.CommandText = "SELECT CAST(@@IDENTITY AS INT)";
	                    int idReceber = Convert.ToInt32(comando.ExecuteScalar());
	                    conn.desconectar();

	                    // The prior balance written as SaldoAntComp is always "0" in this method.
	                    string saldoanterior = "0";

	                    // When enabled, the PIX is also posted to the bank account given by
	                    // codContaPIX. The client record supplies the chart of accounts, cost
	                    // centre, supplier and fee rate, with isnull defaults of '', 0, 0 and 0.
	                    if (inserepixmovimentacaobancaria == "S")
	                    {
		                    string codPlano = "";
		                    string codCentroCusto = "";
		                    string codFornecedor = "";
		                    string nomeFornecedor = "";
		                    decimal porcentagemCartao = 0;

		                    conn.desconectar();
		                    string sql1 = "select isnull(CodPlanoContas, '') as CodPlanoContas, isnull(CodCentroCusto,0) as CodCentroCusto, isnull(CodFornecedor, 0) as CodFornecedor, isnull(TaxaCartao, 0) TaxaCartao from Cliente where Codigo = @Codigo";
		                    SqlCommand comando2 = new SqlCommand(sql1, conn.conectar());
		                    comando2.Parameters.AddWithValue("@Codigo", listaPagamento[a].codCliente ?? "");
		                    conn.conectar();
		                    SqlDataReader reader1 = comando2.ExecuteReader();

		                    if (reader1.HasRows)
		                    {
			                    while (reader1.Read())
			                    {
				                    codPlano = reader1["CodPlanoContas"].ToString();
				                    codCentroCusto = reader1["CodCentroCusto"].ToString();
				                    codFornecedor = reader1["CodFornecedor"].ToString();
				                    // The supplier name is looked up once for each client row
				                    // read. With no client row, codFornecedor stays empty.
				                    nomeFornecedor = campo.buscaCampoTabela("Nome", "Fornecedor", codFornecedor);
				                    porcentagemCartao = decimal.Parse(reader1["TaxaCartao"].ToString());
			                    }
		                    }
		                    conn.desconectar();

		                    conn.desconectar();
		                    conn.conectar();
		                    // The credit has no payable (-1), is marked compensated on the due
		                    // date, and links to the new receivable through TitulosBaixa.
		                    executaComandoParametros("insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
		                                          "values(@p0, @p1, -1, 1, 'ENTRADA RECEBIMENTO', 'C', getdate(), @p2, 'S', 'N', @p2 , @p3, @p4, 1, 'S', @p5 )",
		                                          int.Parse(listaPagamento[a].codContaPIX).ToString(), listaPagamento[a].nomeCliente + " VENDA: " + codigovenda.ToString(), data, saldoanterior, valor, idReceber.ToString());
		                    conn.desconectar();

		                    // A zero fee rate skips both the payable and the debit entry.
		                    if (porcentagemCartao != 0)
		                    {
                                decimal valorPago = decimal.Parse(listaPagamento[a].valorPago);

                                // The fee is a percentage of the raw paid value, e.g. 200 at a
                                // rate of 1.5 gives 3.00. Under a culture that writes 1.234,56, N2
                                // gives "3,00", and the normalisation turns it into "3.00".
                                decimal calPorcentagem = (valorPago * porcentagemCartao) / 100;
                                string valorPorcen = calPorcentagem.ToString("N2");
                                valorPorcen = valorPorcen.Replace(".", "");
                                valorPorcen = valorPorcen.Replace(',', '.');

			                    conn.desconectar();
			                    conn.conectar();
			                    // The fee payable is written already paid on the due date.
			                    // CodConta is the PIX account and NomeConta holds the client's
			                    // name.
			                    executaComandoParametros("INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodCentroCusto, CodPlanoContas, CodConta, NomeConta, DataPagamento, ValorPago) VALUES (@p0, @p0, @p1 , @p2 , @p3 , 1, 1, @p4, @p5, getdate(), @p6, @p7 , @p8 , @p9, @p10, @p0 , @p3)",
			                                             data, codFornecedor, nomeFornecedor, valorPorcen, "TAXA DO PIX VENDA: " + codigovenda.ToString(), parametros.CodEmpresa.ToString(), parametros.usuario, codCentroCusto, codPlano, listaPagamento[a].codContaPIX, listaPagamento[a].nomeCliente);
			                    // This is read on the payable insert's own connection, before it
			                    // closes, so the debit entry links to this payable.
			                    comando.CommandText = "SELECT CAST(@@IDENTITY AS INT)";
			                    int idPagar = Convert.ToInt32(comando.ExecuteScalar());
			                    conn.desconectar();

			                    conn.desconectar();
			                    conn.conectar();
                                // The debit links to the fee payable through CodContaPagar, but
                                // its TitulosBaixa still holds the receivable id, so both bank
                                // rows point to the same sale receivable.
                                executaComandoParametros("insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                                       "values(@p0, @p1 , @p2, 2, 'SAIDA PAGAMENTO', 'D', @p3, @p3, 'S', 'N', @p3 , @p4, @p4, 1, 'S', @p5 )",
                                                       listaPagamento[a].codContaPIX, nomeFornecedor + " - TAXA PIX VENDA: " + codigovenda.ToString(), idPagar.ToString(), data, valorPorcen, idReceber.ToString());
			                    conn.desconectar();
		                    }

		                    
	                    }

	                    // The till row for PIX is written whether or not the bank entries were
	                    // made.
	                    conn.desconectar();
	                    conn.conectar();
	                    executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
	                                          " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
	                                          CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
	                    conn.desconectar();

	                    if (decimal.Parse(listaPagamento[a].trocoPagamentoMaior) > 0)
	                    {
		                    if (!geraTrocoPagamentos("PIX", codigovenda.ToString(), listaPagamento[a].trocoPagamentoMaior))
			                    return;
	                    }

	                    try
	                    {
		                    if (utilizagaveta == "S" && gavetaPIX == "S")
			                    acbr.abrirGavetaPDV(posPrinter);
	                    }
	                    catch
	                    {
		                    MessageBox.Show("Não abriu a gaveta");
	                    }

                    }
                    
                    // Ticket payments are written as paid, and the ticket number is put into the
                    // observation text.
                    if (listaPagamento[a].tipoPagamento == "TKT")
                    {
                        conn.desconectar();
                        conn.conectar();
                        executaComandoParametros("INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco)" +
                                               " VALUES ('1','VENDA', getdate(), @p0, @p1, @p2, @p3, '1', '1', @p4, getdate(), @p3, 'TKT', @p5, @p6, getdate(), @p7, @p8 )",
                                               data, int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente, valor, "VENDA PDV TICKET: " + listaPagamento[a].numeroTicket, parametros.CodEmpresa.ToString(), codigovenda.ToString(), parametros.usuario, trocoPagamento);
                        conn.desconectar();

                        conn.desconectar();
                        conn.conectar();
                        executaComandoParametros("INSERT INTO CAIXAD(CodCaixaC, Tipo, TKT, Terminal, CodVenda, CodCli, NomeCli, DataHora)" +
                                                " VALUES (@p0, 'VENDA', @p1, @p2, @p3, @p4, @p5, getdate())",
                                                CodigoCaixa, valor, txbTerminal.Text, codigovenda.ToString(), int.Parse(listaPagamento[a].codCliente).ToString(), listaPagamento[a].nomeCliente);
                        conn.desconectar();

                        string idTicket = "";

	                    // With control mode "T", the ticket is found by its number. In any other
	                    // mode, the payment's numeroTicket value is bound to @CodCliente and
	                    // matched against the client column. Only status 'A' counts, and the last
	                    // row read wins.
	                    if (pdControleTicket == "T")
	                    {
		                    conn.desconectar();
                            string sql1 = "select Codigo, Saldo from TicketC where NumeroTicket = @NumeroTicket and CodEmp = @CodEmp and Status = 'A'";
                            SqlCommand comando2 = new SqlCommand(sql1, conn.conectar());
                            comando2.Parameters.AddWithValue("@NumeroTicket", listaPagamento[a].numeroTicket ?? "");
                            comando2.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader reader1 = comando2.ExecuteReader();
                            
                            if (reader1.HasRows)
                            {
		                        while (reader1.Read())
		                        {
			                        idTicket = reader1["Codigo"].ToString();
		                        }
                            }
	                    }
	                    else
	                    {
                            conn.desconectar();
                            string sql1 = "select Codigo, Saldo from TicketC where CodCliente = @CodCliente and CodEmp = @CodEmp and Status = 'A'";
                            SqlCommand comando2 = new SqlCommand(sql1, conn.conectar());
                            comando2.Parameters.AddWithValue("@CodCliente", listaPagamento[a].numeroTicket ?? "");
                            comando2.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader reader1 = comando2.ExecuteReader();
                            
                            if (reader1.HasRows)
                            {
		                        while (reader1.Read())
		                        {
			                        idTicket = reader1["Codigo"].ToString();
		                        }
                            }
	                    }

	                    // Without an active ticket the method stops before the TicketD row. The
	                    // receivable and till rows above stay and the sale stays at 'P', as after
	                    // a failed change.
	                    if (idTicket == "")
	                    {
		                    MessageBox.Show("Não foi encontrado o ticket para lançamento, verifique com o suporte!");
		                    panelProcessando.Visible = false;
		                    return;
	                    }

	                    conn.desconectar();
	                    conn.conectar();
	                    // Records a debit ('S') of the paid amount against the ticket found,
	                    // linked to the sale.
	                    executaComandoParametros("INSERT INTO TicketD(CodTicketC, Tipo, Valor, DataHora, Usuario, CodEmp, CodVendaC, Data, Observacao)" +
	                                          " VALUES (@p0, 'S', @p1, getdate(), @p2, @p3, @p4, getDate(), 'VENDA')",
	                                          idTicket, valor, parametros.usuario, parametros.CodEmpresa.ToString(), codigovenda.ToString());
	                    conn.desconectar();
	                }
                }

               // Stock is posted only after every payment has been written, so a return inside the
               // loop skips it.
               InsereEstoque();


               // A sale that came from an integration order is marked confirmed, and the sale code
               // is stored on that order.
               if (codigoVendasIntegracaoC != "")
               {
	               conn.desconectar();
	               conn.conectar();
	               executaComandoParametros("update VendaIntegracaoc set Situacao = 'CON', CodVendaC = @p0 where Codigo = @p1", codigovenda.ToString(), codigoVendasIntegracaoC);
	               conn.desconectar();
               }

               // For an AFV order, the row matched by platform and ID is set to 'I'.
               if(txbNumeroAFV.Text != "")
               {
                    conn.desconectar();
                    conn.conectar();
                    executaComandoParametros("update VendaIntegracaoC set Situacao = 'I' where Plataforma = 'AFV' and ID = @p0", txbNumeroAFV.Text);
                    conn.desconectar();
               }

               conn.desconectar();
               conn.conectar();
               // Sets the sale to 'F' once stock and integration updates have run.
               executaComandoParametros("update VendaC set Status = 'F' where Codigo = @p0", codigovenda.ToString());
               conn.desconectar();

               // TEF slips are printed only through the centralised printer. Any failure is
               // reported, and the sale continues.
               if (impressaocentralizador == "S")
               {
                   try
                   {
                       for (int k = 0; k < listaPagamento.Count; k++)
                       {
                           // Only a non-empty customer slip triggers printing; the establishment
                           // slip is then printed without its own check.
                           if (listaPagamento[k].comprovanteCartaoCliente != null)
                           {
	                           if (listaPagamento[k].comprovanteCartaoCliente != "")
	                           {
		                           ImpressaoACBR imprimir = new ImpressaoACBR();
                                   imprimir.impressaoTEF(listaPagamento[k].comprovanteCartaoCliente, posPrinter);
                                   imprimir.impressaoTEF(listaPagamento[k].comprovanteCartaoEstabelecimento, posPrinter);
                               }
                           }
                       }
                   }
                   catch (Exception erro)
                   {
                       MessageBox.Show("Não foi possível imprimir o TEF, verifique a impressora: " + erro.Message);
                   }
               }

               // A receipt is printed only when neither SAT nor NFCE was chosen, because those
               // paths print their own documents further down.
               if (lblSAT.Text != "SAT")
               {
	               if (lblSAT.Text != "NFCE")
	               {
		               int copias = 1;
		               
		               bool gerarPDF = false;
		               bool enviarWhatsapp = false;


		               // "S" asks for copies, PDF and WhatsApp; "NU" turns printing off; any other
		               // value prints one copy.
		               if (pdPerguntaImpressaoPDV == "S")
		               {
			               ImpressaoPDV imp = new ImpressaoPDV(troco);
			               imp.ShowDialog();
			               copias = imp.copias;
			               gerarPDF = imp.pdf;
			               enviarWhatsapp = imp.whats;
		               }
		               else if (pdPerguntaImpressaoPDV == "NU")
			               parametros.imprimepdv = "N";
		               else
			               parametros.imprimepdv = "S";

		               // Asking for PDF or WhatsApp forces the print step on, since both are
		               // produced by it.
		               if (enviarWhatsapp || gerarPDF)
                            parametros.imprimepdv = "S";


		                // When the dialog was used and neither PDF nor WhatsApp was chosen, this
		                // method leaves imprimepdv as it was, so no print happens here unless it
		                // already holds "S".
		                if (parametros.imprimepdv == "S")
		               {
			               PrintDocument doc = new PrintDocument();
			               string nomeImpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                           string previa = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
			               doc.PrinterSettings.PrinterName = nomeImpressora;
			               doc.DocumentName = "Cupom";
			               // The paper grows 45 hundredths of an inch per product or payment line
			               // over a base of 330, with a width of 285. For example, 3 products and
			               // 1 payment give 330 + 4 × 45 = 510. Above 1000 lines, the printer's
			               // default size is kept.
			               int tamanho = dgvProdutoaa.Rows.Count + listaPagamento.Count;
			               if (tamanho > 0)
			               {
				               if (tamanho <= 1000)
					               doc.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 330 + tamanho * 45);
			               }
			               
			               if (impressaocentralizador == "S")
			               {
				               try
				               {
					               for (int i = 0; i < copias; i++)
					               {
                                       ImpressaoACBR imprimir = new ImpressaoACBR();
						               string retImp = imprimir.impressaoACBR(txbVenda.Text, posPrinter, enviarWhatsapp, gerarPDF);
                                       // When the first attempt does not return "OK", it is tried
                                       // once more and that result is ignored. Only
                                       // ApplicationException is caught there; other errors reach
                                       // the outer catch.
                                       if (retImp != "OK")
							               try
							               {
                                               imprimir.impressaoACBR(txbVenda.Text, posPrinter, enviarWhatsapp, gerarPDF);
							               }
							               catch (ApplicationException ex)
							               {
								               MessageBox.Show(ex.Message);
							               }

						               // A crediario sale may get a second copy and a client
						               // statement, according to the two settings.
						               if (crediario)
						               {
							               if (pdImprimeDuasViasCrediario == "S")
							               {
								               string retimp2via = imprimir.impressaoACBR(txbVenda.Text, posPrinter, enviarWhatsapp, gerarPDF);
								               if (retimp2via != "OK")
									               MessageBox.Show(retimp2via);
							               }
							               
							               if (pdImprimeExtratoClienteVendaCrediario == "S")
								               imprimir.impressaoExtratoClienteACBR(txbVenda.Text, posPrinter);
						               }
					               }
				               }
				               catch (Exception erro)
				               {
					               MessageBox.Show("Não foi possível imprimir, verifique a impressora: " + erro.Message);
				               }
			               }
			               else
			               {
				               try
				               {
					               // The handler is attached once before the loop, and each Print
					               // or preview raises PrintPage for that document.
					               doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(impressaoVendaPagamentos);
					               for (int i = 0; i < copias; i++)
					               {
						               // These fields are cleared before every copy, so each copy
						               // starts with empty payment, client and due-date text.
						               pagamentoImpressao = "";
						               clienteImpressao = "";
						               vencimentoImpressao = "";

						               // The preview is shown only when the ini value is exactly
						               // "Sim"; any other value prints directly.
						               if (previa == "Sim")
						               {
							               previaImpressao.Document = doc;
							               previaImpressao.WindowState = FormWindowState.Maximized;
							               previaImpressao.ShowDialog();
						               }
						               else
						               {
							               doc.Print();
                                        }

						               // A crediario sale prints the same document a second time
						               // when two copies are set.
						               if (crediario)
						               {
							               if (pdImprimeDuasViasCrediario == "S")
							               {
								               if (previa == "Sim")
								               {
									               previaImpressao.Document = doc;
									               previaImpressao.WindowState = FormWindowState.Maximized;
									               previaImpressao.ShowDialog();
								               }
								               else
								               {
									               doc.Print();
								               }
							               }
                                           
						               }
					               }					               
				               }
				               catch (Exception erro)
				               {
					               MessageBox.Show("Não foi possível imprimir, verifique a impressora: " + erro.Message);
				               }
			               }
		               }
	               }
               }

               // The payment form parameter is set back to "01" whatever path was taken.
               parametros.formapagamentopdv = "01";

               // The SAT window is shown while emitirSAT runs; a result other than "OK" is shown
               // in a message.
               if (lblSAT.Text == "SAT")
               {
	               EnviandoSAT env = new EnviandoSAT();
	               env.Show();
	               string retSat = "";
	               doc.emitirSAT(parametros.CodEmpresa, codigovenda.ToString(), parametros.usuario, out retSat);

	               if (retSat != "OK")
	               {
		               MessageBox.Show("Ocorreu um erro ao validar a SAT! \n" + retSat);
	               }

	               env.Hide();
               }

               // NFCE emission can ask for the customer's CPF first and uses contingency mode when
               // the checkbox is ticked.
               if (lblSAT.Text == "NFCE")
               {
	               EnviandoSAT env = new EnviandoSAT();
	               env.Show();
	               string retNFCE = "";
	               string cpfCliente = "";

	               if (pdSolicitaCPFNFCE == "S")
	               {
		               CPFClientePDV cpf = new CPFClientePDV("");
		               cpf.ShowDialog();
		               cpfCliente = cpf.cpfCliente;
	               }

	               bool modoContigencia = false;

	               if (chkContigencia.Checked)
		               modoContigencia = true;

                   doc.emitirNFCE(parametros.CodEmpresa, codigovenda.ToString(), parametros.usuario, cpfCliente, false, modoContigencia, out retNFCE);

                    try
                    {
                        // The XML is read and printed only when emission returns "OK". When
                        // several NotaFiscalC rows exist for the sale, the last one read is used.
                        if (retNFCE != "OK")
	               	  {
		               	MessageBox.Show("Ocorreu um erro ao validar a NFCE! \n\n" + retNFCE);
	               	  }
	               	  else
	               	  {
		               	string xml = "";
		               	conn.desconectar();
		               	string sql1 = "select XMLNFE from NotaFiscalC where CodVendaC = @CodVendaC";
		               	SqlCommand comando2 = new SqlCommand(sql1, conn.conectar());
		               	comando2.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
		               	conn.conectar();
		               	SqlDataReader reader1 = comando2.ExecuteReader();

		               	if (reader1.HasRows)
		               	{
			               	while (reader1.Read())
			               	{
				               	xml = reader1["XMLNFE"].ToString();
			               	}
		               	}
		               	conn.desconectar();

		               	string nomeImpressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");

                        // "I" prints the DANFE straight to the ini printer, and "V" asks first;
                        // any other value prints nothing here.
                        if (impressaonfce == "I")
                        {
	                        ACBrNFe.Config.DANFe.MostraStatus = false;
	                        ACBrNFe.LimparLista();
	                        ACBrNFe.CarregarXML(xml);
	                        ACBrNFe.Imprimir(nomeImpressora, 1, "", false, null, null, null);
                        }
                        else if (impressaonfce == "V")
                        {
	                        Principal.Aplicacoes.ImprimirNFCE imprimir = new Principal.Aplicacoes.ImprimirNFCE();
	                        imprimir.ShowDialog();

	                        if (imprimir.imprimir)
	                        {
		                        ACBrNFe.Config.DANFe.MostraStatus = false;
		                        ACBrNFe.LimparLista();
		                        ACBrNFe.CarregarXML(xml);
		                        ACBrNFe.Imprimir(nomeImpressora, 1, "", false, null, null, null);
	                        }
                        }
	               	  }

                        // Even after a failed emission, a crediario sale still gets the client
                        // statement when centralised printing is on.
                        ImpressaoACBR imprimir2 = new ImpressaoACBR();

                        if (impressaocentralizador == "S")
                        {
	                        if (crediario)
	                        {
		                        if (pdImprimeExtratoClienteVendaCrediario == "S")
			                        imprimir2.impressaoExtratoClienteACBR(txbVenda.Text, posPrinter);
	                        }
                        }
                    }
                    catch (Exception erroo)
                    {
	                    MessageBox.Show(erroo.Message);
                    }                   

	               env.Hide();
               }

               // The product sheet is printed whenever the setting is "S", whatever document was
               // emitted above.
               if (pdImprimeFichaProduto == "S")
               {
                    string retImpFicha =  acbr.impressaoFichaACBR(txbVenda.Text, posPrinter);
               }

                
               
               // The screen is cleared only when this point is reached.
               panelProcessando.Visible = false;
               // The screen is cleared only on the full path. A return after a failed change
               // leaves the processing panel showing.
               LimpaTela();
           }
            }
            else
            {
	            MessageBox.Show("Não pode gravar venda sem produto!");
            }
        }

        private void executaComandoParametros(string sql, params object[] valores)
        {
            // Clearing first stops parameters from a previous statement from causing duplicate
            // names or extra values.
            comando.Parameters.Clear();
            comando.CommandText = sql;
            for (int i = 0; i < valores.Length; i++)
                comando.Parameters.AddWithValue("@p" + i, valores[i] ?? "");
            comando.ExecuteNonQuery();
            // Clearing afterwards leaves the command with no parameters, so the identity SELECT
            // that reuses comando runs without any left over.
            comando.Parameters.Clear();
        }
    }
}
