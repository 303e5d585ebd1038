/*
 * Provides helpers that work on raw 32-bit memory layouts: a message collector, its message list
 * and vector, the uint vectors inside each message, a string list used by a message filter, and
 * COM and ATL wrapper types. Each structure is reached by fixed byte offsets. A message record is
 * 112 bytes, with strings at 0 and 28 and a uint vector at 88. A list node keeps its links at 0
 * and 4 and its message at 8. The vectors keep begin, end and capacity-end pointers in their first
 * three words. Copy routines assign messages field by field, passing strings to lgk and uint
 * vectors to AssignUintVector, while teardown calls mvt per element and the COM helpers turn
 * negative HRESULTs into raised errors.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Empties the collector's message list while holding its lock. The critical section embedded 4
    /// bytes into the collector is entered, mwf runs on the list holder at offset 72, and then the
    /// section is left. Callers that take the same section never see the list partway through mwf.
    /// </summary>
    internal static unsafe void LockAndClearMessages(CQMSL_Async_MessageCollector* self)
    {
        // The section is used in place inside the collector, so each locking helper here must
        // derive it from the same offset.
        CQMSL_Async_MessageCollector* criticalSection = (CQMSL_Async_MessageCollector*)((int)self + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        mwf((NativeStd.ListHolder*)((int)self + 72));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
    }
    /// <summary>
    /// Reads the message count under the same lock as LockAndClearMessages. Offset 76 is the holder
    /// at 72 plus 4. That is the same word GetStoredSize reads from a ListHolder, so this returns
    /// that list's stored element count.
    /// </summary>
    internal static unsafe int GetMessageCountLocked(CQMSL_Async_MessageCollector* self)
    {
        CQMSL_Async_MessageCollector* criticalSection = (CQMSL_Async_MessageCollector*)((int)self + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        // The count is read into a local before the section is left, so the returned value is the
        // one seen while locked.
        int NumberOfMessages = *(int*)((int)self + 76);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        return NumberOfMessages;
    }
    /// <summary>
    /// Assigns one 112-byte message onto another in place and returns the destination. The two
    /// strings at 0 and 28 go through lgk over their whole range, with offset 0 and length
    /// uint.MaxValue. The scalar fields are copied one at a time, and the uint vector at 88 is
    /// copied element by element by AssignUintVector.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* CopyMessage(CQMSL_Async_Message* self, CQMSL_Async_Message* source)
    {
        lgk((NativeStd.BasicString*)self, (NativeStd.BasicString*)source, 0u, uint.MaxValue);
        lgk((NativeStd.BasicString*)((int)self + 28), (NativeStd.BasicString*)((int)source + 28), 0u, uint.MaxValue);
        *(ushort*)((int)self + 56) = *(ushort*)((int)source + 56);
        *(long*)((int)self + 64) = *(long*)((int)source + 64);
        *(ushort*)((int)self + 72) = *(ushort*)((int)source + 72);
        *(int*)((int)self + 76) = *(int*)((int)source + 76);
        *(byte*)((int)self + 80) = *(byte*)((int)source + 80);
        *(int*)((int)self + 84) = *(int*)((int)source + 84);
        AssignUintVector((NativeStd.UintVector*)((int)self + 88), (NativeStd.UintVector*)((int)source + 88));
        *(int*)((int)self + 104) = *(int*)((int)source + 104);
        *(ushort*)((int)self + 108) = *(ushort*)((int)source + 108);
        return self;
    }
    /// <summary>
    /// Assigns one uint vector's contents to another; self-assignment returns at once. Otherwise
    /// one of four paths is chosen by element count. An empty source goes to mwi. A source no
    /// longer than self's size overwrites in place. A source that fits self's capacity overwrites
    /// the existing part and appends the rest. A larger source deletes self's buffer and passes the
    /// count to mwj.
    /// </summary>
    internal static unsafe NativeStd.UintVector* AssignUintVector(NativeStd.UintVector* self, NativeStd.UintVector* _Right)
    {
        if (self != _Right)
        {
            DestroyContainerBase((NativeStd._Container_base0*)self);
            int rightLast = *(int*)((int)_Right + 4);
            int rightFirst = *(int*)_Right;
            // The byte span shifted right by 2 gives the element count. For example, a first of
            // 0x100 and a last of 0x10C give 12 bytes, which is 3 elements.
            int rightCount = rightLast - rightFirst >> 2;
            if (rightCount == 0)
            {
                mwi(self);
            }
            else
            {
                int myFirst = *(int*)self;
                int mySize = *(int*)((int)self + 4) - myFirst >> 2;
                // This is an unsigned compare. When the source fits within self's live elements,
                // its bytes are moved over self's front. The end pointer is then reset to begin
                // plus count*4, which drops any surplus old elements.
                if ((uint)rightCount <= (uint)mySize)
                {
                    memmove((void*)myFirst, (void*)rightFirst, (uint)(rightLast - rightFirst >> 2 << 2));
                    *(int*)((int)self + 4) = (*(int*)((int)_Right + 4) - *(int*)_Right >> 2) * 4 + *(int*)self;
                }
                else
                {
                    // The third word is the capacity end. If the source fits there, CopyUintRange
                    // overwrites self's mySize existing slots with the source's first mySize
                    // elements, and memmove appends the remainder at self's old end. Example: with
                    // size 2, capacity 5 and source 4, two elements are overwritten, two are
                    // appended, and the end moves 8 bytes past the old end.
                    if ((uint)rightCount <= (uint)(*(int*)((int)self + 8) - myFirst >> 2))
                    {
                        // middle marks the first source element that has no existing slot in self.
                        uint* middle = (uint*)(mySize * 4 + rightFirst);
                        CopyUintRange((uint*)rightFirst, middle, (uint*)myFirst);
                        uint* myLast = (uint*)(*(int*)((int)self + 4));
                        uint byteCount = (uint)((*(int*)((int)_Right + 4) - (int)middle >> 2) * 4);
                        *(int*)((int)self + 4) = (int)memmove((void*)myLast, (void*)middle, byteCount) + (int)byteCount;
                    }
                    else
                    {
                        // A null begin means self holds no buffer, so delete is skipped.
                        if (myFirst != 0)
                        {
                            delete((void*)myFirst);
                        }
                        uint newCount = (uint)(*(int*)((int)_Right + 4) - *(int*)_Right >> 2);
                        // The end pointer is set from the copy only when mwj returns true. On
                        // false, self stays as mwj left it.
                        if (mwj(self, newCount))
                        {
                            *(int*)((int)self + 4) = (int)CopyUintRangeToPointer(self, (uint*)(*(int*)_Right), (uint*)(*(int*)((int)_Right + 4)), (uint*)(*(int*)self));
                        }
                    }
                }
            }
        }
        return self;
    }
    /// <summary>
    /// List iterators are a single pointer-sized word. This copies the holder's first word into the
    /// iterator and returns the iterator. The Copy...Begin and Copy...End helpers below follow the
    /// same pattern.
    /// </summary>
    internal static unsafe NativeStd.ListIterator* CopyListHeadToIterator(NativeStd.ListHolder* self, NativeStd.ListIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// The holder's second word is its stored element count, the same word GetMessageCountLocked
    /// reads at collector offset 76.
    /// </summary>
    internal static unsafe uint GetStoredSize(NativeStd.ListHolder* self)
    {
        return (uint)(*(int*)((int)self + 4));
    }
    internal static unsafe NativeStd.MessageIterator* CopyMessageVectorBegin(NativeStd.MessageVector* self, NativeStd.MessageIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe NativeStd.ListNodeIterator* CopyListHeadToNodeIterator(NativeStd.ListHolder* self, NativeStd.ListNodeIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// A node's next link is its first word, so the node address is also the address of that link.
    /// GetNodePrevLink returns the word after it.
    /// </summary>
    internal static unsafe NativeStd.ListBase._Node** GetNodeNextLink(NativeStd.ListBase._Node* _Pnode)
    {
        return (NativeStd.ListBase._Node**)_Pnode;
    }
    internal static unsafe NativeStd.ListBase._Node** GetNodePrevLink(NativeStd.ListBase._Node* _Pnode)
    {
        return (NativeStd.ListBase._Node**)((int)_Pnode + 4);
    }
    /// <summary>
    /// The count argument is ignored and the node is passed straight to delete.
    /// </summary>
    internal static unsafe void FreeListNode(NativeStd.ListAllocator* self, NativeStd.ListBase._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// The end iterator is the vector's second word. With begin in the first word, their byte
    /// difference divided by 112 is the element count.
    /// </summary>
    internal static unsafe NativeStd.MessageIterator* CopyMessageVectorEnd(NativeStd.MessageVector* self, NativeStd.MessageIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        return result;
    }
    /// <summary>
    /// Integer division by the 112-byte record size. For example, a begin of 0x1000 and an end of
    /// 0x1150 give 336 bytes, which is 3 messages.
    /// </summary>
    internal static unsafe uint GetMessageVectorCount(NativeStd.MessageVector* self)
    {
        return (uint)((*(int*)((int)self + 4) - *(int*)self) / 112);
    }
    /// <summary>
    /// The list pointer is accepted but not stored, so the iterator holds only the node address.
    /// </summary>
    internal static unsafe NativeStd.ListIterator* InitListIteratorFromNode(NativeStd.ListIterator* self, NativeStd.ListBase._Node* _Pnode, NativeStd.ListHeadRef* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Messages sit 8 bytes into a list node, after the two links, so dereferencing means adding 8
    /// to the node address.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* GetIteratorMessage(NativeStd.ListIterator* self)
    {
        return (CQMSL_Async_Message*)(*(int*)self + 8);
    }
    internal static unsafe NativeStd.MessageIterator* InitMessageIterator(NativeStd.MessageIterator* self, CQMSL_Async_Message* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    internal static unsafe NativeStd.UintPointerIterator* CopyUintVectorBegin(NativeStd.UintVector* self, NativeStd.UintPointerIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe NativeStd.UintPointerIterator* CopyUintVectorEnd(NativeStd.UintVector* self, NativeStd.UintPointerIterator* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        return result;
    }
    internal static unsafe CQMSL_Async_Message* GetNodeMessage(NativeStd.ListBase._Node* _Pnode)
    {
        return (CQMSL_Async_Message*)((int)_Pnode + 8);
    }
    /// <summary>
    /// Uses the same arithmetic as GetMessageVectorCount but against the third word, so it counts
    /// allocated slots rather than slots in use.
    /// </summary>
    internal static unsafe uint GetMessageVectorCapacity(NativeStd.MessageVector* self)
    {
        return (uint)((*(int*)((int)self + 8) - *(int*)self) / 112);
    }
    /// <summary>
    /// Returns a fixed upper bound, the same constant used by CalculateVectorGrowth,
    /// GetMaxMessageAllocatorSize and GetMaxStorageSize.
    /// </summary>
    internal static unsafe uint GetMaxMessageVectorSize(NativeStd.MessageVector* self)
    {
        return 38347922u;
    }
    /// <summary>
    /// Walks [_First, _Last) in 112-byte steps and calls mvt on each message; an empty range does
    /// nothing. Both ends must lie on record boundaries of one block, because the loop stops only
    /// on exact equality.
    /// </summary>
    internal static unsafe void DestroyMessageRange(NativeStd.MessageVector* self, CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last)
    {
        CQMSL_Async_Message* current = _First;
        if (_First != _Last)
        {
            do
            {
                mvt(current);
                current = (CQMSL_Async_Message*)((int)current + 112);
            }
            while (current != _Last);
        }
    }
    /// <summary>
    /// Picks a new message capacity: 1.5 times the current capacity unless that would pass the
    /// fixed bound, and never less than _Count. Example: capacity 10 gives half 5 and growth 15, so
    /// a request of 12 returns 15 and a request of 20 returns 20.
    /// </summary>
    internal static unsafe uint CalculateVectorGrowth(NativeStd.MessageVector* self, uint _Count)
    {
        uint capacity = (uint)((*(int*)((int)self + 8) - *(int*)self) / 112);
        uint half = capacity >> 1;
        uint growth;
        // The check is written as a subtraction from the bound, so half + capacity is not computed
        // when it would pass the bound. In that case growth becomes 0 and the result falls back to
        // _Count.
        if (38347922u - half < capacity)
        {
            growth = 0u;
        }
        else
        {
            growth = half + capacity;
        }
        uint result = growth;
        if (growth < _Count)
        {
            result = _Count;
        }
        return result;
    }
    internal static unsafe NativeStd.ListConstIterator* InitConstListIterator(NativeStd.ListConstIterator* self, NativeStd.ListBase._Node* _Pnode, NativeStd.ListHeadRef* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// Moves the iterator by _Off whole messages. _Off may be negative, and a value of 2 moves 224
    /// bytes.
    /// </summary>
    internal static unsafe NativeStd.MessageIterator* OffsetMessageIterator(NativeStd.MessageIterator* self, int _Off)
    {
        *(int*)self = *(int*)self + _Off * 112;
        return self;
    }
    internal static unsafe NativeStd.MessageRefIterator* InitMessageRefIterator(NativeStd.MessageRefIterator* self, CQMSL_Async_Message* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    /// <summary>
    /// Compares the stored addresses and returns true when they differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageIteratorsNotEqual(NativeStd.MessageRefIterator* self, NativeStd.MessageRefIterator* _Right)
    {
        return (byte)((byte)((*(int*)self == *(int*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    internal static unsafe NativeStd.ListNodeIterator* InitNodeIterator(NativeStd.ListNodeIterator* self, NativeStd.ListBase._Node* _Pnode, NativeStd.ListHeadRef* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// The count is ignored and the block is handed to delete.
    /// </summary>
    internal static unsafe void FreeMessageBlock(NativeStd.MessageAllocator* self, CQMSL_Async_Message* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Passes the count and a null second argument to myj and returns its pointer as is.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* AllocateMessages(NativeStd.MessageAllocator* self, uint _Count)
    {
        return myj(_Count, null);
    }
    internal static unsafe uint GetMaxMessageAllocatorSize(NativeStd.MessageAllocator* self)
    {
        return 38347922u;
    }
    internal static unsafe NativeStd.MessageRefIterator* OffsetMessageRefIterator(NativeStd.MessageRefIterator* self, int _Off)
    {
        *(int*)self = *(int*)self + _Off * 112;
        return self;
    }
    /// <summary>
    /// Returns true when both iterators hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageIteratorsEqual(NativeStd.MessageRefIterator* self, NativeStd.MessageRefIterator* _Right)
    {
        return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
    }
    internal static unsafe NativeStd.UintPointerIterator* InitUintPointerIterator(NativeStd.UintPointerIterator* self, uint* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsNotEqual(NativeStd.UintIterator2* self, NativeStd.UintIterator2* _Right)
    {
        return (byte)((byte)((*(int*)self == *(int*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// This method and AssignUintIteratorNoOp have empty bodies, so neither argument is read or
    /// written.
    /// </summary>
    internal static unsafe void AssignMessageIteratorNoOp(NativeStd.MessageRefIterator* self, NativeStd.MessageRefIterator* other)
    {
    }
    internal static unsafe NativeStd.UintIterator2* InitUintIterator(NativeStd.UintIterator2* self, uint* _Parg, NativeStd._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsEqual(NativeStd.UintIterator2* self, NativeStd.UintIterator2* _Right)
    {
        return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
    }
    internal static unsafe void AssignUintIteratorNoOp(NativeStd.UintIterator2* self, NativeStd.UintIterator2* other)
    {
    }
    /// <summary>
    /// Copies uint elements with memmove, which accepts overlapping ranges. The byte span is
    /// shifted right and then left by 2, rounding down to whole 4-byte elements, so a 14-byte span
    /// copies 12. The returned pointer is _Dest plus the bytes copied, one past the last written
    /// element.
    /// </summary>
    internal static unsafe uint* CopyUintRange(uint* _First, uint* _Last, uint* _Dest)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((int)byteCount + (int)_Dest);
    }
    /// <summary>
    /// Performs the same copy as CopyUintRange. The result is memmove's return plus the byte count,
    /// and since memmove returns its destination, this equals _Ptr plus the byte count.
    /// </summary>
    internal static unsafe uint* CopyUintRangeToPointer(NativeStd.UintVector* self, uint* _First, uint* _Last, uint* _Ptr)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        return (uint*)((int)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }
    internal static unsafe CQMSL_Async_Message* IdentityMessage(CQMSL_Async_Message* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DestroyNodeValue(NativeStd.ListAllocator* _Alval, NativeStd.ListBase._Node* _Pdest)
    {
        // Runs mvt on the message 8 bytes into the node, without touching the node's links or
        // freeing the node.
        mvt((CQMSL_Async_Message*)((int)_Pdest + 8));
    }
    /// <summary>
    /// Forwards to myw with a default non-scalar iterator tag and a null argument.
    /// </summary>
    internal static unsafe void FillMessages(CQMSL_Async_Message* _First, uint _Count, CQMSL_Async_Message* _Pval, NativeStd.MessageAllocator* _Al)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        myw(_First, _Count, _Pval, _Al, null, tag);
    }
    /// <summary>
    /// Passes a non-scalar tag so the copy goes to CopyMessageRangeTagged, which assigns messages
    /// one by one instead of copying bytes.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* CopyMessageRange(CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, CQMSL_Async_Message* _Dest)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return CopyMessageRangeTagged(_First, _Last, _Dest, tag);
    }
    internal static unsafe uint* CopyUintRangeForward(uint* _First, uint* _Last, uint* _Dest)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((int)byteCount + (int)_Dest);
    }
    /// <summary>
    /// Uses the allocator stored 12 bytes into the vector, after its three pointer words.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* UninitCopyMessages(NativeStd.MessageVector* self, CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, CQMSL_Async_Message* _Ptr)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return mzl(_First, _Last, _Ptr, (NativeStd.MessageAllocator*)((int)self + 12), null, tag);
    }
    /// <summary>
    /// Uses the same loop as DestroyMessageRange; _Al is not read.
    /// </summary>
    internal static unsafe void DestroyMessages(CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, NativeStd.MessageAllocator* _Al)
    {
        CQMSL_Async_Message* current = _First;
        if (_First != _Last)
        {
            do
            {
                mvt(current);
                current = (CQMSL_Async_Message*)((int)current + 112);
            }
            while (current != _Last);
        }
    }
    internal static unsafe void DestroyNodeMessage(NativeStd.ListAllocator* self, NativeStd.ListBase._Node* _Ptr)
    {
        mvt((CQMSL_Async_Message*)((int)_Ptr + 8));
    }
    /// <summary>
    /// Returns the raw node address held in the iterator.
    /// </summary>
    internal static unsafe NativeStd.ListBase._Node* GetNodeFromIterator(NativeStd.ListConstIterator* self)
    {
        return (NativeStd.ListBase._Node*)(*(int*)self);
    }
    internal static unsafe uint GetMaxStorageSize(NativeStd.ListHolder* self)
    {
        return 38347922u;
    }
    /// <summary>
    /// Passes the iterator pair by value to myq with a non-scalar tag.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* CopyListRange(NativeStd.ListConstIterator _First, NativeStd.ListConstIterator _Last, CQMSL_Async_Message* _Dest)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return myq(_First, _Last, _Dest, tag);
    }
    internal static unsafe NativeStd.MessageIterator* SetMessageIterator(NativeStd.MessageIterator* _Iter, CQMSL_Async_Message* _Right)
    {
        *(int*)_Iter = (int)_Right;
        return _Iter;
    }
    internal static unsafe uint* CopyUintRangeTagged(uint* _First, uint* _Last, uint* _Dest, NativeStd._Scalar_ptr_iterator_tag __unnamed003)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((int)byteCount + (int)_Dest);
    }
    internal static unsafe uint* CopyUintRangeWithAllocator(uint* _First, uint* _Last, uint* _Dest, NativeStd.UintAllocator* _Al)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        return (uint*)((int)memmove((void*)_Dest, (void*)_First, byteCount) + (int)byteCount);
    }
    internal static unsafe CQMSL_Async_Message* NullMessagePointer(CQMSL_Async_Message* self)
    {
        return null;
    }
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(CQMSL_Async_Message* first, CQMSL_Async_Message* second)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }
    /// <summary>
    /// Assigns each message in [_First, _Last) onto consecutive slots from _Dest, field for field
    /// as in CopyMessage. It returns the slot after the last one written. The source cursor is kept
    /// 56 bytes into the current record, so the strings are read at -56 and -28 and the remaining
    /// fields at small positive offsets.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* CopyMessageRangeTagged(CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, CQMSL_Async_Message* _Dest, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            // Example: for a record at 0x2000, source is 0x2038, so the field at record offset 64
            // is read at source + 8.
            CQMSL_Async_Message* source = (CQMSL_Async_Message*)((int)_First + 56);
            do
            {
                lgk((NativeStd.BasicString*)_Dest, (NativeStd.BasicString*)((int)source - 56), 0u, uint.MaxValue);
                lgk((NativeStd.BasicString*)((int)_Dest + 28), (NativeStd.BasicString*)((int)source - 28), 0u, uint.MaxValue);
                *(ushort*)((int)_Dest + 56) = *(ushort*)source;
                *(long*)((int)_Dest + 64) = *(long*)((int)source + 8);
                *(ushort*)((int)_Dest + 72) = *(ushort*)((int)source + 16);
                *(int*)((int)_Dest + 76) = *(int*)((int)source + 20);
                *(byte*)((int)_Dest + 80) = *(byte*)((int)source + 24);
                *(int*)((int)_Dest + 84) = *(int*)((int)source + 28);
                AssignUintVector((NativeStd.UintVector*)((int)_Dest + 88), (NativeStd.UintVector*)((int)source + 32));
                *(int*)((int)_Dest + 104) = *(int*)((int)source + 48);
                *(ushort*)((int)_Dest + 108) = *(ushort*)((int)source + 52);
                _Dest = (CQMSL_Async_Message*)((int)_Dest + 112);
                source = (CQMSL_Async_Message*)((int)source + 112);
            }
            while ((int)source - 56 != (int)_Last);
        }
        // With an empty range nothing is written and _Dest comes back unchanged.
        return _Dest;
    }
    internal static unsafe uint* CopyUintRangeScalarTagged(uint* _First, uint* _Last, uint* _Dest, NativeStd._Scalar_ptr_iterator_tag __unnamed003)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((int)byteCount + (int)_Dest);
    }
    internal static unsafe CQMSL_Async_Message* CopyMessageRangeWithAllocator(CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, CQMSL_Async_Message* _Dest, NativeStd.MessageAllocator* _Al)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return mzl(_First, _Last, _Dest, _Al, null, tag);
    }
    /// <summary>
    /// Advances _First itself while calling mvt on each record; the tag and allocator only select
    /// this overload.
    /// </summary>
    internal static unsafe void DestroyMessagesTagged(CQMSL_Async_Message* _First, CQMSL_Async_Message* _Last, NativeStd.MessageAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                mvt(_First);
                _First = (CQMSL_Async_Message*)((int)_First + 112);
            }
            while (_First != _Last);
        }
    }
    internal static unsafe void DestroyNodeMessageValue(NativeStd.ListBase._Node* _Ptr)
    {
        mvt((CQMSL_Async_Message*)((int)_Ptr + 8));
    }
    /// <summary>
    /// Runs mvt on the node's message, then frees the node only when bit 0 of flags is set. The
    /// original address is returned either way, so a caller can destroy the message in place
    /// without releasing the memory.
    /// </summary>
    internal static unsafe void* DeleteListNode(NativeStd.ListBase._Node* self, uint flags)
    {
        mvt((CQMSL_Async_Message*)((int)self + 8));
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }
    internal static unsafe void DestroyNodeMessageOnly(NativeStd.ListBase._Node* self)
    {
        mvt((CQMSL_Async_Message*)((int)self + 8));
    }
    /// <summary>
    /// Passes the count and a null second argument to mzm and returns its node pointer.
    /// </summary>
    internal static unsafe NativeStd.ListBase._Node* AllocateListNodes(NativeStd.ListAllocator* self, uint _Count)
    {
        return mzm(_Count, null);
    }
    /// <summary>
    /// Turns a mutable list iterator into a const one by copying the node address.
    /// </summary>
    internal static unsafe NativeStd.ListConstIterator* CopyListIterator(NativeStd.ListIterator* self, NativeStd.ListConstIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe NativeStd.MessageIterator* SetMessageRef(NativeStd.MessageIterator* self, CQMSL_Async_Message* _Right)
    {
        *(int*)self = (int)_Right;
        return self;
    }
    internal static unsafe CQMSL_Async_Message* GetMessagePointer(NativeStd.MessageIterator* self)
    {
        return (CQMSL_Async_Message*)(*(int*)self);
    }
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarTagFromConstIterator(NativeStd.ListConstIterator* self, CQMSL_Async_Message** pointer)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }
    internal static unsafe uint* CopyUintRangeAllocTagged(uint* _First, uint* _Last, uint* _Dest, NativeStd.UintAllocator* __unnamed003, NativeStd._Scalar_ptr_iterator_tag __unnamed004)
    {
        uint byteCount = (uint)((int)_Last - (int)_First >> 2 << 2);
        return (uint*)((int)memmove((void*)_Dest, (void*)_First, byteCount) + (int)byteCount);
    }
    internal static unsafe CQMSL_Async_Message* IdentityMessagePointer(CQMSL_Async_Message* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Constructs a copy of _Src at _Pdest through msu. A null destination skips msu but still
    /// counts as success. If msu throws, constructed stays false, and the finally block calls the
    /// two-argument delete with the slot before the exception continues.
    /// </summary>
    internal static unsafe void ConstructMessageAt(NativeStd.MessageAllocator* _Alval, CQMSL_Async_Message* _Pdest, CQMSL_Async_Message* _Src)
    {
        CQMSL_Async_Message* target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                msu(_Pdest, _Src);
            }
            // This flag is set only after msu returns, so the finally block can tell a normal exit
            // from an exception.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }
    internal static unsafe void DestroyMessageAt(NativeStd.MessageAllocator* _Alval, CQMSL_Async_Message* _Pdest)
    {
        mvt(_Pdest);
    }
    internal static unsafe CQMSL_Async_Message* IdentityMessageRef(CQMSL_Async_Message* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Performs the same guarded construction as ConstructMessageAt; the allocator pointer is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructMessageChecked(NativeStd.MessageAllocator* self, CQMSL_Async_Message* _Ptr, CQMSL_Async_Message* _Val)
    {
        CQMSL_Async_Message* target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                msu(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }
    internal static unsafe void DestroyMessageChecked(NativeStd.MessageAllocator* self, CQMSL_Async_Message* _Ptr)
    {
        mvt(_Ptr);
    }
    /// <summary>
    /// Offsets the node address by 8 to reach the message, as GetIteratorMessage does for mutable
    /// iterators.
    /// </summary>
    internal static unsafe CQMSL_Async_Message* GetMessageFromConstIterator(NativeStd.ListConstIterator* self)
    {
        return (CQMSL_Async_Message*)(*(int*)self + 8);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorsNotEqual(NativeStd.ListConstIterator* self, NativeStd.ListConstIterator* _Right)
    {
        return (byte)((byte)((*(int*)self == *(int*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorsEqual(NativeStd.ListConstIterator* self, NativeStd.ListConstIterator* _Right)
    {
        return (byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0;
    }
    internal static unsafe NativeStd.UintIterator2* CopyUintVectorBegin(NativeStd.UintVector* self, NativeStd.UintIterator2* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal static unsafe NativeStd.UintIterator2* CopyUintVectorEnd(NativeStd.UintVector* self, NativeStd.UintIterator2* result)
    {
        *(int*)result = *(int*)((int)self + 4);
        return result;
    }
    internal static unsafe void DestroyMessage(CQMSL_Async_Message* _Ptr)
    {
        mvt(_Ptr);
    }
    /// <summary>
    /// Uses the uint allocator at vector offset 12 and a non-scalar tag, handing the iterator pair
    /// to mzy.
    /// </summary>
    internal static unsafe uint* CopyUintRangeFromVector(NativeStd.UintVector* self, NativeStd.UintIterator2 _First, NativeStd.UintIterator2 _Last, uint* _Ptr)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return mzy(_First, _Last, _Ptr, (NativeStd.UintAllocator*)((int)self + 12), tag);
    }
    /// <summary>
    /// Works like DeleteListNode but for a bare message: mvt runs first, and delete follows only
    /// when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteMessage(CQMSL_Async_Message* self, uint flags)
    {
        mvt(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }
    internal static unsafe uint* CopyUintRangeWithAllocatorTagged(NativeStd.UintIterator2 _First, NativeStd.UintIterator2 _Last, uint* _Dest, NativeStd.UintAllocator* _Al)
    {
        NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return mzy(_First, _Last, _Dest, _Al, tag);
    }
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetUintIteratorTag(NativeStd.UintIterator2* self, uint** pointer)
    {
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }
    internal static unsafe uint* GetUintIteratorValue(NativeStd.UintIterator2* self)
    {
        return (uint*)(*(int*)self);
    }
    /// <summary>
    /// Steps forward one uint, which is 4 bytes.
    /// </summary>
    internal static unsafe NativeStd.UintIterator2* AdvanceUintIterator(NativeStd.UintIterator2* self)
    {
        *(int*)self = *(int*)self + 4;
        return self;
    }
    /// <summary>
    /// This method, FreeUintSlot and DeleteUint have empty bodies, so calling them leaves the slot
    /// and its memory untouched.
    /// </summary>
    internal static unsafe void DestroyUintAllocatorSlot(NativeStd.UintAllocator* _Alval, uint* _Pdest)
    {
    }
    internal static unsafe void FreeUintSlot(NativeStd.UintAllocator* self, uint* _Ptr)
    {
    }
    internal static unsafe void DeleteUint(uint* _Ptr)
    {
    }
    /// <summary>
    /// HRESULTs with the sign bit set are failures and go to _com_issue_error; zero or positive
    /// codes return silently.
    /// </summary>
    internal static void ThrowIfComFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }
    /// <summary>
    /// Shares the string data rather than duplicating it. The pointer word is copied and, when it
    /// is non-null, the reference count 8 bytes into the shared block is incremented with
    /// InterlockedIncrement. A null source leaves self null and changes no count.
    /// </summary>
    internal static unsafe _bstr_t* CopyBstrAssign(_bstr_t* self, _bstr_t* s)
    {
        int data = *(int*)s;
        *(int*)self = data;
        if (data != 0)
        {
            InterlockedIncrement((int*)(data + 8));
        }
        return self;
    }
    /// <summary>
    /// Adds a reference to self's own data block; a null data pointer is skipped.
    /// </summary>
    internal static unsafe void AddRefBstr(_bstr_t* self)
    {
        uint data = (uint)(*(int*)self);
        if (data != 0u)
        {
            InterlockedIncrement((int*)(data + 8u));
        }
    }
    /// <summary>
    /// Returns the count read back after the increment, so a count of 1 becomes 2 and 2 is
    /// returned.
    /// </summary>
    internal static unsafe uint AddRefBstrData(_bstr_t.Data_t* self)
    {
        _bstr_t.Data_t* refCount = (_bstr_t.Data_t*)((int)self + 8);
        InterlockedIncrement((int*)refCount);
        return (uint)(*(int*)refCount);
    }
    /// <summary>
    /// VariantInit runs first so that VariantCopy, which clears its destination before copying,
    /// does not act on whatever bytes self held. A failing copy is raised through _com_issue_error.
    /// </summary>
    internal static unsafe _variant_t* CopyVariantAssign(_variant_t* self, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return self;
    }
    /// <summary>
    /// Stores the code in the exception's first word and returns self.
    /// </summary>
    internal static unsafe ATL.CAtlException* SetAtlExceptionHResult(ATL.CAtlException* self, int hr)
    {
        *(int*)self = hr;
        return self;
    }
    /// <summary>
    /// Deletes the Win32 critical section in place and reports 0.
    /// </summary>
    internal static unsafe int ReleaseComCriticalSection(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }
    /// <summary>
    /// Duplicates the source BSTR using its exact byte length, so the copy holds the same bytes,
    /// embedded nulls included. A null source yields null. A non-null source whose allocation
    /// returns null stores null in self and then calls nan with a fixed code.
    /// </summary>
    internal static unsafe ATL.CComBSTR* CopyComBstrAssign(ATL.CComBSTR* self, ATL.CComBSTR* src)
    {
        char* copy;
        uint source = (uint)(*(int*)src);
        if (source == 0u)
        {
            copy = null;
        }
        else
        {
            copy = SysAllocStringByteLen((sbyte*)(*(int*)src), SysStringByteLen((char*)source));
        }
        *(int*)self = (int)copy;
        if (*(int*)src != 0 && copy == null)
        {
            nan(-2147024882);
        }
        return self;
    }
    /// <summary>
    /// Duplicates the string in the same way as CopyComBstrAssign, but returns the new string to
    /// the caller and leaves self unchanged. A null self gives null.
    /// </summary>
    internal static unsafe char* CopyComBstrToBstr(ATL.CComBSTR* self)
    {
        uint source = (uint)(*(int*)self);
        if (source == 0u)
        {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)(*(int*)self), SysStringByteLen((char*)source));
    }
    /// <summary>
    /// Returns true only when the string pointer word is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComBstrEmpty(ATL.CComBSTR* self)
    {
        return (byte)((*(int*)self == 0) ? 1 : 0) != 0;
    }
    /// <summary>
    /// The type word is zeroed first, so VariantCopy sees an empty destination. On failure, the
    /// type word is set to 10 and the failing code is stored at offset 8 before nan is called with
    /// that code.
    /// </summary>
    internal static unsafe ATL.CComVariant* CopyComVariantAssign(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            *(short*)self = 10;
            *(int*)((int)self + 8) = hr;
            nan(hr);
        }
        return self;
    }
    /// <summary>
    /// Returns the VariantCopy result unchanged and leaves handling to the caller.
    /// </summary>
    internal static unsafe int CopyVariantFromNative(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }
    /// <summary>
    /// Unlike CopyComVariantAssign, this does not zero the type word first, so self must already
    /// hold a valid variant for VariantCopy to clear.
    /// </summary>
    internal static unsafe void AssignVariantFromNative(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        int hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (hr < 0)
        {
            *(short*)self = 10;
            *(int*)((int)self + 8) = hr;
            nan(hr);
        }
    }
    /// <summary>
    /// Moves the handle: h is zeroed before self takes the value, so afterwards only self holds it.
    /// </summary>
    internal static unsafe ATL.CHandle* MoveHandleAssign(ATL.CHandle* self, ATL.CHandle* h)
    {
        int handle = *(int*)h;
        *(int*)h = 0;
        *(int*)self = handle;
        return self;
    }
    /// <summary>
    /// Stores the raw handle in self's only word.
    /// </summary>
    internal static unsafe void AttachHandle(ATL.CHandle* self, void* h)
    {
        *(int*)self = (int)h;
    }
    /// <summary>
    /// Returns the handle and zeroes self, so self no longer refers to it.
    /// </summary>
    internal static unsafe void* DetachHandle(ATL.CHandle* self)
    {
        int handle = *(int*)self;
        *(int*)self = 0;
        return (void*)handle;
    }
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }
    /// <summary>
    /// Registers ncl with _atexit_m.
    /// </summary>
    internal static unsafe void RegisterFactoryCleanup()
    {
        _atexit_m((delegate*<void>)(&ncl));
    }
    /// <summary>
    /// Moves the key handle from key to self and zeroes all three of key's words. Self's second and
    /// third words are set to 0 rather than taken from key.
    /// </summary>
    internal static unsafe ATL.CRegKey* MoveRegKeyAssign(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        HKEY__* handle = (HKEY__*)(*(int*)key);
        *(int*)key = 0;
        *(int*)((int)key + 4) = 0;
        *(int*)((int)key + 8) = 0;
        *(int*)self = (int)handle;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Returns the handle and zeroes all three words.
    /// </summary>
    internal static unsafe HKEY__* DetachRegKey(ATL.CRegKey* self)
    {
        int result = *(int*)self;
        *(int*)self = 0;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
        return (HKEY__*)result;
    }
    /// <summary>
    /// Stores hKey and zeroes the other two words.
    /// </summary>
    internal static unsafe void AttachRegKey(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(int*)self = (int)hKey;
        *(int*)((int)self + 4) = 0;
        *(int*)((int)self + 8) = 0;
    }
    /// <summary>
    /// Each call appends one more string to the filter's string vector at offset 4; earlier entries
    /// stay in place.
    /// </summary>
    internal static unsafe void SetSearchSubString(CQMSL_Async_MessageFilter* self, NativeStd.BasicString* searchSubString)
    {
        AppendString((NativeStd.ElementVector*)((int)self + 4), searchSubString);
    }
    /// <summary>
    /// Reads _Right's length at offset 16 and its capacity at 20. With a capacity of 16 or more,
    /// the characters are behind the pointer in the first word. Below 16 they sit inline at the
    /// start of the object, so the object's own address is used. lnw then receives self, the text,
    /// the start offset and the length.
    /// </summary>
    internal static unsafe uint FindSubString(NativeStd.BasicString* self, NativeStd.BasicString* _Right, uint _Off)
    {
        sbyte* text;
        uint length = (uint)(*(int*)((int)_Right + 16));
        if (16u <= (uint)(*(int*)((int)_Right + 20)))
        {
            text = (sbyte*)(*(int*)_Right);
        }
        else
        {
            text = (sbyte*)_Right;
        }
        return lnw(self, text, _Off, length);
    }
    internal static unsafe void ClearStringList(NativeStd.ElementVector* self)
    {
        ndu(self);
    }
    /// <summary>
    /// Strings are 28-byte records, so 84 bytes in use gives 3.
    /// </summary>
    internal static unsafe uint GetStringCount(NativeStd.ElementVector* self)
    {
        return (uint)((*(int*)((int)self + 4) - *(int*)self) / 28);
    }
    /// <summary>
    /// _Pos must be below GetStringCount for the result to point at a stored string.
    /// </summary>
    internal static unsafe NativeStd.BasicString* GetStringAt(NativeStd.ElementVector* self, uint _Pos)
    {
        return (NativeStd.BasicString*)((int)(_Pos * 28u) + *(int*)self);
    }
    /// <summary>
    /// Appends a copy of _Val at the vector's end, first calling ndt with 1 when the end equals the
    /// capacity end. The first branch handles _Val pointing into this vector's own storage. Its
    /// index is taken before ndt, and the source is rebuilt from the index afterwards, so it is
    /// found relative to whatever storage the first word holds after that call.
    /// </summary>
    internal static unsafe void AppendString(NativeStd.ElementVector* self, NativeStd.BasicString* _Val)
    {
        uint last = (uint)(*(int*)((int)self + 4));
        bool isInside = (uint)_Val < last && (uint)(*(int*)self) <= (uint)_Val;
        if (isInside)
        {
            // Example: with begin at 0x1000 and _Val at 0x1038, the index is 56 / 28 = 2.
            int index = ((int)_Val - *(int*)self) / 28;
            if ((int)last == *(int*)((int)self + 8))
            {
                ndt(self, 1u);
            }
            NativeStd.BasicString* source = (NativeStd.BasicString*)(index * 28 + *(int*)self);
            NativeStd.BasicString* slot = (NativeStd.BasicString*)(*(int*)((int)self + 4));
            NativeStd.BasicString* target = slot;
            bool constructed = false;
            try
            {
                // The new slot is first set up as an empty inline string, with capacity word 15,
                // length 0 and first byte 0, so lgk assigns into a valid empty string.
                if (slot != null)
                {
                    *(int*)((int)slot + 20) = 15;
                    *(int*)((int)slot + 16) = 0;
                    *(sbyte*)slot = 0;
                    lgk(slot, source, 0u, uint.MaxValue);
                }
                constructed = true;
            }
            finally
            {
                // If lgk throws, the finally block calls the two-argument delete with the slot.
                // The end pointer is not advanced because the line after the try is never reached.
                if (!constructed)
                {
                    delete((void*)target, (void*)slot);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 28;
        }
        else
        {
            // _Val lies outside this vector, so it stays valid across ndt and is read directly.
            if ((int)last == *(int*)((int)self + 8))
            {
                ndt(self, 1u);
            }
            NativeStd.BasicString* slot = (NativeStd.BasicString*)(*(int*)((int)self + 4));
            NativeStd.BasicString* target = slot;
            bool constructed = false;
            try
            {
                if (slot != null)
                {
                    *(int*)((int)slot + 20) = 15;
                    *(int*)((int)slot + 16) = 0;
                    *(sbyte*)slot = 0;
                    lgk(slot, _Val, 0u, uint.MaxValue);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)target, (void*)slot);
                }
            }
            *(int*)((int)self + 4) = *(int*)((int)self + 4) + 28;
        }
    }
}
