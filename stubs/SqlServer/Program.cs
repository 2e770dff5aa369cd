// SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol),
// not SQL Server. This file: start, TCP listener, TDS packets, PRELOGIN/LOGIN7, RPC and transaction
// manager requests. Statement handling is in Sql.cs, the SQLite side in Engine.cs, tokens in Tds.cs.
// Usage: dotnet SqlServer.dll [port]   (default 1433; schema.sql and procedures.sql are read from the dll's folder)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        Engine engine;
        try { engine = new Engine(AppContext.BaseDirectory); }
        catch (Exception e) { Console.Error.WriteLine("SqlServer stand-in: " + e.Message); return 1; }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SqlServer stand-in listening on 127.0.0.1:{port}");
        int spid = 50;
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var session = new Session(engine, client, Interlocked.Increment(ref spid));
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection.</summary>
sealed partial class Session
{
    readonly Engine db;
    readonly TcpClient client;
    readonly Stream net;
    readonly int spid;
    int packetSize = 4096;

    public Session(Engine engine, TcpClient c, int id) { db = engine; client = c; net = c.GetStream(); spid = id; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = ReadMessage(out byte type, out byte status);
                if (msg == null) break;
                if ((status & 0x08) != 0 && txDepth > 0) ResetTransaction(); // RESETCONNECTION: as sp_reset_connection does
                switch (type)
                {
                    case 0x12: Send(PreLoginResponse()); break;
                    case 0x10: Login(msg); break;
                    case 0x01: case 0x03: case 0x0E: Request(type, msg); break;
                    case 0x06:
                        var attn = new Resp(); attn.Done(Resp.TokDone, Resp.Attn, 0, 0); Send(attn.Finish(false)); break;
                    default:
                        var err = new Resp(); err.ErrorToken(50000, $"SqlServer stand-in: TDS message type 0x{type:X2} is not supported.", "", 1);
                        err.Done(Resp.TokDone, Resp.Error, 0, 0); Send(err.Finish(true)); break;
                }
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"[spid {spid}] connection failed: {e}"); }
        finally
        {
            if (txDepth > 0) ResetTransaction();
            client.Close();
        }
    }

    // ---- TDS packets -------------------------------------------------------------------------------

    readonly byte[] header = new byte[8];

    void ReadExact(byte[] buf, int n)
    {
        for (int got = 0, r; got < n; got += r)
            if ((r = net.Read(buf, got, n - got)) == 0) throw new EndOfStreamException();
    }

    /// <summary>One message: the payloads of its packets up to the one with the end-of-message bit.</summary>
    byte[] ReadMessage(out byte type, out byte status)
    {
        type = status = 0;
        var ms = new MemoryStream();
        for (bool first = true; ; first = false)
        {
            try { ReadExact(header, 8); }
            catch (EndOfStreamException) { return null; }
            if (first) { type = header[0]; status = header[1]; }
            int len = (header[2] << 8) | header[3];
            var payload = new byte[Math.Max(0, len - 8)];
            ReadExact(payload, payload.Length);
            ms.Write(payload, 0, payload.Length);
            if ((header[1] & 0x01) != 0) return ms.ToArray();
        }
    }

    /// <summary>Sends a message split into packets of the negotiated size.</summary>
    void Send(byte[] payload, byte type = 0x04)
    {
        int chunk = packetSize - 8, packets = Math.Max(1, (payload.Length + chunk - 1) / chunk);
        var buf = new MemoryStream(payload.Length + packets * 8);
        for (int i = 0; i < packets; i++)
        {
            int off = i * chunk, n = Math.Min(chunk, payload.Length - off), len = n + 8;
            buf.Write(new byte[] { type, (byte)(i == packets - 1 ? 1 : 0), (byte)(len >> 8), (byte)len,
                                   (byte)(spid >> 8), (byte)spid, (byte)(i + 1), 0 });
            buf.Write(payload, off, n);
        }
        net.Write(buf.GetBuffer(), 0, (int)buf.Length);
        net.Flush();
    }

    // ---- PRELOGIN and LOGIN7 ------------------------------------------------------------------------

    static byte[] PreLoginResponse()
    {
        // options VERSION, ENCRYPTION, INSTOPT, MARS (offset and length big-endian), terminator, then the data
        var opts = new (byte token, byte[] data)[] {
            (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), (1, new byte[] { 2 /* ENCRYPT_NOT_SUP */ }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
        var ms = new MemoryStream();
        int offset = opts.Length * 5 + 1;
        foreach (var (token, data) in opts)
        {
            ms.Write(new byte[] { token, (byte)(offset >> 8), (byte)offset, 0, (byte)data.Length });
            offset += data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in opts) ms.Write(data);
        return ms.ToArray();
    }

    void Login(byte[] m)
    {
        var version = new byte[] { m[7], m[6], m[5], m[4] }; // the client's TDS version, answered in big-endian order
        if (version[0] < 0x72 || version[0] > 0x74) version = new byte[] { 0x74, 0, 0, 4 };
        int size = BitConverter.ToInt32(m, 8);
        int dbOff = BitConverter.ToUInt16(m, 68), dbLen = BitConverter.ToUInt16(m, 70);
        string database = dbLen > 0 ? Encoding.Unicode.GetString(m, dbOff, dbLen * 2) : "master";
        var r = new Resp();
        r.EnvString(1, database, "master");
        r.EnvBytes(7, Resp.Collation, new byte[0]);
        r.EnvString(2, "us_english", "");
        r.LoginAck(version);
        int negotiated = size >= 512 && size <= 32767 ? size : 4096;
        r.EnvString(4, negotiated.ToString(), "4096");
        r.Done(Resp.TokDone, 0, 0, 0);
        Send(r.Finish(false));
        packetSize = negotiated;
    }

    // ---- requests ----------------------------------------------------------------------------------

    /// <summary>A SQL batch, RPC or transaction manager request, run while holding the database.</summary>
    void Request(byte type, byte[] msg)
    {
        var r = new Resp();
        bool rpc = type == 0x03;
        lastStatement = currentProc = null;
        try
        {
            Enter();
            db.Cancelled = () => client.Client.Poll(0, SelectMode.SelectRead); // an attention, or the client went away
            var rd = new TdsReader(msg);
            rd.SkipAllHeaders();
            if (type == 0x01)
            {
                var text = Encoding.Unicode.GetString(msg, rd.Pos, msg.Length - rd.Pos);
                Trace("batch", text);
                Batch(text, NewVars(), r, false);
            }
            else if (rpc) Rpc(rd, r);
            else TransactionRequest(rd, r);
        }
        catch (SqlError e) { Fail(r, e, rpc); }
        catch (OperationCanceledException)
        {
            // the client sent an attention while SQLite ran: the statement was interrupted; answer the attention only
            db.Cancelled = null; Leave();
            ReadMessage(out _, out _);
            r = new Resp(); r.Done(Resp.TokDone, Resp.Attn, 0, 0);
        }
        catch (Exception e) { Fail(r, new SqlError(50000, e.Message), rpc); }
        finally { db.Cancelled = null; Leave(); }
        Send(r.Finish(!rpc));
    }

    void Fail(Resp r, SqlError e, bool rpc)
    {
        Console.Error.WriteLine($"[spid {spid}] error {e.Number}: {e.Message}" + (lastStatement != null ? $"\n    in: {lastStatement}" : ""));
        r.ErrorToken(e.Number, e.Message, currentProc ?? "", 1);
        r.Done(rpc ? Resp.TokDoneProc : Resp.TokDone, Resp.More | Resp.Error, 0, 0);
    }

    void Rpc(TdsReader rd, Resp r)
    {
        while (!rd.End)
        {
            int nameLen = rd.US();
            string name = nameLen == 0xFFFF ? (rd.US() == 10 ? "sp_executesql" : "#unsupported procedure id") : rd.Chars(nameLen);
            rd.US(); // option flags
            var ps = new List<RpcParam>();
            while (!rd.End && rd.Peek != 0xFF && rd.Peek != 0xFE)
            {
                var p = new RpcParam { Name = rd.BVarChar() };
                p.Output = (rd.B() & 0x01) != 0;
                p.Value = rd.Param(out p.Type);
                ps.Add(p);
            }
            if (!rd.End) rd.B(); // batch separator
            Trace("rpc " + name, string.Join(", ", ps.ConvertAll(p => p.Name + "=" + Types.ToStr(p.Value))));
            CallRpc(name, ps, r);
        }
    }

    void TransactionRequest(TdsReader rd, Resp r)
    {
        string Name() => rd.Chars(rd.B() / 2); // the client sends the name's length in bytes
        int kind = rd.US();
        switch (kind)
        {
            case 5: rd.B(); Name(); BeginTran(r); break;                     // TM_BEGIN_XACT
            case 7: case 8:                                                          // TM_COMMIT_XACT, TM_ROLLBACK_XACT
                string name = Name();
                bool beginAgain = !rd.End && (rd.B() & 0x01) != 0;
                if (kind == 7) CommitTran(r); else RollbackTran(r, name);
                if (beginAgain) BeginTran(r);
                break;
            case 9: SaveTran(Name()); break;                                  // TM_SAVE_XACT
            default: throw new SqlError(50000, $"SqlServer stand-in: transaction request {kind} is not supported.");
        }
        r.Done(Resp.TokDone, Resp.More, 0, 0);
    }

    // ---- the database lock and transactions --------------------------------------------------------
    // One SQLite connection serves every client: a request holds it while it runs (others wait up to 25 s, then get
    // error 1222). An open transaction does not hold it: it records what its own requests write (Engine.Record), so
    // commit keeps that and rollback undoes only that; the other clients' requests run meanwhile and keep their writes.

    int txDepth;            // @@TRANCOUNT
    long txId;              // transaction descriptor sent in ENVCHANGE
    static long txCounter;
    bool holding;
    // the transaction's record, then one per savepoint (by name)
    readonly List<(string Name, IntPtr Changes)> records = new List<(string Name, IntPtr Changes)>();

    void Enter()
    {
        if (holding) return;
        if (!db.Gate.Wait(TimeSpan.FromSeconds(25)))
            throw new SqlError(1222, "Lock request time out period exceeded. (SqlServer stand-in: another request holds the database.)");
        holding = true;
        foreach (var rec in records) db.Recording(rec.Changes, true);
    }

    void Leave()
    {
        if (!holding) return;
        foreach (var rec in records) db.Recording(rec.Changes, false);
        holding = false; db.Gate.Release();
    }

    void BeginTran(Resp r)
    {
        if (txDepth++ > 0) return;
        records.Add((null, db.Record()));
        txId = Interlocked.Increment(ref txCounter);
        r.EnvBytes(8, BitConverter.GetBytes(txId), new byte[0]);
    }

    void CommitTran(Resp r)
    {
        if (txDepth == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--txDepth > 0) return;
        foreach (var rec in records) db.EndRecord(rec.Changes, false);
        records.Clear();
        r.EnvBytes(9, new byte[0], BitConverter.GetBytes(txId));
    }

    void RollbackTran(Resp r, string name)
    {
        if (txDepth == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        int to = string.IsNullOrEmpty(name) ? 0 : Math.Max(0, records.FindLastIndex(rec => name.Equals(rec.Name, StringComparison.OrdinalIgnoreCase)));
        for (int i = records.Count - 1; i >= to; i--) db.EndRecord(records[i].Changes, i == to);
        records.RemoveRange(to, records.Count - to);
        if (to > 0) { records.Add((name, db.Record())); return; } // back to the savepoint, which stays
        txDepth = 0;
        r.EnvBytes(10, new byte[0], BitConverter.GetBytes(txId));
    }

    void SaveTran(string name)
    {
        if (txDepth == 0) throw new SqlError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
        records.Add((name, db.Record()));
    }

    /// <summary>Connection reset or closed with an open transaction: roll it back.</summary>
    void ResetTransaction()
    {
        try { Enter(); RollbackTran(new Resp(), null); }
        catch (SqlError) { }
        finally { Leave(); }
    }

    static readonly bool tracing = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";
    void Trace(string what, string text) { if (tracing) Console.Error.WriteLine($"[spid {spid}] {what}: {text}"); }
}
