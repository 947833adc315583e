// Test harness: the programs as they are started (out/<Name>/<Name>.exe in out/<Name>), and a UI client that logs in
// to the server on TCP 15862 and sends GM commands with the server's own wire classes and codecs.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DotNetty.Buffers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A started program whose output lines are kept.
/// </summary>
public sealed class Proc : IDisposable
{
    public static readonly string OutRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, ".."));

    private readonly Process m_proc;
    private readonly List<string> m_lines = new List<string>();

    /// <summary>
    /// Starts out/name/name.exe in out/name; with ready given, waits for that output line (a stand-in's banner).
    /// </summary>
    public Proc(string name, string args = "", string home = null, string ready = null)
    {
        string dir = Path.Combine(OutRoot, name);
        ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(dir, name + ".exe"), args);
        psi.WorkingDirectory = dir;
        psi.UseShellExecute = false;
        psi.RedirectStandardOutput = true;
        psi.RedirectStandardError = true;
        if (home != null)
            psi.Environment["HOME"] = home;
        m_proc = new Process { StartInfo = psi };
        m_proc.OutputDataReceived += (s, e) => { if (e.Data != null) lock (m_lines) m_lines.Add(e.Data); };
        m_proc.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (m_lines) m_lines.Add(e.Data); };
        m_proc.Start();
        m_proc.BeginOutputReadLine();
        m_proc.BeginErrorReadLine();
        if (ready != null && WaitLine(ready, 10000) == null)
        {
            Dispose();
            Assert.Fail(name + " did not start: " + Output);
        }
    }

    /// <summary>
    /// The server last started; its output goes with a failed wait.
    /// </summary>
    public static Proc Last;

    public bool HasExited => m_proc.HasExited;

    public string Output
    {
        get { lock (m_lines) return string.Join("\n", m_lines); }
    }

    /// <summary>
    /// Waits for an output line holding text and gives it (null on timeout).
    /// </summary>
    public string WaitLine(string text, int ms = 5000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
        {
            lock (m_lines)
            {
                string line = m_lines.FirstOrDefault(l => l.Contains(text));
                if (line != null)
                    return line;
            }
            Thread.Sleep(20);
        }
        return null;
    }

    public bool WaitExit(int ms) => m_proc.WaitForExit(ms);

    public void Dispose()
    {
        if (!m_proc.HasExited)
            m_proc.Kill();
        m_proc.WaitForExit(5000);
        m_proc.Dispose();
    }

    /// <summary>
    /// The rows of a query on the server's record, ServerDataBase.db, each as its column values; args bind @p0, @p1...
    /// </summary>
    public static List<object[]> Sql(string query, params object[] args)
    {
        List<object[]> rows = new List<object[]>();
        using (SQLiteConnection db = new SQLiteConnection("data source = " + Path.Combine(OutRoot, "Server", "ServerDataBase.db")))
        {
            db.Open();
            using (SQLiteCommand cmd = new SQLiteCommand(query, db))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
        }
        return rows;
    }

    /// <summary>
    /// The server, started as its users start it, once it listens.
    /// </summary>
    public static Proc StartServer(string home = null)
    {
        Proc server = Last = new Proc("Server", "", home);
        bool started = server.WaitLine("Networking Start", 15000) != null;
        Thread.Sleep(300);
        string output = server.Output;
        if (!started || output.Contains("Address already in use"))
        {
            server.Dispose();
            Assert.Fail((started ? "another program holds the server's ports:\n" : "the server did not start:\n") + output);
        }
        return server;
    }
}

/// <summary>
/// A UI client (ServerUI, id 60, unless another id is given) on TCP 15862.
/// </summary>
public sealed class UiClient : IDisposable
{
    private readonly TcpClient m_tcp;
    private readonly byte m_id;
    private readonly List<RecvProtoEvent> m_got = new List<RecvProtoEvent>();

    public UiClient(byte id = 60)
    {
        m_id = id;
        m_tcp = new TcpClient("127.0.0.1", GateManager.TCP_PORT_CLIENT);
        new Thread(ReadLoop) { IsBackground = true }.Start();
    }

    public void Send(int protoid, object proto, byte[] data = null)
    {
        byte[] bytes = Frame(protoid, proto, data);
        m_tcp.GetStream().Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// A message as this client frames it: the client header, then the body.
    /// </summary>
    public byte[] Frame(int protoid, object proto, byte[] data = null)
    {
        byte[] body = Utility.MergeByteArray(ProtoManager.StructToBytes(proto), data);
        ProtoClientHeader header = new ProtoClientHeader();
        header.prefix = 0xF1;
        header.sender_id = m_id;
        header.protoid = (ushort)protoid;
        header.datalen = (ushort)body.Length;
        return Utility.MergeByteArray(ProtoManager.StructToBytes(header), body);
    }

    /// <summary>
    /// This client's ClientLoginReq (101).
    /// </summary>
    public ClientLoginReq LoginReq()
    {
        ClientLoginReq req = new ClientLoginReq();
        req.client_name = new byte[16];
        req.user_id = m_id;
        return req;
    }

    /// <summary>
    /// ClientLoginReq 101, the LoginAck 102 result.
    /// </summary>
    public uint Login(bool wait = true)
    {
        Send(ProtoDef.LoginClientReq, LoginReq());
        return wait ? WaitFor<ClientLoginAck>(ProtoDef.LoginClientAck).result : 0;
    }

    /// <summary>
    /// A referee's text command (GMCommand 103).
    /// </summary>
    public void Gm(string text)
    {
        GameMangerCommand cmd = new GameMangerCommand();
        cmd.cmd = new byte[128];
        Encoding.UTF8.GetBytes(text, 0, text.Length, cmd.cmd, 0);
        Send(ProtoDef.GMCommand, cmd);
    }

    /// <summary>
    /// Messages of this id received so far.
    /// </summary>
    public List<T> All<T>(int protoid)
    {
        lock (m_got) return m_got.Where(e => e.id == protoid).Select(e => (T)e.proto).ToList();
    }

    public void Clear()
    {
        lock (m_got) m_got.Clear();
    }

    /// <summary>
    /// The first message of this id received since the last Clear that matches, or a failed assert.
    /// </summary>
    public T WaitFor<T>(int protoid, Func<T, bool> match = null, int ms = 5000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
        {
            foreach (T t in All<T>(protoid))
            {
                if (match == null || match(t))
                    return t;
            }
            Thread.Sleep(20);
        }
        Assert.Fail("no message " + protoid + " within " + ms + " ms; server output:\n" + Proc.Last?.Output);
        return default(T);
    }

    public bool Connected
    {
        get
        {
            try { return !(m_tcp.Client.Poll(0, SelectMode.SelectRead) && m_tcp.Client.Available == 0); }
            catch (Exception) { return false; }
        }
    }

    private void ReadLoop()
    {
        byte[] pending = new byte[0];
        byte[] chunk = new byte[65536];
        try
        {
            while (true)
            {
                int n = m_tcp.GetStream().Read(chunk, 0, chunk.Length);
                if (n <= 0)
                    return;
                pending = Utility.MergeByteArray(pending, chunk.Take(n).ToArray());
                IByteBuffer buf = Unpooled.WrappedBuffer(pending);
                RecvProtoEvent ev;
                while ((ev = ProtoClientDecoder.Decode(buf)) != null)
                {
                    lock (m_got) m_got.Add(ev);
                }
                pending = pending.Skip(buf.ReaderIndex).ToArray();
            }
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        m_tcp.Close();
    }
}
