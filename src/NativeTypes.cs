// The native types of the back end as Module1 sees them: opaque value types of a fixed size, whose
// fields are read and written only at byte offsets (shared/NOTES.md lists the model's offsets).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Holds 120 bytes: the task name string at 0, which is why a task pointer is cast straight to a
/// basic_string, the due Time at 32 and the calendar event id string at 56.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct TaskData
{
}

/// <summary>
/// Holds the typed name string at 0, the due Time at 24 and the target number at 80. Delete and
/// done match the target against the number that ListTasks last gave a task.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct CommandData
{
}

/// <summary>
/// Holds six ints: year, month, day, hour and minute at 0 to 16, and the weekday (Sunday 0) at 20.
/// GetDateTime reads only the first five and sets seconds to 0. ReadTask adds the same day count to
/// day and weekday, e.g. day 30 and weekday 3 plus 2 give 32 and 5, and NormalizeCalendar brings
/// them back in range.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct Time
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct STCommand
{
}

/// <summary>
/// Used as the word queue that ReadCommand fills from one line: element array at 0, capacity at 8,
/// front index at 12, count at 16. STMainLogic holds it inline at offset 32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct STCommandInterpreter
{
}

/// <summary>
/// Shares the queue layout. FreeStringQueue pops each string, frees the array and zeroes the
/// pointer and capacity.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct NativeNodeA
{
}

/// <summary>
/// Each value is the index of its word in CommandWords, and ReadWords asks for a target only up to
/// DONE. Execute indexes WindowMessages and WindowFeedback by kind minus LOGIN, so the seven
/// members from LOGIN to EXIT each need an entry, in this order, in both arrays.
/// </summary>
internal enum COMMAND_TYPE
{
    ADD,
    DELETE,
    DONE,
    LOGIN,
    SYNC,
    SOUND_ON,
    SOUND_OFF,
    COMPACT,
    FULL,
    EXIT
}

namespace std
{
    /// <summary>
    /// Size is at 16 and capacity at 20. Below capacity 16 the text sits inline at 0; otherwise 0
    /// holds a heap pointer. ReserveString rounds with |15, so a request of 20 gets capacity 31 and
    /// a 32-byte buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct basic_string
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cy
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cz
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct dg
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct dh
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct di
    {
        [StructLayout(LayoutKind.Sequential, Size = 136)]
        [NativeCppClass]
        internal struct _Node
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct dj
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct dl
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dm
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dq
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct du
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dw
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ez
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct fa
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct fb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct fc
    {
        [StructLayout(LayoutKind.Sequential, Size = 40)]
        [NativeCppClass]
        internal struct _Node
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fd
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct fe
    {
    }

    /// <summary>
    /// InitIosBase zeroes all 56 bytes. SetStreamState keeps only the bits in mask 23 and throws
    /// when the state meets the exception mask.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    internal struct ios_base
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct jk
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct jm
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct jn
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct jo
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct jp
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct jq
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct jr
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    internal struct jw
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct jx
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ka
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct kb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Container_proxy
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Iterator_base0
    {
    }
}

namespace msclr.interop.details
{
    /// <summary>
    /// AssignManagedString sizes it one byte past the UTF-8 text and frees it once AssignChars has
    /// copied the text out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct char_buffer
    {
    }
}
