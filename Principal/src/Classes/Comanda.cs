/*
 * Writes and reverses comanda records in SQL Server. insereComandaC adds a ComandaC header,
 * insereImpressao adds a ServidorImpressao row, and reabreComanda undoes the closing of a comanda.
 * Reopening runs three checks in order: the comanda must be in situation L, its sale must not have
 * StatusSAT ENVIADA, and the sale's cash register must be in status A. The first check that fails
 * shows a message box and returns false. Otherwise it books each product back into Estoque,
 * deletes the sale rows for type C and the CaixaD rows, and sets the comanda back to situation O.
 * Every method shares the conn and comando fields, so each one points comando at a connection and
 * replaces its CommandText before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Principal.Properties;
using System.Windows;

namespace Principal.Classes
{
    public class Comanda
    {
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared by all three methods. Its Connection, CommandText and Parameters are overwritten
        /// by whichever method runs next, so a call must finish before another method uses it.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Inserts one ComandaC row and returns true, or false if the insert throws. Null strings
        /// are stored as "", so no column receives NULL from these arguments.
        /// DataHoraUltimaGravacao, Data and DataHoraCriacao all take the database server's
        /// getdate(), not the client clock.
        /// </summary>
        public bool insereComandaC(string numeromesacomanda, string situacao, string usuario, string usuarioultimagracao, string nomecomanda, int codigoempresa,
            string codigocliente, string nomecliente, string tipo, string finalizado, string codvendedor, string nomevendedor, string endereco, string numeroendereco, 
            string bairro, string telefone, string observacao, string sequencia, string complementoendereco, string terminal)
        {
            // This call sits outside the try, so a failure here propagates to the caller instead
            // of returning false.
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                // Drops parameters left on the shared command by an earlier call, so only this
                // statement's values are sent.
                comando.Parameters.Clear();
                comando.CommandText = "INSERT INTO ComandaC(NumeroComanda, Situacao, Usuario, UsuarioUltimaGravacao, DataHoraUltimaGravacao, Data, NomeComanda, " +
                    "CodEmp, CodCliente, NomeCliente, Tipo, Finalizado, DataHoraCriacao, CodVendedor, NomeVendedor, Endereco, Numero, Bairro, " +
                    "Telefone, Observacao, Sequencia, ComplementoEndereco, Terminal) " +
                    "VALUES (@NumeroComanda, @Situacao, @Usuario, @UsuarioUltimaGravacao, getdate(), getdate(), @NomeComanda, @CodEmp, " +
                    "@CodCliente, @NomeCliente, @Tipo, @Finalizado, getdate(), @CodVendedor, " +
                    "@NomeVendedor, @Endereco, @Numero, @Bairro, @Telefone, @Observacao, " +
                    "@Sequencia, @ComplementoEndereco, @Terminal)";
                comando.Parameters.AddWithValue("@NumeroComanda", numeromesacomanda ?? "");
                comando.Parameters.AddWithValue("@Situacao", situacao ?? "");
                comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", usuarioultimagracao ?? "");
                comando.Parameters.AddWithValue("@NomeComanda", nomecomanda ?? "");
                // The integer company code is sent as text, like every other value here.
                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                comando.Parameters.AddWithValue("@CodCliente", codigocliente ?? "");
                comando.Parameters.AddWithValue("@NomeCliente", nomecliente ?? "");
                comando.Parameters.AddWithValue("@Tipo", tipo ?? "");
                comando.Parameters.AddWithValue("@Finalizado", finalizado ?? "");
                comando.Parameters.AddWithValue("@CodVendedor", codvendedor ?? "");
                comando.Parameters.AddWithValue("@NomeVendedor", nomevendedor ?? "");
                comando.Parameters.AddWithValue("@Endereco", endereco ?? "");
                comando.Parameters.AddWithValue("@Numero", numeroendereco ?? "");
                comando.Parameters.AddWithValue("@Bairro", bairro ?? "");
                comando.Parameters.AddWithValue("@Telefone", telefone ?? "");
                comando.Parameters.AddWithValue("@Observacao", observacao ?? "");
                comando.Parameters.AddWithValue("@Sequencia", sequencia ?? "");
                comando.Parameters.AddWithValue("@ComplementoEndereco", complementoendereco ?? "");
                comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns false with a message box when a check fails, or false after showing the
        /// exception text if a stock insert throws. Only the stock inserts are inside a try, so
        /// errors in the other queries and deletes propagate to the caller.
        /// </summary>
        public bool reabreComanda(int codigoComandaC)
        {
            comando.Connection = conn.conectar();
            string situacaocomanda = "";
            string tipocomanda = "";
            string codigovenda = "";
            string statusSAT = "";
            conn.desconectar();

            // The inner join with VendaC returns no row for a comanda without a sale. In that case
            // situacaocomanda stays "" and the L check below rejects it. If several sales match,
            // only the first row is read. A NULL StatusSAT comes back as "".
            string cmdtipo = "select Situacao, Finalizado, cc.CodEmp, Tipo, vc.Codigo CodVendaC, isnull(vc.StatusSAT,'') StatusSAT from ComandaC cc join VendaC vc on vc.CodComandaC = cc.Codigo where cc.Codigo = '" + codigoComandaC.ToString() + "'";
            SqlCommand comandoTipo = new SqlCommand(cmdtipo, conn.conectar());
            conn.conectar();
            SqlDataReader drtipo = comandoTipo.ExecuteReader();

            if (drtipo.HasRows)
            {
                if (drtipo.Read())
                {
                    situacaocomanda = drtipo["Situacao"].ToString();
                    codigovenda = drtipo["CodVendaC"].ToString();
                    statusSAT = drtipo["StatusSAT"].ToString();
                    tipocomanda = drtipo["Tipo"].ToString();
                }
            }
            conn.desconectar();
           
            // The situation is checked before the fiscal status. A comanda that is not L is
            // rejected with the first message even when it also has StatusSAT ENVIADA.
            if (situacaocomanda != "L")
            {
                MessageBox.Show("Comanda não está liberada para reabertura, verifique!");
                return false;
            }
            else if (statusSAT == "ENVIADA")
            {
                MessageBox.Show("Documento fiscal gerado para essa comanda, não é possível reabrir!");
                return false;
            }

            string statusecaixa = "";
            conn.desconectar();

            // Looks up the register through the sale's CaixaD row. When no row exists,
            // statusecaixa stays "" and fails the A check, just like a closed register.
            string cmdstatuscaixa = "select Status from CaixaD d join CaixaC c on d.CodCaixaC = c.Codigo where CodVenda = '" + codigovenda + "'";
            SqlCommand comandoCaixa = new SqlCommand(cmdstatuscaixa, conn.conectar());
            conn.conectar();
            SqlDataReader drstatuscaixa = comandoCaixa.ExecuteReader();

            if (drstatuscaixa.HasRows)
            {
                if (drstatuscaixa.Read())
                {
                    statusecaixa = drstatuscaixa["Status"].ToString();
                }
            }
            conn.desconectar();

            if (statusecaixa != "A")
            {
                MessageBox.Show("Não pode reabrir comanda de um caixa fechado!");
                return false;
            }


            List<produtosComanda> ListaProdutos = new List<produtosComanda>();

            conn.desconectar();
            // A NULL Quantidade is read as 0, so the float.Parse below always receives a number.
            string cmdlista = "select CodProduto, isnull(Quantidade,0) Quantidade from ComandaD where CodComandaC = '" + codigoComandaC.ToString() + "'";
            SqlCommand comandoLista = new SqlCommand(cmdlista, conn.conectar());
            conn.conectar();
            SqlDataReader drLista = comandoLista.ExecuteReader();

            if (drLista.HasRows)
            {
                while (drLista.Read())
                {
                    produtosComanda lprodutos = new produtosComanda();
                    lprodutos.codigoProduto = drLista["CodProduto"].ToString();
                    // float.ToString and float.Parse both use the current culture here, so the
                    // round trip keeps the value.
                    lprodutos.quantidade = float.Parse(drLista["Quantidade"].ToString());
                    ListaProdutos.Add(lprodutos);
                }
            }
            conn.desconectar();

            //gravando no estoque!!!!
            if (ListaProdutos.Count > 0)
            {
                string cmd = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values " +
                    "(@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
                try
                {
                    conn.conectar();

                    for (int i = 0; i < ListaProdutos.Count; i++)
                    {
                        // A new command per product keeps one product's parameters from piling
                        // onto the next.
                        SqlCommand comandoEstoque = new SqlCommand(cmd, conn.conectar());

                        // Builds a dot-decimal text without group separators. For example, 1234.5
                        // under a culture with "." grouping and "," decimals becomes "1.234,500",
                        // then "1234,500", then "1234.500".
                        string quantidade = ListaProdutos[i].quantidade.ToString("N3");
                        quantidade = quantidade.Replace(".", "");
                        quantidade = quantidade.Replace(',', '.');

                        string dataestoque = "";
                        string vendaestoque = codigovenda;

                        dataestoque = DateTime.Now.ToString("yyyy-MM-dd");

                        //verifica se é combinado e registra os componentes no estoque caso seja
                        VerificaComponentes vc = new VerificaComponentes();
                        // A product for which verificaSeComponentes returns "S" is handed to
                        // entradaEstoqueProdutosComponentesTroca with an N2 quantity in the
                        // current culture. The continue then skips the direct Estoque row for the
                        // product itself.
                        if (vc.verificaSeComponentes(int.Parse(ListaProdutos[i].codigoProduto)) == "S")
                        {
                            vc.entradaEstoqueProdutosComponentesTroca(int.Parse(ListaProdutos[i].codigoProduto),
                                ListaProdutos[i].quantidade.ToString("N2"), vendaestoque, dataestoque, parametros.CodEmpresaConsumer,
                                "REABERTURA COMANDA: " + codigoComandaC.ToString(), 0);
                            continue;
                        }

                        comandoEstoque.Parameters.AddWithValue("@CodProduto", ListaProdutos[i].codigoProduto);
                        // Movement E with Entrada 0 ties the returned quantity to the sale code.
                        // The Observacao text names the reopened comanda.
                        comandoEstoque.Parameters.AddWithValue("@TipoMovimento", "E");
                        comandoEstoque.Parameters.AddWithValue("@Quantidade", quantidade);
                        comandoEstoque.Parameters.AddWithValue("@Entrada", 0);
                        comandoEstoque.Parameters.AddWithValue("@Venda", vendaestoque);
                        comandoEstoque.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaConsumer);
                        comandoEstoque.Parameters.AddWithValue("@Data", dataestoque);
                        comandoEstoque.Parameters.AddWithValue("@Observacao", "REABERTURA COMANDA: " + codigoComandaC.ToString());
                        comandoEstoque.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer);
                        comandoEstoque.CommandText = cmd;
                        comandoEstoque.ExecuteNonQuery();
                    }


                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    conn.desconectar();
                    return false;
                }
            }


            // For type C, it deletes ContaReceber, then VendaD, then VendaC, so rows that point at
            // the sale code go before the VendaC header itself.
            if (tipocomanda == "C")
            {
                //apaga referências no contas a receber e na venda
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from ContaReceber where CodVendaC = '" + codigovenda + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from VendaD where CodigoVendaC = '" + codigovenda + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from VendaC where Codigo = '" + codigovenda + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

            }

            conn.desconectar();
            conn.conectar();
            // Runs for every type and removes the sale from the cash register's detail rows.
            comando.CommandText = "delete from CaixaD where CodVenda = '" + codigovenda + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();

            //abre a comanda novamente
            if (tipocomanda == "C")
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update ComandaC set Situacao = 'O' where Codigo = '" + codigoComandaC.ToString() + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            else
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update ComandaC set Situacao = 'O', Finalizado = 'N' where Codigo = '" + codigoComandaC.ToString() + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            return true;
        }

        /// <summary>
        /// Adds one ServidorImpressao row stamped with the server's getdate(). It returns true, or
        /// false if the insert throws. Null strings are stored as "", and the company code is sent
        /// as text.
        /// </summary>
        public bool insereImpressao(string codigocomanda, string tipocomanda, string impressora, string sequencia, int codigoempresa, string observacao, string numerocomanda)
        {
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                // Clears parameters left on the shared command by an earlier method.
                comando.Parameters.Clear();
                comando.CommandText = "insert into ServidorImpressao (CodComandaC, Tipo, Impressora, Sequencia, CodEmp, Observacao, NumeroComanda, DataHoraInclusao) " +
                    "values (@CodComandaC, @Tipo, @Impressora, " +
                    "@Sequencia, @CodEmp, @Observacao, @NumeroComanda, getdate())";
                comando.Parameters.AddWithValue("@CodComandaC", codigocomanda ?? "");
                comando.Parameters.AddWithValue("@Tipo", tipocomanda ?? "");
                comando.Parameters.AddWithValue("@Impressora", impressora ?? "");
                comando.Parameters.AddWithValue("@Sequencia", sequencia ?? "");
                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                comando.Parameters.AddWithValue("@Observacao", observacao ?? "");
                comando.Parameters.AddWithValue("@NumeroComanda", numerocomanda ?? "");
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Holds one ComandaD line for reabreComanda. The product code is kept as text and parsed
        /// to int before it is passed to VerificaComponentes.
        /// </summary>
        public class produtosComanda
        {
            public string codigoProduto { get; set; }
            public float quantidade { get; set; }
        }
    }
}
