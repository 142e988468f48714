/*
 * Starts the application and shows the main menu. Main refuses to start a second copy by checking
 * a named mutex first. The menu opens each screen with ShowDialog and disposes it once it closes,
 * so only one screen is open over the menu at a time. Three buttons open the same sale screen,
 * told apart by the WhichModal code they set.
 */
using System;
using System.Windows.Forms;
using PDADemo;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;

namespace MIVIREL
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Fully qualified because System.Threading also declares a Mutex type.
            if (MIVIREL.Mutex.IsExist())
            {
                MessageBox.Show("软件已运行");
                return;
            }

            Application.Run(new TFormOfMenu());
        }
    }

    /// <summary>
    /// 主菜单: one button per screen. Each screen is shown modally, so closing it returns here.
    /// </summary>
    public partial class TFormOfMenu : Form
    {
        public TFormOfMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ShowDialog blocks until the screen closes, and disposing it then frees it, so each
        /// button press builds a fresh form.
        /// </summary>
        private void ShowScreen(Form frm)
        {
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// WhichModal is set before ShowDialog, so the value is in place when the form loads.
        /// </summary>
        private void ShowCXSale(int whichModal)
        {
            TFormOfCXSale frmCXSale = new TFormOfCXSale();
            frmCXSale.WhichModal = whichModal;
            ShowScreen(frmCXSale);
        }

        private void gradientButton1_Click(object sender, EventArgs e)
        {
            ShowScreen(new TFormOfBoss());
        }

        private void gradientButton2_Click(object sender, EventArgs e)
        {
            ShowScreen(new TFormOfMaster());
        }

        private void gradientButton3_Click(object sender, EventArgs e)
        {
            ShowCXSale(910);
        }

        private void gradientButton4_Click(object sender, EventArgs e)
        {
            ShowCXSale(920);
        }

        private void gradientButton5_Click(object sender, EventArgs e)
        {
            ShowCXSale(930);
        }

        private void gradientButton6_Click(object sender, EventArgs e)
        {
            ShowScreen(new TFormOfLXSale());
        }

        private void gradientButton7_Click(object sender, EventArgs e)
        {
            ShowScreen(new TFormOfLiSame());
        }

        private void gradientButton8_Click(object sender, EventArgs e)
        {
            ShowScreen(new TFormOfSameData());
        }

        private void gradientButton9_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    public class Mutex
    {
        const int ERROR_ALREADY_EXISTS = 183;

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool InitialOwner, string MutexName);
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        /// <summary>
        /// The assembly name serves as the mutex name, so any process with the same assembly name
        /// counts as a running copy. A zero handle throws, with the error code in hex.
        /// </summary>
        public static bool IsExist()
        {
            // 获得应用程序的名称
            string _ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;
            IntPtr _MutexHandle = CreateMutex(IntPtr.Zero, true, _ApplicationName);
            if (_MutexHandle == IntPtr.Zero)
            {
                throw new ApplicationException("Failure creating mutex: " +
                  Marshal.GetLastWin32Error().ToString("X"));
            }
            // ERROR_ALREADY_EXISTS after a successful create means another instance made the mutex
            // first; the call still returns a handle to it.
            if (Marshal.GetLastWin32Error() == ERROR_ALREADY_EXISTS)
            {
                // 其它实例占有了这个互斥对象
                // 易错点：这个对象一定要释放
                ReleaseMutex(_MutexHandle);
                return true;
            }
            // The first instance keeps its handle for the life of the process, which keeps the
            // name taken.
            return false;
        }
    }




}
