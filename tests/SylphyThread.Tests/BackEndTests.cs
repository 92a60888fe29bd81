/*
 * Drives the back end directly through STMainLogic with no window (a zero handle), at the fixed
 * time Now. It checks the numbered task lines, the error messages, the task file
 * SylphyThread.tasks and the calendar file. Each test gets a fresh working directory from
 * InScratchDirectory, so files written by one test never reach another.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SylphyThread.Tests
{
    public unsafe class BackEndTests : InScratchDirectory
    {
        /// <summary>A Thursday, three days before the end of January.</summary>
        private static readonly DateTime Now = new DateTime(2026, 1, 29, 10, 0, 0);

        private readonly STMainLogic* logic;

        public BackEndTests()
        {
            this.logic = STMainLogic.Create(IntPtr.Zero, new CalendarSync());
        }

        private string[] All() => STMainLogic.ListTasks(this.logic, DateTime.MinValue, DateTime.MaxValue, true);

        private string Type(string line) => STMainLogic.HandleInput(this.logic, line, Now);

        [Fact]
        public void AddReadsEachDateForm()
        {
            // A task with no date lands on Now's day at 00:00.
            Assert.Contains("Buy Milk", this.Type("add Buy Milk"));
            this.Type("ADD call mum tomorrow at 9:30");
            this.Type("add dentist monday");
            // A weekday names the nearest such day counting today, so thursday is 29/01 itself
            // while monday is 02/02. The list comes back sorted by date and time, not by order of
            // entry, and "ADD" shows the keyword is read in any case.
            this.Type("add gym thursday at 18:00");
            this.Type("add trip 15/03/2027 at 7:05");
            Assert.Equal(
                new[]
                {
                    "1. 29/01/2026 00:00 Buy Milk", "2. 29/01/2026 18:00 gym", "3. 30/01/2026 09:30 call mum",
                    "4. 02/02/2026 00:00 dentist", "5. 15/03/2027 07:05 trip",
                },
                this.All());
        }

        [Fact]
        public void DoneAndDeleteNameTheNumberShownInTheList()
        {
            this.Type("add first");
            this.Type("add second tomorrow");
            this.Type("add third friday at 10:00");
            // Listing first fixes the numbers that done and delete use: third sorts last at 30/01
            // 10:00, so it is 3.
            this.All();
            Assert.Contains("third", this.Type("done 3"));
            Assert.Contains("first", this.Type("delete 1"));
            Assert.Equal(new[] { "1. 30/01/2026 00:00 second", "2. 30/01/2026 10:00 third (done)" }, this.All());
        }

        [Fact]
        public void MistakesGetAMessageAndChangeNothing()
        {
            this.Type("add kept");
            this.All();
            string saved = File.ReadAllText("SylphyThread.tasks");
            // Each line is unknown, lacks a title or number, names no listed task, has a bad
            // argument, or holds an impossible date or time (31 February, hour 25) or a word the
            // date reader does not take.
            foreach (var line in new[] { "", "   ", "frobnicate", "add", "add at 10:00", "delete 2", "done", "done x", "sound loud", "add x 31/02/2027", "add y at 25:00", "add z tomorrow noon" })
            {
                Assert.False(string.IsNullOrEmpty(this.Type(line)), line);
            }
            Assert.Equal(new[] { "1. 29/01/2026 00:00 kept" }, this.All());
            // The file's contents are compared too, so a rejected line must not even rewrite the
            // file.
            Assert.Equal(saved, File.ReadAllText("SylphyThread.tasks"));
        }

        [Fact]
        public void TasksAreReadBackFromTheFile()
        {
            this.Type("add a task with a name past fifteen chars friday at 8:00");
            this.Type("add short");
            this.All();
            this.Type("done 1");
            // After Destroy and Delete, a new instance must rebuild the order, the done mark and
            // the long title from the file alone.
            STMainLogic.Destroy(this.logic);
            STMainLogic.Delete(this.logic);
            STMainLogic* reopened = STMainLogic.Create(IntPtr.Zero, new CalendarSync());
            Assert.Equal(
                new[] { "1. 29/01/2026 00:00 short (done)", "2. 30/01/2026 08:00 a task with a name past fifteen chars" },
                STMainLogic.ListTasks(reopened, DateTime.MinValue, DateTime.MaxValue, true));
        }

        [Fact]
        public void LoginIsRefusedWithoutAPasswordAndSyncWithoutLogin()
        {
            // The calls before and after the refused login both throw, so a refused sign-in leaves
            // no account behind.
            Assert.Throws<InvalidOperationException>(() => STMainLogic.SyncCalendar(this.logic));
            var refused = Assert.Throws<UnauthorizedAccessException>(() => STMainLogic.LoginCalendar(this.logic, "ann", ""));
            Assert.Contains("password", refused.Message);
            Assert.Throws<InvalidOperationException>(() => STMainLogic.SyncCalendar(this.logic));
        }

        [Fact]
        public void SyncPutsTasksInTheCalendarAndEventsInTheTasks()
        {
            this.Type("add local task tomorrow at 9:00");
            File.WriteAllText("calendar-ann.txt", "ev1\t2026-02-03 14:30\tremote event\n");
            STMainLogic.LoginCalendar(this.logic, "ann", "secret");
            STMainLogic.SyncCalendar(this.logic);
            // A second sync must add nothing: the calendar still holds two lines, the remote event
            // appears once among the tasks, and the id given to the local task's event is kept in
            // the task file.
            STMainLogic.SyncCalendar(this.logic);

            var events = File.ReadAllLines("calendar-ann.txt");
            Assert.Equal(2, events.Length);
            Assert.EndsWith("\t2026-01-30 09:00\tlocal task", events[1]);
            Assert.Equal(new[] { "1. 30/01/2026 09:00 local task", "2. 03/02/2026 14:30 remote event" }, this.All());
            Assert.Contains(events[1].Split('\t')[0], File.ReadAllText("SylphyThread.tasks"));
        }
    }
}
