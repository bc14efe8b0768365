using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        /// <summary>The table-service program opens the window with a third flag that nothing here reads.</summary>
        public BaixaReceber(Int32 codigoempresa, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter, bool consumer) : this(codigoempresa, posPrinter)
        {
        }

        /// <summary>
        /// Loads the customer's titles in the period into the grid: open ones (no payment date and
        /// no paid value), paid ones or all, by the radio buttons. Cheque, card, PIX and ticket
        /// titles the write-offs generate are not the customer's debts and stay out. Open titles
        /// past their due date get the interest and fine of the FINANCEIRO parameters, as the
        /// collection window computes them. Columns: 0 selection, 1 situation, 2 title, 3 sale,
        /// 4 issue, 5 due date, 6 value, 7 value with interest, 8 and 9 instalment and count,
        /// 10 payment date, 11 paid, 12 interest, 13 debit/credit, 14 service order.
        /// </summary>
        private void buscaReceber()
        {
            dgvCliente.Rows.Clear();
            valorselecionado = 0;
            valorselecionadocomjuros = 0;
            valorjuros = 0;
            if (txbCodCliente.Text == "")
            {
                atualizaTotais();
                return;
            }

            string filtro = " and DataPagamento is null and ValorPago is null";
            if (radioPagos.Checked) filtro = " and (DataPagamento is not null or ValorPago is not null)";
            if (radioTodos.Checked) filtro = "";
            string ordem = pdOrdemBuscaReceber == "M" ? "DataMovimento" : "DataVencimento";

            conn.desconectar();
            string sql = "select Codigo, isnull(CodVendaC, 0) as CodVendaC, DataMovimento, DataVencimento, isnull(Valor, 0) as Valor, isnull(Parcela, 1) as Parcela, isnull(TotalParcela, 1) as TotalParcela, " +
                         "DataPagamento, ValorPago, isnull(DebitoCredito, 'D') as DebitoCredito, isnull(CodOrdemServicoC, 0) as CodOrdemServicoC from ContaReceber " +
                         "where CodCliente = @CodCliente and DataVencimento >= @Inicio and DataVencimento < @Fim and isnull(TipoPagamento, 'CRD') not in ('CHV', 'CHP', 'CRC', 'PIX', 'TKT')" + filtro +
                         " order by " + ordem + ", Codigo";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
            cmd.Parameters.AddWithValue("@Inicio", DateTime.Parse(dateInicio.Text).ToString("yyyy-MM-dd"));
            cmd.Parameters.AddWithValue("@Fim", DateTime.Parse(dateFim.Text).AddDays(1).ToString("yyyy-MM-dd"));
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                decimal valor = Convert.ToDecimal(dr["Valor"]);
                DateTime vencimento = Convert.ToDateTime(dr["DataVencimento"]);
                bool pago = dr["DataPagamento"] != DBNull.Value || dr["ValorPago"] != DBNull.Value;
                int dias = (DateTime.Today - vencimento.Date).Days;
                decimal acrescimo = 0;
                if (!pago && valor > 0)
                {
                    decimal resultado = 0;
                    if (jurosreceber > 0 && dias > (decimal)diasiniciocobrancajutos)
                    {
                        resultado = valor * (1 + jurosreceber / 30 / 100 * dias);
                        acrescimo = resultado - valor;
                    }
                    if (percentualmulta > 0 && dias > (decimal)diascobrancamulta)
                    {
                        if (resultado == 0) resultado = valor;
                        resultado += valor * percentualmulta / 100;
                        acrescimo = resultado - valor;
                    }
                    acrescimo = Math.Round(acrescimo, 2);
                }
                string situacao = pago ? "PAG" : dias > 0 ? "ATZ" : "DIA";
                dgvCliente.Rows.Add(false, situacao, dr["Codigo"].ToString(), dr["CodVendaC"].ToString(),
                    dr["DataMovimento"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DataMovimento"]).ToString("dd/MM/yyyy"),
                    vencimento.ToString("dd/MM/yyyy"), valor.ToString("N2"), (valor + acrescimo).ToString("N2"),
                    dr["Parcela"].ToString(), dr["TotalParcela"].ToString(),
                    dr["DataPagamento"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DataPagamento"]).ToString("dd/MM/yyyy"),
                    dr["ValorPago"] == DBNull.Value ? "" : Convert.ToDecimal(dr["ValorPago"]).ToString("N2"),
                    acrescimo.ToString("N2"), dr["DebitoCredito"].ToString(), dr["CodOrdemServicoC"].ToString());
            }
            conn.desconectar();
            dgvCliente.ClearSelection();
            atualizaTotais();
        }

        /// <summary>Totals of the grid (value and value with interest) and of the selection.</summary>
        private void atualizaTotais()
        {
            decimal total = 0, totaljuros = 0;
            foreach (DataGridViewRow row in dgvCliente.Rows)
            {
                total += decimal.Parse(row.Cells[6].Value.ToString());
                totaljuros += decimal.Parse(row.Cells[7].Value.ToString());
            }
            valortotalvenda = (float)total;
            lblTotal.Text = total.ToString("N2");
            lblTotalJuros.Text = totaljuros.ToString("N2");
            lblValorSelecinado.Text = valorselecionado.ToString("N2");
            lblValorSelecionadoJuros.Text = valorselecionadocomjuros.ToString("N2");
        }

        /// <summary>Open till of this terminal and company; CodigoCaixa keeps its value if none is open.</summary>
        private void buscaCodigoCaixa()
        {
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp", conn.conectar());
            cmd.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            cmd.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                CodigoCaixa = dr["Codigo"].ToString();
            conn.desconectar();
        }
    }
}
