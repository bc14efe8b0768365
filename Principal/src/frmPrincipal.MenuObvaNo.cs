/*
 * Handles menu and button clicks on the main MDI form: most open another form as an MDI child, as
 * a free window or modally, and the rest run maintenance jobs against the database. The jobs
 * recalculate stored bank-account balances, rebuild current stock per product for the logged
 * company, import one client from an XML file, fill NCM and CEST codes by querying each product's
 * EAN through the CCG service, and import a JSON list of tax classifications. They share the
 * form's conn and comando fields, take the company from parametros.CodEmpresa and report progress
 * in toolMensagem.
 */
using Newtonsoft.Json;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.CCG;
using Unimake.Business.Security;
using Unimake.Unidanfe.Danfe;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        private void componentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Componentes obj = new Aplicacoes.Componentes();
            // Setting MdiParent before Show makes the form open inside this window's client area
            // instead of as a separate top-level window.
            obj.MdiParent = this;
            obj.Show();
        }

        private void btnAbrirELI_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.PerguntaIAEli obj = new Aplicacoes.PerguntaIAEli();
            obj.MdiParent = this;
            obj.Show();
        }

        private void controleDeTranspoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControleTrasporte obj = new ControleTrasporte();
            obj.MdiParent = this;
            obj.Show();
        }

        /// <summary>
        /// Wired to a menu item but has an empty body, so clicking it does nothing.
        /// </summary>
        private void finalizarCotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void painelDeCotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown without an MdiParent, so the panel opens as an independent window that can
            // leave the main form's area.
            Aplicacoes.CotacaoPainel obj = new Aplicacoes.CotacaoPainel();
            obj.Show();
        }

        /// <summary>
        /// Empty handler: this menu item has no action, unlike pedidoDeCompraToolStripMenuItem1
        /// below, which opens the supplier purchase order form.
        /// </summary>
        private void pedidoDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void pedidoDeCompraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Aplicacoes.PedidoCompraFornecedor obj = new Aplicacoes.PedidoCompraFornecedor();
            obj.MdiParent = this;
            obj.Show();
        }

        private void movimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelMovimentacaoEstoque obj = new Relatorios.RelMovimentacaoEstoque();
            obj.MdiParent = this;
            obj.Show();
        }

        private void comissãoPorTécnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorios.RelComissaoTecnico obj = new Relatorios.RelComissaoTecnico();
            obj.MdiParent = this;
            obj.Show();
        }

        private void formaPagamentoAFVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadFormaPagamentoAFV obj = new Aplicacoes.CadFormaPagamentoAFV();
            obj.MdiParent = this;
            obj.Show();
        }

        private void spedFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.SpedFiscal obj = new Aplicacoes.SpedFiscal();
            obj.MdiParent = this;
            obj.Show();
        }

        /// <summary>
        /// Starts the remote support program from a fixed path on drive C; nothing is passed to it
        /// and the method does not wait for it to exit.
        /// </summary>
        private void acessoRemotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string caminho = @"C:\ObvaNo\Remoto - ObvaNo - 40.50.exe";

            // The file check comes first so the user sees a readable warning instead of an
            // exception from Process.Start when the executable is absent.
            if (!System.IO.File.Exists(caminho))
            {
                MessageBox.Show(
                    "O módulo de suporte remoto não foi encontrado.\nEntre em contato com o suporte ObvaNo.",
                    "Suporte Remoto",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // UseShellExecute = true makes the shell start the executable, the same as opening it
            // from Explorer.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = caminho,
                UseShellExecute = true
            });
        }

        private void mapaDeCalorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplicacoes.MapaCalor obj = new Aplicacoes.MapaCalor();
            // Opened as a free-standing window, not as an MDI child.
            obj.Show();
        }

        private void curvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Relatorios.CurvaABCProdutos obj = new Relatorios.CurvaABCProdutos();
            // Also shown without an MdiParent, so the report window is independent of the main
            // form's area.
            obj.Show();
        }

        private void importarProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.ImportarExcel obj = new Principal.Aplicacoes.ImportarExcel();
            // ShowDialog makes the import modal: the rest of the application is blocked until that
            // window is closed.
            obj.ShowDialog();
        }

        /// <summary>
        /// Recomputes and stores three balances for every bank account in two passes: it first
        /// reads all accounts and asks MovimentacaoBancaria for each balance, then writes each
        /// account's values back to ContaBancaria. Any exception in either pass stops the job and
        /// is shown as a message, so accounts already written stay updated.
        /// </summary>
        private void acertaSaldoBancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Classes.MovimentacaoBancaria banco = new Classes.MovimentacaoBancaria();
            List<contaBancaria> lista = new List<contaBancaria>();
            try
            {
                decimal iConciliado = 0;
                decimal iNaoConciliado = 0;
                decimal iCompensar = 0;
                // These hold one account's values at a time and are overwritten on every row of
                // the reader.
                int iCodigo = 0;

                conn.desconectar();
                string consulta = "select Codigo, Descricao from ContaBancaria order by Descricao";
                SqlCommand sqlconsulta = new SqlCommand(consulta, conn.conectar());

                conn.conectar();
                SqlDataReader dr = sqlconsulta.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        contaBancaria conta = new contaBancaria();
                        // An empty string is passed as the second argument of SaldoConciliado.
                        iConciliado = banco.SaldoConciliado(int.Parse(dr["Codigo"].ToString()), "");
                        iNaoConciliado = banco.SaldoNaoConciliado(int.Parse(dr["Codigo"].ToString()));
                        iCompensar = banco.saldoCompensar(int.Parse(dr["Codigo"].ToString()));
                        // When nothing is left to clear, the unreconciled balance is forced to
                        // zero, so an account with saldoCompensar 0 always stores
                        // SaldoNaoConciliado 0 whatever SaldoNaoConciliado returned.
                        if (iCompensar == 0)
                            iNaoConciliado = 0;
                        iCodigo = int.Parse(dr["Codigo"].ToString());
                        conta.conciliado = iConciliado;
                        conta.naoconciliado = iNaoConciliado;
                        conta.compensar = iCompensar;
                        conta.codigoConta = iCodigo;
                        lista.Add(conta);
                    }
                }

                // With no accounts the update pass and the success message are both skipped, so
                // the user gets no feedback at all.
                if (lista.Count > 0)
                {
                    for (int i = 0; i < lista.Count; i++)
                    {
                        // N2 formatting follows the current culture; with a culture that groups
                        // thousands with '.' and uses ',' for decimals, 1234.5 becomes "1.234,50",
                        // then "1234,50" after removing dots and "1234.50" after swapping the
                        // comma, which is the text sent as the parameter.
                        string sConciliado = lista[i].conciliado.ToString("N2");
                        sConciliado = sConciliado.Replace(".", "");
                        sConciliado = sConciliado.Replace(',', '.');

                        string sNaoConciliado = lista[i].naoconciliado.ToString("N2");
                        sNaoConciliado = sNaoConciliado.Replace(".", "");
                        sNaoConciliado = sNaoConciliado.Replace(',', '.');

                        string sCompensar = lista[i].compensar.ToString("N2");
                        sCompensar = sCompensar.Replace(".", "");
                        sCompensar = sCompensar.Replace(',', '.');

                        // Each update reconnects through conn before reusing the shared comando,
                        // whose parameters are cleared so values from the previous account do not
                        // remain.
                        conn.desconectar();

                        conn.conectar();
                        comando.CommandText = "update ContaBancaria set SaldoConciliado = @SaldoConciliado, SaldoNaoConciliado = @SaldoNaoConciliado, SaldoCompensar = @SaldoCompensar where Codigo = @Codigo";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@SaldoConciliado", sConciliado);
                        comando.Parameters.AddWithValue("@SaldoNaoConciliado", sNaoConciliado);
                        comando.Parameters.AddWithValue("@SaldoCompensar", sCompensar);
                        // The account code is also passed as text; the same string conversion is
                        // applied to all four parameters.
                        comando.Parameters.AddWithValue("@Codigo", lista[i].codigoConta.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();                        
                    }

                    MessageBox.Show("Saldo atualizado com sucesso!");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds ProdutoEstoque.EstoqueAtual for every product of the logged company as the sum
        /// of its 'E' movements minus the sum of its 'S' movements in Estoque. It asks for
        /// confirmation that a company is logged in and stops with a message when
        /// parametros.CodEmpresa is 0.
        /// </summary>
        private void acertaSaldoEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog result is compared as text: DialogResult.Yes converts to "Yes", which
            // upper-cases to "YES"; choosing No skips the whole routine silently.
            if (MessageBox.Show("ATENÇÃO ATENÇÃO, deve estar logado no Comercial para buscar a empresa logada e acertar o estoque, \nEstá logado no comercial?", "Acerto",
               MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                if (parametros.CodEmpresa == 0)
                {
                    MessageBox.Show("Sem empresa logada");
                }
                else
                {
                    if (parametros.CodEmpresa.ToString() == "")
                        MessageBox.Show("Sem empresa logada");
                    else
                    {
                        if (parametros.CodEmpresa.ToString() == "")
                            MessageBox.Show("Sem empresa logada");
                        else
                        {
                            List<produtoEstoque> lista;
                            {
                                lista = new List<produtoEstoque>();
                                try
                                {
                                    conn.desconectar();
                                    // Every product is loaded, not only those with movements, so a
                                    // product without any Estoque rows for this company gets a
                                    // stored balance of zero.
                                    string consulta = "select Codigo from Produto";
                                    SqlCommand sqlconsulta = new SqlCommand(consulta, conn.conectar());

                                    conn.conectar();
                                    SqlDataReader dr = sqlconsulta.ExecuteReader();
                                    if (dr.HasRows)
                                    {
                                        while (dr.Read())
                                        {
                                            produtoEstoque prd = new produtoEstoque();
                                            prd.codProduto = dr["Codigo"].ToString();
                                            lista.Add(prd);
                                        }
                                    }

                                    if (lista.Count > 0)
                                    {
                                        for (int i = 0; i < lista.Count; i++)
                                        {
                                            conn.desconectar();
                                            // First pass: total outgoing quantity per product for
                                            // this company.
                                            string consulta2 = "select sum(isnull(Quantidade,0)) Quantidade from Estoque where TipoMovimento = 'S' and CodEmp = @CodEmp and CodProduto = @CodProduto";
                                            SqlCommand sqlconsulta2 = new SqlCommand(consulta2, conn.conectar());
                                            sqlconsulta2.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                            sqlconsulta2.Parameters.AddWithValue("@CodProduto", lista[i].codProduto);
                                            conn.conectar();
                                            SqlDataReader dr2 = sqlconsulta2.ExecuteReader();
                                            if (dr2.HasRows)
                                            {
                                                while (dr2.Read())
                                                {
                                                    string qtd = dr2["Quantidade"].ToString();
                                                    // SUM over no rows still returns one row with NULL,
                                                    // which ToString turns into "", so a product with no
                                                    // exits gets saida 0 instead of a parse error.
                                                    if (qtd != "")
                                                        lista[i].saida = float.Parse(dr2["Quantidade"].ToString());
                                                    else
                                                        lista[i].saida = 0;
                                                }
                                            }
                                        }
                                    }

                                    if (lista.Count > 0)
                                    {
                                        for (int i = 0; i < lista.Count; i++)
                                        {
                                            conn.desconectar();
                                            // Second pass, same shape as the first but summing 'E'
                                            // entries into entrada.
                                            string consulta2 = "select sum(isnull(Quantidade,0)) Quantidade from Estoque where TipoMovimento = 'E' and CodEmp = @CodEmp and CodProduto = @CodProduto";
                                            SqlCommand sqlconsulta2 = new SqlCommand(consulta2, conn.conectar());
                                            sqlconsulta2.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                            sqlconsulta2.Parameters.AddWithValue("@CodProduto", lista[i].codProduto);
                                            conn.conectar();
                                            SqlDataReader dr2 = sqlconsulta2.ExecuteReader();
                                            if (dr2.HasRows)
                                            {
                                                while (dr2.Read())
                                                {
                                                    string qtd = dr2["Quantidade"].ToString();
                                                    if (qtd != "")
                                                        lista[i].entrada = float.Parse(dr2["Quantidade"].ToString());
                                                    else
                                                        lista[i].entrada = 0;
                                                }
                                            }
                                        }
                                    }

                                    if (lista.Count > 0)
                                    {
                                        for (int i = 0; i < lista.Count; i++)
                                        {
                                            // Worked case: entrada 12.5 and saida 2 give 10.5,
                                            // formatted as "10,500" under a comma-decimal culture
                                            // and sent as "10.500"; exits larger than entries
                                            // produce a negative balance.
                                            float fSaldo = lista[i].entrada - lista[i].saida;
                                            string sSaldo = fSaldo.ToString("N3");
                                            sSaldo = sSaldo.Replace(".", "");
                                            sSaldo = sSaldo.Replace(',', '.');

                                            conn.desconectar();
                                            conn.conectar();
                                            // Only rows that already exist in ProdutoEstoque for
                                            // this product and company are changed; the update
                                            // does not create missing rows.
                                            comando.CommandText = "update ProdutoEstoque set EstoqueAtual = @EstoqueAtual where CodProduto = @CodProduto and CodEmp = @CodEmp";
                                            comando.Parameters.Clear();
                                            comando.Parameters.AddWithValue("@EstoqueAtual", sSaldo);
                                            comando.Parameters.AddWithValue("@CodProduto", lista[i].codProduto);
                                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                            comando.ExecuteNonQuery();
                                            conn.desconectar();
                                        }
                                    }

                                    // Reached after all three passes; an exception in any pass
                                    // goes to the catch instead, and rows already updated remain
                                    // changed.
                                    MessageBox.Show("Acerto finalizado");
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one XML file and creates a client from the first party data found in it, unless a
        /// client with the same CNPJ already exists. Cancelling the file dialog leaves the path
        /// empty and only shows a warning.
        /// </summary>
        private void importarClientesXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string capArquivoXML = "";
            OpenFileDialog arquivo = new OpenFileDialog();
            arquivo.Filter = "Xml Importação|*.xml";
            arquivo.Title = "Importar XML";
            if (arquivo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                capArquivoXML = arquivo.FileName;

            }

            if (capArquivoXML == "")
            {
                MessageBox.Show("Deve selecionar o arquivo");
            }
            else
            {

                using (XmlReader reader = XmlReader.Create(capArquivoXML))
                {

                    String cnpj = "";
                    String insc = "";
                    String razaoSocial = "";
                    String nomeFantasia = "";
                    String endereco = "";
                    String municipio = "";
                    String cep = "";
                    String bairro = "";
                    String numero = "";
                    String fone = "";
                    // Scans elements in document order; a tag that appears more than once keeps
                    // the value from its last occurrence before the scan stops.
                    while (reader.Read())
                    {
                        // ReadString returns the text content of the current element, so each
                        // matched tag contributes its inner text.
                        if (reader.Name.ToString() == "CNPJ")                            
                            cnpj = reader.ReadString(); 
                        if (reader.Name.ToString() == "xNome")
                        {
                            razaoSocial = reader.ReadString();
                            nomeFantasia = reader.ReadString();
                        }
                        if (reader.Name.ToString() == "xLgr")
                            endereco = reader.ReadString();
                        if (reader.Name.ToString() == "xMun")
                            municipio = reader.ReadString();
                        if (reader.Name.ToString() == "CEP")
                            cep = reader.ReadString();
                        if (reader.Name.ToString() == "xBairro")
                            bairro = reader.ReadString();
                        if (reader.Name.ToString() == "nro")
                            numero = reader.ReadString();
                        if (reader.Name.ToString() == "fone")
                            fone = reader.ReadString();
                        // IE ends the scan, so any of the other tags that appear only after the
                        // first IE are never read and stay empty.
                        if (reader.Name.ToString() == "IE")
                        {
                            insc = reader.ReadString();
                            break;
                        }
                    }

                    // Without a name nothing is saved, but the "Importação finalizada" message is
                    // still shown below.
                    if(razaoSocial != "")
                    {

                        conn.desconectar();
                        bool existe = false;
                        // Stored documents may contain formatting characters; stripping ',', '-',
                        // '/' and '.' from Cpf lets a value such as 12.345.678/0001-90 match the
                        // digits read from the XML.
                        string consulta = "select Codigo, Nome from Cliente where replace(replace(replace(replace(Cpf, ',', ''),'-', ''),'/', ''),'.', '') = @Cnpj";
                        SqlCommand sqlconsulta = new SqlCommand(consulta, conn.conectar());
                        sqlconsulta.Parameters.AddWithValue("@Cnpj", cnpj);
                        conn.conectar();
                        SqlDataReader dr = sqlconsulta.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Any matching row, one or several, is enough to skip the insert.
                                existe = true;
                            }
                        }
                        conn.desconectar();

                        if (!existe)
                        {
                            string conctrib = "CONTRIBUINTE";
                            // A state registration of "ISENTO" marks the client as not an ICMS
                            // contributor and stores an empty Rg instead of the word.
                            if (insc == "ISENTO")
                            {
                                conctrib = "NÃO CONTRIBUINTE";
                                insc = "";
                            }
                            
                            // Assigns the shared command the connection returned by conectar, then
                            // goes through the same desconectar/conectar pairing used before every
                            // statement in this file.
                            comando.Connection = conn.conectar();
                            conn.desconectar();

                            conn.conectar();
                            // Fixed values: type NORMAL, not inactive, contributor type 1
                            // 'CONSUMIDOR FINAL' and legal person 'J'; Apelido is filled with the
                            // company name as well.
                            comando.CommandText = "INSERT INTO Cliente(Cpf, Rg, Nome, Apelido, Endereco, Bairro, Telefone, TipoCliente, Inativo, ContribuinteICMS, NomeCidade, CodTipoContribuinte, NomeTipoContribuinte, FisicaJuridica, CEP, NumeroEndereco) values (@Cpf, @Rg, @Nome, @Apelido, @Endereco, @Bairro, @Telefone, 'NORMAL', 'N', @ContribuinteICMS, @NomeCidade, 1, 'CONSUMIDOR FINAL', 'J', @CEP, @NumeroEndereco)";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Cpf", cnpj);
                            comando.Parameters.AddWithValue("@Rg", insc);
                            comando.Parameters.AddWithValue("@Nome", razaoSocial);
                            comando.Parameters.AddWithValue("@Apelido", razaoSocial.ToString());
                            comando.Parameters.AddWithValue("@Endereco", endereco);
                            comando.Parameters.AddWithValue("@Bairro", bairro);
                            comando.Parameters.AddWithValue("@Telefone", fone);
                            comando.Parameters.AddWithValue("@ContribuinteICMS", conctrib);
                            comando.Parameters.AddWithValue("@NomeCidade", municipio);
                            comando.Parameters.AddWithValue("@CEP", cep);
                            comando.Parameters.AddWithValue("@NumeroEndereco", numero);
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                        }
                    }
                    MessageBox.Show("Importação finalizada");
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then runs the NCM update while the menu item is disabled so it
        /// cannot be started twice. A normal return, including the early returns for no products or
        /// no certificate, shows the success message; OperationCanceledException shows the
        /// cancelled message and any other exception the error message.
        /// </summary>
        private async void atualizarNCMPeloEANToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(
                "Esta operação pode demorar dependendo da quantidade de produtos.\n\nDeseja continuar?",
                "Atualizar NCM pelo EAN",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
                return;

            // Desabilitar botão durante processamento
            atualizarNCMPeloEANToolStripMenuItem.Enabled = false;
            // Kept in a field so the token outlives this method's locals while the job runs; the
            // finally block disposes it and sets it back to null.
            _ctsNCM = new CancellationTokenSource();

            try
            {
                await ProcessarAtualizacaoNCMAsync(_ctsNCM.Token);
                toolMensagem.Text = "Atualização de NCM concluída com sucesso!";
                MessageBox.Show(
                    "Atualização de NCM concluída com sucesso!",
                    "Sucesso",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (OperationCanceledException)
            {
                toolMensagem.Text = "Operação cancelada pelo usuário";
                MessageBox.Show(
                    "Operação cancelada pelo usuário.",
                    "Cancelado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                toolMensagem.Text = "Erro ao atualizar NCM";
                MessageBox.Show(
                    "Erro ao atualizar NCM:\n" + ex.Message,
                    "Erro",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path, so the item is re-enabled after success, cancellation
                // or error alike.
                atualizarNCMPeloEANToolStripMenuItem.Enabled = true;
                _ctsNCM?.Dispose();
                _ctsNCM = null;
            }
        }

        /// <summary>
        /// Drives the whole update: loads the EAN list, loads the company certificate, builds a CCG
        /// configuration with it and queries each EAN in turn, counting successes and errors. Each
        /// await resumes on the UI thread, which is why toolMensagem can be updated directly.
        /// </summary>
        private async Task ProcessarAtualizacaoNCMAsync(CancellationToken ct)
        {
            // Carregar lista de produtos
            toolMensagem.Text = "Carregando lista de produtos...";
            // DoEvents lets the form repaint the status text before the next step starts.
            Application.DoEvents();

            List<ProdutoEAN> listaProdutos = await BuscarProdutosComEANAsync();

            // Se a lista estiver vazia, apenas encerra
            if (listaProdutos.Count == 0)
            {
                MessageBox.Show("Nenhum produto com EAN encontrado.");
                return;
            }

            // Buscar certificado digital
            toolMensagem.Text = "Verificando certificado digital...";
            Application.DoEvents();

            string certificadoThumb = await BuscarCertificadoDigitalAsync();

            // Certificado não configurado
            if (string.IsNullOrEmpty(certificadoThumb))
            {
                MessageBox.Show("Certificado digital não configurado!");
                return;
            }

            // Buscar certificado do repositório
            CertificadoDigital certificado = new CertificadoDigital();
            // Resolves the thumbprint stored for the company to the certificate in the certificate
            // store; that certificate signs the CCG requests made below.
            var certificadoSelecionado = certificado.BuscarCertificadoDigital(certificadoThumb);

            // Configurar serviço
            Configuracao config = new Configuracao
            {
                TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.CCG,
                CertificadoDigital = certificadoSelecionado
            };

            // Processar cada EAN
            int processados = 0;
            int sucessos = 0;
            int erros = 0;
            int total = listaProdutos.Count;

            foreach (ProdutoEAN produto in listaProdutos)
            {
                // Checked before each product, so cancellation takes effect between items and
                // surfaces as OperationCanceledException to the caller.
                ct.ThrowIfCancellationRequested();
                processados++;

                toolMensagem.Text = $"Processando {processados}/{total} - EAN: {produto.EAN} (Produto: {produto.CodProduto})";
                Application.DoEvents();

                // Validação básica antes de chamar a SEFAZ
                if (produto.EAN.Length < 13)
                {
                    erros++;
                    continue;
                }

                try
                {
                    // Returns false both when the service answers without success and when its own
                    // try block catches an error, so both count as errors here.
                    bool sucesso = await ConsultarEAtualizarNCMAsync(produto.EAN, config, ct);

                    if (sucesso)
                        sucessos++;
                    else
                        erros++;

                    // Delay para não sobrecarregar o serviço
                    await Task.Delay(500, ct);
                }
                catch (Exception ex)
                {
                    erros++;
                    // Failures are written only to debug output; the user sees them just as part
                    // of the error count.
                    Debug.WriteLine("Erro ao processar EAN " + produto.EAN + ": " + ex.Message);
                }
            }

            toolMensagem.Text = $"Concluído: {sucessos} sucessos, {erros} erros de {total} total";

            MessageBox.Show(
                "Processamento concluído!\n\n" +
                $"Total: {processados}\n" +
                $"Sucessos: {sucessos}\n" +
                $"Erros: {erros}",
                "Resumo",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        // Busca todos os produtos com EAN cadastrados
        private async Task<List<ProdutoEAN>> BuscarProdutosComEANAsync()
        {
            // Filled inside Task.Run and returned after the await completes, so the caller sees it
            // only once all rows have been added.
            List<ProdutoEAN> lista = new List<ProdutoEAN>();

            await Task.Run(() =>
            {
                // Consulta ao banco de dados para obter produtos com EAN válido
                conn.desconectar();
                // Only EANs whose SQL length is at least 13 are loaded; no rows yields an empty
                // list, which the caller treats as nothing to do.
                string consulta = "SELECT EAN, CodProduto FROM EAN WHERE LEN(EAN) >= 13";
                SqlCommand sqlconsulta = new SqlCommand(consulta, conn.conectar());

                // The query runs on a thread-pool thread through the shared conn object.
                conn.conectar();
                SqlDataReader dr = sqlconsulta.ExecuteReader();
                while (dr.Read())
                {
                    lista.Add(new ProdutoEAN
                    {
                        EAN = dr["EAN"].ToString(),
                        CodProduto = dr["CodProduto"].ToString()
                    });
                }
                conn.desconectar();
            });

            return lista;
        }

        // Busca o certificado digital da empresa a partir do banco de dados
        private async Task<string> BuscarCertificadoDigitalAsync()
        {
            // Returns the certificate thumbprint stored for the logged company, or an empty string
            // when the column is NULL, when the company row does not exist or when the value is
            // blank.
            return await Task.Run(() =>
            {
                string certificadoThumb = "";

                // Uses its own ConexaoNova connection inside using blocks instead of the shared
                // conn, so it is closed when the block ends.
                Principal.Classes.ConexaoNova conexao = new Principal.Classes.ConexaoNova();

                using (SqlConnection sqlCon = conexao.Abrir())
                {
                    string consultaEmpresa = @"
            SELECT ISNULL(CertificadoDigital, '') AS CertificadoDigital 
            FROM Empresa 
            WHERE Codigo = @CodEmpresa";

                    using (SqlCommand sqlCmd = new SqlCommand(consultaEmpresa, sqlCon))
                    {
                        // Passed as a typed Int parameter, unlike the text parameters used
                        // elsewhere in this file.
                        sqlCmd.Parameters.Add("@CodEmpresa", SqlDbType.Int).Value = parametros.CodEmpresa;

                        using (SqlDataReader dr = sqlCmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                certificadoThumb = dr["CertificadoDigital"].ToString();
                            }
                        }
                    }
                }

                return certificadoThumb;
            });
        }

        // Consulta EAN na SEFAZ e atualiza NCM e CEST
        private async Task<bool> ConsultarEAtualizarNCMAsync(
            string ean,
            Configuracao config,
            CancellationToken ct)
        {
            // Runs the blocking service call on a thread-pool thread; if the token is already
            // cancelled, Task.Run does not start the work and the await throws
            // OperationCanceledException.
            return await Task.Run(() =>
            {
                try
                {
                    // Montar XML de consulta
                    var consGTIN = new Unimake.Business.DFe.Xml.CCG.ConsGTIN
                    {
                        Versao = "1.00",
                        GTIN = ean
                    };

                    // Executar consulta
                    var consulta = new CcgConsGTIN(consGTIN, config);
                    // Executar sends the request synchronously and fills consulta.Result with the
                    // response.
                    consulta.Executar();

                    // Verificar resultado
                    if (consulta.Result.CStat == 9490)
                    {
                        string ncm = consulta.Result.NCM;
                        // Only the first CEST of the response is used; an empty CEST list gives an
                        // empty string.
                        string cest = consulta.Result.CEST.Count > 0 ? consulta.Result.CEST[0] : "";

                        // Completar o CEST com zero à esquerda
                        if (!string.IsNullOrEmpty(cest) && cest.Length <= 6)
                            cest = "0" + cest;

                        // Atualizar tabela de NCM
                        this.Invoke((Action)(() => SalvarOuAtualizarNCM(ncm, cest)));

                        return true;
                    }

                    return false;
                }
                catch
                {
                    return false;
                }
            }, ct);
        }

        /// <summary>
        /// Keeps one NCM row per code: a new code is inserted with its CEST and an empty
        /// description, an existing code only gets its CEST replaced when a non-empty CEST arrived.
        /// An existing code with an empty CEST is left unchanged, so a previously stored CEST is
        /// not erased.
        /// </summary>
        private void SalvarOuAtualizarNCM(string ncm, string cest)
        {
            bool existe = false;

            // Verificar se NCM já existe (evitar duplicatas)
            conn.desconectar();
            string consultaExiste = "SELECT COUNT(*) FROM NCM WHERE NCM = @NCM";
            SqlCommand sqlconsulta = new SqlCommand(consultaExiste, conn.conectar());
            sqlconsulta.Parameters.AddWithValue("@NCM", ncm);

            conn.conectar();
            // ExecuteScalar returns the COUNT(*) value, which SQL Server gives as an int, so the
            // cast matches.
            existe = (int)sqlconsulta.ExecuteScalar() > 0;
            conn.desconectar();

            if (!existe)
            {
                // Inserir novo NCM com CEST
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "INSERT INTO NCM (NCM, CEST, Descricao) VALUES (@NCM, @CEST, '')";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@NCM", ncm);
                // A null CEST is stored as database NULL; an empty string is stored as an empty
                // string.
                comando.Parameters.AddWithValue("@CEST", (object)cest ?? DBNull.Value);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            else if (!string.IsNullOrEmpty(cest))
            {
                // Atualizar CEST em registro existente
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "UPDATE NCM SET CEST = @CEST WHERE NCM = @NCM";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@NCM", ncm);
                comando.Parameters.AddWithValue("@CEST", cest);
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
        }

        /// <summary>
        /// Imports tax classifications from a JSON file that must hold an array matching
        /// ClassTributacao; the deserialized list is handed to InserirNoBanco. Cancelling the
        /// dialog returns silently, and errors reading, parsing or saving are shown in a single
        /// message.
        /// </summary>
        private void importarJSONClassTribToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Arquivo JSON (*.json)|*.json";

                    if (ofd.ShowDialog() != DialogResult.OK)
                        return;

                    string caminho = ofd.FileName;
                    string json = File.ReadAllText(caminho);

                    // Newtonsoft returns null for a JSON null literal or empty content, which is
                    // why null is checked next together with an empty list.
                    var lista = JsonConvert.DeserializeObject<List<ClassTributacao>>(json);

                    if (lista == null || lista.Count == 0)
                    {
                        MessageBox.Show("Nenhum dado encontrado no JSON.");
                        return;
                    }

                    InserirNoBanco(lista);

                    MessageBox.Show("Importação concluída com sucesso!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao importar: " + ex.Message);
            }
        }
    }
}
