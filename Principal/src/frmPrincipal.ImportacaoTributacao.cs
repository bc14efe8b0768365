/*
 * Copies a list of ClassTributacao objects into the dbo.ClassTributacao table and adds three menu
 * handlers to the main form. InserirNoBanco gets a connection from Conexao, starts one transaction
 * and sends one parameterized INSERT per object. Before binding, it cuts each text value to a
 * fixed length with Trunc and turns nulls into DBNull. All rows are committed together after the
 * last insert. Any exception rolls back every row of that call and is shown in a message box
 * rather than thrown. Each menu handler creates a new form: Query and ChatSuporte open modally,
 * and Parametros opens as an MDI child of this form.
 */
using FastReport.Utils;
using FoxLearn.License;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Toolkit.Uwp.Notifications;
using Principal;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Classes.Documents;
using Principal.Classes.Financeiro;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;

using System.Net.Http;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unimake.DFe.Utility;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Inserts all objects of the list as one unit of work: either every row is committed or,
        /// after the first failure, none is. An empty list runs no command and commits an empty
        /// transaction. Errors don't reach the caller, so the caller can't tell from this method
        /// whether the rows were saved.
        /// </summary>
        private void InserirNoBanco(List<ClassTributacao> lista)
        {
            Conexao Conectar = new Conexao();
            using (SqlConnection con = Conectar.conectar())
            {
                using (SqlTransaction tx = con.BeginTransaction())
                {
                    try
                    {
                        // A new command is made for each row so each object starts with a fresh
                        // parameter set; reusing one command would mean clearing its parameters or
                        // replacing their values.
                        foreach (var o in lista)
                        {
                            using (SqlCommand cmd = con.CreateCommand())
                            {
                                // SqlClient refuses to run a command on a connection with a
                                // pending local transaction unless the command is enlisted in it,
                                // so this assignment must come before ExecuteNonQuery.
                                cmd.Transaction = tx;
                                cmd.CommandType = System.Data.CommandType.Text;

                                cmd.CommandText = @"
INSERT INTO dbo.ClassTributacao (
    CST,
    Descricao_CST,
    cClassTrib,
    Nome_cClassTrib,
    Descricao_cClassTrib,
    LC_Redacao,
    LC_214_25,
    TipoDeAliquota,
    pRedIBS,
    pRedCBS,
    ind_RedutorBC,
    ind_gTribRegular,
    ind_CredPres,
    indMono,
    indMonoReten,
    indMonoRet,
    indMonoDif,
    Credito_para,
    dIniVig,
    dFimVig,
    DataAtualizacao,
    ind_gEstornoCred,
    indNFeABI,
    indNFe,
    indNFCe,
    indCTe,
    indCTeOS,
    indBPe,
    indBPeTA,
    indBPeTM,
    indNF3e,
    indNFSe,
    indNFSe_Via,
    indNFCom,
    indNFAg,
    indNFGas,
    indDERE,
    ANEXO,
    [Link]
)
VALUES (
    @CST,
    @Descricao_CST,
    @cClassTrib,
    @Nome_cClassTrib,
    @Descricao_cClassTrib,
    @LC_Redacao,
    @LC_214_25,
    @TipoDeAliquota,
    @pRedIBS,
    @pRedCBS,
    @ind_RedutorBC,
    @ind_gTribRegular,
    @ind_CredPres,
    @indMono,
    @indMonoReten,
    @indMonoRet,
    @indMonoDif,
    @Credito_para,
    @dIniVig,
    @dFimVig,
    @DataAtualizacao,
    @ind_gEstornoCred,
    @indNFeABI,
    @indNFe,
    @indNFCe,
    @indCTe,
    @indCTeOS,
    @indBPe,
    @indBPeTA,
    @indBPeTM,
    @indNF3e,
    @indNFSe,
    @indNFSe_Via,
    @indNFCom,
    @indNFAg,
    @indNFGas,
    @indDERE,
    @ANEXO,
    @Link
);";

                                // strings
                                cmd.Parameters.AddWithValue("@CST", (object)Trunc(o.CST, 10) ?? DBNull.Value);
                                // The cast to object lets ?? fall back to DBNull.Value when Trunc
                                // returns null, and AddWithValue infers the SQL type from the
                                // value given. For example, a 300-character Descricao_CST is
                                // stored as its first 255 characters.
                                cmd.Parameters.AddWithValue("@Descricao_CST", (object)Trunc(o.Descricao_CST, 255) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@cClassTrib", (object)Trunc(o.cClassTrib, 20) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@Nome_cClassTrib", (object)Trunc(o.Nome_cClassTrib, 255) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@Descricao_cClassTrib", (object)Trunc(o.Descricao_cClassTrib, 1000) ?? DBNull.Value);
                                // LC_Redacao is bound as is, with no length cut, unlike the texts
                                // around it.
                                cmd.Parameters.AddWithValue("@LC_Redacao", (object)o.LC_Redacao ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@LC_214_25", (object)Trunc(o.LC_214_25, 100) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@TipoDeAliquota", (object)Trunc(o.TipoDeAliquota, 100) ?? DBNull.Value);

                                // decimais nullable
                                cmd.Parameters.AddWithValue("@pRedIBS", o.pRedIBS.HasValue ? (object)o.pRedIBS.Value : DBNull.Value);
                                // For the nullable decimals and dates, HasValue picks between the
                                // boxed value and DBNull.Value, so a missing value is written as
                                // NULL rather than as zero or a default date.
                                cmd.Parameters.AddWithValue("@pRedCBS", o.pRedCBS.HasValue ? (object)o.pRedCBS.Value : DBNull.Value);

                                // textos curtos
                                cmd.Parameters.AddWithValue("@ind_RedutorBC", (object)Trunc(o.ind_RedutorBC, 50) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@ind_gTribRegular", (object)Trunc(o.ind_gTribRegular, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@ind_CredPres", (object)Trunc(o.ind_CredPres, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indMono", (object)Trunc(o.indMono, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indMonoReten", (object)Trunc(o.indMonoReten, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indMonoRet", (object)Trunc(o.indMonoRet, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indMonoDif", (object)Trunc(o.indMonoDif, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@Credito_para", (object)Trunc(o.Credito_para, 255) ?? DBNull.Value);

                                // datas nullable
                                cmd.Parameters.AddWithValue("@dIniVig", o.dIniVig.HasValue ? (object)o.dIniVig.Value : DBNull.Value);
                                cmd.Parameters.AddWithValue("@dFimVig", o.dFimVig.HasValue ? (object)o.dFimVig.Value : DBNull.Value);
                                cmd.Parameters.AddWithValue("@DataAtualizacao", o.DataAtualizacao.HasValue ? (object)o.DataAtualizacao.Value : DBNull.Value);

                                // flags textuais
                                cmd.Parameters.AddWithValue("@ind_gEstornoCred", (object)Trunc(o.ind_gEstornoCred, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFeABI", (object)Trunc(o.indNFeABI, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFe", (object)Trunc(o.indNFe, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFCe", (object)Trunc(o.indNFCe, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indCTe", (object)Trunc(o.indCTe, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indCTeOS", (object)Trunc(o.indCTeOS, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indBPe", (object)Trunc(o.indBPe, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indBPeTA", (object)Trunc(o.indBPeTA, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indBPeTM", (object)Trunc(o.indBPeTM, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNF3e", (object)Trunc(o.indNF3e, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFSe", (object)Trunc(o.indNFSe, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFSe_Via", (object)Trunc(o.indNFSe_Via, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFCom", (object)Trunc(o.indNFCom, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFAg", (object)Trunc(o.indNFAg, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indNFGas", (object)Trunc(o.indNFGas, 10) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@indDERE", (object)Trunc(o.indDERE, 10) ?? DBNull.Value);

                                cmd.Parameters.AddWithValue("@ANEXO", (object)Trunc(o.ANEXO, 255) ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@Link", (object)Trunc(o.Link, 1000) ?? DBNull.Value);

                                // Runs the INSERT inside the transaction. An exception here, such
                                // as a constraint violation, jumps to the catch and undoes the
                                // rows already sent.
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Commit runs only once, after every object was inserted, so a partly
                        // inserted list never remains in the table.
                        tx.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The rollback is wrapped so that a failure while rolling back, for
                        // instance on a broken connection, doesn't replace the original error
                        // shown below.
                        try { tx.Rollback(); } catch { }
                        MessageBox.Show("Erro durante inserção no banco: " + ex.Message);
                    }
                }
            }
        }

        // Cuts a text to the column's length; null stays null so the caller binds DBNull.
        private static string Trunc(string valor, int tamanho)
        {
            // Example: Trunc("ABCDEFGHIJKL", 10) returns "ABCDEFGHIJ", while Trunc("ABC", 10)
            // returns "ABC" unchanged; an empty string also comes back as is. Length counts UTF-16
            // characters, not bytes.
            return valor == null || valor.Length <= tamanho ? valor : valor.Substring(0, tamanho);
        }

        private void queryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Query q = new Query();
            // Passing this as owner keeps the Query dialog above the main form; ShowDialog blocks
            // here until the dialog closes.
            q.ShowDialog(this);
        }


        private void chatToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ChatSuporte chat = new ChatSuporte();
            // Opened modally without an explicit owner; the call returns only when the chat window
            // closes.
            chat.ShowDialog();
        }

        private void parametrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parametros prg = new Parametros();
            // Setting MdiParent makes Parametros a child window inside this form, which Windows
            // Forms allows only when this form is an MDI container. Show returns at once, so the
            // handler doesn't wait for the window to close.
            prg.MdiParent = this;
            prg.Show();
        }
    }
}
