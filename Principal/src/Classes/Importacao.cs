/*
 * Reads two delimited text files line by line and writes their rows into the CFOP and NCM tables,
 * one SQL statement per accepted row. Both methods share the class's Conexao helper and its single
 * SqlCommand, and each use of that command resets its text and parameters. CFOP rows are only
 * inserted. NCM rows are first looked up by code and then either inserted or updated. Any
 * exception ends the current import at that row with a message box, and rows written before it
 * stay in the database because each statement runs on its own.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.SqlClient;



namespace Principal.Classes
{
    /// <summary>
    /// Imports tax-code tables from CSV files under C:\ObvaNo into the CFOP and NCM tables,
    /// reusing one connection helper and one command object across rows.
    /// </summary>
    public class Importacao
    { 
        

        Conexao conn = new Conexao();
        /// <summary>
        /// This command is shared by both imports and keeps its last text and parameters between
        /// rows, so every use sets CommandText and clears Parameters first.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Each pipe-separated line must have at least seven fields, because fields 0 to 6 are read
        /// before any check; a shorter line throws and stops the whole import at that point.
        /// </summary>
        public void importarCFOP()
        {   
            try
            {
                comando.Connection = conn.conectar();

                String line = "";
                string[] row = null;

                //lê o arquivo .CSV
                StreamReader file = new StreamReader("C:\\ObvaNo\\cfop_202110260337.csv", Encoding.UTF8, true);

                //percorre linha por linha
                while ((line = file.ReadLine()) != null)
                {
                    //quebra a linha no delimitador '|'
                    row = line.Split('|');

                    //acessa os campos pelas respectivas posições
                    string equipe = string.Format(row[0], row[1], row[2], row[3], row[4], row[5], row[6]);
                   

                    String plan = row[3];

            

                    //ignora o cabeçalho em .csv
                    if (row[0] != "cfop" && Convert.ToInt32(row[3]) >= 1000)
                    {
                        // This line is reached only when field 0 is not the header text and field
                        // 3 is a number of at least 1000. The && keeps Convert.ToInt32 from
                        // running on the header line. A non-numeric field 3 on any other line
                        // throws and ends the import.
                        string descr = row[5];

                        descr = descr.Replace("\"", "");

                        // Quotes are stripped before the length check, so the limit applies to the
                        // stored text. For example, 180 characters left after stripping keep only
                        // the first 150.
                        if (descr.Length > 150) //campo no banco de dados é varchar(150)
                            descr = descr.Substring(0, 150);

                        string descricaoCompleta = row[6];

                        descricaoCompleta = descricaoCompleta.Replace("\"", "");

                        // The text is cut at 499 characters, one under the column size noted here.
                        // A 600-character text keeps characters 0 to 498.
                        if (descricaoCompleta.Length > 499) //campo no banco de dados é varchar(500)
                            descricaoCompleta = descricaoCompleta.Substring(0, 499);

                        // The connection is closed and reopened around every insert.
                        // comando.Connection was assigned only once, from the first conectar call
                        // at the start of the method.
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "INSERT INTO CFOP(CFOP, Descricao, DescricaoCompleta, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (@cfop, upper(@descricao) ,upper(@descricaoCompleta), getdate(), 'IMPORTAÇÃO')";
                        comando.Parameters.Clear();
                        // The code is sent as the raw text of field 0. Both descriptions are
                        // upper-cased by upper() inside the SQL statement, not in C#.
                        comando.Parameters.AddWithValue("@cfop", row[0]);
                        comando.Parameters.AddWithValue("@descricao", descr);
                        comando.Parameters.AddWithValue("@descricaoCompleta", descricaoCompleta);
                        
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    // This runs for every line, including the header and any skipped rows.
                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " Não importou!");
            }
        }


        /// <summary>
        /// Inserts or updates NCM rows from a semicolon-separated file; nomeArquivo is relative to
        /// C:\ObvaNo.
        /// </summary>
        public void importarNCM(string nomeArquivo)
        {
            try
            {
                // The Format call below reads fields 0 to 7, so every ';'-separated line needs at
                // least eight fields or the import stops with an exception.
                String line = "";
                string[] row = null;

                //lê o arquivo .CSV
                StreamReader file = new StreamReader("C:\\ObvaNo\\" + nomeArquivo, Encoding.UTF8, true);

                //percorre linha por linha
                while ((line = file.ReadLine()) != null)
                {
                    //quebra a linha no delimitador ';'
                    row = line.Split(';');

                    //acessa os campos pelas respectivas posições
                    string equipe = string.Format(row[0], row[1], row[2], row[3], row[4], row[5], row[6], row[7]);

                    // Only codes of exactly 8 characters pass. For example, "01012100" is
                    // accepted, while a dotted "0101.21.00" (10 characters) or an empty field is
                    // skipped together with the header.
                    string ncm = row[0];
                    int tamanhoNCM = ncm.Length;
                    //ignora o cabeçalho em .csv
                    if (row[0] != "codigo" && tamanhoNCM == 8)
                    {
                        string descr = row[3];

                        descr = descr.Replace("\"", "");


                        conn.desconectar();
                        // A separate command on a fresh conectar result looks the code up. Whether
                        // its reader has rows decides between the insert and the update, which
                        // makes this an upsert keyed on the NCM column.
                        string sqlNcmExiste = @"select NCM FROM NCM WHERE NCM = @ncm";
                        SqlCommand cmdNcmExiste = new SqlCommand(sqlNcmExiste, conn.conectar());
                        cmdNcmExiste.Parameters.AddWithValue("@ncm", row[0]);
                        conn.conectar();

                        SqlDataReader ncmJaExisteReader = cmdNcmExiste.ExecuteReader(); 
                        if (!ncmJaExisteReader.HasRows)
                        {                            
                            conn.desconectar();
                            comando.Connection = conn.conectar();
                            comando.CommandText = "INSERT INTO NCM(NCM, Descricao, AliqNacIBPTax, AliqImpIBPTax, AliqEstIBPTax) VALUES (@ncm, upper(@descricao) ,@aliqNac, @aliqImp, @aliqEst)";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@ncm", ncm);
                            comando.Parameters.AddWithValue("@descricao", descr);
                            // The three rates come from fields 4, 5 and 6 and are bound as raw
                            // field text, so any numeric conversion happens on the server.
                            comando.Parameters.AddWithValue("@aliqNac", row[4]);
                            comando.Parameters.AddWithValue("@aliqImp", row[5]);
                            comando.Parameters.AddWithValue("@aliqEst", row[6]);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        else
                        {
                            ncmJaExisteReader.Read();
                            conn.desconectar();
                            comando.Connection = conn.conectar();
                            comando.CommandText = "update NCM set Descricao = upper(@descricao), AliqNacIBPTax = @aliqNac, AliqImpIBPTax = @aliqImp, AliqEstIBPTax = @aliqEst where NCM = @ncm";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@descricao", descr);
                            comando.Parameters.AddWithValue("@aliqNac", row[4]);
                            comando.Parameters.AddWithValue("@aliqImp", row[5]);
                            comando.Parameters.AddWithValue("@aliqEst", row[6]);
                            // The update matches on row[0], which is the same text the insert
                            // binds as ncm.
                            comando.Parameters.AddWithValue("@ncm", row[0]);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        
                    }
                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
