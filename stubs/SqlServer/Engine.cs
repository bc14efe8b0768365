// Statement execution for the SQL Server stand-in (see Program.cs): one SQLite file per database
// in the data folder; master's catalogue, CREATE DATABASE, BACKUP/RESTORE VERIFYONLY, DDL as
// SQL Server takes it, and the other statements rewritten (Rewriter.cs) and run on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string msg) : base(msg) { Number = number; }
}

public sealed class Engine : IDisposable
{
    readonly string dir;
    public string Db = "master";
    SqliteConnection conn;
    public bool InTransaction;
    Dictionary<string, object> prms = new(StringComparer.OrdinalIgnoreCase);
    TokenWriter w;
    bool rpc;
    int depth;                                // sp_executesql run from a batch: the batch ends once

    public Engine(string dataDir) { dir = dataDir; }

    string FileOf(string db) => Path.Combine(dir, db.ToLowerInvariant() + ".db");
    public bool Exists(string db) => db.Equals("master", StringComparison.OrdinalIgnoreCase) || File.Exists(FileOf(db));

    public void Use(string db)
    {
        if (!Exists(db)) throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
        conn?.Dispose();
        conn = new SqliteConnection("Data Source=" + FileOf(db) + ";Pooling=False");
        conn.Open();
        declared.Clear();
        Conv.Register(conn);
        Exec("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL; PRAGMA busy_timeout=10000;");
        Db = db;
    }

    public void Dispose() { conn?.Dispose(); }

    int Exec(string sql)
    {
        using var c = conn.CreateCommand();
        c.CommandText = sql;
        foreach (var p in prms) c.Parameters.AddWithValue("@" + p.Key.TrimStart('@').ToLowerInvariant(), Conv.ToDb(p.Value) ?? DBNull.Value);
        return c.ExecuteNonQuery();
    }

    string[] ColumnsOf(string sql)
    {
        using var c = conn.CreateCommand();
        c.CommandText = sql;
        foreach (var p in prms) c.Parameters.AddWithValue("@" + p.Key.TrimStart('@').ToLowerInvariant(), Conv.ToDb(p.Value) ?? DBNull.Value);
        using var r = c.ExecuteReader();
        return Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
    }

    object Scalar(string sql)
    {
        using var c = conn.CreateCommand();
        c.CommandText = sql;
        foreach (var p in prms) c.Parameters.AddWithValue("@" + p.Key.TrimStart('@').ToLowerInvariant(), Conv.ToDb(p.Value) ?? DBNull.Value);
        return c.ExecuteScalar();
    }

    string Sql(TSqlFragment f, string inserted = null) => Rewriter.ToSqlite(f, ColumnsOf, (t, c) => { try { return DeclaredType(t, c); } catch (SqliteException) { return null; } }, inserted);

    /// <summary>Runs a batch (or the statement of sp_executesql with its parameters) and writes the reply.</summary>
    public void Run(string text, Dictionary<string, object> parameters, TokenWriter writer, bool isRpc)
    {
        w = writer; rpc = isRpc;
        prms = parameters ?? new(StringComparer.OrdinalIgnoreCase);
        var parser = new TSql160Parser(false);
        var script = (TSqlScript)parser.Parse(new StringReader(text), out IList<ParseError> errors);
        var stmts = errors.Count > 0 ? null : script.Batches.SelectMany(b => b.Statements).ToList();
        // A parse error is sent as 102 with the parser's own line and message, whereas SQL
        // Server's 102 text names the token near the error.
        var fail = errors.Count > 0 ? new SqlError(102, "Incorrect syntax near line " + errors[0].Line + ": " + errors[0].Message) : stmts.Select(Compile).FirstOrDefault(e => e != null);
        if (fail != null)
        {
            w.Message(true, fail.Number, fail.Message);
            w.Done(isRpc ? (byte)0xFF : (byte)0xFD, TokenWriter.Error, 0, 0);
            if (!isRpc && depth == 0) w.EndBatch();
            return;
        }
        depth++;
        try { foreach (var s in stmts) Statement(s); }
        finally { depth--; }
        if (!isRpc && depth == 0) w.EndBatch();
    }

    /// <summary>SQL Server compiles the whole batch before running it: a statement on existing tables that names an
    /// unknown column stops the batch with nothing run (a missing table is only an error when its statement runs).</summary>
    SqlError Compile(TSqlStatement s)
    {
        switch (s)
        {
            case IfStatement i: return Compile(i.ThenStatement) ?? (i.ElseStatement == null ? null : Compile(i.ElseStatement));
            case BeginEndBlockStatement b: return b.StatementList.Statements.Select(Compile).FirstOrDefault(e => e != null);
            case SelectStatement or InsertStatement or UpdateStatement or DeleteStatement:
                try { using var c = conn.CreateCommand(); c.CommandText = Sql(s); c.Prepare(); }
                catch (SqliteException e) when (e.Message.Contains("no such column")) { var (n, m) = Translate(e.Message); return new SqlError(n, m); }
                catch (Exception) { }
                return null;
        }
        return null;
    }

    void Done(ushort status, long rows, bool count = true, ushort cmd = 0xC1) =>
        w.Done(rpc ? (byte)0xFF : (byte)0xFD, (ushort)(status | TokenWriter.More | (count ? TokenWriter.Count : 0)), cmd, rows);

    bool Statement(TSqlStatement s)
    {
        try
        {
            RefreshCatalog(s);
            Execute(s);
            if (!(s is SelectStatement || s is InsertStatement || s is UpdateStatement || s is DeleteStatement)) Interlocked.Increment(ref schemaChanges);
            return true;
        }
        catch (SqlError e) { w.Message(true, e.Number, e.Message); }
        catch (SqliteException e) { var (n, m) = Translate(e.Message); w.Message(true, n, m); }
        catch (Exception e)
        {
            bool expected = e is FormatException || e is ArgumentException || e is NotSupportedException || e is InvalidOperationException || e is OverflowException || e is IOException;
            if (!expected) Console.Error.WriteLine(e);
            w.Message(true, e is FormatException ? 245 : 50000, (expected ? "" : "The SQL Server stand-in failed on this statement: ") + e.Message);
        }
        Done(TokenWriter.Error, 0, false);
        return false;
    }

    static (int, string) Translate(string m)
    {
        m = System.Text.RegularExpressions.Regex.Replace(m, @"^SQLite Error \d+: '?", "").TrimEnd('.').TrimEnd('\'');
        if (m.StartsWith("no such table: ")) return (208, "Invalid object name '" + m.Substring(15).Replace("temp.", "") + "'.");
        if (m.StartsWith("no such column: ")) return (207, "Invalid column name '" + m.Substring(16) + "'.");
        if (m.StartsWith("duplicate column name: ")) return (2705, "Column names in each table must be unique. Column name '" + m.Substring(23) + "' is specified more than once.");
        if (m.Contains("already exists")) return (2714, "There is already an object named " + m);
        // Every unique violation becomes 2627, while SQL Server gives 2627 for PRIMARY KEY and
        // UNIQUE constraints but 2601 for a duplicate in an index made by CREATE UNIQUE INDEX.
        if (m.Contains("UNIQUE constraint failed")) return (2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint: " + m);
        if (m.Contains("NOT NULL constraint failed")) return (515, "Cannot insert the value NULL into column: " + m);
        return (50000, m);
    }

    void Execute(TSqlStatement s)
    {
        if (!(s is SelectStatement || s is InsertStatement || s is UpdateStatement || s is DeleteStatement)) Interlocked.Increment(ref schemaChanges);
        if (seenChanges != schemaChanges) { declared.Clear(); seenChanges = schemaChanges; }
        switch (s)
        {
            case UseStatement u: { string old = Db; Use(u.DatabaseName.Value); w.EnvChange(1, Db, old); Done(0, 0, false); return; }
            case CreateDatabaseStatement cd:
                {
                    string name = cd.DatabaseName.Value;
                    if (cd.AttachMode != AttachMode.None) throw new SqlError(40000, "The SQL Server stand-in cannot attach database files (.mdf); it keeps its databases in " + dir + ".");
                    if (Exists(name)) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                    using (var c = new SqliteConnection("Data Source=" + FileOf(name) + ";Pooling=False")) { c.Open(); new SqliteCommand("PRAGMA user_version=1", c).ExecuteNonQuery(); }
                    File.WriteAllText(FileOf(name) + ".name", name);
                    Done(0, 0, false); return;
                }
            case DropDatabaseStatement dd:
                // The files are deleted with no check that the database exists or is in use; SQL
                // Server fails with 3701 for an unknown name and 3702 for a database in use.
                foreach (var d in dd.Databases) { File.Delete(FileOf(d.Value)); File.Delete(FileOf(d.Value) + ".name"); }
                Done(0, 0, false); return;
            case BackupDatabaseStatement b: Backup(b); return;
            case RestoreStatement r: Restore(r); return;
            case AlterTableConstraintModificationStatement: // CHECK/NOCHECK CONSTRAINT: SQLite keeps no such constraints
            // These SET statements change nothing: row counts are still sent after SET NOCOUNT ON,
            // and explicit identity values are taken without SET IDENTITY_INSERT ON, which SQL
            // Server refuses with 544.
            case PredicateSetStatement: case SetTransactionIsolationLevelStatement: case SetIdentityInsertStatement: case SetCommandStatement:
                Done(0, 0, false); return;
            // Transactions do not nest: a second BEGIN is ignored, the first COMMIT ends
            // everything, and COMMIT or ROLLBACK with none open passes silently, where SQL Server
            // raises 3902 or 3903.
            case BeginTransactionStatement: if (!InTransaction) Exec("BEGIN"); InTransaction = true; Done(0, 0, false); return;
            case CommitTransactionStatement: if (InTransaction) Exec("COMMIT"); InTransaction = false; Done(0, 0, false); return;
            case RollbackTransactionStatement: if (InTransaction) Exec("ROLLBACK"); InTransaction = false; Done(0, 0, false); return;
            case PrintStatement p: w.Message(false, 0, Conv.ToStr(Scalar("SELECT " + Sql(p.Expression)))); Done(0, 0, false); return;
            case DeclareVariableStatement dv:
                foreach (var d in dv.Declarations)
                    prms[d.VariableName.Value] = d.Value == null ? null : Scalar("SELECT " + Sql(d.Value));
                Done(0, 0, false); return;
            case SetVariableStatement sv:
                prms[sv.Variable.Name] = Scalar("SELECT " + Sql(sv.Expression)); Done(0, 0, false); return;
            case IfStatement ifs:
                {
                    bool yes = Conv.ToLong(Scalar("SELECT CASE WHEN " + Sql(ifs.Predicate) + " THEN 1 ELSE 0 END")) == 1;
                    var next = yes ? ifs.ThenStatement : ifs.ElseStatement;
                    if (next != null) Execute(next);
                    return;
                }
            // The block stops at its first failing statement, whereas in SQL Server BEGIN ... END
            // is no scope and later statements still run after a statement-level error.
            case BeginEndBlockStatement be: foreach (var x in be.StatementList.Statements) if (!Statement(x)) break; return;
            case CreateTableStatement ct: CreateTable(ct); Done(0, 0, false); return;
            case CreateTriggerStatement tr: CreateTrigger(tr); Done(0, 0, false); return;
            case AlterTableAddTableElementStatement at: AlterAdd(at); Done(0, 0, false); return;
            case AlterTableAlterColumnStatement ac: AlterColumn(ac); Done(0, 0, false); return;
            case AlterTableDropTableElementStatement ad:
                foreach (var e in ad.AlterTableDropTableElements)
                    if (e.TableElementType == TableElementType.Column || e.TableElementType == TableElementType.NotSpecified)
                    {
                        string t = Rewriter.TableName(ad.SchemaObjectName);
                        foreach (var ix in Rows("SELECT name FROM sqlite_master WHERE type='index' AND tbl_name=" + Lit(ad.SchemaObjectName.BaseIdentifier.Value) + " AND sql LIKE " + Lit("%" + e.Name.Value + "%")))
                            Exec("DROP INDEX \"" + ix[0] + "\"");
                        Exec("ALTER TABLE " + t + " DROP COLUMN \"" + e.Name.Value + "\"");
                    }
                Done(0, 0, false); return;
            case CreateIndexStatement ci:
                // IF NOT EXISTS makes a repeated index name a no-op, where SQL Server fails with
                // 1913.
                Exec("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS \"" + ci.Name.Value + "\" ON " + Rewriter.TableName(ci.OnName) + " ("
                    + string.Join(", ", ci.Columns.Select(c => "\"" + c.Column.MultiPartIdentifier.Identifiers.Last().Value + "\"" + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")");
                Done(0, 0, false); return;
            case DropIndexStatement di:
                // A missing index is skipped, where SQL Server without IF EXISTS fails with 3701.
                foreach (var c in di.DropIndexClauses.OfType<DropIndexClause>()) Exec("DROP INDEX IF EXISTS \"" + c.Index.Value + "\"");
                Done(0, 0, false); return;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    if (!dt.IsIfExists && TableExists(o.BaseIdentifier.Value) == null) throw new SqlError(3701, "Cannot drop the table '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                    Exec("DROP TABLE IF EXISTS " + Rewriter.TableName(o));
                }
                Done(0, 0, false); return;
            case TruncateTableStatement tt:
                Exec("DELETE FROM " + Rewriter.TableName(tt.TableName));
                Exec("DELETE FROM sqlite_sequence WHERE name = " + Lit(tt.TableName.BaseIdentifier.Value)); Done(0, 0, false); return;
            case ExecuteStatement ex: Execute(ex); return;
            case SelectStatement sel when sel.Into != null: throw new SqlError(40000, "The SQL Server stand-in does not run SELECT ... INTO.");
            case SelectStatement: case InsertStatement: case UpdateStatement: case DeleteStatement:
                Query(s); return;
            default:
                throw new SqlError(40000, "The SQL Server stand-in does not run " + s.GetType().Name + " statements.");
        }
    }

    static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    List<object[]> Rows(string sql)
    {
        using var c = conn.CreateCommand(); c.CommandText = sql;
        using var r = c.ExecuteReader();
        var l = new List<object[]>();
        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); l.Add(row); }
        return l;
    }

    string TableExists(string name) => Rows("SELECT name FROM sqlite_master WHERE type='table' AND name = " + Lit(name) + " COLLATE NOCASE").FirstOrDefault()?[0] as string;

    void Query(TSqlStatement s)
    {
        string sql = Sql(s);
        using var c = conn.CreateCommand();
        c.CommandText = sql;
        foreach (var p in prms) c.Parameters.AddWithValue("@" + p.Key.TrimStart('@').ToLowerInvariant(), Conv.ToDb(p.Value) ?? DBNull.Value);
        using var r = c.ExecuteReader();
        if (r.FieldCount == 0) { Done(0, r.RecordsAffected, true, s is InsertStatement ? (ushort)0xC3 : s is DeleteStatement ? (ushort)0xC4 : (ushort)0xC5); return; }
        var rows = new List<object[]>();
        var decl = new string[r.FieldCount];
        var schema = r.GetSchemaTable();
        for (int i = 0; i < decl.Length; i++)
            if (schema.Rows[i]["BaseTableName"] is string t && schema.Rows[i]["BaseColumnName"] is string bc)
                decl[i] = DeclaredType(t, bc);
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            r.GetValues(row);
            for (int i = 0; i < row.Length; i++) if (row[i] is DBNull) row[i] = null;
            rows.Add(row);
        }
        var hints = Hints(s, r.FieldCount);
        for (int i = 0; i < decl.Length; i++) decl[i] ??= hints?[i];
        var cols = Enumerable.Range(0, r.FieldCount).Select(i => Describe(r.GetName(i), decl[i], rows, i)).ToList();
        if (s is SelectStatement { QueryExpression: QuerySpecification q } && q.SelectElements.Count == cols.Count && q.SelectElements.All(e => e is SelectScalarExpression))
            for (int i = 0; i < cols.Count; i++)
            {
                var e = (SelectScalarExpression)q.SelectElements[i];
                var x = e.Expression;
                while (x is ParenthesisExpression p) x = p.Expression;   // (NCM) is still named NCM
                cols[i].Name = e.ColumnName?.Value ?? (x is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
            }
        var set = new TokenWriter();
        set.ColMetadata(cols);
        foreach (var row in rows) set.Row(cols, row);
        w.Append(set);
        Done(0, rows.Count);
    }

    readonly Dictionary<string, Dictionary<string, string>> declared = new(StringComparer.OrdinalIgnoreCase);
    static int schemaChanges;                 // DDL run by any session makes every session read the declared types again
    int seenChanges;
    string DeclaredType(string table, string col)
    {
        if (!declared.TryGetValue(table, out var d))
            declared[table] = d = Rows("SELECT name, type FROM pragma_table_info(" + Lit(table) + ")").ToDictionary(x => (string)x[0], x => ((string)x[1]).ToLowerInvariant(), StringComparer.OrdinalIgnoreCase);
        return d.TryGetValue(col, out var type) ? type : null;
    }

    /// <summary>The T-SQL types of a SELECT's expressions (ISNULL(x, 0) has the type of x, SUM of a decimal is a decimal...).</summary>
    string[] Hints(TSqlStatement s, int count)
    {
        if (!(s is SelectStatement sel) || !(sel.QueryExpression is QuerySpecification q) || q.SelectElements.Count != count || !q.SelectElements.All(e => e is SelectScalarExpression)) return null;
        var tables = new List<NamedTableReference>();
        void Collect(TableReference t)
        {
            if (t is NamedTableReference n) tables.Add(n);
            else if (t is JoinTableReference j) { Collect(j.FirstTableReference); Collect(j.SecondTableReference); }
            else if (t is JoinParenthesisTableReference p) Collect(p.Join);
        }
        foreach (var t in q.FromClause?.TableReferences ?? new List<TableReference>()) Collect(t);
        string Column(ColumnReferenceExpression c)
        {
            var ids = c.MultiPartIdentifier?.Identifiers;
            if (ids == null || ids.Count == 0) return null;
            string col = ids.Last().Value, qual = ids.Count > 1 ? ids[ids.Count - 2].Value : null;
            foreach (var t in tables)
            {
                if (qual != null && !qual.Equals(t.Alias?.Value ?? t.SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase)) continue;
                try { var d = DeclaredType(t.SchemaObject.BaseIdentifier.Value, col); if (d != null) return d; } catch (SqliteException) { }
            }
            return null;
        }
        string Of(ScalarExpression e)
        {
            switch (e)
            {
                case ColumnReferenceExpression c: return Column(c);
                case VariableReference v when prms.TryGetValue(v.Name, out var pv):
                    return pv switch
                    {
                        bool => "bit", byte => "tinyint", short => "smallint", int => "int", long => "bigint", double or float => "float",
                        decimal m => "decimal(38," + ((decimal.GetBits(m)[3] >> 16) & 0xFF) + ")", DateTime => "datetime", byte[] => "varbinary", string => "nvarchar", _ => null
                    };
                case ParenthesisExpression p: return Of(p.Expression);
                case IntegerLiteral: return "int";
                case NumericLiteral n: return "decimal(38," + (n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0) + ")";
                case CastCall c: return Rewriter.ToSqlite(c.DataType, null).Trim().Trim('"');
                case ConvertCall c: return Rewriter.ToSqlite(c.DataType, null).Trim().Trim('"');
                case SearchedCaseExpression c: return c.WhenClauses.Select(w => Of(w.ThenExpression)).FirstOrDefault(x => x != null) ?? Of(c.ElseExpression);
                case SimpleCaseExpression c: return c.WhenClauses.Select(w => Of(w.ThenExpression)).FirstOrDefault(x => x != null) ?? Of(c.ElseExpression);
                case CoalesceExpression c: return c.Expressions.Select(Of).FirstOrDefault(x => x != null);
                case BinaryExpression b:
                    {
                        string x = Of(b.FirstExpression), y = Of(b.SecondExpression);
                        if (x == null && y == null) return null;
                        x ??= y; y ??= x;
                        string bx = Conv.BaseType(x, out _, out _), by = Conv.BaseType(y, out _, out _);
                        if (IsDate(x) || IsDate(y)) return "datetime";
                        if (bx.Contains("char") || by.Contains("char")) return "varchar";
                        if (bx is "decimal" or "numeric" or "money") return x;
                        if (by is "decimal" or "numeric" or "money") return y;
                        return bx == "int" && by == "int" ? "int" : null;
                    }
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToLowerInvariant())
                    {
                        case "count": return "int";
                        case "isnull": case "coalesce": case "max": case "min": case "abs": case "round": case "sum":
                            {
                                string t = f.Parameters.Count > 0 ? Of(f.Parameters[0]) : null;
                                if (t != null && f.FunctionName.Value.Equals("sum", StringComparison.OrdinalIgnoreCase) && Conv.BaseType(t, out _, out int sc) is "decimal" or "numeric") return "decimal(38," + Math.Max(sc, 0) + ")";
                                return t ?? (f.Parameters.Count > 1 ? Of(f.Parameters[1]) : null);
                            }
                        case "avg":
                            {
                                string t = f.Parameters.Count > 0 ? Of(f.Parameters[0]) : null;
                                // AVG of a decimal always gets scale 6, while SQL Server uses the
                                // larger of the input scale and 6, so decimal(10,8) keeps 8 places
                                // there.
                                return t != null && Conv.BaseType(t, out _, out _) is "decimal" or "numeric" or "money" ? "decimal(38,6)" : t;
                            }
                        case "getdate": case "dateadd": case "sysdatetime": return "datetime";
                        case "replace": case "substring": case "left": case "right": case "upper": case "lower": case "ltrim": case "rtrim": return "varchar";
                        case "datediff": case "year": case "month": case "day": case "datepart": case "len": case "charindex": return "int";
                    }
                    return null;
            }
            return null;
        }
        return q.SelectElements.Cast<SelectScalarExpression>().Select(e => Of(e.Expression)).ToArray();
    }

    /// <summary>The TDS type of a result column: from the declared type of the table column, else from the values.</summary>
    public static Col Describe(string name, string decl, List<object[]> rows, int i)
    {
        var c = new Col { Name = name };
        if (decl != null)
        {
            string bt = Conv.BaseType(decl, out int len, out int scale);
            switch (bt)
            {
                case "int": case "integer": c.Kind = 'I'; c.Len = 4; return c;
                case "bigint": c.Kind = 'I'; c.Len = 8; return c;
                case "smallint": c.Kind = 'I'; c.Len = 2; return c;
                case "tinyint": c.Kind = 'I'; c.Len = 1; return c;
                case "bit": c.Kind = 'B'; return c;
                case "decimal": case "numeric": c.Kind = 'D'; c.Prec = (byte)(len > 0 ? len : 18); c.Scale = (byte)(scale > 0 ? scale : 0); return c;
                case "money": c.Kind = 'D'; c.Prec = 19; c.Scale = 4; return c;
                case "smallmoney": c.Kind = 'D'; c.Prec = 10; c.Scale = 4; return c;
                case "float": case "real": c.Kind = 'F'; return c;
                case "datetime": case "date": case "smalldatetime": case "datetime2": c.Kind = 'T'; return c;
                case "varbinary": case "binary": case "image": c.Kind = 'X'; c.Max = true; return c;
                default: c.Kind = 'S'; c.Max = rows.Any(r => r[i] is string s && s.Length > 4000); return c;
            }
        }
        var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
        if (vals.Any(v => v is string))
        {
            if (vals.All(Conv.LooksLikeDate)) { c.Kind = 'T'; return c; }
            c.Kind = 'S'; c.Max = vals.Any(v => v is string s && s.Length > 4000); return c;
        }
        if (vals.Any(v => v is byte[])) { c.Kind = 'X'; c.Max = true; return c; }
        if (vals.Any(v => v is double))
        {
            // Untyped floats become decimal(38, s), s being the fewest places from 2 to 6 that
            // hold every value: 1.5 with 0.125 gives 3, 1/3 stops at 6; SQL Server reports the
            // expression's own type.
            int scale = 2;
            foreach (double d in vals.Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)))
                while (scale < 6 && Math.Abs(Math.Round(d, scale) - d) > 1e-9 * Math.Max(1, Math.Abs(d))) scale++;
            c.Kind = 'D'; c.Prec = 38; c.Scale = (byte)scale; return c;
        }
        c.Kind = 'I'; c.Len = vals.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? 4 : 8;
        return c;
    }

    // ---- catalogue (master's sys.databases, INFORMATION_SCHEMA) ----
    void RefreshCatalog(TSqlFragment s)
    {
        string text = string.Concat(s.ScriptTokenStream.Skip(s.FirstTokenIndex).Take(s.LastTokenIndex - s.FirstTokenIndex + 1).Select(t => t.Text)).ToLowerInvariant();
        if (text.Contains("sys.databases"))
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_databases (name text COLLATE CI, database_id int, create_date datetime, state_desc text)");
            Exec("DELETE FROM temp.sys_databases");
            // Only master and user databases are listed, numbered from 1 in file order; SQL Server
            // also lists tempdb, model and msdb as 2 to 4 and starts user databases at 5.
            var names = new List<(string, DateTime)> { ("master", new DateTime(2003, 4, 8)) };
            foreach (var f in Directory.GetFiles(dir, "*.db.name")) names.Add((File.ReadAllText(f).Trim(), File.GetCreationTime(f)));
            int id = 1;
            foreach (var (n, d) in names)
                Exec("INSERT INTO temp.sys_databases VALUES (" + Lit(n) + ", " + (id++) + ", " + Lit(Conv.Fmt(d)) + ", 'ONLINE')");
        }
        if (text.Contains("information_schema.") || text.Contains("sys."))
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_objects (name text COLLATE CI, object_id int, type text, type_desc text)");
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_indexes (name text COLLATE CI, object_id int, is_unique bit)");
            Exec("DELETE FROM temp.sys_objects; DELETE FROM temp.sys_indexes;");
            Exec("INSERT INTO temp.sys_objects SELECT name, rowid, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'TR' END, CASE type WHEN 'table' THEN 'USER_TABLE' WHEN 'view' THEN 'VIEW' ELSE 'SQL_TRIGGER' END FROM main.sqlite_master WHERE type IN ('table', 'view', 'trigger') AND name NOT LIKE 'sqlite%'");
            // is_unique is always 0 here and sys_objects holds only tables, views and triggers,
            // while SQL Server sets is_unique and also lists constraints such as primary keys.
            Exec("INSERT INTO temp.sys_indexes SELECT i.name, t.rowid, 0 FROM main.sqlite_master i JOIN main.sqlite_master t ON t.type = 'table' AND t.name = i.tbl_name WHERE i.type = 'index'");
            Exec("CREATE TEMP TABLE IF NOT EXISTS information_schema_tables (TABLE_CATALOG text, TABLE_SCHEMA text, TABLE_NAME text COLLATE CI, TABLE_TYPE text)");
            Exec("CREATE TEMP TABLE IF NOT EXISTS information_schema_columns (TABLE_CATALOG text, TABLE_SCHEMA text, TABLE_NAME text COLLATE CI, COLUMN_NAME text COLLATE CI, ORDINAL_POSITION int, COLUMN_DEFAULT text, IS_NULLABLE text, DATA_TYPE text, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int)");
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_tables (name text COLLATE CI, object_id int, type text)");
            Exec("CREATE TEMP TABLE IF NOT EXISTS sys_columns (name text COLLATE CI, object_id int, column_id int)");
            Exec("DELETE FROM temp.information_schema_tables; DELETE FROM temp.information_schema_columns; DELETE FROM temp.sys_tables; DELETE FROM temp.sys_columns;");
            Exec("INSERT INTO temp.information_schema_tables SELECT " + Lit(Db) + ", 'dbo', name, 'BASE TABLE' FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%'");
            Exec("INSERT INTO temp.sys_tables SELECT name, rowid, 'U' FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%'");
            foreach (var t in Rows("SELECT name, rowid FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%'"))
                foreach (var col in Rows("SELECT cid, name, type, \"notnull\", dflt_value FROM pragma_table_info(" + Lit((string)t[0]) + ")"))
                {
                    string bt = Conv.BaseType((string)col[2], out int len, out int scale);
                    if (bt == "integer") bt = "int";
                    Exec("INSERT INTO temp.information_schema_columns VALUES (" + Lit(Db) + ", 'dbo', " + Lit((string)t[0]) + ", " + Lit((string)col[1]) + ", " + ((long)col[0] + 1) + ", "
                        + (col[4] == null || col[4] is DBNull ? "NULL" : Lit(col[4].ToString())) + ", " + ((long)col[3] == 1 ? "'NO'" : "'YES'") + ", " + Lit(bt) + ", "
                        + (bt.Contains("char") || bt.Contains("binary") ? len.ToString(CultureInfo.InvariantCulture) : "NULL") + ", " + (bt is "decimal" or "numeric" ? len.ToString(CultureInfo.InvariantCulture) : "NULL") + ", "
                        + (bt is "decimal" or "numeric" ? Math.Max(scale, 0).ToString(CultureInfo.InvariantCulture) : "NULL") + ")");
                    Exec("INSERT INTO temp.sys_columns VALUES (" + Lit((string)col[1]) + ", " + t[1] + ", " + ((long)col[0] + 1) + ")");
                }
        }
    }

    // ---- DDL ----
    /// <summary>A column declaration in SQLite, keeping the T-SQL type as the declared type.</summary>
    string ColumnSql(ColumnDefinition c, bool pkIdentity)
    {
        string type = c.DataType == null ? "text" : TypeSql(c.DataType);
        var sb = new StringBuilder("\"" + c.ColumnIdentifier.Value + "\" ");
        // An IDENTITY column always becomes the integer primary key with seed and step dropped;
        // SQL Server keeps its declared type, seed and step and need not make it a key.
        if (c.IdentityOptions != null) return sb.Append("integer PRIMARY KEY AUTOINCREMENT").ToString();
        sb.Append(type);
        if (c.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable)) sb.Append(" NOT NULL");
        // With an identity column in the table, a PRIMARY KEY on another column is kept neither as
        // key nor as UNIQUE, while SQL Server keeps it.
        if (c.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey) && !pkIdentity) sb.Append(" PRIMARY KEY");
        else if (c.Constraints.OfType<UniqueConstraintDefinition>().Any(u => !u.IsPrimaryKey)) sb.Append(" UNIQUE");
        if (c.DefaultConstraint != null) sb.Append(" DEFAULT (" + Sql(c.DefaultConstraint.Expression) + ")");
        if (IsText(type)) sb.Append(" COLLATE CI");
        return sb.ToString();
    }

    static bool IsText(string type) => Conv.BaseType(type, out _, out _) is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "uniqueidentifier" or "xml" or "sysname";
    static bool IsDate(string type) => Conv.BaseType(type ?? "", out _, out _) is "datetime" or "date" or "smalldatetime" or "datetime2";

    /// <summary>The declared type: the T-SQL name in lower case, with (max) dropped; decimals get REAL affinity.</summary>
    static string TypeSql(DataTypeReference d)
    {
        string name = d.Name.BaseIdentifier.Value.ToLowerInvariant();
        var args = (d as ParameterizedDataTypeReference)?.Parameters.Select(p => p.Value).ToList() ?? new List<string>();
        if (args.Any(a => a.Equals("max", StringComparison.OrdinalIgnoreCase))) args.Clear();
        // REAL affinity stores these values as binary doubles, so 0.1 + 0.2 is not exact, unlike
        // SQL Server's exact decimal and money.
        if (name is "decimal" or "numeric" or "money" or "smallmoney") name += " real";
        if (name is "uniqueidentifier") name = "uniqueidentifier text";
        return name + (args.Count > 0 ? "(" + string.Join(",", args) + ")" : "");
    }

    void CreateTable(CreateTableStatement ct)
    {
        string table = ct.SchemaObjectName.BaseIdentifier.Value;
        if (TableExists(table) != null) throw new SqlError(2714, "There is already an object named '" + table + "' in the database.");
        var cols = ct.Definition.ColumnDefinitions;
        bool identity = cols.Any(c => c.IdentityOptions != null);
        var parts = cols.Select(c => ColumnSql(c, identity)).ToList();
        foreach (var u in ct.Definition.TableConstraints.OfType<UniqueConstraintDefinition>())
        {
            var names = u.Columns.Select(x => "\"" + x.Column.MultiPartIdentifier.Identifiers.Last().Value + "\"").ToList();
            bool isIdentityPk = names.Count == 1 && cols.Any(c => c.IdentityOptions != null && ("\"" + c.ColumnIdentifier.Value + "\"").Equals(names[0], StringComparison.OrdinalIgnoreCase));
            if (isIdentityPk) continue;
            parts.Add((u.IsPrimaryKey && !identity ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", names) + ")");
        }
        Exec("CREATE TABLE \"" + table + "\" (" + string.Join(", ", parts) + ")");
        DateTriggers(table);
    }

    /// <summary>CREATE TRIGGER ... ON t AFTER INSERT AS ...: a SQLite trigger for each row, in whose body `inserted` is that row (NEW).</summary>
    void CreateTrigger(CreateTriggerStatement tr)
    {
        // The body runs once per inserted row, whereas SQL Server runs an AFTER INSERT trigger
        // once per statement with all the rows in inserted.
        if (tr.TriggerType == TriggerType.InsteadOf || tr.TriggerActions.Any(a => a.TriggerActionType != TriggerActionType.Insert))
            throw new SqlError(40000, "The SQL Server stand-in runs AFTER INSERT triggers only.");
        string table = TableExists(tr.TriggerObject.Name.BaseIdentifier.Value) ?? throw new SqlError(8197, "The object '" + tr.TriggerObject.Name.BaseIdentifier.Value + "' does not exist or is invalid for this operation.");
        string row = "(SELECT " + string.Join(", ", Rows("SELECT name FROM pragma_table_info(" + Lit(table) + ")").Select(r => "NEW.\"" + r[0] + "\" AS \"" + r[0] + "\"")) + ")";
        string body = string.Concat(tr.StatementList.Statements.Select(s => Sql(s, row) + ";"));
        Exec("CREATE TRIGGER \"" + tr.Name.BaseIdentifier.Value + "\" AFTER INSERT ON \"" + table + "\" BEGIN " + body + " END");
    }

    /// <summary>Datetime columns keep one text form: '' becomes 1900-01-01, 'dd/MM/yyyy' and others become 'yyyy-MM-dd[ HH:mm:ss.fff]'; a date column keeps the day only.</summary>
    void DateTriggers(string table)
    {
        foreach (var t in Rows("SELECT name FROM sqlite_master WHERE type='trigger' AND tbl_name = " + Lit(table) + " COLLATE NOCASE AND name LIKE '%\\_dates\\__' ESCAPE '\\'"))
            Exec("DROP TRIGGER \"" + t[0] + "\"");
        var dates = Rows("SELECT name, type FROM pragma_table_info(" + Lit(table) + ")").Where(r => IsDate(r[1] as string)).Select(r => ("\"" + r[0] + "\"", Conv.BaseType((string)r[1], out _, out _) == "date")).ToList();
        if (dates.Count == 0) return;
        string Norm(string v, bool day) => day ? "date(tsql_norm_date(" + v + "))" : "tsql_norm_date(" + v + ")";
        string set = string.Join(", ", dates.Select(d => d.Item1 + " = " + Norm(d.Item1, d.Item2)));
        string where = string.Join(" OR ", dates.Select(d => "(NEW." + d.Item1 + " IS NOT " + Norm("NEW." + d.Item1, d.Item2) + ")"));
        foreach (var (suffix, ev) in new[] { ("i", "INSERT"), ("u", "UPDATE") })
            Exec("CREATE TRIGGER \"" + table + "_dates_" + suffix + "\" AFTER " + ev + " ON \"" + table + "\" WHEN " + where
                + " BEGIN UPDATE \"" + table + "\" SET " + set + " WHERE rowid = NEW.rowid; END");
    }

    void AlterAdd(AlterTableAddTableElementStatement at)
    {
        string table = TableExists(at.SchemaObjectName.BaseIdentifier.Value) ?? throw new SqlError(4902, "Cannot find the object \"" + at.SchemaObjectName.BaseIdentifier.Value + "\" because it does not exist or you do not have permissions.");
        foreach (var c in at.Definition.ColumnDefinitions)
        {
            string sql = ColumnSql(c, true);
            if (c.IdentityOptions != null) throw new SqlError(40000, "The SQL Server stand-in cannot add an IDENTITY column to an existing table.");
            // SQLite needs a default for NOT NULL on existing rows; SQL Server would refuse without one too.
            Exec("ALTER TABLE \"" + table + "\" ADD COLUMN " + sql);
        }
        foreach (var d in at.Definition.TableConstraints.OfType<DefaultConstraintDefinition>())
            Rebuild(table, d.Column.Value, null, Sql(d.Expression), false);
        foreach (var u in at.Definition.TableConstraints.OfType<UniqueConstraintDefinition>())
            Exec("CREATE UNIQUE INDEX IF NOT EXISTS \"" + (u.ConstraintIdentifier?.Value ?? table + "_uq") + "\" ON \"" + table + "\" (" + string.Join(", ", u.Columns.Select(x => "\"" + x.Column.MultiPartIdentifier.Identifiers.Last().Value + "\"")) + ")");
        DateTriggers(table);
    }

    /// <summary>ALTER COLUMN: SQLite can't change a column's type, so the table is built again with the new declaration.</summary>
    void AlterColumn(AlterTableAlterColumnStatement ac)
    {
        if (ac.DataType == null) throw new SqlError(40000, "The SQL Server stand-in runs ALTER COLUMN with a data type only.");
        Rebuild(ac.SchemaObjectName.BaseIdentifier.Value, ac.ColumnIdentifier.Value, ac.DataType, null, ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull);
    }

    /// <summary>Builds a table again with one column changed (type and nullability, or default), keeping rows and indexes.</summary>
    void Rebuild(string tableName, string col, DataTypeReference newType, string newDefault, bool notNull)
    {
        string table = TableExists(tableName) ?? throw new SqlError(4902, "Cannot find the object \"" + tableName + "\" because it does not exist or you do not have permissions.");
        string create = (string)Rows("SELECT sql FROM sqlite_master WHERE type='table' AND name=" + Lit(table))[0][0];
        var info = Rows("SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_info(" + Lit(table) + ")");
        if (!info.Any(r => ((string)r[0]).Equals(col, StringComparison.OrdinalIgnoreCase))) throw new SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + col + "' does not exist in table '" + table + "'.");
        bool autoinc = create.Contains("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase);
        var pks = info.Where(r => (long)r[4] > 0).OrderBy(r => (long)r[4]).Select(r => "\"" + r[0] + "\"").ToList();
        var defs = info.Select(r =>
        {
            string name = (string)r[0], type = (string)r[1], dflt = r[3] as string;
            bool target = name.Equals(col, StringComparison.OrdinalIgnoreCase), nn = (long)r[2] == 1;
            if ((long)r[4] == 1 && autoinc) return "\"" + name + "\" integer PRIMARY KEY AUTOINCREMENT";
            if (target && newType != null) { type = TypeSql(newType); nn = notNull; }
            if (target && newDefault != null) dflt = "(" + newDefault + ")";
            return "\"" + name + "\" " + type + (nn ? " NOT NULL" : "") + (dflt != null ? " DEFAULT " + dflt : "") + (IsText(type) ? " COLLATE CI" : "");
        }).ToList();
        if (pks.Count > 0 && !autoinc) defs.Add("PRIMARY KEY (" + string.Join(", ", pks) + ")");
        // UNIQUE constraints written in CREATE TABLE live in SQLite's automatic indexes, which
        // have no SQL text, so they are not rebuilt, while SQL Server keeps them.
        var indexes = Rows("SELECT sql FROM sqlite_master WHERE type='index' AND tbl_name=" + Lit(table) + " AND sql IS NOT NULL").Select(r => (string)r[0]).ToList();
        string names = string.Join(", ", info.Select(r => "\"" + r[0] + "\""));
        string cast = string.Join(", ", info.Select(r => ((string)r[0]).Equals(col, StringComparison.OrdinalIgnoreCase) && newType != null ? "tsql_convert(" + Lit(Emit(newType)) + ", \"" + r[0] + "\")" : "\"" + r[0] + "\""));
        object seq = autoinc ? Scalar("SELECT seq FROM sqlite_sequence WHERE name = " + Lit(table)) : null;
        Exec("CREATE TABLE \"__new_" + table + "\" (" + string.Join(", ", defs) + ")");
        Exec("INSERT INTO \"__new_" + table + "\" (" + names + ") SELECT " + cast + " FROM \"" + table + "\"");
        // Dropping the table also drops its triggers and only the date triggers are made again, so
        // CREATE TRIGGER triggers are lost; SQL Server keeps them through ALTER COLUMN.
        Exec("DROP TABLE \"" + table + "\"");
        Exec("ALTER TABLE \"__new_" + table + "\" RENAME TO \"" + table + "\"");
        foreach (var i in indexes) Exec(i);
        if (seq is long n) Exec("UPDATE sqlite_sequence SET seq = " + n + " WHERE name = " + Lit(table));
        DateTriggers(table);
        declared.Clear();
    }

    static string Emit(TSqlFragment f) => string.Concat(f.ScriptTokenStream.Skip(f.FirstTokenIndex).Take(f.LastTokenIndex - f.FirstTokenIndex + 1).Select(t => t.Text));

    void Execute(ExecuteStatement ex)
    {
        var spec = ex.ExecuteSpecification;
        var proc = (spec.ExecutableEntity as ExecutableProcedureReference)?.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value?.ToLowerInvariant();
        var args = spec.ExecutableEntity.Parameters.Select(p => Conv.ToStr(Scalar("SELECT " + Sql(p.ParameterValue)))).ToList();
        if (proc == "sp_rename" && args.Count >= 2)
        {
            var parts = args[0].Replace("[", "").Replace("]", "").Split('.');
            if (args.Count > 2 && args[2].Equals("COLUMN", StringComparison.OrdinalIgnoreCase) || parts.Length >= 2 && args.Count > 2 && args[2] != "OBJECT")
                Exec("ALTER TABLE \"" + parts[^2] + "\" RENAME COLUMN \"" + parts[^1] + "\" TO \"" + args[1] + "\"");
            else if (args.Count > 2 && args[2].Equals("INDEX", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(40000, "The SQL Server stand-in cannot rename an index.");
            else Exec("ALTER TABLE \"" + parts[^1] + "\" RENAME TO \"" + args[1] + "\"");
            w.Message(false, 15477, "Caution: Changing any part of an object name could break scripts and stored procedures.", 10);
            Done(0, 0, false);
            return;
        }
        if (proc == "sp_executesql" && args.Count >= 1)
        {
            var inner = new Dictionary<string, object>(prms, StringComparer.OrdinalIgnoreCase);
            // The inner batch sees a copy of the caller's variables and the parameters after the
            // statement are not bound, whereas SQL Server gives dynamic SQL only what it is
            // passed.
            var saved = prms; Run(args[0], inner, w, rpc); prms = saved; return;
        }
        throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
    }

    // ---- BACKUP / RESTORE ----
    string DiskPath(string p)
    {
        string path = p.Replace('\\', '/');
        // A drive-letter path keeps only its file name under the data folder, so C:\a\x.bak and
        // D:\b\x.bak are one file; SQL Server writes to the path as given.
        if (path.Length > 1 && path[1] == ':') { Directory.CreateDirectory(Path.Combine(dir, "backup")); return Path.Combine(dir, "backup", Path.GetFileName(path)); }
        return Path.IsPathRooted(path) ? path : Path.Combine(dir, path);
    }

    string Value(ScalarExpression e) => Conv.ToStr(Scalar("SELECT " + Sql(e)));
    string Value(IdentifierOrValueExpression e) => e.ValueExpression != null ? Value(e.ValueExpression) : e.Identifier.Value;

    void Backup(BackupDatabaseStatement b)
    {
        string db = Value(b.DatabaseName);
        if (!Exists(db) || db.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(911, "Database '" + db + "' does not exist.");
        string target = DiskPath(Value(b.Devices[0].PhysicalDevice));
        using (var src = new SqliteConnection("Data Source=" + FileOf(db) + ";Pooling=False"))
        {
            src.Open();
            Conv.Register(src);
            if (File.Exists(target)) File.Delete(target);
            new SqliteCommand("VACUUM INTO " + Lit(target), src).ExecuteNonQuery();
        }
        // The progress steps are fixed and the page count is the copy's size over 8192, not the
        // pages SQL Server would report.
        foreach (int pct in new[] { 10, 50, 100 }) w.Message(false, 3211, pct + " percent processed.", 10);
        w.Message(false, 3014, "BACKUP DATABASE successfully processed (" + new FileInfo(target).Length / 8192 + " pages).", 10);
        Done(0, 0, false);
    }

    void Restore(RestoreStatement r)
    {
        if (r.Kind != RestoreStatementKind.VerifyOnly) throw new SqlError(40000, "The SQL Server stand-in runs RESTORE VERIFYONLY only.");
        string path = DiskPath(Value(r.Devices[0].PhysicalDevice));
        if (!File.Exists(path)) throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
        using (var c = new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False"))
        {
            c.Open();
            Conv.Register(c);
            string ok = Conv.ToStr(new SqliteCommand("PRAGMA integrity_check", c).ExecuteScalar());
            if (ok != "ok") throw new SqlError(3013, "VERIFY DATABASE is terminating abnormally: " + ok);
        }
        w.Message(false, 3262, "The backup set on file 1 is valid.", 10);
        Done(0, 0, false);
    }

    // ---- transactions from the transaction manager requests ----
    public void Begin() { if (!InTransaction) Exec("BEGIN"); InTransaction = true; }
    public void Commit() { if (InTransaction) Exec("COMMIT"); InTransaction = false; }
    public void Rollback() { if (InTransaction) Exec("ROLLBACK"); InTransaction = false; }
}
