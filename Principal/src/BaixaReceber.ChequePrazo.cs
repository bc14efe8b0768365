/*
 * Settles the receivables checked in the grid of this form with a post-dated check ("CHP"). It
 * first checks the list filter, the selected total, the date, and that no checked row is a
 * negative credit title. It then opens a modal dialog and reads the amounts and check details from
 * its baixa object. Next it walks the grid, spending the paid amount row by row: rows the money
 * covers are marked paid, and the first row it cannot cover is cut down to the amount paid, with a
 * new receivable inserted for the rest. Afterwards it may record leftover surcharge as customer
 * credit and inserts the check as a receivable, a cash movement and a BaixaReceber record, whose
 * insert needs the check's new code. Each statement reuses the shared comando after clearing its
 * parameters.
 */
using ACBrLib.MDFe;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Principal.Properties;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        /// <summary>
        /// Each check before the dialog only shows a message and returns without touching the grid
        /// or the database.
        /// </summary>
        private void chequeAPrazoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Verifique se o rádio 'Pagos' ou 'Todos' está marcado
            if (radioPagos.Checked || radioTodos.Checked)
            {
                // When the list shows paid or all titles, the handler stops here, so rows that may
                // already be settled are never settled again.
                MessageBox.Show("Verifique se os títulos estão baixados!");
            }
            // Verifique se um título foi selecionado para baixar
            else if (valorselecionado <= 0)
            {
                // A selected total of zero or less stops the handler before any row is inspected.
                MessageBox.Show("Selecione um título para efetuar a baixa!");
            }
            else if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataValida))
            {
                // The date is only validated here; it is parsed again further down to build the
                // yyyy-MM-dd text used in SQL.
                MessageBox.Show("Data inválida!");
            }
            else
            {
                // Verifica se há pelo menos uma linha selecionada com valor negativo na coluna de número 6
                bool valorNegativo = false;

                // A checked row whose column 6 text cannot be parsed as a decimal is skipped, so
                // it never blocks the settlement.
                foreach (DataGridViewRow row in dgvCliente.Rows)
                {
                    // Usando a coluna índice 0 para verificar se a linha está selecionada
                    bool selecionado = Convert.ToBoolean(row.Cells[0].Value);

                    // Se a linha estiver selecionada, verifica o valor da coluna 6
                    if (selecionado)
                    {
                        decimal valorColuna6;

                        // Tentando converter o valor da célula para decimal
                        if (decimal.TryParse(row.Cells[6].Value?.ToString(), out valorColuna6))
                        {
                            // Se o valor for menor que 0, marca que há título de crédito selecionado
                            if (valorColuna6 < 0)
                            {
                                valorNegativo = true;
                                break; // Para o loop, pois basta uma linha selecionada com valor negativo para dar erro
                            }
                        }
                    }
                }

                // Se alguma linha selecionada tiver valor negativo na coluna 6, exibe a mensagem de erro
                if (valorNegativo)
                {
                    // Nothing is written when a negative title is checked; the user must uncheck
                    // it before settling with a check.
                    MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                }
                else
                {
                    // Continua com a lógica de abrir a tela para forma de pagamento e baixa
                    Aplicacoes.FormaPagamentoBaixaReceber baixar = new Aplicacoes.FormaPagamentoBaixaReceber(this.codigoempresa, valorselecionado, valorselecionadocomjuros, "CHP", this.txbCodCliente.Text, this.valorjuros, this.txbTerminal.Text);
                    // The dialog receives "CHP" as the payment type, the selected total with and
                    // without interest, the interest and the terminal; it is modal, so execution
                    // resumes only after it closes.
                    baixar.ShowDialog();

                    // Every amount below (paid value, discount, surcharge, change, check details)
                    // comes from this object, as filled in by the dialog.
                    this.baixa = baixar.baixa; // Variável responsável por recuperar os valores digitados na tela

                    // When the dialog leaves TotalBaixaDIN at zero or below, nothing further
                    // happens and no row is written.
                    if (this.baixa.TotalBaixaDIN > 0)
                    {
                        // The register check comes before any write, so a closed register leaves
                        // the grid and the database unchanged.
                        if (this.verificarcaixaaberto() == false)
                        {
                            MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                            return;
                        }

                        // Lógica para baixar
                        var dataBaixa = this.txbDataAtual.Text;
                        // Dates are turned into yyyy-MM-dd text because they are concatenated
                        // straight into SQL literals.
                        dataBaixa = DateTime.Parse(this.txbDataAtual.Text).ToString("yyyy-MM-dd");

                        var bomPara = this.baixa.BomParaCHP;
                        // BomParaCHP is the date the check can be cashed; it becomes the
                        // DataVencimento of the check receivable inserted near the end, and Parse
                        // throws if the dialog returned text that is not a date.
                        bomPara = DateTime.Parse(this.baixa.BomParaCHP).ToString("yyyy-MM-dd");

                        // Under a culture such as pt-BR, 1234.5 formats as "1.234,50"; dropping
                        // the dots and turning the comma into a dot gives "1234.50" for the SQL
                        // literal.
                        string valorReal = this.baixa.TotalBaixaDIN.ToString("N2");
                        valorReal = valorReal.Replace(".", "");
                        valorReal = valorReal.Replace(',', '.');
                        this.valorliquido = this.baixa.ValorLiquido;

                        // valorPagoDividido keeps the paid amount unchanged for the comparison
                        // after the loop, while cp is the running remainder that each settled row
                        // consumes.
                        float valorPagoDividido = this.baixa.ValorPagoDIN;
                        float cp = this.baixa.ValorPagoDIN;

                        this.progressBar1.Minimum = 0;
                        // The maximum is Count - 1 because index starts at 0 and is assigned
                        // before it is incremented, so the last row sets the bar to Count - 1.
                        this.progressBar1.Maximum = this.dgvCliente.Rows.Count - 1;

                        // The original total is the denominator used to prorate the discount or
                        // surcharge across the settled rows.
                        float originalValue = this.baixa.ValorOriginal;
                        float descontoValue = this.baixa.Desconto;
                        float acrescimoValue = this.baixa.Acrescimo;

                        // A zero paid amount ends the handler with a message and no writes, even
                        // though the dialog reported a positive total.
                        if (valorPagoDividido <= 0)
                        {
                            MessageBox.Show("Valor pago não pode ser zero!!!");
                        }
                        else
                        {
                            int index = 0;
                            // qtdTitulos counts every originally checked row the loop reaches,
                            // including any the settle condition skips, and is passed to the
                            // printing routine.
                            int qtdTitulos = 0;
                            foreach (DataGridViewRow row in this.dgvCliente.Rows)
                            {
                                this.progressBar1.Value = index;
                                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                                // This inverts every visited row's checkbox: a checked row (true)
                                // becomes false, while an unchecked or null row becomes true, so
                                // after the loop the previously unchecked rows appear checked.
                                cell.Value = !(cell.Value != null && (bool)cell.Value);
                                object obj = cell.Value;
                                // Only rows that read false after the inversion, which are the
                                // rows the user had checked, are processed.
                                if (obj is bool && !(bool)obj)
                                {
                                    qtdTitulos = qtdTitulos + 1;
                                    // Column 2 holds the receivable code; it is used in the WHERE
                                    // clause of the updates and is added to the code list stored
                                    // with the settlement.
                                    int codigoReceber = int.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString());
                                    string valorStr = this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString();
                                    valorStr = valorStr.Replace(".", "");
                                    valorStr = valorStr.Replace(',', '.');
                                    string dataPagamento = this.dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString();
                                    // The due date from column 5 is saved in
                                    // DataVencimentoAnterior by both the partial and the full
                                    // update.
                                    dataPagamento = DateTime.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                                    // Rows are settled while payment remains (cp > 0), or once cp
                                    // reaches zero or below when the discount covers the whole
                                    // row. Other remaining checked rows are left untouched.
                                    if (cp > 0f || (this.baixa.Desconto > 0f && Math.Round((double)(cp + this.baixa.Desconto), 2) >= double.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()))) // Verificação de baixa parcial na coluna da grid de baixa
                                    {
                                        // The code is appended before the partial-or-full
                                        // decision, so a partially paid title is listed too; the
                                        // trailing comma is removed after the loop.
                                        this.codigoselecionado = this.codigoselecionado + this.dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString() + ",";
                                        // Lógica para realizar a baixa parcial um título e gerar outro para manter em aberto com o valor restante //
                                        double valorDisponivel = Math.Round((double)(cp + this.baixa.Desconto), 2);
                                        double valorTitulo = double.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString());
                                        // With cp 100, no discount and a title of 150, the
                                        // available 100 is less than 150, so this title is only
                                        // partly paid and a new one is opened for the remaining
                                        // 50.
                                        if (valorTitulo > valorDisponivel)
                                        {
                                            int codigoTitulo = int.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString());
                                            string dataEmissao = this.dgvCliente.Rows[cell.RowIndex].Cells[4].Value.ToString();
                                            dataEmissao = DateTime.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");
                                            string dataVencimentoTitulo = this.dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString();
                                            dataVencimentoTitulo = DateTime.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");
                                            // cp is formatted without "N2"; for example, 100.5
                                            // under pt-BR gives "100,5", which becomes "100.5".
                                            string valorRestanteStr = cp.ToString();
                                            valorRestanteStr = valorRestanteStr.Replace(".", "");
                                            valorRestanteStr = valorRestanteStr.Replace(',', '.');
                                            // restanteTitulo is the open remainder (title minus cp and the
                                            // discount) that goes into the new receivable below.
                                            float restanteTitulo = float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) - cp - descontoValue;
                                            // With a title of 150, cp 100 and a discount of 10,
                                            // the remainder is 40, and that is the Valor of the
                                            // new receivable.
                                            string restanteTituloStr = restanteTitulo.ToString();
                                            restanteTituloStr = restanteTituloStr.Replace(".", "");
                                            restanteTituloStr = restanteTituloStr.Replace(',', '.');
                                            float num4 = float.Parse(restanteTituloStr);
                                            this.conn.conectar();
                                            // The original title is rewritten so that both Valor
                                            // and ValorPago equal cp, leaving it fully paid at the
                                            // amount actually received.
                                            this.comando.CommandText = "update ContaReceber set Valor = '" + valorRestanteStr + "', DataPagamento = '" + dataBaixa + "', ValorPago = '" + valorRestanteStr + "', TipoPagamento = 'CRD', DataVencimentoAnterior = '" + dataPagamento + "', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo =   " + codigoReceber;
                                            this.comando.Parameters.Clear();
                                            this.comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                            this.comando.ExecuteNonQuery();
                                            this.conn.desconectar();
                                            this.conn.conectar();
                                            // The account type of the original title is read so
                                            // the remainder receivable is created with the same
                                            // type.
                                            this.comando.CommandText = "select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = '" + codigoTitulo + "'";
                                            SqlDataReader sqlDataReader = this.comando.ExecuteReader();
                                            sqlDataReader.Read();
                                            int codTipoConta = int.Parse(sqlDataReader["CodTipoConta"].ToString());
                                            string nomeTipoConta = sqlDataReader["NomeTipoConta"].ToString();
                                            this.conn.desconectar();
                                            this.conn.desconectar();
                                            this.conn.conectar();
                                            // The remainder keeps the original emission date, due
                                            // date, installment numbers (columns 8 and 9) and sale
                                            // code (column 3), and its Observacao names the
                                            // original title code.
                                            this.comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES ('" + codTipoConta + "', @NomeTipoConta,'" + dataEmissao + "', '" + dataVencimentoTitulo + "', @CodCliente, @NomeCliente, '" + restanteTituloStr + "', @Parcela, @TotalParcela, 'RESTANTE DO TÍTULO " + codigoTitulo + "','CRD' , '" + this.codigoempresa + "', getdate(), @Usuario, @CodVendaC)";
                                            this.comando.Parameters.Clear();
                                            this.comando.Parameters.AddWithValue("@NomeTipoConta", nomeTipoConta);
                                            this.comando.Parameters.AddWithValue("@CodCliente", this.txbCodCliente.Text);
                                            this.comando.Parameters.AddWithValue("@NomeCliente", this.txbNomeCliente.Text);
                                            this.comando.Parameters.AddWithValue("@Parcela", this.dgvCliente.Rows[cell.RowIndex].Cells[8].Value.ToString());
                                            this.comando.Parameters.AddWithValue("@TotalParcela", this.dgvCliente.Rows[cell.RowIndex].Cells[9].Value.ToString());
                                            this.comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                            this.comando.Parameters.AddWithValue("@CodVendaC", this.dgvCliente.Rows[cell.RowIndex].Cells[3].Value.ToString());
                                            this.comando.ExecuteNonQuery();
                                            this.conn.desconectar();
                                            // The loop ends here, so later rows are neither
                                            // settled nor have their checkbox inverted, since the
                                            // whole payment has been used.
                                            break;
                                        }
                                        else
                                        {
                                            // cp can reach zero or below when the discount
                                            // completes the payment: with cp 50, discount 10 and
                                            // titles of 50 and 8, the first leaves cp at 0, the
                                            // second still passes (0 + 10 >= 8) and leaves cp at
                                            // -8, and a further title of 5 fails (-8 + 10 < 5).
                                            cp = cp - float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString());
                                            string valorpago = "";

                                            // When both a discount and a surcharge are positive,
                                            // only the discount is applied.
                                            if (this.baixa.Desconto > 0f) // Caso seja feito baixa com desconto, recalculo o valor do título para ficar coerente com o valor pago! //
                                            {
                                                // The discount is split in proportion to each
                                                // title's share of the original total: a title of 60
                                                // with a discount of 10 on an original 200 gets 3,
                                                // so ValorPago is 57.00.
                                                float num2b = (float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) * descontoValue) / originalValue;
                                                valorpago = (float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) - num2b).ToString("N2");
                                                valorpago = valorpago.Replace(".", "");
                                                valorpago = valorpago.Replace(',', '.');
                                            }
                                            else if (this.baixa.Acrescimo > 0f)  // Caso seja feito baixa com acrescimo, recalculo o valor do título para ficar coerente com o valor pago! //
                                            {
                                                // The surcharge is prorated the same way: a title of
                                                // 60 with a surcharge of 10 on an original 200 gets
                                                // 3, so ValorPago is 63.00.
                                                float num2b = (float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) * acrescimoValue) / originalValue;
                                                valorpago = (float.Parse(this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) + num2b).ToString("N2");
                                                valorpago = valorpago.Replace(".", "");
                                                valorpago = valorpago.Replace(',', '.');
                                            }
                                            else // Caso não tenha nenhum dos 2, mantenho o valor original do título! //
                                            {
                                                // The grid text is used as-is, with its thousands
                                                // dots removed and its decimal comma turned into a
                                                // dot.
                                                valorpago = this.dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString();
                                                valorpago = valorpago.Replace(".", "");
                                                valorpago = valorpago.Replace(',', '.');
                                            }
                                            this.conn.desconectar();
                                            this.conn.conectar();
                                            // A full settlement keeps the title's Valor and only
                                            // records the payment date, the amount paid and the
                                            // type CRD.
                                            this.comando.CommandText = "update ContaReceber set DataPagamento = '" + dataBaixa + "', ValorPago = '" + valorpago + "', TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, DataVencimentoAnterior = '" + dataPagamento + "' where codigo =   " + codigoReceber;
                                            this.comando.Parameters.Clear();
                                            this.comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                            this.comando.ExecuteNonQuery();
                                            this.conn.desconectar();
                                        }
                                    }
                                }
                                // index advances for every visited row, processed or not, so the
                                // progress bar follows the grid position.
                                ++index;
                            }

                            // The credit step runs only when the flag is exactly "S" and the
                            // dialog reports change marked "Restante" together with a positive
                            // surcharge.
                            if (this.pdPermiteBaixaParcialAcrescimo == "S") // Se a empresa permite baixa parcial com acréscimo, o restante do acréscimo vira crédito do cliente //
                            {
                                if (this.baixa.Troco > 0f)
                                {
                                    if (this.baixa.TrocoRestante == "Restante")
                                    {
                                        if (this.baixa.Acrescimo > 0f)
                                        {
                                            float troco = this.baixa.Troco;
                                            float credito = this.baixa.Acrescimo;
                                            // The credit is the smaller of change and surcharge:
                                            // change 15 with surcharge 10 gives 10, and change 8
                                            // with surcharge 10 gives 8.
                                            if (troco > credito)
                                                credito = this.baixa.Acrescimo;
                                            else
                                                credito = this.baixa.Troco;
                                            string valorCredito = credito.ToString("N2");
                                            valorCredito = valorCredito.Replace(".", "");
                                            valorCredito = valorCredito.Replace(',', '.');
                                            //Lógica para provisionar o dinheiro restante do acrescimo como crédito do cliente para vendas futuras //
                                            string dataMovimento = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                            string dataVencimento = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                            this.conn.desconectar();
                                            this.conn.conectar();
                                            // The credit is stored as type 1 "VENDA", installment
                                            // 1 of 1, paid type CRD, for the same customer.
                                            this.comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA','" + dataMovimento + "', '" + dataVencimento + "', @CodCliente, @NomeCliente, '" + valorCredito + "', '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , '" + this.codigoempresa + "', getdate(), @Usuario)";
                                            this.comando.Parameters.Clear();
                                            this.comando.Parameters.AddWithValue("@CodCliente", this.txbCodCliente.Text);
                                            this.comando.Parameters.AddWithValue("@NomeCliente", this.txbNomeCliente.Text);
                                            this.comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                            this.comando.ExecuteNonQuery();
                                            this.conn.desconectar();
                                        }
                                    }
                                }
                            }

                            // Removes the trailing comma, so "12,15," becomes "12,15";
                            // String.Remove with Length - 1 needs at least one character, and the
                            // first checked row always adds one because cp starts above zero.
                            this.codigoselecionado = this.codigoselecionado.Remove(this.codigoselecionado.Length - 1);
                            this.conn.desconectar();
                            // This looks up the open register ('A') for this terminal and company,
                            // and its code is stored on the cash movement and the settlement.
                            string buscaCaixa = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = '" + this.codigoempresa + "'";
                            SqlConnection connection = this.conn.conectar();
                            SqlCommand command = new SqlCommand(buscaCaixa, connection);
                            command.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
                            this.conn.conectar();
                            SqlDataReader reader = command.ExecuteReader();
                            if (reader.HasRows)
                            {
                                // When several rows match, the last one read wins; when none
                                // match, CodigoCaixa keeps whatever value it already had.
                                while (reader.Read())
                                    this.CodigoCaixa = Convert.ToString(reader["Codigo"]);
                                this.conn.desconectar();
                            }
                            // The recorded check amount is the smaller of the paid amount and the
                            // dialog total: a total of 120 with 100 paid records 100.
                            if (valorPagoDividido <= this.baixa.TotalBaixaDIN)
                            {
                                string TotalBaixaDINs = valorPagoDividido.ToString();
                                TotalBaixaDINs = TotalBaixaDINs.Replace(".", "");
                                TotalBaixaDINs = TotalBaixaDINs.Replace(',', '.');
                                valorReal = TotalBaixaDINs;
                            }
                            this.conn.desconectar();
                            this.conn.conectar();
                            // The check itself becomes a new receivable due on the BomPara date,
                            // carrying the check holder, bank data and sale code; scope_identity
                            // returns its new code.
                            this.comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Troco) VALUES ('1','VENDA', getdate(), '" + bomPara + "', @CodCliente, @NomeCliente, '" + valorReal + "', '1', '1', 'BAIXA RECEBIMENTO', 'CHP', @CPFCHP, @AgenciaCHP, @ContaCHP, @NumeroChequeCHP, @NomeCHP, '" + this.codigoempresa + "', '" + this.codigovenda + "', getdate(), @UsuarioBaixa, 0); select cast(scope_identity() as int)";
                            this.comando.Parameters.Clear();
                            this.comando.Parameters.AddWithValue("@CodCliente", this.txbCodCliente.Text);
                            this.comando.Parameters.AddWithValue("@NomeCliente", this.txbNomeCliente.Text);
                            this.comando.Parameters.AddWithValue("@CPFCHP", this.baixa.CPFCHP ?? "");
                            this.comando.Parameters.AddWithValue("@AgenciaCHP", this.baixa.AgenciaCHP ?? "");
                            this.comando.Parameters.AddWithValue("@ContaCHP", this.baixa.ContaCHP ?? "");
                            this.comando.Parameters.AddWithValue("@NumeroChequeCHP", this.baixa.NumeroChequeCHP ?? "");
                            this.comando.Parameters.AddWithValue("@NomeCHP", this.baixa.NomeCHP ?? "");
                            this.comando.Parameters.AddWithValue("@UsuarioBaixa", this.baixa.usuarioBaixa ?? "");
                            // The new check code must be read here because the BaixaReceber insert
                            // below stores it in TituloCHPGerado.
                            int codigocheque = Convert.ToInt32(this.comando.ExecuteScalar());
                            this.conn.desconectar();
                            // Surcharge and discount go through the same dot and comma swap as the
                            // other amounts before being concatenated into the settlement insert.
                            string acrescimo = acrescimoValue.ToString();
                            acrescimo = acrescimo.Replace(".", "");
                            acrescimo = acrescimo.Replace(',', '.');
                            string Desconto = descontoValue.ToString();
                            Desconto = Desconto.Replace(".", "");
                            Desconto = Desconto.Replace(',', '.');
                            this.conn.desconectar();
                            this.conn.conectar();
                            // The cash movement records the check amount in the CHP column and the
                            // comma-separated list of settled titles in CodReceber.
                            this.comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodCli, NomeCli, CodReceber, DataHora, Historico) VALUES (@CodCaixaC, 'RECEBIMENTO','" + valorReal + "', @Terminal, @CodCliente, @NomeCliente,  '" + this.codigoselecionado + "', getdate(), @Historico)";
                            this.comando.Parameters.Clear();
                            this.comando.Parameters.AddWithValue("@CodCaixaC", this.CodigoCaixa ?? "");
                            this.comando.Parameters.AddWithValue("@Terminal", this.txbTerminal.Text);
                            this.comando.Parameters.AddWithValue("@CodCliente", this.txbCodCliente.Text);
                            this.comando.Parameters.AddWithValue("@NomeCliente", this.txbNomeCliente.Text);
                            this.comando.Parameters.AddWithValue("@Historico", "RECEB. " + this.txbCodCliente.Text + "-" + this.txbNomeCliente.Text);
                            this.comando.ExecuteNonQuery();
                            this.conn.desconectar();
                            this.conn.conectar();
                            // The settlement record links the open register, the amounts, the
                            // title list and the generated check code, and it starts as not
                            // reversed ('N').
                            this.comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa, TituloCHPGerado) values (getdate(), @CodCaixaC, '" + valorReal + "', 'CHP', '" + acrescimo + "', '" + Desconto + "', @CodCliente, @NomeCliente, 'N', '" + this.codigoselecionado + "', @UsuarioBaixa, '" + this.codigoempresa + "', getdate(), '" + codigocheque + "'); select cast(scope_identity() as int)";
                            this.comando.Parameters.Clear();
                            this.comando.Parameters.AddWithValue("@CodCaixaC", this.CodigoCaixa ?? "");
                            this.comando.Parameters.AddWithValue("@CodCliente", this.txbCodCliente.Text);
                            this.comando.Parameters.AddWithValue("@NomeCliente", this.txbNomeCliente.Text);
                            this.comando.Parameters.AddWithValue("@UsuarioBaixa", this.baixa.usuarioBaixa ?? "");
                            // The new settlement code is passed to the printing routine together
                            // with the title count.
                            codigobaixareceber = Convert.ToInt32(this.comando.ExecuteScalar());
                            this.conn.desconectar();
                            // The shared payment-type setting is set to "CHP" before printing is
                            // called.
                            parametros.formapagamentopdv2 = "CHP";

                            impressaobaixa(qtdTitulos, codigobaixareceber);

                            // The receivables are reloaded after all writes, so the grid reflects
                            // the paid, reduced and newly created titles.
                            this.buscaReceber();  // Buscando novamente o Receber

                            // When chkTitulo is checked, the reloaded grid is emptied and the
                            // totals are recomputed for an empty list.
                            if (this.chkTitulo.Checked)
                            {
                                this.dgvCliente.Rows.Clear();
                                this.atualizaTotais();
                            }
                            // The sale total is reset and the screen is cleared before the closing
                            // message is shown.
                            this.valortotalvenda = 0.0f;
                            this.limpatela();
                            this.mensagemfinal();
                        }
                    }
                }
            }
        }
    }
}
