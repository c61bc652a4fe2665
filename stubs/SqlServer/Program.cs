// Stand-in for the SQL Server that holds `myschool` on networks1: listens on 127.0.0.1:1433,
// speaks the part of TDS that Mono's SqlClient sends, and runs the SQL on an SQLite file.
// Usage: SqlServer DATABASE_FILE SCHEMA_SQL
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

byte[] collation = [9, 4, 0xD0, 0, 0x34]; // sent at login and with every nvarchar column
var fresh = !File.Exists(args[0]);
using (var db = Open())
    if (fresh) new SqliteCommand(File.ReadAllText(args[1]), db).ExecuteNonQuery();
var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => { try { Serve(client.GetStream()); } catch (IOException) { } finally { client.Close(); } });
}

SqliteConnection Open()
{
    var db = new SqliteConnection("Data Source=" + args[0]);
    db.Open();
    return db;
}

void Serve(NetworkStream s)
{
    using var db = Open();
    while (true)
    {
        var (type, m) = Read(s);
        var o = new MemoryStream();
        var w = new BinaryWriter(o, Encoding.Unicode);
        switch (type)
        {
            case 0x12: // PRELOGIN: VERSION, then ENCRYPTION not supported
                w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 2 });
                break;
            // The login packet is never read, so any user and password are accepted, unlike SQL
            // Server, which authenticates them.
            case 0x10: // LOGIN7: collation, LOGINACK for TDS 7.4, DONE
                w.Write(new byte[] { 0xE3, 8, 0, 7, 5 }); w.Write(collation); w.Write((byte)0);
                var name = "SqlServer";
                w.Write((byte)0xAD); w.Write((short)(10 + 2 * name.Length)); w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0, 0, 4 }); w.Write((byte)name.Length); w.Write(name.ToCharArray());
                w.Write(new byte[] { 15, 0, 0, 0 });
                Done(w, 0xFD, 0, 0);
                break;
            case 0x01: // SQL batch
                Run(w, db, Encoding.Unicode.GetString(m, Skip(m), m.Length - Skip(m)), [], 0xFD);
                break;
            case 0x03: // RPC sp_executesql: @stmt, @params, then the values
                var r = new BinaryReader(new MemoryStream(m, Skip(m) + 6, m.Length - Skip(m) - 6), Encoding.Unicode);
                var ps = new List<(string, object?)>();
                while (r.BaseStream.Position < r.BaseStream.Length)
                    ps.Add((new string(r.ReadChars(r.ReadByte())), Value(r)));
                // The procedure name is never checked: every RPC runs its first parameter as SQL,
                // whereas SQL Server calls the procedure the request names.
                Run(w, db, (string)ps[0].Item2!, ps.Skip(2), 0xFE);
                break;
        }
        Write(s, o.ToArray());
    }
}

int Skip(byte[] m) => BitConverter.ToInt32(m, 0);

object? Value(BinaryReader r)
{
    r.ReadByte(); // status
    if (r.ReadByte() == 0x26) // INTN
    {
        r.ReadByte();
        var n = r.ReadByte();
        var b = new byte[8];
        r.Read(b, 0, n);
        return n == 0 ? null : BitConverter.ToInt32(b);
    }
    var plp = r.ReadUInt16() == 0xFFFF; // NVARCHAR: max length, collation
    r.ReadBytes(5);
    if (!plp)
    {
        var len = r.ReadUInt16();
        return len == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(len));
    }
    r.ReadUInt64(); // total length
    var text = new MemoryStream();
    for (int chunk; (chunk = r.ReadInt32()) > 0;) text.Write(r.ReadBytes(chunk));
    return Encoding.Unicode.GetString(text.ToArray());
}

void Run(BinaryWriter w, SqliteConnection db, string sql, IEnumerable<(string, object?)> ps, byte done)
{
    var cmd = new SqliteCommand(sql, db);
    foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
    try
    {
        using var rd = cmd.ExecuteReader();
        long rows = 0;
        if (rd.FieldCount > 0)
        {
            w.Write((byte)0x81); w.Write((short)rd.FieldCount);
            for (var i = 0; i < rd.FieldCount; i++)
            {
                // Every column is announced as nvarchar and each value is sent as its string form,
                // unlike SQL Server, which reports and encodes each column's own type.
                w.Write(0); w.Write((short)1); w.Write((byte)0xE7); w.Write((short)8000);
                w.Write(collation); w.Write((byte)rd.GetName(i).Length); w.Write(rd.GetName(i).ToCharArray());
            }
            for (; rd.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (var i = 0; i < rd.FieldCount; i++)
                {
                    var v = rd.IsDBNull(i) ? null : Convert.ToString(rd.GetValue(i));
                    w.Write((ushort)(v == null ? 0xFFFF : 2 * v.Length)); w.Write((v ?? "").ToCharArray());
                }
            }
        }
        else rows = rd.RecordsAffected;
        Done(w, done, 0x10, rows);
    }
    catch (Exception e)
    {
        var text = e.Message;
        // Any failure gets one fixed error number, state and class with the SQLite message, unlike
        // SQL Server, which sends a number specific to the error.
        w.Write((byte)0xAA); w.Write((short)(14 + 2 * text.Length)); w.Write(50000); w.Write((byte)1); w.Write((byte)16);
        w.Write((short)text.Length); w.Write(text.ToCharArray()); w.Write((short)0); w.Write(0);
        Done(w, done, 0x02, 0);
    }
}

void Done(BinaryWriter w, byte token, short status, long rows)
{
    w.Write(token); w.Write(status); w.Write((short)0); w.Write(rows);
}

(byte, byte[]) Read(NetworkStream s)
{
    var m = new MemoryStream();
    byte type, status;
    do
    {
        var h = new byte[8];
        s.ReadExactly(h);
        type = h[0];
        status = h[1];
        var body = new byte[(h[2] << 8 | h[3]) - 8];
        s.ReadExactly(body);
        m.Write(body);
    } while ((status & 1) == 0);
    return (type, m.ToArray());
}

void Write(NetworkStream s, byte[] m)
{
    for (int at = 0, id = 1, n; ; at += n, id++)
    {
        n = Math.Min(4088, m.Length - at);
        var last = at + n == m.Length;
        s.Write([4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0]);
        s.Write(m, at, n);
        if (last) break;
    }
}
