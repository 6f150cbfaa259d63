// SqlServer: a stand-in for Microsoft SQL Server, which cannot run on this machine. It speaks just
// enough TDS 7.4 ([MS-TDS]) for the site's System.Data.SqlClient (Mono's, the CoreFX one) to log in
// and call stored procedures, and runs each stored-procedure call on MariaDB through MySqlConnector.
// Nothing is encrypted, and there are no transactions and no ad-hoc SQL: a SQL batch is only
// acknowledged. TdsTypes.cs reads and writes the TDS data types.
//
// Usage: dotnet SqlServer.dll <port> "<MySqlConnector connection string>"
// Listens on 127.0.0.1:<port>; each TDS connection gets its own thread and MySqlConnection.

using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: SqlServer <port> \"<MySqlConnector connection string>\"");
    return 1;
}
Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); // for VARCHAR parameters (code page 1252)
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{args[0]}");
int lastSpid = 50;
while (true)
{
    var session = new TdsSession(listener.AcceptTcpClient(), args[1], (ushort)++lastSpid);
    new Thread(session.Run) { IsBackground = true }.Start();
}

sealed class TdsSession(TcpClient client, string mysqlConnectionString, ushort spid)
{
    // Packet types (MS-TDS 2.2.3.1.1).
    const byte SqlBatch = 1, Rpc = 3, TabularResult = 4, Attention = 6, Login7 = 16, PreLogin = 18;
    // Tokens (2.2.7).
    const byte ColMetadata = 0x81, ReturnStatus = 0x79, ReturnValue = 0xAC, Error = 0xAA, LoginAck = 0xAD,
        Row = 0xD1, EnvChange = 0xE3, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    // DONE status bits, and the one CurCmd value SqlClient cares about: a SELECT's count is not
    // "records affected".
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20, CmdSelect = 0xC1;

    readonly Stream stream = client.GetStream();
    int packetSize = 4096; // until LOGIN7 negotiates the client's
    MySqlConnection? mysql;

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                switch (type)
                {
                    case PreLogin: Send(PreLoginResponse()); break;
                    case Login7: if (!Login(data)) return; break;
                    case Rpc: Send(CallProcedure(data)); break;
                    case SqlBatch: Send(Response((w, _) => WriteDone(w, Done, 0, 0, 0))); break;
                    case Attention: Send(Response((w, _) => WriteDone(w, Done, DoneAttn, 0, 0))); break;
                    default:
                        Send(Response((w, _) =>
                        {
                            WriteError(w, 50000, $"TDS packet type {type} is not supported by the stand-in", "");
                            WriteDone(w, Done, DoneError, 0, 0);
                        }));
                        break;
                }
            }
        }
        catch (Exception e) when (e is EndOfStreamException or IOException) { } // client went away
        catch (Exception e) { Console.Error.WriteLine($"connection {spid}: {e}"); }
        finally
        {
            mysql?.Dispose();
            client.Dispose();
        }
    }

    // One message: the payloads of packets up to the one with the end-of-message status bit. Other
    // status bits (RESETCONNECTION 0x08/0x10) are ignored: there is no session state to reset.
    (byte Type, byte[] Data) ReadMessage()
    {
        var data = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            stream.ReadExactly(header);
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            data.Write(body);
            if ((header[1] & 0x01) != 0) return (header[0], data.ToArray());
        }
    }

    // Sends a response as tabular-result packets of at most the negotiated size.
    void Send(byte[] data)
    {
        byte packetId = 1;
        int pos = 0;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - pos);
            bool last = pos + n == data.Length;
            stream.Write([TabularResult, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8),
                (byte)(spid >> 8), (byte)spid, packetId++, 0]);
            stream.Write(data, pos, n);
            pos += n;
        } while (pos < data.Length);
    }

    static byte[] Response(Action<BinaryWriter, MemoryStream> write)
    {
        var ms = new MemoryStream();
        write(new BinaryWriter(ms), ms);
        return ms.ToArray();
    }

    // PRELOGIN (2.2.6.5): option table (token, big-endian offset and length), 0xFF, then the data.
    static byte[] PreLoginResponse()
    {
        byte[][] options =
        [
            [11, 0, 0x08, 0x34, 0, 0], // VERSION 11.0.2100.0
            [2],                       // ENCRYPTION: ENCRYPT_NOT_SUP
            [0],                       // INSTOPT: instance name accepted
            [],                        // THREADID
            [0],                       // MARS off
        ];
        var table = new MemoryStream();
        var values = new MemoryStream();
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            table.Write([(byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length]);
            values.Write(options[i]);
            offset += options[i].Length;
        }
        table.WriteByte(0xFF); // TERMINATOR
        values.WriteTo(table);
        return table.ToArray();
    }

    // LOGIN7 (2.2.6.4): credentials are taken as given; the MariaDB connection string has the real
    // ones. Answers with the environment SqlClient needs, LOGINACK and DONE.
    bool Login(byte[] login)
    {
        int requestedSize = BitConverter.ToInt32(login, 8);
        string database = LoginString(login, 68);
        try
        {
            mysql = new MySqlConnection(mysqlConnectionString);
            mysql.Open();
        }
        catch (Exception e)
        {
            Send(Response((w, _) =>
            {
                WriteError(w, 18456, "Login failed: cannot reach MariaDB: " + e.Message, "", errorClass: 14);
                WriteDone(w, Done, DoneError, 0, 0);
            }));
            return false;
        }
        int size = requestedSize == 0 ? 4096 : requestedSize;
        Send(Response((w, _) =>
        {
            WriteEnvChange(w, 1, database == "" ? mysql.Database : database, "master");
            WriteToken(w, EnvChange, b =>
            {
                b.Write((byte)7);             // SQL collation
                b.Write((byte)5);
                b.Write(TdsTypes.Collation);
                b.Write((byte)0);
            });
            WriteEnvChange(w, 2, "us_english", "");
            WriteToken(w, LoginAck, b =>
            {
                b.Write((byte)1);             // SQL_TSQL
                b.Write([0x74, 0, 0, 4]);     // TDS 7.4
                WriteBVarchar(b, "Microsoft SQL Server");
                b.Write([11, 0, 0x08, 0x34]); // 11.0.2100
            });
            WriteEnvChange(w, 4, size.ToString(), packetSize.ToString());
            WriteDone(w, Done, 0, 0, 0);
        }));
        packetSize = size;
        return true;
    }

    // A LOGIN7 string: its offset and length in characters are at 'field'.
    static string LoginString(byte[] login, int field) =>
        Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, field), BitConverter.ToUInt16(login, field + 2) * 2);

    // RPC request (2.2.6.6): runs the named procedure on MariaDB and answers with its result sets,
    // the affected-row count, the return status, the output parameters and DONEPROC. Any error
    // becomes an ERROR token, so SqlClient throws SqlException and the connection stays usable.
    byte[] CallProcedure(byte[] request) => Response((w, ms) =>
    {
        string proc = "";
        long complete = 0; // end of the last complete token, where an error message can follow
        try
        {
            var r = new BinaryReader(new MemoryStream(request));
            r.BaseStream.Position = r.ReadUInt32(); // skip ALL_HEADERS
            int nameLength = r.ReadUInt16();
            if (nameLength == 0xFFFF) throw new NotSupportedException("procedure ids (ProcID) are not supported");
            proc = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2)).Split('.')[^1].Trim('[', ']');
            r.ReadUInt16(); // option flags

            var call = new MySqlCommand(proc, mysql) { CommandType = CommandType.StoredProcedure };
            var outputs = new List<(int Ordinal, string Name, TdsType Type, MySqlParameter Parameter)>();
            for (int ordinal = 0; r.BaseStream.Position < request.Length; ordinal++)
            {
                if (request[r.BaseStream.Position] == 0xFF) throw new NotSupportedException("batched RPC calls are not supported");
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                byte status = r.ReadByte();
                var type = TdsTypes.ReadTypeInfo(r);
                object value = TdsTypes.ReadValue(r, type);
                if ((status & 0x02) != 0) value = DBNull.Value; // fDefaultValue
                var parameter = call.Parameters.AddWithValue(name.TrimStart('@'), value);
                if ((status & 0x01) != 0) // fByRefValue: an OUTPUT parameter
                {
                    // InputOutput suits both: an OUT procedure parameter ignores the value passed in.
                    parameter.Direction = ParameterDirection.InputOutput;
                    outputs.Add((ordinal, name, type, parameter));
                }
            }

            if (mysql!.State != ConnectionState.Open) { mysql.Close(); mysql.Open(); } // after a broken connection
            int resultSets = 0, affected;
            using (var reader = call.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0) continue;
                    var types = reader.GetColumnSchema().Select(TdsTypes.ForColumn).ToArray();
                    w.Write(ColMetadata);
                    w.Write((ushort)types.Length);
                    for (int i = 0; i < types.Length; i++)
                    {
                        w.Write(0u);             // user type
                        w.Write((ushort)0x0009); // nullable, updatability unknown
                        TdsTypes.WriteTypeInfo(w, types[i]);
                        WriteBVarchar(w, reader.GetName(i));
                    }
                    complete = ms.Position;
                    var values = new object[types.Length];
                    long rows = 0;
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        w.Write(Row);
                        for (int i = 0; i < types.Length; i++) TdsTypes.WriteValue(w, types[i], values[i]);
                        complete = ms.Position;
                        rows++;
                    }
                    WriteDone(w, DoneInProc, DoneMore | DoneCount, CmdSelect, rows);
                    complete = ms.Position;
                    resultSets++;
                } while (reader.NextResult());
                affected = reader.RecordsAffected;
            }
            if (resultSets == 0 || affected > 0) WriteDone(w, DoneInProc, DoneMore | DoneCount, 0, Math.Max(affected, 0));

            w.Write(ReturnStatus);
            w.Write(0);
            foreach (var output in outputs)
            {
                w.Write(ReturnValue);
                w.Write((ushort)output.Ordinal);
                WriteBVarchar(w, output.Name);
                w.Write((byte)0x01);     // output parameter
                w.Write(0u);             // user type
                w.Write((ushort)0x0001); // nullable
                TdsTypes.WriteTypeInfo(w, output.Type);
                TdsTypes.WriteValue(w, output.Type, output.Parameter.Value);
            }
            WriteDone(w, DoneProc, 0, 0, 0);
        }
        catch (Exception e)
        {
            ms.SetLength(complete);
            WriteError(w, e is MySqlException m ? m.Number : 50000, e.Message, proc);
            WriteDone(w, DoneProc, DoneError, 0, 0);
        }
    });

    static void WriteDone(BinaryWriter w, byte token, ushort status, ushort curCmd, long rowCount)
    {
        w.Write(token);
        w.Write(status);
        w.Write(curCmd);
        w.Write(rowCount);
    }

    static void WriteError(BinaryWriter w, int number, string message, string proc, byte errorClass = 16) =>
        WriteToken(w, Error, b =>
        {
            b.Write(number);
            b.Write((byte)1); // state
            b.Write(errorClass);
            b.Write((ushort)message.Length);
            b.Write(Encoding.Unicode.GetBytes(message));
            WriteBVarchar(b, Environment.MachineName);
            WriteBVarchar(b, proc);
            b.Write(1); // line number
        });

    static void WriteEnvChange(BinaryWriter w, byte type, string newValue, string oldValue) =>
        WriteToken(w, EnvChange, b =>
        {
            b.Write(type);
            WriteBVarchar(b, newValue);
            WriteBVarchar(b, oldValue);
        });

    // A token whose body is preceded by its USHORT length.
    static void WriteToken(BinaryWriter w, byte token, Action<BinaryWriter> body)
    {
        var ms = new MemoryStream();
        body(new BinaryWriter(ms));
        w.Write(token);
        w.Write((ushort)ms.Length);
        w.Write(ms.ToArray());
    }

    static void WriteBVarchar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }
}
