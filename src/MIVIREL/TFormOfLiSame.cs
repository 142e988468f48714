/*
 * Downloads reference data from a server database into local SQLite tables through a form, and
 * records when the last successful download started. On load the form reads the newest row of
 * SYSMAINUPDATE to get that time. The start button then fills units and goods categories by
 * emptying and refilling their local tables. Customers and goods are updated only where the
 * server's update time is later than that stored time. A goods change count over 2000 stops the
 * run before anything is stored and sends the user to the offline package instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace MIVIREL
{
	public class TFormOfLiSame : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Label label1;
		private System.Threading.Thread _receiveThread;
		private bool TransFileFlag = false;

		/// <summary>
		/// Lower bound for the incremental customer and goods queries. It is set by the load
		/// handler and by a successful download, always in "yyyy-MM-dd HH:mm:ss" form.
		/// </summary>
		string RemLastTime="";
		/// <summary>
		/// Path of MSPRO.INI in the folder holding the executing assembly's first module.
		/// </summary>
		string inifilename = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\MSPRO.INI";

		private string recvfilename = "";
		private System.IO.FileStream fsRecv;
		private string SavePassFile="";
		private int nPercent;
		private System.Windows.Forms.Panel panel5;
		private PDADemo.GradientButton gradientButton1;
		private PDADemo.GradientButton gradientButton2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelup;
		private System.Windows.Forms.ProgressBar myProgressControl;
		private System.Windows.Forms.Label lblStatus;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		public TFormOfLiSame()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// Makes a value fit inside a quoted SQL literal by doubling each single quote, so "it's"
		/// becomes "it''s". A null value gives "".
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null)
				return "";
			return value.Replace("'","''");
		}

		/// <summary>
		/// Returns the value bare when it parses as a decimal in invariant culture, and as a
		/// quoted, escaped literal otherwise. For example, "12.5" stays 12.5, while "O'Neil"
		/// becomes 'O''Neil'. Null and "" both become '', because TryParse fails on them.
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			if(value!=null && decimal.TryParse(value,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out number))
				return value;
			return "'" + SqlText(value) + "'";
		}

		/// <summary>
		/// The first column of the row with the highest DBID is taken as the last update time. The
		/// fallback "2000-01-01 00:00:01" is used when the reader is null, has no row, or returns
		/// an empty value, so the first download fetches everything newer than that.
		/// </summary>
		private void TFormOfLiSame_Load(object sender, System.EventArgs e)
		{
			radioButton1.Checked=true;

			string sql="Select * From SYSMAINUPDATE Order by DBID Desc Limit 1";
			System.Data.SQLite.SQLiteDataReader datareader=System.Data.SQLite.SqliteHelper.ExecuteReader(sql,null);
			if(datareader!=null)
			{
				if(datareader.Read())
				{
					string LastTime=datareader[0].ToString();
					if(LastTime.Length>0)
					{
						RemLastTime=LastTime;
					}
					else
					{
						RemLastTime="2000-01-01 00:00:01";
					}
				}
				else
				{
					RemLastTime="2000-01-01 00:00:01";
				}
				// The reader is closed only on the branch where it was obtained.
				datareader.Close();
			}
			else
			{
				RemLastTime="2000-01-01 00:00:01";
			}
			label1.Text="最后更新时间：" + RemLastTime;
		}

		private void gradientButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Replaces CJQ_UNITLIST with the server's active units (UStopFlag=0) in UID order. It
		/// returns -1 on a connection or insert failure and 1 otherwise, including when the dataset
		/// is null and the local table is left as it was.
		/// </summary>
		private int CreateBasicUnitList()
		{
			string sql="Select UNumCode,UName,USHINAME,USHIRATE From MS_UnitList Where UStopFlag=0 Order by UID";
			string[] strSQL=new string[1];
			string[] Reslt=new string[1];
			DataSet dataset=null;
			strSQL[0]=sql;
			Reslt[0]="DownResult1";
			try
			{
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
			}
			catch
			{
				MessageBox.Show("无网络或者数据库连接失败");
				return -1;
			}			
			
			
			if(dataset!=null)
			{
				// Everything is deleted first, so a failed insert further on leaves the table
				// holding only the rows inserted before it.
				string SQL1="Delete From CJQ_UNITLIST";
				System.Data.SQLite.SqliteHelper.ExecuteNonQuery(SQL1,null);
				
				DataRowCollection DtRws=dataset.Tables["DownResult1"].Rows;
				int iCount=DtRws.Count;
				string SQL2="";
				for(int i=0;i<iCount;i++)
				{
					System.Data.DataRow DtRw=DtRws[i];
					SQL2="Insert Into CJQ_UNITLIST(UNumCode,UName,USHINAME,USHIRATE)Values('" + 
						SqlText(DtRw["UNumCode"].ToString()) + "','" + 
						SqlText(DtRw["UName"].ToString()) + "','" + 						
						SqlText(DtRw["USHINAME"].ToString()) + "','" + 						
						SqlText(DtRw["USHIRATE"].ToString()) + "')";
					
					try
					{
						System.Data.SQLite.SqliteHelper.ExecuteNonQuery(SQL2,null);
					}
					catch
					{
						MessageBox.Show(i.ToString() + "    " + 
							DtRw["UName"].ToString());
						return -1;
					}
					// i is zero-based, so 3 rows show 0/3, 1/3 and 2/3.
					label2.Text="更新：" + i.ToString() + "/" + iCount.ToString();
					label2.Refresh();
				}

				label2.Text="";
				label2.Refresh();
			}						
			return 1;
		}

		/// <summary>
		/// Same delete-then-insert replacement as the unit list, into CJQ_GOODTYPELIST. RLILU is
		/// forced to 0 on the server when it is null, and every value, numbers included, is stored
		/// as quoted text.
		/// </summary>
		private int CreateBasicGoodTypeList()
		{
			string sql="Select RTypeName,RTypeCode,SSui,ISNULL(RLILU,0)As RLILU From MS_GoodTypeList Left Join MS_SUILIST On RTypeSui=SCode Order by RID ";
			string[] strSQL=new string[1];
			string[] Reslt=new string[1];
			DataSet dataset=null;
			strSQL[0]=sql;
			Reslt[0]="DownResult1";
			try
			{
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
			}
			catch
			{
				MessageBox.Show("无网络或者数据库连接失败");
				return -1;
			}			
			
			if(dataset!=null)
			{
				string SQL1="Delete From CJQ_GOODTYPELIST";
				System.Data.SQLite.SqliteHelper.ExecuteNonQuery(SQL1,null);
				
				DataRowCollection DtRws=dataset.Tables["DownResult1"].Rows;
				int iCount=DtRws.Count;
				string SQL2="";
				for(int i=0;i<iCount;i++)
				{
					System.Data.DataRow DtRw=DtRws[i];
					SQL2="Insert Into CJQ_GOODTYPELIST(RTypeName,RTypeCode,SSui,RLILU)Values('" + 
						SqlText(DtRw["RTypeName"].ToString()) + "','" + 
						SqlText(DtRw["RTypeCode"].ToString()) + "','" + 						
						SqlText(DtRw["SSui"].ToString()) + "','" + 						
						SqlText(DtRw["RLILU"].ToString()) + "')";
					
					try
					{
						System.Data.SQLite.SqliteHelper.ExecuteNonQuery(SQL2,null);
					}
					catch
					{
						MessageBox.Show(i.ToString() + "    " + 
							DtRw["RTypeName"].ToString());
						return -1;
					}
					label2.Text="更新：" + i.ToString() + "/" + iCount.ToString();
					label2.Refresh();
				}

				label2.Text="";
				label2.Refresh();
			}			
			
			return 1;

		}

		/// <summary>
		/// Incremental update: it first counts customers whose TUpdateTime is after RemLastTime,
		/// and fetches the rows only when that count is above 0. It returns 1 when nothing changed.
		/// </summary>
		private int CreateBasicCustomList()
		{
			string sql="Select Count(*) From MS_CUSTOMLIST Where TUpdateTime>'" + SqlText(RemLastTime) + "'";
			string sql2="Select TNumCode,TName,TNameJian,TPerson,TAddress,TCardNum,TCurrentMoney From MS_CUSTOMLIST Where TUpdateTime>'" + SqlText(RemLastTime) + "'";
			int iCount=0;

			string[] strSQL=new string[1];
			string[] Reslt=new string[1];
			DataSet dataset=null;
			strSQL[0]=sql;
			Reslt[0]="DownResult1";
			try
			{
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
			}
			catch
			{
				MessageBox.Show("无网络或者数据库连接失败");
				return -1;
			}			
			
			if(dataset!=null)
			{
				DataRowCollection DtRws=dataset.Tables["DownResult1"].Rows;
				// Count(*) always returns one row, so row 0 holds the count.
				DataRow DtRw=DtRws[0];
				iCount=Convert.ToInt32(DtRw[0].ToString());
				label2.Text="更新：" + iCount.ToString();
				label2.Refresh();
			}
			if(iCount>0)
			{
				strSQL[0]=sql2;
				Reslt[0]="DownResult2";
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
				if(dataset!=null)
				{
					DataRowCollection DtRws=dataset.Tables["DownResult2"].Rows;
					int iCount2=DtRws.Count;
					string strNumCode="";
					string sqlDel="";
					string sqlIns="";
					for(int i=0;i<iCount2;i++)
					{
						DataRow DtRw=DtRws[i];
						strNumCode=DtRw["TNumCode"].ToString();
						// Each changed customer's old row is removed by TNumCode before the
						// insert, so an update replaces the record instead of adding a duplicate.
						sqlDel="Delete From CJQ_CUSTOMLIST Where TNumCode=" + SqlNumber(strNumCode);
						System.Data.SQLite.SqliteHelper.ExecuteNonQuery(sqlDel,null);
						sqlIns="Insert Into CJQ_CUSTOMLIST(TNumCode,TName,TNameJian,TPerson,TAddress,TCardNum,TCurrentMoney)Values('" + 
							SqlText(DtRw["TNumCode"].ToString()) + "','" + 
							SqlText(DtRw["TName"].ToString()) + "','" + 							
							SqlText(DtRw["TNameJian"].ToString()) + "','" + 							
							SqlText(DtRw["TPerson"].ToString()) + "','" + 							
							SqlText(DtRw["TAddress"].ToString()) + "','" + 							
							SqlText(DtRw["TCardNum"].ToString()) + "','" + 							
							SqlText(DtRw["TCurrentMoney"].ToString()) + "')";
						try
						{
							System.Data.SQLite.SqliteHelper.ExecuteNonQuery(sqlIns,null);
						}
						catch
						{
							MessageBox.Show(i.ToString() + "    " + 
								DtRw["TNumCode"].ToString());
							return -1;
						}
						// The denominator is the count from the first query, not the number of
						// rows actually fetched.
						label2.Text="更新：" + i.ToString() + "/" + iCount.ToString();
						label2.Refresh();

					}
					label2.Text="";
					label2.Refresh();
				}
			}
			
			return 1;
		}

		/// <summary>
		/// Works like the customer update, against MS_VIEW_GOODLISTINFO and CJQ_GOODLIST. It
		/// returns the count itself when more than 2000 goods changed and downloads nothing in that
		/// case, so 2000 still proceeds and 2001 returns 2001.
		/// </summary>
		private int CreateBasicGoodList()
		{
			string sql="Select Count(*) From MS_GOODLIST Where GUpdateTime>'" + SqlText(RemLastTime) + "'";
			string sql2="Select GID,GSui,GBarcode,GNameX,GNameJian,GPrice,GSalePrice,GHuiPrice,GPiPrice,GRuler,GType,GProduct,RTypeName,UName,UShiName,ISNULL(UShiRate,0) as UShiRate,GUpdateTime From MS_VIEW_GOODLISTINFO Where GUpdateTime>'" + SqlText(RemLastTime) + "'";
			int iCount=0;
			string[] strSQL=new string[1];
			string[] Reslt=new string[1];
			DataSet dataset=null;
			iCount = 0;
			strSQL[0]=sql;
			Reslt[0]="DownResult3";
			try
			{
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
			}
			catch
			{
				MessageBox.Show("无网络或者数据库连接失败");
				return -1;
			}			
			
			if(dataset!=null)
			{

				DataRowCollection DtRws=dataset.Tables["DownResult3"].Rows;
				DataRow DtRw=DtRws[0];
				iCount=Convert.ToInt32(DtRw[0].ToString());
				label2.Text="更新：" + iCount.ToString();
				label2.Refresh();
				if(iCount>2000)
					return iCount;
			}
			
			
			if(iCount>0)
			{
				strSQL[0]=sql2;
				Reslt[0]="DownResult4";
				dataset=PDADemo.SQLServer.GetDataSet(strSQL,Reslt);
				if(dataset!=null)
				{
					DataRowCollection DtRws=dataset.Tables["DownResult4"].Rows;
					int iCount2=DtRws.Count;
					string strNumCode="";
					string sqlDel="";
					string sqlIns="";
					for(int i=0;i<iCount2;i++)
					{
						DataRow DtRw=DtRws[i];
						strNumCode=DtRw["GID"].ToString();
						// GID goes through SqlNumber, so a numeric id is compared unquoted.
						sqlDel="Delete From CJQ_GOODLIST Where GID=" + SqlNumber(strNumCode);
						System.Data.SQLite.SqliteHelper.ExecuteNonQuery(sqlDel,null);
						// Numeric columns go through SqlNumber and text columns through SqlText. A
						// price of "9.5" is written as 9.5, while a non-numeric price is written
						// as quoted text.
						sqlIns="Insert Into CJQ_GOODLIST(GID,GSui,GBarcode,GNameX,GNameJian,GPrice,GSalePrice,GHuiPrice,GPiPrice,GRuler,GType,GProduct,RTypeName,UName,UShiName,UShiRate,GUpdateTime)Values(" + 
							SqlNumber(DtRw["GID"].ToString()) + "," + 
							SqlNumber(DtRw["GSui"].ToString()) + ",'"  + 							
							SqlText(DtRw["GBarcode"].ToString()) + "','"  + 							
							SqlText(DtRw["GNameX"].ToString()) + "','"  + 							
							SqlText(DtRw["GNameJian"].ToString()) + "',"  + 							
							SqlNumber(DtRw["GPrice"].ToString()) + ","  + 							
							SqlNumber(DtRw["GSalePrice"].ToString()) + ","  + 							
							SqlNumber(DtRw["GHuiPrice"].ToString()) + ","  + 							
							SqlNumber(DtRw["GPiPrice"].ToString()) + ","  + 							
							SqlNumber(DtRw["GRuler"].ToString()) + ",'"  + 							
							SqlText(DtRw["GType"].ToString()) + "','"  + 							
							SqlText(DtRw["GProduct"].ToString()) + "','"  + 																		
							SqlText(DtRw["RTypeName"].ToString()) + "','"  + 							
							SqlText(DtRw["UName"].ToString()) + "','"  + 							
							SqlText(DtRw["UShiName"].ToString()) + "',"  + 							
							SqlNumber(DtRw["UShiRate"].ToString()) + ",'" + 
							SqlText(DtRw["GUpdateTime"].ToString()) + 
							"')";
												
						try
						{
							System.Data.SQLite.SqliteHelper.ExecuteNonQuery(sqlIns,null);
						}
						catch
						{
							MessageBox.Show(i.ToString() + "    " + 
								DtRw["GBarcode"].ToString());
							return -1;
						}
						label2.Text="更新：" + i.ToString() + "/" + iCount.ToString();
						label2.Refresh();
					}
					label2.Text="";
					label2.Refresh();
				}
			}
			return 1;
		}

		private void ReceiveMsg()
		{
			
		}
		/// <summary>
		/// Queues UpdateUI onto the form's UI thread with BeginInvoke, so it can be called from
		/// another thread and returns before the labels change.
		/// </summary>
		public void ShowProgress(string msg,int percentDone)
		{
			MyProgressEvents e=new MyProgressEvents(msg,percentDone);
			object[] args={this,e};
			BeginInvoke(new MyProgressEventsHandler(UpdateUI),args);
		}
		/// <summary>
		/// Carries a status message and a percentage to UpdateUI.
		/// </summary>
		public class MyProgressEvents:EventArgs
		{
			public string Msg;
			public int PercentDone;
			public MyProgressEvents(string msg,int per)
			{
				Msg=msg;
				PercentDone=per;
			}
		}
		
		private delegate void MyProgressEventsHandler(object sender,MyProgressEvents e);

		/// <summary>
		/// PercentDone must lie within the progress bar's Minimum..Maximum range, which is 0..100
		/// unless changed, or setting Value throws ArgumentOutOfRangeException.
		/// </summary>
		private void UpdateUI(object sender,MyProgressEvents e)
		{
			lblStatus.Text=e.Msg;
			myProgressControl.Value=e.PercentDone;
			this.Refresh();
		}		
		public static bool IsRightIP(string ip)
		{
			if( System.Text.RegularExpressions.Regex.IsMatch(ip,"[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}") == true)
			{
				string[] s=ip.Split('.');
				if(s.Length==4)
				{
					if(int.Parse(s[0])<256&&int.Parse(s[1])<256 &int.Parse(s[2])<256 &int.Parse(s[3])<256)
					{
						return true;
					}
					else 
					{
						return false;
					}
				}
				else 
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Downloads units, categories, then the customers and goods changed since RemLastTime,
		/// stopping at the first failure. On success the time the download started becomes the new
		/// last update time.
		/// </summary>
		private void gradientButton1_Click(object sender, System.EventArgs e)
		{
			// The time is captured before any download, so records changed while the download runs
			// are still newer than the stored time on the next run.
			string StartTime=string.Format("{0:yyyy-MM-dd HH:mm:ss}",DateTime.Now);
			// The || short-circuits, so a later list is not attempted once an earlier one returns
			// something other than 1.
			if(CreateBasicUnitList()!=1 || CreateBasicGoodTypeList()!=1 || CreateBasicCustomList()!=1)
			{
				return;
			}
			int iGoods=CreateBasicGoodList();
			if(iGoods<0)
			{
				return;
			}
			// CreateBasicGoodList returns 1 on success, so any larger value is the over-2000
			// change count. No update time is stored in that case, and the next run fetches the
			// same changes.
			if(iGoods>1)
			{
				MessageBox.Show("商品更新数量为" + iGoods.ToString() + "，超过2000，请用同步离线包下载");
				return;
			}
			// Stored as a parameter, and it becomes the row the load handler reads next time.
			System.Data.SQLite.SqliteHelper.ExecuteNonQuery("Insert Into SYSMAINUPDATE(UpdateTime)Values(@UpdateTime)",
				new System.Data.SQLite.SQLiteParameter[] { new System.Data.SQLite.SQLiteParameter("@UpdateTime",StartTime) });
			RemLastTime=StartTime;
			label1.Text="最后更新时间：" + RemLastTime;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out the controls. Both radio buttons and labelup are created hidden, and the two
		/// panel buttons are wired to the download and close handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.gradientButton1 = new PDADemo.GradientButton();
			this.gradientButton2 = new PDADemo.GradientButton();
			this.label2 = new System.Windows.Forms.Label();
			this.labelup = new System.Windows.Forms.Label();
			this.myProgressControl = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(18, 16);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(206, 20);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "差异数据同步（时间短）";
			this.radioButton1.Visible = false;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(18, 42);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(206, 20);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = false;
			this.radioButton2.Text = "所有数据同步（时间长）";
			this.radioButton2.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(221, 20);
			this.label1.Text = "最后更新时间";			
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)),((System.Byte)(128)),((System.Byte)(255)));
			this.panel5.Controls.Add(this.gradientButton1);
			this.panel5.Controls.Add(this.gradientButton2);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(0, 415);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(638, 40);			
			// 
			// gradientButton1
			// 
			this.gradientButton1.Location = new System.Drawing.Point(3, 2);
			this.gradientButton1.Name = "gradientButton1";
			this.gradientButton1.Size = new System.Drawing.Size(83, 38);
			this.gradientButton1.TabIndex = 121;
			this.gradientButton1.Text = "开始下载";
			this.gradientButton1.Click += new System.EventHandler(this.gradientButton1_Click);
			// 
			// gradientButton2
			// 
			this.gradientButton2.Location = new System.Drawing.Point(160, 2);
			this.gradientButton2.Name = "gradientButton2";
			this.gradientButton2.Size = new System.Drawing.Size(76, 37);
			this.gradientButton2.TabIndex = 122;
			this.gradientButton2.Text = "取消";
			this.gradientButton2.Click += new System.EventHandler(this.gradientButton2_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(206, 20);
			// 
			// labelup
			// 
			this.labelup.ForeColor = System.Drawing.Color.Red;
			this.labelup.Location = new System.Drawing.Point(3, 105);
			this.labelup.Name = "labelup";
			this.labelup.Size = new System.Drawing.Size(196, 69);
			this.labelup.Text = "正在同步离线包，请等待，如果用WIFI同步，一般在2分钟以内";
			this.labelup.Visible = false;
			// 
			// myProgressControl
			// 
			this.myProgressControl.Location = new System.Drawing.Point(3, 166);
			this.myProgressControl.Name = "myProgressControl";
			this.myProgressControl.Size = new System.Drawing.Size(221, 29);			
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(3, 198);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(221, 20);			
			// 
			// TFormOfLiSame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)),((System.Byte)(255)),((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.myProgressControl);
			this.Controls.Add(this.labelup);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TFormOfLiSame";
			this.Text = "离线包下载";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.TFormOfLiSame_Load);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
