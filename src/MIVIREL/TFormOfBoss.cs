/*
 * Turns a chosen date range into sales reports shown in message boxes. The combo box choice
 * becomes two text bounds, StartDate and EndDate, which are kept in fields and spliced into every
 * report query. Each button click runs one or more SQL queries through
 * PDADemo.AppConfig.PublicGetStrBySQL and formats the figures. Replies are handled as text: "NULL"
 * and "ERROR" are tested first, and otherwise the fields are split on '|' and read by position, so
 * a query's column order and its index reads must stay matched. Escape or the return button closes
 * the form.
 */
using System;
using System.Windows.Forms;
using PDADemo;
using System.Security.Cryptography;

namespace MIVIREL
{
    public partial class TFormOfBoss : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lower bound of the report range, as yyyy-MM-dd HH:mm:ss text; set on load and on each
        /// combo change, then read by every query that filters by date.
        /// </summary>
        private string StartDate = "";
        /// <summary>
        /// Upper bound, always the 23:59:59 end of a day, so Between includes the whole last day.
        /// </summary>
        private string EndDate = "";

        public TFormOfBoss()
        {
            InitializeComponent();
        }

        private void TFormOfBoss_Load(object sender, EventArgs e)
        {
            // Selects the first entry, today; the two lines below set the same today range that
            // the change handler gives for index 0, so queries have bounds before the user picks
            // anything.
            this.comboBox2.SelectedIndex = 0;
            this.StartDate = (string.Format("{0:yyyy-MM-dd}", DateTime.Now) + " 00:00:00");
            this.EndDate = (string.Format("{0:yyyy-MM-dd}", DateTime.Now) + " 23:59:59");
        }

        /// <summary>
        /// Maps the selected entry to a range. Each branch builds a day start at 00:00:00 and a day
        /// end at 23:59:59 from the date alone. An index outside 0 to 7, such as -1 when nothing is
        /// chosen, matches no branch and leaves the previous range in place.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBox2.SelectedIndex == 0)
            {
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", System.DateTime.Now) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", System.DateTime.Now) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 1)
            {
                // Yesterday only: both bounds use the same date one day back.
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-1)) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-1)) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 2)
            {
                // Runs from three days back to the end of today, so four calendar days; if today
                // is the 10th, the range covers the 7th at 00:00:00 to the 10th at 23:59:59.
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-3)) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", System.DateTime.Now) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 3)
            {
                // Seven days back through the end of today, eight calendar days in all.
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-7)) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", System.DateTime.Now) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 4)
            {
                // Thirty days back through the end of today.
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-30)) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 5)
            {
                // First day of the current month: the yyyy-MM format supplies the year and month,
                // and the literal "-01" supplies the day.
                this.StartDate = (System.String.Format("{0:yyyy-MM}", System.DateTime.Now) + "-01 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", System.DateTime.Now) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 6)
            {
                // A single day exactly seven days back, the same weekday last week.
                this.StartDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-7)) + " 00:00:00");
                this.EndDate = (System.String.Format("{0:yyyy-MM-dd}", DateTime.Now.Date.AddDays(-7)) + " 23:59:59");
            }
            if (this.comboBox2.SelectedIndex == 7)
            {
                // The same day of the previous month; on the 29th to the 31st a shorter month gives
                // its last day, for example March 31st gives February 28th.
                string StrYearMon_Prev = System.String.Format("{0:yyyyMMdd}", System.DateTime.Now.Date.AddMonths(-1));
                // Cuts the eight digits at positions 4 and 6 and joins them with dashes, giving
                // the yyyy-MM-dd form that the other branches produce.
                StrYearMon_Prev = StrYearMon_Prev.Substring(0, 4) + "-" + StrYearMon_Prev.Substring(4, 2) + "-" + StrYearMon_Prev.Substring(6, 2);
                this.StartDate = StrYearMon_Prev + " 00:00:00";
                this.EndDate = StrYearMon_Prev + " 23:59:59";
            }
        }

        /// <summary>
        /// Builds the sales summary from several queries over MS_SALE_MAIN in the range: returned
        /// bills (SDanFlag=3), sold bills (SDanFlag=0) with their payment sums, then counts of sold
        /// bills for each non-cash channel. Any "ERROR" reply stops at once with a message, so no
        /// partial summary is shown.
        /// </summary>
        private void gradientButton3_Click(object sender, System.EventArgs e)
        {


            //销售统计
            System.Double OutDanCount = 0.0;
            System.Double OutMoney = 0.0;

            System.String aAns = "";
            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;


            System.String SQLstr = "";
            //查出所有单据，退单
            SQLstr = "Select ISNULL(Count(SSaleDan),0),ISNULL(Sum(Cast(SSaleZheMoney AS numeric(20,2))),0) From MS_SALE_MAIN Where SDanFlag=3  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "'";
            // Only this first reply is tested for "NULL". Its two fields are the count and the
            // discounted total of return bills.
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                OutDanCount = 0;
                OutMoney = 0;
            }
            else
            {
                OutDanCount = System.Convert.ToDouble(allsplits[0]);
                OutMoney = System.Convert.ToDouble(allsplits[1]);
            }

            //非退单的统计数据
            System.Double InZDCount = 0.0;//单数
            System.Double InSuccesMoney = 0.0;//总金额
            System.Double InXJ = 0.0;//现金
            System.Double InJJK = 0.0;//签单
            System.Double InXYK = 0.0;//刷卡
            System.Double InSZK = 0.0;//手机支付
            System.Double OldHejiMoney = 0.0;//四舍五入前的金额
            System.Double InSF = 0.0;//四舍五入金额
            System.Double OverpaidMoney = 0.0; //收款超出折后金额的部分

            // Nine columns in fixed order, read below as fields 0 to 8: count, discounted total,
            // the cash, sign, card and mobile sums, the pre-rounding total, the rounding sum, and
            // the per-bill sum of all four payments minus the discounted amount.
            SQLstr = "Select ISNULL(Count(SSaleDan),0),ISNULL(Sum(Cast(SSaleZheMoney AS numeric(20,2))),0),ISNULL(Sum(ISNULL(SMoneyXJ,0)),0),ISNULL(Sum(ISNULL(SMoneyJJK,0)),0),ISNULL(Sum(ISNULL(SMoneyXYK,0)),0),ISNULL(Sum(ISNULL(SMoneySZK,0)),0), ISNULL(Sum(Cast(SOldSaleMoney AS numeric(20,2))),0),ISNULL(Sum(SFOURFIVE),0),ISNULL(Sum(ISNULL(SMoneyXJ,0)+ISNULL(SMoneyJJK,0)+ISNULL(SMoneyXYK,0)+ISNULL(SMoneySZK,0)-ISNULL(Cast(SSaleZheMoney AS numeric(20,2)),0) ),0) From MS_SALE_MAIN Where SDanFlag=0  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "'";
            aAns = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (aAns == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allcode = aAns;
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                InZDCount = 0;
                InSuccesMoney = 0;
                InXJ = 0;
                InJJK = 0;
                InXYK = 0;
                InSZK = 0;
                OldHejiMoney = 0;
                OverpaidMoney = 0;
                InSF = 0;
            }
            else
            {
                InZDCount = System.Convert.ToDouble(allsplits[0]);
                InSuccesMoney = System.Convert.ToDouble(allsplits[1]);
                InXJ = System.Convert.ToDouble(allsplits[2]);
                InJJK = System.Convert.ToDouble(allsplits[3]);
                InXYK = System.Convert.ToDouble(allsplits[4]);
                InSZK = System.Convert.ToDouble(allsplits[5]);
                OldHejiMoney = System.Convert.ToDouble(allsplits[6]);
                InSF = System.Convert.ToDouble(allsplits[7]);
                // OverpaidMoney is later taken off the cash line. For example, a bill discounted
                // to 95 and paid 100 in cash gives 5 here, so the cash line counts 95 for that
                // bill.
                OverpaidMoney = System.Convert.ToDouble(allsplits[8]);
            }



            //统计签单笔数
            System.Double InJJKCount = 0.0;//签单笔数
            // Counts sold bills with any sign payment. A bill split across several channels is
            // counted once in each channel it used, so the three channel counts can add up to more
            // than the bill count.
            SQLstr = "Select ISNULL(Count(SSaleDan),0) From MS_SALE_MAIN Where SDanFlag=0 And ISNULL(SMoneyJJK,0)>0  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "'";
            aAns = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (aAns == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allcode = aAns;
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                InJJKCount = 0;
            }
            else
            {
                InJJKCount = System.Convert.ToDouble(allsplits[0]);
            }

            System.Double InXYKCount = 0.0;//刷卡笔数
            SQLstr = "Select ISNULL(Count(SSaleDan),0) From MS_SALE_MAIN Where SDanFlag=0 And ISNULL(SMoneyXYK,0)>0  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "'";
            aAns = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (aAns == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allcode = aAns;
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                InXYKCount = 0;
            }
            else
            {
                InXYKCount = System.Convert.ToDouble(allsplits[0]);
            }


            System.Double InSZKCount = 0.0;//手机支付笔数
            SQLstr = "Select Count(SSaleDan) From MS_SALE_MAIN Where SDanFlag=0 And ISNULL(SMoneySZK,0)>0  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "'";
            aAns = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (aAns == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allcode = aAns;
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                InSZKCount = 0;
            }
            else
            {
                InSZKCount = System.Convert.ToDouble(allsplits[0]);
            }
            // Assembles the text. Total bills adds returns and sales; takings is InSuccesMoney +
            // OutMoney; cash is InXJ + OutMoney - OverpaidMoney; non-cash is the sum of the sign,
            // card and mobile amounts.
            string ss = "共[" + string.Format("{0:0.00}", (OutDanCount + InZDCount))
                + "]张单据\n退单共[" + string.Format("{0:0}", OutDanCount)
                + "]张\n退款金额共[" + string.Format("{0:0.00}", OutMoney)
                + "]\n销售共[" + string.Format("{0:0}", InZDCount)
                + "]张\n销售金额共[" + string.Format("{0:0.00}", (OldHejiMoney))
                + "]\n实收营业额[" + string.Format("{0:0.00}", (InSuccesMoney + OutMoney))
                + "]\n共刷卡支付[" + string.Format("{0:0}", InXYKCount)
                + "]次\n签单支付[" + string.Format("{0:0}", InJJKCount)
                + "]次\n手机支付[" + string.Format("{0:0}", InSZKCount)
                + "]次\n\n现金支付累计[" + string.Format("{0:0.00}", (InXJ + OutMoney - OverpaidMoney))
                + "]\n非现金支付累计[" + string.Format("{0:0.00}", (InJJK + InXYK + InSZK))
                + "]\n刷卡支付款[" + string.Format("{0:0.00}", InXYK)
                + "]\n手机支付款[" + string.Format("{0:0.00}", InSZK)
                + "]\n签单支付款[" + string.Format("{0:0.00}", InJJK)
                + "\n";
            System.Windows.Forms.MessageBox.Show(ss);
        }

        /// <summary>
        /// Lists sold quantity and discounted amount per category for sale bills in the range, with
        /// the most sold first.
        /// </summary>
        private void gradientButton1_Click(object sender, System.EventArgs e)
        {
            //查询分类情况

            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;

            System.String SQLstr = "";
            // A line whose bill has a discounted total of 0 adds 0 to the amount, but its quantity
            // still counts.
            SQLstr = "Select DPartName,Sum(DSaleCount)As SaleCount,Sum(Case When SSaleZheMoney=0 Then 0 Else Cast(DZheMoney AS numeric(20,2)) End) As ZheTotal From MS_Sale_Table Left Join ms_sale_main On dsaledan=ssaledan Where SDanFlag=0  And SSaleDate Between '" + StartDate + "' And '" + EndDate + "' Group by DGoodTypeCode,DPartName Order By SaleCount Desc ";
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }

            System.String tmp = "";
            System.String tmp1 = "";
            tmp = "分类名称   数量    金额        ";

            // The reply is flat, with three fields per row. At i=0 the header held in tmp is
            // flushed first, and after that every third field starts a new line. For fields
            // A,5,10,B,2,4 the result is the header, then "A 5 10", and, after the loop, "B 2 4".
            for (int i = 0; i < allsplits_c; i++)
            {
                if (i % 3 == 0)
                {
                    tmp1 = tmp1 + tmp + "\r\n";
                    tmp = "";
                }

                tmp = tmp + allsplits[i] + "    ";

            }
            // Adds the last row, which no later index flushes.
            tmp1 = tmp1 + tmp;
            System.Windows.Forms.MessageBox.Show(tmp1);
        }

        /// <summary>
        /// Sums the amount, paid and outstanding columns over MS_CUSTOMFLOW records whose balance
        /// is not zero; the &gt;= and &lt;= bounds are inclusive, like Between.
        /// </summary>
        private void gradientButton2_Click(object sender, System.EventArgs e)
        {
            //签单情况查询
            System.Double danMoney = 0.0;//单据金额
            System.Double yifu = 0.0;//已付金额
            System.Double shangqian = 0.0;//尚欠金额

            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;

            System.String SQLstr = "";
            SQLstr = "Select ISNULL(Sum(CFDanMoney),0),ISNULL(SUM(CFSendMoney),0),ISNULL(SUM(CFLeftMoney),0) From MS_CUSTOMFLOW Where ISNULL(CFLEFTMONEY,0)<>0  And CFDanDate>='" + StartDate + "' And CFDanDate<='" + EndDate + "'";
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            // Fields 0 to 2 follow the order of the three sums in the select.
            danMoney = System.Convert.ToDouble(allsplits[0]);
            yifu = System.Convert.ToDouble(allsplits[1]);
            shangqian = System.Convert.ToDouble(allsplits[2]);
            System.String tmp = "单据金额：" + string.Format("{0:0.00}", danMoney) + "\n已付金额：" + string.Format("{0:0.00}", yifu) + "\n尚欠金额：" + string.Format("{0:0.00}", shangqian);
            System.Windows.Forms.MessageBox.Show(tmp);
        }

        /// <summary>
        /// Reports the total value of MS_SALEGUIJI lines with a negative quantity, as count times
        /// price for each line, within the range by GJOPTDate.
        /// </summary>
        private void gradientButton4_Click(object sender, System.EventArgs e)
        {
            System.Double outMoney = 0.0;

            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;

            System.String SQLstr = "";
            SQLstr = "Select ISNULL(SUM(GJSaleCount*GJSalePrice),0) From MS_SALEGUIJI Where GJSaleCount<0  And GJOPTDate Between '" + StartDate + "' And '" + EndDate + "'";
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            outMoney = System.Convert.ToDouble(allsplits[0]);
            System.String tmp = "退款金额：" + string.Format("{0:0.00}", outMoney) + "\n";
            System.Windows.Forms.MessageBox.Show(tmp);
        }

        /// <summary>
        /// Reports takings for each MS_FRONTLIST entry in FID order. Each name and code pair is
        /// passed with the range to MS_SHOUMONEY, and one block of text is appended for each entry.
        /// </summary>
        private void gradientButton5_Click(object sender, System.EventArgs e)
        {
            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;

            System.String SQLstr = "";
            SQLstr = "Select FName,FCode From MS_FRONTLIST Order by FID ";
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }

            System.String aa = "";

            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            System.String FName = "";
            System.String FCode = "";
            System.String[] allsplits1 = null;
            int allsplits1_c = 0;

            System.String tmp1 = "";

            for (int i = 0; i < allsplits_c; i++)
            {
                // Fields come in name and code pairs, so only even indices start a pair, and the
                // next index is read as its code.
                if (i % 2 == 0)
                {
                    FName = allsplits[i];
                    FCode = allsplits[i + 1];

                    // Calls the procedure by name with four quoted arguments. Single quotes in the
                    // name and code are doubled so they stay inside their literals.
                    SQLstr = "MS_SHOUMONEY '" + FName.Replace("'", "''") + "','" + FCode.Replace("'", "''") + "','" + StartDate + "','" + EndDate + "'";
                    allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
                    if (allcode == "ERROR")
                    {
                        System.Windows.Forms.MessageBox.Show("数据查询出错");
                        return;
                    }
                    allsplits1 = allcode.Split('|');
                    allsplits1_c = allsplits1.Length;
                    if (allsplits1_c < 1)
                    {
                    }
                    else
                    {
                        // Uses fields 0 and 2 to 5 of the procedure reply; field 1 is not shown.
                        tmp1 = allsplits1[0] + "\n现金：" + allsplits1[2] + "    刷卡：" + allsplits1[3] + "\n签单：" + allsplits1[4] + "    非现金：" + allsplits1[5] + "\n";
                        aa = aa + tmp1;
                    }
                }

            }
            System.Windows.Forms.MessageBox.Show(aa);
        }

        /// <summary>
        /// Lists goods whose stock is below a non-zero safety level, in GID order, with GAddInfo6
        /// as the name line and GKCCount as the stock.
        /// </summary>
        private void gradientButton6_Click(object sender, System.EventArgs e)
        {

            System.String allcode = "";
            System.String[] allsplits = null;
            int allsplits_c = 0;

            System.String SQLstr = "";
            SQLstr = "Select GAddInfo6,GKCCount From MS_GOODLIST Where GKCCount<GSafeCount And GSafeCount<>0 Order by GID ";
            allcode = PDADemo.AppConfig.PublicGetStrBySQL(SQLstr, PDADemo.AppConfig.SYSCOMMAND2);
            if (allcode == "NULL")
            {
                System.Windows.Forms.MessageBox.Show("无数据可显示");
                return;
            }
            else if (allcode == "ERROR")
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }

            System.String aa = "";

            allsplits = allcode.Split('|');
            allsplits_c = allsplits.Length;
            if (allsplits_c < 1)
            {
                System.Windows.Forms.MessageBox.Show("数据查询出错");
                return;
            }
            System.String GName = "";
            System.String GCount = "";

            // Pairs again: an even index is the name field, and the next one is its stock.
            for (int i = 0; i < allsplits_c; i++)
            {
                if (i % 2 == 0)
                {
                    GName = allsplits[i];
                    GCount = allsplits[i + 1];
                    aa = aa + GName + "\n库存量：" + GCount + "\n";
                }
            }
            System.Windows.Forms.MessageBox.Show(aa);
        }

        /// <summary>
        /// Escape closes the form, just as the return button does.
        /// </summary>
        private void TFormOfBoss_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closing ends the modal ShowDialog call in the menu, which then disposes this form.
        /// </summary>
        private void gradientButton8_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
