using System;
using System.Runtime.InteropServices;

namespace EVTANEX
{
    /// <summary>
    /// ZK打印机SDK类
    /// </summary>
    public class zp_sdk
    {
        /// <summary>
        /// Bare file name, so Windows resolves the native library through its normal DLL search
        /// order, starting with the application directory. Every extern below binds to this one
        /// library, and the process must match its bitness.
        /// </summary>
        private const string DLL_SDK = "zp_sdk.dll";

        #region 条码类型
        /// <summary>
        /// 条码类型
        /// </summary>
        public enum BARCODE_TYPE
        {
            /// <summary>
            /// Code128码
            /// </summary>
            BARCODE_CODE128 = 0,
            /// <summary>
            /// Code39码
            /// </summary>
            BARCODE_CODE39,
            /// <summary>
            /// Code93码
            /// </summary>
            BARCODE_CODE93,
        }
        #endregion

        #region 通讯设置
        //-------------------通讯设置------------------------
        /// <summary>
        /// 搜索蓝牙设备
        /// </summary>
        /// <param name="Name_Array"></param>
        /// <param name="Addr_Array"></param>
        /// <param name="DeviceNum"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_bt_search([In, Out] char[,] Name_Array, ulong[] Addr_Array, ref Int32 DeviceNum);
        /// <summary>
        /// 打开蓝牙设备
        /// </summary>
        /// <param name="BTAddr"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_bt_open(ulong BTAddr, String Password);
        /// <summary>
        /// 关闭蓝牙
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern void zp_bt_close();
        /// <summary>
        /// 蓝牙发送
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_port_write(IntPtr buf, Int32 len, ulong timeout);

        /// <summary>
        /// 打开通讯串口
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="Baudrate"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_open(Int32 Port, ulong Baudrate);
        /// <summary>
        /// 关闭通讯串口
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern void zp_close();
        #endregion

        #region 标签顶层相关函数
        //-------------------标签顶层相关函数--------------------------------
        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        /// <param name="FontName"></param>
        /// <param name="FontHeight"></param>
        /// <param name="Angle"></param>
        /// <param name="Bold"></param>
        /// <param name="Italic"></param>
        /// <param name="Underline"></param>
        [DllImport(DLL_SDK)]
        static extern void zp_draw_text_ex(float x, float y, String text, String FontName, float FontHeight,
                                            Int32 Angle, bool Bold, bool Italic, bool Underline);
        /// <summary>
        /// 检查打印机是否缺纸
        /// </summary>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern Int32 zp_check_no_paper();
        /// <summary>
        /// 检查打印机是否开启
        /// </summary>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern Int32 zp_check_cover_opened();
        /// <summary>
        /// 打印单层标签定位走纸到下个标签起点（可选）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_left(Int32 MaxFeedMM);
        /// <summary>
        /// 打印双层标签定位走纸到下个右层标签起点（可选）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_right(Int32 MaxFeedMM);
        /// <summary>
        /// 打印单层标签带标签的定位走纸到下个标签起点（可选）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_label(Int32 MaxFeedMM);

        /// <summary>
        /// Declared without a SetLastError or CharSet setting, so strings cross as ANSI and
        /// Marshal.GetLastWin32Error is of no use after a failure.
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_any(Int32 MaxFeedMM);

        /// <summary>
        /// Page sizes are in millimetres. Create a page before any draw call, then print, then free
        /// it; the draw methods return nothing and report no error.
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern bool zp_page_create(double PageWidthMM, double PageHeightMM, bool Rotate);
        [DllImport(DLL_SDK)]
        static extern bool zp_page_print();
        [DllImport(DLL_SDK)]
        static extern void zp_page_free();
        [DllImport(DLL_SDK)]
        static extern void zp_page_clear();

        /// <summary>
        /// Draws with whatever font the last page_set_font call selected, so set the font first on
        /// every new page.
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern void zp_draw_text(double x, double y, String text);
        [DllImport(DLL_SDK)]
        static extern void zp_page_set_font(String FontName, double FontHeight, Int32 Angle, bool Bold, bool Italic, bool Underline);
        [DllImport(DLL_SDK)]
        static extern void zp_draw_line(double x0, double y0, double x1, double y1, Int32 PenWidth);
        [DllImport(DLL_SDK)]
        static extern void zp_draw_bitmap(String RelateBitmapFileName, double left, double top, double right, double bottom);
        [DllImport(DLL_SDK)]
        static extern bool zp_draw_barcode(double x, double y, String pData, BARCODE_TYPE TypeCode, double Height, Int32 LineWidth, Int32 Rotate);
        [DllImport(DLL_SDK)]
        static extern void zp_draw_rect(double left, double top, double right, double bottom, Int32 PenWidth);
        [DllImport(DLL_SDK)]
        static extern void zp_page_set_pen(Int32 PenWidth);
        /// <summary>
        /// The "lable" spelling is the entry point name the library exports. Correcting it breaks
        /// the binding with EntryPointNotFoundException on first call, not at load.
        /// </summary>
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_lable_begin(Int32 MaxFeedMM);
        [DllImport(DLL_SDK)]
        static extern bool zp_goto_mark_lable_end(Int32 MaxFeedMM);
        #endregion
        #region 方法定义
        /// <summary>
        /// 打印单层标签带标签的定位走纸到下个标签起点开始（可选）任意标签能开始该命令
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        public bool goto_mark_lable_begin(int MaxFeedMM)
        {
            // MaxFeedMM caps how far paper is fed while looking for the label start. A false
            // return means no label start was found within that distance.
            return zp_goto_mark_lable_begin(MaxFeedMM);
        }

        /// <summary>
        /// 设置页面画笔
        /// </summary>
        /// <param name="PenWidth"></param>
        public void page_set_pen(int PenWidth)
        {
            // Sets the page pen width. The line and rect calls also take their own PenWidth
            // argument.
            zp_page_set_pen(PenWidth);
        }
        /// <summary>
        /// 绘制矩形框
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <param name="PenWidth"></param>
        public void draw_rect(double left, double top, double right, double bottom, int PenWidth)
        {
            // Coordinates are left, top, right, bottom, matching the native call's parameter
            // order. Swapping them to x, y, width, height draws the wrong box.
            zp_draw_rect(left, top, right, bottom, PenWidth);
        }

        /// <summary>
        /// 绘制条码
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="pData"></param>
        /// <param name="TypeCode"></param>
        /// <param name="Height"></param>
        /// <param name="LineWidth"></param>
        /// <param name="Rotate"></param>
        public bool draw_barcode(double x, double y,String pData, BARCODE_TYPE TypeCode,
                                double Height, Int32 LineWidth, Int32 Rotate)
        {
            // The return value reports whether the barcode was drawn, so callers should check it.
            // Rotate is passed as an integer and LineWidth sets the width of the bars.
            return zp_draw_barcode(x,y,pData,TypeCode,Height,LineWidth,Rotate);
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="RelateBitmapFileName"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        public void draw_bitmap(String RelateBitmapFileName,double left, double top, double right, double bottom)
        {
            // The bitmap is named by file path, not passed in memory, so a relative path resolves
            // against the process working directory at call time.
            zp_draw_bitmap(RelateBitmapFileName, left, top, right, bottom);
        }

        /// <summary>
        /// 绘制直线
        /// </summary>
        /// <param name="x0"></param>
        /// <param name="y0"></param>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <param name="PenWidth"></param>
        public void draw_line(double x0, double y0, double x1, double y1, Int32 PenWidth)
        {
            zp_draw_line(x0, y0, x1, y1, PenWidth);
        }

        /// <summary>
        /// 设置字体
        /// </summary>
        /// <param name="FontName"></param>
        /// <param name="FontHeight"></param>
        /// <param name="Angle"></param>
        /// <param name="Bold"></param>
        /// <param name="Italic"></param>
        /// <param name="Underline"></param>
        public void page_set_font(String FontName, double FontHeight, Int32 Angle, bool Bold, bool Italic, bool Underline)
        {
            zp_page_set_font(FontName, FontHeight, Angle, Bold, Italic, Underline);
        }
        

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        public void draw_text(double x, double y, String text)
        {
            zp_draw_text(x, y, text);
        }

        /// <summary>
        /// 清空当前页面
        /// </summary>
        public void page_clear()
        {
            zp_page_clear();
        }

        /// <summary>
        /// 释放页面资源
        /// </summary>
        public void page_free()
        {
            zp_page_free();
        }
        /// <summary>
        /// 数据传输到打印机
        /// </summary>
        /// <returns></returns>
        public bool page_print()
        {
            return zp_page_print();
        }

        /// <summary>
        /// 新建页面
        /// </summary>
        /// <param name="PageWidthMM">页面宽度</param>
        /// <param name="PageHeightMM">页面高度</param>
        /// <param name="Rotate">true:旋转,false:不旋转</param>
        /// <returns></returns>
        public bool page_create(double PageWidthMM, double PageHeightMM, Boolean Rotate)
        {
            // Passing true for Rotate swaps the page orientation. Width and height stay as given,
            // in millimetres.
            return zp_page_create(PageWidthMM, PageHeightMM, Rotate);
        }

        /// <summary>
        /// 打印任意标签的定位走纸（可选）任意标签能开始该命令
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        public bool goto_mark_any(Int32 MaxFeedMM)
        {
            return zp_goto_mark_any(MaxFeedMM);
        }

        /// <summary>
        /// 打印单层标签带标签的定位走纸到下个标签起点（可选）任意标签能开始该命令（带黑标）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        public bool goto_mark_labal(Int32 MaxFeedMM)
        {
            return zp_goto_mark_label(MaxFeedMM);
        }

        /// <summary>
        /// 打印双层标签定位走纸到下个右层标签起点（可选）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        public bool goto_mark_right (Int32 MaxFeedMM)
        {
            return zp_goto_mark_right(MaxFeedMM);
        }

        /// <summary>
        /// 打印单层标签定位走纸到下个标签起点（可选）
        /// </summary>
        /// <param name="MaxFeedMM"></param>
        /// <returns></returns>
        public bool goto_mark_left(Int32 MaxFeedMM)
        {
            return zp_goto_mark_left(MaxFeedMM);
        }

        /// <summary>
        /// 检查打印机是否开启
        /// </summary>
        /// <returns></returns>
        public Int32 check_cover_opened()
        {
            // The status is returned as the raw Int32 from the library, without mapping it to a
            // bool, so callers must compare against the codes the library defines.
            return zp_check_cover_opened();
        }

        /// <summary>
        /// 检查打印机是否缺纸
        /// </summary>
        /// <returns></returns>
        public Int32 check_no_paper()
        {
            // Raw status code from the library, passed back unchanged; it is not converted to a
            // bool here.
            return zp_check_no_paper();
        }

        /// <summary>
        /// Takes float coordinates and the full font description in one call, unlike draw_text,
        /// which uses the page font and double coordinates.
        /// </summary>
        public void draw_text_ex(float x, float y, String text, String FontName,float FontHeight,
                                        Int32 Angle, bool Bold, bool Italic, bool Underline)
        {
            zp_draw_text_ex(x,y,text,FontName,FontHeight,Angle,Bold,Italic,Underline);
        }

        /// <summary>
        /// 打开通讯串口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baudrate"></param>
        /// <returns></returns>
        public bool open(Int32 port, UInt64 baudrate)
        {
            // Serial and Bluetooth each have their own open and close pairs, so close with the one
            // that matches how the connection was opened.
            return zp_open(port, baudrate);
        }
        /// <summary>
        /// 关闭通讯串口
        /// </summary>
        public void close()
        {
            zp_close();
        }
        //-----------------------蓝牙打印机-----------------
        /// <summary>
        /// 搜索蓝牙设备
        /// </summary>
        /// <param name="Name_Array"></param>
        /// <param name="Addr_Array"></param>
        /// <param name="DeviceNum"></param>
        /// <returns></returns>
        public bool bt_search(char[,] Name_Array, ulong[] Addr_Array, ref Int32 DeviceNum)
        {
            // Name_Array must be preallocated by the caller with room for the devices found.
            // DeviceNum is passed by ref because the library writes back how many devices it
            // found.
            return zp_bt_search(Name_Array, Addr_Array, ref DeviceNum);
        }

        /// <summary>
        /// 打开蓝牙设备
        /// </summary>
        /// <param name="BTAddr"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public bool bt_open(ulong BTAddr, String Password)
        {
            return zp_bt_open(BTAddr, Password);
        }
        /// <summary>
        /// 关闭蓝牙
        /// </summary>
        public void bt_close()
        {
            zp_bt_close();
        }
        /// <summary>
        /// 蓝牙发送
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public bool port_write(IntPtr buf, Int32 len, ulong timeout)
        {
            // buf must point to unmanaged or pinned memory holding at least len bytes for the
            // whole call, because the native side reads it directly.
            return zp_port_write(buf, len, timeout);
        }

    }
    #endregion
}
