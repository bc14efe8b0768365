/*
 * Prints the non-fiscal sale receipt and handles several actions of the PDV form: discount, SAT
 * toggle, quantity entry and sale cancellation. The receipt handler draws the page one line at a
 * time. It reads the sale's items from dgvProdutoaa, the totals from form text boxes and the
 * payments from listaPagamento, and it queries the database for ticket balances and credit
 * customers' details. AjustartextoImpresso wraps the closing observation text. Discount and
 * cancellation both pass credentials through the shared parametros object: a UsuarioSenha dialog
 * fills permissaousuario and permissaosenha, and buscaPermissaoUsuario checks them before the
 * change is applied.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Principal.Classes;
using RestSharp;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Draws the whole receipt on one page. Each printed line moves the posicao rectangle down
        /// 15 pixels (more before some blocks) and resets X to the left margin, so the order of the
        /// DrawString calls is the order on paper. HasMorePages is never set, so anything below the
        /// page bottom is cut off. listaPagamento must hold at least one entry, because element 0
        /// is read without a check.
        /// </summary>
        private void impressaoVendaPagamentos(object sender, PrintPageEventArgs ev)
        {

            float[] dashValues = { 2, 2 };
            Pen blackPen = new Pen(Color.Black, 1);
            blackPen.DashPattern = dashValues;
            Font fonteArial14Bold = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial12Bold = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial18Bold = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteSilver10Regu = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteSilver8Regu = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteSilver14Bold = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial12Regu = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteSilver10Bold = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            // The rectangle starts 10 pixels down and its width is then fixed at 527 pixels. Each
            // DrawString is bounded by this 527 by 30 box, so longer text wraps inside it and is
            // clipped below it.
            Rectangle posicao = new Rectangle(0, 10, largura, 30);
            SizeF tamanhostr = ev.Graphics.MeasureString(" . ", fonteSilver10Regu);

            posicao.Width = 527;
            StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Far };
            StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            StringFormat alinhamentoesquerda = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near };

            // The payment name is filled only when there is exactly one payment, so with split
            // payments the "Pagamento:" line prints blank. clienteImpressao is also set only in
            // that case.
            string tipoPagtoTxt = "";
            if (listaPagamento.Count == 1)
            {
                tipoPagtoTxt = listaPagamento[0].tipoPagamento;
                clienteImpressao = listaPagamento[0].nomeCliente;
            }
            // Maps the stored payment codes to printed names. A code not listed here, such as TKT,
            // is printed as the raw code.
            if (tipoPagtoTxt == "DIN")
                tipoPagtoTxt = "Dinheiro";
            else if (tipoPagtoTxt == "CHV")
                tipoPagtoTxt = "Cheque a Vista";
            else if (tipoPagtoTxt == "CHP")
                tipoPagtoTxt = "Cheque a Prazo";
            else if (tipoPagtoTxt == "CRC")
                tipoPagtoTxt = "Cartão";
            else if (tipoPagtoTxt == "CRD")
                tipoPagtoTxt = "Crediário";
            else if (tipoPagtoTxt == "PIX")
                tipoPagtoTxt = "PIX";
            // The customer printed here and looked up later defaults to the first payment's
            // customer. The last CRD payment in the list overrides it, so the signature block
            // below uses the credit customer.
            string codCliente = listaPagamento[0].codCliente;
            string nomeCliente = listaPagamento[0].nomeCliente;
            for (int i = 0; i < listaPagamento.Count; i++)
            {
                if (listaPagamento[i].tipoPagamento == "CRD")
                {
                    codCliente = listaPagamento[i].codCliente;
                    nomeCliente = listaPagamento[i].nomeCliente;
                }
            }

            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("-------------------CUPOM NÃO FISCAL--------------------", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString(fantasiaemitente, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("CNPJ: " + cnpjEmpresa, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("PDV : " + txbTerminal.Text, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Usuário: " + parametros.usuario, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Venda: " + codigovenda.ToString(), fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Cliente: " + nomeCliente, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Pagamento: " + tipoPagtoTxt, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("----------------------PRODUTOS------------------------", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            var lin = "----------------------------------------------------------------------";

            ev.Graphics.DrawString(lin, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);

            // Each grid row becomes two printed lines. The first joins columns 1 and 2 with a
            // dash. The second puts the quantity (column 5) at X=30, the unit value (column 4) at
            // X=90 and the total (column 6) at X=180. Columns 1, 2 and 5 must be non-null or
            // ToString throws; columns 4 and 6 print only "R$ " when null.
            for (int i = 0; i < dgvProdutoaa.RowCount; i++)
            {

                posicao.Y += 15;
                posicao.X = 5;
                ev.Graphics.DrawString(dgvProdutoaa.Rows[i].Cells[1].Value.ToString() + "-" + dgvProdutoaa.Rows[i].Cells[2].Value.ToString(), fonteArial12Regu, corpreta, posicao, alinhamentoesquerda);
                // decimal.Parse uses the current culture, so the grid text must use that culture's
                // decimal separator. N2 then prints, for example, 1.5 as 1,50 under a comma
                // culture.
                decimal qtdProduto = decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString());


                posicao.Y += 15;
                posicao.X = 30;
                ev.Graphics.DrawString(qtdProduto.ToString("N2"), fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                posicao.X = 90;
                ev.Graphics.DrawString("R$ " + dgvProdutoaa.Rows[i].Cells[4].Value?.ToString(), fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);
                posicao.X = 180;
                ev.Graphics.DrawString("R$ " + dgvProdutoaa.Rows[i].Cells[6].Value?.ToString(), fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);


            }
            // Sums every payment's valorPago. When the sum exceeds the sale total, both SubTotal
            // and Total print the paid amount instead. For example, a sale of 50,00 paid with
            // 60,00 in cash prints 60,00 on both lines.
            decimal valorSubtotal = decimal.Parse(lblSubTotal.Text);
            decimal valorVenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal valorTotalAux = 0;
            if (listaPagamento.Count > 0)
            {
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    valorTotalAux = valorTotalAux + decimal.Parse(listaPagamento[i].valorPago);
                }
                if (valorTotalAux > valorVenda)
                {
                    valorSubtotal = valorTotalAux;
                    valorVenda = valorTotalAux;
                }
            }
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("------------------------PAGAMENTO-------------------------", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("SubTotal: R$ " + valorSubtotal.ToString("N2"), fonteSilver10Bold, corpreta, posicao, alinhamentoesquerda);
            // Only one adjustment line is printed. It is the surcharge when txbAcrescimo is above
            // zero; otherwise it is the discount label, even when that discount is zero.
            if (decimal.Parse(txbAcrescimo.Text) > 0)
            {
                posicao.Y += 15;
                posicao.X = 5;
                ev.Graphics.DrawString("Acréscimo: R$ " + txbAcrescimo.Text, fonteSilver10Bold, corpreta, posicao, alinhamentoesquerda);
            }
            else
            {
                posicao.Y += 15;
                posicao.X = 5;
                ev.Graphics.DrawString("Desconto: R$ " + lblDesconto.Text, fonteSilver10Bold, corpreta, posicao, alinhamentoesquerda);
            }
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + valorVenda.ToString("N2"), fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("Vencimento   -  VL Pago  -  Troco   -   Pgto", fonteArial12Bold, corpreta, posicao, alinhamentoesquerda);


            // Prints one row per payment. Each known code draws the due date, amount paid, change
            // and code at X 5, 90, 160 and 220. Only DIN prints its stored troco; the other codes
            // print a fixed 0,00. A payment with any other code prints no row.
            if (listaPagamento.Count > 0)
            {
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "DIN")
                    {
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString(listaPagamento[i].troco, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("DIN", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                    }
                    if (listaPagamento[i].tipoPagamento == "CHV")
                    {
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("CHV", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                    }
                    if (listaPagamento[i].tipoPagamento == "CHP")
                    {
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("CHP", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);

                    }
                    if (listaPagamento[i].tipoPagamento == "CRC")
                    {
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("CRC", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);

                    }
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {

                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("CRD", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        // Marks the sale as having a credit payment. This form field is read after
                        // the loop to add the signature and customer block.
                        pagamentoImpressao = "CRD";

                    }
                    if (listaPagamento[i].tipoPagamento == "PIX")
                    {
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("PIX", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                    }
                    // For a ticket payment, after its row, looks up the active ticket in TicketC
                    // by ticket number and company code and prints the remaining balance 20 pixels
                    // lower.
                    if (listaPagamento[i].tipoPagamento == "TKT")
                    {
                        //Mandar buscar o ticket do cliente e verificar saldo restante
                        posicao.Y += 15;
                        posicao.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 160;
                        ev.Graphics.DrawString("0,00", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        posicao.X = 220;
                        ev.Graphics.DrawString("TKT", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);

                        // Stays 0 when no active ticket matches, in which case "Saldo Restante: R$
                        // 0,00" is printed. If several rows match, the last one read wins.
                        decimal saldo = 0;
                        // The shared connection is reset with desconectar and reopened through
                        // conectar. The command runs on the connection that conectar returns.
                        conn.desconectar();
                        string sql = "select Codigo, Saldo from TicketC where NumeroTicket = @numeroTicket" +
                            " and CodEmp = @codEmp" +
                            " and Status = 'A'";

                        SqlCommand comandoTK = new SqlCommand(sql, conn.conectar());
                        // A null ticket number is sent as an empty string, so the parameter value
                        // is never null.
                        comandoTK.Parameters.AddWithValue("@numeroTicket", (object)listaPagamento[i].numeroTicket ?? "");
                        comandoTK.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader dr = comandoTK.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                saldo = decimal.Parse(dr["Saldo"].ToString());
                            }
                        }
                        posicao.Y += 20;
                        posicao.X = 5;
                        ev.Graphics.DrawString("Saldo Restante: R$ " + saldo.ToString("N2"), fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                        
                    }
                }
            }
            posicao.Y += 15;
            posicao.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------------", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            // A credit sale gets a signature line followed by the customer's code, name and CPF,
            // read from Cliente using the codCliente chosen above. If no row matches, a blank line
            // and "CPF: " are printed.
            if (pagamentoImpressao == "CRD")
            {
                posicao.Y += 25;
                posicao.X = 5;
                ev.Graphics.DrawString("Assinatura:____________________________________________________", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                conn.desconectar();
                string codigoNome = "", cpf = "", endereco = "", bairro = "", cidade = "";

                string sql = "select Codigo, Nome, Cpf, Endereco, NumeroEndereco, Bairro, Cidade from Cliente where Codigo = @codCliente";

                SqlCommand comandoCliente = new SqlCommand(sql, conn.conectar());
                comandoCliente.Parameters.AddWithValue("@codCliente", codCliente ?? "");
                conn.conectar();
                SqlDataReader dr = comandoCliente.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // If several rows match, the last one read fills the fields.
                        codigoNome = dr["Codigo"].ToString() + " - " + dr["Nome"].ToString();
                        cpf = dr["Cpf"].ToString();
                        endereco = dr["Endereco"].ToString() + "N. " + dr["NumeroEndereco"].ToString();
                        bairro = dr["Bairro"].ToString();
                        cidade = dr["Cidade"].ToString();
                    }
                }
                conn.desconectar();
                posicao.Y += 20;
                posicao.X = 5;
                ev.Graphics.DrawString(codigoNome, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15;
                posicao.X = 5;
                ev.Graphics.DrawString("CPF: " + cpf, fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            }
            // The closing text depends on utilizaobservacao. "N" prints only the thank-you line.
            // "S" prints the sale observation, when one is set, wrapped by AjustartextoImpresso,
            // and then the thank-you line. Any other value prints neither.
            if (utilizaobservacao == "N")
            {
                posicao.Y += 20;
                posicao.X = 5;
                ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);

            }
            else if (utilizaobservacao == "S")
            {
                if (!string.IsNullOrEmpty(parametros.observacaovenda))
                {
                    posicao.Y += 20;
                    posicao.X = 5;
                    // The returned rectangle carries the Y position after the last wrapped line,
                    // so the thank-you line lands below the observation.
                    posicao = AjustartextoImpresso(ev, fonteSilver14Bold, corpreta, posicao, alinhamentoesquerda, parametros.observacaovenda);

                }

                posicao.Y += 20;
                posicao.X = 5;
                ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteArial14Bold, corpreta, posicao, alinhamentoesquerda);
            }

        }

        /// <summary>
        /// Prints Texto in uppercase in chunks and returns posicao moved 5 pixels down, plus 15 for
        /// each chunk. The line count is computed with 35 characters per line, but each chunk after
        /// the first starts 33 characters further on, and the last chunk takes everything left. For
        /// length 100: 100/35 = 2.857, plus 1 for the remainder, truncates to 3 lines: characters
        /// 0-32, 33-65, then the last 34. For length 70 the result is exactly 2 lines: 33
        /// characters, then 37. Text of 35 characters or fewer prints on one line.
        /// </summary>
        private static Rectangle AjustartextoImpresso(PrintPageEventArgs e, Font fonteArial12Regu, SolidBrush corpreta, Rectangle posicao, StringFormat alinhamentoesquerda, string Texto)
        {

            String txtimpresso = Texto;
            posicao.Y += 5;
            // This width applies to every chunk except the last, whose width is recomputed inside
            // the loop.
            int intTamTexto = 33; //O tamanho da linha é 33 letras.

            decimal intqtdlinhas = Convert.ToDecimal(txtimpresso.Length);
            decimal qtdlinhasImpressão = intqtdlinhas / (decimal)(35.00);
            if ((intqtdlinhas % (decimal)35.00) > 0) qtdlinhasImpressão++;

            decimal contaCaracteres;
            contaCaracteres = 0;
            for (int i = 1; i <= Math.Truncate(qtdlinhasImpressão); i++)
            {
                if (i == Math.Truncate(qtdlinhasImpressão)) intTamTexto = Convert.ToInt32(intqtdlinhas - contaCaracteres);

                e.Graphics.DrawString(txtimpresso.ToUpper().Substring(Convert.ToInt32(contaCaracteres), intTamTexto), fonteArial12Regu, corpreta, posicao, alinhamentoesquerda);
                posicao.Y += 15;
                contaCaracteres = contaCaracteres + 33;
            }
            return posicao;
        }

        /// <summary>
        /// The Escape key (key value 27) closes the form.
        /// </summary>
        private void previaImpressao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Toggles SAT mode only when obrigatorio_sat is "N". A sat of 0 becomes 1 and the label is
        /// cleared; any other value becomes 0 and the label shows "SAT". The label therefore reads
        /// "SAT" exactly when sat is 0.
        /// </summary>
        private void sATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (obrigatorio_sat == "N")
            {
                if (sat == 0)
                {
                    lblSAT.Text = "";
                    sat = 1;
                }
                else
                {
                    lblSAT.Text = "SAT";
                    sat = 0;
                }
            }
        }

        /// <summary>
        /// Applies a discount to the sale. The logged-in user's permission is checked first, and
        /// another user's login is requested only when that check returns "N". permissaousuario and
        /// permissaosenha are cleared before the dialog opens. If both are still empty afterwards,
        /// the dialog was closed without credentials and the method returns.
        /// </summary>
        private void DescontoPDV()
        {
            buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
            if (bpu.permissaoUsuario("PermDescontoVenda", "PERMISSAO", "DESCONTO_VENDA", parametros.usuario, parametros.senhausuario, "VENDAS", "PERMITE CONCEDER DESCONTO") == "N")
            {
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";

                UsuarioSenha us = new UsuarioSenha("Conceder Desconto");
                us.ShowDialog();
                string usuario = parametros.permissaousuario;
                string senha = parametros.permissaosenha;
                if (usuario == "" && senha == "")
                    return;

                if (bpu.permissaoUsuario("PermDescontoVenda", "PERMISSAO", "DESCONTO_VENDA", usuario, senha, "VENDAS", "PERMITE CONCEDER DESCONTO") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The discount dialog receives the subtotal text and leaves its result in
            // parametros.descontopdv. The discount is subtracted from the current total text and
            // must be strictly below it. With a total of 100,00, a discount of 10,00 gives 90,00,
            // while a discount of 100,00 is rejected with a message and nothing changes.
            DescontoPDV desc = new DescontoPDV(lblSubTotal.Text);
            desc.ShowDialog();
            desconto = decimal.Parse(parametros.descontopdv.ToString());
            decimal valorvenda = decimal.Parse(txbValorTotalVenda.Text);
            if (desconto < valorvenda)
            {
                lblDesconto.Text = desconto.ToString("N2");
                decimal totalVenda = valorvenda - desconto;
                txbValorTotalVenda.Text = totalVenda.ToString("N2");
                this.atualizaTotais();
                txbProduto.Focus();
            }
            else
            {
                MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void descontoNaVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DescontoPDV();
        }

        /// <summary>
        /// Runs Initialize when the form is first displayed; Initialize has an empty body.
        /// </summary>
        private void PDV_Shown(object sender, EventArgs e)
        {
            this.Initialize();
        }
        private void Initialize()
        {
        }
        /// <summary>
        /// Reads the number typed in txbProduto as the quantity. Zero or a negative value becomes
        /// 1. The result is written to txbQuantidade with four decimals, and focus returns to the
        /// product box. Non-numeric text makes decimal.Parse throw.
        /// </summary>
        private void insereQuantidade()
        {
            decimal vprodut = decimal.Parse(txbProduto.Text);
            if (vprodut <= 0) vprodut = 1;

            txbQuantidade.Text = vprodut.ToString("N4");
            txbProduto.Focus();
        }
        /// <summary>
        /// Cancels the open sale. Unlike the discount, this always asks for credentials without
        /// first trying the logged-in user, and it requires the CANCELAR_VENDA permission.
        /// </summary>
        private void cancelaVenda()
        {

            if (dgvProdutoaa.RowCount < 1)
            {
                MessageBox.Show("Não há itens para serem cancelados!");
                txbProduto.Focus();
            }
            else
            {
                buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";

                UsuarioSenha us = new UsuarioSenha("Cancelar Venda");
                us.ShowDialog();
                string usuario = parametros.permissaousuario;
                string senha = parametros.permissaosenha;
                if (usuario == "" && senha == "")
                    return;

                if (bpu.permissaoUsuario("PermCancelarVenda", "PERMISSAO", "CANCELAR_VENDA", usuario, senha, "VENDAS", "PERMITE CANCELAR (EXCLUIR) DEFINITIVAMENTE UMA VENDA") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para cancelar venda!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The cancellation log is written before the cancel call, so a log entry exists
                // even when cancelaVenda returns false. The terminal text must parse as an int, or
                // int.Parse throws before anything is logged.
                vendas.gravaLogCancelamentoVenda(txbVenda.Text, parametros.usuario, parametros.CodEmpresa, int.Parse(txbTerminal.Text));

                bool retornoCancela = vendas.cancelaVenda(txbVenda.Text);
                if (retornoCancela == false)
                {
                    MessageBox.Show("Não é possível cancelar a venda, verifique com o suporte!");
                    return;
                }
                // When the sale came from an integration record, that AFV record in
                // VendaIntegracaoC has its Situacao set to 'P'. The shared comando has its
                // parameters cleared before and after, so other uses of it do not inherit
                // @codigoIntegracao.
                if (codigoVendasIntegracaoC != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update VendaIntegracaoC set Situacao = 'P' where Plataforma = 'AFV' and Codigo = @codigoIntegracao";
                    comando.Parameters.AddWithValue("@codigoIntegracao", codigoVendasIntegracaoC ?? "");
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
                // The screen is cleared only after a successful cancel. Any early return leaves
                // the sale on screen.
                this.LimpaTela();
            }

        }
    }
}
