using Principal;
using System;
using Consumer.Classes;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Drawing.Printing;
using Consumer.Aplicacoes;
using ExtensionMethods;
using Principal.Classes;
using Principal.Aplicacoes;
using Search;
using ACBrLib.NFe;
using AdmFiscal.Classss.NFC_e;

namespace Consumer
{
    partial class LancamentoComandaMesa
    {
        /// <summary>
        /// Returns the highest codigo in ContaPagar. isnull makes an empty table give 0, and the
        /// first row read returns straight out of the loop.
        /// </summary>
        int buscaCodigoPagar()
        {
            conn.desconectar();
            //busca codigo conta a pagar
            string buscaCodigoContaPagar = "select isnull(max(codigo),0) as Codigo from ContaPagar";

            SqlCommand comandoCodigoContaPagar = new SqlCommand(buscaCodigoContaPagar, conn.conectar());
            conn.conectar();

            SqlDataReader reader = comandoCodigoContaPagar.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    return Convert.ToInt32(reader["Codigo"]);
                }
            }

            conn.desconectar();

            return 0;


        }
        private void impressaoVendaPagamentos(object sender, PrintPageEventArgs ev)
        {
            //define as variáveis de estilo
            float[] dashValues = { 2, 2};
            Pen dashPen = new Pen(Color.Black, 1);
            dashPen.DashPattern = dashValues;
            Font fontCupom = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontCupom2 = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontCupom3 = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontCupomproduto = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontCupomproduto2 = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontCupompagamento = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fontCupompagamento2 = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fontCupompagamentoparcial = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush brush1 = new SolidBrush(Color.Black);
            SolidBrush brushVermelho = new SolidBrush(Color.Red);
            // The width taken from largura is replaced by the fixed 527 set below. Y starts at 10,
            // and every printed line adds to it, so the order of the DrawString calls is the order
            // on paper.
            Rectangle rect1 = new Rectangle(0, 10, largura, 30);
            string someText = " . ";
            SizeF textSize = ev.Graphics.MeasureString(someText, fontCupomproduto);
            rect1.Width = 527;
            StringFormat formattextodireita = new StringFormat
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Far
            };
            StringFormat formattextocentro = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            StringFormat formattextoesquerda = new StringFormat
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };

            string pagamentoimpressao = "";

            // The header shows a payment type and a client only for a single payment. With several
            // payments, the type stays blank and clienteImpressao keeps whatever value it already
            // had.
            if (listaPagamento.Count == 1)
            {
                pagamentoimpressao = listaPagamento[0].tipoPagamento;
                clienteImpressao = listaPagamento[0].nomeCliente;
            }

            // Maps the stored code to the label printed in the header. Any code not listed here,
            // such as TKT, is printed as it is.
            if (pagamentoimpressao == "DIN")
                pagamentoimpressao = "Dinheiro";
            else if (pagamentoimpressao == "CHV")
                pagamentoimpressao = "Cheque a Vista";
            else if (pagamentoimpressao == "CHP")
                pagamentoimpressao = "Cheque a Prazo";
            else if (pagamentoimpressao == "CRC")
                pagamentoimpressao = "Cartão";
            else if (pagamentoimpressao == "CRD")
                pagamentoimpressao = "Crediário";
            else if (pagamentoimpressao == "PIX")
                pagamentoimpressao = "PIX";

            //TAG IMPRESSAO
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("-------------------CUPOM NÃO FISCAL--------------------", fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString(fantasiaemitente, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("PDV : " + txbTerminal.Text, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Mesa/Comanda : " + lblComandaMesa.Text, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Usuário: " + parametros.usuarioConsumer, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Venda: " + this.codigovenda.ToString(), fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Cliente: " + clienteImpressao, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Pagamento: " + pagamentoimpressao, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("----------------------PRODUTOS------------------------", fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            string linhaPontilhada = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(linhaPontilhada, fontCupom, brush1, rect1, formattextoesquerda);

            //Lanca Produtos
            List<produtosComanda> listaresumida = new List<produtosComanda>();
            // Each product takes two lines: the description on the first, then quantity, unit
            // price and total at X 30, 90 and 180 on the second.
            listaresumida = buscaProdutosComandaResumido();

            for (var i = 0; i < listaresumida.Count; i++)
            {
                rect1.Y += 15;
                rect1.X = 5;
                ev.Graphics.DrawString(listaresumida[i].descricaoproduto, fontCupompagamento2, brush1, rect1, formattextoesquerda);
                rect1.Y += 15;
                rect1.X = 30;
                ev.Graphics.DrawString(listaresumida[i].quantidade, fontCupom2, brush1, rect1, formattextoesquerda);
                rect1.X = 90;
                ev.Graphics.DrawString("R$ " + listaresumida[i].precovenda, fontCupom2, brush1, rect1, formattextoesquerda);
                rect1.X = 180;
                ev.Graphics.DrawString("R$ " + listaresumida[i].precototal, fontCupom2, brush1, rect1, formattextoesquerda);
            }
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("------------------------PAGAMENTO-------------------------", fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("SubTotal: R$ " + lblSubTotal.Text, fontCupompagamentoparcial, brush1, rect1, formattextoesquerda);

            // decimal.Parse uses the current culture and throws if the field is empty or not
            // numeric. With the current culture, values of zero or less leave the line out.
            if(decimal.Parse(txbTaxaServicoEntrega.Text) > 0)
            {
                rect1.Y += 15;
                rect1.X = 5;
                ev.Graphics.DrawString("Acréscimo: R$ " + txbTaxaServicoEntrega.Text, fontCupompagamentoparcial, brush1, rect1, formattextoesquerda);
            }
            // Same rule as the surcharge: the discount line is printed only when it parses to a
            // value above zero.
            if (decimal.Parse(lblDesconto.Text) > 0)
            {
                rect1.Y += 15;
                rect1.X = 5;
                ev.Graphics.DrawString("Desconto: R$ " + lblDesconto.Text, fontCupompagamentoparcial, brush1, rect1, formattextoesquerda);
            }

            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + txbValorTotalVenda.Text, fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fontCupom, brush1, rect1, formattextoesquerda);
            rect1.Y += 15;
            // Every payment row advances 15 pixels and uses the same columns as this header: due
            // date at X 5, amount paid at X 90, change at X 160 and type code at X 220. Only DIN
            // prints its own change value; the other types always print "0,00".
            rect1.X = 5;
            ev.Graphics.DrawString("Vencimento   -  VL Pago  -  Troco   -   Pgto", fontCupom2, brush1, rect1, formattextoesquerda);


            //LANÇA PAGAMENTOS

            if (listaPagamento.Count > 0)
            {
                
                for (var l = 0; l < listaPagamento.Count; l++)
                {
                    if (listaPagamento[l].tipoPagamento == "DIN")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString(listaPagamento[l].troco, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("DIN", fontCupom, brush1, rect1, formattextoesquerda);
                    }
                    if (listaPagamento[l].tipoPagamento == "CHV")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("CHV", fontCupom, brush1, rect1, formattextoesquerda);
                    }
                    if (listaPagamento[l].tipoPagamento == "CHP")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("CHP", fontCupom, brush1, rect1, formattextoesquerda);
                    }
                    if (listaPagamento[l].tipoPagamento == "CRC")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("CRC", fontCupom, brush1, rect1, formattextoesquerda);
                    }
                    if (listaPagamento[l].tipoPagamento == "CRD")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("CRD", fontCupom, brush1, rect1, formattextoesquerda);
                        // Marks the receipt for the signature block printed after the payment
                        // list.
                        pagamentoImpressao = "CRD";
                    }
                    if (listaPagamento[l].tipoPagamento == "PIX")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("PIX", fontCupom, brush1, rect1, formattextoesquerda);
                    }
                    if (listaPagamento[l].tipoPagamento == "TKT")
                    {
                        rect1.Y += 15;
                        rect1.X = 5;
                        ev.Graphics.DrawString(listaPagamento[l].dataVencimento, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 90;
                        ev.Graphics.DrawString(listaPagamento[l].valorPago, fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 160;
                        ev.Graphics.DrawString("0,00", fontCupom, brush1, rect1, formattextoesquerda);
                        rect1.X = 220;
                        ev.Graphics.DrawString("TKT", fontCupom, brush1, rect1, formattextoesquerda);

                        // Stays 0 when no active ticket ('A') matches the number for this company.
                        // In that case the receipt shows "Saldo Restante: R$ 0,00".
                        decimal saldoTicket = 0;

                        conn.desconectar();

                        // Seleciona Tiket
                        string TICKET01 = @"
                            select Codigo, Saldo 
                              from TicketC 
                             where NumeroTicket = @NumeroTicket 
                               and CodEmp = @CodEmp 
                               and Status = 'A'";


                        SqlCommand comandoTICKET01 = new SqlCommand(TICKET01, conn.conectar());
                        comandoTICKET01.Parameters.AddWithValue("@NumeroTicket", Convert.ToString(listaPagamento[l].numeroTicket) ?? "");
                        comandoTICKET01.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer.ToString());
                        conn.conectar();


                        SqlDataReader reader100 = comandoTICKET01.ExecuteReader();
                        if (reader100.HasRows)
                        {
                            // If more than one row matches, the last row read decides the balance.
                            while (reader100.Read())
                            {
                                saldoTicket = decimal.Parse(reader100["Saldo"].ToString());
                            }
                        }

                        // 20 rather than 15 adds a little space under the TKT row before the
                        // balance line.
                        rect1.Y += 20;
                        rect1.X = 5;
                        ev.Graphics.DrawString("Saldo Restante: R$ " + saldoTicket.ToString("N2") , fontCupom, brush1, rect1, formattextoesquerda);
                    }
                }
            }
            rect1.Y += 15;
            rect1.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------------", fontCupom, brush1, rect1, formattextoesquerda);
            // pagamentoImpressao is a class field, separate from the local pagamentoimpressao.
            // This method only ever sets it to "CRD" and never clears it, so its value before this
            // page is printed also decides whether the signature block appears.
            if (pagamentoImpressao == "CRD")
            {
                rect1.Y += 25;
                rect1.X = 5;
                ev.Graphics.DrawString("Assinatura:____________________________________________________", fontCupom, brush1, rect1, formattextoesquerda);
                rect1.Y += 20;
                rect1.X = 5;
                // The name under the signature always comes from the first payment in the list,
                // even when the CRD entry is a later one.
                ev.Graphics.DrawString(listaPagamento[0].nomeCliente, fontCupom, brush1, rect1, formattextoesquerda);
            }
            rect1.Y += 20;
            rect1.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fontCupom, brush1, rect1, formattextoesquerda);
        }

        /// <summary>
        /// Opens the payment dialog for tickets only when the grid has products. The amount offered
        /// is the sale total minus everything already received on the open ('O') comanda for this
        /// company.
        /// </summary>
        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvProduto.Rows.Count > 0)
            {
                decimal valorPago = 0;
                decimal valorcarregado = decimal.Parse(txbValorTotalVenda.Text);
                decimal saldoRestanteTicket = 0;

                conn.desconectar();

                // Seleciona Tiket
                string TICKET01 = @"                                    
SELECT
isnull(sum(Valor),0) Valor
FROM ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @NumeroComanda 
and Situacao = 'O'
and CodEmp = @CodEmp 
                    ";


                SqlCommand comandoTICKET01 = new SqlCommand(TICKET01, conn.conectar());
                comandoTICKET01.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
                comandoTICKET01.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer.ToString());
                conn.conectar();


                SqlDataReader reader100 = comandoTICKET01.ExecuteReader();
                if (reader100.HasRows)
                {
                    while (reader100.Read())
                    {
                        valorPago = decimal.Parse(reader100["Valor"].ToString());
                    }
                }

                conn.desconectar();


                // Example: a total of 150,00 with 40,00 already received gives 110,00, passed as
                // "110,00" through the N2 format.
                saldoRestanteTicket = valorcarregado - valorPago;


                FormaPagamentoPDV forma = new FormaPagamentoPDV("TKT", saldoRestanteTicket.ToString("N2"), txbTerminal.Text, parametros.CodEmpresaConsumer, parametros.usuarioConsumer, txbVenda.Text);
                forma.ShowDialog();
                // The list is emptied even when the dialog is cancelled, so earlier payments never
                // carry over. It is filled and saved only when the dialog reports a finished
                // payment.
                listaPagamento.Clear();
                if (forma.finalizouPagamento)
                {
                    listaPagamento = forma.listaPagamento;
                    adicionaPagamentoParcial();
                    gravaVendaPagamentos();
                }
            }
        }

        /// <summary>
        /// Records one partial payment against the open comanda shown on the form. Only a comanda
        /// with Situacao 'O' is looked up; 0 means none was found.
        /// </summary>
        private void btnPagamentoParcial_Click(object sender, EventArgs e)
        {
            int codcomandac = 0;

            conn.desconectar();

            string buscacomanda = "select Codigo from ComandaC where NumeroComanda = @NumeroComanda and Situacao = 'O'";

            SqlCommand comandobuscacomanda = new SqlCommand(buscacomanda, conn.conectar());
            comandobuscacomanda.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
            conn.conectar();

            SqlDataReader reader100 = comandobuscacomanda.ExecuteReader();
            if (reader100.HasRows)
            {
                while (reader100.Read())
                {
                    codcomandac = int.Parse(reader100["Codigo"].ToString());
                }
            }

            conn.desconectar();

            if (codcomandac == 0)
            {
                MessageBox.Show("Comanda sem valores para pagamento parcial");
            }
            else
            {
                // The dialog reports back through these shared parametros fields. Clearing them
                // first makes an empty pagamento_altera_forma_pagamento after it closes mean
                // nothing was chosen.
                parametros.pagamento_altera_forma_pagamento = "";
                parametros.valor_altera_forma_pagamento = "";
                parametros.movimento_altera_forma_pagamento = "";
                parametros.vencimento_altera_forma_pagamento = "";
                parametros.cod_cliente_altera_forma_pagamento = "";
                parametros.cliente_altera_forma_pagamento = "";
                parametros.credito_debito_altera_forma_pagamento = "";
                parametros.cod_conta_altera_forma_pagamento = "";

                decimal valorpago1 = 0;
                decimal valorcarregado = decimal.Parse(txbValorTotalVenda.Text);

                conn.desconectar();

                string buscarecebido = "select isnull(sum(Valor),0) Valor from ComandaReceber where CodComandaC = @CodComandaC";

                SqlCommand comandobuscarecebido = new SqlCommand(buscarecebido, conn.conectar());
                comandobuscarecebido.Parameters.AddWithValue("@CodComandaC", codcomandac.ToString());
                conn.conectar();

                SqlDataReader leitor1 = comandobuscarecebido.ExecuteReader();
                if (leitor1.HasRows)
                {
                    while (leitor1.Read())
                    {
                        valorpago1 = decimal.Parse(leitor1["Valor"].ToString());
                    }
                }

                conn.desconectar();

                // The amount offered is what is still owed: the current total minus the sum
                // already in ComandaReceber for this comanda, e.g. 200,00 - 50,00 = 150,00.
                decimal vrdif = valorcarregado - valorpago1;

                AlteraFormaPagamento alterar = new AlteraFormaPagamento(vrdif.ToString("N2"), "", "", "", parametros.CodEmpresaConsumer, true, "", "");
                alterar.ShowDialog();

                if (parametros.pagamento_altera_forma_pagamento != "")
                {
                    // Both dates are parsed with the current culture and stored as yyyy-MM-dd.
                    string vencimento = DateTime.Parse(parametros.vencimento_altera_forma_pagamento).ToString("yyyy-MM-dd"); ;
                    string data = DateTime.Parse(parametros.movimento_altera_forma_pagamento).ToString("yyyy-MM-dd");
                    string valor = parametros.valor_altera_forma_pagamento;
                    // Turns the displayed "1.234,56" into "1234.56": first the thousands dots are
                    // removed, then the decimal comma becomes a dot.
                    valor = valor.Replace(".", "");
                    valor = valor.Replace(',', '.');
                    string CreditoDebito = parametros.credito_debito_altera_forma_pagamento;
                    // Anything other than exactly "Crédito", including an empty value, is stored
                    // as "D".
                    if (CreditoDebito == "Crédito")
                        CreditoDebito = "C";
                    else
                        CreditoDebito = "D";
                    string codigocliente = parametros.cod_cliente_altera_forma_pagamento;
                    // Cash payments are always recorded against client code "1", whatever client
                    // was chosen.
                    if (parametros.pagamento_altera_forma_pagamento == "DIN")
                        codigocliente = "1";

                    conn.desconectar();
                    conn.conectar();

                    comando.CommandText =
                    "INSERT INTO ComandaReceber(CodComandaC, FormaPagamento, Valor, DataMovimento, DataVencimento, CodCliente, CreditoDebito, CodConta) " +
                    "VALUES (@CodComandaC, @FormaPagamento, @Valor, @DataMovimento, @DataVencimento, @CodCliente, @CreditoDebito, @CodConta)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodComandaC", codcomandac.ToString());
                    comando.Parameters.AddWithValue("@FormaPagamento", parametros.pagamento_altera_forma_pagamento ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@DataMovimento", data);
                    comando.Parameters.AddWithValue("@DataVencimento", vencimento);
                    comando.Parameters.AddWithValue("@CodCliente", codigocliente ?? "");
                    comando.Parameters.AddWithValue("@CreditoDebito", CreditoDebito);
                    comando.Parameters.AddWithValue("@CodConta", parametros.cod_conta_altera_forma_pagamento ?? "");
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();

                    conn.desconectar();
                }
            }

        }

        /// <summary>
        /// Opens the partial payment view for the open comanda. If none is open, "0" is passed.
        /// </summary>
        private void btnConsultarPagamentoParcial_Click(object sender, EventArgs e)
        {
            int codcomandac = 0;

            conn.desconectar();

            string buscacomanda = "select Codigo from ComandaC where NumeroComanda = @NumeroComanda and Situacao = 'O'";

            SqlCommand comandobuscacomanda = new SqlCommand(buscacomanda, conn.conectar());
            comandobuscacomanda.Parameters.AddWithValue("@NumeroComanda", lblComandaMesa.Text);
            conn.conectar();

            SqlDataReader reader100 = comandobuscacomanda.ExecuteReader();
            if (reader100.HasRows)
            {
                while (reader100.Read())
                {
                    codcomandac = int.Parse(reader100["Codigo"].ToString());
                }
            }

            conn.desconectar();
            PagamentoParcial parcial = new PagamentoParcial(codcomandac.ToString());
            parcial.ShowDialog();
        }

        private void LancamentoComandaMesa_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The ACBrNFe instance exists only when NFC-e emission is on. It is set to null after
            // disposal so it is not used again once disposed.
            if (this.emitenfce)
            {
                this.ACBrNFe.Dispose();
                ACBrNFe = null;
            }
        }
                
        /// <summary>
        /// Prints Texto in upper case, broken into lines of 33 characters, each 15 pixels below the
        /// last, after a 5-pixel gap. Rectangle is a struct, so the caller gets the new position
        /// only through the return value.
        /// </summary>
        private static Rectangle AjustartextoImpresso(PrintPageEventArgs e, Font fonteArial12Regu, SolidBrush corpreta, Rectangle posicao, StringFormat alinhamentoesquerda, string Texto)
        {
            string textolinha = Texto;
            posicao.Y += 5;
            var numero_letras = Convert.ToDecimal(textolinha.Length);
            // The line count is length / 35, plus 1 when there is a remainder, then truncated. For
            // length 40: 40/35 = 1.14 + 1 = 2.14, so 2 lines. For length 10: 10/35 = 0.29 + 1 =
            // 1.29, so 1 line.
            var numero_caracteres = numero_letras / 35.00M;
            if ((numero_letras % 35) > 0) numero_caracteres++;
            var caracter = 0M;
            var letindice = 33;

            for (int c = 1; c <= Math.Truncate(numero_caracteres); c++)
            {
                // The last line takes everything after the previous 33-character steps. Length 40
                // prints characters 0-32, then the 7 from 33 on. Length 100 gives 3 lines starting
                // at 0, 33 and 66, with 34 on the last.
                if (c == Math.Truncate(numero_caracteres)) letindice = Convert.ToInt32((numero_letras - caracter));
                e.Graphics.DrawString(textolinha.ToUpper().Substring(Convert.ToInt32(caracter), letindice), fonteArial12Regu, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15;
                caracter = caracter + 33;
            }
            return posicao;
        }

        /// <summary>
        /// Standard form Dispose: the container's components are released only on an explicit
        /// dispose, then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
