using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace PDADemo
{
    /// <summary>
    /// Queries on the POS server that come back as tables: each reply is a DataTable's XML with
    /// its schema.
    /// </summary>
    public class SQLServer
    {
        /// <summary>
        /// Query i fills the table named tableNames[i]. Throws when the server cannot be reached or
        /// a query fails.
        /// </summary>
        public static DataSet GetDataSet(string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                for (int i = 0; i < sqls.Length; i++)
                {
                    string xml = client.UploadString(AppConfig.ServerUrl("DATASET"), sqls[i]);
                    DataTable table = new DataTable();
                    table.ReadXml(new StringReader(xml));
                    table.TableName = tableNames[i];
                    dataSet.Tables.Add(table);
                }
            }
            return dataSet;
        }
    }
}
