// SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol),
// not SQL Server. This file: T-SQL statement handling: splitting batches, EXEC of the procedures of
// procedures.sql, sp_executesql, DECLARE/SET/SELECT @v = of variables, BEGIN TRAN/COMMIT/ROLLBACK, and the small
// list of T-SQL -> SQLite rewrites applied to all other statement text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

enum TK { WS, Comment, Str, Ident, Var, Num, Sym }

/// <summary>A T-SQL token: S..E in the source; Str tokens carry the unescaped value in Val, identifiers the name without brackets.</summary>
sealed class Tok
{
    public TK K; public int S, E; public string Text, Val; public bool N;
    public bool Is(string word) => K == TK.Ident && Text[0] != '[' && Text[0] != '"' && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsSym(char c) => K == TK.Sym && Text[0] == c;
}

static class Lexer
{
    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

    public static List<Tok> Lex(string s)
    {
        var list = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            int st = i; char c = s[i];
            var t = new Tok { K = TK.Sym };
            if (char.IsWhiteSpace(c)) { t.K = TK.WS; while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { t.K = TK.Comment; while (i < s.Length && s[i] != '\n') i++; }
            else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
            {
                t.K = TK.Comment; int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = end < 0 ? s.Length : end + 2;
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !IdChar(s[i - 1]))))
            {
                t.K = TK.Str; t.N = c != '\''; if (t.N) i++;
                var sb = new StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] != '\'') { sb.Append(s[i]); continue; }
                    if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; continue; }
                    i++; break;
                }
                t.Val = sb.ToString();
            }
            else if (c == '[' || c == '"')
            {
                t.K = TK.Ident; char close = c == '[' ? ']' : '"';
                var sb = new StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] != close) { sb.Append(s[i]); continue; }
                    if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i++; continue; }
                    i++; break;
                }
                t.Val = sb.ToString();
            }
            else if (c == '@') { t.K = TK.Var; i++; while (i < s.Length && IdChar(s[i])) i++; }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                bool hex = c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X');
                t.K = TK.Num; i++;
                // as in T-SQL a number ends at a letter (`=5SELECT` is 5, then SELECT), except hex digits and an exponent
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.' || (hex && char.IsLetterOrDigit(s[i])) ||
                       (!hex && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '+' || s[i + 1] == '-')) ||
                       ((s[i] == '+' || s[i] == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E') && !hex))) i++;
            }
            else if (char.IsLetter(c) || c == '_' || c == '#') { t.K = TK.Ident; while (i < s.Length && IdChar(s[i])) i++; }
            else i++;
            t.S = st; t.E = i; t.Text = s.Substring(st, i - st);
            if (t.K == TK.Ident && t.Val == null) t.Val = t.Text;
            list.Add(t);
        }
        return list;
    }

    /// <summary>Reads a possibly qualified name (db.dbo.Name, [dbo].[Name]) at toks[i]; returns its last part.</summary>
    public static string ObjectName(List<Tok> toks, ref int i)
    {
        if (i >= toks.Count || toks[i].K != TK.Ident) return null;
        string name = toks[i++].Val;
        while (i + 1 < toks.Count && toks[i].IsSym('.') && toks[i + 1].K == TK.Ident) { name = toks[i + 1].Val; i += 2; }
        return name;
    }
}

sealed partial class Session
{
    // ==== T-SQL -> SQLite rewrites: the one place to add more ==========================================
    // Applied to statement text outside string literals and comments (never to procedure bodies, which are
    // SQLite already). Besides these: N'..' loses its N, `+` beside a string literal or CHAR/REPLACE call becomes ||, and
    // SELECT [DISTINCT] TOP n / TOP (n) becomes ... LIMIT n (at the end of its statement or subquery, or of the
    // first arm of a UNION), and a select-list item `alias = expr` becomes `expr AS alias`.
    static readonly (Regex find, string replace)[] Rewrites =
    {
        (new Regex(@"\bWITH\s*\(\s*(?:NOLOCK|ROWLOCK)\s*\)|\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase), " "),
        (new Regex(@"(?:\b\w+\.|\[\w+\]\.)?(?:\bdbo|\[dbo\])\.", RegexOptions.IgnoreCase), ""),
        (new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase), "IFNULL("),
        (new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase), "datetime('now','localtime')"),
        (new Regex(@"\bLEN\s*\(", RegexOptions.IgnoreCase), "LENGTH("),
        (new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase), "last_insert_rowid()"),
        // CONVERT(int, expr), RIGHT(text, n)
        (new Regex(@"\bCONVERT\s*\(\s*INT\s*,((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!)))\)", RegexOptions.IgnoreCase), "CAST($1 AS INTEGER)"),
        (new Regex(@"\bRIGHT\s*\(\s*([^(),]+?)\s*,\s*([^(),]+?)\s*\)", RegexOptions.IgnoreCase), "substr($1, -($2))"),
        // CONVERT(varchar(n), date, 103) -> dd/mm/yyyy
        (new Regex(@"\bCONVERT\s*\(\s*N?VARCHAR\s*(?:\(\s*\d+\s*\))?\s*,\s*([\w.\[\]]+)\s*,\s*103\s*\)", RegexOptions.IgnoreCase), "strftime('%d/%m/%Y', $1)"),
        // ContractService: PATINDEX('%x%', s) > 0 as like('%x%', s) (1 or 0, not the position); CONVERT(INT, col);
        // CONVERT(VARCHAR, col, 106) as 'dd Mon yyyy'; SELECT MAX(col) FROM: no column name, as on SQL Server (ADO.NET's Column1)
        (new Regex(@"\bPATINDEX\s*\(", RegexOptions.IgnoreCase), "like("),
        (new Regex(@"\bCONVERT\s*\(\s*(INT|BIGINT|FLOAT)\s*,\s*([\w.]+)\s*\)", RegexOptions.IgnoreCase), "CAST($2 AS $1)"),
        (new Regex(@"\bCONVERT\s*\(\s*N?VARCHAR\s*(?:\(\s*\w+\s*\))?\s*,\s*([\w.]+)\s*,\s*106\s*\)", RegexOptions.IgnoreCase),
            "(strftime('%d',$1)||' '||substr('JanFebMarAprMayJunJulAugSepOctNovDec',strftime('%m',$1)*3-2,3)||' '||strftime('%Y',$1))"),
        (new Regex(@"(?<=\bSELECT\s+)(MAX|MIN|SUM|COUNT|AVG)\s*\(([^()]*)\)(?=\s+FROM\b)", RegexOptions.IgnoreCase), "$1($2) AS \"\""),
        // OperationService: date parts
        (new Regex(@"\bYEAR\s*\(", RegexOptions.IgnoreCase), "0+strftime('%Y',"),
        (new Regex(@"\bMONTH\s*\(", RegexOptions.IgnoreCase), "0+strftime('%m',"),
        (new Regex(@"\bDAY\s*\(", RegexOptions.IgnoreCase), "0+strftime('%d',"),
        // OperationService: CONVERT(VARCHAR, col, 6) as 'dd Mon yy'; INSERT table (...) without INTO
        (new Regex(@"\bCONVERT\s*\(\s*N?VARCHAR\s*(?:\(\s*\w+\s*\))?\s*,\s*([\w.]+)\s*,\s*6\s*\)", RegexOptions.IgnoreCase),
            "(strftime('%d',$1)||' '||substr('JanFebMarAprMayJunJulAugSepOctNovDec',strftime('%m',$1)*3-2,3)||' '||substr(strftime('%Y',$1),3))"),
        (new Regex(@"\bINSERT\s+(?!INTO\b|OR\b)(?=[\w\[])", RegexOptions.IgnoreCase), "INSERT INTO "),
        // SELECT x.CNT FROM T a CROSS APPLY(SELECT COUNT(*) AS CNT FROM T2 b WHERE <cond> AND b.Col='v') x (AndroidServices,
        // DRS delivery): SQLite has no APPLY, so the counts by Col go into a JSON object read at 'v' (the literal follows)
        (new Regex(@"\bSELECT\s+(\w+)\.(\w+)\s+FROM\s+(\w+)\s+(\w+)\s+CROSS\s+APPLY\s*\(\s*SELECT\s+COUNT\(\*\)\s+AS\s+\2\s+FROM\s+(\w+)\s+(\w+)\s+WHERE\s+(.+?)\s+AND\s+\6\.(\w+)\s*=\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline),
            "SELECT IFNULL($1.value, 0) AS $2 FROM $3 $4 LEFT JOIN json_each((SELECT json_group_object(IFNULL($8, ''), c) FROM (SELECT $6.$8, COUNT(*) AS c FROM $5 $6 WHERE $7 GROUP BY $6.$8) $6) -> "),
        // MasterService: the scalar function fc_VehicleModel(codes) gives the names of the vehicle types in the comma-separated codes
        (new Regex(@"\bfc_VehicleModel\s*\(\s*(\w+)\s*\)", RegexOptions.IgnoreCase),
            "(SELECT group_concat(Type_Name, ',') FROM lannedor_Vehicle_Type WHERE ',' || $1 || ',' LIKE '%,' || Type_Code || ',%')"),
        // OperationService: CONVERT(VARCHAR, GETDATE(), 103) as today's dd/mm/yyyy; CONVERT(VARCHAR, col, 108) as hh:mm:ss
        (new Regex(@"\bCONVERT\s*\(\s*N?VARCHAR\s*(?:\(\s*\d+\s*\))?\s*,\s*datetime\('now','localtime'\)\s*,\s*103\s*\)", RegexOptions.IgnoreCase), "strftime('%d/%m/%Y','now','localtime')"),
        (new Regex(@"\bCONVERT\s*\(\s*N?VARCHAR\s*(?:\(\s*\d+\s*\))?\s*,\s*([\w.]+)\s*,\s*108\s*\)", RegexOptions.IgnoreCase), "strftime('%H:%M:%S',$1)"),
        // OperationService: CONVERT(varchar|datetime, col, 106) compared with CONVERT(datetime|varchar, 'date', 106) (the literal ends
        // the code run) compares the dates: date(col) op date('date'); the run after the literal starts with the style
        (new Regex(@"(?:\(strftime\('%d',([\w.]+)\)\|\|' '\|\|substr\('JanFebMarAprMayJunJulAugSepOctNovDec',strftime\('%m',\1\)\*3-2,3\)\|\|' '\|\|strftime\('%Y',\1\)\)|\bCONVERT\s*\(\s*datetime\s*,\s*([\w.]+)\s*,\s*106\s*\))\s*(<=|>=|=|<|>|\bbetween\b)\s*CONVERT\s*\(\s*(?:datetime|N?VARCHAR)\s*,\s*$", RegexOptions.IgnoreCase), "date($1$2) $3 date("),
        (new Regex(@"^\s*,\s*106\s*\)(\s+and\s+)CONVERT\s*\(\s*datetime\s*,\s*$", RegexOptions.IgnoreCase), ")$1date("),
        (new Regex(@"^\s*,\s*106\s*\)", RegexOptions.IgnoreCase), ")"),
        // OperationService: CONVERT(NUMERIC(p), col) rounds to a whole number
        (new Regex(@"\bCONVERT\s*\(\s*NUMERIC\s*\(\s*\d+\s*\)\s*,\s*([\w.]+)\s*\)", RegexOptions.IgnoreCase), "CAST(ROUND($1) AS INTEGER)"),
    };

    // A 'dd MMM yyyy' literal is a date to SQL Server: it becomes the stored form 'yyyy-MM-dd 00:00:00'.
    static readonly Regex DateLiteral = new Regex(@"^\d{1,2} [A-Za-z]{3} \d{4}$");
    static object DateValue(object v) =>
        v is string s && DateLiteral.IsMatch(s) && DateTime.TryParseExact(s, "d MMM yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date.ToString("yyyy-MM-dd 00:00:00") : v;
    // T-SQL select-list items `alias = expr` become `expr AS alias` (SELECT CodeId='All', X=(CASE ... END) FROM ...).
    static readonly HashSet<string> ListEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "FROM", "INTO", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT" };

    static string AliasAssign(string sql, bool vars = false)
    {
        var toks = Lexer.Lex(sql).Where(t => t.K != TK.WS && t.K != TK.Comment).ToList();
        var edits = new List<(int s, int e, string text)>();
        var inList = new Dictionary<int, bool>();
        int Close(int j) { for (int d = 0; j < toks.Count; j++) { if (toks[j].IsSym('(')) d++; if (toks[j].IsSym(')') && --d == 0) return j; } return j; }
        for (int k = 0, depth = 0; k < toks.Count; k++)
        {
            var t = toks[k];
            if (t.IsSym('(')) depth++;
            if (t.IsSym(')')) inList.Remove(depth--);
            if (t.K == TK.Ident && t.Text[0] != '[' && ListEnd.Contains(t.Text)) inList.Remove(depth);
            if (!t.Is("SELECT") && !(t.IsSym(',') && inList.ContainsKey(depth))) continue;
            if (t.Is("SELECT")) inList[depth] = true;
            int a = k + 1;
            if (a < toks.Count && (toks[a].Is("DISTINCT") || toks[a].Is("ALL"))) a++;
            if (a + 1 < toks.Count && toks[a].Is("TOP")) a = toks[a + 1].IsSym('(') ? Close(a + 1) + 1 : a + 2;
            if (a + 2 >= toks.Count || !(toks[a].K == TK.Ident || (vars && toks[a].K == TK.Var)) || !toks[a + 1].IsSym('=') || toks[a + 2].IsSym('=')) continue;
            int j = a + 2;
            for (int d = 0; j < toks.Count; j++)
            {
                if (toks[j].IsSym('(')) d++;
                if (toks[j].IsSym(')') && d-- == 0) break;
                if (d == 0 && (toks[j].IsSym(',') || (toks[j].K == TK.Ident && toks[j].Text[0] != '[' && ListEnd.Contains(toks[j].Text)))) break;
            }
            if (j == a + 2) continue;
            edits.Add((toks[a].S, toks[j - 1].E, sql.Substring(toks[a + 2].S, toks[j - 1].E - toks[a + 2].S) + " AS " + (toks[a].K == TK.Var ? "\"" + toks[a].Text + "\"" : toks[a].Text)));
            k = j - 1;
        }
        for (int e = edits.Count - 1; e >= 0; e--) sql = sql.Substring(0, edits[e].s) + edits[e].text + sql.Substring(edits[e].e);
        return sql;
    }

    public static string Rewrite(string sql)
    {
        sql = AliasAssign(sql);
        var toks = Lexer.Lex(sql);
        var parts = new List<(string text, bool code)>();
        var limits = new Dictionary<int, string>();
        var selectAt = new Dictionary<int, int>(); // where the SELECT of a pending TOP stands in parts
        int depth = 0;
        int SigAt(int k, int step) { for (k += step; k >= 0 && k < toks.Count; k += step) if (toks[k].K != TK.WS && toks[k].K != TK.Comment) return k; return -1; }
        Tok Sig(int k, int step) { int x = SigAt(k, step); return x < 0 ? null : toks[x]; }
        // ContractService (Getcontactpay): `+` beside a CHAR(..) or REPLACE(..) call joins strings, as beside a literal
        bool StrFn(int x) => x >= 0 && (toks[x].Is("CHAR") || toks[x].Is("REPLACE"));
        bool StrCall(int k)
        {
            int n = SigAt(k, 1), p = SigAt(k, -1);
            if (StrFn(n) && Sig(n, 1)?.IsSym('(') == true) return true;
            if (p < 0 || !toks[p].IsSym(')')) return false;
            for (int d = 0; p >= 0; p--) { if (toks[p].IsSym(')')) d++; if (toks[p].IsSym('(') && --d == 0) break; }
            return p >= 0 && StrFn(SigAt(p, -1));
        }
        // FROM [dbo.]Split(list, sep) becomes a subquery over json_each giving the list's items
        var splits = new HashSet<int>();
        for (int k = 0; k < toks.Count; k++)
        {
            var t = toks[k];
            if (t.K == TK.Str && DateLiteral.IsMatch(t.Val) && DateTime.TryParseExact(t.Val, "d MMM yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            { parts.Add(("'" + date.ToString("yyyy-MM-dd 00:00:00") + "'", false)); continue; }
            if (t.K == TK.Str) { parts.Add((t.N ? t.Text.Substring(1) : t.Text, false)); continue; }
            if (t.K == TK.Comment) { parts.Add((t.Text, false)); continue; }
            if (t.IsSym('+') && (Sig(k, -1)?.K == TK.Str || Sig(k, 1)?.K == TK.Str || StrCall(k))) { parts.Add(("||", true)); continue; }
            if (t.Is("Split") && Sig(k, 1)?.IsSym('(') == true) { parts.Add(("(SELECT value FROM json_each('[\"'||replace", false)); splits.Add(depth + 1); continue; }
            if (t.IsSym(')') && splits.Remove(depth)) { parts.Add((",'\",\"')||'\"]'))", false)); depth--; continue; }
            if (t.IsSym('(')) depth++;
            if (t.IsSym(')') && limits.Remove(depth, out var lim)) parts.Add((" LIMIT " + lim + " ", true));
            if (t.IsSym(')')) depth--;
            if ((t.Is("UNION") || t.Is("EXCEPT") || t.Is("INTERSECT")) && limits.Remove(depth, out var arm))
            {   // TOP n in the first arm of a compound: SELECT * FROM (arm LIMIT n) UNION ...
                parts.Insert(selectAt[depth], ("SELECT * FROM (", true));
                parts.Add((" LIMIT " + arm + ") ", true));
            }
            parts.Add((t.Text, true));
            if (t.Is("SELECT"))
            {
                selectAt[depth] = parts.Count - 1;
                // SELECT [DISTINCT] TOP n | TOP (expr)
                int j = k + 1;
                while (j < toks.Count && toks[j].K == TK.WS) j++;
                if (j < toks.Count && toks[j].Is("DISTINCT")) { j++; while (j < toks.Count && toks[j].K == TK.WS) j++; }
                if (j >= toks.Count || !toks[j].Is("TOP")) continue;
                int a = j + 1; while (a < toks.Count && toks[a].K == TK.WS) a++;
                if (a >= toks.Count) continue;
                int end = a;
                if (toks[a].IsSym('(')) { for (int d = 0; end < toks.Count; end++) { if (toks[end].IsSym('(')) d++; if (toks[end].IsSym(')') && --d == 0) break; } }
                if (end >= toks.Count) continue;
                for (int x = k + 1; x < j; x++) parts.Add((toks[x].Text, true));
                limits[depth] = sql.Substring(toks[a].S, toks[end].E - toks[a].S);
                k = end;
            }
        }
        if (limits.TryGetValue(0, out var last)) parts.Add((" LIMIT " + last, true));
        var sb = new StringBuilder();
        for (int p = 0; p < parts.Count;)
        {
            if (!parts[p].code) { sb.Append(parts[p++].text); continue; }
            var code = new StringBuilder();
            while (p < parts.Count && parts[p].code) code.Append(parts[p++].text);
            var c = code.ToString();
            foreach (var (find, replace) in Rewrites) c = find.Replace(c, replace);
            sb.Append(c);
        }
        return sb.ToString();
    }
    // ==================================================================================================

    string lastStatement, currentProc;

    static Dictionary<string, object> NewVars() => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

    static List<Tok> Significant(string s) => Lexer.Lex(s).Where(t => t.K != TK.WS && t.K != TK.Comment).ToList();

    static readonly HashSet<string> Dml = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE" };
    static readonly HashSet<string> Joins = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "UNION", "ALL", "EXCEPT", "INTERSECT", "DO", "THEN" };

    /// <summary>Splits a batch into statements: at top-level ';', before a top-level EXEC/EXECUTE, DECLARE, PRINT,
    /// BEGIN TRAN, COMMIT, ROLLBACK, SET (not inside UPDATE/INSERT/MERGE), and before SELECT/INSERT/UPDATE/DELETE that cannot
    /// continue the statement so far (T-SQL lets statements follow each other without ';').</summary>
    static List<string> Split(string text)
    {
        var toks = Lexer.Lex(text).Where(t => t.K != TK.WS && t.K != TK.Comment).ToList();
        var pieces = new List<string>();
        int start = 0, depth = 0;
        string first = null; // first word of the current statement
        bool body = false;   // an INSERT statement has had its SELECT or VALUES
        for (int k = 0; k < toks.Count; k++)
        {
            var t = toks[k];
            if (t.IsSym(';')) { pieces.Add(text.Substring(start, t.S - start)); start = t.E; first = null; body = false; continue; }
            if (t.IsSym('(')) depth++;
            if (t.IsSym(')')) depth--;
            if (first == null) { first = t.K == TK.Ident ? t.Text.ToUpperInvariant() : "?"; continue; }
            if (depth != 0 || t.K != TK.Ident) continue;
            string w = t.Text.ToUpperInvariant(), prev = toks[k - 1].Text.ToUpperInvariant();
            bool cut = w is "EXEC" or "EXECUTE" or "DECLARE" or "PRINT" or "COMMIT" or "ROLLBACK"
                || (w == "BEGIN" && k + 1 < toks.Count && (toks[k + 1].Is("TRAN") || toks[k + 1].Is("TRANSACTION")))
                || (w == "SET" && (!(first is "UPDATE" or "INSERT" or "MERGE") || (k + 2 < toks.Count && (toks[k + 2].Is("ON") || toks[k + 2].Is("OFF")))))
                || (Dml.Contains(w) && !Joins.Contains(prev) && first switch
                {
                    "DECLARE" or "SET" or "PRINT" or "BEGIN" or "COMMIT" or "ROLLBACK" or "UPDATE" or "DELETE" or "SELECT" or "EXEC" or "EXECUTE" => true,
                    "INSERT" => w != "SELECT" || body,
                    _ => false
                });
            if (first == "INSERT" && (w == "SELECT" || w == "VALUES") && !cut) body = true;
            if (t.Text[0] == '[' || t.Text[0] == '"' || !cut) continue;
            pieces.Add(text.Substring(start, t.S - start)); start = t.S; first = w; body = false;
        }
        pieces.Add(text.Substring(start));
        return pieces.Where(p => Significant(p).Count > 0).ToList();
    }

    /// <summary>Runs a batch (or sp_executesql text) statement by statement; inProc: inside an RPC.</summary>
    void Batch(string text, Dictionary<string, object> vars, Resp r, bool inProc)
    {
        byte doneTok = inProc ? Resp.TokDoneInProc : Resp.TokDone;
        foreach (var piece in Split(text))
        {
            lastStatement = piece.Trim();
            var toks = Significant(piece);
            var first = toks[0];
            if (first.Is("EXEC") || first.Is("EXECUTE")) { Exec(piece, toks, 1, vars, r); continue; }
            if (first.K == TK.Ident && ProcAt(toks, 0) != null) { Exec(piece, toks, 0, vars, r); continue; }
            if (first.Is("BEGIN") && toks.Count > 1 && (toks[1].Is("TRAN") || toks[1].Is("TRANSACTION") || toks[1].Is("DISTRIBUTED"))) { BeginTran(r); continue; }
            if (first.Is("COMMIT")) { CommitTran(r); continue; }
            if (first.Is("ROLLBACK")) { RollbackTran(r, toks.Count > 2 ? toks[2].Val : null); continue; }
            if (first.Is("SAVE") && toks.Count > 2) { SaveTran(toks[2].Val); continue; }
            if (first.Is("SET") && toks.Count > 2 && toks[1].K == TK.Var && toks[2].IsSym('='))
            {
                vars[toks[1].Text.Substring(1)] = Eval(piece, toks, 3, toks.Count, vars); continue;
            }
            if (first.Is("DECLARE")) { Declare(piece, toks, vars); continue; }
            // ContractService (Getcontactpay): SELECT @a = expr, ... [FROM ...] sets the variables from the last row, returns no rows
            if (first.Is("SELECT") && toks.Count > 2 && toks[1].K == TK.Var && toks[2].IsSym('='))
            {
                db.Run(Rewrite(AliasAssign(piece, true)), vars, rs =>
                {
                    for (int c = 0; c < rs.Names.Length && rs.Rows.Count > 0; c++) vars[rs.Names[c].TrimStart('@')] = rs.Rows[^1][c];
                }, (_, _) => { });
                continue;
            }
            if (first.Is("SET") || first.Is("PRINT") || first.Is("USE") || first.Is("GO")) continue; // SET NOCOUNT ON and the like
            db.Run(Rewrite(piece), vars, rs => r.Result(rs, doneTok), (n, cmd) => r.Done(doneTok, Resp.More | Resp.Count, cmd, n));
        }
    }

    /// <summary>DECLARE @a type [= expr], @b type ...</summary>
    void Declare(string piece, List<Tok> toks, Dictionary<string, object> vars)
    {
        for (int i = 1; i < toks.Count; i++)
        {
            if (toks[i].K != TK.Var) continue;
            string name = toks[i].Text.Substring(1);
            int end = NextComma(toks, i + 1), eq = toks.FindIndex(i + 1, end - i - 1, t => t.IsSym('='));
            vars[name] = eq < 0 ? null : Eval(piece, toks, eq + 1, end, vars);
            i = end;
        }
    }

    static int NextComma(List<Tok> toks, int i)
    {
        for (int depth = 0; i < toks.Count; i++)
        {
            if (toks[i].IsSym('(')) depth++;
            else if (toks[i].IsSym(')')) depth--;
            else if (depth == 0 && toks[i].IsSym(',')) break;
        }
        return i;
    }

    /// <summary>Value of the tokens toks[from..to): a literal, NULL, @var, bare word (a string, as in T-SQL EXEC), else an expression run on SQLite.</summary>
    object Eval(string piece, List<Tok> toks, int from, int to, Dictionary<string, object> vars)
    {
        int n = to - from;
        if (n <= 0) return null;
        var t = toks[from];
        if (n == 1)
        {
            if (t.K == TK.Str) return t.Val;
            if (t.Is("NULL")) return null;
            if (t.K == TK.Num) return Number(t.Text);
            if (t.K == TK.Var && !t.Text.StartsWith("@@"))
            {
                if (!vars.TryGetValue(t.Text.Substring(1), out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{t.Text}\".");
                return v;
            }
            if (t.K == TK.Ident) return t.Val;
        }
        if (n == 2 && t.IsSym('-') && toks[from + 1].K == TK.Num) return Number("-" + toks[from + 1].Text);
        return db.Scalar("SELECT " + Rewrite(piece.Substring(t.S, toks[to - 1].E - t.S)), vars);
    }

    static object Number(string s)
    {
        if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var l)) return l;
        if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return Convert.FromHexString(s.Length % 2 == 0 ? s.Substring(2) : "0" + s.Substring(2));
        return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    Proc ProcAt(List<Tok> toks, int i) => db.Procs.TryGetValue(Lexer.ObjectName(toks, ref i) ?? "", out var p) ? p : null;

    /// <summary>EXEC [@rc =] Name arg, @p = arg [OUTPUT], ... (toks[i] is the name), also EXEC sp_executesql and EXEC ('sql').</summary>
    void Exec(string piece, List<Tok> toks, int i, Dictionary<string, object> vars, Resp r)
    {
        if (i + 1 < toks.Count && toks[i].K == TK.Var && toks[i + 1].IsSym('=')) i += 2;
        if (i < toks.Count && toks[i].IsSym('('))
        {
            Batch(Types.ToStr(Eval(piece, toks, i + 1, toks.Count - 1, vars)) ?? "", vars, r, false);
            return;
        }
        string name = Lexer.ObjectName(toks, ref i) ?? "";
        var args = new List<RpcParam>();
        var outVars = new Dictionary<int, string>();
        while (i < toks.Count)
        {
            int end = NextComma(toks, i);
            var p = new RpcParam();
            int from = i;
            if (end - i > 2 && toks[i].K == TK.Var && toks[i + 1].IsSym('=')) { p.Name = toks[i].Text; from = i + 2; }
            int to = end;
            if (to - from > 1 && (toks[to - 1].Is("OUTPUT") || toks[to - 1].Is("OUT"))) { p.Output = true; to--; }
            if (p.Output && to - from == 1 && toks[from].K == TK.Var) outVars[args.Count] = toks[from].Text.Substring(1);
            if (!(to - from == 1 && toks[from].Is("DEFAULT"))) { p.Value = Eval(piece, toks, from, to, vars); args.Add(p); }
            i = end + 1;
        }
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) { ExecuteSql(args, r, false); return; }
        if (!db.Procs.TryGetValue(name, out var proc)) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var outputs = CallProc(proc, args, r);
        foreach (var (index, varName) in outVars) vars[varName] = outputs[index];
        r.ReturnStatus(0);
        r.Done(Resp.TokDoneProc, Resp.More, 0, 0);
    }

    /// <summary>An RPC request: a procedure of procedures.sql or sp_executesql.</summary>
    void CallRpc(string rpcName, List<RpcParam> ps, Resp r)
    {
        int i = 0;
        var toks = Significant(rpcName);
        string name = Lexer.ObjectName(toks, ref i) ?? rpcName;
        currentProc = name;
        List<object> outputs;
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) outputs = ExecuteSql(ps, r, true);
        else if (db.Procs.TryGetValue(name, out var proc)) outputs = CallProc(proc, ps, r);
        else throw new SqlError(2812, $"Could not find stored procedure '{rpcName}'.");
        r.ReturnStatus(0);
        for (int k = 0; k < ps.Count; k++)
            if (ps[k].Output)
                r.ReturnValue(k, ps[k].Name, Types.Choose(ps[k].Type, new[] { outputs[k] }), outputs[k]);
        r.Done(Resp.TokDoneProc, Resp.More, 0, 0);
        currentProc = null;
    }

    /// <summary>sp_executesql @stmt, @params, @p1 = v1, ...: the statement runs as a batch with the parameters as variables.</summary>
    List<object> ExecuteSql(List<RpcParam> ps, Resp r, bool rpc)
    {
        var vars = NewVars();
        var text = ps.Count > 0 ? Types.ToStr(ps[0].Value) ?? "" : "";
        // a 'dd MMM yyyy' value of a plain statement is a date, as the same literal is; a procedure gets it as given
        bool plain = !Regex.IsMatch(text, @"^\s*exec", RegexOptions.IgnoreCase);
        for (int k = 2; k < ps.Count; k++)
            if (!string.IsNullOrEmpty(ps[k].Name)) vars[ps[k].Name.TrimStart('@')] = plain ? DateValue(ps[k].Value) : ps[k].Value;
        if (rpc) lastStatement = text;
        Batch(text, vars, r, true);
        return ps.Select((p, k) => k >= 2 && !string.IsNullOrEmpty(p.Name) && vars.TryGetValue(p.Name.TrimStart('@'), out var v) ? v : p.Value).ToList();
    }

    /// <summary>Runs a procedure body with its parameters bound by position or name (missing ones NULL).
    /// Every SELECT goes back as a result set. Returns for each argument its output value: the same-named
    /// column (ignoring @ and case) of the last row the body returned, else the value passed in.</summary>
    List<object> CallProc(Proc proc, List<RpcParam> args, Resp r)
    {
        var vars = NewVars();
        foreach (var p in proc.Params) vars[p] = null;
        for (int k = 0; k < args.Count; k++)
        {
            if (!string.IsNullOrEmpty(args[k].Name)) vars[args[k].Name.TrimStart('@')] = args[k].Value;
            else if (k < proc.Params.Count) vars[proc.Params[k]] = args[k].Value;
        }
        string[] lastNames = null; object[] lastRow = null;
        var saved = lastStatement;
        lastStatement = $"procedure {proc.Name}: {proc.Body.Trim()}";
        var previousProc = currentProc;
        currentProc = proc.Name;
        db.Run(proc.Body, vars, rs =>
        {
            if (rs.Rows.Count > 0) { lastNames = rs.Names; lastRow = rs.Rows[^1]; }
            r.Result(rs, Resp.TokDoneInProc);
        }, (n, cmd) => r.Done(Resp.TokDoneInProc, Resp.More | Resp.Count, cmd, n));
        currentProc = previousProc;
        lastStatement = saved;
        var outputs = new List<object>();
        for (int k = 0; k < args.Count; k++)
        {
            string pname = !string.IsNullOrEmpty(args[k].Name) ? args[k].Name.TrimStart('@') : k < proc.Params.Count ? proc.Params[k] : null;
            int col = lastNames == null || pname == null ? -1 : Array.FindIndex(lastNames, c => string.Equals(c.TrimStart('@'), pname, StringComparison.OrdinalIgnoreCase));
            outputs.Add(col >= 0 ? lastRow[col] : args[k].Value);
        }
        return outputs;
    }
}
