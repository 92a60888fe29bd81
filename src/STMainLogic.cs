using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The back end: it holds the tasks and their file, reads each typed line through its command
/// interpreter, carries the command out and tells the main window through posted messages. Its
/// layout: the main window's handle at 0, the GCHandle of the CalendarSync at 8, the array of task
/// pointers at 16 with its count at 24 and capacity at 28, and the interpreter at 32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal unsafe struct STMainLogic
{
    private const uint ST_EVENT_THREE = 10003;

    /// <summary>The tasks file, in the working directory: a line a task, its fields tab-separated.</summary>
    private const string TasksFile = "SylphyThread.tasks";

    private const string TimeFormat = "dd/MM/yyyy HH:mm";

    /// <summary>The message and the feedback of each command from login on, by COMMAND_TYPE.</summary>
    private static readonly uint[] WindowMessages = { 10001, 10008, 10006, 10007, 10009, 10010, 10011 };

    private static readonly string[] WindowFeedback =
        { "Opening the calendar login.", "Syncing with the calendar.", "Sound on.", "Sound off.", "Compact display.", "Full display.", "Goodbye." };

    internal static STMainLogic* Create(
        IntPtr window,
        SylphyThread.CalendarSync calendar
    )
    {
        STMainLogic* p = (STMainLogic*)Module1.calloc(1, (ulong)sizeof(STMainLogic));
        *(IntPtr*)p = window;
        *(IntPtr*)((long)p + 8) = GCHandle.ToIntPtr(GCHandle.Alloc(calendar));
        if (File.Exists(TasksFile))
        {
            foreach (string line in File.ReadAllLines(TasksFile))
            {
                string[] fields = line.Split(new[] { '\t' }, 4);
                STMainLogic.AddTask(p, fields[3], DateTime.ParseExact(fields[0], TimeFormat, CultureInfo.InvariantCulture), fields[1] == "1", fields[2]);
            }
        }
        return p;
    }

    /// <summary>Frees every task, the interpreter's words and the calendar's GCHandle.</summary>
    internal static void Destroy(
        STMainLogic* p
    )
    {
        while (STMainLogic.Count(p) != 0)
        {
            STMainLogic.RemoveTask(p, 0);
        }
        Module1.delete(STMainLogic.Tasks(p));
        Module1.ClearVector((NativeBlock*)STMainLogic.Interpreter(p));
        GCHandle.FromIntPtr(*(IntPtr*)((long)p + 8)).Free();
    }

    internal static void Delete(
        STMainLogic* p
    )
    {
        Module1.delete(p);
    }

    /// <summary>Reads and carries out one typed line; returns the feedback for the user.</summary>
    internal static string HandleInput(
        STMainLogic* p,
        string line,
        DateTime now
    )
    {
        std.basic_string text;
        CommandData command;
        Module1.AssignManagedString(Module1.InitializeEmptyString(&text), line);
        Module1.InitializeEmptyString((std.basic_string*)&command);
        string feedback = Module1.ReadCommand(STMainLogic.Interpreter(p), &text, &command, now) ?? STMainLogic.Execute(p, &command);
        Module1.ClearCommandName(&command);
        Module1.ClearString(&text);
        return feedback;
    }

    /// <summary>
    /// The lines of the tasks due from <paramref name="from"/> up to <paramref name="to"/>, in time
    /// order. When <paramref name="numbered"/>, the listed tasks are numbered 1, 2, ... (the numbers
    /// that delete and done name) and the others 0.
    /// </summary>
    internal static string[] ListTasks(
        STMainLogic* p,
        DateTime from,
        DateTime to,
        bool numbered
    )
    {
        var lines = new List<string>();
        for (int num = 0; num < STMainLogic.Count(p); num++)
        {
            TaskData* task = STMainLogic.Tasks(p)[num];
            DateTime due = Module1.GetDateTime(Module1.GetTaskDue(task));
            bool listed = due >= from && due < to;
            if (numbered)
            {
                Module1.SetInputEventNumber(task, listed ? lines.Count + 1 : 0);
            }
            if (listed)
            {
                lines.Add(Module1.GetInputEventNumber(task) + ". " + due.ToString(TimeFormat, CultureInfo.InvariantCulture) + " " + Module1.ToManagedString((std.basic_string*)task) + (Module1.IsCompleted(task) ? " (done)" : ""));
            }
        }
        return lines.ToArray();
    }

    /// <summary>Logs in to the calendar; throws with the calendar's message when it refuses.</summary>
    internal static void LoginCalendar(
        STMainLogic* p,
        string username,
        string password
    )
    {
        STMainLogic.Calendar(p).Login(username, password);
    }

    /// <summary>
    /// Adds each task with no calendar event to the calendar, keeping the event's id, and makes a
    /// task of each event that no task holds. Throws when no one is logged in.
    /// </summary>
    internal static void SyncCalendar(
        STMainLogic* p
    )
    {
        SylphyThread.CalendarSync calendar = STMainLogic.Calendar(p);
        var events = calendar.GetEvents();
        var held = new HashSet<string>();
        bool changed = false;
        for (int num = 0; num < STMainLogic.Count(p); num++)
        {
            TaskData* task = STMainLogic.Tasks(p)[num];
            if (!Module1.HasHandle(task))
            {
                Module1.AssignManagedString(Module1.GetTaskEventId(task), calendar.AddEvent(Module1.ToManagedString((std.basic_string*)task), Module1.GetDateTime(Module1.GetTaskDue(task))));
                Module1.SetHasHandle(task, true);
                changed = true;
            }
            held.Add(Module1.ToManagedString(Module1.GetTaskEventId(task)));
        }
        foreach (var calendarEvent in events)
        {
            if (held.Add(calendarEvent.Id))
            {
                STMainLogic.AddTask(p, calendarEvent.Title, calendarEvent.Start, false, calendarEvent.Id);
                changed = true;
            }
        }
        if (changed)
        {
            STMainLogic.Changed(p);
        }
    }

    private static TaskData** Tasks(
        STMainLogic* p
    )
        => *(TaskData***)((long)p + 16);

    private static int Count(
        STMainLogic* p
    )
        => *(int*)((long)p + 24);

    private static STCommandInterpreter* Interpreter(
        STMainLogic* p
    )
        => (STCommandInterpreter*)((long)p + 32);

    private static SylphyThread.CalendarSync Calendar(
        STMainLogic* p
    )
        => (SylphyThread.CalendarSync)GCHandle.FromIntPtr(*(IntPtr*)((long)p + 8)).Target;

    private static string Execute(
        STMainLogic* p,
        CommandData* command
    )
    {
        COMMAND_TYPE kind = Module1.GetCommandKind(command);
        string feedback;
        if (kind >= COMMAND_TYPE.LOGIN)
        {
            Module1.PostMessage(*(IntPtr*)p, WindowMessages[kind - COMMAND_TYPE.LOGIN], IntPtr.Zero, IntPtr.Zero);
            Module1.MarkCommandDone(command);
            return WindowFeedback[kind - COMMAND_TYPE.LOGIN];
        }
        if (kind == COMMAND_TYPE.ADD)
        {
            DateTime due = Module1.GetDateTime(Module1.GetCommandTime(command));
            string name = Module1.ToManagedString((std.basic_string*)command);
            STMainLogic.AddTask(p, name, due, false, "");
            feedback = "Added \"" + name + "\" for " + due.ToString(TimeFormat, CultureInfo.InvariantCulture) + ".";
        }
        else
        {
            int target = Module1.GetCommandTarget(command);
            int num = 0;
            while (num < STMainLogic.Count(p) && Module1.GetInputEventNumber(STMainLogic.Tasks(p)[num]) != target)
            {
                num++;
            }
            if (num == STMainLogic.Count(p))
            {
                return "No task in the list shows number " + target + ".";
            }
            TaskData* task = STMainLogic.Tasks(p)[num];
            feedback = (kind == COMMAND_TYPE.DONE ? "Done: \"" : "Deleted: \"") + Module1.ToManagedString((std.basic_string*)task) + "\".";
            if (kind == COMMAND_TYPE.DONE)
            {
                Module1.SetCompleted(task, true);
            }
            else
            {
                STMainLogic.RemoveTask(p, num);
            }
        }
        STMainLogic.Changed(p);
        Module1.MarkCommandDone(command);
        return feedback;
    }

    /// <summary>Copies a new task into the array, after the tasks due before or with it.</summary>
    private static void AddTask(
        STMainLogic* p,
        string name,
        DateTime due,
        bool completed,
        string eventId
    )
    {
        TaskData model;
        Module1.AssignManagedString(Module1.InitializeEmptyString((std.basic_string*)&model), name);
        Module1.AssignManagedString(Module1.InitializeEmptyString(Module1.GetTaskEventId(&model)), eventId);
        Module1.SetDateTime(Module1.GetTaskDue(&model), due);
        Module1.SetCompleted(&model, completed);
        Module1.SetHasHandle(&model, eventId.Length != 0);
        int count = STMainLogic.Count(p);
        if (count == *(int*)((long)p + 28))
        {
            TaskData** array = (TaskData**)Module1.malloc((ulong)((count * 2 + 8) * sizeof(TaskData*)));
            Module1.memmove(array, STMainLogic.Tasks(p), (ulong)(count * sizeof(TaskData*)));
            Module1.delete(STMainLogic.Tasks(p));
            *(TaskData***)((long)p + 16) = array;
            *(int*)((long)p + 28) = count * 2 + 8;
        }
        TaskData** tasks = STMainLogic.Tasks(p);
        int num = count;
        while (num > 0 && Module1.GetDateTime(Module1.GetTaskDue(tasks[num - 1])) > due)
        {
            tasks[num] = tasks[num - 1];
            num--;
        }
        tasks[num] = (TaskData*)Module1.malloc((ulong)sizeof(TaskData));
        Module1.ConstructTaskAtPtr(tasks[num], &model);
        *(int*)((long)p + 24) = count + 1;
        Module1.ResetTaskName(&model);
        Module1.ClearString(Module1.GetTaskEventId(&model));
    }

    private static void RemoveTask(
        STMainLogic* p,
        int index
    )
    {
        TaskData** tasks = STMainLogic.Tasks(p);
        Module1.ResetTaskName(tasks[index]);
        Module1.ClearString(Module1.GetTaskEventId(tasks[index]));
        Module1.delete(tasks[index]);
        int count = STMainLogic.Count(p) - 1;
        Module1.memmove(tasks + index, tasks + index + 1, (ulong)((count - index) * sizeof(TaskData*)));
        *(int*)((long)p + 24) = count;
    }

    /// <summary>Writes the tasks file and tells the main window to refresh its lists.</summary>
    private static void Changed(
        STMainLogic* p
    )
    {
        var lines = new string[STMainLogic.Count(p)];
        for (int num = 0; num < lines.Length; num++)
        {
            TaskData* task = STMainLogic.Tasks(p)[num];
            lines[num] = string.Join("\t", Module1.GetDateTime(Module1.GetTaskDue(task)).ToString(TimeFormat, CultureInfo.InvariantCulture), Module1.IsCompleted(task) ? "1" : "0", Module1.ToManagedString(Module1.GetTaskEventId(task)), Module1.ToManagedString((std.basic_string*)task));
        }
        File.WriteAllLines(TasksFile, lines);
        Module1.PostMessage(*(IntPtr*)p, ST_EVENT_THREE, IntPtr.Zero, IntPtr.Zero);
    }
}
