/*
 * Keeps one static SQLiteConnection to the AGT_DB file in the executable's directory and runs SQL
 * through it. The static constructor creates the connection but does not open it. Each query
 * method takes lockConn, opens the connection if needed, binds parameters through PrepareCommand
 * and runs the command, passing any exception on to the caller. ExecuteReader returns a live
 * reader on the shared connection, which the caller must close. CloseSqlConnection can be called
 * between queries, because each query method reopens the connection. The class also holds table
 * definitions for a new database and a transactional delete over a list of tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
namespace System.Data.SQLite
{
    public class SqliteBasic
    {
        /// <summary>
        /// File name joined to the executable's directory in GetConnectionString.
        /// </summary>
        private static String USEDABASE="AGT_DB";
        //构造前静态对象
        static SqliteBasic()
        {
            // Static field initializers run before this body, so commonConn is still null here and
            // the connection is always created; it is opened only on first use.
            if (commonConn == null)
            {
                //创建连接对象
                commonConn = new SQLiteConnection(GetConnectionString());
            }
        }
        //锁对象
        private static Object @lock = new Object();
        /// <summary>
        /// Guards commonConn: the query methods hold it while they build and execute each command.
        /// </summary>
        private static Object lockConn = new Object();

        //连接字符串
        private static String connectionString = null;
        //公共的连接对象
        private static SQLiteConnection commonConn = null;

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public static void OpenSqlConnection()
        {
            // Opens only when the connection is not already Open, so calling this before every
            // command costs little once it is open.
            if (commonConn != null && commonConn.State != ConnectionState.Open)
            {
                commonConn.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public static void CloseSqlConnection()
        {
            // Not taken under lockConn; the next query method reopens the connection.
            if (commonConn != null && commonConn.State != ConnectionState.Closed)
            {
                commonConn.Close();
            }
        }
        
        /// <summary>
        /// 执行不返回结果集操作的SQL方法--可用于删除，修改，增加
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText, SQLiteParameter[] cmdParams)
        {
            //影响行数
            int n = 0;
            try
            {
                // The lock is held from creating the command to disposing it, so no other locked
                // method runs a command on commonConn meanwhile.
                lock (lockConn)
                {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = commonConn;
                OpenSqlConnection();//优化不用在后台再进行连接
                //预编译
                PrepareCommand(cmd, cmdText, cmdParams);
                n = cmd.ExecuteNonQuery();
                // Removes the caller's parameters from the command before it is disposed.
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Number of rows the statement changed, as returned by ExecuteNonQuery.
            return n;
        }

        /// <summary>
        /// 执行返回第一行第一列的值的查询
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static Object ExecuteScalar(string cmdText, SQLiteParameter[] cmdParams)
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
                    // The first column of the first row, or null when the query returns no rows.
                    object result = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    cmd.Dispose();
            
                    return result;
            }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行返回结果集的查询
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(string cmdText, SQLiteParameter[] cmdParams)
        {
            SQLiteCommand cmd;
            SQLiteDataReader reader;
            try
            {
                // The lock covers only running the command; the returned reader is read after the
                // lock is released.
                lock (lockConn)
                {
                    cmd = new SQLiteCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = commonConn;
                    OpenSqlConnection();
                    PrepareCommand(cmd, cmdText, cmdParams);
                    // The reader stays on the shared connection, so the caller must Close it, and
                    // CloseSqlConnection in the meantime would close the connection under it.
                    reader = cmd.ExecuteReader();
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    return reader;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 存储过程查询，始终返回null
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteResultSet(string cmdText, SQLiteParameter[] cmdParams)
        {
            // The arguments are ignored.
            return null;
        }

        /// <summary>
        /// 预编译执行SQL语句
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParams"></param>
        private static void PrepareCommand(SQLiteCommand cmd, String cmdText, params SQLiteParameter[] cmdParams)
        {            
            // The params keyword allows a call with no array; a null array binds nothing.
            cmd.CommandText = cmdText;
            if (cmdParams != null)
            {
                //添加参数
                foreach (SQLiteParameter parm in cmdParams)
                {
                    cmd.Parameters.Add(parm);
                }
            }
        }

        /// <summary>
        /// 返回DataSet数据集，供系统通用方法使用
        /// </summary>
        /// <param name="cmdTexts">执行的SQL语句</param>
        /// <param name="tableNames">数据表名称</param>
        /// <returns></returns>
        public static DataSet GetDataSet(String[] cmdTexts, String[] tableNames)
        {
            DataSet ds = null;
            try
            {
                lock (lockConn)
                {
                    // Arrays of different lengths return null without running any SQL. Equal
                    // lengths pair statements and table names by index; for example, {select *
                    // from Gs, select * from ScanType} with {Gs, ScanType} fills two tables.
                    if (cmdTexts.Length == tableNames.Length)
                    {
                        ds = new DataSet();
                        SQLiteDataAdapter da = new SQLiteDataAdapter();
                        //遍历执行SQL--可节省代码
                        for (int i = 0; i < cmdTexts.Length; i++)
                        {
                            // The previous statement's command is disposed before the adapter gets
                            // the next one.
                            if (da.SelectCommand != null)
                            {
                                da.SelectCommand.Dispose();
                            }
                            //创建命令对象
                            da.SelectCommand = new SQLiteCommand(cmdTexts[i], commonConn);
                            // Opened before each Fill; the shared connection stays open
                            // afterwards.
                            OpenSqlConnection();
                            da.Fill(ds, tableNames[i]);
                        }
                        da.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            // null when the array lengths differ, otherwise the filled DataSet.
            return ds;
        }

        /// <summary>
        /// 返回DataTable数据集，供系统通用方法使用
        /// </summary>
        /// <param name="querySql">执行的SQL语句</param>
        /// <param name="tableName">数据表名称</param>
        /// <returns></returns>
        public static DataTable GetDataTable(String querySql, String tableName)
        {
            DataTable dataTable = null;
            try
            {
                lock (lockConn)
                {
                    // The table is named before Fill, so the result carries tableName.
                    dataTable = new DataTable();
                    dataTable.TableName = tableName;
                    SQLiteDataAdapter da = new SQLiteDataAdapter();
                    //创建命令对象
                    da.SelectCommand = new SQLiteCommand(querySql, commonConn);
                    OpenSqlConnection();
                    da.Fill(dataTable);
                    da.Dispose();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return dataTable;
        }

        /// <summary>
        /// 清空连接字符串
        /// </summary>
        public static void ClearConnectionString()
        {
            // Resets only this field; commonConn keeps the string it was built with.
            connectionString = null;
        }


        /// <summary>
        /// 获取SQLite数据库的默认连接字符串
        /// </summary>
        /// <returns></returns>
        public static String GetConnectionString()
        {
            //创建链接字符串前目录
            String dataSource = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), USEDABASE);

            // For an executable in C:\App this gives Data Source ="C:\App\AGT_DB", with the path
            // wrapped in double quotes.
            connectionString = String.Format("Data Source =\"{0}\"", dataSource);

            // The same string is also kept in connectionString.
            return connectionString;

        }

        /// <summary>
        /// 创建数据库表结构及索引
        /// </summary>
        private static void CreateDataBase()
        {
            // Runs each statement from GetCreateDataBaseTableSql in list order. There is no
            // transaction, so the first failure stops the loop and is passed on, while tables
            // created before it remain.
            try
            {
                //得到创建表及索引的SQL语句
                System.Collections.IList tableSqls = GetCreateDataBaseTableSql();
                string sql = null;
                for (int i = 0; i < tableSqls.Count; i++)
                {
                    sql = tableSqls[i].ToString();
                    // Each call goes through ExecuteNonQuery, which takes lockConn and opens the
                    // connection itself.
                    ExecuteNonQuery(sql, null);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 创建数据库中的表和索引
        /// </summary>
        /// <returns></returns>
        private static System.Collections.IList GetCreateDataBaseTableSql()
        {

            // Eight CREATE TABLE statements, each defining an integer ID column as the primary
            // key.
            System.Collections.ArrayList tableSqlList = new System.Collections.ArrayList();
            tableSqlList.Add(@"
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

            tableSqlList.Add(@"
               CREATE TABLE OasUser
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [UserID]   [nvarchar] (30) Not NULL,
                       [UserName] [nvarchar] (30) Not NULL,
                       [Password] [nvarchar] (50) Not NULL,	  
                       [Gs]       [nvarchar] (100) Not NULL,                                              
	                                               
                       constraint PK_From primary key  ([ID])
                     )");

            tableSqlList.Add(@"
               CREATE TABLE Gs
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GsID] [nvarchar] (50)   NOT NULL,                      
	                   [GsName] [nvarchar] (80) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");
            
            

            // The -- notes inside this text are SQL comments and are skipped when the statement
            // runs.
            tableSqlList.Add(@"                                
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

            tableSqlList.Add(@"
               CREATE TABLE ClassType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ClassCode] [nvarchar] (20)  NOT NULL,                      
	                   [ClassName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");

            tableSqlList.Add(@"
               CREATE TABLE GoodsType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GoodsCode] [nvarchar] (20)  NOT NULL,                      
	                   [GoodsName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");

            
            tableSqlList.Add(@"
               CREATE TABLE ProblemType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ProblemCode] [nvarchar] (20)  NOT NULL,                      
	                   [Problem]     [nvarchar] (100) Not NULL, 
                       [UseType]     [nvarchar] (2) Not NULL,                                       
                       constraint PK_From primary key  ([ID])
                     )");

            tableSqlList.Add(@"
               CREATE TABLE ScanType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ScanCode] [nvarchar] (20)  NOT NULL,                      
	                   [ScanTypeName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )");





            // Returned as an IList, so CreateDataBase reads it by Count and index.
            return tableSqlList;
        }

        /// <summary>
        /// 清除数据库记录，恢复到最初空表状态
        /// </summary>
        /// <param name="tableNames">要清除表名称数组</param>
        /// <param name="strConds">要清除记录的条件数组</param>
        public static void ClearDataBase(String[] tableNames, String[] strConds)
        {
            // An empty array returns at once, before any lock, connection or transaction.
            if (tableNames.Length <= 0)
            {
                return;
            }
            //事务期间独占公共连接
            lock (lockConn)
            if (commonConn != null)
            {
                string sql = null;//清除记录的SQL
                // Opened before BeginTransaction, which needs an open connection.
                OpenSqlConnection();
                // The deletes below run through ExecuteNonQuery on this same connection, so they
                // all fall inside this transaction.
                SQLiteTransaction transaction = commonConn.BeginTransaction();
                try
                {
                    // Null or blank names are skipped, but their index still uses up the matching
                    // condition.
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        if (tableNames[i] != null && tableNames[i].Trim().Length > 0)
                        {
                            // Any non-empty strConds makes every table's delete conditional, not
                            // just some of them.
                            if (strConds != null && strConds.Length > 0)//带条件清除
                            {
                                // Conditions pair with tables by index: {ScanForm} with {ID > 10}
                                // gives delete from ScanForm where ID > 10. A strConds shorter
                                // than tableNames throws IndexOutOfRangeException, which rolls
                                // back every earlier delete.
                                sql = "delete from " + tableNames[i] + " where " + strConds[i];
                            }
                            else//全部清除
                            {
                                // With no conditions every row is deleted, while the table itself
                                // remains.
                                sql = "delete from " + tableNames[i];
                            }
                            // ExecuteNonQuery takes lockConn again, and because the lock is
                            // re-entrant the thread already holding it here is not blocked.
                            ExecuteNonQuery(sql, null);
                        }
                    }
                    // Commits only after every delete has succeeded.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    //捕获异常消息 
                    if (commonConn != null)
                    {//撤销事务
                        // Any failure undoes all deletes made so far, then the exception is passed
                        // on.
                        transaction.Rollback();
                    }
                    throw ex;
                }
                finally
                {
                    // The transaction is disposed after either commit or rollback.
                    transaction.Dispose();
                }
            }
        }
    }
}
