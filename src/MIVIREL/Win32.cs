/*
 * Platform-invoke declarations into the Windows CE core library for waiting on handles, creating
 * and reading message queues, setting events and playing sound from memory.
 */
using System;
using System.Runtime.InteropServices;

namespace MIVIREL
{
    /// <summary>
    /// Windows CE kernel calls (coredll.dll) used by the scan threads and the warning sounds,
    /// with Windows CE's values for the constants.
    /// </summary>
    public class Win32
    {
        public const uint INFINITE = 0xFFFFFFFF;
        public const uint WAIT_OBJECT_0 = 0;
        public const uint MSGQUEUE_ALLOW_BROKEN = 2;
        public const uint EVENT_SET = 3;
        public const uint SND_ASYNC = 0x0001;
        public const uint SND_MEMORY = 0x0004;

        /// <summary>
        /// This is a class rather than a struct, so passing it marshals a pointer to its fields in
        /// declaration order. bReadAccess marshals as a four-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MSGQUEUEOPTIONS
        {
            public uint dwSize;
            public uint dwFlags;
            public uint dwMaxMessages;
            public uint cbMaxMessage;
            public bool bReadAccess;
        }

        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error. The
        /// return value is WAIT_OBJECT_0 plus the index of the signalled handle.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern uint WaitForMultipleObjects(uint nCount, IntPtr[] lpHandles, bool fWaitAll, uint dwMilliseconds);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateMsgQueue(string lpszName, MSGQUEUEOPTIONS lpOptions);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool ReadMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, uint cbBufferSize, out uint lpNumberOfBytesRead, uint dwTimeout, out uint pdwFlags);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool EventModify(IntPtr hEvent, uint func);

        /// <summary>
        /// With SND_MEMORY the byte array is the sound data itself, not a file name. SND_ASYNC
        /// returns before playback ends.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool sndPlaySound(byte[] pszSound, uint fuSound);
    }
}
