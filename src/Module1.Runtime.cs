using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The C runtime, the string, queue and stream members that the rest of Module1 calls, and the
/// back end's command interpreter.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>The number of tasks whose running flag is set; SetRunning keeps it.</summary>
    internal static int activeFlagCount;

    /// <summary>The first words of the commands, each at the index of its COMMAND_TYPE.</summary>
    private static readonly string[] CommandWords =
        { "add", "delete", "done", "login", "sync", "sound on", "sound off", "compact", "full", "exit" };

    /// <summary>The date words of add: today, tomorrow, then the weekdays from Sunday (weekday 0).</summary>
    private static readonly string[] DateWords =
        { "today", "tomorrow", "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };

    [DllImport("msvcrt.dll")]
    internal static extern void* malloc(ulong _Size);

    [DllImport("msvcrt.dll")]
    internal static extern void* calloc(ulong _Count, ulong _Size);

    [DllImport("msvcrt.dll")]
    internal static extern void free(void* _Memory);

    [DllImport("msvcrt.dll")]
    internal static extern void* memmove(void* _Dst, void* _Src, ulong _Size);

    [DllImport("user32.dll")]
    internal static extern int PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

    internal static void delete(
        void* _Ptr
    )
    {
        global::Module1.free(_Ptr);
    }

    /// <summary>
    /// Copies _Src with its terminator into _Dst. Returns 0, or 34 (ERANGE) with _Dst emptied when
    /// _SizeInBytes has no room for it.
    /// </summary>
    internal static int strcpy_s(
        sbyte* _Dst,
        uint _SizeInBytes,
        sbyte* _Src
    )
    {
        for (uint num = 0; num < _SizeInBytes; num++)
        {
            if ((_Dst[num] = _Src[num]) == 0)
            {
                return 0;
            }
        }
        if (_SizeInBytes != 0)
        {
            *_Dst = 0;
        }
        return 34;
    }

    internal static sbyte* AllocateChars(
        uint _Size
    )
        => (sbyte*)global::Module1.malloc(_Size);

    internal static void FreeChars(
        sbyte* _Ptr
    )
    {
        global::Module1.delete(_Ptr);
    }

    // The offsets that the model adds to the ones the members above read, all placed here: a task's
    // due Time at 32 and its calendar event id (std.basic_string) at 56, a command's Time at 24 and its target
    // at 80.
    internal static Time* GetTaskDue(
        TaskData* c
    )
        => (Time*)((long)c + 32);

    internal static std.basic_string* GetTaskEventId(
        TaskData* c
    )
        => (std.basic_string*)((long)c + 56);

    internal static Time* GetCommandTime(
        CommandData* c
    )
        => (Time*)((long)c + 24);

    internal static int GetCommandTarget(
        CommandData* c
    )
        => *(int*)((long)c + 80);

    internal static DateTime GetDateTime(
        Time* c
    )
        => new DateTime(*(int*)c, *(int*)((long)c + 4), *(int*)((long)c + 8), *(int*)((long)c + 12), *(int*)((long)c + 16), 0);

    internal static void SetDateTime(
        Time* c,
        DateTime value
    )
    {
        *(int*)c = value.Year;
        *(int*)((long)c + 4) = value.Month;
        *(int*)((long)c + 8) = value.Day;
        *(int*)((long)c + 12) = value.Hour;
        *(int*)((long)c + 16) = value.Minute;
        *(int*)((long)c + 20) = (int)value.DayOfWeek;
    }

    internal static sbyte* GetStringPointer(
        std.basic_string* c
    )
        => (uint)(*(int*)((long)c + 20)) < 16 ? (sbyte*)c : *(sbyte**)c;

    internal static string ToManagedString(
        std.basic_string* c
    )
        => new string(global::Module1.GetStringPointer(c), 0, *(int*)((long)c + 16), Encoding.UTF8);

    /// <summary>Assigns the UTF-8 text of a managed string, through a marshalling buffer.</summary>
    internal static std.basic_string* AssignManagedString(
        std.basic_string* c,
        string text
    )
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        msclr.interop.details.char_buffer buffer;
        global::Module1.AllocateBuffer(&buffer, (uint)bytes.Length + 1);
        Marshal.Copy(bytes, 0, (IntPtr)global::Module1.GetBufferPointer(&buffer), bytes.Length);
        global::Module1.AssignChars(c, global::Module1.GetBufferPointer(&buffer), (uint)bytes.Length);
        global::Module1.FreeBuffer(&buffer);
        return c;
    }

    /// <summary>
    /// Grows the buffer to hold at least _Newcap characters and keeps the text. A string that
    /// leaves its inline storage gets a heap buffer at offset 0.
    /// </summary>
    internal static void ReserveString(
        std.basic_string* c,
        uint _Newcap
    )
    {
        uint capacity = (uint)(*(int*)((long)c + 20));
        if (_Newcap > capacity)
        {
            _Newcap |= 15;
            sbyte* buffer = (sbyte*)global::Module1.malloc(_Newcap + 1);
            global::Module1.memmove(buffer, global::Module1.GetStringPointer(c), (uint)(*(int*)((long)c + 16)) + 1u);
            if (capacity >= 16)
            {
                global::Module1.delete(*(byte**)c);
            }
            *(sbyte**)c = buffer;
            *(int*)((long)c + 20) = (int)_Newcap;
        }
    }

    internal static std.basic_string* AssignChars(
        std.basic_string* c,
        sbyte* _Ptr,
        uint _Count
    )
    {
        global::Module1.ReserveString(c, _Count);
        sbyte* text = global::Module1.GetStringPointer(c);
        global::Module1.memmove(text, _Ptr, _Count);
        text[_Count] = 0;
        *(int*)((long)c + 16) = (int)_Count;
        return c;
    }

    internal static std.basic_string* AssignSubstring(
        std.basic_string* c,
        std.basic_string* _Right,
        uint _Roff,
        uint _Count
    )
    {
        uint size = (uint)(*(int*)((long)_Right + 16));
        if (_Roff > size)
        {
            throw new ArgumentOutOfRangeException(nameof(_Roff));
        }
        return global::Module1.AssignChars(c, global::Module1.GetStringPointer(_Right) + _Roff, Math.Min(_Count, size - _Roff));
    }

    internal static std.basic_string* EraseString(
        std.basic_string* c,
        uint _Off,
        uint _Count
    )
    {
        uint size = (uint)(*(int*)((long)c + 16));
        if (_Off > size)
        {
            throw new ArgumentOutOfRangeException(nameof(_Off));
        }
        _Count = Math.Min(_Count, size - _Off);
        sbyte* text = global::Module1.GetStringPointer(c);
        global::Module1.memmove(text + _Off, text + _Off + _Count, size - _Off - _Count + 1);
        *(int*)((long)c + 16) = (int)(size - _Count);
        return c;
    }

    internal static std.basic_string* AppendChars(
        std.basic_string* c,
        uint _Count,
        sbyte _Ch
    )
    {
        uint size = (uint)(*(int*)((long)c + 16));
        global::Module1.ReserveString(c, size + _Count);
        sbyte* text = global::Module1.GetStringPointer(c);
        for (uint num = 0; num < _Count; num++)
        {
            text[size + num] = _Ch;
        }
        text[size + _Count] = 0;
        *(int*)((long)c + 16) = (int)(size + _Count);
        return c;
    }

    /// <summary>Finds _Count chars of _Ptr at or after _Off: their position, or npos.</summary>
    internal static uint FindChars(
        std.basic_string* c,
        sbyte* _Ptr,
        uint _Off,
        uint _Count
    )
    {
        uint size = (uint)(*(int*)((long)c + 16));
        sbyte* text = global::Module1.GetStringPointer(c);
        for (uint pos = _Off; pos <= size && _Count <= size - pos; pos++)
        {
            uint num = 0;
            while (num < _Count && text[pos + num] == _Ptr[num])
            {
                num++;
            }
            if (num == _Count)
            {
                return pos;
            }
        }
        return uint.MaxValue;
    }

    // A queue of strings (std.jo, and std.jk and NativeBlock, which share its layout): the element
    // array at 0, its capacity at 8, the index of the front at 12 and the count at 16.
    internal static void PushBackString(
        std.jo* c,
        std.basic_string* _Val
    )
    {
        std.basic_string** items = (std.basic_string**)c;
        int front = *(int*)((long)c + 12);
        int count = *(int*)((long)c + 16);
        if (front + count == *(int*)((long)c + 8))
        {
            int capacity = count * 2 + 4;
            std.basic_string* array = (std.basic_string*)global::Module1.malloc((ulong)(capacity * sizeof(std.basic_string)));
            global::Module1.memmove(array, *items + front, (ulong)(count * sizeof(std.basic_string)));
            global::Module1.delete(*items);
            *items = array;
            *(int*)((long)c + 8) = capacity;
            *(int*)((long)c + 12) = front = 0;
        }
        global::Module1.CopyStringAssign(*items + front + count, _Val);
        *(int*)((long)c + 16) = count + 1;
    }

    internal static void PopFrontString(
        std.jo* c
    )
    {
        int front = *(int*)((long)c + 12);
        int count = *(int*)((long)c + 16) - 1;
        global::Module1.ClearString(*(std.basic_string**)c + front);
        *(int*)((long)c + 12) = count == 0 ? 0 : front + 1;
        *(int*)((long)c + 16) = count;
    }

    /// <summary>Pops every string and frees the element array.</summary>
    internal static void FreeStringQueue(
        NativeBlock* c
    )
    {
        while (*(int*)((long)c + 16) != 0)
        {
            global::Module1.PopFrontString((std.jo*)c);
        }
        global::Module1.delete(*(byte**)c);
        *(byte**)c = null;
        *(int*)((long)c + 8) = 0;
    }

    /// <summary>Copy-constructs a task: the fields bit for bit, the two strings deep.</summary>
    internal static TaskData* CopyConstructTask(
        TaskData* c,
        TaskData* _Right
    )
    {
        global::Module1.memmove(c, _Right, (ulong)sizeof(TaskData));
        global::Module1.CopyStringAssign((std.basic_string*)c, (std.basic_string*)_Right);
        global::Module1.CopyStringAssign(global::Module1.GetTaskEventId(c), global::Module1.GetTaskEventId(_Right));
        return c;
    }

    // ios_base: the standard-stream mark at 8, the state at 12 and the exception mask at 16.
    internal static void InitIosBase(
        std.ios_base* c
    )
    {
        for (int num = 0; num < sizeof(std.ios_base); num++)
        {
            ((byte*)c)[num] = 0;
        }
    }

    internal static sbyte WidenChar(
        std.jp* c,
        sbyte _Ch
    )
        => _Ch;

    internal static void SetStreamState(
        std.ios_base* c,
        int _State,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool _Reraise
    )
    {
        *(int*)((long)c + 12) = _State & 23;
        if ((_State & *(int*)((long)c + 16)) != 0)
        {
            throw new System.IO.IOException("ios_base::clear: state " + _State);
        }
    }

    internal static void MarkStandardStream(
        std.ios_base* c
    )
    {
        *(int*)((long)c + 8) = 1;
    }

    /// <summary>
    /// Reads a typed line into the command: its kind, its target or name and date, and the ready
    /// flag. Returns null when the command is ready, else the message that tells what is wrong.
    /// </summary>
    internal static string ReadCommand(
        STCommandInterpreter* c,
        std.basic_string* line,
        CommandData* command,
        DateTime now
    )
    {
        sbyte* space = stackalloc sbyte[2] { 32, 0 };
        uint size = global::Module1.GetStringSize(line);
        for (uint start = 0; start < size;)
        {
            uint end = Math.Min(global::Module1.FindCStringAtOffset(line, space, start), size);
            if (end > start)
            {
                std.basic_string word;
                global::Module1.InitStringRange(&word, line, start, end - start, null);
                global::Module1.PushBack((std.jk*)c, &word);
                global::Module1.ClearString(&word);
            }
            start = end + 1;
        }
        string result = global::Module1.ReadWords(c, command, now);
        global::Module1.ClearVector((NativeBlock*)c);
        return result;
    }

    /// <summary>Takes the front word from the interpreter's queue; null when none is left.</summary>
    internal static string PopWord(
        STCommandInterpreter* c
    )
    {
        if (global::Module1.IsEmptyQueue((std.jk*)c))
        {
            return null;
        }
        string word = global::Module1.ToManagedString(*(std.basic_string**)c + *(int*)((long)c + 12));
        global::Module1.PopFront((std.jk*)c);
        return word;
    }

    internal static string ReadWords(
        STCommandInterpreter* c,
        CommandData* command,
        DateTime now
    )
    {
        string word = global::Module1.PopWord(c)?.ToLowerInvariant();
        if (word == null)
        {
            return "Type a command, such as add, delete, done or exit.";
        }
        if (word == "sound")
        {
            word += " " + global::Module1.PopWord(c)?.ToLowerInvariant();
        }
        int kind = Array.IndexOf(CommandWords, word);
        if (kind < 0)
        {
            return "Unknown command: " + word;
        }
        global::Module1.SetCommandKind(command, (COMMAND_TYPE)kind);
        if (kind == (int)COMMAND_TYPE.ADD)
        {
            string error = global::Module1.ReadTask(c, command, now);
            if (error != null)
            {
                return error;
            }
        }
        else if (kind <= (int)COMMAND_TYPE.DONE)
        {
            int target;
            if (!int.TryParse(global::Module1.PopWord(c), NumberStyles.None, CultureInfo.InvariantCulture, out target) || target == 0)
            {
                return "Give the number that the task shows in the list: " + word + " <n>";
            }
            global::Module1.SetCommandTarget(command, target);
        }
        global::Module1.MarkCommandReady(command);
        return null;
    }

    /// <summary>
    /// Reads "&lt;name&gt; [today|tomorrow|weekday|dd/mm/yyyy] [at hh:mm]" into the command's name and
    /// Time; the date is today and the time 00:00 unless given.
    /// </summary>
    internal static string ReadTask(
        STCommandInterpreter* c,
        CommandData* command,
        DateTime now
    )
    {
        Time* due = global::Module1.GetCommandTime(command);
        global::Module1.SetDateTime(due, now.Date);
        var name = new StringBuilder();
        string word = global::Module1.PopWord(c);
        string key = word?.ToLowerInvariant();
        while (word != null && key != "at" && word.IndexOf('/') < 0 && Array.IndexOf(DateWords, key) < 0)
        {
            name.Append(name.Length == 0 ? "" : " ").Append(word);
            key = (word = global::Module1.PopWord(c))?.ToLowerInvariant();
        }
        if (name.Length == 0)
        {
            return "Give the task a name: add <name> [date] [at hh:mm]";
        }
        global::Module1.AssignManagedString((std.basic_string*)command, name.ToString());
        DateTime parsed;
        int index = Array.IndexOf(DateWords, key ?? "");
        if (index >= 0)
        {
            // Tomorrow is one day on, a weekday the days up to its next coming (0 for today's).
            int days = index == 1 ? 1 : index >= 2 ? global::Module1.ConvertDayOffset(c, *(int*)((long)due + 20) - (index - 2)) : 0;
            *(int*)((long)due + 8) = *(int*)((long)due + 8) + days;
            *(int*)((long)due + 20) = *(int*)((long)due + 20) + days;
            global::Module1.NormalizeCalendar(c, due);
            key = global::Module1.PopWord(c)?.ToLowerInvariant();
        }
        else if (word != null && key != "at")
        {
            if (!DateTime.TryParseExact(word, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                return "That is not a date: " + word;
            }
            global::Module1.SetDateTime(due, parsed);
            key = global::Module1.PopWord(c)?.ToLowerInvariant();
        }
        if (key != null)
        {
            string time = key == "at" ? global::Module1.PopWord(c) : key;
            if (key != "at" || !DateTime.TryParseExact(time, "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed) || global::Module1.PopWord(c) != null)
            {
                return "That is not a time: " + time;
            }
            *(int*)((long)due + 12) = parsed.Hour;
            *(int*)((long)due + 16) = parsed.Minute;
        }
        return null;
    }
}
