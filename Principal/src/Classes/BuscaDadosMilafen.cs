/*
 * Runs the startup license check for this installation. It reads the active company's document
 * number from the local database and looks the customer up through an HTTP API. It then registers
 * or validates this machine in a cloud database keyed by a hardware identifier. The API answer,
 * the cloud rows for the machine and for overdue receivables, and the local Parametros_tb flags
 * (blocked flag, trial days, validity date) are combined into true, which lets the program run, or
 * false, which stops it. Some false results leave the reason in mensagem. Dynamic parameters
 * decide whether payment blocking, trial limits and the open-fee dialog apply.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;

using System.Windows.Forms;
using System.Data.SqlClient;
using ACBrLib.Mail;
using System.Net.Http;
using System.Text.Json;


namespace Principal.Classes
{
    public class BuscaDadosMilafen
    {
        /// <summary>
        /// Local database connection. Its conectar result is given to comando and to each ad hoc
        /// SqlCommand in this class.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused for the local update statements. Its Connection is only set at the top of
        /// buscaInformacoesObvaNo, so the update paths depend on that method having run first.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Cloud database connection, used for the customer's machine registrations and
        /// receivables.
        /// </summary>
        ConexaoNuvem connNuvem = new ConexaoNuvem();
        /// <summary>
        /// Gets connNuvem's connection in buscaInformacoesObvaNo and then carries the insert and
        /// update statements of verificaRegistroMaquinaCPUid, so that method needs
        /// buscaInformacoesObvaNo to have run before it.
        /// </summary>
        SqlCommand comandoNumve = new SqlCommand();
        /// <summary>
        /// Reason text for the false returns on trial end, system block and failed key validation;
        /// callers read it after the call. The other false returns show a MessageBox instead and
        /// leave this unchanged, and it is never cleared between calls.
        /// </summary>
        public string mensagem = "";
        DocumentosEletronicos doc = new DocumentosEletronicos();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
       
        /// <summary>
        /// Resolved against the current working directory, not the executable's folder; it receives
        /// the customer code returned by the API.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        /// <summary>
        /// Created fresh for each machine-registration e-mail and disposed right after sending.
        /// </summary>
        private ACBrMail acBrMail;

        /// <summary>
        /// Returns false to stop the program when the customer is not a monthly subscriber, the
        /// machine is refused, bills are more than 5 days overdue, the trial reached 30 days, the
        /// system is blocked or the key form does not release it. It returns true otherwise. Any
        /// exception that reaches the outer catch is swallowed and also yields true.
        /// </summary>
        public Boolean buscaInformacoesObvaNo()
        {
            comando.Connection = conn.conectar();

            var c1 = "";
            String nome = "";
            String cpfCnpj = "";
            String Segmento = "";
            String BloqueaVendaCrediario = "";
            int Nivel = 0;
            String ClienteMensalista = "";

            try
            {
                // Cloud connection for comandoNumve, which verificaRegistroMaquinaCPUid later uses
                // for its insert and updates.
                comandoNumve.Connection = connNuvem.conectar();

                try
                {
                    // Any failure in this block is swallowed and leaves cpfCnpj and Segmento
                    // empty, so the API request goes out with no document number.
                    conn.desconectar();

                    String cs = "select top 1 Cnpj, isnull(Segmento, '') Segmento from Empresa where Inativo = 'N'";
                    SqlCommand cmd = new SqlCommand(cs, conn.conectar());
                    conn.conectar();
                    using (var dr = cmd.ExecuteReader())
                    {
                        // The Read result is not checked. With no active company the column read
                        // throws, and the empty catch keeps the defaults.
                        dr.Read();
                        cpfCnpj = dr["Cnpj"].ToString();

                        cpfCnpj = dr["Cnpj"].ToString();
                        // Strips punctuation so, for example, "12.345.678/0001-90" becomes
                        // "12345678000190", the bare digits used in the API path and in the cloud
                        // receivables query.
                        cpfCnpj = cpfCnpj.Replace(".", "");
                        cpfCnpj = cpfCnpj.Replace("-", "");
                        cpfCnpj = cpfCnpj.Replace("(", "");
                        cpfCnpj = cpfCnpj.Replace(")", "");
                        cpfCnpj = cpfCnpj.Replace(",", "");
                        cpfCnpj = cpfCnpj.Replace(" ", "");
                        cpfCnpj = cpfCnpj.Replace("/", "");

                        Segmento = dr["Segmento"].ToString();
                    }
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                }

                // Hardware id in the form processor id, "-", MAC address; it is also published
                // through parametros.cpuID.
                var cpuid = buscaDadosMaquinaRegistro();
                parametros.cpuID = cpuid;
                // 1. Buscar dados do cliente na API da ObvaNo
                try
                {
                    // Habilita TLS 1.0, 1.1 e 1.2
                    ServicePointManager.SecurityProtocol =
                        SecurityProtocolType.Tls |
                        SecurityProtocolType.Tls11 |
                        SecurityProtocolType.Tls12;

                    // Usar HttpClient da System.Net.Http (nativo do .NET Framework)
                    using (var httpClient = new HttpClient())
                    {
                        // The cleaned document number is appended to the path. An empty value
                        // still sends the request.
                        string requestUrl = "http://api.fornecedor.example/api/cliente/buscar/" + cpfCnpj;

                        // Fazer a requisição GET de forma síncrona
                        var response = httpClient.GetAsync(requestUrl).Result;

                        // On a non-success status only a message is shown. c1, nome, Nivel and
                        // ClienteMensalista keep their empty or zero defaults, and the later
                        // checks run with them.
                        if (!response.IsSuccessStatusCode)
                        {
                            MessageBox.Show("Cliente não encontrado ou erro na API");
                        }
                        else
                        {
                            // Ler o conteúdo JSON
                            string json = response.Content.ReadAsStringAsync().Result;

                            // Case-insensitive matching lets JSON keys such as "codigo" fill
                            // ClienteInfo.Codigo.
                            var cliente = System.Text.Json.JsonSerializer.Deserialize<ClienteInfo>(json,
                                new JsonSerializerOptions
                                {
                                    PropertyNameCaseInsensitive = true
                                });

                            if (cliente != null)
                            {
                                c1 = cliente.Codigo;
                                nome = cliente.Nome;
                                BloqueaVendaCrediario = cliente.BloqueiaVendaCrediario;
                                Nivel = cliente.Nivel;
                                ClienteMensalista = cliente.ClienteMensalista;

                                // Codigo must be numeric. If int.Parse throws, the catch below
                                // reports it with c1, nome and the other fields already assigned,
                                // and the INI write is skipped.
                                parametros.codigoEmpresaObvaNo = int.Parse(cliente.Codigo);
                                ini.IniWriteValue("EMPRESA", "CODIGOEMPRESAOBVANO", cliente.Codigo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure here only shows a message; the method goes on with whatever
                    // fields were filled.
                    MessageBox.Show("Erro na consulta da API: " + ex.Message);
                }

                // Only an explicit "N" stops the program. An empty value from a failed lookup lets
                // the check continue.
                if (ClienteMensalista == "N")
                {
                    MessageBox.Show("Cadastro não está marcado como mensalista!!!\nPor favor, fale com o suporte para verificar no cadastro!!!");
                    Application.Exit();
                    return false;
                }

                // Turns the digits into a dotted version, e.g. 1234567 → "12.34567" → "12.34.567".
                // Fewer than four digits makes the second Insert throw, which the outer catch
                // turns into a true result.
                var versaoAtual = parametros.versaoatual.ToString();
                versaoAtual = versaoAtual.Insert(2, ".");
                versaoAtual = versaoAtual.Insert(5, ".");

                var cpuID = cpuid;

                // Registers the machine if the customer's quota allows it, or validates an
                // existing registration. A refusal stops here with the hardware id shown so
                // support can identify it.
                var registradoMaquina = verificaRegistroMaquinaCPUid(cpuID, c1, versaoAtual, Segmento, nome);

                if (!registradoMaquina)
                {
                    MessageBox.Show("Este computador não está liberado para uso!!!\nPor favor, verifique com o suporte!\nComputador não regitrado!!!\nID: " + cpuID);
                    return false;
                }

                // Read for company 0, while the other parameters in this method are read for
                // company 1.
                var bloqueio = pd.buscaParametroDinamico("BLOQUEIA_SISTEMA_FALTA_PAGAMENTO", 0, "GERAL", "BLOQUEIA SISTEMA DO CLIENTE POR FALTA DE PAGAMENTO S = SIM, N = NÃO, PADRÃO: S", "S");

                // Counts bills more than 5 days past due. Any such bill returns false whether or
                // not blocking is on; the parameter only decides whether the block is also saved
                // locally in Parametros_tb.
                var verificaParcelasVencidas2 = verificaParcelasVencidas(c1);
                if (verificaParcelasVencidas2)
                {
                    if (bloqueio == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update Parametros_tb set SistemaBloqueado = 'S'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        MessageBox.Show("Sistema bloqueado por valores em abertos à 5 dias!\nPara dúvidas, falar com o suporte!!!");
                    }

                    var versao = pd.buscaParametroDinamico("VERIFICA_MENSALIDADE_ABERTO", 1, "GERAL", "VERIFICA MENSALIDADES EM ABERTO NO SERVIDOR DA OBVANO S = SIM, N = NÃO, PADRÃO: S", "S");
                    if (versao == "S")
                    {
                        if (conn.IsConnected() == true)
                        {
                            Aplicacoes.MensalidadeProximoVencimento mensalidadeLiberacao = new Aplicacoes.MensalidadeProximoVencimento();
                            mensalidadeLiberacao.ShowDialog();
                        }
                    }

                    return false;
                }

                // A positive level from the API overwrites NIVEL_UTILIZACAO_SISTEMA; zero, the
                // default on a failed lookup, leaves it alone.
                if (Nivel > 0)
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update ParametroDinamico set Valor = '" + Nivel + "' where Parametro = 'NIVEL_UTILIZACAO_SISTEMA'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }

                // An empty value from a failed lookup leaves the local flag untouched. "S" blocks
                // the system and any other value clears the flag, so a later run can lift a block
                // saved by the overdue step.
                if (BloqueaVendaCrediario != "")
                {
                    if (BloqueaVendaCrediario == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update Parametros_tb set SistemaBloqueado = 'S'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update Parametros_tb set SistemaBloqueado = 'N'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }

                // When trial mode is on, DiasTrial of the first Parametros_tb row is compared with
                // 30, e.g. 29 continues and 30 stops with the trial message.
                var trial = pd.buscaParametroDinamico("VERSAO_TRIAL", 1, "GERAL", "UTILIZA VERSÃO TRIAL DO SISTEMA, SE SIM, SERÁ VÁLIDO POR SOMENTE 30 DIAS", "S");
                if (trial == "S")
                {
                    conn.desconectar();
                    String csTrial = "select isnull(DiasTrial,0) as Dias from Parametros_tb";
                    SqlCommand cmdTrial = new SqlCommand(csTrial, conn.conectar());
                    conn.conectar();

                    using (var dr = cmdTrial.ExecuteReader())
                    {
                        dr.Read();

                        if ((int.Parse(dr["Dias"].ToString()) >= 30))
                        {

                            mensagem = "Sua avaliação na versão Trial terminou, entre em contato (00) 90000-0000 para renovar sua chave!";
                            return false;

                        }

                    }

                    conn.desconectar();

                }

                // Unlike the overdue check, this matches any unpaid bill due up to now by document
                // number. A match only shows the payment dialog and never returns false.
                var versao2 = pd.buscaParametroDinamico("VERIFICA_MENSALIDADE_ABERTO", 1, "GERAL", "VERIFICA MENSALIDADES EM ABERTO NO SERVIDOR DA OBVANO S = SIM, N = NÃO, PADRÃO: S", "S");

                if (versao2 == "S")
                {
                    if (conn.IsConnected() == true)
                    {
                        Boolean Libera = false;
                        connNuvem.desconectar();


                        // The cloud cpf column has '/', ',', '-', '.' and spaces removed so it can
                        // equal the cleaned cpfCnpj.
                        String csContaReceber = "select rec.Codigo, cli.Nome, rec.Valor, convert(varchar, rec.DataVencimento, 103) as DataVencimento from ContaReceber as rec inner join Cliente as cli on cli.Codigo = rec.CodCliente where replace(replace(replace(replace(replace(cpf, '/', ''), ',', ''), '-', ''), '.', ''), ' ', '') = @cpfCnpj and rec.DataPagamento is null and rec.ValorPago is null and rec.DataVencimento <= GETDATE()";
                        SqlCommand cmdContaReceber = new SqlCommand(csContaReceber, connNuvem.conectar());
                        cmdContaReceber.Parameters.AddWithValue("@cpfCnpj", cpfCnpj ?? "");
                        connNuvem.conectar();

                        SqlDataReader rsPendentes = cmdContaReceber.ExecuteReader();
                        // The loop only records that at least one open bill exists.
                        if (rsPendentes.HasRows == true)
                        {
                            while (rsPendentes.Read())
                            {
                                Libera = true;
                            }
                        }
                        connNuvem.desconectar();


                        if (Libera)
                        {
                            try
                            {
                                Aplicacoes.MensalidadeProximoVencimento mensalidadeLiberacao = new Aplicacoes.MensalidadeProximoVencimento();
                                mensalidadeLiberacao.ShowDialog();
                            }
                            catch
                            {

                            }
                        }

                    }
                }

                #region bloqueio de valor

                // Also catches a block saved a few lines above in this same call from
                // BloqueiaVendaCrediario.
                if (verificaBloqueio() == true)
                {
                    mensagem = "Sistema bloqueado, verifique com o suporte (00) 90000-0000";
                    return false;
                }

                #endregion

                #region validade

                String validade = "";
                conn.desconectar();
                String csValidade = "SELECT ValidadeSistema FROM parametros_tb";
                SqlCommand cmdValidade = new SqlCommand(csValidade, conn.conectar());
                conn.conectar();
                using (var dr = cmdValidade.ExecuteReader())
                {
                    dr.Read();

                    validade = Convert.ToString(dr[0].ToString());
                }
                // An empty value means the column was null. Today's date is then stored with fixed
                // Num1 and Chave values, and only on rows whose validity is still null.
                if (validade == "")
                {
                    String updateValidade = DateTime.Now.ToString("yyyy-MM-dd");
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update parametros_tb set ValidadeSistema =  '" + updateValidade + "', Num1 = 1, Chave = 99951629  where ValidadeSistema is null";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                else
                {
                    DateTime dataAtual = DateTime.Now;
                    // Days is truncated to whole days. Validity at midnight tomorrow seen at 15:00
                    // today gives 9 hours, so 0 days, which enters the branch. The Compare below
                    // still requires the date to have passed.
                    int daysDiff = (DateTime.Parse(validade)).Subtract(dataAtual).Days;

                    if (daysDiff <= 2)
                    {
                        if (DateTime.Compare(Convert.ToDateTime(validade), dataAtual) <= 0)
                        {
                            String dataSemana = dataAtual.ToString("dddd");
                            // The weekday is compared by its Portuguese name, so this depends on
                            // the current culture. Under another culture, or on a weekend, an
                            // expired date passes the check.
                            if (dataSemana == "segunda-feira" || dataSemana == "terça-feira" || dataSemana == "quarta-feira" || dataSemana == "quinta-feira" || dataSemana == "sexta-feira")
                            {
                                // Show returns without waiting for the form, so liberou is read
                                // right after the form opens.
                                ChaveSistema chave = new ChaveSistema();
                                chave.Show();
                                if (chave.liberou == true)
                                {
                                    return true;
                                }
                                mensagem = "Sistema não validado!";
                                return false;
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception)
            {
            }
            // Reached after all checks pass and also after any exception swallowed by the outer
            // catch.
            return true;
        }

        /// <summary>
        /// Looks up this hardware id for the customer in ControleMensalista. An unknown machine is
        /// inserted as active when the computer quota allows it; support is then e-mailed and the
        /// whole check runs again, and the result is true. A known machine with a DataValidade
        /// yields true unless Ativo is "N", and its last access, version, machine name and segment
        /// are refreshed. A known row with null DataValidade yields false. Errors show a message
        /// and yield false.
        /// </summary>
        private Boolean verificaRegistroMaquinaCPUid(String cpuID, String codigoEmpresaCadastro, String versaoSistema, String segmentoAtual, String nomeEmpresa)
        {
            Boolean retorno = false;

            String NomeComputador = Environment.MachineName;

            try
            {

                String sux = "";
                String suxAtivo = "";

                Boolean Libera = false;

                connNuvem.desconectar();

                String csVersao = "select Ativo, DataValidade from ControleMensalista where CodCliente = @codCliente and CPUid = @cpuID";
                SqlCommand cmdVersao = new SqlCommand(csVersao, connNuvem.conectar());
                cmdVersao.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                cmdVersao.Parameters.AddWithValue("@cpuID", cpuID ?? "");
                connNuvem.conectar();


                // Only the first matching row is used.
                using (var dr = cmdVersao.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        suxAtivo = dr["Ativo"].ToString();
                        sux = dr["DataValidade"].ToString();
                        Libera = true;
                    }
                    else
                    {
                        Libera = false;
                    }
                }
                connNuvem.desconectar();

                // Compares the customer's computer quota with its active registrations.
                if (!Libera)
                {
                    int QuantidadeComputador = 0;
                    connNuvem.desconectar();
                    String cs2 = "select isnull(QuantidadeComputador, 0) QuantidadeComputador from Cliente where Codigo = @codCliente";
                    SqlCommand cmdVersao2 = new SqlCommand(cs2, connNuvem.conectar());
                    cmdVersao2.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                    connNuvem.conectar();



                    using (var dr = cmdVersao2.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            QuantidadeComputador = int.Parse(dr["QuantidadeComputador"].ToString());
                        }
                    }
                    connNuvem.desconectar();
                    int quantidadeATivo = 0;
                    connNuvem.desconectar();
                    String csVersao3 = "select Count(Codigo) Codigo from ControleMensalista where CodCliente = @codCliente and Ativo = 'S'";
                    SqlCommand cmdVersao3 = new SqlCommand(csVersao3, connNuvem.conectar());
                    cmdVersao3.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                    connNuvem.conectar();



                    using (var dr = cmdVersao3.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            quantidadeATivo = int.Parse(dr["Codigo"].ToString());
                        }
                    }
                    connNuvem.desconectar();

                    Boolean registrarComputador = false;

                    // A quota of 0 means no limit. Otherwise, e.g. with a quota of 3, 3 active
                    // machines refuse the new one and 2 allow it.
                    if (QuantidadeComputador == 0)
                    {
                        registrarComputador = true;
                    }
                    else
                    {
                        if (quantidadeATivo >= QuantidadeComputador)
                        {
                            retorno = false;
                            registrarComputador = false;
                        }
                        else
                        {
                            registrarComputador = true;
                        }

                    }

                    if (registrarComputador)
                    {
                        connNuvem.desconectar();
                        connNuvem.conectar();
                        comandoNumve.Parameters.Clear();
                        comandoNumve.Parameters.AddWithValue("@cpuID", cpuID ?? "");
                        comandoNumve.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                        // The new row gets no DataValidade, so the Ativo check below is skipped in
                        // this call.
                        comandoNumve.CommandText = "insert into ControleMensalista (CPUid, Ativo, CodCliente) Values (" +
                        "@cpuID, 'S', @codCliente)";
                        comandoNumve.ExecuteNonQuery();
                        connNuvem.desconectar();

                        String corpo1 = "";
                        corpo1 += "Cadastro de novo computador:\n";
                        corpo1 += "Empresa: " + nomeEmpresa + "\n";
                        corpo1 += "Código: " + codigoEmpresaCadastro + "\n";
                        corpo1 += "Computador: " + NomeComputador + "\n";



                        // Mail settings are loaded by salvarConfigEmail with option 1 before the
                        // message is built.
                        acBrMail = new ACBrMail("", "");

                        doc.salvarConfigEmail(acBrMail, 1);


                        acBrMail.Clear();
                        acBrMail.AddAddress("suporte@fornecedor.example", "suporte@fornecedor.example");
                        acBrMail.SetSubject("Novo registro de computador: " + nomeEmpresa);
                        acBrMail.AddAltBody(corpo1);
                        acBrMail.Send();



                        acBrMail.Dispose();
                        acBrMail = null;


                        // Reruns the whole startup check, which now finds the new row. That run's
                        // own result is ignored and this method returns true.
                        buscaInformacoesObvaNo();
                        retorno = true;



                    }
                }

                // sux holds DataValidade as text, and only a non-empty value lets Ativo decide the
                // result and triggers the access-log updates.
                if (sux != "")
                {
                    if (suxAtivo == "N")
                        retorno = false;
                    else
                        retorno = true;

                    connNuvem.desconectar();
                    connNuvem.conectar();
                    comandoNumve.Parameters.Clear();
                    comandoNumve.Parameters.AddWithValue("@versao", versaoSistema ?? "");
                    comandoNumve.Parameters.AddWithValue("@nomeComputador", NomeComputador ?? "");
                    comandoNumve.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                    comandoNumve.Parameters.AddWithValue("@cpuID", cpuID ?? "");
                    comandoNumve.CommandText = "update ControleMensalista set DataHoraUltimoAcesso = getdate(), Versao = @versao, NomeComputador = @nomeComputador where CodCliente = @codCliente and CPUid = @cpuID";
                    comandoNumve.ExecuteNonQuery();
                    connNuvem.desconectar();

                    connNuvem.desconectar();
                    connNuvem.conectar();
                    comandoNumve.Parameters.Clear();
                    comandoNumve.Parameters.AddWithValue("@segmento", segmentoAtual ?? "");
                    comandoNumve.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                    // Copies the local company's segment onto the cloud customer record.
                    comandoNumve.CommandText = "update Cliente set Segmento = @segmento where Codigo = @codCliente";
                    comandoNumve.ExecuteNonQuery();
                    connNuvem.desconectar();
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro ao verificar o registro do computador! " + erro.Message);
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Counts the customer's unpaid receivables whose due date is more than 5 whole days before
        /// today, so a bill due 6 days ago counts and one due 5 days ago does not. It returns true
        /// if there is any. A query failure shows a message and returns false, so it does not
        /// block.
        /// </summary>
        private bool verificaParcelasVencidas(String codigoEmpresaCadastro)
        {
            Boolean retorno = false;

            try
            {

                int qtdVencida = 0;
                connNuvem.desconectar();

                string csVenc = "SELECT COUNT(Codigo) AS Codigo FROM ContaReceber WHERE DATEDIFF(DAY, DataVencimento, GETDATE()) > 5   AND CodCliente = @codCliente  AND DataPagamento IS NULL AND ValorPago IS NULL";
                SqlCommand cmdVencimento = new SqlCommand(csVenc, connNuvem.conectar());
                cmdVencimento.Parameters.AddWithValue("@codCliente", codigoEmpresaCadastro ?? "");
                connNuvem.conectar();

                using (var dr = cmdVencimento.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        qtdVencida = int.Parse(dr["Codigo"].ToString());
                    }
                }
                connNuvem.desconectar();

                if (qtdVencida > 0)
                    retorno = true;
                else
                    retorno = false;

            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro ao verificar o registro do computador! " + erro.Message);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Builds the machine id from the first processor's ProcessorId, a hyphen and the MAC
        /// address from GetMacAddress.
        /// </summary>
        private static string buscaDadosMaquinaRegistro()
        {
            String cpuID = "";
            String motherboard = "";

            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select ProcessorId from Win32_Processor"))
            {
                foreach (ManagementObject mo in mos.Get())
                {
                    cpuID = mo["ProcessorId"].ToString();
                    break;
                }
            }

            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select SerialNumber from Win32_BaseBoard"))
            {

                foreach (ManagementObject mo in mos.Get())
                {
                    motherboard = mo["SerialNumber"].ToString();
                    break;
                }
            }

            var macAddresse = GetMacAddress();

            string serial = cpuID + "-" + macAddresse;

            return serial;
        }

        /// <summary>
        /// Takes the first adapter, in GetAllNetworkInterfaces order, that is up, not loopback, and
        /// has no "virtual" or "pseudo" in its description. PhysicalAddress.ToString gives hex
        /// digits without separators; the colon-separated zero string is used only when no adapter
        /// qualifies.
        /// </summary>
        public static string GetMacAddress()
        {
            var macAddr = (from nic in NetworkInterface.GetAllNetworkInterfaces()
                           where nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback
                           && !nic.Description.ToLower().Contains("virtual")
                           && !nic.Description.ToLower().Contains("pseudo")
                           select nic.GetPhysicalAddress().ToString()
                ).FirstOrDefault();

            return macAddr ?? "00:00:00:00:00:00";
        }


        /// <summary>
        /// Reads SistemaBloqueado from the first parametros_tb row; only exactly "S" counts as
        /// blocked.
        /// </summary>
        public Boolean verificaBloqueio()
        {

            String suspenso = "N";
            conn.desconectar();
            String cs = "SELECT SistemaBloqueado FROM parametros_tb";
            SqlCommand cmd = new SqlCommand(cs, conn.conectar());
            conn.conectar();

            using (var dr = cmd.ExecuteReader())
            {
                dr.Read();

                suspenso = dr["SistemaBloqueado"].ToString();
            }

            if (suspenso == "S")
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Read-only form of the validity check in buscaInformacoesObvaNo. It returns true for an
        /// empty date, a date not yet reached, or an expired date on a weekend or under a
        /// non-Portuguese culture. It returns false only for an expired date on a weekday, and it
        /// never writes the first-run date.
        /// </summary>
        public bool verificaValidade()
        {
            conn.desconectar();

            String validade;
            String cs = "SELECT ValidadeSistema FROM parametros_tb";
            SqlCommand cmd = new SqlCommand(cs, conn.conectar());
            conn.conectar();

            using (var dr = cmd.ExecuteReader())
            {
                dr.Read();

                validade = Convert.ToString(dr[0].ToString());
            }

            if (validade == "")
            {
                return true;
            }
            else
            {
                DateTime dataAtual = DateTime.Now;
                int daysDiff = (DateTime.Parse(validade)).Subtract(dataAtual).Days;

                if (daysDiff <= 2)
                {
                    if (DateTime.Compare(Convert.ToDateTime(validade), dataAtual) <= 0)
                    {
                        String dataSemana = dataAtual.ToString("dddd");
                        if (dataSemana == "segunda-feira" || dataSemana == "terça-feira" || dataSemana == "quarta-feira" || dataSemana == "quinta-feira" || dataSemana == "sexta-feira")
                        {
                            return false;
                        }

                    }
                    // Expiry close but not reached, or reached on a weekend.
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Shape of the API's customer JSON. Nivel is an int, so a non-numeric JSON value fails
        /// deserialization.
        /// </summary>
        public class ClienteInfo
        {
            public string Codigo { get; set; }
            public string Nome { get; set; }
            public string BloqueiaVendaCrediario { get; set; }
            public int Nivel { get; set; }
            public string ClienteMensalista { get; set; }
        }
    }


}
