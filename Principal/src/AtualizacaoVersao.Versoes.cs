/*
 * Brings a SQL Server database up to the newest schema by running versioned upgrade steps in
 * ascending order. The starting version comes from parametros.versaobanco. Each step numbered
 * above it runs its .sql files from the Sql folder under the working directory through the shared
 * comando, then writes its own number into Parametros_tb.Versao, so an older database passes
 * through every later step in turn. A failed script shows a message box and returns, which leaves
 * the stored version at the last step that finished. Two steps also do work in C#: one seeds
 * PlanoContas when it is empty, and one rebuilds user permission rows. A run that completes closes
 * the form through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using Principal.Classes;

namespace Principal
{
    public partial class AtualizacaoVersao : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its inputs are parametros.versaobanco, the files
        /// under Sql, and the database reached through conn and comando; script failures are
        /// reported only through message boxes. Each block has the same shape: a guard on keyv,
        /// zero to four SQL executions each in its own try, then a Versao write outside any try.
        /// Blocks are tested in textual order, so a new step belongs at the end with a number above
        /// 260301. A block for 250000 placed last would run after 260301 and write 250000 back into
        /// Versao.
        /// </summary>
        private void executa()
        {
			int key = parametros.versaoatual;//Versao App
			// keyv is read once and never reassigned, so every guard compares against the version
			// the database had when executa began, not against the number a block has just
			// written. Example: with keyv = 240305 the guards up to 240305 are false and 240306 is
			// the first block to run. Every later guard is then true, because 240305 is below all
			// of them.
			int keyv = parametros.versaobanco; //Versao Banco

			// The guards use strict less-than, so a database sitting exactly on a threshold skips
			// that block. Any starting value below 220201, including 0 or a negative number,
			// enters here and then every later block, which replays the whole chain of scripts
			// from the first file.
			if (keyv < 220201)
			{
				try
				{
					// ExecuteNonQuery needs comando's connection to be open when it runs, and
					// conectar provides that state here. This method assigns comando.Connection
					// itself only in the 240902 step. Before that step it relies on how comando
					// was set up before executa was called, with conectar and desconectar placed
					// around each statement.
					conn.conectar();
					// The path is a plain concatenation onto Environment.CurrentDirectory. That is
					// the process working directory, which is not necessarily the executable's
					// folder, so the Sql folder must be found under the directory the program was
					// started from. If a file cannot be read, File.ReadAllText throws inside this
					// try and the catch reports it like any other script failure.
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220201.sql"); ;
					// The whole file goes to the server as one command text, so each script must
					// be a single T-SQL batch. GO separators belong to client tools, not to T-SQL,
					// and a file that contains them would be rejected by the server.
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					// The exception text is followed by the Portuguese failure suffix, and return
					// ends executa at once. No later block runs, Versao keeps the number of the
					// last block that completed, and the form is not closed. The next run
					// therefore starts again at this step.
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The Versao write sits outside the try, so it runs only after the script above
				// succeeded. An exception thrown by this update is not caught anywhere in executa
				// and passes to the caller.
				conn.conectar();
				// With no WHERE clause, every row of Parametros_tb receives the number. If the
				// table holds one parameter row, that row now reads 220201, and a later start
				// reads that value and skips this block.
				comando.CommandText = "update Parametros_tb set Versao = 220201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// A database at 220201 starts here. This step passes its statement inline instead of
			// reading it from a file, but it keeps the same try, message and Versao write as the
			// file-based steps.
			if (keyv < 220202)
			{
				try
				{
					conn.conectar();
					// If Usuario already has a BaixaCartao column, SQL Server rejects the ALTER.
					// The catch then shows that error and returns, and Versao stays at 220201.
					// This step can complete only on a table without that column.
					comando.CommandText = "ALTER TABLE Usuario ADD BaixaCartao varchar(5);"; ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files run in order, each in its own try. If Versao220203_2.sql fails,
			// Versao220203.sql has already been applied while Versao still reads 220202, so the
			// next run executes the first file again. Files in multi-file steps must therefore
			// tolerate being run a second time.
			if (keyv < 220203)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220203.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// Reached only when the first file succeeded, because that catch returns. This
				// file therefore runs against a database that already contains whatever the first
				// file changed.
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220203_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// Versao moves to 220203 only after both files have succeeded. A database that
				// started at 220202 has now run exactly these two files and nothing else.
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. A database at 220203 runs Versao220204.sql and, on success,
			// records 220204; a failure leaves it at 220203 with the message box shown.
			if (keyv < 220204)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220204.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// A database at 220204 or below enters here. If Versao220301.sql fails, the message
			// box appears once and Versao220301_2.sql is never read.
			if (keyv < 220301)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220301.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The second file of 220301 has its own try. Its failure shows the same text as a
				// failure of the first file, and it still stops before the Versao write.
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220301_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220301";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// A database starting at 220301 enters here first. Both Versao220302 files must
			// succeed before Versao becomes 220302.
			if (keyv < 220302)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220302.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220302_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220302";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// With keyv = 220302 this is the first block to run, and its two files complete before
			// the 220401 block is considered.
			if (keyv < 220303)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220303.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220303_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220303";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. This guard is checked whether or not the 220303 block ran, because
			// each guard reads only keyv and not the version written above.
			if (keyv < 220401)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220401.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220401";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220402. A starting value of 220401 skips every earlier block and
			// begins here.
			if (keyv < 220402)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220402.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220402_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220402";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. keyv = 220402 gives 220402 < 220403, so only this block and those
			// after it run.
			if (keyv < 220403)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220403.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220403";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220501. If the second file fails, Versao stays at the last number
			// written, which is 220403 when the previous block ran, even though Versao220501.sql
			// has already changed the database.
			if (keyv < 220501)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220501.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220501_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220501";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220502. From this step on, the second file's handler ends its message
			// in " 2", which tells the user that the second file failed rather than the first.
			if (keyv < 220502)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220502.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220502_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220502";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220503, again with " 2" on the second handler. A failure in either
			// file returns before 220503 is written.
			if (keyv < 220503)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220503.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220503_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220503";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220601. A database at 220503 reaches this block as the next step in
			// the chain.
			if (keyv < 220601)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220601.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220601_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220601";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two-file step for 220602. Both files go through the same comando, and CommandText is
			// replaced each time, so no text from the first file is sent again with the second.
			if (keyv < 220602)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220602.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220602_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220602";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220603)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220603.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220603_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220603";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220701. With keyv = 220603 this is the first active block, and every
			// later guard is then true as well.
			if (keyv < 220701)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220701.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220701_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220701";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220702)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220702.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220702_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220702";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220801)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220801.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220801_2.sql");
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220801";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. Between 220801 and 220802, nothing changes the database except
			// this file and the Versao write.
			if (keyv < 220802)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220802.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220802";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220803)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220803.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220803";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 220804, with the second handler ending in " 2". If the second file
			// fails, Versao stays at 220803.
			if (keyv < 220804)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220804.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220804_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220804";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220901)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220901.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220901_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220901";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 220902)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220902.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220902_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220902";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step: no SQL runs except the Versao write. A database at 220902 moves
			// to 220903 and goes straight on to the 220904 file.
			if (keyv < 220903)
			{
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220903";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step for 220904. A failure here leaves Versao at 220903 when the
			// version-only block above has run.
			if (keyv < 220904)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao220904.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 220904";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 221001)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221001.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221001";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Three-file step for 221002. The three handlers end in no number, " 2" and " 3" in
			// file order, so the message shows which file failed.
			if (keyv < 221002)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221002.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221002_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The third file is reached only after the first two succeeded. Versao stays at
				// 221001, when the block above ran, until all three files are through.
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221002_3.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 3", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221002";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 221003)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221003.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221003";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 221004)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221004.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221004";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 221101)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221101_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Four files, each in its own try; this is the most files any step here runs. All four
			// handlers use the same message text, so only the exception text tells which file
			// failed. A failure in the fourth file leaves the first three applied with Versao
			// still at 221101.
			if (keyv < 221102)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221102_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221102_3.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// Fourth file of 221102. Versao moves to 221102 only after this file has run.
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221102_4.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 221103)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. keyv = 221103 begins the run here and then continues through all
			// the later blocks.
			if (keyv < 221201)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao221201.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 221201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 230101, with the second handler ending in " 2". A database at 221201
			// enters here.
			if (keyv < 230101)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230101_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230102)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230103)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230104)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230104_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230105)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230105.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230105";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// 230106 and 230107 are consecutive version-only steps. A database at 230105 gets two
			// Versao writes, 230106 and then 230107, and runs no other SQL until the 230108 file.
			if (keyv < 230106)
			{
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230106";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230107)
			{
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230107";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230108)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230108.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230108";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230201)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230201.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step placed between two script steps. A database at 230201 moves to
			// 230202 and then runs the 230301 files.
			if (keyv < 230202)
			{
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230301)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230301.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230301_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
					conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230301";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230302)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230302.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230302";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 230302 writes 230401 here and then goes on to the three
			// files of 230402.
			if (keyv < 230401)
			{
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230401";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Three files whose handlers end in " 1", " 2" and " 3" in file order. A failure in
			// the third leaves two files applied and Versao at 230401.
			if (keyv < 230402)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230402.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230402_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230402_3.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 3", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230402";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230403)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230403.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230403";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230404)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230404.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230404";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230501)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230501.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230501_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230501";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230502)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230502.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230502";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230503)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230503.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230503";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230601)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230601.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230601_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Third file of 230601. Its handler uses the same text as the other two, so only
				// the exception text identifies which file failed.
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230601_3.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230601";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230602)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230602.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230602";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230603)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230603.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230603";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230604)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230604.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230604";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files whose handlers end in " 1" and " 2". A database at 230604 enters here.
			if (keyv < 230701)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230701.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230701_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230701";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230702)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230702.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230702_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230702";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230703)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230703.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230703_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230703";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230704)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230704.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230704";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230801)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230801.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230801";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230802)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230802.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230802";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230803)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230803.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230803";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230804)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230804.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230804";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files whose handlers both end in " 1", so only the exception text tells which of
			// the two failed.
			if (keyv < 230901)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230901.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230901_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// From this step on, the Versao write is preceded by another desconectar, even
				// though the try already ended with one. On the success path desconectar therefore
				// runs twice in a row before the conectar that the update uses.
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230901";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230902)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230902.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230902_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230902";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 230903)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao230903.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 230903";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. keyv = 230903 starts here, and from this point each block ends
			// with the disconnect, connect and update sequence.
			if (keyv < 231001)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231001.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231001";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231002)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231002.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231002";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231003)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231003.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231003";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231004)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231004.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231004";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231101)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231102)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231103)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Step 231104 runs two files, then seeds PlanoContas from PlanoContasPadrao.sql if the
			// table has no counted rows. Only after that does it write 231104.
			if (keyv < 231104)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// Second file of 231104. Both handlers in this step end in " 1".
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231104_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// The connection is released after the second file, before the count query builds
				// its own SqlCommand.
				conn.desconectar();

				// Stays 0 unless the reader returns a value, so the seeding condition below also
				// holds if the count is never read.
				int cont_PlanoContas = 0;
				// COUNT(Codigo) is aliased as Codigo so the reader can fetch it under that name.
				// COUNT counts non-null Codigo values and returns one row even for an empty table,
				// so the loop below assigns once. Example: three rows, one of them with a NULL
				// Codigo, give 2.
				string strSql = "select COUNT(Codigo) Codigo from PlanoContas";
				// This SqlCommand is built on the connection object that conectar returns, and
				// conectar is called again before ExecuteReader. The reader runs on the connection
				// returned by the first call.
				SqlCommand cmdSql = new SqlCommand(strSql, conn.conectar());
				conn.conectar();
				SqlDataReader drLer = cmdSql.ExecuteReader();

				if (drLer.HasRows)
				{
					while (drLer.Read())
					{
						// The count is converted through its string form with int.Parse. An empty
						// table yields "0", so cont_PlanoContas becomes 0.
						cont_PlanoContas = int.Parse(drLer["Codigo"].ToString());
					}
				}
				conn.desconectar();

				// Seeding runs only when no counted rows exist. A table with even one account
				// skips PlanoContasPadrao.sql, so its existing entries are left as they are.
				if (cont_PlanoContas <= 0)
				{
					try
					{
						conn.conectar();
						// PlanoContasPadrao.sql sits beside the version files but carries no
						// version number. It runs at most once per pass through this step.
						comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\PlanoContasPadrao.sql"); ;
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					catch (Exception x)
					{

						// A seeding failure stops the upgrade in the same way as a script failure.
						// Versao stays at 231103, and the next run repeats both 231104 files and
						// the count check.
						MessageBox.Show(x.Message + "Não Atualizou Plano de Contas", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				conn.desconectar();

				// Reached whether or not seeding ran. 231104 is written only after the count check
				// and any seeding have succeeded.
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			
			// Single-file step. keyv = 231104 starts here, after the seeding step has already been
			// recorded.
			if (keyv < 231105)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231105.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231105";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231106)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231106.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231106";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231107)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231107.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231107";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231108)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231108.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231108";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231109)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231109.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231109";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231201)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231201.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231202)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231202.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231203)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231203.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231204)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231204.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231205)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231205.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231205";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 231206)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao231206.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 231206";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step that calls desconectar before conectar, the same pairing that the
			// later blocks use around their Versao writes.
			if (keyv < 240101)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240102)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// This step reads Versao240103_2.sql before Versao240103.sql, the reverse of the order
			// used by the other multi-file steps. Keep this order when editing either file,
			// because each file runs against the database the previous one left.
			if (keyv < 240103)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240103_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					// The plain 240103 file runs second here, and both handlers end in " 1".
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240104)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240105)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240105.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240105";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. A database at 240105 writes 240106 here and continues to the two
			// 240107 files.
			if (keyv < 240106)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240106";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240107)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240107.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240107_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240107";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240108)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240108.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240108";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240109)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240109.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240109";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240201)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240201.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240201_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step between two script steps. keyv = 240201 writes 240202 here and
			// goes on to Versao240203.sql.
			if (keyv < 240202)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240203)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240203.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240204)
			{
				try
				{
					// From this step on, desconectar is called inside the try before conectar. An
					// exception from that disconnect is therefore caught and reported like a
					// script failure.
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240204.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240205)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240205.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240205_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240205";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Three files for 240301, all with handlers ending in " 1". A failure in the third
			// file leaves the first two applied with Versao at 240205.
			if (keyv < 240301)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240301.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240301_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240301_3.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240301";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240302)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240302.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240302";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240303)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240303.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240303";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240304)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240304.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240304";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240305)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240305.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240305";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 240306)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240306.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240306";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240307)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240307.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240307";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240401)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240401.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240401";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240402)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240402.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240402";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240403)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240403.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240403";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240404)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240404.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240404";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240405)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240405.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240405";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240406)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240406.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240406";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240407)
			{
				try
				{
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240407.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240407";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. A database at 240407 writes 240408 and then runs the two 240501
			// files.
			if (keyv < 240408)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240408";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240501)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240501.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					// In this step both tries begin with desconectar, so the second file also
					// starts from a fresh conectar after the first file's disconnect.
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240501_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240501";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240502)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240502.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240502";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240503)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240503.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240503";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240504)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240504.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240504";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 240504 writes 240505 here and continues to
			// Versao240601.sql.
			if (keyv < 240505)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240505";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240601)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240601.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240601";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files whose handlers end in " 1" and " 2". If the second file fails, Versao
			// stays at 240601.
			if (keyv < 240602)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240602.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240602_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240602";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240603)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240603.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240603";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240604)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240604.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240604";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240605)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240605.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240605";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 240605 writes 240701 here and continues to the 240702
			// file.
			if (keyv < 240701)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240701";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240702)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240702.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240702";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240703)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240703.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240703";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 240704, each starting with its own disconnect and connect. The second
			// handler ends in " 2".
			if (keyv < 240704)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240704.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240704_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240704";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240705)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240705.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240705";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240801)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240801.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240801";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240802)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240802.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240802";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240803)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240803.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240803";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 240901. A database at 240803 enters here and must complete this step
			// before the permission rebuild that follows.
			if (keyv < 240901)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240901.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240901_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240901";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Step 240902 runs one file, then rebuilds user permissions in C#. It first passes a
			// fixed list of entries to permissaoUsuario for every row of Usuario, then rewrites
			// each UsuarioPermissao.Valor from a column of Usuario. The permissaoUsuario calls and
			// the readers are outside any try, so an exception there leaves executa without a
			// message box.
			if (keyv < 240902)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240902.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				#region Atualiza Permissões de Usuário da Nova Versão

				// One instance serves every user and every entry below.
				buscaPermissaoUsuario permissoes = new buscaPermissaoUsuario();
				// Sets comando.Connection from conectar's return value and disconnects at once.
				// The Valor updates later in this step go through comando with this assignment in
				// place.
				comando.Connection = conn.conectar();
				conn.desconectar();


				// No filter is applied, so every row of Usuario is processed; the name and
				// password read here are passed to every call for that user.
				string strSql = "select Usuario, Senha from Usuario";
				SqlCommand cmdSql = new SqlCommand(strSql, conn.conectar());
				conn.conectar();
				// conectar is called both to build the command and again before ExecuteReader. The
				// calls below run while this reader is still being iterated.
				SqlDataReader drLer = cmdSql.ExecuteReader();

				// If Usuario has no rows, no entries are applied to anyone. The reconciliation
				// below still runs over whatever rows UsuarioPermissao already holds.
				if (drLer.HasRows)
				{
					// All calls for one user finish before Read moves on to the next user.
					while (drLer.Read())
					{
						// Both values are taken as strings and passed along unchanged to each call
						// for this user.
						string usuario = drLer["Usuario"].ToString();
						string senha = drLer["Senha"].ToString();

						// Each call passes seven values in the same order: a key, the kind, a
						// code, the user name, the password, a group and a description. This first
						// run of 27 calls uses the kind PERMISSAO, with the groups GERAIS,
						// ESTOQUE, FINANCEIRO, VENDAS, CLIENTE, PONTO and CONSUMER in that order.
						permissoes.permissaoUsuario("VisualizaPainelInicial", "PERMISSAO", "VISUALIZA_DASHBOARD", usuario, senha, "GERAIS", "VISUALIZA O DASHBOARD INICIAL COM TODAS AS INFORMAÇÕES FINANCEIRAS DA EMPRESA");
						permissoes.permissaoUsuario("PermAlterarUsuario", "PERMISSAO", "ALTERA_USUARIO", usuario, senha, "GERAIS", "PERMITE CADASTRAR E ALTERAR USUÁRIO NA APLICAÇÃO DE CADASTRO DE USUÁRIOS");
						permissoes.permissaoUsuario("PermPainel", "PERMISSAO", "ACESSO_PAINEL", usuario, senha, "GERAIS", "PERMITE ACESSAR O MÓDULO PAINEL");
						permissoes.permissaoUsuario("Consumer", "PERMISSAO", "ACESSO_CONSUMER", usuario, senha, "GERAIS", "PERMITE ACESSAR O MÓDULO CONSUMER");
						permissoes.permissaoUsuario("AcessoCRM", "PERMISSAO", "ACESSO_CRM", usuario, senha, "GERAIS", "PERMITE ACESSAR O MÓDULO CRM");
						permissoes.permissaoUsuario("PermConsultaCliente", "PERMISSAO", "CONSULTA_CLIENTE", usuario, senha, "GERAIS", "PERMITE ACESSAR O MÓDULO CONSULTA DE CLIENTE");
						permissoes.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE", usuario, senha, "ESTOQUE", "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL");
						permissoes.permissaoUsuario("PermiteCancelarEntradaMercadoria", "PERMISSAO", "CANCELA_ENTRADA_MERCADORIA", usuario, senha, "ESTOQUE", "PERMITE CANCELAR ENTRADA DE MERCADORIA");
						permissoes.permissaoUsuario("AplicarCashback", "PERMISSAO", "APLICA_CASHBACK", usuario, senha, "FINANCEIRO", "PERMITE APLICAR CASHBACK PARA DAR DESCONTO NA VENDA");
						permissoes.permissaoUsuario("PermBaixarReceber", "PERMISSAO", "BAIXAR_RECEBER", usuario, senha, "FINANCEIRO", "PERMITE BAIXAR CONTAS A RECEBER NA TELA DE BAIXA");
						permissoes.permissaoUsuario("PermEstornarBaixa", "PERMISSAO", "ESTORNA_BAIXA", usuario, senha, "FINANCEIRO", "PERMITE ESTORNAR A BAIXA RECEBER REALIZADA");
						permissoes.permissaoUsuario("PermBaixarCartao", "PERMISSAO", "BAIXAR_CARTAO", usuario, senha, "FINANCEIRO", "PERMITE BAIXAR CARTÃO (REALIZAR A CONCILIAÇÃO DOS CARTÕES)");
						permissoes.permissaoUsuario("PermiteExcluirReceber", "PERMISSAO", "EXCLUIR_RECEBER", usuario, senha, "FINANCEIRO", "PERMITE EXCLUIR CONTAS A RECEBER");
						permissoes.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");
						permissoes.permissaoUsuario("permFecharCaixa", "PERMISSAO", "FECHAR_CAIXA", usuario, senha, "VENDAS", "PERMITE FECHAR O CAIXA");
						permissoes.permissaoUsuario("PermDescontoVenda", "PERMISSAO", "DESCONTO_VENDA", usuario, senha, "VENDAS", "PERMITE CONCEDER DESCONTO");
						permissoes.permissaoUsuario("PermCancelarVenda", "PERMISSAO", "CANCELAR_VENDA", usuario, senha, "VENDAS", "PERMITE CANCELAR (EXCLUIR) DEFINITIVAMENTE UMA VENDA");
						permissoes.permissaoUsuario("PermCancelarIten", "PERMISSAO", "CANCELA_ITEM", usuario, senha, "VENDAS", "PERMITE CANCELAR ITENS EM UMA VENDA");
						permissoes.permissaoUsuario("AbrirGaveta", "PERMISSAO", "ABRIR_GAVETA", usuario, senha, "VENDAS", "PERMITE ABRIR GAVETA DE DINHEIRO");
						permissoes.permissaoUsuario("LiberaCriticaVenda", "PERMISSAO", "LIBERA_CRITICA", usuario, senha, "VENDAS", "PERMITE LIBERAR CRÍTICA DE VENDAS");
						permissoes.permissaoUsuario("LiberaInadiplencia", "PERMISSAO", "LIBERA_INADIPLENCIA", usuario, senha, "VENDAS", "PERMITE LIBERAR INADIPLÊNCIA QUANDO O CLIENTE ESTÁ DEVENDO");
						permissoes.permissaoUsuario("VisualizaCustoMargemVenda", "PERMISSAO", "VISUALIZAR_CUSTO", usuario, senha, "VENDAS", "PERMITE VISUALIZAR O CUSTO DO PRODUTO NA TELA DE VENDAS");
						permissoes.permissaoUsuario("permTrocaPDV", "PERMISSAO", "TROCA_MERCADORIA", usuario, senha, "VENDAS", "PERMITE CRIAR TROCA DE MERCADORIA");
						permissoes.permissaoUsuario("LiberaCadastroCrediario", "PERMISSAO", "BLOQUEIO_CREDIARIO", usuario, senha, "CLIENTE", "PERMITE ALTERAR A OPÇÃO DE BLOQUEIA VENDA CREDIÁRIO NO CADASTRO DE CLIENTE");
						permissoes.permissaoUsuario("AcessoAdministracaoPonto", "PERMISSAO", "ADMINISTRACAO_PONTO", usuario, senha, "PONTO", "ACESSO AO PAINEL DE ADMINISTRAÇÃO DO PONTO");
						permissoes.permissaoUsuario("PermTransferirMesa", "PERMISSAO", "TRANFERIR_MESA", usuario, senha, "CONSUMER", "PERMITE TRANSFERIR MESA NO CONSUMER");
						permissoes.permissaoUsuario("PermExcluirMesa", "PERMISSAO", "EXCLUIR_MESA", usuario, senha, "CONSUMER", "PERMITE EXCLUIR MESA NO CONSUMER");

						// The MODULO entries start here, 88 in all. These first 21 belong to the
						// CADASTROS group.
						permissoes.permissaoUsuario("cliente", "MODULO", "CLIENTE", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CLIENTES");
						permissoes.permissaoUsuario("Produtos", "MODULO", "PRODUTOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PRODUTOS");
						permissoes.permissaoUsuario("Fornecedor", "MODULO", "FORNECEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FORNECEDORES");
						permissoes.permissaoUsuario("Cartao", "MODULO", "CARTÃO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CARTÕES");
						permissoes.permissaoUsuario("usu", "MODULO", "USUÁRIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE USUÁRIOS");
						permissoes.permissaoUsuario("Vendedor", "MODULO", "VENDEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE VENDEDORES");
						permissoes.permissaoUsuario("Cidade", "MODULO", "CIDADE", usuario, senha,  "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CIDADES");
						permissoes.permissaoUsuario("CargaBalanca", "MODULO", "CARGA_BALANCA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO PARA ENVIO DE CARGA PARA AS BALANÇAS");
						permissoes.permissaoUsuario("CadastroServico", "MODULO", "SERVICO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE SERVIÇOS");
						permissoes.permissaoUsuario("PIX", "MODULO", "PIX", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PIX");
						permissoes.permissaoUsuario("Transportadora", "MODULO", "TRANSPORTADORA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE TRANSPORTADORAS");
						permissoes.permissaoUsuario("CadCentroCusto", "MODULO", "CENTRO_DE_CUSTOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CENTRO DE CUSTOS");
						permissoes.permissaoUsuario("CadPlanoContas", "MODULO", "PLANO_DE_CONTAS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PLANO DE CONTAS");
						// The code RELATORIOS appears again under ESTOQUE and under BANCOS, each
						// time with a different first argument. The code alone is therefore not
						// unique across the list; the first argument is.
						permissoes.permissaoUsuario("RelatorioCadastros", "MODULO", "RELATORIOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE CADASTROS");
						permissoes.permissaoUsuario("CadastroCritica", "MODULO", "CRITICA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CRÍTICA DE VENDAS");
						permissoes.permissaoUsuario("BoletoBancario", "MODULO", "BOLETO_BANCARIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE DE CADASTRO DE BOLETOS BANCÁRIOS");
						permissoes.permissaoUsuario("EnvioRelatorio", "MODULO", "ENVIO_RELATORIOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO PARA ENVIO DE RELATÓRIOS");
						permissoes.permissaoUsuario("PontoImpressao", "MODULO", "PONTO_IMPRESSAO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE PONTO DE IMPRESSÃO PARA PRODUÇÃO");
						permissoes.permissaoUsuario("Vasilhame", "MODULO", "VASILHAME", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE VASILHAMES");
						permissoes.permissaoUsuario("Feriado", "MODULO", "FERIADO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FERIADOS");
						permissoes.permissaoUsuario("AgenteVendedor", "MODULO", "AGENTE_VENDEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE AGENTE VENDEDOR");

						// 19 FINANCEIRO module entries.
						permissoes.permissaoUsuario("ContaPagar", "MODULO", "CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A PAGAR");
						permissoes.permissaoUsuario("LancamentoRapidoContaPagar", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A PAGAR");
						permissoes.permissaoUsuario("ListarContaPagar", "MODULO", "LISTAR_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LISTAR CONTAS A PAGAR");
						permissoes.permissaoUsuario("BaixaPagar", "MODULO", "BAIXAR_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CONTAS A PAGAR");
						permissoes.permissaoUsuario("RelatorioPagar", "MODULO", "RELATORIOS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A PAGAR");
						permissoes.permissaoUsuario("ContaReceber", "MODULO", "CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A RECEBER");
						permissoes.permissaoUsuario("LancamentoRapidoContaReceber", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A RECEBER");
						permissoes.permissaoUsuario("BaixaReceber", "MODULO", "BAIXA_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA A RECEBER");
						permissoes.permissaoUsuario("EstornoBaixa", "MODULO", "ESTORNO_BAIXA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE ESTORNO DE BAIXA A RECEBER");
						permissoes.permissaoUsuario("BaixaCartao", "MODULO", "BAIXA_CARTAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CARTÕES");
						permissoes.permissaoUsuario("DepositoCheque", "MODULO", "DEPOSITO_CHEQUE", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE DEPÓSITO DE CHEQUES");
						permissoes.permissaoUsuario("Boleto", "MODULO", "BOLETO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BOLETOS");
						permissoes.permissaoUsuario("RelatorioReceber", "MODULO", "RELATORIO_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A RECEBER");
						permissoes.permissaoUsuario("TipoConta", "MODULO", "TIPO_CONTA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO CONTA");
						permissoes.permissaoUsuario("ControleMensalista", "MODULO", "CONTROLE_MENSALISTAS", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE MENSALISTAS");
						permissoes.permissaoUsuario("Cashback", "MODULO", "CASHBACK", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE CASHBACK");
						permissoes.permissaoUsuario("Comissao", "MODULO", "COMISSAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE COMISSÕES");
						permissoes.permissaoUsuario("MercadoPago", "MODULO", "MERCADO_PAGO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DO MERCADO PAGO");
						permissoes.permissaoUsuario("Cobranca", "MODULO", "COBRANCA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE COBRANÇA");

						// 12 FISCAL module entries.
						permissoes.permissaoUsuario("NFE", "MODULO", "NFE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE NOTA FISCAL");
						permissoes.permissaoUsuario("SAT", "MODULO", "SAT", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE SAT");
						permissoes.permissaoUsuario("NCM", "MODULO", "NCM", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE NCM");
						permissoes.permissaoUsuario("CFOP", "MODULO", "CFOP", usuario, senha, "FISCAL", "ACESSAR ACADASTRO DE CFOP");
						permissoes.permissaoUsuario("Tributacao", "MODULO", "TRIBUTACAO", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE TRIBUTAÇÃO");
						permissoes.permissaoUsuario("TipoNotaFiscal", "MODULO", "TIPO_NOTA_FISCAL", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE NOTA FISCAL");
						permissoes.permissaoUsuario("TipoContribuinte", "MODULO", "TIPO_CONTRIBUINTE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE CONTRIBUINTE");						
						permissoes.permissaoUsuario("ExportarXML", "MODULO", "EXPORTAR_XML", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE EXPORTAÇÃO DE XML");
						permissoes.permissaoUsuario("RelatoriosFiscais", "MODULO", "RELATORIOS_FISCAIS", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE RELATÓRIOS FISCAIS");
						permissoes.permissaoUsuario("ManifestoDestinatario", "MODULO", "MANIFESTO_DESTINATARIO", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE MANIFESTO DO DESTINATÁRIO");
						permissoes.permissaoUsuario("ExportaXMLFornecedor", "MODULO", "EXPORTAR_XML_FORNECEDOR", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO PARA EXPORTAR XML DE FORNECEDOR");
						permissoes.permissaoUsuario("MDFe", "MODULO", "MDFE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE MDFE");

						// 17 VENDER module entries. Note that the group passed here is VENDER,
						// while the permission entries above use VENDAS.
						permissoes.permissaoUsuario("PDV", "MODULO", "PDV", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE PDV");
						permissoes.permissaoUsuario("Vendas", "MODULO", "VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE VENDAS");
						permissoes.permissaoUsuario("Condicional", "MODULO", "CONDICIONAL", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE CONDICIONAL");
						permissoes.permissaoUsuario("Orcamento", "MODULO", "ORÇAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORÇAMENTO");
						permissoes.permissaoUsuario("RelatorioVendas", "MODULO", "RELATORIOS_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE VENDAS");
						permissoes.permissaoUsuario("Caixa", "MODULO", "CAIXA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ACESSO AOS CAIXAS");
						permissoes.permissaoUsuario("OrdemServico", "MODULO", "ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORDEM DE SERVIÇO");
						permissoes.permissaoUsuario("CriarNFEVendas", "MODULO", "FATURAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE FATURAMENTO");
						permissoes.permissaoUsuario("Devolucao", "MODULO", "DEVOLUCAO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE DEVOLUÇÃO");
						permissoes.permissaoUsuario("Troca", "MODULO", "TROCA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE TROCA");
						permissoes.permissaoUsuario("FechamentoVendas", "MODULO", "FECHAMENTO_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE FECHAMENTO DE VENDAS");
						permissoes.permissaoUsuario("Convenio", "MODULO", "CONVENIO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE CONVÊNIO");
						permissoes.permissaoUsuario("GerarVendas", "MODULO", "GERAR_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE PARA GERAÇÃO DE VENDAS EM VÁRIAS QUANTIDADES");
						permissoes.permissaoUsuario("RelatorioOrdemServico", "MODULO", "RELATORIOS_ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ORDEM DE SERVIÇOS");
						permissoes.permissaoUsuario("ControleVasilhame", "MODULO", "CONTROLE_VASILHAME", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO PARA CONTROLE DE VASILHAMES");
						permissoes.permissaoUsuario("IntegracaoVendas", "MODULO", "INTEGRACAO_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE INTEGRAÇÃO DE VENDAS");
						permissoes.permissaoUsuario("Ticket", "MODULO", "TICKET", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE TICKET");

						// 10 ESTOQUE module entries.
						permissoes.permissaoUsuario("EntradaMercadoria", "MODULO", "ENTRADA_MERCADORIA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ENTRADA DE MERCADORIA");
						permissoes.permissaoUsuario("ConsultaEstoque", "MODULO", "CONSULTA_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE CONSULTA ESTOQUE");
						permissoes.permissaoUsuario("AcertoEstoque", "MODULO", "ACERTO_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ACERTO DE ESTOQUE");
						permissoes.permissaoUsuario("EmissaoEtiqueta", "MODULO", "EMISSAO_ETIQUETA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE EMISSÃO DE ETIQUETA");
						permissoes.permissaoUsuario("RelatorioEstoque", "MODULO", "RELATORIOS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ESTOQUE");
						permissoes.permissaoUsuario("Inventario", "MODULO", "INVENTARIO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE INVENTÁRIO, MUITO CUIDADO COM ESSA OPÇÃO");
						permissoes.permissaoUsuario("Compras", "MODULO", "COMPRAS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COMPRAS");
						permissoes.permissaoUsuario("Cotacao", "MODULO", "COTACAO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COTAÇÃO");
						permissoes.permissaoUsuario("Perdas", "MODULO", "PERDAS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE CONTROLE DE PERDAS");
						permissoes.permissaoUsuario("Receita", "MODULO", "RECEITA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE RECEITAS");

						// Four BANCOS entries, then three for CONFIGURACAO and two for
						// PRECIFICACAO.
						permissoes.permissaoUsuario("CadastroConta", "MODULO", "CADASTRO_CONTA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE CONTAS BANCÁRIAS");
						permissoes.permissaoUsuario("MovimentacaoBancaria", "MODULO", "MOVIMENTACAO_BANCARIA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE MOVIMENTAÇÕES BANCÁRIAS");
						permissoes.permissaoUsuario("Operacoes", "MODULO", "OPERACOES", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE OPERAÇÕES");
						permissoes.permissaoUsuario("RelatorioBancario", "MODULO", "RELATORIOS", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE RELATÓRIOS");

						permissoes.permissaoUsuario("Logs", "MODULO", "LOGS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE LOGS");
						permissoes.permissaoUsuario("Backupp", "MODULO", "BACKUP", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE BACKUP");
						permissoes.permissaoUsuario("Impressoras", "MODULO", "IMPRESSORAS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE IMPRESSORAS");

						permissoes.permissaoUsuario("Promocao", "MODULO", "PROMOCAO", usuario, senha, "PRECIFICACAO", "ACESSAR APLICAÇÃO DE PROMOÇÕES");
						permissoes.permissaoUsuario("Precificacao", "MODULO", "PRECIFICAÇÃO", usuario, senha, "PRECIFICACAO", "ACESSAR APLICAÇÃO DE PRECIFICAÇÕES");
					}
				}
				// The Usuario reader is done, and desconectar runs again below before the
				// UsuarioPermissao query.
				conn.desconectar();

				// Rows are buffered into this list so that the reader is finished before the
				// per-row queries and updates start.
				List<usuarios> subCategoria = new List<usuarios>();

				conn.desconectar();

				// Every UsuarioPermissao row is loaded, not only the entries applied above, so
				// rows that existed before this step are reconciled too.
				string strSql5 = "select Codigo, CodUsuario, Permissao, Valor from UsuarioPermissao";

				SqlCommand cmdSql5 = new SqlCommand(strSql5, conn.conectar());
				conn.conectar();
				// The same double conectar pattern as the Usuario query. This reader is read to
				// the end before the list is used.
				SqlDataReader drLer5 = cmdSql5.ExecuteReader();

				if (drLer5.HasRows)
				{
					while (drLer5.Read())
					{
						// All four fields are kept as strings. codigoUsuario is later bound as a
						// parameter, and permissao becomes a column name.
						usuarios SubCat = new usuarios();
						SubCat.codigo = drLer5["Codigo"].ToString();
						SubCat.codigoUsuario = drLer5["CodUsuario"].ToString();
						SubCat.permissao = drLer5["Permissao"].ToString();
						SubCat.valor = drLer5["Valor"].ToString();

						subCategoria.Add(SubCat);
					}
				}
				conn.desconectar();

				int conta3 = 0;
				// Index loop over the buffered list. conta3 advances after the try and catch, so a
				// row that fails is passed over rather than retried.
				while (conta3 < subCategoria.Count)
				{
					try
					{
						conn.desconectar();

						// Defaults to "N"; only an exact "S" in the matching Usuario column
						// changes it to "S".
						string valor = "N";

						// The Permissao text becomes a bracketed column name, with any "]" doubled
						// as T-SQL requires inside brackets. Example: Permissao "PermPainel" gives
						// select [PermPainel] from Usuario where Codigo = @codigoUsuario. If
						// Usuario has no such column the query fails and the empty catch skips
						// this row.
						string strSql2 = "select [" + subCategoria[conta3].permissao.Replace("]", "]]") + "] from Usuario where Codigo = @codigoUsuario";

						// Only the user code is sent as a parameter; the column name cannot be
						// parameterized, which is why it is built into the text.
						SqlCommand cmdSql2 = new SqlCommand(strSql2, conn.conectar());
						cmdSql2.Parameters.AddWithValue("@codigoUsuario", subCategoria[conta3].codigoUsuario);
						conn.conectar();
						SqlDataReader drLer2 = cmdSql2.ExecuteReader();

						if (drLer2.HasRows)
						{
							while (drLer2.Read())
							{
								// Concatenating with "" turns a DBNull into an empty string, so a
								// NULL column gives "N". The comparison is ordinal and exact, so
								// "s" or "S " also give "N". If several Usuario rows share the
								// code, any one holding "S" wins.
								if (drLer2[subCategoria[conta3].permissao] + "" == "S")
									valor = "S";
							}
						}
						conn.desconectar();


						conn.desconectar();

						// The write goes through comando, whose connection was assigned earlier in
						// this step.
						conn.conectar();
						// Matches on both Permissao and Codigo, so only the single row held in
						// this list entry changes.
						comando.CommandText = "update UsuarioPermissao set Valor = @valor where Permissao = @permissao and Codigo = @codigo";
						// comando is shared by the whole method. Parameters are cleared before
						// adding so the next pass does not send a second @valor, which SQL Server
						// rejects as an already declared variable. They are cleared again
						// afterwards so later script steps send no leftover parameters.
						comando.Parameters.Clear();
						comando.Parameters.AddWithValue("@valor", valor);
						comando.Parameters.AddWithValue("@permissao", subCategoria[conta3].permissao);
						comando.Parameters.AddWithValue("@codigo", subCategoria[conta3].codigo);
						comando.ExecuteNonQuery();
						comando.Parameters.Clear();
						conn.desconectar();
					}
					catch (Exception)
					{
					}
					// The empty catch above swallows any failure for a row, such as an unknown
					// column or a lost connection. That row keeps its previous Valor and the loop
					// moves on.
					conta3++;
				}
				conn.desconectar();
				#endregion

				// 240902 is written even if some rows were passed over by the empty catch. Only an
				// exception from the code outside that try prevents this write.
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240902";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files whose handlers end in " 1" and " 2". A database that has just gone through
			// the permission rebuild continues here.
			if (keyv < 240903)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240903.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240903_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240903";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240904)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240904.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();

				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240904";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 240905)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao240905.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 240905";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. A database at 240905 writes 241001 and then runs
			// Versao241002.sql.
			if (keyv < 241001)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241001";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241002)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241002.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241002";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 241002 writes 241003 here and goes on to the 241004 file.
			if (keyv < 241003)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241003";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241004)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241004.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241004";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241005)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241005";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241101)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241102)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241103)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241103_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 241201. A failure in the second file leaves Versao at 241103 while the
			// first file's changes remain.
			if (keyv < 241201)
			{
				try
				{
					conn.desconectar();

					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241201.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241201_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241202)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241202.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241203)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241203.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241204)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241204.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 241205)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao241205.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 241205";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Single-file step. keyv = 241205 starts here and runs every later block in order.
			if (keyv < 250101)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250102)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250103)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250104)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// 250201 and 250202 are consecutive version-only steps. A database at 250104 writes
			// both numbers and then runs Versao250203.sql.
			if (keyv < 250201)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250202)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250203)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250203.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250204)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250204.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Version-only step between two script steps. keyv = 250204 writes 250205 and
			// continues to the 250206 file.
			if (keyv < 250205)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250205";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250206)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250206.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250206";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250301)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250301.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250301";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250302)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250302.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250302";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. A database at 250302 writes 250303 here and then runs
			// Versao250304.sql.
			if (keyv < 250303)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250303";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250304)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250304.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250304";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250305)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250305.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250305";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250306)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250306.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250306";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250307)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250307.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250307";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250401)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250401.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250401";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250402)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250402.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250402";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250403)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250403.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250403";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// 250404 and 250405 are consecutive version-only steps. A database at 250403 writes
			// both numbers before Versao250406.sql runs.
			if (keyv < 250404)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250404";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250405)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250405";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250406)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250406.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{
					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250406";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 250406 writes 250501 and goes on to the 250502 file.
			if (keyv < 250501)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250501";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250502)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250502.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250502";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250503)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250503.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250503";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250504)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250504.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250504";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. A database at 250504 writes 250505 and then runs
			// Versao250506.sql.
			if (keyv < 250505)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250505";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250506)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250506.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250506";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250507)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250507.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250507";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250508)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250508.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250508";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Two files for 250601, with the second handler ending in " 2". A failure in either
			// file leaves Versao at 250508.
			if (keyv < 250601)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250601.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250601_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250601";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250602)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250602.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250602";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 250602 writes 250603 and continues to Versao250604.sql.
			if (keyv < 250603)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250603";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250604)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250604.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250604";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250605)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250605.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250605";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250606)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250606.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250606";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250607)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250607.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250607";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250608)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250608.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250608";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250701)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250701.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250701";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250702)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250702.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250702";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250703)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250703";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250704)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250704.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250704";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// 250705, 250801 and 250802 are three version-only steps in a row. A database at
			// 250704 gets three Versao writes and runs no script until Versao250803.sql.
			if (keyv < 250705)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250705";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250801)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250801";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250802)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250802";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250803)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250803.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250803";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250804)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250804.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250804";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250805)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250805.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250805";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// 250806 and 250807 are consecutive version-only steps. A database at 250805 writes
			// both numbers before the 250901 file.
			if (keyv < 250806)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250806";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250807)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250807";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250901)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250901.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250901";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250902)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250902";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 250903)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao250903.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250903";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// 250904 through 250907 and then 251001 form five version-only steps in a row. A
			// database at 250903 writes five numbers and runs no script until Versao251002.sql.
			if (keyv < 250904)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250904";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250905)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250905";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250906)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250906";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 250907)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 250907";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251001)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251001";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251002)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251002.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251002";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251003)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251003.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251003";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251004)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251004.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251004";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251005)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251005.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251005";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251006)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251006.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251006";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251007)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251007.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251007";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251008)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251008.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251008";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251009)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251009.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251009";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251010)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251010.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251010";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// Version-only step. keyv = 251010 writes 251011 here and goes on to the 251101 file.
			if (keyv < 251011)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251011";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251101)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251102)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251102.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251103)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251104)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251105)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251105.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251105";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251106)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251106.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251106";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Version-only step between script steps. A database at 251106 writes 251107 and then
			// runs Versao251108.sql.
			if (keyv < 251107)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251107";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251108)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251108.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251108";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251109)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251109";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// 251201, 251202 and 251203 are three version-only steps in a row. A database at
			// 251109 writes all three numbers before the 251204 file.
			if (keyv < 251201)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			if (keyv < 251202)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251203)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 251204)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao251204.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 251204";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Single-file step. keyv = 251204 starts here.
			if (keyv < 260101)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao260101.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260101";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Version-only step. A database at 260101 writes 260102 and then runs the two 260103
			// files.
			if (keyv < 260102)
			{
				conn.desconectar();

				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260102";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Two files whose handlers end in " 1" and " 2". If the second file fails, Versao
			// stays at 260102.
			if (keyv < 260103)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao260103.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao260103_2.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 2", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260103";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 260104)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao260104.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260104";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 260105)
			{
				try
				{
					conn.desconectar();
					conn.conectar();
					comando.CommandText = File.ReadAllText(System.Environment.CurrentDirectory.ToString() + @"\Sql\Versao260105.sql"); ;
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				catch (Exception x)
				{

					MessageBox.Show(x.Message + "Não Atualizou a versão 1", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260105";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// 260201, 260202, 260203 and 260301 are four version-only steps in a row. A database
			// at 260105 writes all four numbers and finishes at 260301.
			if (keyv < 260201)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260201";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 260202)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260202";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			if (keyv < 260203)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260203";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}

			// 260301 is the last threshold. A database at 260301 or above skips every block and
			// goes straight to closing the form.
			if (keyv < 260301)
			{
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "update Parametros_tb set Versao = 260301";
				comando.ExecuteNonQuery();
				conn.desconectar();
			}
			// Reached only when no step returned early. Every failure path above returns before
			// this point, which leaves the form open.
			try
			{
				// Invoke runs the delegate on the thread that owns the form's handle and waits for
				// it to finish, so the close works whether executa runs on the UI thread or on a
				// background thread.
				this.Invoke((MethodInvoker)delegate
				{
					this.Close();
				});
			}
			catch (Exception x)
			{
				// If Invoke throws, for example because the form's handle no longer exists, only
				// the exception text is shown and the method ends.
				MessageBox.Show(x.Message);
			}
		}

    }
}
