/*
 * Shows and edits the movements of one bank account. buscaMovimetacao fills the grid row by row
 * with a running balance, then loads three totals from separate SUM queries, and each handler that
 * writes data calls it again. CellClick copies the clicked row into the selection fields that the
 * clear, unclear, reversal and info handlers read. All queries go through conn, and most updates
 * reuse the single comando, whose connection is set by Load and by the total methods. For accounts
 * of bank INTER, a CSV import turns new outgoing statement lines into payables with linked debit
 * movements.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Principal.Classes;
using Principal.Aplicacoes;
using Principal.Variaveis;

namespace Principal
{
	/// <summary>
	/// Statement screen for one bank account: running balances, totals, clearing, reversal and CSV
	/// import. The selected row's data is kept in fields filled by CellClick.
	/// </summary>
	public class MovimentacaoBancaria : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows are added by hand in buscaMovimetacao, not bound to a data source, and their values
		/// are read back by column index in CellClick and BuscarCodigoNoDataGridView, so the column
		/// order set in InitializeComponent must match the Rows.Add calls.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvMovimentacao;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txbCodConta;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnBuscar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnMovimentacoes;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dinheiroToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem;
		private System.Windows.Forms.Button brtInfoLancamento;
		private System.Windows.Forms.Button btnDescompensar;
		/// <summary>
		/// Wired to BtnEstornoClick in InitializeComponent, with the caption "Estorna Lançamento".
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.Button btnPainel;
		/// <summary>
		/// These three disabled text boxes show saldoacompensar, saldonaoconciliado and
		/// saldoconciliado formatted as N2. Only buscaMovimetacao writes them, and only after a
		/// load that found at least one row.
		/// </summary>
		private System.Windows.Forms.TextBox lblTotalCompensar;
		private System.Windows.Forms.TextBox lblTotalNaoConciliado;
		private System.Windows.Forms.TextBox lblTotalConciliado;
		private System.Windows.Forms.Button btnLimpaEstorno;
		private System.Windows.Forms.DataGridViewTextBoxColumn CodMovimentacao;
		private System.Windows.Forms.DataGridViewTextBoxColumn Doc;
		private System.Windows.Forms.DataGridViewTextBoxColumn Status;
		private System.Windows.Forms.DataGridViewTextBoxColumn DtaCompVenc;
		private System.Windows.Forms.DataGridViewTextBoxColumn ClienteFornecedor;
		private System.Windows.Forms.DataGridViewTextBoxColumn SaldoAnterior;
		private System.Windows.Forms.DataGridViewTextBoxColumn Pagamento;
		private System.Windows.Forms.DataGridViewTextBoxColumn Recebimento;
		private System.Windows.Forms.DataGridViewTextBoxColumn Saldo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Pag;
		private System.Windows.Forms.DataGridViewTextBoxColumn TitulosBaixa;
		private System.Windows.Forms.DataGridViewTextBoxColumn Estornado;
		private System.Windows.Forms.ToolStripMenuItem buscarPeloCódigoPagarToolStripMenuItem;
		/// <summary>
		/// A Label rather than a text box. The constructor and txbNomeConta_Leave set its text, and
		/// BtnMovimentacoesClick passes it on as the account name.
		/// </summary>
		private System.Windows.Forms.Label txbNomeConta;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnImportarArquivo;
		
		/// <summary>
		/// The single connection helper behind every query in this form. Each query is wrapped in
		/// desconectar, conectar, execute, desconectar, so no reader is expected to stay open from
		/// one query to the next.
		/// </summary>
		Conexao conn = new Conexao();
		SqlCommand comando = new SqlCommand();
		
		/// <summary>
		/// Net totals, credits minus debits, over non-reversed movements: cleared only, all of
		/// them, and uncleared only. They are recomputed on every load by the three busca methods.
		/// </summary>
		decimal saldoconciliado = 0;
		decimal saldonaoconciliado = 0;
		decimal saldoacompensar = 0;
		
		/// <summary>
		/// Filled by dgvMovimentacao_CellClick. A value of 0 means no row is selected, and every
		/// action button checks for it first.
		/// </summary>
		int codigomovimentacao = 0;
		string nomeclientefornecedor = "";
		string datavencimento = "";
		/// <summary>
		/// The balance before the current row while buscaMovimetacao builds the grid. It is reset
		/// to 0 at the start of each load.
		/// </summary>
		decimal saldoant = 0;
		decimal receber = 0;
		decimal pagar = 0;
		/// <summary>
		/// Chooses the reversal path in BtnEstornoClick: a value above 0 reopens that ContaPagar,
		/// and -1 reopens the receivables listed in titulosbaixados.
		/// </summary>
		int codigopagarreceber = 0;
		string titulosbaixados = "";
		/// <summary>
		/// True when the selected row's Compensado is 'S'. The double-click handler refuses to
		/// clear such a row again.
		/// </summary>
		bool compensado = false;
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// The constructor loads the grid before the Load event runs. This works because each total
		/// method sets comando.Connection itself instead of relying on Load.
		/// </summary>
		public MovimentacaoBancaria(string codigoconta, string nomeconta)
		{
			InitializeComponent();
			
			// The account comes from the caller, and the movements load at once.
			txbCodConta.Text = codigoconta;
			txbNomeConta.Text = nomeconta;
			
			buscaMovimetacao();
		}
		
		void Txb_nomeKeyDown(object sender, KeyEventArgs e)
		{
			
		}
		void MovimentacaoBancariaKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Esc closes the form. This works because KeyPreview lets
			// the form see keys before its controls.
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			
			if (e.KeyCode == Keys.Return)
			{
				// Enter moves to the next control and Shift+Enter to the previous one.
				SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
			}
		}
		void MovimentacaoBancariaKeyPress(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				// Swallows the Enter character so the focused control does not also act on it.
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Called after every change, so this is the single place that rebuilds both the grid and
		/// the totals. For example, with a credit of 100 followed by a debit of 30, the first row
		/// shows Saldo Ant 0.00, Rec 100.00 and Saldo 100.00, and the second shows Saldo Ant
		/// 100.00, Pag 30.00 and Saldo 70.00.
		/// </summary>
		void buscaMovimetacao()
		{
			if(txbCodConta.Text == "")
			{
				return;
			}
			else
			{
				// The rows were added by hand, so they are cleared here before the reload. Without
				// this, each load would append a second copy of every movement.
				dgvMovimentacao.DataSource = null;
				dgvMovimentacao.Rows.Clear();
				dgvMovimentacao.Refresh();
				
				try
				{
					//Busca a movimentação
					conn.desconectar();
					// Cleared rows ('S') sort before uncleared ones, then by due date and Codigo,
					// and the running balance follows that order. The amounts come back as text
					// with a comma as the decimal mark, so the decimal.Parse calls below depend on
					// the current culture reading a comma as the decimal separator.
					string myQuery = "SELECT Codigo, isnull(cheque,0) cheque, Compensado, convert(varchar, DataVencimento, 103) as DataVencimento, rtrim(ltrim(Historico)) Historico, isnull(REPLACE(SaldoAntComp, '.', ','),0) as SaldoAntComp, isnull(REPLACE(ValorMovimento, '.', ','),0) as ValorMovimento, isnull(CodContaPagar,0) CodContaPagar, TipoCreditoDebito, TitulosBaixa, Estornado FROM MovimentacaoBancaria where CodConta = @CodConta and isnull(OcultaEstorno, 'N') = 'N'  order by Compensado desc, MovimentacaoBancaria.DataVencimento, Codigo ";
					SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
					Executa.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
					conn.conectar();
					
					SqlDataReader reader;
					reader = Executa.ExecuteReader();
					// The balance starts at 0 on every load, so it is a sum of the listed
					// movements and not an opening balance stored on the account. Hidden reversal
					// pairs net to zero, so leaving them out does not change it.
					decimal saldofinal = 0;
					decimal credito;
					decimal debito;
					decimal debitocheque;
					saldoant = 0;
					
					// With no rows, this returns before the totals and scroll position are
					// updated, so the total boxes keep what they showed before.
					if (!reader.HasRows)
					{
						txbNomeConta.Focus();
						return;
					}
					
					if (reader.HasRows)
					{
						while (reader.Read())
						{
							credito = 0;
							debito = 0;
							debito = 0;
							
							// Any type other than "C" is treated as a debit.
							if(reader["TipoCreditoDebito"].ToString() == "C")
							{
								credito = decimal.Parse(reader["ValorMovimento"].ToString());
							}
							else
							{
								debito = decimal.Parse(reader["ValorMovimento"].ToString());
							}
							
							// This is the signed change of the row: positive for a credit and
							// negative for a debit.
							debitocheque = credito - debito;
							saldofinal = saldofinal + debitocheque;
							
							// The values follow the grid's column order: Codigo, cheque,
							// Compensado, date, history, previous balance, debit, credit, balance,
							// payable code, TitulosBaixa, Estornado. The amounts are stored as N2
							// text, and CellClick and CellFormatting parse that text back into
							// numbers.
							this.dgvMovimentacao.Rows.Add(System.Convert.ToInt32(reader["Codigo"].ToString()), System.Convert.ToInt32(reader["cheque"].ToString()), reader["Compensado"].ToString(), reader["DataVencimento"].ToString(), reader["Historico"].ToString(), saldoant.ToString("N2"), debito.ToString("N2"), credito.ToString("N2"), saldofinal.ToString("N2"), System.Convert.ToInt32(reader["CodContaPagar"].ToString()), reader["TitulosBaixa"].ToString(), reader["Estornado"].ToString());
							
							// Clearing the selection after each added row keeps the grid from
							// showing the first row as selected. Even so, the selection fields
							// change only on a click.
							dgvMovimentacao.ClearSelection();
								
							// A reversed movement is shown twice: once as entered, then as an
							// "EST: " row with credit and debit swapped. For example, a reversed
							// debit of 30 after a balance of 100 shows 70, then the EST row shows
							// a credit of 30 and 100 again, so the pair nets to zero.
							if(reader["Estornado"].ToString() == "S")
							{
								saldoant = saldofinal;
								
								if(reader["TipoCreditoDebito"].ToString() == "C")
								{
									debito = decimal.Parse(reader["ValorMovimento"].ToString());
									credito = 0;
								}
								else
								{
									credito = decimal.Parse(reader["ValorMovimento"].ToString());
									debito = 0;
								}
								
								debitocheque = credito - debito;
								saldofinal = saldofinal + debitocheque;
								
								this.dgvMovimentacao.Rows.Add(System.Convert.ToInt32(reader["Codigo"].ToString()), System.Convert.ToInt32(reader["cheque"].ToString()), reader["Compensado"].ToString(), reader["DataVencimento"].ToString(), "EST: " + reader["Historico"].ToString(), saldoant.ToString("N2"), debito.ToString("N2"), credito.ToString("N2"), saldofinal.ToString("N2"), System.Convert.ToInt32(reader["CodContaPagar"].ToString()), reader["TitulosBaixa"].ToString(), reader["Estornado"].ToString());
							
								dgvMovimentacao.ClearSelection();
							}
							
							// The new balance becomes the next row's Saldo Ant.
							saldoant = saldofinal;
						}
					}
				}
				catch (System.Exception ex)
				{
					// After an error, the rows read so far stay in the grid and the totals below
					// are still recomputed.
					MessageBox.Show(ex.Message);
				}
				
				// Order matters here: buscaSaldoNaoConciliado reads saldoconciliado, so
				// buscaSaldoConciliado must run before it.
				buscaSaldoCompensar();
				buscaSaldoConciliado();
				buscaSaldoNaoConciliado();
				lblTotalCompensar.Text = saldoacompensar.ToString("N2");
				lblTotalConciliado.Text = saldoconciliado.ToString("N2");
				lblTotalNaoConciliado.Text = saldonaoconciliado.ToString("N2");
				// Scrolls to the last row so the latest balance is visible.
				dgvMovimentacao.FirstDisplayedScrollingRowIndex = dgvMovimentacao.RowCount - 1;
				conn.desconectar();
			}
		}
		
		/// <summary>
		/// The Buscar menu item (F2) shares this handler.
		/// </summary>
		void BtnBuscarClick(object sender, EventArgs e)
		{
			buscaMovimetacao();
		}
		
		//Caculo buscaSaldoConciliado
		void buscaSaldoConciliado()
		{
			// Binds the shared command to the connection from conn. The later handlers that run
			// comando without setting Connection depend on this assignment, on the other total
			// methods, or on Load.
			comando.Connection = conn.conectar();
			
			conn.desconectar();
			
			conn.conectar();
			// Parameters are cleared only before the first query. The second query in this method
			// reuses the same @CodConta left on the shared comando.
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'S' and tipocreditodebito = 'C' and CodConta = @CodConta";
			comando.Parameters.Clear();
			comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
			SqlDataReader driCr = comando.ExecuteReader();
			// SUM wrapped in isnull always returns exactly one row, so Read is not checked, and an
			// account with no match reads as 0.
			driCr.Read();
			decimal saldocrconciliado = decimal.Parse(driCr["Valor"].ToString());
			conn.desconectar();
			
			conn.conectar();
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'S' and tipocreditodebito = 'D' and CodConta = @CodConta";
			SqlDataReader driDb = comando.ExecuteReader();
			driDb.Read();
			decimal saldodbconciliado = decimal.Parse(driDb["Valor"].ToString());
			conn.desconectar();
			
			// For example, cleared credits of 800 and cleared debits of 300 give 500.
			saldoconciliado = saldocrconciliado - saldodbconciliado;
		}
		
		//Caculo buscaSaldoCompensar
		void buscaSaldoCompensar()
		{
			comando.Connection = conn.conectar();
			
			conn.desconectar();
			
			conn.conectar();
			// As in buscaSaldoConciliado, the debit query below reuses the @CodConta parameter
			// added here.
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'N' and tipocreditodebito = 'C' and CodConta = @CodConta";
			comando.Parameters.Clear();
			comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
			SqlDataReader driCr1 = comando.ExecuteReader();
			driCr1.Read();
			decimal saldocr = decimal.Parse(driCr1["Valor"].ToString());
			conn.desconectar();
			
			conn.conectar();
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and Compensado = 'N' and tipocreditodebito = 'D' and CodConta = @CodConta";
			SqlDataReader driDb1 = comando.ExecuteReader();
			driDb1.Read();
			decimal saldodb = decimal.Parse(driDb1["Valor"].ToString());
			conn.desconectar();
			
			// For example, uncleared credits of 200 and uncleared debits of 50 give 150 still to
			// clear.
			saldoacompensar = saldocr - saldodb;
		}
		
		//Caculo buscaSaldoNaoConciliado
		void buscaSaldoNaoConciliado()
		{
			comando.Connection = conn.conectar();
			
			conn.desconectar();
			
			conn.conectar();
			// Unlike the two other total methods, this query has no Compensado filter, so it sums
			// every non-reversed movement.
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = @CodConta";
			// The debit query below reuses this @CodConta parameter.
			comando.Parameters.Clear();
			comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
			SqlDataReader driCr = comando.ExecuteReader();
			driCr.Read();
			decimal saldocrconciliado = decimal.Parse(driCr["Valor"].ToString());
			conn.desconectar();
			
			conn.desconectar();
			
			conn.conectar();
			comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = @CodConta";
			SqlDataReader driDb = comando.ExecuteReader();
			driDb.Read();
			decimal saldodbconciliado = decimal.Parse(driDb["Valor"].ToString());
			conn.desconectar();
			
			saldonaoconciliado = saldocrconciliado - saldodbconciliado;
			
			// This runs after buscaSaldoConciliado and compares with its result. When the total
			// over all movements equals the cleared total, the uncleared part nets to zero, so the
			// field shows 0 instead of repeating the cleared figure. For example, 500 cleared plus
			// uncleared +50 and -50 shows 0.
			if(saldonaoconciliado == saldoconciliado)
				saldonaoconciliado = 0;
			
		}
		/// <summary>
		/// Runs after the constructor has already loaded the grid. It points comando at a
		/// connection for handlers that run commands without setting one themselves.
		/// </summary>
		void MovimentacaoBancariaLoad(object sender, EventArgs e)
		{
			comando.Connection = conn.conectar();
		}
		
		/// <summary>
		/// Runs for each cell as it is painted. Status 'N' shows red and 'S' shows orange, the
		/// Saldo Ant column is always dark gray, and the Saldo colors follow its sign.
		/// </summary>
		void DgvMovimentacaoCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			//Status no início do grid
			if (e.Value != null &&
			    e.ColumnIndex == this.Status.Index && e.Value.Equals("N"))
			{
				e.CellStyle.BackColor = Color.Red;
				e.CellStyle.ForeColor = Color.White;
			}
			else if(e.Value != null &&
			        e.ColumnIndex == this.Status.Index && e.Value.Equals("S"))
			{
				e.CellStyle.BackColor = Color.Orange;
				e.CellStyle.ForeColor = Color.Black;
			}
			
			//Saldo anterior
			if (e.Value != null &&
			    e.ColumnIndex == this.SaldoAnterior.Index)
			{
				e.CellStyle.BackColor = Color.DarkGray;
				e.CellStyle.ForeColor = Color.Black;
			}
			
			//Estornado
			if (e.Value != null &&
			    e.ColumnIndex == this.Estornado.Index && e.Value.Equals("S"))
			{
				// A reversed row is greyed across all its cells, not just the Estornado column.
				DataGridViewRow row = dgvMovimentacao.Rows[e.RowIndex];
				
				// This writes the row's own style rather than the cell's, so it stays in place
				// until the rows are cleared by the next load.
				row.DefaultCellStyle.BackColor = Color.Gray;
				row.DefaultCellStyle.ForeColor = Color.White;
			}
			
			//Saldo
			if(e.ColumnIndex == this.Saldo.Index)
			{
				decimal valorSaldo = 0;
				// The Saldo cell holds N2 text, parsed with the current culture. Text that does
				// not parse is painted like a positive balance.
				bool valorValido = decimal.TryParse((string)e.Value, out valorSaldo);
				
				// For example, with a comma culture, "-12,50" is painted red, "0,00" yellow and
				// "40,00" dark gray.
				if (valorValido && valorSaldo < 0)
				{
					e.CellStyle.BackColor = Color.Red;
					e.CellStyle.ForeColor = Color.White;
				}
				else if (valorValido && valorSaldo == 0)
				{
					e.CellStyle.BackColor = Color.Yellow;
					e.CellStyle.ForeColor = Color.Black;
				}
				else
				{
					e.CellStyle.BackColor = Color.DarkGray;
					e.CellStyle.ForeColor = Color.Black;
				}
			}
		}
		
		//Botao Compensar
		void BtnCompensarClick(object sender, EventArgs e)
		{
			// This handler belongs to the "Info Lançamento" button. The movement code reaches
			// InformacoesMovimentacoesBancarias through parametros.codigomovimentacaobancaria, and
			// the grid is not reloaded after the dialog closes.
			if(codigomovimentacao == 0)
			{
				MessageBox.Show("Selecione um movimento para ser conciliado!");
			}
			else
			{
				parametros.codigomovimentacaobancaria = codigomovimentacao;
				InformacoesMovimentacoesBancarias Tela = new InformacoesMovimentacoesBancarias();
				Tela.ShowDialog();
			}
		}
		//Busca apenas quando o cliente clicar nas linhas
		void dgvMovimentacao_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			//Busca o codigo
			if (dgvMovimentacao.Rows.Count > 0 && e.RowIndex >= 0)
			{
				// Grid columns by index: 0 Codigo, 2 Compensado, 3 date, 4 history, 6 debit, 7
				// credit, 9 payable code (0 if none, -1 for receivables), 10 TitulosBaixa. The EST
				// copy of a row carries the same Codigo, so clicking either row selects the same
				// movement.
				codigomovimentacao = int.Parse(dgvMovimentacao.Rows[e.RowIndex].Cells[0].Value.ToString());
				// The history text in column 4 is what the confirmation messages and the reversal
				// log show as the client or supplier.
				nomeclientefornecedor = dgvMovimentacao.Rows[e.RowIndex].Cells[4].Value.ToString();
				datavencimento = dgvMovimentacao.Rows[e.RowIndex].Cells[3].Value.ToString();
				
				// A debit above zero marks a payment. Otherwise the row is treated as a receipt,
				// and its settled titles are kept for reversal.
				if(decimal.Parse(dgvMovimentacao.Rows[e.RowIndex].Cells[6].Value.ToString()) > 0)
					pagar = decimal.Parse(dgvMovimentacao.Rows[e.RowIndex].Cells[6].Value.ToString());
				else
				{
					receber = decimal.Parse(dgvMovimentacao.Rows[e.RowIndex].Cells[7].Value.ToString());
					titulosbaixados = dgvMovimentacao.Rows[e.RowIndex].Cells[10].Value.ToString();
				}
				
				// Column 9 can hold 0, a payable code or -1, and the value decides which branch
				// BtnEstornoClick takes.
				codigopagarreceber = int.Parse(dgvMovimentacao.Rows[e.RowIndex].Cells[9].Value.ToString());
				
				if(dgvMovimentacao.Rows[e.RowIndex].Cells[2].Value.ToString() == "S")
					compensado = true;
				else
					compensado = false;
				
				dgvMovimentacao.EndEdit();
			}
		}
		
		//Descompensar o movimento no banco
		void BtnDescompensarClick(object sender, EventArgs e)
		{
			// Unclearing is refused when no row is selected, and also when the time-window check
			// on the row's due date fails.
			if(codigomovimentacao == 0)
			{
				MessageBox.Show("Selecione um movimento para descompensar!");
			}
			else
			{
				Principal.Classes.MovimentacaoBancaria mvBancaria = new Principal.Classes.MovimentacaoBancaria();
				
				// The time-window check uses the row's due date here, the movement code when
				// reversing, and the chosen date when clearing.
				if(!mvBancaria.verificaMovimentacaoDentroPrazo("", "", parametros.CodEmpresa, "", "", datavencimento))
				{
					MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
					return;
				}
				
				// DialogResult.Yes.ToString() is "Yes", so the uppercase comparison matches the
				// Yes button.
				if(MessageBox.Show("Descompensar " + nomeclientefornecedor + " com vencimento " + datavencimento + " ?", "Bancos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
				{
					conn.desconectar();
					conn.conectar();
					// Only the flag is reset. DataCompensacao and DataVencimento keep the values
					// written when the row was cleared.
					comando.CommandText = "update MovimentacaoBancaria set Compensado = 'N' where Codigo = '" + codigomovimentacao.ToString() + "'";
					comando.ExecuteNonQuery();
					conn.desconectar();
					
					buscaMovimetacao();
					// Reset after the reload so the next action needs a new click on a row.
					codigomovimentacao = 0;
				}
				else
				{
					// Choosing No only shows this warning and changes nothing.
					MessageBox.Show("Cuidado, você pode alterar os valores do banco!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		
		//Abrir a tela de geracao de operacoes
		void BtnMovimentacoesClick(object sender, EventArgs e)
		{
			if(txbCodConta.Text == "")
			{
				MessageBox.Show("Busque uma conta para gerar operações!");
				txbNomeConta.Focus();
				return;
			}
			else
			{
				// The account reaches GerarOperacoesBancarias through parametros. The
				// Movimentações menu item (F5) shares this handler.
				parametros.codigoconta = System.Convert.ToInt32(txbCodConta.Text);
				parametros.nomeconta = txbNomeConta.Text;
				
				GerarOperacoesBancarias tela = new GerarOperacoesBancarias();
				tela.ShowDialog();
				
				// Reloads after the dialog closes so any change made there shows in the grid.
				buscaMovimetacao();
			}
		}
		
		//Estornar o lancamentos de contas pagar e receber e aplicacoes
		void BtnEstornoClick(object sender, EventArgs e)
		{
			// Reversal runs in this order: time-window check, confirmation, log entry,
			// CodigoOperacao lookup, release of the linked payable or receivables, marking the row
			// (and a transfer's partner) as reversed, deleting an open cash line, and finally the
			// reload.
			if(codigomovimentacao == 0)
			{
				MessageBox.Show("Selecione um movimento para ser estornado!");
			}
			else
			{
				Principal.Classes.MovimentacaoBancaria mvBancaria = new Principal.Classes.MovimentacaoBancaria();
				
				if(!mvBancaria.verificaMovimentacaoDentroPrazo("", "", parametros.CodEmpresa, codigomovimentacao.ToString(), "", ""))
				{
					MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
					return;
				}
				
				if(MessageBox.Show("Estornar " + nomeclientefornecedor + " com vencimento " + datavencimento + " ?", "Bancos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
				{
					conn.desconectar();
					InsereLog TelaAcesso = new InsereLog();
					// The log entry is written before any update in this reversal.
					TelaAcesso.insereLog(txbNomeConta.Text, " MOVIMENTACAOBANCARIA", "ESTORNOU", txbNomeConta.Text + " HISTÓRICO: " + nomeclientefornecedor + " VENCIMENTO: " + datavencimento + " REC: " + receber.ToString("N2") + " PAGAR: " + pagar.ToString("N2"));
					conn.desconectar();
					
					conn.conectar();
					// CodigoOperacao decides below whether a second movement is reversed as well.
					comando.CommandText = "SELECT CodigoOperacao FROM MovimentacaoBancaria where Codigo = '" + codigomovimentacao.ToString() + "'";
					SqlDataReader Valores = comando.ExecuteReader();
					Valores.Read();
					int codigooperacao = int.Parse(Valores["CodigoOperacao"].ToString());
					conn.desconectar();
					
					//Retira o código e banco do pagar
					if(pagar > 0 && codigopagarreceber > 0)
					{
						conn.desconectar();
						conn.conectar();
						comando.CommandText = "update ContaPagar set DataPagamento = null, ValorPago = null, CodConta = null, NomeConta = null where Codigo = '" + codigopagarreceber.ToString() + "'";
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					//Retira o código e banco do receber
					if(receber > 0 && codigopagarreceber == -1)
					{
						conn.desconectar();
						conn.conectar();
						// TitulosBaixa holds receivable codes separated by commas. For example,
						// "10, 12,15" becomes @Titulo0='10', @Titulo1='12' and @Titulo2='15'. When
						// the list is empty, the update is skipped.
						string[] titulos = titulosbaixados.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						List<string> nomesParametros = new List<string>();
						comando.Parameters.Clear();
						for (int i = 0; i < titulos.Length; i++)
						{
							string nomeParametro = "@Titulo" + i.ToString();
							nomesParametros.Add(nomeParametro);
							comando.Parameters.AddWithValue(nomeParametro, titulos[i].Trim());
						}
						if (nomesParametros.Count > 0)
						{
							comando.CommandText = "update ContaReceber set DataPagamento = null, ValorPago = null, CodConta = null where Codigo in (" + string.Join(", ", nomesParametros) + ")";
							comando.ExecuteNonQuery();
						}
						comando.Parameters.Clear();
						conn.desconectar();
					}
					
					//Verifica se movimento é uma transferencia caso for estorna tambem a outra linha
					if(codigooperacao == 4 || codigooperacao == 5)
					{
						// For example, reversing movement 120 with operation 4 also marks 121, and
						// reversing movement 121 with operation 5 also marks 120.
						if(codigooperacao == 4)
						{
							// Operation 4 pairs with the next Codigo and operation 5 with the
							// previous one. Both halves are marked reversed.
							int outraLinha = codigomovimentacao + 1;
							
							conn.desconectar();
							conn.conectar();
							comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S', DataHoraEstorno = getdate() where Codigo = '" + codigomovimentacao.ToString() + "'";
							comando.ExecuteNonQuery();
							conn.desconectar();
							
							conn.conectar();
							comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S', DataHoraEstorno = getdate() where Codigo = '" + outraLinha.ToString() + "'";
							comando.ExecuteNonQuery();
							conn.desconectar();
						}
						else
						{
							int outraLinha = codigomovimentacao - 1;
							
							conn.desconectar();
							conn.conectar();
							comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S' , DataHoraEstorno = getdate() where Codigo = '" + codigomovimentacao.ToString() + "'";
							comando.ExecuteNonQuery();
							conn.desconectar();
							
							conn.conectar();
							comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S' , DataHoraEstorno = getdate() where Codigo = '" + outraLinha.ToString() + "'";
							comando.ExecuteNonQuery();
							conn.desconectar();
						}
					}
					else
					{
						// Every other operation marks only the selected movement as reversed.
						conn.conectar();
						comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S' , DataHoraEstorno = getdate() where Codigo = '" + codigomovimentacao.ToString() + "'";
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					
					// A value of 0 means no cash line of an open cash register references this
					// movement, and then the delete below is skipped.
					int codigoCaixaD = 0;
					conn.desconectar();
					// Only cash lines whose CaixaC has Status 'A' are looked up. If several match,
					// only the last Codigo read is deleted.
					string myQuery = "SELECT d.Codigo from CaixaD d join CaixaC c on C.Codigo = d.CodCaixaC where d.CodMovimentacaoBancaria = '" + codigomovimentacao.ToString() + "' and c.Status = 'A'";
					SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
					conn.conectar();
					
					SqlDataReader reader;
					reader = Executa.ExecuteReader();
					
					if (reader.HasRows)
					{
						while (reader.Read())
						{
							codigoCaixaD = int.Parse(reader["Codigo"].ToString());
						}
					}
					
					conn.desconectar();
					
					if(codigoCaixaD != 0)
					{
						conn.desconectar();
						conn.conectar();
						comando.CommandText = "delete from CaixaD where Codigo = '" + codigoCaixaD.ToString() + "'";
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					
					buscaMovimetacao();
					// The selection is reset after the reload, so the next action needs a new
					// click on a row.
					codigomovimentacao = 0;
					// The receivable list is cleared together with the selection, so the next
					// reversal only uses titles from a new click.
					titulosbaixados = "";
				}
				else
				{
					// Choosing No only shows this warning and writes nothing.
					MessageBox.Show("Cuidado, você pode perder os valores do banco!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		
		//Compensar o movimeno ( doble clique)
		void dgvMovimentacao_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// A click on the header row (index -1) is ignored.
			if (e.RowIndex < 0)
				return;
			
			// The first click of a double-click has already raised CellClick, so
			// codigomovimentacao and compensado refer to this row.
			if (compensado)
			{
				MessageBox.Show("Movimento compensado, por favor, descompensar!");
			}
			else
			{
				//Solicita a data da compensacao
				conn.desconectar();
				// This is cleared before the dialog opens, so an empty value afterwards means no
				// date was chosen.
				parametros.datacompensado = "";
				// The dialog reports the chosen date by writing parametros.datacompensado.
				DataCompensarBanco tela = new DataCompensarBanco();
				tela.ShowDialog();
				
				//Faz a compensacao
				if (parametros.datacompensado != "")
				{
					Principal.Classes.MovimentacaoBancaria mvBancaria = new Principal.Classes.MovimentacaoBancaria();
				
					if(!mvBancaria.verificaMovimentacaoDentroPrazo("", "", parametros.CodEmpresa, "", "", parametros.datacompensado))
					{
						MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
						return;
					}
					
					string datacomp = parametros.datacompensado;
					// The chosen text is parsed with the current culture. With a four-digit year,
					// the yyy specifier prints all four digits, so the result has the same shape
					// as yyyy-MM-dd.
					string data = DateTime.Parse(datacomp).ToString("yyy-MM-dd");
					conn.desconectar();
					conn.conectar();
					// Both the clearing date and the due date take the chosen date, so after the
					// reload the row sorts under that date.
					comando.CommandText = "update MovimentacaoBancaria set Compensado = 'S', DataCompensacao = '" + data + "', DataVencimento = '" + data + "' where Codigo = '" + codigomovimentacao.ToString() + "'";
					comando.ExecuteNonQuery();
					conn.desconectar();
					buscaMovimetacao();
					// Reset after the reload so the next action needs a new click on a row.
					codigomovimentacao = 0;
				}
			}
		}
		
		//Tecla de atalho para o painel da conta
		void BtnPainelClick(object sender, EventArgs e)
		{
			// Replaces this screen with the SaldoBancario panel: this form closes first, then the
			// panel is shown.
			SaldoBancario x = new SaldoBancario();
			this.Close();
			x.Show();
		}
		
		//Busca nome da conta ou codigo
		void txbNomeConta_Leave(object sender, EventArgs e)
		{
			// Resolves the typed text to an active account code and name, then reloads the grid.
			// When nothing is found, or the picker is cancelled, txbCodConta ends up empty, so the
			// closing buscaMovimetacao returns without touching the grid.
			try
			{
				//Busca conforme nome ou codjgo do acesso
				if (txbNomeConta.Text == "")
				{
					txbCodConta.Text = "";
					return;
				}
				
				// Text starting with a digit is searched as an account code. Anything else is
				// searched as part of the name.
				if (char.IsDigit(txbNomeConta.Text[0]))
				{
					try
					{
						//Busca a movimentacao
						conn.desconectar();
						string myQuery = "SELECT Codigo, Descricao FROM ContaBancaria WHERE codigo = @Codigo and isnull(Inativo,'N') = 'N'";
						
						SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
						Executa.Parameters.AddWithValue("@Codigo", txbNomeConta.Text);
						conn.conectar();
						
						using (IDataReader reader = Executa.ExecuteReader())
						{
							// When no active account has this code, Read returns false and
							// reader[0] throws. The catch below handles that as "not found".
							reader.Read();
							
							txbCodConta.Text = reader[0].ToString();
							txbNomeConta.Text = reader[1].ToString();
						}
					}
					catch (System.Exception)
					{
						txbNomeConta.Focus();
						txbCodConta.Text = "";
						txbNomeConta.Text = "";
						MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
						                MessageBoxIcon.Information);
						txbNomeConta.Focus();
					}
				}
				else
				{
					conn.desconectar();
					// Inactive accounts are excluded from both searches.
					string myQuery = "SELECT Codigo, Descricao FROM ContaBancaria WHERE Descricao like @Descricao and isnull(Inativo,'N') = 'N'";
					SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
					Executa.Parameters.AddWithValue("@Descricao", "%" + txbNomeConta.Text + "%");
					conn.conectar();
					
					SqlDataReader reader;
					reader = Executa.ExecuteReader();
					
					if (!reader.HasRows)
					{
						MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
						                MessageBoxIcon.Information);
						txbCodConta.Text = "";
						txbNomeConta.Text = "";
						conn.desconectar();
						txbNomeConta.Focus();
						return;
					}
					
					// Counts the matches while keeping the last one read, which is only used when
					// exactly one account matched.
					int registros = 0;
					int codigoacesso = 0;
					string nomeacesso = "";
					
					while (reader.Read())
					{
						codigoacesso = System.Convert.ToInt32(reader[0].ToString());
						nomeacesso = reader[1].ToString();
						registros++;
					}
					
					// Zero matches returned above, so here more than one match opens the picker.
					// Exactly one match fills the fields directly.
					if (registros != 1)
					{
						conn.desconectar();
						// The picker receives the search text in parametros.pesquisa and returns
						// the choice in parametros.codigo and parametros.pesquisa. A code of 0
						// means nothing was chosen.
						parametros.codigo = 0;
						parametros.pesquisa = txbNomeConta.Text;
						PesquisaContaBancaria Tela = new PesquisaContaBancaria();
						Tela.ShowDialog();
						if (parametros.codigo != 0)
						{
							txbNomeConta.Text = parametros.pesquisa;
							txbCodConta.Text = parametros.codigo.ToString();
						}
						else
						{
							txbCodConta.Text = "";
							txbNomeConta.Focus();
						}
					}
					else
					{
						txbNomeConta.Text = nomeacesso;
						txbCodConta.Text = codigoacesso.ToString();
					}
				}
				
				buscaMovimetacao();
				conn.desconectar();
			}
			catch (System.Exception erro)
			{
				MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		//Botão limpar estorno
		void BtnLimpaEstornoClick(object sender, EventArgs e)
		{
			conn.desconectar();
			conn.conectar();
			// Hides every reversed movement of the account from the grid. The totals already
			// ignore reversed rows, so they do not change.
			comando.CommandText = "update MovimentacaoBancaria set OcultaEstorno = 'S' where CodConta = @CodConta and Estornado = 'S'";
			comando.Parameters.Clear();
			comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
			comando.ExecuteNonQuery();
			conn.desconectar();
			
			buscaMovimetacao();
		}
		
		//Menu busca pelo codigo
		void BuscarPeloCódigoPagarToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				// Chama a tela personalizada para digitar o código
				BuscaCodigo telaBusca = new BuscaCodigo();
				telaBusca.ShowDialog();

				// A null codigo means the dialog closed without a code, and then nothing is
				// searched.
				if (telaBusca.codigo != null)
				{
					BuscarCodigoNoDataGridView(int.Parse(telaBusca.codigo));
				}
			}
			catch (Exception)
			{
				
			}
		}

		void BuscarCodigoNoDataGridView(int codigo)
		{
			foreach (DataGridViewRow row in dgvMovimentacao.Rows)
			{
				// Column 9 holds the payable code, and the first matching row is selected. A
				// non-numeric code typed in the dialog makes int.Parse throw, and the empty catch
				// ignores it.
				if (row.Cells[9].Value != null && Convert.ToInt32(row.Cells[9].Value) == codigo)
				{
					// Setting Selected does not raise CellClick, so the selection fields used by
					// the action buttons keep their earlier values until the row is clicked.
					row.Selected = true;
					dgvMovimentacao.FirstDisplayedScrollingRowIndex = row.Index;
					break;
				}
			}
		}
		//Botao para ler os arquivos
		void BtnImportarArquivoClick(object sender, EventArgs e)
		{
			importarAquivoBanco();
		}
		
		//Classe Extrato para os dados
		class extrato
		{
			/// <summary>
			/// One data line of the statement. The date keeps the file's text, and the amounts are
			/// signed, with negative values meaning money out.
			/// </summary>
			public string DataLacamento { get; set; }
			public string Descricao { get; set; }
			public decimal Valor { get; set; }
			public decimal Saldo { get; set; }
		}

		//Importa as movimentacoes de aruqivos CSV conforme banco
		void importarAquivoBanco()
		{
			// The file is read only after the account's Conta, DigitoConta and Banco have been
			// loaded, so the import can compare them with the file.
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Title = "Selecione o arquivo CSV",
				Filter = "Arquivos CSV (*.csv)|*.csv",
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) // Define a Área de Trabalho como padrão
			};

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string caminhoArquivo = openFileDialog.FileName; // Recupera o nome do arquivo
				string numeroConta = "";
				string banco = "";
				
				//Busca as informacoes da conta para verificacao no importar
				conn.desconectar();
				string myQuery = "SELECT Conta, Banco, DigitoConta from ContaBancaria where Codigo = @Codigo";
				SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
				Executa.Parameters.AddWithValue("@Codigo", txbCodConta.Text);
				conn.conectar();
				
				SqlDataReader driPesquisa;
				driPesquisa = Executa.ExecuteReader();

				// Without a matching account, numeroConta and banco stay empty.
				if (driPesquisa.HasRows)
				{
					while(driPesquisa.Read())
					{
						numeroConta = driPesquisa["Conta"].ToString() + driPesquisa["DigitoConta"].ToString();
						banco = driPesquisa["Banco"].ToString();
					}
				}
				
				conn.desconectar();
				
				//Inter
				if(banco == "INTER")
				{
					// Only accounts whose Banco is exactly "INTER" take this path. For any other
					// bank, the method ends without a message once the file has been chosen.
					try
					{
						List<extrato> dados = new List<extrato>();

						using (StreamReader sr = new StreamReader(caminhoArquivo))
						{
							bool isFirstLine = true;
							int lineCount = 1;
							while (!sr.EndOfStream)
							{
								extrato ret = new extrato();
								string line = sr.ReadLine();
								
								if(isFirstLine)
								{
									isFirstLine = false;
									lineCount = lineCount + 1;
									continue;
								}
								
								//Verifica se o arquivo pertence a conta
								string[] fields = line.Split(';');

								// The second file line holds the account number in field 1. It
								// must equal Conta followed by DigitoConta; for example, Conta
								// 12345 with digit 6 must read 123456.
								if(lineCount == 2)
								{
									string conta = fields[1].Trim();
									if(conta != numeroConta)
									{
										MessageBox.Show("Arquivo não correponde ao número da conta cadastrado!");
										// Returning here leaves before any database write, because
										// the collected lines are only processed after the whole
										// file is read.
										return; // Sai da função
									}
								}
								
								if(lineCount > 6)
								{
									ret.DataLacamento = fields[0].Trim();
									ret.Descricao = fields[1].Trim();
									// The amount and balance are parsed with the current culture,
									// and a line that does not parse ends the whole import in the
									// catch below.
									ret.Valor = decimal.Parse(fields[2].Trim());
									ret.Saldo = decimal.Parse(fields[3].Trim());

									dados.Add(ret);
								}
								lineCount = lineCount + 1;
							}
						}

						if(dados.Count > 0)
						{
							// Counts the debit lines per date and amount read so far. For example,
							// with two debits of 50.00 on one date and one stored movement like
							// them, the first line is skipped (1 stored, 1 seen) and the second is
							// imported (1 stored, 2 seen).
							Dictionary<string, int> vistos = new Dictionary<string, int>();
							for(int p = 0; p < dados.Count; p++)
							{
								string dt_lancamento = dados[p].DataLacamento;
								
								// The file's date is parsed with the current culture. The raw text
								// is still what the payable screen and the movement insert
								// receive.
								string saveDate = DateTime.Parse(dt_lancamento).ToString("yyyy-MM-dd");
								string desc_operacao = dados[p].Descricao;
								decimal operacao = dados[p].Valor;
								// Stored movements keep positive amounts, with the direction held
								// in TipoCreditoDebito, so both the match and the insert use the
								// absolute value.
								decimal valoroperacao = Math.Abs(operacao);
								
								// This turns the absolute amount into a SQL literal. When N2
								// formats as 1.234,50, dropping the dots and turning the comma
								// into a dot gives 1234.50.
								string valornew = valoroperacao.ToString("N2");
								valornew = valornew.Replace(".", "");
								valornew = valornew.Replace(",", ".");
								
								string chave = saveDate + "|" + valornew;
								int ocorrencias;
								vistos.TryGetValue(chave, out ocorrencias);
								if(operacao < 0)
								{
									ocorrencias = ocorrencias + 1;
									vistos[chave] = ocorrencias;
								}
								
								conn.desconectar();
								int codigomovseek = 0;
								// Movements on this account with the same date and absolute
								// amount count as already imported, whatever their type or reversal
								// state. The line is skipped unless they are fewer than the debit
								// lines with that date and amount read so far in this file.
								string myQueryMov = "SELECT Count(Codigo) Codigo from MovimentacaoBancaria where CodConta = @CodConta and DataVencimento = '" + saveDate + "' and ValorMovimento = " + valornew;
								SqlCommand ExecutaMov = new SqlCommand(myQueryMov, conn.conectar());
								ExecutaMov.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
								conn.conectar();
								
								SqlDataReader driCodigoMov;
								driCodigoMov = ExecutaMov.ExecuteReader();

								if (driCodigoMov.HasRows)
								{
									while(driCodigoMov.Read())
									{
										codigomovseek = int.Parse(driCodigoMov["Codigo"].ToString());
									}
								}
								conn.desconectar();
								
								//Se não existe o registro cadastra
								if(codigomovseek < ocorrencias)
								{
									// Only negative amounts (money out) become payables. Positive
									// lines are read but never stored.
									if(operacao < 0)
									{
										//Cadastra o fornecedor
										Aplicacoes.ContaPagarMovimentacaoBancaria Tela = new Aplicacoes.ContaPagarMovimentacaoBancaria(desc_operacao, operacao, dt_lancamento);
										// When codigoFornecedor is empty after the dialog, this
										// line is skipped, and neither a payable nor a movement is
										// written for it.
										Tela.ShowDialog();
										
										//Cadastra o contaspagar
										if(Tela.codigoFornecedor != "")
										{
											//Cadastra o contaPagar
											conn.desconectar();
											conn.conectar();
											// Each imported payable is a single instalment (1 of
											// 1) with empty Documento and Cheque.
											comando.CommandText = "INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, " + "Valor, Parcela, TotalParcela, Observacao, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodCentroCusto, CodPlanoContas, Documento, Cheque) VALUES (@DataMovimento, @DataVencimento, @CodFornecedor, @NomeFornecedor, @Valor, '1', '1', @Observacao, @CodEmp, getdate(), @Usuario, @CodCentroCusto, @CodPlanoContas, '', '')";
											comando.Parameters.Clear();
											comando.Parameters.AddWithValue("@DataMovimento", saveDate);
											comando.Parameters.AddWithValue("@DataVencimento", saveDate);
											comando.Parameters.AddWithValue("@CodFornecedor", Tela.codigoFornecedor);
											comando.Parameters.AddWithValue("@NomeFornecedor", Tela.nomeFornecedor);
											comando.Parameters.AddWithValue("@Valor", valornew);
											comando.Parameters.AddWithValue("@Observacao", desc_operacao);
											comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
											comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
											comando.Parameters.AddWithValue("@CodCentroCusto", Tela.codigoCentroCusto);
											comando.Parameters.AddWithValue("@CodPlanoContas", Tela.codigoPlanoContas);
											comando.ExecuteNonQuery();
											conn.desconectar();
											
											// The highest ContaPagar code is read right after the
											// insert and used as the link for the bank movement.
											int codigocontapagar = buscaCodigoPagar();
											
											//Insere na movimentacao bancaria
											Principal.Classes.MovimentacaoBancaria movimento = new Principal.Classes.MovimentacaoBancaria();
											// Writes a debit ("D") movement that carries the new
											// payable's code. Its date arguments receive the raw
											// date text from the file, not saveDate.
											movimento.insereMovimentacaoBancaria(txbCodConta.Text, Tela.nomeFornecedor, codigocontapagar.ToString(), "2", "D", dt_lancamento, dt_lancamento, "S", "N", dt_lancamento, valornew ,Tela.codigoFornecedor, Tela.codigoPlanoContas, "S", "", "", "");
										}
									}
								}
							}
						}
	
						// This message appears whenever the loop finishes, even when every line
						// was skipped or cancelled.
						MessageBox.Show("Importação concluída com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						// An error on any line stops the import at that line. Payables and
						// movements already written for earlier lines stay in place.
						MessageBox.Show("Erro ao importar CSV: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		
		int buscaCodigoPagar()
		{
			//Pega o ultimo código
			conn.desconectar();
			// Returns the highest ContaPagar Codigo, or 0 when the table is empty.
			string myQuery = "select isnull(max(codigo),0) as Codigo from ContaPagar";
			SqlCommand Executa = new SqlCommand(myQuery, conn.conectar());
			conn.conectar();
			
			SqlDataReader driBuscaCodigo;
			driBuscaCodigo = Executa.ExecuteReader();

			if (driBuscaCodigo.HasRows)
			{
				while (driBuscaCodigo.Read())
				{
					return int.Parse(driBuscaCodigo["Codigo"].ToString());
				}
			}
			
			conn.desconectar();
			return 0;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the controls and wires their events. The column order added to dgvMovimentacao
		/// here fixes the indexes that CellClick and BuscarCodigoNoDataGridView read, and
		/// KeyPreview set to true lets the form's key handlers see keys first.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovimentacaoBancaria));
            this.dgvMovimentacao = new System.Windows.Forms.DataGridView();
            this.CodMovimentacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Doc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DtaCompVenc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClienteFornecedor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaldoAnterior = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Recebimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Saldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TitulosBaixa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Estornado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImportarArquivo = new System.Windows.Forms.Button();
            this.btnPainel = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.txbCodConta = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txbNomeConta = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnLimpaEstorno = new System.Windows.Forms.Button();
            this.lblTotalCompensar = new System.Windows.Forms.TextBox();
            this.lblTotalNaoConciliado = new System.Windows.Forms.TextBox();
            this.lblTotalConciliado = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.brtInfoLancamento = new System.Windows.Forms.Button();
            this.btnDescompensar = new System.Windows.Forms.Button();
            this.btnMovimentacoes = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dinheiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarPeloCódigoPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovimentacao)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMovimentacao
            // 
            this.dgvMovimentacao.AllowUserToAddRows = false;
            this.dgvMovimentacao.AllowUserToDeleteRows = false;
            this.dgvMovimentacao.AllowUserToResizeColumns = false;
            this.dgvMovimentacao.AllowUserToResizeRows = false;
            this.dgvMovimentacao.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMovimentacao.BackgroundColor = System.Drawing.Color.White;
            this.dgvMovimentacao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMovimentacao.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvMovimentacao.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMovimentacao.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMovimentacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovimentacao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodMovimentacao,
            this.Doc,
            this.Status,
            this.DtaCompVenc,
            this.ClienteFornecedor,
            this.SaldoAnterior,
            this.Pagamento,
            this.Recebimento,
            this.Saldo,
            this.Pag,
            this.TitulosBaixa,
            this.Estornado});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMovimentacao.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMovimentacao.EnableHeadersVisualStyles = false;
            this.dgvMovimentacao.GridColor = System.Drawing.Color.Black;
            this.dgvMovimentacao.Location = new System.Drawing.Point(12, 75);
            this.dgvMovimentacao.MultiSelect = false;
            this.dgvMovimentacao.Name = "dgvMovimentacao";
            this.dgvMovimentacao.ReadOnly = true;
            this.dgvMovimentacao.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvMovimentacao.RowHeadersVisible = false;
            this.dgvMovimentacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvMovimentacao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovimentacao.Size = new System.Drawing.Size(899, 388);
			this.dgvMovimentacao.TabIndex = 40;
			this.dgvMovimentacao.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovimentacao_CellClick);
            this.dgvMovimentacao.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovimentacao_CellDoubleClick);
            this.dgvMovimentacao.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvMovimentacaoCellFormatting);
            // 
            // CodMovimentacao
            // 
            this.CodMovimentacao.HeaderText = "CodMovimentacao";
            this.CodMovimentacao.Name = "CodMovimentacao";
            this.CodMovimentacao.ReadOnly = true;
            this.CodMovimentacao.Visible = false;
            // 
            // Doc
            // 
            this.Doc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Doc.HeaderText = "Doc";
            this.Doc.Name = "Doc";
            this.Doc.ReadOnly = true;
            this.Doc.Width = 50;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Status.HeaderText = "Sta";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 30;
            // 
            // DtaCompVenc
            // 
            this.DtaCompVenc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DtaCompVenc.HeaderText = "Data";
            this.DtaCompVenc.Name = "DtaCompVenc";
            this.DtaCompVenc.ReadOnly = true;
            this.DtaCompVenc.Width = 70;
            // 
            // ClienteFornecedor
            // 
            this.ClienteFornecedor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClienteFornecedor.HeaderText = "Cliente / Fornecedor";
            this.ClienteFornecedor.Name = "ClienteFornecedor";
            this.ClienteFornecedor.ReadOnly = true;
            this.ClienteFornecedor.Width = 250;
            // 
            // SaldoAnterior
            // 
            this.SaldoAnterior.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SaldoAnterior.DefaultCellStyle = dataGridViewCellStyle3;
            this.SaldoAnterior.HeaderText = "Saldo Ant";
            this.SaldoAnterior.Name = "SaldoAnterior";
            this.SaldoAnterior.ReadOnly = true;
            // 
            // Pagamento
            // 
            this.Pagamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Pagamento.DefaultCellStyle = dataGridViewCellStyle4;
            this.Pagamento.HeaderText = "Pagamento";
            this.Pagamento.Name = "Pagamento";
            this.Pagamento.ReadOnly = true;
            // 
            // Recebimento
            // 
            this.Recebimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Recebimento.DefaultCellStyle = dataGridViewCellStyle5;
            this.Recebimento.HeaderText = "Recebimento";
            this.Recebimento.Name = "Recebimento";
            this.Recebimento.ReadOnly = true;
            // 
            // Saldo
            // 
            this.Saldo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Saldo.DefaultCellStyle = dataGridViewCellStyle6;
            this.Saldo.HeaderText = "Saldo";
            this.Saldo.Name = "Saldo";
            this.Saldo.ReadOnly = true;
            // 
            // Pag
            // 
            this.Pag.HeaderText = "Pag/Rec";
            this.Pag.Name = "Pag";
            this.Pag.ReadOnly = true;
            // 
            // TitulosBaixa
            // 
            this.TitulosBaixa.HeaderText = "TitulosBaixa";
            this.TitulosBaixa.Name = "TitulosBaixa";
            this.TitulosBaixa.ReadOnly = true;
            this.TitulosBaixa.Visible = false;
            // 
            // Estornado
            // 
            this.Estornado.HeaderText = "Estornado";
            this.Estornado.Name = "Estornado";
            this.Estornado.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.btnImportarArquivo);
            this.panel1.Controls.Add(this.btnPainel);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.txbCodConta);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(0, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(918, 59);
            this.panel1.TabIndex = 0;
            // 
            // btnImportarArquivo
            // 
            this.btnImportarArquivo.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnImportarArquivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportarArquivo.ForeColor = System.Drawing.Color.White;
            this.btnImportarArquivo.Location = new System.Drawing.Point(807, 24);
            this.btnImportarArquivo.Name = "btnImportarArquivo";
            this.btnImportarArquivo.Size = new System.Drawing.Size(99, 23);
            this.btnImportarArquivo.TabIndex = 121;
            this.btnImportarArquivo.Text = "Importar Arquivo";
            this.btnImportarArquivo.UseVisualStyleBackColor = false;
            this.btnImportarArquivo.Visible = false;
            this.btnImportarArquivo.Click += new System.EventHandler(this.BtnImportarArquivoClick);
            // 
            // btnPainel
            // 
            this.btnPainel.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnPainel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPainel.ForeColor = System.Drawing.Color.White;
            this.btnPainel.Location = new System.Drawing.Point(552, 25);
            this.btnPainel.Name = "btnPainel";
            this.btnPainel.Size = new System.Drawing.Size(75, 23);
            this.btnPainel.TabIndex = 118;
            this.btnPainel.Text = "Contas";
            this.btnPainel.UseVisualStyleBackColor = false;
            this.btnPainel.Click += new System.EventHandler(this.BtnPainelClick);
            // 
            // btnBuscar
            // 
            this.btnBuscar.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.ForeColor = System.Drawing.Color.White;
            this.btnBuscar.Location = new System.Drawing.Point(462, 25);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "Atualiza";
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new System.EventHandler(this.BtnBuscarClick);
            // 
            // txbCodConta
            // 
            this.txbCodConta.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodConta.Enabled = false;
            this.txbCodConta.Location = new System.Drawing.Point(61, 27);
            this.txbCodConta.Name = "txbCodConta";
            this.txbCodConta.Size = new System.Drawing.Size(53, 20);
			this.txbCodConta.TabIndex = 115;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(9, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 16);
            this.label3.TabIndex = 116;
            this.label3.Text = "Conta";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.panel3.Controls.Add(this.txbNomeConta);
            this.panel3.Location = new System.Drawing.Point(61, 22);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(395, 29);
            this.panel3.TabIndex = 120;
            // 
            // txbNomeConta
            // 
            this.txbNomeConta.AutoSize = true;
            this.txbNomeConta.BackColor = System.Drawing.Color.Transparent;
            this.txbNomeConta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbNomeConta.ForeColor = System.Drawing.Color.White;
            this.txbNomeConta.Location = new System.Drawing.Point(56, 5);
            this.txbNomeConta.Name = "txbNomeConta";
            this.txbNomeConta.Size = new System.Drawing.Size(57, 20);
            this.txbNomeConta.TabIndex = 119;
            this.txbNomeConta.Text = "label5";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.btnLimpaEstorno);
            this.panel2.Controls.Add(this.lblTotalCompensar);
            this.panel2.Controls.Add(this.lblTotalNaoConciliado);
            this.panel2.Controls.Add(this.lblTotalConciliado);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.brtInfoLancamento);
            this.panel2.Controls.Add(this.btnDescompensar);
            this.panel2.Controls.Add(this.btnMovimentacoes);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(0, 469);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(913, 97);
            this.panel2.TabIndex = 117;
            // 
            // btnLimpaEstorno
            // 
            this.btnLimpaEstorno.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnLimpaEstorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimpaEstorno.ForeColor = System.Drawing.Color.White;
            this.btnLimpaEstorno.Location = new System.Drawing.Point(773, 19);
            this.btnLimpaEstorno.Name = "btnLimpaEstorno";
            this.btnLimpaEstorno.Size = new System.Drawing.Size(109, 44);
            this.btnLimpaEstorno.TabIndex = 13;
            this.btnLimpaEstorno.Text = "Limpar Estorno";
            this.btnLimpaEstorno.UseVisualStyleBackColor = false;
            this.btnLimpaEstorno.Click += new System.EventHandler(this.BtnLimpaEstornoClick);
            // 
          	// lblTotalCompensar
          	// 
            this.lblTotalCompensar.BackColor = System.Drawing.Color.White;
            this.lblTotalCompensar.Enabled = false;
            this.lblTotalCompensar.Location = new System.Drawing.Point(183, 54);
            this.lblTotalCompensar.Name = "lblTotalCompensar";
            this.lblTotalCompensar.Size = new System.Drawing.Size(100, 20);
            this.lblTotalCompensar.TabIndex = 12;
            // 
            // lblTotalNaoConciliado
            // 
            this.lblTotalNaoConciliado.BackColor = System.Drawing.Color.White;
            this.lblTotalNaoConciliado.Enabled = false;
            this.lblTotalNaoConciliado.Location = new System.Drawing.Point(183, 30);
            this.lblTotalNaoConciliado.Name = "lblTotalNaoConciliado";
            this.lblTotalNaoConciliado.Size = new System.Drawing.Size(100, 20);
            this.lblTotalNaoConciliado.TabIndex = 11;
            // 
            // lblTotalConciliado
            // 
            this.lblTotalConciliado.BackColor = System.Drawing.Color.White;
            this.lblTotalConciliado.Enabled = false;
            this.lblTotalConciliado.Location = new System.Drawing.Point(183, 6);
            this.lblTotalConciliado.Name = "lblTotalConciliado";
            this.lblTotalConciliado.Size = new System.Drawing.Size(100, 20);
            this.lblTotalConciliado.TabIndex = 10;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(308, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(114, 44);
            this.button1.TabIndex = 9;
            this.button1.Text = "Estorna Lançamento";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.BtnEstornoClick);
            // 
            // brtInfoLancamento
            // 
            this.brtInfoLancamento.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.brtInfoLancamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.brtInfoLancamento.ForeColor = System.Drawing.Color.White;
            this.brtInfoLancamento.Location = new System.Drawing.Point(428, 19);
            this.brtInfoLancamento.Name = "brtInfoLancamento";
            this.brtInfoLancamento.Size = new System.Drawing.Size(116, 44);
            this.brtInfoLancamento.TabIndex = 8;
            this.brtInfoLancamento.Text = "Info Lançamento";
            this.brtInfoLancamento.UseVisualStyleBackColor = false;
            this.brtInfoLancamento.Click += new System.EventHandler(this.BtnCompensarClick);
            // 
            // btnDescompensar
            // 
            this.btnDescompensar.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnDescompensar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescompensar.ForeColor = System.Drawing.Color.White;
            this.btnDescompensar.Location = new System.Drawing.Point(550, 19);
            this.btnDescompensar.Name = "btnDescompensar";
            this.btnDescompensar.Size = new System.Drawing.Size(102, 44);
            this.btnDescompensar.TabIndex = 7;
            this.btnDescompensar.Text = "Descompensar";
            this.btnDescompensar.UseVisualStyleBackColor = false;
            this.btnDescompensar.Click += new System.EventHandler(this.BtnDescompensarClick);
            // 
            // btnMovimentacoes
            // 
            this.btnMovimentacoes.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
            this.btnMovimentacoes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMovimentacoes.ForeColor = System.Drawing.Color.White;
            this.btnMovimentacoes.Location = new System.Drawing.Point(658, 19);
            this.btnMovimentacoes.Name = "btnMovimentacoes";
            this.btnMovimentacoes.Size = new System.Drawing.Size(109, 44);
            this.btnMovimentacoes.TabIndex = 6;
            this.btnMovimentacoes.Text = "Operações (F5)";
            this.btnMovimentacoes.UseVisualStyleBackColor = false;
            this.btnMovimentacoes.Click += new System.EventHandler(this.BtnMovimentacoesClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(33, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Total a Compensar:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(18, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Total Não Conciliado:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(51, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total Conciliado:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(918, 24);
            this.menuStrip1.TabIndex = 124;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dinheiroToolStripMenuItem,
            this.buscarToolStripMenuItem,
            this.buscarPeloCódigoPagarToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // dinheiroToolStripMenuItem
            // 
            this.dinheiroToolStripMenuItem.Name = "dinheiroToolStripMenuItem";
            this.dinheiroToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F5));
            this.dinheiroToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.dinheiroToolStripMenuItem.Text = "Movimentações";
            this.dinheiroToolStripMenuItem.Click += new System.EventHandler(this.BtnMovimentacoesClick);
            // 
            // buscarToolStripMenuItem
            // 
            this.buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
            this.buscarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.buscarToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.buscarToolStripMenuItem.Text = "Buscar";
            this.buscarToolStripMenuItem.Click += new System.EventHandler(this.BtnBuscarClick);
            // 
            // buscarPeloCódigoPagarToolStripMenuItem
            // 
            this.buscarPeloCódigoPagarToolStripMenuItem.Name = "buscarPeloCódigoPagarToolStripMenuItem";
            this.buscarPeloCódigoPagarToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.buscarPeloCódigoPagarToolStripMenuItem.Text = "Buscar pelo Código Pagar";
            this.buscarPeloCódigoPagarToolStripMenuItem.Click += new System.EventHandler(this.BuscarPeloCódigoPagarToolStripMenuItemClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 551);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(918, 22);
            this.statusStrip1.TabIndex = 123;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(261, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique na movimentação para compensar";
            // 
            // MovimentacaoBancaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(918, 573);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvMovimentacao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MovimentacaoBancaria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movimentação Bancária";
            this.Load += new System.EventHandler(this.MovimentacaoBancariaLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MovimentacaoBancariaKeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MovimentacaoBancariaKeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovimentacao)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
