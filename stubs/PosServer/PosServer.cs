// Stand-in for the store's POS server, a PC program in front of Microsoft SQL Server; neither can
// be had here. It listens on 127.0.0.1 at the port it is given and keeps its central database in
// SQLite, made at start from central.sql. It runs the forms' T-SQL as sent, after rewriting what
// SQLite lacks, and serves the offline package AGT_MAIN.db and a placeholder AGT_PRINT.db.
//   POST /SYSCOMMAND2  a query: every field of every row joined by '|', or "NULL" when no row
//   POST /SYSCOMMAND3  a statement that returns no rows: "OK"
//   POST /DATASET      a query: the rows as a DataTable's XML with its schema
// A failed statement answers HTTP 500 with the error's text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PosServer
{
    public class PosServer
    {
        private static readonly string Home = Path.GetDirectoryName(typeof(PosServer).Assembly.Location);

        private readonly HttpListener listener = new HttpListener();
        private readonly string centralFile = Path.GetTempFileName();
        private readonly SQLiteConnection central;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18790;
            new PosServer(port);
            Console.WriteLine("POS server stand-in on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public PosServer(int port)
        {
            SQLiteFunction.RegisterFunction(typeof(GetDate));
            SQLiteFunction.RegisterFunction(typeof(VarChar));
            SQLiteFunction.RegisterFunction(typeof(Convert));
            central = new SQLiteConnection("Data Source=" + centralFile);
            central.Open();
            Execute(central, File.ReadAllText(Path.Combine(Home, "central.sql")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread serve = new Thread(Serve);
            serve.IsBackground = true;
            serve.Start();
        }

        public void Stop()
        {
            listener.Close();
            lock (central)
            {
                central.Close();
            }
            File.Delete(centralFile);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        private void Handle(HttpListenerContext context)
        {
            byte[] reply;
            try
            {
                string command = context.Request.Url.AbsolutePath.Trim('/');
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (central)
                {
                    reply = Answer(command, body);
                }
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = Encoding.UTF8.GetBytes(e.Message);
            }
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private byte[] Answer(string command, string body)
        {
            switch (command)
            {
                case "SYSCOMMAND2":
                    return Encoding.UTF8.GetBytes(Query(body));
                case "SYSCOMMAND3":
                    using (SQLiteCommand cmd = Command(body))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    return Encoding.UTF8.GetBytes("OK");
                case "DATASET":
                    return Encoding.UTF8.GetBytes(TableXml(body));
                case "AGT_MAIN.db":
                    return OfflinePackage();
                case "AGT_PRINT.db":
                    return Encoding.UTF8.GetBytes("AGT_PRINT placeholder: the stand-in has no label templates\n");
            }
            throw new ArgumentException("unknown command: " + command);
        }

        private static void Execute(SQLiteConnection connection, string script)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(script, connection))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// T-SQL that SQLite lacks: ISNULL( becomes IFNULL(, "Select Top n" becomes a LIMIT, and
        /// the call of the stored procedure MS_SHOUMONEY becomes its query. GETDATE, varchar and
        /// CONVERT are functions registered below.
        /// </summary>
        private SQLiteCommand Command(string sql)
        {
            Match shouMoney = Regex.Match(sql, @"^\s*MS_SHOUMONEY\s+'((?:[^']|'')*)'\s*,\s*'((?:[^']|'')*)'\s*,\s*'([^']*)'\s*,\s*'([^']*)'\s*$", RegexOptions.IgnoreCase);
            if (shouMoney.Success)
            {
                return ShouMoney(shouMoney.Groups[1].Value.Replace("''", "'"), shouMoney.Groups[2].Value.Replace("''", "'"), shouMoney.Groups[3].Value, shouMoney.Groups[4].Value);
            }
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^\s*Select\s+Top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = "Select " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            return new SQLiteCommand(sql, central);
        }

        /// <summary>
        /// MS_SHOUMONEY 'name','code','start','end': one cashier's takings in the range. Fields: the
        /// heading, the total, cash (the total less the non-cash payments), card, signed bill and
        /// non-cash.
        /// </summary>
        private SQLiteCommand ShouMoney(string name, string code, string start, string end)
        {
            SQLiteCommand cmd = new SQLiteCommand(
                "Select @Heading, IFNULL(Sum(SSaleZheMoney),0)," +
                " IFNULL(Sum(SSaleZheMoney-IFNULL(SMoneyJJK,0)-IFNULL(SMoneyXYK,0)-IFNULL(SMoneySZK,0)),0)," +
                " IFNULL(Sum(SMoneyXYK),0), IFNULL(Sum(SMoneyJJK),0)," +
                " IFNULL(Sum(IFNULL(SMoneyJJK,0)+IFNULL(SMoneyXYK,0)+IFNULL(SMoneySZK,0)),0)" +
                " From MS_SALE_MAIN Where SFrontCode=@Code And SSaleDate Between @Start And @End", central);
            cmd.Parameters.AddWithValue("@Heading", name + "(" + code + ")");
            cmd.Parameters.AddWithValue("@Code", code);
            cmd.Parameters.AddWithValue("@Start", start);
            cmd.Parameters.AddWithValue("@End", end);
            return cmd;
        }

        private static string Text(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private string Query(string sql)
        {
            List<string> fields = new List<string>();
            using (SQLiteCommand cmd = Command(sql))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        fields.Add(Text(reader.GetValue(i)));
                    }
                }
            }
            return fields.Count == 0 ? "NULL" : string.Join("|", fields.ToArray());
        }

        /// <summary>
        /// The rows as text columns named as in the query; a NULL stays a DBNull.
        /// </summary>
        private string TableXml(string sql)
        {
            DataTable table = new DataTable("Table");
            using (SQLiteCommand cmd = Command(sql))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(string));
                }
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (!reader.IsDBNull(i))
                        {
                            row[i] = Text(reader.GetValue(i));
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            StringWriter writer = new StringWriter();
            table.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        private const string PackageSql =
            "INSERT INTO CJQ_GOODLIST(GID,GSui,GBarcode,GNameX,GNameJian,GPrice,GSalePrice,GHuiPrice,GPiPrice,GRuler,GType,GProduct,RTypeName,UName,UShiName,UShiRate,GUpdateTime)" +
            " SELECT GID,GSui,GBarcode,GNameX,GNameJian,GPrice,GSalePrice,GHuiPrice,GPiPrice,GRuler,GType,GProduct,RTypeName,UName,UShiName,IFNULL(UShiRate,0),GUpdateTime FROM central.MS_VIEW_GOODLISTINFO;" +
            "INSERT INTO CJQ_UNITLIST(UNumCode,UName,USHINAME,USHIRATE) SELECT UNumCode,UName,USHINAME,USHIRATE FROM central.MS_UnitList WHERE UStopFlag=0;" +
            "INSERT INTO CJQ_GOODTYPELIST(RTypeName,RTypeCode,SSui,RLILU) SELECT RTypeName,RTypeCode,SSui,IFNULL(RLILU,0) FROM central.MS_GoodTypeList LEFT JOIN central.MS_SUILIST ON RTypeSui=SCode;" +
            "INSERT INTO CJQ_CUSTOMLIST(TNumCode,TName,TNameJian,TPerson,TAddress,TCardNum,TCurrentMoney) SELECT TNumCode,TName,TNameJian,TPerson,TAddress,TCardNum,TCurrentMoney FROM central.MS_CUSTOMLIST;";

        /// <summary>
        /// A fresh offline package: the project's schema, the central goods, units, categories and
        /// customers, and a SYSMAINUPDATE row with the server's time.
        /// </summary>
        private byte[] OfflinePackage()
        {
            string file = Path.GetTempFileName();
            using (SQLiteConnection package = new SQLiteConnection("Data Source=" + file))
            {
                package.Open();
                Execute(package, File.ReadAllText(Path.Combine(Home, "AGT_MAIN.sql")));
                using (SQLiteCommand attach = new SQLiteCommand("ATTACH DATABASE @File AS central", package))
                {
                    attach.Parameters.AddWithValue("@File", centralFile);
                    attach.ExecuteNonQuery();
                }
                Execute(package, PackageSql);
                using (SQLiteCommand stamp = new SQLiteCommand("INSERT INTO SYSMAINUPDATE(UpdateTime) VALUES(@Now)", package))
                {
                    stamp.Parameters.AddWithValue("@Now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    stamp.ExecuteNonQuery();
                }
                Execute(package, "DETACH DATABASE central");
            }
            byte[] bytes = File.ReadAllBytes(file);
            File.Delete(file);
            return bytes;
        }

        [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>SQLite reads the type varchar(100) inside CONVERT as a call; the length is passed on.</summary>
        [SQLiteFunction(Name = "varchar", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class VarChar : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0];
            }
        }

        /// <summary>CONVERT(type, value, style): style 23 gives the date as yyyy-MM-dd, any other the value as text.</summary>
        [SQLiteFunction(Name = "CONVERT", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class Convert : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                string value = Text(args[1]);
                if (Text(args[2]) == "23")
                {
                    return DateTime.Parse(value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                }
                return value;
            }
        }
    }
}
