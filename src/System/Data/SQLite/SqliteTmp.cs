/*
 * Keeps one shared SQLite connection to a database file in the folder of the executing assembly,
 * and offers static helpers that run statements, scalars and readers, load DataSets and
 * DataTables, and delete table rows. The static constructor builds that connection once from
 * GetConnectionString but does not open it. Each query helper takes lockConn, opens the connection
 * if it is not open, binds a fresh command to it and runs the SQL. No helper closes the connection
 * afterwards; that is left to CloseSqlConnection. ClearDataBase wraps its deletes in one
 * transaction and sends each delete through ExecuteNonQuery while it already holds lockConn.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SQLite
{
     public class SqliteTmp
	 {
        #region 常量

             /// <summary>
             /// GetConnectionString joins this file name to the assembly's folder, and the static
             /// constructor reads it only once, so a change here affects only connections built
             /// after the change.
             /// </summary>
             static string USEDABASE ="AGT_MAIN.db.bak"; //使用的数据库 后缀.db.bak存放所需的数据库 结尾去掉.bak就表示具体使用数据库 方便手持更换比较
	
       #endregion

        #region 变量 

            private static object @lock = new object();    //对象级加锁
            /// <summary>
            /// Serialises use of commonConn across threads: ExecuteNonQuery, ExecuteScalar,
            /// ExecuteReader, GetDataSet, GetDataTable and ClearDataBase all lock on it.
            /// </summary>
            private static object lockConn = new object();
            private static string connectionString = null;  //连接字符串

        #endregion

        #region 属性

            /// <summary>
            /// Created once by the static constructor and never replaced, so every helper shares
            /// this one connection object and its open or closed state.
            /// </summary>
            private static SQLiteConnection commonConn = null;  //统一的connect  防止在模拟器中会出错通过辅助方法获取connect 也可解决数据同步的问题
            private static bool isNeedCreate = false; //是否需要创建数据库

        #endregion

        #region 构造方法

            /// <summary>
            /// Instances hold no state; every member is static, so creating an object only gives
            /// access to the same shared connection.
            /// </summary>
            public SqliteTmp()
            {
             
            }

            /// <summary>
            /// Runs once, before the first static member is used. It builds commonConn from
            /// GetConnectionString but leaves it closed; OpenSqlConnection opens it when a helper
            /// first needs it.
            /// </summary>
            static SqliteTmp()
            {
                
                if (commonConn == null)
                {
                    commonConn = new SQLiteConnection(GetConnectionString());
                                     
                }
               
            }

        #endregion

        #region 公开方法

          #region 连接状态

            /// <summary>
            /// 打开数据库连接
            /// </summary>
            public static void OpenSqlConnection()
            {
                // Callers need not check the state first, because a call on a connection that is
                // already open does nothing. Helpers call this after binding the command and
                // inside lockConn, so two threads cannot both start an open.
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
                // The connection is only closed, not disposed, when it is not already closed, so
                // the next operation opens it again. A connection that is already closed is left
                // as it is.
                if (commonConn != null && commonConn.State != ConnectionState.Closed)
                {
                    commonConn.Close();
                    
                }
                
                
            }

          #endregion

          #region 数据库操作

            /// <summary>
            /// 执行增，删，改操作
            /// </summary>
            /// <param name="cmdText">执行的sql</param>
            /// <param name="cmdParams">相关参数</param>
            /// <returns>受影响的行数</returns>
            public static int ExecuteNonQuery(string cmdText, SQLiteParameter[] cmdParams)
            {
                // The try only rethrows, so a failure reaches the caller. If execution throws, the
                // Parameters.Clear and Dispose calls below are skipped, while the lock statement
                // still releases lockConn.
                try
                {
                    lock (lockConn)
                    {
                        int val;
                        // A new command is built on every call and bound to the shared connection,
                        // so calls share only the connection and never command text or parameters.
                        SQLiteCommand cmd = new SQLiteCommand();
                        cmd.CommandType = CommandType.Text; 
                        cmd.Connection = commonConn;
                        OpenSqlConnection();   //打开数据库
                        PrepareCommand(cmd, cmdText, cmdParams);   //加载Command
                        val = cmd.ExecuteNonQuery();    //sqlite执行Insert delete update操作
                        // Detaches the caller's SQLiteParameter objects from this command before
                        // it is disposed.
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        return val;
                      
                    }
                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            /// <summary>
            /// 从查询结果集中返回第一个查询列
            /// </summary>
            /// <param name="cmdText">查询的SQL语句</param>
            /// <param name="cmdParams">相关参数</param>
            /// <returns>第一个查询的列值</returns>
            public static object ExecuteScalar(string cmdText, SQLiteParameter[] cmdParams)
            {
                try
                {
                    lock (lockConn)
                    {
                        // Follows the same sequence as ExecuteNonQuery: bind to the shared
                        // connection, open, load text and parameters, run, clear, dispose.
                        SQLiteCommand cmd = new SQLiteCommand();
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = commonConn;
                        OpenSqlConnection();   //打开数据库
                        PrepareCommand(cmd, cmdText, cmdParams);   //加载Command
                        // Gives the first column of the first row. As in ADO.NET generally, it is
                        // null when the query returns no rows and DBNull when that column's value
                        // is NULL.
                        object val = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        return val;

                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// 执行查询，返回游标
            /// </summary>
            /// <param name="cmdText">查询语句</param>
            /// <param name="cmdParams">相关参数</param>
            /// <returns>游标</returns>
            public static SQLiteDataReader ExecuteReader(string cmdText, SQLiteParameter[] cmdParams)
            {
                try
                {
                    // lockConn serialises this with the other helpers on the shared connection.
                    lock (lockConn)
                    {
                        SQLiteCommand cmd = new SQLiteCommand();
                        cmd.CommandType = CommandType.Text; 
                        cmd.Connection = commonConn;
                        OpenSqlConnection();   //打开数据库
                        PrepareCommand(cmd, cmdText, cmdParams);   //加载Command
                        // The returned reader stays tied to commonConn and is read by the caller
                        // after lockConn has been released on return.
                        SQLiteDataReader val = cmd.ExecuteReader();    //sqlite查询语句生成记录集
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        return val;
                       
                    }
                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// 执行Sql文的一个查询
            /// </summary>
            /// <param name="cmdText">要执行的查询语句</param>
            /// <param name="cmdParams">执行的参数</param>
            /// <returns>始终返回null</returns>
            public static SQLiteDataReader ExecuteResultSet(string cmdText, SQLiteParameter[] cmdParams)
            {
                return null;
            }

            /// <summary>
            /// 加载Command
            /// </summary>
            /// <param name="cmd"></param>
            /// <param name="cmdText"></param>
            /// <param name="cmdParams"></param>
            private static void PrepareCommand(SQLiteCommand cmd, string cmdText, params SQLiteParameter[] cmdParams)
            {
                // Because the parameter is declared params, callers may pass null or nothing; in
                // that case only the text is set. Otherwise parameters are added in array order.
                cmd.CommandText = cmdText;
                if (cmdParams != null)
                {
                    foreach (SQLiteParameter param in cmdParams)
                    {
                        cmd.Parameters.Add(param);
                    }
                }
            }

          #endregion

          #region 数据库数据获取

           /// <summary>
        /// 从数据库连接中读取超过一张表的数据
        /// </summary>
        /// <param name="cmdTexts">执行读取数据的语句</param>
        /// <param name="tableNames">提取数据集中为每张表提供的表名</param>
        /// <returns>返回指定表名的数据集</returns>
        public static DataSet GetDataSet(string[] cmdTexts, string[] tableNames)
        {
            // ds stays null unless the two arrays have the same length. For example, two queries
            // with three table names return null and run no query.
            DataSet ds = null;
            try
            {
                lock (lockConn)
                {
                    if (cmdTexts.Length == tableNames.Length)
                    {
                        //实例化DataSet
                        ds = new DataSet();
                        SQLiteDataAdapter dataAdapter2 = new SQLiteDataAdapter();
                        // Query i fills table tableNames[i]. If two entries have the same name,
                        // Fill adds the second query's rows to the table already in the DataSet.
                        // Empty arrays give an empty DataSet.
                        for (int i = 0; i < cmdTexts.Length; i++)
                        {
                            // Disposes the command from the previous pass before a new one
                            // replaces it; the last command is not replaced inside the loop.
                            if (dataAdapter2.SelectCommand != null)
                            {
                                dataAdapter2.SelectCommand.Dispose();
                            }
                            //设置CommandText
                            dataAdapter2.SelectCommand = new SQLiteCommand(cmdTexts[i], commonConn);
                            
                                // Opening sits inside the loop so that each Fill finds the
                                // connection open.
                                OpenSqlConnection();   //打开数据库                           
                            
                            //设置DataAdapter
                            dataAdapter2.Fill(ds, tableNames[i]);
                        }
                        dataAdapter2.Dispose();

                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return ds;
        }

        /// <summary>
        /// 从数据库连接中读取数据
        /// </summary>
        /// <param name="querySql">要执行读取数据的语句</param>
        /// <param name="tableName">转换的数据表的名称</param>
        /// <returns>返回指定表名的数据表</returns>
        public static DataTable GetDataTable(string querySql, string tableName)
        {
            DataTable dt = null;
            try
            {
                lock (lockConn)
                {
                    //实例化DataTable
                    dt = new DataTable();
                    // The caller's name is set before the fill, so the returned table carries it
                    // whatever the query's source table is called.
                    dt.TableName = tableName;
                  
                    SQLiteDataAdapter dataAdapter2 = new SQLiteDataAdapter();
                    //设置CommandText
                    dataAdapter2.SelectCommand = new SQLiteCommand(querySql, commonConn);
                    OpenSqlConnection();   //打开数据库
                    //设置DataAdapter
                    dataAdapter2.Fill(dt);
                    dataAdapter2.Dispose();


                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return dt;
        }

        #endregion

         #region 数据库连接

         
             /// <summary>
            /// 清除存储的Connection数据源
            /// </summary>
            public static void ClearConnectionString()
            {
                // Only the stored string is reset. commonConn keeps the string it was built with,
                // and the next GetConnectionString call stores a new value.
                connectionString = null;
            }   

            /// <summary>
            /// 分析连接字符串
            /// 提取出字符串中的连接字符串
            /// </summary>
            /// <returns>返回连接字符串</returns>
            public static string GetConnectionString()
            {
                //连接字符串
               
                string dbPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), USEDABASE);

                // The path is wrapped in double quotes, so folders with spaces stay intact. For
                // example, a folder named "My App" gives Data Source ="My App\AGT_MAIN.db.bak"
                // with the full folder path in front.
                string strConnect = string.Format("Data Source =\"{0}\"", dbPath);

                // Each call rebuilds the string and overwrites the stored copy, so the returned
                // value always comes from the current assembly location.
                connectionString = strConnect;

                return connectionString;
            }
       
         #endregion

         
          

         #region 数据库数据清理

            private static void CreateDataBase()
            { 
                try
                {
                    IList sqlList = GetCreateDataBaseTableSql();                 
                    string createSql = null;
                    for (int i = 0; i < sqlList.Count; i++)
                    {
                        createSql = sqlList[i].ToString();
                     
                        ExecuteNonQuery(createSql, null);
                        
                       
                      
                    }
                  
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

             

            /// <summary>
            /// 创建表SQL语名
            /// </summary>
            /// <returns></returns>

              private static IList GetCreateDataBaseTableSql()
              {
                  IList createTableSql = new ArrayList();


                    //汽车锁号时间清单
                  
                    createTableSql.Add(@"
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
                )"
                      );

                    //系统登陆用户帐号
                    createTableSql.Add(@"
               CREATE TABLE OasUser
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [UserID]   [nvarchar] (30) Not NULL,
                       [UserName] [nvarchar] (30) Not NULL,
                       [Password] [nvarchar] (50) Not NULL,	  
                       [Gs]       [nvarchar] (100) Not NULL,                                              
	                                               
                       constraint PK_From primary key  ([ID])
                     )"

                     );

                    //系统登陆公司
                    createTableSql.Add(@"
               CREATE TABLE Gs
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GsID] [nvarchar] (50)   NOT NULL,                      
	                   [GsName] [nvarchar] (80) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )"
                     );

               
                  

                  //扫描记录登记信息
                  createTableSql.Add(@"                                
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
                )"
                     );

                //班次类型
                     createTableSql.Add(@"
               CREATE TABLE ClassType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ClassCode] [nvarchar] (20)  NOT NULL,                      
	                   [ClassName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )"
                     );

                    //物品类型
                     createTableSql.Add(@"
               CREATE TABLE GoodsType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [GoodsCode] [nvarchar] (20)  NOT NULL,                      
	                   [GoodsName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )"
                     );

              //问题类型
                     createTableSql.Add(@"
               CREATE TABLE ProblemType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ProblemCode] [nvarchar] (20)  NOT NULL,                      
	                   [Problem]     [nvarchar] (100) Not NULL, 
                       [UseType]     [nvarchar] (2) Not NULL,                                       
                       constraint PK_From primary key  ([ID])
                     )"
                     );


                     //扫描类型
                     createTableSql.Add(@"
               CREATE TABLE ScanType
                    (
	                   [ID] [int] IDENTITY(1,1) NOT NULL,  
                       [ScanCode] [nvarchar] (20)  NOT NULL,                      
	                   [ScanTypeName] [nvarchar] (30) Not NULL,                                           
                       constraint PK_From primary key  ([ID])
                     )"
                     );

                return createTableSql;
              }

           /// <summary>
             /// 清空数据库表的内容 tableNames表名 strCond条件
               /// </summary>
             public static  void  ClearDataBase(string []tableNames, string[] strConds)
             {
                 // An empty table list returns at once, before a lock is taken or a transaction is
                 // opened.
                 if (tableNames.Length <= 0) return;              
                 
                 // lockConn is held for the whole transaction, so no other thread's command joins it.
                 lock (lockConn)
                 if (commonConn != null)
                 {
                     // The lock covers the whole if statement. Each ExecuteNonQuery call below
                     // takes lockConn again on the same thread; C# locks are re-entrant, so this
                     // does not block.
                     string clearSql = null;
                     OpenSqlConnection();   //打开数据库 
                     // SQLite transactions belong to the connection, so deletes sent through
                     // ExecuteNonQuery on commonConn while this transaction is open are covered by
                     // its commit or rollback.
                     SQLiteTransaction sqlTransaction = commonConn.BeginTransaction();
                    
                     try
                     {
                         //在获取数据时清空数据库
                         for (int i = 0; i < tableNames.Length; i++)
                         {
                             //清理同步表
                             if (tableNames[i] != null && tableNames[i].Trim().Length > 0)
                             {

                                 //表有条件有就清空条件

                                 if (strConds != null && strConds.Length > 0)
                                 {
                                     // strConds[i] is the WHERE text for tableNames[i]. If
                                     // strConds is null or has no entries, every table is emptied
                                     // completely.
                                     clearSql = "delete from " + tableNames[i] + " where " + strConds[i];

                                 }

                                 //表无条件就全清空
                                 else
                                 {
                                     // The index i pairs names with conditions even when a blank
                                     // name is skipped. For example, {"A","B"} with {"x=1","y=2"}
                                     // gives "delete from A where x=1" and then "delete from B
                                     // where y=2".
                                     clearSql = "delete from " + tableNames[i];
                                 }

                                 ExecuteNonQuery(clearSql, null);
                             }
                         }

                     
                         // The commit runs only after every delete has succeeded, so the tables
                         // are cleared together or not at all.
                         sqlTransaction.Commit();
                     }
                     catch (Exception e)
                     {


                         if (commonConn != null)
                         {
                             // Undoes any deletes that already ran in this call. The original
                             // exception is then rethrown to the caller.
                             sqlTransaction.Rollback();
                         }

                        
                         throw e;
                     
                     }
                     finally
                     {
                         // Runs after both the commit path and the rollback path, so the
                         // transaction object is released in either case.
                         sqlTransaction.Dispose();
                     }
                 }
             }

         #endregion

       #endregion

	       
      }
  
  }
