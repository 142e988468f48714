/*
 * Wraps one shared SQLite connection to AGT_MAIN.db in the directory of the program's module,
 * created once in the static constructor and opened lazily. Each query helper locks lockConn,
 * points a fresh command or adapter at that connection, opens it if needed and runs, so calls from
 * several threads run one at a time. The connection stays open afterwards until
 * CloseSqlConnection. ClearDataBase holds the same lock across a transaction and calls
 * ExecuteNonQuery, which re-enters the lock on the same thread. Provider errors are rethrown to
 * the caller.
 */
namespace System.Data.SQLite
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Reflection;

    public class SqliteHelper
    {
     
        /// <summary>
        /// File name only; GetConnectionString joins it to the module's directory to form the full
        /// path.
        /// </summary>
        private static string USEDABASE;
        private static object @lock;
        /// <summary>
        /// Guards every use of commonConn, including the open inside each helper; a C# lock is
        /// reentrant, so ClearDataBase can hold it while ExecuteNonQuery takes it again on the same
        /// thread.
        /// </summary>
        private static object lockConn;
        private static string connectionString;
        /// <summary>
        /// The single connection shared by all callers; built unopened in the static constructor
        /// and neither replaced nor disposed in this class.
        /// </summary>
        private static SQLiteConnection commonConn;
        /// <summary>
        /// Runs once before the class is first used, so the connection string is fixed here; a
        /// later ClearConnectionString or GetConnectionString call does not change the string
        /// commonConn was built with.
        /// </summary>
        static SqliteHelper()
        {
            USEDABASE = "AGT_MAIN.db";
            @lock = new object();
            lockConn = new object();
            connectionString = null;
            commonConn = null;
         
            // commonConn was set to null just above, so this branch always runs and the connection
            // is created but not opened.
            if (commonConn == null)
            {
                commonConn = new SQLiteConnection(GetConnectionString());
            }
        }

        #region 版本更新
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public static void OpenSqlConnection()
        {
            // Only the Open state is skipped; a connection in any other state is passed to Open,
            // so the helpers can call this before every command.
            if ((commonConn != null) && (commonConn.State != ConnectionState.Open))
            {
                commonConn.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public static void CloseSqlConnection()
        {
            // Closes the shared instance without disposing it, so the next helper call opens it
            // again, for example on a database file that was replaced meanwhile.
            if ((commonConn != null) && (commonConn.State != ConnectionState.Closed))
            {
                commonConn.Close();
            }
        }

        /// <summary>
        /// 执行带参数的增删改SQL语句或存储过程，并返回受影响的行数 
        /// </summary>
        /// <param name="cmdText">sql或存储名</param>
        /// <param name="cmdParams">参数集合</param>
        /// <returns>受影响的行数</returns>
        public static int ExecuteNonQuery(string cmdText, SQLiteParameter[] cmdParams)
        {
            try
            {
                // Held across open, prepare and execute so no other thread runs a command on
                // commonConn in between.
                lock (lockConn)
                {
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = commonConn;

                    OpenSqlConnection();
                    PrepareCommand(cmd, cmdText, cmdParams);
                    int count = cmd.ExecuteNonQuery();
                    // Detaches the caller's parameter objects before the command is disposed, so
                    // the same array can be passed to a later helper call.
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    return count;
                }
            }
            catch (Exception exp)
            {
                // Rethrows the caught exception object, so the caller receives the provider's
                // exception type unchanged.
                throw exp;
            }
        }

        /// <summary>
        /// 
        /// 执行带参数的增删改SQL语句或存储过程，并返回结果集的第一行的第一列
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdParams">参数集合</param>
        /// <returns>结果集的第一行的第一列</returns>
        public static object ExecuteScalar(string cmdText, SQLiteParameter[] cmdParams)
        {
            try
            {
                lock (lockConn)
                {
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = commonConn;

                    OpenSqlConnection();
                    PrepareCommand(cmd, cmdText, cmdParams);
                    // Gives the first column of the first row, or null when the statement returns
                    // no rows.
                    object result = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    return result;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 
        /// 执行带参数的查询SQL语句或存储过程，并返回SqlDataReader
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdParams">参数集合</param>
        /// <returns>SqlDataReader</returns>
        public static SQLiteDataReader ExecuteReader(string cmdText, SQLiteParameter[] cmdParams)
        {
            try
            {
                lock (lockConn)
                {
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = commonConn;

                    OpenSqlConnection();
                    PrepareCommand(cmd, cmdText, cmdParams);
                    // The reader is returned open on the shared connection, and the caller reads
                    // it after lockConn is released; nothing here closes the connection
                    // afterwards.
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    return reader;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 始终返回null
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdParams">参数集合</param>
        /// <returns>null</returns>
        public static SQLiteDataReader ExecuteResultSet(string cmdText, SQLiteParameter[] cmdParams)
        {
            return null;
        }

        /// <summary>
        /// Sets the SQL text and adds each parameter in array order; a null array adds none, so the
        /// helpers accept null for SQL without parameters.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, string cmdText, params SQLiteParameter[] cmdParams)
        {
            cmd.CommandText = cmdText;
            if (cmdParams != null)
            {
                foreach (SQLiteParameter parameter in cmdParams)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// 执行查询SQL语句，并返回DataSet
        /// </summary>
        /// <param name="cmdTexts">SQL语句集合</param>
        /// <param name="tableNames">表名集合</param>
        /// <returns>DataSet</returns>
        public static DataSet GetDataSet(string[] cmdTexts, string[] tableNames)
        {
            // Stays null, and is returned as null, when the two arrays differ in length; no query
            // runs in that case.
            DataSet dataSet = null;
            try
            {
                lock (lockConn)
                {
                    // Pairs cmdTexts[i] with tableNames[i]: two queries and two names fill two
                    // tables, while two queries and one name return null.
                    if (cmdTexts.Length == tableNames.Length)
                    {
                        dataSet = new DataSet();
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter();

                        for (int i = 0; i < cmdTexts.Length; i++)
                        {
                            // Disposes the previous iteration's command before the next one
                            // replaces it, so each adapter holds one live command at a time.
                            if (adapter.SelectCommand != null)
                            {
                                adapter.SelectCommand.Dispose();
                            }
                            adapter.SelectCommand = new SQLiteCommand(cmdTexts[i], commonConn);
                            // Opening first means Fill finds the connection already open and
                            // leaves it open afterwards, as the other helpers do.
                            OpenSqlConnection();
                            // Fill creates a table with this name, or adds rows to it when an
                            // earlier query in the array used the same name.
                            adapter.Fill(dataSet, tableNames[i]);
                        }
                        adapter.Dispose();
                    }
                }

            }
            catch (Exception exp)
            {

                throw exp;
            }

            // The tables hold copies of the rows, so they stay usable after the lock is released
            // and after the connection is closed.
            return dataSet;
        }
        #endregion
        /// <summary>
        /// 
        /// 执行查询SQL语句，并返回DataTable
        /// </summary>
        /// <param name="querySql">SQL语句</param>
        /// <param name="tableName">表名</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDataTable(string querySql,string tableName)
        {
            DataTable dataTable = null;
            try
            {
                lock (lockConn)
                {
                    dataTable = new DataTable();
                    // The name is set before Fill, so the table carries tableName whatever source
                    // table the query reads.
                    dataTable.TableName = tableName;
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter();

                    adapter.SelectCommand = new SQLiteCommand(querySql, commonConn);
                    OpenSqlConnection();
                    // Loads every row of querySql; an empty result still gives a table with its
                    // columns but no rows.
                    adapter.Fill(dataTable);
                    
                    adapter.Dispose();
                }

            }
            catch (Exception exp)
            {

                throw exp;
            }

            return dataTable;
        }


        public static void ClearConnectionString()
        {
            // Only the cached field is reset; GetConnectionString rebuilds the value on every
            // call, and commonConn keeps the string it was created with.
            connectionString = null;
        }

     
        public static string GetConnectionString()
        {
            // Takes the directory of the executing assembly's first module and adds USEDABASE; for
            // a module at C:\App\Main.exe this gives C:\App\AGT_MAIN.db. The result is also stored
            // in connectionString.
            string dataBaseFile = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), USEDABASE);
            // The quotes keep a path with spaces in one Data Source value.
            connectionString = string.Format("Data Source =\"{0}\"", dataBaseFile);
           
            return connectionString;
        }
        private static void CreateDataBase()
        {
            try
            {
                // Runs the CREATE TABLE statements in list order, one ExecuteNonQuery call each
                // and with no transaction, so a failure stops at that table and leaves the tables
                // created before it in place.
                IList lstCreateTable = GetCreateDataBaseTableSql();
                string strCreateTableSql = null;

                //建表
                for (int i = 0; i < lstCreateTable.Count; i++)
                {
                    strCreateTableSql = lstCreateTable[i].ToString();
                    ExecuteNonQuery(strCreateTableSql, null);
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 创建数据库列表
        /// </summary>
        /// <returns>ilist</returns>
        private static IList GetCreateDataBaseTableSql()
        {
            // Holds eight statements, one per table, in the order CreateDataBase executes them.
            ArrayList lstCreateTableSql = new ArrayList();
            //流水帐表
            lstCreateTableSql.Add(
                @"
                create table CarLockTime  (                    
                   ID                   int  IDENTITY(1,1)   not null,                
                   LineID               NVARCHAR(20)         not null,
                   SealNo               NVARCHAR(30)         not null,
                   Status               int                  null,                  
                   OperPlace            int                  null,
                   SanerUserID          NVARCHAR(20)         null,
                   ScanTime             datetime             not  null,      
                   InputUserID          NVARCHAR(30)         null,                   
                   InputDate            datetime             not  null,
                   constraint PK_From primary key  (ID)
                )");
                       
            //OasUser表  Sqlite  操作人员列表（操作人员列信息）
            lstCreateTableSql.Add(
                @"
               CREATE TABLE OasUser
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [UserID]   [nvarchar] (30) Not NULL,
                       [UserName] [nvarchar] (30) Not NULL,
                       [Password] [nvarchar] (50) Not NULL,	  
                       [Gs]       [nvarchar] (100) Not NULL,                                              
	                                               
                       constraint PK_From primary key  ([ID])
                     )");


            //Gs表
            lstCreateTableSql.Add(
                @"
               CREATE TABLE Gs
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GsID] [nvarchar] (50)   NOT NULL,                      
	                   [GsName] [nvarchar] (80) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");


            //ScanForm   SQLite的扫描表
            
            lstCreateTableSql.Add(
                @"                                
		       create table ScanForm
               (                    
                   ID                   int  IDENTITY(1,1)   not null,  --标示ID             
                   MainFormNumber       NVARCHAR(20)         not null,  --主单编号
                   FormType             NVARCHAR(30)         not null,  --扫描快件类型
                   ChildFormNumber      NVARCHAR(20)         null,      --子单编号         
                   TrunFormNumber       NVARCHAR(20)         null,      --转单号
                   BagNumber            NVARCHAR(20)         null,      --运单袋号
                   UpSite        	    NVARCHAR(30)         null,      --上一站编号  
		           DownSite             NVARCHAR(30)         null,      --下站编号             
                   ScanSite             NVARCHAR(30)     not  null,     --扫描站点--存储名称 
 		           DispathOrSendMan     NVARCHAR(30)          null,     --派件或收件人员编号---存储登陆人员帐户编号
                   TingType             NVARCHAR(30)          null,     --物品类型 --存储:货样，非货样
                   ClassTimes           NVARCHAR(30)          null,     --班次类型 --早航班,晚航班,公路，铁路  
	               ReasonType           NVARCHAR(30)          null,     --问题原因类型 --用于留仓库件，问题件类型                  
                   CustomerName         NVARCHAR(50)          null,     --客户名称 		  
                   ScanManCode          NVARCHAR(20)     not  null,     --扫描人员编号----存储扫描人员的帐户编号
                   ScanPersonal         NVARCHAR(30)     not  null,     --扫描人
 		           ScanTime             datetime         not  null,     --扫描时间		  
		           UpLoadTime           datetime         not  null,     --上传时间---实际上传时间                    
                   InsertComputerID     NVARCHAR(100)    not  null,     --扫描的设备编号		  
                   LoginUserCode        NVARCHAR(15)     not  null,     --登陆人员的帐户
                   LoginUserName        NVARCHAR(50)     not  null,     --登陆人员姓名
		           Remark               NVARCHAR(100)         null,     --备注消息
                
                   constraint PK_From primary key  (ID)
                )");

            lstCreateTableSql.Add(
                @"
               CREATE TABLE ClassType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ClassCode] [nvarchar] (20)  NOT NULL,                      
	                   [ClassName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");

            lstCreateTableSql.Add(
                @"
               CREATE TABLE GoodsType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GoodsCode] [nvarchar] (20)  NOT NULL,                      
	                   [GoodsName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");


            lstCreateTableSql.Add(
                @"
               CREATE TABLE ProblemType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ProblemCode] [nvarchar] (20)  NOT NULL,                      
	                   [Problem]     [nvarchar] (100) Not NULL, 
                       [UseType]     [nvarchar] (2) Not NULL,                                       
                       constraint PK_From primary key  ([ID])
                     )");

            lstCreateTableSql.Add(
                @"
               CREATE TABLE ScanType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ScanCode] [nvarchar] (20)  NOT NULL,                      
	                   [ScanTypeName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");

            return lstCreateTableSql;
        }


        /// <summary>
        /// 清除数据库表数据
        /// 注：表名数组必须从父表依次向子表排序
        /// 如：A-B-C
        /// </summary>
        /// <param name="tableNames">表名数组</param>
        /// <param name="strConds">条件数组</param>
        public static void ClearDataBase(string[] tableNames, string[] strConds)
        {
            // An empty tableNames array returns before the connection is touched; a null array
            // throws NullReferenceException here.
            if (tableNames.Length<=0)
            {
                return;
            }

            // lockConn is held for the whole transaction, so no other thread's command joins it.
            lock (lockConn)
            if (commonConn!=null)
            {
                string strDel=null;
                OpenSqlConnection();
                // The transaction is begun on commonConn, and ExecuteNonQuery runs each delete on
                // that same connection while this thread still holds lockConn.
                SQLiteTransaction sqlTransaction=commonConn.BeginTransaction();

                try
                {
                    // Tables are cleared in array order. Null or blank names are skipped, but the
                    // index still advances, so strConds[i] stays paired with tableNames[i].
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        if (tableNames[i]!=null&&tableNames[i].Trim().Length>0)
                        {
                            // strConds[i] is the condition for tableNames[i], inserted as raw SQL
                            // text after "where".
                            if (strConds!=null&&strConds.Length>0)
                            {
                                // A non-empty strConds is indexed by i, so it needs at least as
                                // many entries as tableNames. For example, tableNames {"A","B"}
                                // with strConds {"ID>5","1=1"} deletes the rows of A with ID>5 and
                                // all rows of B.
                                strDel="delete from "+tableNames[i]+" where "+strConds[i];
                            }
                            else
                            {
                                // With a null or empty strConds, every listed table is emptied
                                // completely.
                                strDel="delete from "+tableNames[i];
                            }

                            ExecuteNonQuery(strDel,null);
                        }
                    }
                    // Commit runs only after every delete has succeeded. Any exception, including
                    // an index past the end of strConds, goes to the catch instead.
                    sqlTransaction.Commit();
                }
                catch (Exception exp)
                {
                    if (commonConn!=null)
                    {
                        // Undoes every delete made so far in this call; the exception is then
                        // rethrown.
                        sqlTransaction.Rollback();
                    }
                    throw exp;
                }
                finally
                {
                    // Disposes the transaction on both the commit path and the rollback path.
                    sqlTransaction.Dispose();
                }
            }
        }

        

     
    }
}
