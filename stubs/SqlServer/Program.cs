// Stand-in for Microsoft SQL Server, which can't be had here. It listens on 127.0.0.1 and speaks
// the part of TDS 7.4 that System.Data.SqlClient sends (PRELOGIN without encryption, LOGIN7, SQL
// batch and RPC sp_executesql), turns the T-SQL that the program and its tests send into SQLite
// and hands it to SQLite: one file per database in the data folder, made from <schema>/<NAME>.sql
// when missing.
// Usage: SqlServer <data folder> <schema folder> [port]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace BrareRex.Stubs {
    static class SqlServer {
        static string dataFolder, schemaFolder;
        static readonly object sync = new object();
        static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        static void Main(string[] args) {
            dataFolder = args[0];
            schemaFolder = args[1];
            Directory.CreateDirectory(dataFolder);
            var listener = new TcpListener(IPAddress.Loopback, args.Length > 2 ? int.Parse(args[2]) : 1433);
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on " + listener.LocalEndpoint);
            while (true) {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client) {
            SqliteConnection db = null;
            try {
                using (client)
                using (NetworkStream stream = client.GetStream()) {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null) {
                        if (type == 0x12) {
                            Send(stream, PreloginAnswer());
                        } else if (type == 0x10) {
                            // Any login succeeds here, because the user name and password in
                            // LOGIN7 are never read, whereas SQL Server checks them and refuses a
                            // wrong password.
                            string database = Utf16(message, BitConverter.ToUInt16(message, 68), BitConverter.ToUInt16(message, 70));
                            uint version = BitConverter.ToUInt32(message, 4);
                            // A database without a file is created at login, from its schema file
                            // if there is one and empty otherwise, whereas SQL Server refuses a
                            // login to a database that does not exist.
                            db = Open(database);
                            Send(stream, LoginAnswer(database, version));
                        } else if (type == 0x01 || type == 0x03) {
                            // Messages of other types, such as attention (0x06) or transaction
                            // manager requests (0x0E), get no answer in this stub, whereas SQL
                            // Server answers a cancel with a DONE token and handles transaction
                            // requests.
                            Send(stream, Execute(db, message, type == 0x03));
                        }
                    }
                }
            } catch (IOException) {
            } finally {
                if (db != null) db.Dispose();
            }
        }

        // ---- Packets ----

        static byte[] ReadMessage(Stream stream, out byte type) {
            var body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do {
                if (!ReadFull(stream, header)) return null;
                type = header[0];
                byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFull(stream, part)) return null;
                body.Write(part, 0, part.Length);
            } while ((header[1] & 0x01) == 0);
            return body.ToArray();
        }

        static bool ReadFull(Stream stream, byte[] buffer) {
            for (int read = 0, n; read < buffer.Length; read += n) {
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            }
            return true;
        }

        // Every answer is a tabular result message (0x04), cut into packets of at most 4096 bytes.
        static void Send(Stream stream, byte[] data) {
            byte id = 1;
            int offset = 0;
            do {
                int n = Math.Min(4096 - 8, data.Length - offset);
                bool last = offset + n == data.Length;
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
        }

        // ---- Login ----

        static byte[] PreloginAnswer() {
            // VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID (empty), MARS, then the data.
            byte[] options = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF };
            return options.Concat(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 }).ToArray();
        }

        static byte[] LoginAnswer(string database, uint version) {
            var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            EnvChange(w, 1, BVarchar(database), BVarchar("master"));
            EnvChange(w, 7, new byte[] { 5 }.Concat(collation).ToArray(), new byte[] { 0 });
            EnvChange(w, 4, BVarchar("4096"), BVarchar("4096"));
            byte[] name = BVarchar("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write((byte)1);
            w.Write(BitConverter.GetBytes(version).Reverse().ToArray());
            w.Write(name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Write(Done(0, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue) {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        static byte[] BVarchar(string text) {
            return new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();
        }

        static string Utf16(byte[] data, int offset, int chars) {
            return Encoding.Unicode.GetString(data, offset, chars * 2);
        }

        static byte[] Done(ushort status, long rows) {
            var w = new BinaryWriter(new MemoryStream());
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(rows);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        // ---- SQLite ----

        static SqliteConnection Open(string database) {
            string file = Path.Combine(dataFolder, database + ".db");
            bool create = !File.Exists(file);
            var db = new SqliteConnection("Data Source=" + file);
            db.Open();
            db.CreateFunction("GETDATE", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
            // FORMAT(date, format) formats with .NET's own date formatting, as SQL Server does.
            db.CreateFunction("FORMAT", (string value, string format) => value == null ? null : DateTime.Parse(value, CultureInfo.InvariantCulture).ToString(format, CultureInfo.InvariantCulture));
            string schema = Path.Combine(schemaFolder, database + ".sql");
            if (create && File.Exists(schema)) {
                lock (sync) {
                    using (var command = new SqliteCommand(Translate(Tokens(File.ReadAllText(schema)), null), db)) {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return db;
        }

        static byte[] Execute(SqliteConnection db, byte[] message, bool rpc) {
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int offset = BitConverter.ToInt32(message, 0);  // ALL_HEADERS
            try {
                string sql;
                if (rpc) {
                    // The procedure name or ID at the start of the RPC request is skipped unread,
                    // so this stub runs every RPC as sp_executesql, whatever procedure the client
                    // named.
                    List<KeyValuePair<string, object>> values = ReadRpc(message, offset);
                    sql = (string)values[0].Value;
                    foreach (var value in values.Skip(2)) {
                        parameters[value.Key] = value.Value;
                    }
                } else {
                    sql = Utf16(message, offset, (message.Length - offset) / 2);
                }
                // One lock serializes the statements of all connections, whereas SQL Server runs
                // sessions side by side.
                lock (sync) {
                    return Run(db, Tokens(sql), parameters);
                }
            } catch (Exception e) {
                var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                byte[] text = BitConverter.GetBytes((ushort)e.Message.Length).Concat(Encoding.Unicode.GetBytes(e.Message)).ToArray();
                byte[] server = BVarchar("SqlServer");
                w.Write((byte)0xAA);
                w.Write((ushort)(4 + 1 + 1 + text.Length + server.Length + 1 + 4));
                // Every failure goes back as error number 50000, state 1, severity 16, carrying
                // the SQLite or .NET exception message, whereas SQL Server sends its own error
                // number and text.
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write(text);
                w.Write(server);
                w.Write((byte)0);
                w.Write(1);
                w.Write(Done(0x02, 0));
                return ((MemoryStream)w.BaseStream).ToArray();
            }
        }

        // sp_executesql: the statement, the parameters' declaration, then the parameters.
        static List<KeyValuePair<string, object>> ReadRpc(byte[] m, int p) {
            var values = new List<KeyValuePair<string, object>>();
            if (BitConverter.ToUInt16(m, p) == 0xFFFF) {
                p += 4;
            } else {
                p += 2 + BitConverter.ToUInt16(m, p) * 2;
            }
            p += 2;
            while (p < m.Length) {
                string name = Utf16(m, p + 1, m[p]);
                p += 1 + m[p] * 2 + 1;
                byte type = m[p++];
                object value;
                if (type == 0xE7 && BitConverter.ToUInt16(m, p) != 0xFFFF) {
                    p += 2 + 5;
                    int n = BitConverter.ToUInt16(m, p);
                    value = n == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(m, p + 2, n);
                    p += 2 + (n == 0xFFFF ? 0 : n);
                } else if (type == 0x26 || type == 0x6F) {
                    int n = m[p + 1];
                    p += 2;
                    if (n == 0) {
                        value = DBNull.Value;
                    } else if (type == 0x6F) {
                        value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) / 0.3)).ToString(DateFormat, CultureInfo.InvariantCulture);
                    } else {
                        value = n == 8 ? BitConverter.ToInt64(m, p) : BitConverter.ToInt32(m, p);
                    }
                    p += n;
                } else {
                    // Only nvarchar (not nvarchar(max), whose 0xFFFF length lands here), intn and
                    // datetimen parameters are read; any other type, such as bit, decimal or
                    // varbinary, fails the whole request, while SQL Server accepts them.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
                }
                values.Add(new KeyValuePair<string, object>(name, value));
            }
            return values;
        }

        // ---- T-SQL ----

        static readonly Regex Token = new Regex(@"'(?:[^']|'')*'|\[[^\]]*\]|\d+(?:\.\d+)?|[@#\w]+|<=|>=|<>|!=|\S");
        static readonly string[] StatementStart = { "declare", "set", "select", "insert", "update", "delete" };

        static List<string> Tokens(string sql) {
            return Token.Matches(sql).Cast<Match>().Select(match => match.Value).ToList();
        }

        static bool Is(List<string> tokens, int i, string word) {
            return i < tokens.Count && string.Equals(tokens[i], word, StringComparison.OrdinalIgnoreCase);
        }

        // Leading "declare @x type" and "set @x = expression" become parameters of the statement
        // that follows; each expression is evaluated by SQLite.
        static byte[] Run(SqliteConnection db, List<string> tokens, Dictionary<string, object> parameters) {
            int i = 0;
            while (true) {
                if (Is(tokens, i, "declare")) {
                    parameters[tokens[i + 1]] = DBNull.Value;
                    i += 3;
                    if (Is(tokens, i, "(")) {
                        while (!Is(tokens, i++, ")")) { }
                    }
                } else if (Is(tokens, i, "set") && tokens[i + 1].StartsWith("@")) {
                    string name = tokens[i + 1];
                    int end = i += 3;
                    for (int depth = 0; end < tokens.Count && !(depth == 0 && StatementStart.Any(word => Is(tokens, end, word))); end++) {
                        depth += tokens[end] == "(" ? 1 : tokens[end] == ")" ? -1 : 0;
                    }
                    using (SqliteCommand command = Command(db, tokens.GetRange(i, end - i), "SELECT ", parameters)) {
                        parameters[name] = command.ExecuteScalar() ?? DBNull.Value;
                    }
                    i = end;
                } else {
                    break;
                }
            }
            var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            using (SqliteCommand command = Command(db, tokens.GetRange(i, tokens.Count - i), "", parameters))
            using (SqliteDataReader reader = command.ExecuteReader()) {
                if (reader.FieldCount == 0) {
                    w.Write(Done(0x10, reader.RecordsAffected));
                } else {
                    Results(w, reader);
                }
            }
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        static SqliteCommand Command(SqliteConnection db, List<string> tokens, string prefix, Dictionary<string, object> parameters) {
            var command = new SqliteCommand(prefix + Translate(tokens, parameters), db);
            foreach (var parameter in parameters) {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            }
            return command;
        }

        // ISNULL becomes IFNULL, "(MAX)" is dropped from type names, and "+" next to a string
        // literal or a string parameter joins strings.
        static string Translate(List<string> tokens, Dictionary<string, object> parameters) {
            Func<int, bool> text = k => k >= 0 && k < tokens.Count && (tokens[k].StartsWith("'")
                || parameters != null && parameters.TryGetValue(tokens[k], out object value) && value is string);
            var sql = new StringBuilder();
            for (int k = 0; k < tokens.Count; k++) {
                string token = tokens[k];
                if (Is(tokens, k, "ISNULL") && Is(tokens, k + 1, "(")) {
                    token = "IFNULL";
                } else if (token == "(" && Is(tokens, k + 1, "MAX") && Is(tokens, k + 2, ")")) {
                    k += 2;
                    continue;
                } else if (token == "+" && (text(k - 1) || text(k + 1))) {
                    token = "||";
                }
                sql.Append(token).Append(' ');
            }
            return sql.ToString();
        }

        // ---- Results ----

        static void Results(BinaryWriter w, SqliteDataReader reader) {
            int count = reader.FieldCount;
            string[] declared = Enumerable.Range(0, count).Select(c => reader.GetDataTypeName(c).ToLowerInvariant()).ToArray();
            var rows = new List<object[]>();
            while (reader.Read()) {
                object[] row = new object[count];
                reader.GetValues(row);
                rows.Add(row);
            }
            // The TDS type of a column: its declared type, else that of its first value. 'd' is
            // datetime, 'b' bigint, 'i' int and 'n' nvarchar(4000).
            char[] types = new char[count];
            for (int c = 0; c < count; c++) {
                object first = rows.Select(row => row[c]).FirstOrDefault(value => !(value is DBNull));
                // Only datetime, int, bigint and nvarchar columns go out, so a column of real or
                // blob values is sent as nvarchar text, whereas SQL Server would send float or
                // varbinary.
                types[c] = declared[c].StartsWith("datetime") ? 'd'
                    : declared[c] == "bigint" ? 'b'
                    : declared[c] == "int" ? 'i'
                    : first is long ? ((long)first == (int)(long)first ? 'i' : 'b')
                    : 'n';
            }
            w.Write((byte)0x81);
            w.Write((ushort)count);
            for (int c = 0; c < count; c++) {
                w.Write(0u);
                // Every column is flagged nullable, whatever its definition, unlike SQL Server,
                // which flags each column as declared.
                w.Write((ushort)0x0001);
                if (types[c] == 'n') {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(collation);
                } else {
                    w.Write(types[c] == 'd' ? (byte)0x6F : (byte)0x26);
                    w.Write(types[c] == 'i' ? (byte)4 : (byte)8);
                }
                w.Write(BVarchar(reader.GetName(c)));
            }
            foreach (object[] row in rows) {
                w.Write((byte)0xD1);
                for (int c = 0; c < count; c++) {
                    object value = row[c];
                    if (types[c] == 'n') {
                        string s = value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
                        w.Write(s == null ? (ushort)0xFFFF : (ushort)(s.Length * 2));
                        w.Write(Encoding.Unicode.GetBytes(s ?? ""));
                    } else if (value is DBNull) {
                        w.Write((byte)0);
                    } else if (types[c] == 'd') {
                        DateTime date = DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        w.Write((byte)8);
                        w.Write((date.Date - new DateTime(1900, 1, 1)).Days);
                        w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    } else if (types[c] == 'i') {
                        w.Write((byte)4);
                        w.Write(Convert.ToInt32(value));
                    } else {
                        w.Write((byte)8);
                        w.Write(Convert.ToInt64(value));
                    }
                }
            }
            w.Write(Done(0x10, rows.Count));
        }
    }
}
