/*
 * Checks program startup and the main menu. A second copy finds the instance lock held by a first
 * process, shows a single message and opens no form. The menu's first eight buttons each open a
 * screen, recorded by Dialogs in order, and the ninth closes the menu. The first process is always
 * killed in finally so the lock is released.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MIVIREL.Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void SecondCopySaysAlreadyRunningAndExits()
        {
            // The first copy runs as a separate mono process in the application directory, so it
            // holds the lock independently of the test process.
            Process first = Process.Start(new ProcessStartInfo("mono", "MIVIREL.exe") { WorkingDirectory = AppFixture.Dir, UseShellExecute = false });
            try
            {
                // Polls with flock -n on the lock file until it fails with exit code 1, which
                // shows the first process holds the lock.
                string lockFile = Path.Combine(Environment.GetEnvironmentVariable("TMPDIR") ?? "/tmp", "coredll-mutex-MIVIREL");
                Ui.WaitFor(() =>
                {
                    Process held = Process.Start("flock", "-n \"" + lockFile + "\" true");
                    held.WaitForExit();
                    return held.ExitCode == 1;
                });
                Assert.False(first.HasExited);
                using (Dialogs dialogs = new Dialogs())
                {
                    // Main is private and static, so it is found by reflection. It runs on a
                    // background thread with a 20 second Join, so a hang fails the test instead of
                    // blocking it.
                    MethodInfo main = typeof(TFormOfMenu).Assembly.GetType("MIVIREL.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                    Thread second = new Thread(() => main.Invoke(null, null));
                    second.IsBackground = true;
                    second.Start();
                    Assert.True(second.Join(20000));
                    // The second copy gives exactly one message and shows no form.
                    Assert.Equal(new[] { "软件已运行" }, dialogs.Messages);
                    Assert.Empty(dialogs.Shown);
                }
            }
            finally
            {
                first.Kill();
                first.WaitForExit();
            }
        }

        [Fact]
        public void MenuOpensEveryScreenAndExitCloses()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                TFormOfMenu menu = Ui.Open(new TFormOfMenu());
                // Buttons 1 to 8 each open one form. The three promotion screens differ only in
                // WhichModal: 910, 920 and 930.
                for (int i = 1; i <= 8; i++)
                {
                    Ui.Tap(menu, "gradientButton" + i);
                }
                Assert.Equal(new[] { "TFormOfBoss", "TFormOfMaster", "TFormOfCXSale", "TFormOfCXSale", "TFormOfCXSale", "TFormOfLXSale", "TFormOfLiSame", "TFormOfSameData" },
                    dialogs.Shown.ConvertAll(f => f.GetType().Name).ToArray());
                Assert.Equal(new[] { 910, 920, 930 }, dialogs.Shown.GetRange(2, 3).ConvertAll(f => ((TFormOfCXSale)f).WhichModal).ToArray());
                Assert.True(menu.Visible);
                Ui.Tap(menu, "gradientButton9");
                // Closing by gradientButton9 is accepted whether the menu ends up disposed or only
                // hidden.
                Assert.True(menu.IsDisposed || !menu.Visible);
            }
        }
    }
}
