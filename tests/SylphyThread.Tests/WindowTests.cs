/*
 * Runs the real main window with its helper, sidebar, command bar and login window, and checks how
 * the messages it handles show, hide and refill them. Window reaches the private fields by
 * reflection and calls WndProc directly, so a message given to Send is handled before Send
 * returns. Work that arrives through posted messages runs only when PumpUntil turns the message
 * loop. Each test builds its own Window in a fresh directory and, except the exit test, disposes
 * it with using.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SylphyThread.Tests
{
    /// <summary>The main window as the program starts it, with its protected members in reach.</summary>
    public class Window : SylphyThreadMainUI
    {
        public Form Helper => this.Get<Form>("stHelperPopUp");

        public ReminderSideBar SideBar => this.Get<ReminderSideBar>("stReminderSideBar");

        public CommandBar Bar => this.Get<CommandBar>("commandBar");

        /// <summary>
        /// Reads a private field of SylphyThreadMainUI by name; a wrong name makes GetField return
        /// null and the call throw.
        /// </summary>
        public T Get<T>(string field) => (T)typeof(SylphyThreadMainUI).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);

        public void Send(int message)
        {
            var m = Message.Create(this.Handle, message, IntPtr.Zero, IntPtr.Zero);
            this.WndProc(ref m);
        }

        public void Type(string line) => this.handleInput(line);

        /// <summary>
        /// Setting SelectedIndex fires the helper's handler, which posts to the owner; the tests
        /// send that message themselves rather than pumping for it.
        /// </summary>
        public void Choose(string choice, int index) =>
            ((ComboBox)typeof(HelperPopUp).GetField(choice, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.Helper)).SelectedIndex = index;

        /// <summary>Runs the message loop until the condition holds, for at most five seconds.</summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more, so a timeout returns false and the assertion
            // fails after about five seconds.
            return condition();
        }
    }

    public class WindowTests : InScratchDirectory
    {
        [Fact]
        public void StartsWithTheHelperAndTheCommandBarShown()
        {
            using (var window = new Window())
            {
                // The sidebar starts at opacity 0, and the login window is not shown.
                Assert.True(window.Helper.Visible && window.Bar.Visible);
                Assert.Equal(1.0, window.Helper.Opacity);
                Assert.Equal(0.0, window.SideBar.Opacity);
                Assert.False(window.Get<Form>("gCalLogin").Visible);
            }
        }

        [Fact]
        public void HotKeyHidesAndRevealsTheWindows()
        {
            using (var window = new Window())
            {
                // 0x0312 is Windows' hot-key message: the first press makes all three windows
                // transparent, and the second brings back the helper and command bar but not the
                // sidebar, as at the start.
                window.Send(0x0312);
                Assert.Equal(new[] { 0.0, 0.0, 0.0 }, new[] { window.Helper.Opacity, window.SideBar.Opacity, window.Bar.Opacity });
                window.Send(0x0312);
                Assert.Equal(new[] { 1.0, 0.0, 1.0 }, new[] { window.Helper.Opacity, window.SideBar.Opacity, window.Bar.Opacity });
            }
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            var window = new Window();
            var trayIconReleased = false;
            window.Get<NotifyIcon>("notifyIcon").Disposed += (sender, e) => trayIconReleased = true;
            // The command is typed before the loop starts; Run returns only once the window has
            // closed, and the icon must be released through the components list it was added to in
            // the constructor.
            window.Type("exit");
            Application.Run(window);
            Assert.True(window.IsDisposed && trayIconReleased);
        }

        [Fact]
        public void EnterInTheCommandBarReachesTheBackEnd()
        {
            using (var window = new Window())
            {
                window.Bar.textBox1.Text = "add buy milk";
                typeof(CommandBar).GetMethod("textBox1_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window.Bar, new object[] { window.Bar.textBox1, new KeyEventArgs(Keys.Enter) });
                // Enter posts the command message, so the loop is pumped until the balloon names
                // the task; the bar is then cleared, and a task with no date counts as today's.
                Assert.True(Window.PumpUntil(() => window.Get<NotifyIcon>("notifyIcon").BalloonTipText.Contains("buy milk")));
                Assert.Equal("", window.Bar.textBox1.Text);
                Assert.True(Window.PumpUntil(() => window.SideBar.listTaskToday.Items.Count == 1));
            }
        }

        [Fact]
        public void HistoryStopsAtItsEnds()
        {
            using (var window = new Window())
            {
                window.Type("first");
                window.Type("second");
                var seen = "";
                // 10004 is Up and 10005 is Down: the history stops at its oldest entry, then at
                // its newest, giving second, first, first, second, second.
                foreach (var message in new[] { 10004, 10004, 10004, 10005, 10005 })
                {
                    window.Send(message);
                    seen += window.Bar.textBox1.Text + ",";
                }
                Assert.Equal("second,first,first,second,second,", seen);
            }
        }

        [Fact]
        public void SoundOnSpeaksTheFeedbackAndSoundOffStops()
        {
            // A stand-in for espeak-ng on the PATH writes what it is given to a file.
            var spoken = Path.GetFullPath("spoken.txt");
            File.WriteAllText("espeak-ng", "#!/bin/sh\ncat >> " + spoken + "\necho >> " + spoken + "\n");
            Process.Start("chmod", "+x espeak-ng").WaitForExit();
            // The scratch directory goes first on PATH, so the Process.Start in SpeakAsync finds
            // this script before any installed espeak-ng.
            Environment.SetEnvironmentVariable("PATH", Environment.CurrentDirectory + ":" + Environment.GetEnvironmentVariable("PATH"));
            using (var window = new Window())
            {
                window.Type("sound on");
                Assert.True(Window.PumpUntil(() => window.Get<bool>("soundOn")));
                window.Type("add spoken task");
                window.Type("sound off");
                Assert.True(Window.PumpUntil(() => !window.Get<bool>("soundOn")));
                window.Type("add silent task");
                // After message 10006 the feedback is spoken again, as the wait for "last task"
                // checks.
                window.Send(10006);
                window.Type("add last task");
                // Speech runs in another process, so the file is polled; only once the last line
                // is there can the earlier ones be checked.
                Assert.True(Window.PumpUntil(() => File.Exists(spoken) && File.ReadAllText(spoken).Contains("last task")));
                Assert.Contains("spoken task", File.ReadAllText(spoken));
                Assert.DoesNotContain("silent", File.ReadAllText(spoken));
            }
        }
    
        [Fact]
        public void EachTimeFrameShowsJustItsOwnTasks()
        {
            var today = DateTime.Today;
            using (var window = new Window())
            {
                window.Type("add this week");
                window.Type("add next month " + new DateTime(today.Year, today.Month, 15).AddMonths(1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                window.Type("add in two years 15/06/" + (today.Year + 2));
                var shown = "";
                // Each row holds the Show-by, week, month and year indexes, and Send(10003) then
                // relists at once. Substring(20) strips "1. dd/MM/yyyy HH:mm " (3 + 10 + 1 + 5 + 1
                // characters), leaving the title.
                foreach (var frame in new[] { new[] { 0, 0, 0, 0 }, new[] { 1, 0, 1, 0 }, new[] { 2, 0, 0, 2 }, new[] { 3, 0, 0, 0 } })
                {
                    window.Choose("comboShowBy", frame[0]);
                    window.Choose("comboWeek", frame[1]);
                    window.Choose("comboMonth", frame[2]);
                    window.Choose("comboYear", frame[3]);
                    window.Send(10003);
                    shown += string.Join(",", ((HelperPopUp)window.Helper).listTasks.Items.Cast<string>().Select(line => line.Substring(20))) + "|";
                }
                Assert.Equal("this week|next month|in two years|this week,next month,in two years|", shown);
            }
        }

        [Fact]
        public void CompactShowsTheSideBarAndFullTheHelper()
        {
            using (var window = new Window())
            {
                // The second task, two years out, must stay out of today's list.
                window.Type("add today's task at 23:59");
                window.Type("add later 01/01/" + (DateTime.Today.Year + 2));
                window.Type("compact");
                Assert.True(Window.PumpUntil(() => window.SideBar.Opacity == 1.0));
                Assert.Equal(0.0, window.Helper.Opacity);
                // The agenda gets the same lines as the helper, since displayTasks fills both from
                // one list.
                Assert.Equal(((HelperPopUp)window.Helper).listTasks.Items.Cast<string>(), window.SideBar.listAgenda.Items.Cast<string>());
                Assert.Equal(new[] { "today's task" }, window.SideBar.listTaskToday.Items.Cast<string>().Select(line => line.Substring(20)));
                window.Type("full");
                Assert.True(Window.PumpUntil(() => window.Helper.Opacity == 1.0));
                Assert.Equal(0.0, window.SideBar.Opacity);
            }
        }
    }
}
