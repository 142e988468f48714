// Stand-in for the scanner maker's SDK (Urovo.I60X0), which is not served: only the members the
// forms call. There is no scan engine here; each line written to the FIFO named by the
// environment variable SCANNER_FIFO is one scan, and arrives in the message queue that the open
// form registered, as the device sends it: byte 0 the length, the ASCII barcode from byte 2.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Urovo
{
    public class I60X0
    {
        public enum TriggerMode
        {
            Normal
        }

        [DllImport("coredll.dll")]
        private static extern bool WriteMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, uint cbDataSize, uint dwTimeout, uint dwFlags);

        private static int powerStatus;
        private static volatile IntPtr registeredQueue = IntPtr.Zero;
        private static Thread fifoThread;

        public static int SCA_GetPowerStatus()
        {
            return powerStatus;
        }

        public static bool SCA_EnableModule()
        {
            powerStatus = 1;
            return true;
        }

        public static bool SCA_DisableModule()
        {
            powerStatus = 0;
            return true;
        }

        public static bool SCA_SetTriggerMode(TriggerMode mode)
        {
            return true;
        }

        public static bool SetKeyboardMode(int mode)
        {
            return true;
        }

        /// <summary>
        /// Scans go to this queue until it is unregistered; the queue itself is the notification
        /// handle. One reader of the FIFO serves every registration, so no scan is read by a
        /// screen that has closed.
        /// </summary>
        public static IntPtr SCA_RegisterNotification(IntPtr hQueue)
        {
            registeredQueue = hQueue;
            lock (typeof(I60X0))
            {
                if (fifoThread == null)
                {
                    fifoThread = new Thread(ReadFifo);
                    fifoThread.IsBackground = true;
                    fifoThread.Start();
                }
            }
            return hQueue;
        }

        public static bool SCA_UnRegisterNotification(IntPtr hNotify)
        {
            if (registeredQueue == hNotify)
            {
                registeredQueue = IntPtr.Zero;
            }
            return true;
        }

        private static void ReadFifo()
        {
            string fifo = Environment.GetEnvironmentVariable("SCANNER_FIFO");
            if (string.IsNullOrEmpty(fifo) || !File.Exists(fifo))
            {
                return;
            }
            while (true)
            {
                // Opening waits for a writer; each writer's lines are read until it closes.
                using (StreamReader reader = new StreamReader(new FileStream(fifo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.ASCII))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        IntPtr queue = registeredQueue;
                        string barcode = line.Trim();
                        if (queue == IntPtr.Zero || barcode.Length == 0)
                        {
                            continue;
                        }
                        if (barcode.Length > 62)
                        {
                            barcode = barcode.Substring(0, 62);
                        }
                        byte[] message = new byte[barcode.Length + 2];
                        message[0] = (byte)barcode.Length;
                        Encoding.ASCII.GetBytes(barcode, 0, barcode.Length, message, 2);
                        WriteMsgQueue(queue, message, (uint)message.Length, 0, 0);
                    }
                }
            }
        }
    }
}
