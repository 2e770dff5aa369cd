// SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol),
// not SQL Server. This file: the in-memory SQLite database built from schema.sql, the procedures of
// procedures.sql, statement execution, and the xml_value/xml_count and http_get functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

sealed class Proc
{
    public string Name; public List<string> Params = new List<string>(); public string Body;
}

sealed class Engine
{
    public readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);
    public readonly Dictionary<string, Proc> Procs = new Dictionary<string, Proc>(StringComparer.OrdinalIgnoreCase);
    readonly SqliteConnection conn;
    readonly sqlite3 handle;
    readonly delegate_progress progress;
    /// <summary>Set by the running request: true when the client has sent something (an attention) meanwhile.</summary>
    public Func<bool> Cancelled;

    /// <summary>schema.sql may define one table in several sections (each service its own): the first
    /// CREATE TABLE gets the columns the later ones add, and the later ones are dropped.</summary>
    static string MergeTables(string sql)
    {
        var create = new Regex(@"CREATE\s+TABLE\s+(?:IF\s+NOT\s+EXISTS\s+)?([\w\[\]""]+)\s*\(((?>[^()]+|\((?<d>)|\)(?<-d>))*)\)\s*;", RegexOptions.IgnoreCase);
        var first = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        foreach (Match m in create.Matches(sql))
        {
            var parts = Regex.Split(Regex.Replace(m.Groups[2].Value, "--[^\n]*", ""), @",(?![^()]*\))").Select(c => c.Trim()).Where(c => c != "").ToList();
            if (!first.TryGetValue(m.Groups[1].Value, out var cols)) { first[m.Groups[1].Value] = parts; continue; }
            string Name(string c) => c.Split(' ')[0].Trim('[', ']', '"').ToUpperInvariant();
            var constraint = new Regex(@"^(PRIMARY|UNIQUE|FOREIGN|CHECK|CONSTRAINT)\b", RegexOptions.IgnoreCase);
            foreach (var c in parts)
            {
                // a key of a later definition stays a key (UNIQUE), so its ON CONFLICT upserts keep working
                var key = Regex.Match(c, @"^(?:PRIMARY\s+KEY|UNIQUE)\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
                string unique = key.Success ? $"UNIQUE ({key.Groups[1].Value})"
                    : Regex.IsMatch(c, @"\b(PRIMARY\s+KEY|UNIQUE)\b", RegexOptions.IgnoreCase) && !constraint.IsMatch(c) ? $"UNIQUE ({c.Split(' ')[0]})" : null;
                if (unique != null && !cols.Contains(unique, StringComparer.OrdinalIgnoreCase)) cols.Add(unique);
                if (!constraint.IsMatch(c) && !cols.Any(o => Name(o) == Name(c)))
                    cols.Insert(cols.FindLastIndex(o => !constraint.IsMatch(o)) + 1, Regex.Replace(c, @"\s+(PRIMARY\s+KEY|UNIQUE)\b.*", "", RegexOptions.IgnoreCase));
            }
        }
        var done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        return create.Replace(sql, m => done.Add(m.Groups[1].Value)
            ? $"CREATE TABLE {m.Groups[1].Value} ({string.Join(", ", first[m.Groups[1].Value])});" : "");
    }

    public Engine(string dir)
    {
        conn = new SqliteConnection("Data Source=:memory:");
        conn.Open();
        handle = conn.Handle;
        conn.CreateFunction<object, object, object>("xml_value", XmlValue, true);
        conn.CreateFunction<object, object, object>("xml_count", XmlCount, true);
        conn.CreateFunction<object, object>("FINANCIAL_YEAR", FinancialYear, true);
        conn.CreateFunction<object, object>("http_get", HttpGet, false);
        progress = _ => Cancelled != null && Cancelled() ? 1 : 0;
        raw.sqlite3_progress_handler(handle, 100000, progress, null);
        var schema = Path.Combine(dir, "schema.sql");
        try { Exec(MergeTables(File.ReadAllText(schema))); }
        catch (SqlError e) { throw new Exception($"{schema}: {e.Message}"); }
        LoadProcedures(Path.Combine(dir, "procedures.sql"));
    }

    /// <summary>procedures.sql: blocks ended by a line holding only GO; each block is
    /// CREATE PROCEDURE Name @A, @B AS &lt;SQLite statements&gt; (other blocks run as plain SQLite SQL).</summary>
    void LoadProcedures(string file)
    {
        foreach (var block in Regex.Split(File.ReadAllText(file), @"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            var toks = Lexer.Lex(block).Where(t => t.K != TK.WS && t.K != TK.Comment).ToList();
            if (toks.Count == 0) continue;
            int i = 0;
            if (toks[i].Is("CREATE") || toks[i].Is("ALTER")) i++;
            if (i < toks.Count - 1 && toks[i].Is("OR") && toks[i + 1].Is("ALTER")) i += 2;
            if (i == 0 || i >= toks.Count || !(toks[i].Is("PROC") || toks[i].Is("PROCEDURE")))
            {
                try { Exec(block); } catch (SqlError e) { throw new Exception($"{file}: {e.Message}\n{block.Trim()}"); }
                continue;
            }
            i++;
            var proc = new Proc { Name = Lexer.ObjectName(toks, ref i) };
            for (; i < toks.Count && !toks[i].Is("AS"); i++)
                if (toks[i].K == TK.Var) proc.Params.Add(toks[i].Text.Substring(1));
            if (i >= toks.Count) throw new Exception($"{file}: procedure {proc.Name} has no AS");
            proc.Body = block.Substring(toks[i].E);
            var wrapped = Regex.Match(proc.Body, @"^\s*BEGIN\b(?!\s*(;|TRAN|DEFERRED|IMMEDIATE|EXCLUSIVE))(.*)\bEND\s*;?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (wrapped.Success) proc.Body = wrapped.Groups[2].Value; // a T-SQL style BEGIN ... END around the body
            if (Procs.ContainsKey(proc.Name)) Console.Error.WriteLine($"{file}: procedure {proc.Name} defined twice; the last one counts");
            Procs[proc.Name] = proc;
        }
    }

    /// <summary>Runs SQL, discarding results.</summary>
    public void Exec(string sql) => Run(sql, new Dictionary<string, object>(), _ => { }, (_, _) => { });

    /// <summary>Value of the first column of the first row of a SELECT.</summary>
    public object Scalar(string sql, IDictionary<string, object> vars)
    {
        object v = null; bool got = false;
        Run(sql, vars, rs => { if (!got && rs.Rows.Count > 0) { v = rs.Rows[0][0]; got = true; } }, (_, _) => { });
        return v;
    }

    /// <summary>Runs every statement of sql on SQLite, binding @names from vars (case-insensitive; unknown names bind NULL).
    /// A statement returning columns gives a result set; INSERT/UPDATE/DELETE give their row count and verb (TDS CurCmd).</summary>
    public void Run(string sql, IDictionary<string, object> vars, Action<ResultSet> onResult, Action<int, ushort> onCount)
    {
        string rest = sql;
        while (!string.IsNullOrWhiteSpace(rest))
        {
            string current = rest;
            if (raw.sqlite3_prepare_v2(handle, current, out sqlite3_stmt stmt, out rest) != raw.SQLITE_OK)
                throw new SqlError(50000, raw.sqlite3_errmsg(handle).utf8_to_string());
            rest ??= "";
            if (stmt == null || stmt.IsInvalid) break;
            using (stmt)
            {
                string text = current.Substring(0, Math.Max(0, current.Length - rest.Length));
                Bind(stmt, vars);
                int cols = raw.sqlite3_column_count(stmt), before = raw.sqlite3_total_changes(handle), rc;
                if (cols == 0)
                {
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW) { }
                    Check(rc);
                    var verb = Regex.Match(text, @"^(?:\s+|--[^\n]*\n?|/\*.*?\*/)*(\w+)", RegexOptions.Singleline).Groups[1].Value.ToUpperInvariant();
                    int changes = raw.sqlite3_total_changes(handle) - before;
                    ushort cmd = verb switch { "INSERT" or "REPLACE" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => (ushort)(changes > 0 ? 0xC3 : 0) };
                    if (cmd != 0) onCount(changes, cmd);
                    continue;
                }
                var rs = new ResultSet { Names = new string[cols], DeclTypes = new string[cols] };
                for (int c = 0; c < cols; c++)
                {
                    rs.Names[c] = raw.sqlite3_column_name(stmt, c).utf8_to_string();
                    rs.DeclTypes[c] = raw.sqlite3_column_decltype(stmt, c).utf8_to_string();
                }
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var row = new object[cols];
                    for (int c = 0; c < cols; c++)
                        row[c] = raw.sqlite3_column_type(stmt, c) switch
                        {
                            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, c),
                            raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, c),
                            raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, c).utf8_to_string(),
                            raw.SQLITE_BLOB => raw.sqlite3_column_blob(stmt, c).ToArray(),
                            _ => null
                        };
                    rs.Rows.Add(row);
                }
                Check(rc);
                onResult(rs);
            }
        }
    }

    void Check(int rc)
    {
        if (rc == raw.SQLITE_INTERRUPT) throw new OperationCanceledException();
        if (rc != raw.SQLITE_DONE) throw new SqlError(50000, raw.sqlite3_errmsg(handle).utf8_to_string());
    }

    static void Bind(sqlite3_stmt stmt, IDictionary<string, object> vars)
    {
        int n = raw.sqlite3_bind_parameter_count(stmt);
        for (int i = 1; i <= n; i++)
        {
            var name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
            object v = null;
            if (name != null && name.Length > 1) vars.TryGetValue(name.Substring(1), out v);
            switch (v)
            {
                case null: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case int k: raw.sqlite3_bind_int64(stmt, i, k); break;
                case bool b: raw.sqlite3_bind_int64(stmt, i, b ? 1 : 0); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case decimal m: raw.sqlite3_bind_double(stmt, i, (double)m); break;
                case byte[] bytes: raw.sqlite3_bind_blob(stmt, i, bytes); break;
                case DateTime dt: raw.sqlite3_bind_text(stmt, i, Types.FormatDate(dt)); break;
                default: raw.sqlite3_bind_text(stmt, i, Types.ToStr(v)); break;
            }
        }
    }

    /// <summary>FINANCIAL_YEAR(date), the scalar function of the database: the year in which the date's
    /// financial year (April to March) begins, e.g. '2025-02-01' gives '2024'; NULL for no date.</summary>
    static object FinancialYear(object date)
    {
        if (!DateTime.TryParse(Convert.ToString(date, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d)) return null;
        return (d.Month >= 4 ? d.Year : d.Year - 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    // ---- xml_value(xml, xpath) and xml_count(xml, xpath) ---------------------------------------------
    // NULL, empty or invalid XML gives NULL / 0. The last document parsed is kept, so a recursive CTE
    // walking /root/row[i] does not parse the argument again for every row.

    static string lastXml;
    static XPathNavigator lastNav;

    static XPathNavigator Navigator(object xml)
    {
        var s = xml as string;
        if (string.IsNullOrWhiteSpace(s)) return null;
        if (s == lastXml) return lastNav;
        lastXml = s;
        try { lastNav = new XPathDocument(new StringReader(s.Trim().TrimStart('\uFEFF'))).CreateNavigator(); }
        catch (XmlException) { lastNav = null; }
        return lastNav;
    }

    static object XmlValue(object xml, object xpath)
    {
        var nav = Navigator(xml);
        if (nav == null || !(xpath is string path)) return null;
        return nav.Evaluate(path) switch
        {
            XPathNodeIterator it => it.MoveNext() ? it.Current.Value : null,
            bool b => b ? 1L : 0L,
            var o => o
        };
    }

    static object XmlCount(object xml, object xpath)
    {
        var nav = Navigator(xml);
        if (nav == null || !(xpath is string path)) return 0L;
        return nav.Evaluate(path) switch
        {
            XPathNodeIterator it => (long)it.Count,
            double d => (long)d,
            _ => 0L
        };
    }

    // ---- transactions: each open transaction (and savepoint) records the changes of its own client's requests in a
    // session of SQLite's session extension (built into the bundled e_sqlite3); SQLite itself stays in autocommit, so
    // the other clients go on meanwhile. Commit forgets the record; rollback writes back its inverse, undoing only
    // what that transaction wrote.

    [DllImport("e_sqlite3")] static extern int sqlite3session_create(IntPtr db, string name, out IntPtr session);
    [DllImport("e_sqlite3")] static extern int sqlite3session_object_config(IntPtr session, int op, ref int arg);
    [DllImport("e_sqlite3")] static extern int sqlite3session_attach(IntPtr session, string table);
    [DllImport("e_sqlite3")] static extern int sqlite3session_enable(IntPtr session, int enable);
    [DllImport("e_sqlite3")] static extern void sqlite3session_delete(IntPtr session);
    [DllImport("e_sqlite3")] static extern int sqlite3session_changeset(IntPtr session, out int size, out IntPtr changeset);
    [DllImport("e_sqlite3")] static extern int sqlite3changeset_invert(int size, IntPtr changeset, out int outSize, out IntPtr inverse);
    [DllImport("e_sqlite3")] static extern int sqlite3changeset_apply(IntPtr db, int size, IntPtr changeset, IntPtr filter, Conflict conflict, IntPtr context);
    [DllImport("e_sqlite3")] static extern void sqlite3_free(IntPtr p);
    delegate int Conflict(IntPtr context, int kind, IntPtr iterator);
    // a row the transaction wrote and another client changed since: the transaction's rollback restores it (REPLACE); a
    // row gone meanwhile stays gone (OMIT)
    static readonly Conflict onConflict = (_, kind, _) => kind == 1 || kind == 3 ? 1 : 0;

    /// <summary>Starts recording the changes made on the database from now on, while enabled (tables with and without a key).</summary>
    public IntPtr Record()
    {
        if (sqlite3session_create(handle.DangerousGetHandle(), "main", out var session) != raw.SQLITE_OK) throw new SqlError(50000, "SqlServer stand-in: cannot record a transaction.");
        int rowid = 1;
        sqlite3session_object_config(session, 2 /* SQLITE_SESSION_OBJCONFIG_ROWID */, ref rowid);
        sqlite3session_attach(session, null);
        return session;
    }

    public void Recording(IntPtr session, bool on) => sqlite3session_enable(session, on ? 1 : 0);

    /// <summary>Ends a record; undo writes back the values its rows had when it began.</summary>
    public void EndRecord(IntPtr session, bool undo)
    {
        try
        {
            if (!undo || sqlite3session_changeset(session, out int size, out IntPtr changes) != raw.SQLITE_OK) return;
            try
            {
                if (size == 0 || sqlite3changeset_invert(size, changes, out int inverseSize, out IntPtr inverse) != raw.SQLITE_OK) return;
                try
                {
                    if (sqlite3changeset_apply(handle.DangerousGetHandle(), inverseSize, inverse, IntPtr.Zero, onConflict, IntPtr.Zero) != raw.SQLITE_OK)
                        throw new SqlError(50000, raw.sqlite3_errmsg(handle).utf8_to_string());
                }
                finally { sqlite3_free(inverse); }
            }
            finally { sqlite3_free(changes); }
        }
        finally { sqlite3session_delete(session); }
    }

    // ---- http_get(url): the body a GET of the URL answers (NULL when it fails), for procedures that call a URL ------
    static readonly System.Net.Http.HttpClient Http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(30) };

    static object HttpGet(object url)
    {
        try { return Http.GetStringAsync(Convert.ToString(url)).GetAwaiter().GetResult(); }
        catch (Exception) { return null; }
    }
}
