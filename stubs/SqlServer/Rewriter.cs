// T-SQL to SQLite rewriting for the SQL Server stand-in (see Program.cs). The statement is parsed
// by ScriptDom; its tokens are written out again, and the nodes SQLite reads otherwise (TOP, +,
// CONVERT/CAST, T-SQL-only functions, brackets, dbo., table hints, alias = expr, PIVOT) are
// replaced by their SQLite form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Rewriter : TSqlFragmentVisitor
{
    readonly IList<TSqlParserToken> toks;
    readonly Dictionary<int, List<(int end, TSqlFragment f, Func<string> gen)>> map = new();
    readonly Func<string, string[]> columnsOf;

    readonly Func<string, string, string> declaredType;
    readonly List<string> tables = new();
    string inserted;                         // in a trigger's body: what the table `inserted` becomes

    Rewriter(IList<TSqlParserToken> t, Func<string, string[]> cols, Func<string, string, string> decl) { toks = t; columnsOf = cols; declaredType = decl; }

    /// <summary>The SQLite text of a T-SQL fragment (statement, expression or predicate).</summary>
    public static string ToSqlite(TSqlFragment f, Func<string, string[]> columnsOf, Func<string, string, string> declaredType = null, string inserted = null)
    {
        var r = new Rewriter(f.ScriptTokenStream, columnsOf, declaredType) { inserted = inserted };
        f.Accept(new TableCollector(r.tables));
        f.Accept(r);
        return r.Emit(f);
    }

    void Add(TSqlFragment f, Func<string> gen)
    {
        if (f == null || f.FirstTokenIndex < 0) return;
        if (!map.TryGetValue(f.FirstTokenIndex, out var l)) map[f.FirstTokenIndex] = l = new();
        l.Add((f.LastTokenIndex, f, gen));
    }

    /// <summary>Wraps a fragment's text (after its own rewrite and earlier wraps, if any) in more text.</summary>
    void Wrap(TSqlFragment f, Func<string, string> wrap)
    {
        if (f == null || f.FirstTokenIndex < 0) return;
        if (!map.TryGetValue(f.FirstTokenIndex, out var l)) map[f.FirstTokenIndex] = l = new();
        Func<string> self = null;
        self = () =>
        {
            int at = l.FindIndex(e => e.gen == self);
            var inner = l.Skip(at + 1).FirstOrDefault(e => e.f == f);
            return wrap(inner.f != null ? inner.gen() : Own(f));
        };
        l.Insert(0, (f.LastTokenIndex, f, self));
    }

    public string Emit(TSqlFragment f)
    {
        if (f == null) return "";
        if (map.TryGetValue(f.FirstTokenIndex, out var l) && l.FirstOrDefault(e => e.f == f).f is TSqlFragment) return " " + l.First(e => e.f == f).gen() + " ";
        return Range(f.FirstTokenIndex, f.LastTokenIndex, null);
    }

    /// <summary>A fragment's own tokens, with the rewrites of the nodes inside it but not its own.</summary>
    string Own(TSqlFragment f) => Range(f.FirstTokenIndex, f.LastTokenIndex, f);

    string Range(int a, int b, TSqlFragment self)
    {
        var sb = new StringBuilder();
        for (int k = a; k <= b; k++)
        {
            if (map.TryGetValue(k, out var l))
            {
                var best = l.Where(e => e.end <= b && e.f != self).OrderByDescending(e => e.end).FirstOrDefault();
                if (best.f != null) { sb.Append(' ').Append(best.gen()).Append(' '); k = best.end; continue; }
            }
            sb.Append(Token(toks[k]));
        }
        return sb.ToString();
    }

    static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static string Token(TSqlParserToken t)
    {
        string s = t.Text;
        switch (t.TokenType)
        {
            case TSqlTokenType.QuotedIdentifier:
                return s.StartsWith("[") ? Quote(s.Substring(1, s.Length - 2).Replace("]]", "]")) : s;
            case TSqlTokenType.Variable:
                // @@version gives a fixed string, unlike SQL Server's real version text;
                // @@rowcount becomes changes(), which in SQLite counts only rows written by the
                // last INSERT, UPDATE or DELETE, so after a SELECT it differs from SQL Server's
                // row count.
                if (s.StartsWith("@@"))
                    return s.ToLowerInvariant() switch { "@@identity" => "last_insert_rowid()", "@@rowcount" => "changes()", "@@version" => "'Microsoft SQL Server (stand-in)'", _ => s };
                return s.ToLowerInvariant();
            case TSqlTokenType.UnicodeStringLiteral: return Token(new TSqlParserToken(TSqlTokenType.AsciiStringLiteral, s.Substring(1)));
            case TSqlTokenType.AsciiStringLiteral:
                {
                    // A datetime literal takes the stored form, so that it compares with stored datetimes.
                    string v = s.Substring(1, s.Length - 2);
                    return v.Length > 10 && Conv.LooksLikeDate(v) ? "'" + Conv.Fmt(Conv.ToDate(v).Value) + "'" : s;
                }
            case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: return " ";
            default: return s;
        }
    }

    /// <summary>The SQLite name of a table: its last part, or a catalogue table kept in temp.</summary>
    public static string TableName(SchemaObjectName n)
    {
        // The schema is dropped except for sys and information_schema, so dbo.T and another
        // schema's T name the same SQLite table, whereas SQL Server keeps them apart.
        string schema = n.SchemaIdentifier?.Value?.ToLowerInvariant(), name = n.BaseIdentifier.Value;
        if (schema == "sys") return "temp.sys_" + name.ToLowerInvariant();
        if (schema == "information_schema") return "temp.information_schema_" + name.ToLowerInvariant();
        return Quote(name);
    }

    public override void ExplicitVisit(NamedTableReference n)
    {
        bool row = inserted != null && n.SchemaObject.SchemaIdentifier == null && n.SchemaObject.BaseIdentifier.Value.Equals("inserted", StringComparison.OrdinalIgnoreCase);
        Add(n, () => (row ? inserted + " AS " + Quote(n.Alias?.Value ?? "inserted") : TableName(n.SchemaObject) + (n.Alias != null ? " AS " + Quote(n.Alias.Value) : "")));
        base.ExplicitVisit(n);
    }

    /// <summary>INSERT [INTO] t, DELETE [FROM] t: SQLite needs the INTO and the FROM.</summary>
    void Keyword(TableReference target, TSqlTokenType before, string keyword)
    {
        int k = target.FirstTokenIndex - 1;
        while (k >= 0 && (toks[k].TokenType == TSqlTokenType.WhiteSpace || toks[k].TokenType == TSqlTokenType.MultilineComment || toks[k].TokenType == TSqlTokenType.SingleLineComment)) k--;
        if (k >= 0 && toks[k].TokenType == before) Wrap(target, x => keyword + " " + x);
    }

    public override void ExplicitVisit(InsertSpecification n) { Keyword(n.Target, TSqlTokenType.Insert, "INTO"); base.ExplicitVisit(n); }
    public override void ExplicitVisit(DeleteSpecification n) { Keyword(n.Target, TSqlTokenType.Delete, "FROM"); base.ExplicitVisit(n); }

    public override void ExplicitVisit(SelectScalarExpression n)
    {
        if (n.ColumnName != null)
            Add(n, () => Emit(n.Expression) + " AS " + Quote(n.ColumnName.Value ?? n.ColumnName.Identifier?.Value));
        base.ExplicitVisit(n);
    }

    string groupBy;                          // the GROUP BY of the grouping set being written
    HashSet<string> nulls = new();           // grouping expressions that this grouping set leaves out

    // A table qualifier is left out: MONTH(c.DataMovimento) and MONTH(DataMovimento) group by the same column.
    static string Norm(TSqlFragment f)
    {
        var t = f.ScriptTokenStream.Skip(f.FirstTokenIndex).Take(f.LastTokenIndex - f.FirstTokenIndex + 1).Where(t => t.TokenType != TSqlTokenType.WhiteSpace).ToList();
        return string.Concat(t.Where((x, i) => x.TokenType != TSqlTokenType.Dot && !(i + 1 < t.Count && t[i + 1].TokenType == TSqlTokenType.Dot)).Select(x => x.Text.ToLowerInvariant()));
    }

    /// <summary>GROUP BY GROUPING SETS ((a, b), ()): one SELECT per set, joined by UNION ALL; what a set leaves out is NULL, in the empty set max(NULL), so that it gives its one row as an aggregate, even with no rows.</summary>
    void GroupingSets(QuerySpecification n)
    {
        var gs = n.GroupByClause?.GroupingSpecifications.OfType<GroupingSetsGroupingSpecification>().FirstOrDefault();
        if (gs == null) return;
        var plain = n.GroupByClause.GroupingSpecifications.Where(g => g != gs).ToList();
        List<TSqlFragment> Items(GroupingSpecification g) => g switch
        {
            CompositeGroupingSpecification c => c.Items.SelectMany(Items).ToList(),
            ExpressionGroupingSpecification e => new List<TSqlFragment> { e.Expression },
            GrandTotalGroupingSpecification => new List<TSqlFragment>(),
            _ => new List<TSqlFragment> { g }
        };
        var sets = gs.Sets.Select(Items).ToList();
        var all = sets.SelectMany(x => x).Select(Norm).ToHashSet();
        // Sets that are a rollup (each a prefix of the longest) come back from SQL Server's stream aggregate in
        // its order: each group's rows, then the group's subtotal, the grand total last. Without an ORDER BY
        // the parts are sorted so, on a flag (left out or not) and the value of each key in turn.
        var top = sets.OrderByDescending(s => s.Count).First();
        bool rollup = n.OrderByClause == null && n.FromClause != null && plain.Count == 0 && top.Count > 0 && sets.All(s => s.Select(Norm).SequenceEqual(top.Take(s.Count).Select(Norm)));
        if (rollup) Wrap(n.FromClause, x => string.Concat(top.Select((k, i) => nulls.Contains(Norm(k)) ? ", NULL AS __k" + i + ", 1 AS __g" + i : ", " + Emit(k) + " AS __k" + i + ", 0 AS __g" + i)) + " " + x);
        Add(n.GroupByClause, () => groupBy);
        if (n.OrderByClause != null) Add(n.OrderByClause, () => "");
        Add(n, () =>
        {
            var exprs = new List<ScalarExpression>();
            foreach (var e in n.SelectElements.OfType<SelectScalarExpression>()) e.Accept(new Collector(exprs));
            foreach (var e in exprs.Where(e => all.Contains(Norm(e))))
            {
                if (!map.TryGetValue(e.FirstTokenIndex, out var l)) map[e.FirstTokenIndex] = l = new();
                var old = l.FirstOrDefault(x => x.f == e);
                var key = Norm(e);
                l.Insert(0, (e.LastTokenIndex, e, () => nulls.Contains(key) ? (groupBy == "" ? "max(NULL)" : "NULL") : old.f != null ? old.gen() : Own(e)));
            }
            var parts = new List<string>();
            foreach (var set in sets)
            {
                var keys = set.Concat(plain.SelectMany(Items)).ToList();
                nulls = all.Except(set.Select(Norm)).ToHashSet();
                groupBy = keys.Count == 0 ? "" : "GROUP BY " + string.Join(", ", keys.Select(Emit));
                parts.Add(Own(n));
            }
            nulls = new(); groupBy = null;
            if (rollup)
            {
                string union = string.Join(" UNION ALL ", parts);
                var cols = columnsOf("SELECT * FROM (" + union + ") AS __r LIMIT 0").Where(c => !c.StartsWith("__k") && !c.StartsWith("__g")).Select(Quote);
                return "SELECT " + string.Join(", ", cols) + " FROM (" + union + ") AS __r ORDER BY " + string.Join(", ", top.Select((k, i) => "__g" + i + ", __k" + i));
            }
            return string.Join(" UNION ALL ", parts) + (n.OrderByClause != null ? " " + Range(n.OrderByClause.FirstTokenIndex, n.OrderByClause.LastTokenIndex, n.OrderByClause) : "");
        });
    }

    sealed class TableCollector : TSqlFragmentVisitor
    {
        readonly List<string> l;
        public TableCollector(List<string> list) { l = list; }
        public override void Visit(NamedTableReference node) { l.Add(node.SchemaObject.BaseIdentifier.Value); }
    }

    /// <summary>The declared scale of a decimal column, or -1: a decimal turned into text keeps its scale ('12.50').</summary>
    int DecimalScale(ScalarExpression e)
    {
        string d = ColumnType(e);
        if (d == null) return -1;
        string bt = Conv.BaseType(d, out _, out int scale);
        return bt is "decimal" or "numeric" ? Math.Max(scale, 0) : bt is "money" or "smallmoney" ? 4 : -1;
    }

    /// <summary>The declared type of a column reference (looked up in the statement's tables), or null.</summary>
    string ColumnType(ScalarExpression e)
    {
        if (declaredType == null || !(e is ColumnReferenceExpression c) || c.MultiPartIdentifier == null) return null;
        string col = c.MultiPartIdentifier.Identifiers.Last().Value;
        foreach (var t in tables) { string d = declaredType(t, col); if (d != null) return d; }
        return null;
    }

    bool NotText(ScalarExpression e)
    {
        string d = ColumnType(e);
        return d != null && !(Conv.BaseType(d, out _, out _) is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext");
    }

    void DecimalAsText(ScalarExpression e)
    {
        int scale = DecimalScale(e);
        if (scale >= 0) Wrap(e, x => "tsql_dec_text(" + x + ", " + scale + ")");
    }

    sealed class Collector : TSqlFragmentVisitor
    {
        readonly List<ScalarExpression> l;
        public Collector(List<ScalarExpression> list) { l = list; }
        public override void Visit(ScalarExpression node) { l.Add(node); }
    }

    public override void ExplicitVisit(QuerySpecification n)
    {
        GroupingSets(n);
        if (n.TopRowFilter != null)
        {
            Add(n.TopRowFilter, () => "");
            // Only the TOP expression is used, so TOP n PERCENT takes n rows instead of n percent
            // of them and WITH TIES is ignored, unlike SQL Server.
            Add(n, () => Own(n) + " LIMIT " + Emit(n.TopRowFilter.Expression));
        }
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(BinaryExpression n)
    {
        if (n.BinaryExpressionType == BinaryExpressionType.Add || n.BinaryExpressionType == BinaryExpressionType.Subtract)
        {
            bool add = n.BinaryExpressionType == BinaryExpressionType.Add;
            bool text(ScalarExpression e) => e is StringLiteral s && !double.TryParse(s.Value, out _) && !Conv.LooksLikeDate(s.Value);
            if (add && (text(n.FirstExpression) || text(n.SecondExpression)))
                Add(n, () => "(" + Emit(n.FirstExpression) + " || " + Emit(n.SecondExpression) + ")");
            else if (!(n.FirstExpression is IntegerLiteral || n.FirstExpression is NumericLiteral) || !(n.SecondExpression is IntegerLiteral || n.SecondExpression is NumericLiteral))
                Add(n, () => (add ? "tsql_add(" : "tsql_sub(") + Emit(n.FirstExpression) + ", " + Emit(n.SecondExpression) + ")");
        }
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(ConvertCall n)
    {
        if (Conv.BaseType(Token(toks[n.DataType.FirstTokenIndex]).Trim('"'), out _, out _).Contains("char")) DecimalAsText(n.Parameter);
        Add(n, () => "tsql_convert('" + Emit(n.DataType).Trim() + "', " + Emit(n.Parameter) + (n.Style != null ? ", " + Emit(n.Style) : "") + ")");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(TryConvertCall n)
    {
        Add(n, () => "tsql_convert('" + Emit(n.DataType).Trim() + "', " + Emit(n.Parameter) + (n.Style != null ? ", " + Emit(n.Style) : "") + ")");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(CastCall n)
    {
        if (Conv.BaseType(Token(toks[n.DataType.FirstTokenIndex]).Trim('"'), out _, out _).Contains("char")) DecimalAsText(n.Parameter);
        Add(n, () => "tsql_convert('" + Emit(n.DataType).Trim() + "', " + Emit(n.Parameter) + ")");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(TryCastCall n)
    {
        Add(n, () => "tsql_convert('" + Emit(n.DataType).Trim() + "', " + Emit(n.Parameter) + ")");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(ParameterlessCall n)
    {
        if (n.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp) Add(n, () => "getdate()");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(FunctionCall n)
    {
        string name = n.FunctionName.Value.ToLowerInvariant();
        if (name == "replace" && n.Parameters.Count == 3) DecimalAsText(n.Parameters[0]);
        string args() => string.Join(", ", n.Parameters.Select(Emit));
        // DATALENGTH becomes length(), which in SQLite counts the characters of text, whereas SQL
        // Server counts bytes, two per character for nvarchar.
        string mapped = name switch
        {
            "isnull" => "ifnull", "substring" => "substr", "scope_identity" => "last_insert_rowid", "ident_current" => null,
            "left" => "tsql_left", "right" => "tsql_right", "sysdatetime" => "getdate", "isdate" => "tsql_isdate",
            "isnumeric" => "tsql_isnumeric", "datalength" => "length", "ceiling" => "ceil", "square" => null, _ => name
        };
        // OBJECT_ID gives a SQLite rowid and ignores any schema and type argument, COL_LENGTH
        // gives 1 for an existing column instead of its length in bytes, and DB_NAME gives the
        // main database's file path and ignores an argument; SQL Server returns an object id, a
        // byte length and a database name.
        if (name is "object_id" && n.Parameters.Count >= 1)
            Add(n, () => "(SELECT rowid FROM main.sqlite_master WHERE type IN ('table', 'view', 'index') AND name = " + ObjectName(n.Parameters[0]) + " COLLATE NOCASE)");
        else if (name is "col_length" && n.Parameters.Count == 2)
            Add(n, () => "(SELECT 1 FROM pragma_table_info(" + ObjectName(n.Parameters[0]) + ") WHERE name = " + Emit(n.Parameters[1]) + " COLLATE NOCASE)");
        else if (name is "dateadd" or "datediff" or "datepart" or "datename")
            Add(n, () => name + "('" + n.Parameters[0].ScriptTokenStream[n.Parameters[0].FirstTokenIndex].Text + "', " + string.Join(", ", n.Parameters.Skip(1).Select(Emit)) + ")");
        else if (name == "scope_identity") Add(n, () => "last_insert_rowid()");
        else if (name == "db_name") Add(n, () => "(SELECT file FROM pragma_database_list WHERE name = 'main')");
        else if (mapped != name && mapped != null && n.CallTarget == null && n.OverClause == null) Add(n, () => mapped + "(" + args() + ")");
        base.ExplicitVisit(n);
    }

    static readonly HashSet<string> NumericFunctions = new(StringComparer.OrdinalIgnoreCase)
        { "year", "month", "day", "datepart", "datediff", "len", "count", "sum", "charindex", "abs", "round", "floor", "ceiling" };
    static bool Numeric(ScalarExpression e) => e is IntegerLiteral || e is NumericLiteral
        || e is FunctionCall f && NumericFunctions.Contains(f.FunctionName.Value) || e is ParenthesisExpression p && Numeric(p.Expression);
    static bool Loose(ScalarExpression e) => e is VariableReference || e is StringLiteral
        || e is FunctionCall f && f.FunctionName.Value.ToLowerInvariant() is "substring" or "left" or "right" or "ltrim" or "rtrim" or "replace";

    /// <summary>A number compared with text: SQL Server converts the text to the number.</summary>
    void NumberVersusText(ScalarExpression a, ScalarExpression b)
    {
        if (Numeric(a) && Loose(b)) Wrap(b, x => "tsql_num(" + x + ")");
    }

    /// <summary>An object name given as text ('[dbo].[Produto]'): its last part.</summary>
    string ObjectName(ScalarExpression e) =>
        e is StringLiteral l ? "'" + l.Value.Split('.').Last().Trim('[', ']', '"').Replace("'", "''") + "'" : "tsql_object_name(" + Emit(e) + ")";

    public override void ExplicitVisit(BooleanComparisonExpression n)
    {
        NumberVersusText(n.FirstExpression, n.SecondExpression);
        NumberVersusText(n.SecondExpression, n.FirstExpression);
        if (!(n.SecondExpression is IntegerLiteral || n.SecondExpression is NumericLiteral || NotText(n.FirstExpression) || NotText(n.SecondExpression)))
            Wrap(n.SecondExpression, x => x + " COLLATE CI");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(InPredicate n)
    {
        foreach (var v in n.Values) { NumberVersusText(n.Expression, v); NumberVersusText(v, n.Expression); }
        if (n.Subquery == null && !NotText(n.Expression)) Wrap(n.Expression, x => x + " COLLATE CI");
        base.ExplicitVisit(n);
    }

    public override void ExplicitVisit(PivotedTableReference n)
    {
        Add(n, () =>
        {
            string src = Emit(n.TableReference);
            string inner = n.TableReference is QueryDerivedTable q ? "(" + Emit(q.QueryExpression) + ")" : src;
            string pivotCol = n.PivotColumn.MultiPartIdentifier.Identifiers.Last().Value;
            string valueCol = n.ValueColumns[0].MultiPartIdentifier.Identifiers.Last().Value;
            var keep = columnsOf("SELECT * FROM " + inner + " AS __p LIMIT 0")
                .Where(c => !c.Equals(pivotCol, StringComparison.OrdinalIgnoreCase) && !c.Equals(valueCol, StringComparison.OrdinalIgnoreCase)).Select(Quote).ToList();
            string agg = n.AggregateFunctionIdentifier.Identifiers.Last().Value;
            var cols = n.InColumns.Select(c => agg + "(CASE WHEN CAST(" + Quote(pivotCol) + " AS TEXT) = '" + c.Value.Replace("'", "''") + "' THEN " + Quote(valueCol) + " END) AS " + Quote(c.Value));
            return "(SELECT " + string.Join(", ", keep.Concat(cols)) + " FROM " + inner + " AS __p" + (keep.Count > 0 ? " GROUP BY " + string.Join(", ", keep) : "") + ") AS " + Quote(n.Alias?.Value ?? "pvt");
        });
        base.ExplicitVisit(n);
    }
}
