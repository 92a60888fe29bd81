internal unsafe partial class Module1
{
    /// <summary>
    /// The task flags are single bytes at offsets 111 to 115 of TaskData: 111 running, 112 handle,
    /// 113 paused, 114 status and 115 completed. Any nonzero byte here reads as true, not only 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCompleted(
        TaskData* c
    )
    {
        return *(byte*)((long)c + 115) != 0;
    }

    /// <summary>
    /// Writes the flag as a bool, so the byte becomes 0 or 1 and IsCompleted reads it straight
    /// back.
    /// </summary>
    internal static void SetCompleted(
        TaskData* c,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool input
    )
    {
        *(bool*)((long)c + 115) = input;
    }

    /// <summary>
    /// Priority is a plain 32-bit int at offset 104, so any int value can be stored and read back.
    /// </summary>
    internal static int GetPriority(
        TaskData* c
    )
    {
        return *(int*)((long)c + 104);
    }

    internal static void SetPriority(
        TaskData* c,
        int value
    )
    {
        *(int*)((long)c + 104) = value;
    }

    /// <summary>
    /// Reads the running byte at offset 111. SetRunning is the writer that also keeps
    /// activeFlagCount in step with this byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsRunning(
        TaskData* c
    )
    {
        return *(byte*)((long)c + 111) != 0;
    }

    /// <summary>
    /// Changes the running byte and keeps the shared activeFlagCount equal to the number of tasks
    /// switched on through this setter. Setting a value equal to the stored byte leaves the count
    /// alone.
    /// </summary>
    internal static void SetRunning(
        TaskData* c,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool @set
    )
    {
        byte stored = *(byte*)((long)c + 111);
        // The count changes only on a real transition, so repeated calls with the same value
        // cannot count one task twice.
        if (stored != (@set ? 1 : 0))
        {
            // A stored 1 means the task was counted as running, so clearing it decrements. For
            // example, stored 1 with @set false takes the count from 3 to 2, and stored 0 with
            // @set true takes it from 3 to 4.
            if (stored == 1)
            {
                activeFlagCount--;
            }
            else
            {
                activeFlagCount++;
            }
        }
        *(bool*)((long)c + 111) = @set;
    }

    /// <summary>
    /// Stores the number at offset 28, the same slot GetInputEventNumber reads.
    /// </summary>
    internal static void SetInputEventNumber(
        TaskData* c,
        int inputEventNumber
    )
    {
        *(int*)((long)c + 28) = inputEventNumber;
    }

    /// <summary>
    /// The handle flag at offset 112 is written only by SetHasHandle here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasHandle(
        TaskData* c
    )
    {
        return *(byte*)((long)c + 112) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsPaused(
        TaskData* c
    )
    {
        // The paused byte at offset 113 is independent of the running byte at 111, so a task can
        // have both set at once.
        return *(byte*)((long)c + 113) != 0;
    }

    internal static void SetHasHandle(
        TaskData* c,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool exist
    )
    {
        *(bool*)((long)c + 112) = exist;
    }

    internal static void SetPaused(
        TaskData* c,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool exist
    )
    {
        *(bool*)((long)c + 113) = exist;
    }

    /// <summary>
    /// TaskData starts with a string laid out with the characters or a heap pointer at offset 0,
    /// the length at 16 and the capacity at 20. This method empties that string in place.
    /// </summary>
    internal static void ResetTaskName(
        TaskData* c
    )
    {
        int* capacity = (int*)((long)c + 20);
        // A capacity of 16 or more means offset 0 holds a heap pointer that must be freed. Below
        // that, the characters live inline and nothing is released. The reset afterwards restores
        // the inline state: capacity 15, length 0 and a terminating zero byte.
        if ((uint)(*capacity) >= 16)
        {
            global::Module1.delete(*(byte**)c);
        }
        *capacity = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
    }

    /// <summary>
    /// Puts the target into the empty inline state first, so that AssignSubstring never frees or
    /// reads whatever garbage the destination held before.
    /// </summary>
    internal static std.basic_string* CopyStringAssign(
        std.basic_string* c,
        std.basic_string* _Right
    )
    {
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
        // A start of 0 with a count of uint.MaxValue asks for the whole of _Right, whatever its
        // length.
        global::Module1.AssignSubstring(c, _Right, 0, uint.MaxValue);
        return c;
    }

    /// <summary>
    /// Shrinking or keeping the size trims through EraseString; growing appends the missing count of
    /// characters through AppendChars, filled with zero bytes here and with _Ch in ResizeStringFill.
    /// </summary>
    internal static void ResizeString(
        std.basic_string* c,
        uint _Newsize
    )
    {
        uint size = (uint)(*(int*)((long)c + 16));
        // For example, with length 10, a new size of 4 erases from index 4 to the end, and a new
        // size of 12 appends 2 zero bytes.
        if (_Newsize <= size)
        {
            global::Module1.EraseString(c, _Newsize, uint.MaxValue);
        }
        else
        {
            global::Module1.AppendChars(c, _Newsize - size, (sbyte)0);
        }
    }

    /// <summary>
    /// Stores the pointer from AllocateChars in the first word of the holder and returns the holder
    /// for chaining. FreeBuffer and ReleaseBuffer later read that same word.
    /// </summary>
    internal static msclr.interop.details.char_buffer* AllocateBuffer(
        msclr.interop.details.char_buffer* c,
        uint _size
    )
    {
        *(void**)c = AllocateChars(_size);
        return c;
    }

    internal static void FreeBuffer(
        msclr.interop.details.char_buffer* c
    )
    {
        // Frees whatever pointer the holder currently stores, so the result depends on whether
        // ReleaseBuffer already cleared it.
        FreeChars(*(sbyte**)c);
    }

    internal static sbyte* GetBufferPointer(
        msclr.interop.details.char_buffer* c
    )
        => *(sbyte**)c;

    internal static sbyte* ReleaseBuffer(
        msclr.interop.details.char_buffer* c
    )
    {
        // The pointer is read before the slot is zeroed, so the caller receives the buffer while
        // the holder is left with a null slot.
        sbyte* result = *(sbyte**)c;
        *(int*)c = 0;
        return result;
    }

    /// <summary>
    /// Copies the 32-bit position word from c into _Right and returns _Right, not c.
    /// </summary>
    internal static std.dg* CopyIteratorFrom(
        std.cy* c,
        std.dg* _Right
    )
    {
        *(int*)_Right = *(int*)c;
        return _Right;
    }

    /// <summary>
    /// Reads the second 32-bit word of the iterator, at offset 4, as an unsigned value.
    /// </summary>
    internal static uint GetIteratorOffset(
        std.cy* c
    )
        => (uint)(*(int*)((long)c + 4));

    internal static std.dg* ResetIterator(
        std.dg* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    /// <summary>
    /// The first word holds a node address as a 32-bit int. The task value sits 8 bytes into the
    /// node, after the link words. For example, a node at 0x1000 yields 0x1008. GetIteratorTaskData
    /// computes the same address.
    /// </summary>
    internal static TaskData* GetIteratorTask(
        std.dg* c
    )
        => (TaskData*)(*(int*)c + 8);

    internal static TaskData* GetIteratorTaskData(
        std.dg* c
    )
        => (TaskData*)(*(int*)c + 8);

    /// <summary>
    /// Iterators compare by their stored 32-bit node address alone, so two iterators on the same
    /// node always compare equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IteratorsNotEqual(
        std.cz* c,
        std.cz* _Right
    )
    {
        return *(int*)c != *(int*)_Right;
    }

    /// <summary>
    /// Works like ResizeString, except that the added characters are _Ch. For example, length 3
    /// resized to 6 with _Ch '*' appends three '*' characters, and resizing to 2 erases from index
    /// 2 onward.
    /// </summary>
    internal static void ResizeStringFill(
        std.basic_string* c,
        uint _Newsize,
        sbyte _Ch
    )
    {
        uint size = (uint)(*(int*)((long)c + 16));
        if (_Newsize <= size)
        {
            global::Module1.EraseString(c, _Newsize, uint.MaxValue);
        }
        else
        {
            global::Module1.AppendChars(c, _Newsize - size, _Ch);
        }
    }

    /// <summary>
    /// Reinterprets the node address as the address of its first link word, which sits at offset 0
    /// of the node.
    /// </summary>
    internal static std.di._Node** GetNodePointerCast(
        std.di._Node* _Pnode
    )
        => (std.di._Node**)_Pnode;

    /// <summary>
    /// Stores only the node pointer in the iterator's first word; the list pointer is not written
    /// anywhere.
    /// </summary>
    internal static std.dg* InitIteratorNode(
        std.dg* c,
        std.di._Node* _Pnode,
        std.dh* _Plist
    )
    {
        *(std.di._Node**)c = _Pnode;
        return c;
    }

    internal static std.cz* ResetNodeIterator(
        std.cz* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    /// <summary>
    /// Same address rule as GetIteratorTask: node address plus 8.
    /// </summary>
    internal static TaskData* GetNodeTaskData(
        std.cz* c
    )
        => (TaskData*)(*(int*)c + 8);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NodesEqual(
        std.cz* c,
        std.cz* _Right
    )
    {
        return *(int*)c == *(int*)_Right;
    }

    /// <summary>
    /// Works on a raw node pointer instead of an iterator and gives the same node plus 8 address.
    /// </summary>
    internal static TaskData* GetNodeValueAddress(
        std.di._Node* _Pnode
    )
        => (TaskData*)((long)_Pnode + 8);

    internal static std.cz* InitNodeIterator(
        std.cz* c,
        std.di._Node* _Pnode,
        std.dh* _Plist
    )
    {
        *(std.di._Node**)c = _Pnode;
        return c;
    }

    internal static std.dl* ResetListIterator(
        std.dl* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    internal static std.dl* InitListIterator(
        std.dl* c,
        std.di._Node* _Pnode,
        std.dh* _Plist
    )
    {
        *(std.di._Node**)c = _Pnode;
        return c;
    }

    internal static TaskData* IdentityTask(
        TaskData* _Arg
    )
        => _Arg;

    /// <summary>
    /// The second link of a node sits at offset 4, next to the first link at offset 0, and both
    /// come before the value at offset 8.
    /// </summary>
    internal static std.di._Node** GetNodeNextLink(
        std.di._Node* _Pnode
    )
        => (std.di._Node**)((long)_Pnode + 4);

    internal static std.di._Node* GetListHead(
        std.dl* c
    )
        => *(std.di._Node**)c;

    /// <summary>
    /// Returns a fixed constant whatever the argument is. GetAllocatorMaxSize returns the same
    /// value.
    /// </summary>
    internal static uint GetMaxIteratorSize(
        std.cy* c
    )
        => 37025580u;

    internal static uint GetAllocatorMaxSize(
        std.dm* c
    )
        => 37025580u;

    /// <summary>
    /// Frees the node through the single-argument delete. The count argument does not change what
    /// is freed.
    /// </summary>
    internal static void DeallocateNode(
        std.dq* c,
        std.di._Node* _Ptr,
        uint __unnamed001
    )
    {
        global::Module1.delete(_Ptr);
    }

    internal static TaskData* IdentityTaskValue(
        TaskData* _Val
    )
        => _Val;

    /// <summary>
    /// Copy-constructs a task at _Pdest from _Src. The flag stays false only if CopyConstructTask
    /// throws, and in that case the finally block runs the two-argument delete before the exception
    /// continues upward.
    /// </summary>
    internal static void ConstructTaskAt(
        std.dm* _Alval,
        TaskData* _Pdest,
        TaskData* _Src
    )
    {
        bool flag = false;
        try
        {
            // A null destination counts as success and nothing is constructed, so callers may pass
            // null without a copy taking place.
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                global::Module1.CopyConstructTask(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                // This two-argument delete has an empty body in this class, so the call returns
                // without touching _Pdest.
                global::Module1.delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded copy-construction as ConstructTaskAt, reached through an allocator argument
    /// that is never read.
    /// </summary>
    internal static void ConstructTaskPtr(
        std.dm* c,
        TaskData* _Ptr,
        TaskData* _Val
    )
    {
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                global::Module1.CopyConstructTask(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                global::Module1.delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Has an empty body, so every cleanup call in the guarded construct helpers is a no-op.
    /// </summary>
    internal static void delete(
        void* c,
        void* e
    )
    {
    }

    /// <summary>
    /// Returns _Where unchanged, so construction happens in memory the caller already owns. The
    /// size argument has no effect.
    /// </summary>
    internal static void* PlacementAllocate(
        uint __unnamed000,
        void* _Where
    )
        => _Where;

    internal static void DestroyIteratorBase(
        std._Iterator_base0* c,
        void* e
    )
    {
    }

    /// <summary>
    /// Returns c without copying anything from e.
    /// </summary>
    internal static std.dj* AssignIterator(
        std.dj* c,
        std.dj* e
    )
        => c;

    internal static std.du* IdentityAllocator(
        std.du* _Arg
    )
        => _Arg;

    /// <summary>
    /// All allocators of this kind compare equal, so AllocatorsNotEqual is its exact inverse and
    /// always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AllocatorsEqual(
        std.du* c,
        std.du* e
    )
        => true;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AllocatorsNotEqual(
        std.du* _Left,
        std.du* _Right
    )
        => false;

    /// <summary>
    /// Returns the e argument unchanged; nothing is read from the string c.
    /// </summary>
    internal static std.du* GetStringAllocator(
        std.basic_string* c,
        std.du* e
    )
        => e;

    /// <summary>
    /// Moves _Right into c and leaves _Right as an empty inline string. Assigning a string to
    /// itself returns it untouched.
    /// </summary>
    internal static std.basic_string* AssignStringFrom(
        std.basic_string* c,
        std.basic_string* _Right
    )
    {
        // Without this check, a self-move would free its own heap buffer before copying from it.
        if (c != _Right)
        {
            // c's old heap buffer is released before c is overwritten, because after the move c no
            // longer refers to it.
            if ((uint)(*(int*)((long)c + 20)) >= 16)
            {
                global::Module1.delete(*(byte**)c);
            }
            *(int*)((long)c + 20) = 15;
            *(int*)((long)c + 16) = 0;
            *(byte*)c = 0;
            // A capacity under 16 means _Right keeps its characters inline, so the bytes must be
            // copied. The length plus 1 includes the terminator. For example, "abc" copies 4
            // bytes.
            if ((uint)(*(int*)((long)_Right + 20)) < 16)
            {
                // For a heap string, the pointer is taken over instead of copied. Zeroing _Right's
                // pointer slot keeps _Right from still pointing at the buffer c now holds.
                global::Module1.memmove(c, _Right, (uint)(*(int*)((long)_Right + 16) + 1));
            }
            else
            {
                *(int*)c = *(int*)_Right;
                *(int*)_Right = 0;
            }
            *(int*)((long)c + 16) = *(int*)((long)_Right + 16);
            *(int*)((long)c + 20) = *(int*)((long)_Right + 20);
            *(int*)((long)_Right + 20) = 15;
            *(int*)((long)_Right + 16) = 0;
            *(byte*)_Right = 0;
        }
        // The length and capacity are copied before _Right is reset, so c keeps _Right's old
        // capacity and with it the rule for freeing later.
        return c;
    }

    internal static std.basic_string* IdentityString(
        std.basic_string* _Arg
    )
        => _Arg;

    /// <summary>
    /// Starts from the empty inline state, because AssignStringFrom frees c's buffer whenever the
    /// capacity at offset 20 is 16 or more, and an uninitialized capacity could trigger that.
    /// </summary>
    internal static std.basic_string* InitializeStringFrom(
        std.basic_string* c,
        std.basic_string* _Right
    )
    {
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
        global::Module1.AssignStringFrom(c, _Right);
        return c;
    }

    internal static std.du* AssignAllocator(
        std.du* c,
        std.du* e
    )
        => c;

    internal static std.dw* GetAllocatorWrapper(
        std.dw* c,
        std.du* _Al
    )
        => c;

    internal static std.du* GetAllocatorSelf(
        std.du* c
    )
        => c;

    /// <summary>
    /// Sets capacity 15, length 0 and a zero first byte, the same state every clear in this class
    /// returns a string to.
    /// </summary>
    internal static std.basic_string* InitializeEmptyString(
        std.basic_string* c
    )
    {
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
        return c;
    }

    /// <summary>
    /// The length at offset 16 does not count the terminator. GetStringSize reads the same field.
    /// </summary>
    internal static uint GetStringLength(
        std.basic_string* c
    )
        => (uint)(*(int*)((long)c + 16));

    /// <summary>
    /// Uses memmove, so the source and destination ranges may overlap.
    /// </summary>
    internal static sbyte* CopyBytes(
        sbyte* _First1,
        sbyte* _First2,
        uint _Count
    )
        => (sbyte*)global::Module1.memmove(_First1, _First2, _Count);

    internal static uint GetMaxAllocationCount(
        std.du* c
    )
        => uint.MaxValue;

    /// <summary>
    /// The maximum string length is one less than uint.MaxValue, which is 4294967294.
    /// </summary>
    internal static uint GetStringMaxSize(
        std.basic_string* c
    )
        => 4294967294u;

    /// <summary>
    /// Frees the message at offset 4 only when the ownership byte at offset 8 is set. A message
    /// borrowed from another exception is left alone. Both fields end up cleared either way.
    /// </summary>
    internal static void ClearException(
        std.exception* c
    )
    {
        if (*(byte*)((long)c + 8) != 0)
        {
            global::Module1.free(*(sbyte**)((long)c + 4));
        }
        *(int*)((long)c + 4) = 0;
        *(bool*)((long)c + 8) = false;
    }

    /// <summary>
    /// Copies a C string into fresh malloc memory owned by the exception. A null e leaves the
    /// exception exactly as it was.
    /// </summary>
    internal static void SetExceptionMessage(
        std.exception* c,
        sbyte* e
    )
    {
        if (e != null)
        {
            sbyte* ptr = e;
            // Finds the terminator by hand. For the empty string, the loop is skipped and ptr
            // stays at e.
            if (*e != 0)
            {
                do
                {
                    ptr++;
                }
                while (*ptr != 0);
            }
            // The size includes the terminator. For example, "err" puts ptr at index 3, giving 4,
            // and the empty string gives 1.
            uint size = (uint)((long)ptr - (long)e + 1);
            void* copy = global::Module1.malloc(size);
            *(void**)((long)c + 4) = copy;
            // The pointer is stored even if malloc returned null, but the ownership byte is set
            // only after a successful copy. A failed allocation therefore leaves a null message
            // that ClearException will not free.
            if (copy != null)
            {
                global::Module1.strcpy_s((sbyte*)copy, size, e);
                *(bool*)((long)c + 8) = true;
            }
        }
    }

    /// <summary>
    /// Copy assignment. A self-assignment is skipped, because clearing first would free the message
    /// it is about to copy.
    /// </summary>
    internal static std.exception* AssignException(
        std.exception* c,
        std.exception* e
    )
    {
        if (c != e)
        {
            if (*(byte*)((long)c + 8) != 0)
            {
                global::Module1.free(*(sbyte**)((long)c + 4));
            }
            *(int*)((long)c + 4) = 0;
            *(bool*)((long)c + 8) = false;
            // A message owned by e gets its own duplicate through SetExceptionMessage. An unowned
            // one is shared by pointer, and c's ownership byte stays false, so c never frees it.
            if (*(byte*)((long)e + 8) != 0)
            {
                global::Module1.SetExceptionMessage(c, *(sbyte**)((long)e + 4));
            }
            else
            {
                *(int*)((long)c + 4) = *(int*)((long)e + 4);
            }
        }
        return c;
    }

    internal static std.basic_string* AssignStringFull(
        std.basic_string* c,
        std.basic_string* _Right
    )
        => global::Module1.AssignSubstring(c, _Right, 0, uint.MaxValue);

    /// <summary>
    /// Same as AssignStringFull: the whole of _Right is copied through AssignSubstring from
    /// position 0.
    /// </summary>
    internal static std.basic_string* AssignStringCopy(
        std.basic_string* c,
        std.basic_string* _Right
    )
        => global::Module1.AssignSubstring(c, _Right, 0, uint.MaxValue);

    internal static void DestroyWrapper(
        std.dw* c
    )
    {
    }

    internal static void DeallocateBuffer(
        std.du* c,
        sbyte* _Ptr,
        uint __unnamed001
    )
    {
        // The count argument is ignored; only the pointer decides what is freed.
        global::Module1.delete(_Ptr);
    }

    internal static void CopyChar(
        sbyte* _Left,
        sbyte* _Right
    )
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Frees the heap buffer when the capacity is 16 or more, then returns the string to the empty
    /// inline state, so it stays usable afterwards.
    /// </summary>
    internal static void ClearString(
        std.basic_string* c
    )
    {
        if ((uint)(*(int*)((long)c + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)c);
        }
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
    }

    /// <summary>
    /// CommandData also begins with a string at offset 0, with its length at 16 and its capacity at
    /// 20, and this clears it the same way ClearString does.
    /// </summary>
    internal static void ClearCommandName(
        CommandData* c
    )
    {
        int* capacity = (int*)((long)c + 20);
        if ((uint)(*capacity) >= 16)
        {
            global::Module1.delete(*(byte**)c);
        }
        *capacity = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
    }

    /// <summary>
    /// Copies the first 32-bit word of the block into the iterator _Right and returns _Right.
    /// </summary>
    internal static std.ez* CopyVectorIterator(
        NativeBlock* c,
        std.ez* _Right
    )
    {
        *(int*)_Right = *(int*)c;
        return _Right;
    }

    internal static std.ez* ResetVectorIterator(
        std.ez* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    /// <summary>
    /// The string value sits 8 bytes past the node address held in the iterator's first word.
    /// </summary>
    internal static std.basic_string* GetVectorValue(
        std.ez* c
    )
        => (std.basic_string*)(*(int*)c + 8);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VectorIteratorsNotEqual(
        std.fa* c,
        std.fa* _Right
    )
    {
        return *(int*)c != *(int*)_Right;
    }

    /// <summary>
    /// Only forwards the block to FreeStringQueue; no other clearing happens here.
    /// </summary>
    internal static void ClearVector(
        NativeBlock* c
    )
    {
        global::Module1.FreeStringQueue(c);
    }

    /// <summary>
    /// Deletes the pointer stored in the first word but does not clear that word afterwards.
    /// </summary>
    internal static void FreeVectorHead(
        std.fb* c
    )
    {
        global::Module1.delete(*(byte**)c);
    }

    internal static std.fc._Node** NodeCast(
        std.fc._Node* _Pnode
    )
        => (std.fc._Node**)_Pnode;

    internal static std.ez* InitVectorIterator(
        std.ez* c,
        std.fc._Node* _Pnode,
        std.fb* _Plist
    )
    {
        *(std.fc._Node**)c = _Pnode;
        return c;
    }

    internal static std.fa* ResetNodeIterator(
        std.fa* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    /// <summary>
    /// The same node plus 8 rule as GetVectorValue, applied to this iterator type.
    /// </summary>
    internal static std.basic_string* GetNodeValue(
        std.fa* c
    )
        => (std.basic_string*)(*(int*)c + 8);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NodeIteratorsEqual(
        std.fa* c,
        std.fa* _Right
    )
    {
        return *(int*)c == *(int*)_Right;
    }

    internal static std.basic_string* GetNodeStringAddress(
        std.fc._Node* _Pnode
    )
        => (std.basic_string*)((long)_Pnode + 8);

    /// <summary>
    /// Frees only the node memory. The string inside is not cleared here, so DestroyNodeValue or a
    /// similar call must run first.
    /// </summary>
    internal static void DeallocateTreeNode(
        std.fd* c,
        std.fc._Node* _Ptr,
        uint __unnamed001
    )
    {
        global::Module1.delete(_Ptr);
    }

    internal static std.fa* InitNodeIterator(
        std.fa* c,
        std.fc._Node* _Pnode,
        std.fb* _Plist
    )
    {
        *(std.fc._Node**)c = _Pnode;
        return c;
    }

    internal static std.fe* ResetMapIterator(
        std.fe* c
    )
    {
        *(int*)c = 0;
        return c;
    }

    internal static std.fc._Node** GetMapNodeLink(
        std.fc._Node* _Pnode
    )
        => (std.fc._Node**)((long)_Pnode + 4);

    internal static std.fe* InitMapIterator(
        std.fe* c,
        std.fc._Node* _Pnode,
        std.fb* _Plist
    )
    {
        *(std.fc._Node**)c = _Pnode;
        return c;
    }

    /// <summary>
    /// Empties the string stored at node plus 8 and leaves the node memory allocated.
    /// DestroyNodeValue, DestroyNodeValueAt and DestroyNodeString do the same.
    /// </summary>
    internal static void DestroyMapNodeValue(
        std.fd* _Alval,
        std.fc._Node* _Pdest
    )
    {
        std.basic_string* ptr = (std.basic_string*)((long)_Pdest + 8);
        if ((uint)(*(int*)((long)ptr + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)ptr);
        }
        *(int*)((long)ptr + 20) = 15;
        *(int*)((long)ptr + 16) = 0;
        *(byte*)ptr = 0;
    }

    internal static void DestroyNodeValue(
        std.fd* c,
        std.fc._Node* _Ptr
    )
    {
        std.basic_string* ptr = (std.basic_string*)((long)_Ptr + 8);
        if ((uint)(*(int*)((long)ptr + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)ptr);
        }
        *(int*)((long)ptr + 20) = 15;
        *(int*)((long)ptr + 16) = 0;
        *(byte*)ptr = 0;
    }

    internal static void DestroyNodeValueAt(
        std.fc._Node* _Ptr
    )
    {
        std.basic_string* ptr = (std.basic_string*)((long)_Ptr + 8);
        if ((uint)(*(int*)((long)ptr + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)ptr);
        }
        *(int*)((long)ptr + 20) = 15;
        *(int*)((long)ptr + 16) = 0;
        *(byte*)ptr = 0;
    }

    /// <summary>
    /// Always clears the node's string, and frees the node itself only when bit 0 of e is set.
    /// </summary>
    internal static void* FreeTreeNode(
        std.fc._Node* c,
        uint e
    )
    {
        std.basic_string* ptr = (std.basic_string*)((long)c + 8);
        if ((uint)(*(int*)((long)ptr + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)ptr);
        }
        *(int*)((long)ptr + 20) = 15;
        *(int*)((long)ptr + 16) = 0;
        *(byte*)ptr = 0;
        // For example, e = 1 deletes the node and e = 0 keeps it. The same pointer value is
        // returned in both cases.
        if ((e & 1) != 0)
        {
            global::Module1.delete(c);
        }
        return c;
    }

    internal static void DestroyNodeString(
        std.fc._Node* c
    )
    {
        std.basic_string* ptr = (std.basic_string*)((long)c + 8);
        if ((uint)(*(int*)((long)ptr + 20)) >= 16)
        {
            global::Module1.delete(*(byte**)ptr);
        }
        *(int*)((long)ptr + 20) = 15;
        *(int*)((long)ptr + 16) = 0;
        *(byte*)ptr = 0;
    }

    /// <summary>
    /// The command flags are bytes: 88 sent, 90 ready, 91 id assigned, 92 target set, 94 done and
    /// 95 cancelled.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCommandSent(
        CommandData* c
    )
    {
        return *(byte*)((long)c + 88) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCommandReady(
        CommandData* c
    )
    {
        return *(byte*)((long)c + 90) != 0;
    }

    /// <summary>
    /// Sets the assigned byte at offset 91 together with the id at offset 84, so
    /// IsCommandIdAssigned reports true even when the id is 0.
    /// </summary>
    internal static void SetCommandId(
        CommandData* c,
        int id
    )
    {
        *(bool*)((long)c + 91) = true;
        *(int*)((long)c + 84) = id;
    }

    /// <summary>
    /// The done byte at offset 94 is set by MarkCommandDone. Nothing in this class clears it again.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCommandDone(
        CommandData* c
    )
    {
        return *(byte*)((long)c + 94) != 0;
    }

    /// <summary>
    /// The cancelled byte at offset 95 is separate from the done byte, so a command can report
    /// both.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCommandCancelled(
        CommandData* c
    )
    {
        return *(byte*)((long)c + 95) != 0;
    }

    /// <summary>
    /// Reads the slot at offset 28 that SetInputEventNumber writes.
    /// </summary>
    internal static int GetInputEventNumber(
        TaskData* c
    )
    {
        return *(int*)((long)c + 28);
    }

    /// <summary>
    /// Clears the status byte at offset 114; SetStatusFlag sets the same byte.
    /// </summary>
    internal static void ClearStatusFlag(
        TaskData* c
    )
    {
        *(bool*)((long)c + 114) = false;
    }

    internal static void SetStatusFlag(
        TaskData* c
    )
    {
        *(bool*)((long)c + 114) = true;
    }

    /// <summary>
    /// Same guarded copy-construction as ConstructTaskAt. A null _Pdest does nothing, and a throw
    /// during the copy reaches the empty two-argument delete.
    /// </summary>
    internal static void ConstructTaskChecked(
        std.dm* _Alval,
        TaskData* _Pdest,
        TaskData* _Src
    )
    {
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                global::Module1.CopyConstructTask(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                global::Module1.delete(_Pdest, _Pdest);
            }
        }
    }

    internal static void ConstructTaskSafe(
        std.dm* c,
        TaskData* _Ptr,
        TaskData* _Val
    )
    {
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                global::Module1.CopyConstructTask(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                global::Module1.delete(_Ptr, _Ptr);
            }
        }
    }

    internal static TaskData* IdentityTaskRef(
        TaskData* _Arg
    )
        => _Arg;

    /// <summary>
    /// The same guard pattern without an allocator parameter: a null _Ptr is skipped, and a throw
    /// leaves flag false.
    /// </summary>
    internal static void ConstructTaskAtPtr(
        TaskData* _Ptr,
        TaskData* _Val
    )
    {
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                global::Module1.CopyConstructTask(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                global::Module1.delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// True once SetCommandId has run.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCommandIdAssigned(
        CommandData* c
    )
    {
        return *(byte*)((long)c + 91) != 0;
    }

    internal static int GetCommandId(
        CommandData* c
    )
    {
        return *(int*)((long)c + 84);
    }

    /// <summary>
    /// Has an empty body, so the task passed in is not recorded anywhere.
    /// </summary>
    internal static void BindCommandTask(
        STCommand* c,
        TaskData* e
    )
    {
    }

    internal static void MarkCommandCancelled(
        CommandData* c
    )
    {
        *(bool*)((long)c + 95) = true;
    }

    internal static void MarkCommandDone(
        CommandData* c
    )
    {
        *(bool*)((long)c + 94) = true;
    }

    internal static void MarkCommandReady(
        CommandData* c
    )
    {
        *(bool*)((long)c + 90) = true;
    }

    /// <summary>
    /// The enum is stored as its int value at offset 76, and GetCommandKind casts it back.
    /// </summary>
    internal static void SetCommandKind(
        CommandData* c,
        COMMAND_TYPE commandType
    )
    {
        *(int*)((long)c + 76) = (int)commandType;
    }

    /// <summary>
    /// Like SetCommandId, this pairs a presence byte, at offset 92, with the value, at offset 80.
    /// </summary>
    internal static void SetCommandTarget(
        CommandData* c,
        int target
    )
    {
        *(bool*)((long)c + 92) = true;
        *(int*)((long)c + 80) = target;
    }

    internal static COMMAND_TYPE GetCommandKind(
        CommandData* c
    )
        => (COMMAND_TYPE)(*(int*)((long)c + 76));

    /// <summary>
    /// Maps a day offset into a non-negative count. A positive e becomes 7 - e, so 2 gives 5. Zero
    /// or a negative e is negated, so -3 gives 3 and 0 gives 0.
    /// </summary>
    internal static int ConvertDayOffset(
        STCommandInterpreter* c,
        int e
    )
    {
        if (e > 0)
        {
            e = 7 - e;
        }
        else
        {
            e = -e;
        }
        return e;
    }

    /// <summary>
    /// Carries overflow through the Time fields: year at 0, month at 4, day at 8, hour at 12,
    /// minute at 16 and weekday at 20. Each field carries at most once per call.
    /// </summary>
    internal static void NormalizeCalendar(
        STCommandInterpreter* c,
        Time* e
    )
    {
        int minute = *(int*)((long)e + 16);
        // Only one 60 is subtracted, so 130 minutes becomes 70 with one extra hour.
        if (minute >= 60)
        {
            *(int*)((long)e + 12) = *(int*)((long)e + 12) + 1;
            *(int*)((long)e + 16) = minute - 60;
        }
        int hour = *(int*)((long)e + 12);
        // A day rollover also advances the weekday, which is wrapped just below.
        if (hour >= 24)
        {
            *(int*)((long)e + 8) = *(int*)((long)e + 8) + 1;
            *(int*)((long)e + 20) = *(int*)((long)e + 20) + 1;
            *(int*)((long)e + 12) = hour - 24;
        }
        int weekday = *(int*)((long)e + 20);
        if (weekday >= 7)
        {
            *(int*)((long)e + 20) = weekday - 7;
        }
        // Only months 1 to 12 are checked. Any other month value leaves the day untouched, and
        // each month moves forward by one at most.
        switch (*(int*)((long)e + 4))
        {
            case 1:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 2;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 2:
            {
                int year = *(int*)e;
                // Gregorian leap year rule: 2024 and 2000 allow a 29th of February, while 1900 and
                // 2023 do not.
                if (year % 4 == 0 && year % 100 != 0 || year % 400 == 0)
                {
                    // For example, 2024-02-29 at 23:65 becomes minute 5 and hour 24, then day 30
                    // and hour 0, then 30 > 29 gives March 1.
                    int day = *(int*)((long)e + 8);
                    if (day > 29)
                    {
                        *(int*)((long)e + 4) = 3;
                        *(int*)((long)e + 8) = day - 29;
                    }
                }
                else
                {
                    int day = *(int*)((long)e + 8);
                    if (day > 28)
                    {
                        *(int*)((long)e + 4) = 3;
                        *(int*)((long)e + 8) = day - 28;
                    }
                }
                break;
            }
            case 3:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 4;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 4:
            {
                int day = *(int*)((long)e + 8);
                if (day > 30)
                {
                    *(int*)((long)e + 4) = 5;
                    *(int*)((long)e + 8) = day - 30;
                }
                break;
            }
            case 5:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 6;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 6:
            {
                int day = *(int*)((long)e + 8);
                if (day > 30)
                {
                    *(int*)((long)e + 4) = 7;
                    *(int*)((long)e + 8) = day - 30;
                }
                break;
            }
            case 7:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 8;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 8:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 9;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 9:
            {
                int day = *(int*)((long)e + 8);
                if (day > 30)
                {
                    *(int*)((long)e + 4) = 10;
                    *(int*)((long)e + 8) = day - 30;
                }
                break;
            }
            case 10:
            {
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 11;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
            case 11:
            {
                int day = *(int*)((long)e + 8);
                if (day > 30)
                {
                    *(int*)((long)e + 4) = 12;
                    *(int*)((long)e + 8) = day - 30;
                }
                break;
            }
            case 12:
            {
                // December overflow wraps to January and increments the year. For example, day 32
                // in month 12 becomes day 1 in month 1.
                int day = *(int*)((long)e + 8);
                if (day > 31)
                {
                    *(int*)((long)e + 4) = 1;
                    *(int*)e = *(int*)e + 1;
                    *(int*)((long)e + 8) = day - 31;
                }
                break;
            }
        }
    }

    internal static STCommandInterpreter* IdentityInterpreter(
        STCommandInterpreter* c
    )
        => c;

    /// <summary>
    /// Empties the given string in place and always returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ClearInterpreterName(
        STCommandInterpreter* c,
        std.basic_string* e
    )
    {
        int* ptr = (int*)((long)e + 20);
        if ((uint)(*ptr) >= 16)
        {
            global::Module1.delete(*(byte**)e);
        }
        *ptr = 15;
        *(int*)((long)e + 16) = 0;
        *(byte*)e = 0;
        return true;
    }

    /// <summary>
    /// Move-assigns, so _Right is left empty afterwards.
    /// </summary>
    internal static std.basic_string* AssignStringDirect(
        std.basic_string* c,
        std.basic_string* _Right
    )
        => global::Module1.AssignStringFrom(c, _Right);

    internal static uint GetStringSize(
        std.basic_string* c
    )
        => (uint)(*(int*)((long)c + 16));

    internal static uint FindCStringAtOffset(
        std.basic_string* c,
        sbyte* _Ptr,
        uint _Off
    )
    {
        // The scan stops at the first zero byte. The empty string gives a length of 0, and
        // FindChars is still called.
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        // The length does not include the terminator; FindChars receives the exact character count.
        return global::Module1.FindChars(c, _Ptr, _Off, (uint)((long)ptr - (long)_Ptr));
    }

    /// <summary>
    /// The element count at offset 16 decides emptiness; IsEmptyList reads the same offset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsEmptyQueue(
        std.jk* c
    )
        => *(int*)((long)c + 16) == 0;

    /// <summary>
    /// Reuses the std.jo routines by casting the pointer, so both types must share the same layout
    /// at the offsets those routines use.
    /// </summary>
    internal static void PushBack(
        std.jk* c,
        std.basic_string* _Val
    )
    {
        global::Module1.PushBackString((std.jo*)c, _Val);
    }

    internal static void PopFront(
        std.jk* c
    )
    {
        global::Module1.PopFrontString((std.jo*)c);
    }

    /// <summary>
    /// _Al is not used. The copy starts at _Roff and takes up to _Count characters through
    /// AssignSubstring.
    /// </summary>
    internal static std.basic_string* InitStringRange(
        std.basic_string* c,
        std.basic_string* _Right,
        uint _Roff,
        uint _Count,
        std.du* _Al
    )
    {
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
        global::Module1.AssignSubstring(c, _Right, _Roff, _Count);
        return c;
    }

    /// <summary>
    /// Only the low 32 bits of the 64-bit value at offset 8 count, sign-extended, before the value
    /// at offset 0 is added. For example, 10 at offset 8 and 100 at offset 0 give 110.
    /// </summary>
    internal static long GetSeekPosition(
        std.jn* c
    )
        => (int)(*(long*)((long)c + 8)) + *(long*)c;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsEmptyList(
        std.jo* c
    )
        => *(int*)((long)c + 16) == 0;

    /// <summary>
    /// Deletes the held pointer and then zeroes the slot, so a second call passes a zeroed pointer
    /// to delete.
    /// </summary>
    internal static void ReleasePointerHolder(
        std.jr* c
    )
    {
        global::Module1.delete(*(byte**)c);
        *(int*)c = 0;
    }

    internal static void DestroyStreamState(
        std.jw* c
    )
    {

    }

    internal static void DestroyStreamBuffer(
        std.jx* c
    )
    {

    }

    /// <summary>
    /// The string is emptied first, because AssignChars works on an initialized target.
    /// </summary>
    internal static std.basic_string* InitStringFromChars(
        std.basic_string* c,
        sbyte* _Ptr,
        uint _Count
    )
    {
        *(int*)((long)c + 20) = 15;
        *(int*)((long)c + 16) = 0;
        *(byte*)c = 0;
        global::Module1.AssignChars(c, _Ptr, _Count);
        return c;
    }

    /// <summary>
    /// Translates mode bits into a different flag set. A clear bit 1 gives 4, a clear bit 2 adds 2,
    /// bit 8 stays 8 and bit 4 becomes 16. For example, mode 0 gives 6, mode 3 gives 0 and mode 12
    /// gives 30.
    /// </summary>
    internal static int ConvertOpenMode(
        std.jm* c,
        int _Mode
    )
    {
        int num = 0;
        if ((_Mode & 1) == 0)
        {
            num = 4;
        }
        if ((_Mode & 2) == 0)
        {
            num |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            num |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            num |= 16;
        }
        return num;
    }

    /// <summary>
    /// Fills _Left with c's first word at offset 0, a zero at offset 4 and c's word at offset 12
    /// placed at offset 8, then returns _Left.
    /// </summary>
    internal static std.jw* CopyStreamState(
        std.jo* c,
        std.jw* _Left
    )
    {
        int num = *(int*)((long)c + 12);
        *(int*)((long)_Left + 4) = 0;
        *(int*)_Left = *(int*)c;
        *(int*)((long)_Left + 8) = num;
        return _Left;
    }

    internal static NativeNodeA* IdentityStreamBuffer(
        NativeNodeA* c
    )
        => c;

    /// <summary>
    /// Returns c without copying anything from e.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static NativeNodeA* AssignStreamBuffer(
        NativeNodeA* c,
        NativeNodeA* e
    )
        => c;

    /// <summary>
    /// Frees the string array memory only. The strings inside are not cleared here.
    /// </summary>
    internal static void FreeStreamBuffer(
        NativeNodeA* c,
        std.basic_string* _Ptr,
        uint __unnamed001
    )
    {
        global::Module1.delete(_Ptr);
    }

    internal static void FreeStringArray(
        std.ka* c,
        std.basic_string** _Ptr,
        uint __unnamed001
    )
    {
        global::Module1.delete(_Ptr);
    }

    internal static void FreeContainerProxy(
        std.kb* c,
        std._Container_proxy* _Ptr,
        uint __unnamed001
    )
    {
        global::Module1.delete(_Ptr);
    }

    /// <summary>
    /// InitIosBase runs first, so the buffer, the zero at offset 60 and the widened fill character
    /// at 64 are written over freshly initialized base state.
    /// </summary>
    internal static void InitStreamBase(
        std.jp* c,
        std.jq* _Strbuf,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool _Isstd
    )
    {
        // The buffer pointer is stored before it is tested. When it is null, bit 4 is added to the
        // state at offset 12, and the final false argument is passed on to SetStreamState.
        global::Module1.InitIosBase((std.ios_base*)c);
        *(std.jq**)((long)c + 56) = _Strbuf;
        *(int*)((long)c + 60) = 0;
        *(sbyte*)((long)c + 64) = global::Module1.WidenChar(c, 32);
        if (*(int*)((long)c + 56) == 0)
        {
            global::Module1.SetStreamState((std.ios_base*)c, *(int*)((long)c + 12) | 4, false);
        }
        // The step through MarkStandardStream happens only when _Isstd is set.
        if (_Isstd)
        {
            global::Module1.MarkStandardStream((std.ios_base*)c);
        }
    }

    /// <summary>
    /// Returns a fixed constant and never reads c.
    /// </summary>
    internal static uint GetStreamVersionTag(
        std.jo* c
    )
        => 153391689u;
}
