/*
 * Sets up the shared state for the UI tests and gives them helpers to drive forms. AppFixture runs
 * once for the collection named App. It rebuilds AGT_MAIN.db from AGT_MAIN.sql, points MSPRO.INI
 * at a PosServer on a free loopback port and creates the scanner FIFO; Dispose stops the server
 * and removes the FIFO. Ui raises the protected event methods of controls by reflection, so each
 * tap or keypress runs its handlers synchronously on the test thread. Dialogs watches from a
 * second thread for modal windows that would otherwise block those handlers, records message-box
 * texts and answers or closes each window.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIVIREL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MIVIREL.Tests
{
    /// <summary>
    /// Once per run: a fresh local database beside the exe, MSPRO.INI pointed at the POS server
    /// stand-in on a free port of this machine, and a scanner FIFO.
    /// </summary>
    public class AppFixture : IDisposable
    {
        /// <summary>
        /// Taken from the application's assembly, so the database, its script and MSPRO.INI below
        /// all sit beside the exe whose forms are under test.
        /// </summary>
        public static readonly string Dir = Path.GetDirectoryName(typeof(TFormOfMenu).Assembly.Location);
        /// <summary>
        /// The process id keeps the FIFOs of concurrent test runs on one machine apart.
        /// </summary>
        public readonly string ScannerFifo = Path.Combine(Path.GetTempPath(), "mivirel-scan-" + Process.GetCurrentProcess().Id);
        public readonly PosServer.PosServer Server;

        public AppFixture()
        {
            // Deleting first means each run starts from the script's seed rows, not from rows left
            // by an earlier run; File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(Dir, "AGT_MAIN.db"));
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + Path.Combine(Dir, "AGT_MAIN.db")))
            {
                db.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(Dir, "AGT_MAIN.sql")), db).ExecuteNonQuery();
            }
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // PosServer can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // INFO1 and INFO7 hold the host and the port (the same value the tests read back as
            // AppConfig.ServerInfo7), so the forms of the run reach this PosServer.
            INI.PutINI("SYSTEMINFO", "INFO1", "127.0.0.1", Path.Combine(Dir, "MSPRO.INI"));
            INI.PutINI("SYSTEMINFO", "INFO7", port.ToString(), Path.Combine(Dir, "MSPRO.INI"));
            Server = new PosServer.PosServer(port);
            // mkfifo is waited for so the FIFO exists before any form registers for scans. The
            // scanner module's reader reads SCANNER_FIFO only once, when its thread starts, and
            // returns for good if the variable is unset or the file is missing.
            Process.Start("mkfifo", ScannerFifo).WaitForExit();
            Environment.SetEnvironmentVariable("SCANNER_FIFO", ScannerFifo);
        }

        /// <summary>
        /// Runs once, after the last test of the collection.
        /// </summary>
        public void Dispose()
        {
            Server.Stop();
            File.Delete(ScannerFifo);
        }
    }

    /// <summary>
    /// xUnit gives every class marked Collection("App") this one AppFixture, created before the
    /// first of them runs and disposed after the last.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// Drives the forms as a user does: taps raise the control's Click, typing sets the text and
    /// presses a key. Everything runs on the test's thread, which pumps the forms' messages.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Reads a field by name, public or not. A name the type does not have makes GetField
        /// return null, and GetValue then throws NullReferenceException.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            try
            {
                // OnClick, OnKeyPress and OnKeyDown are protected, so they are reached by
                // reflection; each raises the control's event and runs its handlers before
                // returning.
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            }
            catch (TargetInvocationException ex)
            {
                // Unwrapping lets an assertion or exception from a handler fail the test with its
                // own type and message.
                throw ex.InnerException;
            }
        }

        public static void Tap(object form, string button)
        {
            Raise(Get<Control>(form, button), "OnClick", EventArgs.Empty);
        }

        public static void Type(object form, string box, string text, char key = '\r')
        {
            TextBox textBox = Get<TextBox>(form, box);
            // Text is set before the key is raised so the key handler sees the typed value; the
            // default key is Enter.
            textBox.Text = text;
            Raise(textBox, "OnKeyPress", new KeyPressEventArgs(key));
        }

        public static void Key(Form form, Keys key)
        {
            Raise(form, "OnKeyDown", new KeyEventArgs(key));
        }

        public static T Open<T>(T form) where T : Form
        {
            form.Show();
            // One pump lets messages queued while the form was shown be handled before the test
            // acts on it.
            Application.DoEvents();
            return form;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before the deadline, so one already true returns at once.
            // Between checks the loop pumps messages and sleeps 20 ms, which lets work finishing
            // on other threads post back to the forms.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// Answers every modal window while it lives: a message box is read and answered (Yes/OK by
    /// default), any other dialog is handed to OnDialog on its own thread, or closed.
    /// </summary>
    public class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Shown = new List<Form>();
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// By default any dialog that is not a message box is closed.
        /// </summary>
        public Action<Form> OnDialog = form => form.Close();
        /// <summary>
        /// Touched only by the watcher thread; a window stays in OpenForms until it closes, and
        /// this set makes sure it is handled once.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Thread watcher;
        private volatile bool stop;

        public Dialogs()
        {
            watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
        }

        public string Last
        {
            // Null until the first message is recorded.
            get { lock (Messages) { return Messages.Count > 0 ? Messages[Messages.Count - 1] : null; } }
        }

        private void Watch()
        {
            while (!stop)
            {
                Thread.Sleep(30);
                Form[] forms;
                try
                {
                    // Copying to an array keeps the loop off the live collection. The copy throws
                    // InvalidOperationException if the UI thread opens or closes a form meanwhile,
                    // and the next cycle tries again.
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    // Only modal, visible windows with a handle are taken; forms opened with Show
                    // are left to the test.
                    if (seen.Contains(form) || !form.Modal || !form.IsHandleCreated || !form.Visible)
                    {
                        continue;
                    }
                    seen.Add(form);
                    // The runtime's message box form is matched by its type name, and its text is
                    // read from a private field, because neither is public.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        lock (Messages)
                        {
                            Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        }
                        // Answer is copied now, so a later change by the test applies only to
                        // later boxes. Setting DialogResult through BeginInvoke runs on the form's
                        // thread and ends its ShowDialog.
                        DialogResult answer = Answer;
                        form.BeginInvoke(new Action(() => form.DialogResult = answer));
                    }
                    else
                    {
                        lock (Shown)
                        {
                            Shown.Add(form);
                        }
                        // OnDialog runs on the dialog's thread through BeginInvoke, not on the
                        // watcher thread.
                        form.BeginInvoke(new Action(() => OnDialog(form)));
                    }
                }
            }
        }

        public void Dispose()
        {
            // The watcher sees stop within one 30 ms sleep, and Join waits for it, so no window is
            // answered after disposal.
            stop = true;
            watcher.Join();
        }
    }
}
