/*
 * Low-level helpers over raw memory that back an ordered tree of string-valued nodes keyed by
 * 16-bit values, growable vectors of 16-bit, 32-bit and byte elements, a fixed-layout packet
 * buffer, and a set of diagnostic log-code calls. Structures are reached by byte offsets from the
 * pointer passed in. Tree nodes keep three link pointers at 0, 4 and 8, the value at 12, and flag
 * bytes at 52 and 53. Each vector keeps first, last and end-of-storage pointers at 0, 4 and 8,
 * with its allocator at 12. Tree teardown resets each node's string before deleting the node, and
 * vector resets free the buffer, then zero all three pointers so size and capacity read as zero.
 * The log helpers forward to the QLIB diagnostic functions and fold their results into a bool.
 */
#pragma warning disable 1591

using NativeStd;

internal partial class Module1
{
    /// <summary>
    /// Compares only the node pointers stored in the first word of each iterator, so two iterators
    /// differ exactly when they name different nodes.
    /// </summary>
    internal static unsafe bool IteratorsDiffer(TreeIterator* c, TreeIterator* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Empties the string held at offset 8 of the value. When the word at offset 20 of that string
    /// is 16 or more, the first word is treated as a separate heap buffer and deleted; smaller
    /// values leave nothing to free. The word at 20 is then set to 15, the word at 16 to 0 and the
    /// first byte to 0, giving an empty string that a second call leaves as it is without freeing
    /// again.
    /// </summary>
    internal static unsafe void ResetStringValue(StringValue* c)
    {
        BasicString* text = (BasicString*)((byte*)c + 8);
        if (16u <= *(uint*)((byte*)text + 20))
        {
            delete(*(void**)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// Same steps as ResetStringValue, applied through the base type, which keeps its string at the
    /// same offset 8.
    /// </summary>
    internal static unsafe void ResetStringValueBase(StringValueBase* c)
    {
        BasicString* text = (BasicString*)((byte*)c + 8);
        if (16u <= *(uint*)((byte*)text + 20))
        {
            delete(*(void**)text);
        }
        *(int*)((byte*)text + 20) = 15;
        *(int*)((byte*)text + 16) = 0;
        *(sbyte*)text = 0;
    }

    /// <summary>
    /// The result holds whatever node TreeFindNode returns for the key, and callers read the value
    /// back through FindResultValue.
    /// </summary>
    internal static unsafe TreeFindResult* TreeFindKey(TreeContainer* c, TreeFindResult* result, ushort* _Keyval)
    {
        *(TreeHeader._Node**)result = TreeFindNode(c, _Keyval);
        return result;
    }

    /// <summary>
    /// Fills the caller's result through TreeFindKeyCore and hands the same pointer back so the
    /// call can be chained.
    /// </summary>
    internal static unsafe TreeFindIterator* TreeFindKeyIterator(TreeContainer* c, TreeFindIterator* result, ushort* _Keyval)
    {
        TreeFindKeyCore(c, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Frees a subtree together with every string it holds. Starting at _Rootnode, each node first
    /// has its subtree at offset 8 freed recursively, and then the node itself is reset and
    /// deleted. The loop stops at the first node whose byte at offset 53 is nonzero, so that
    /// flagged node is never freed, and a _Rootnode that is already flagged frees nothing.
    /// </summary>
    internal static unsafe void FreeTreeNodes(TreeContainer* c, TreeHeader._Node* _Rootnode)
    {
        TreeHeader._Node* node = _Rootnode;
        while (*(sbyte*)((byte*)node + 53) == 0)
        {
            FreeTreeNodes(c, *(TreeHeader._Node**)((byte*)node + 8));
            // The next node is read from offset 0 before the delete below, because the field
            // cannot be read once the node is gone.
            node = *(TreeHeader._Node**)node;
            ResetStringValue((StringValue*)((byte*)_Rootnode + 12));
            delete(_Rootnode);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// The container keeps its head node pointer at offset 4, and this returns that head
    /// reinterpreted as the address of its slot at offset 0.
    /// </summary>
    internal static unsafe TreeHeader._Node** TreeHeadPointer(TreeContainer* c)
    {
        TreeHeader._Node* head = *(TreeHeader._Node**)((byte*)c + 4);
        return (TreeHeader._Node**)head;
    }

    /// <summary>
    /// Returns the address of the head node's slot at offset 8, so callers can both read and
    /// overwrite that link.
    /// </summary>
    internal static unsafe TreeHeader._Node** TreeRightSlot(TreeContainer* c)
    {
        TreeHeader._Node* head = *(TreeHeader._Node**)((byte*)c + 4);
        return (TreeHeader._Node**)((byte*)head + 8);
    }

    /// <summary>
    /// Returns the address of the head node's slot at offset 4.
    /// </summary>
    internal static unsafe TreeHeader._Node** TreeLeftSlot(TreeContainer* c)
    {
        TreeHeader._Node* head = *(TreeHeader._Node**)((byte*)c + 4);
        return (TreeHeader._Node**)((byte*)head + 4);
    }

    /// <summary>
    /// Deletes the block whose address is in the word at offset 4 and leaves that word unchanged,
    /// so it must not be used again afterwards.
    /// </summary>
    internal static unsafe void FreeNodeList(NodeList* c)
    {
        delete(*(void**)((byte*)c + 4));
    }

    /// <summary>
    /// The key is the first field of the value stored at offset 12, so a node's key and value share
    /// one address.
    /// </summary>
    internal static unsafe ushort* NodeKeyPointer(TreeHeader._Node* _Pnode)
    {
        return (ushort*)((byte*)_Pnode + 12);
    }

    internal static unsafe AllocatorRef* AllocatorIdentity(AllocatorRef* c)
    {
        return c;
    }

    /// <summary>
    /// Only the node is recorded and _Plist is ignored, so the result is a single pointer.
    /// </summary>
    internal static unsafe TreeFindResult* SetFindNode(TreeFindResult* c, TreeHeader._Node* _Pnode, NodeList* _Plist)
    {
        *(TreeHeader._Node**)c = _Pnode;
        return c;
    }

    /// <summary>
    /// Reads the stored node and returns its value at offset 12; the result must name a real node
    /// for the returned pointer to be usable.
    /// </summary>
    internal static unsafe StringValue* FindResultValue(TreeFindResult* c)
    {
        return (StringValue*)((byte*)*(TreeHeader._Node**)c + 12);
    }

    internal static unsafe TreeIterator* ResetIteratorNode(TreeIterator* c)
    {
        NodePointerConstruct((NodePointer*)c);
        return c;
    }

    internal static unsafe bool IteratorsEqual(TreeIterator* c, TreeIterator* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe TreeHeader._Node* NodeOfPointer(NodePointer* c)
    {
        return *(TreeHeader._Node**)c;
    }

    /// <summary>
    /// Builds the value in place from key and handle info through InitStringValueBase and returns c
    /// for chaining.
    /// </summary>
    internal static unsafe StringValue* AssignStringValue(StringValue* c, ushort* _Val1, CQMSL_HandleManager.HANDLE_INFO* _Val2)
    {
        InitStringValueBase((StringValueBase*)c, _Val1, _Val2);
        return c;
    }

    /// <summary>
    /// Address of the byte at offset 53 that FreeTreeNodes tests; a nonzero value there ends its
    /// walk.
    /// </summary>
    internal static unsafe sbyte* NodeIsNilFlag(TreeHeader._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 53);
    }

    /// <summary>
    /// The link at offset 0, which FreeTreeNodes follows to keep freeing after it has handled the
    /// subtree at offset 8.
    /// </summary>
    internal static unsafe TreeHeader._Node** NodeParentSlot(TreeHeader._Node* _Pnode)
    {
        return (TreeHeader._Node**)_Pnode;
    }

    internal static unsafe TreeHeader._Node** NodeLeftSlot(TreeHeader._Node* _Pnode)
    {
        return (TreeHeader._Node**)((byte*)_Pnode + 4);
    }

    internal static unsafe TreeHeader._Node** NodeRightSlot(TreeHeader._Node* _Pnode)
    {
        return (TreeHeader._Node**)((byte*)_Pnode + 8);
    }

    internal static unsafe StringValue* NodeValueStorage(TreeHeader._Node* _Pnode)
    {
        return (StringValue*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Nothing is copied from other; c comes back unchanged.
    /// </summary>
    internal static unsafe AllocatorRef* AllocatorAssign(AllocatorRef* c, AllocatorRef* other)
    {
        return c;
    }

    internal static unsafe void FreeNodeMemory(NodeAllocator* c, TreeHeader._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// As with SetFindNode, only the node is kept and the list argument is ignored.
    /// </summary>
    internal static unsafe TreeIterator* TreeIteratorInit(TreeIterator* c, TreeHeader._Node* _Pnode, NodeList* _Plist)
    {
        *(TreeHeader._Node**)c = _Pnode;
        return c;
    }

    internal static unsafe StringValue* IteratorValueStorage(TreeIterator* c)
    {
        return (StringValue*)((byte*)*(TreeHeader._Node**)c + 12);
    }

    /// <summary>
    /// Address of the byte at offset 52, directly before the offset-53 flag.
    /// </summary>
    internal static unsafe sbyte* NodeColorFlag(TreeHeader._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 52);
    }

    internal static unsafe TreeHeader* TreeHeaderInit(TreeHeader* c, ArgumentBox* _Parg, AllocatorRef* _Al)
    {
        return c;
    }

    /// <summary>
    /// Allocates room for _Count nodes; the null typed pointer only selects the node type for
    /// AllocateNodeArray.
    /// </summary>
    internal static unsafe TreeHeader._Node* AllocateNodes(NodeAllocator* c, uint _Count)
    {
        return AllocateNodeArray(_Count, (TreeHeader._Node*)null);
    }

    internal static unsafe NodePointer* NodePointerInit(NodePointer* c, TreeHeader._Node* _Pnode, NodeList* _Plist)
    {
        *(TreeHeader._Node**)c = _Pnode;
        return c;
    }

    internal static unsafe ArgumentHolder* ArgumentWrapper(ArgumentHolder* c, ArgumentBox _Parg)
    {
        return c;
    }

    /// <summary>
    /// Makes a new node for *_Val through BuyNode, passing the container itself as the node list,
    /// then hands it to InsertNodeAt with _Where, which fills result.
    /// </summary>
    internal static unsafe TreeFindResult* InsertAt(TreeContainer* c, TreeFindResult* result, TreeIterator _Where, StringValue* _Val)
    {
        InsertNodeAt(c, result, _Where, BuyNode((NodeList*)c, _Val));
        return result;
    }

    internal static unsafe StringValue* StringValueIdentity(StringValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Destroys only the value's string through ResetStringValue; the memory that holds the value
    /// is not freed.
    /// </summary>
    internal static unsafe void DestroyStringValueAt(AllocatorRef* _Alval, StringValue* _Pdest)
    {
        ResetStringValue(_Pdest);
    }

    internal static unsafe ushort* StringValueAsUShort(StringValue* _Val)
    {
        return (ushort*)_Val;
    }

    internal static unsafe CQMSL_HandleManager.HANDLE_INFO* HandleInfoIdentity(CQMSL_HandleManager.HANDLE_INFO* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NodeAllocator* NodeAllocatorIdentity(NodeAllocator* c, AllocatorRef* other)
    {
        return c;
    }

    /// <summary>
    /// Same effect as DestroyStringValueAt; the allocator argument is unused.
    /// </summary>
    internal static unsafe void DestroyStringValuePtr(AllocatorRef* c, StringValue* _Ptr)
    {
        ResetStringValue(_Ptr);
    }

    /// <summary>
    /// The element count lives in the word at offset 8 of the container, next to the head pointer
    /// at offset 4.
    /// </summary>
    internal static unsafe uint TreeSize(TreeContainer* c)
    {
        return *(uint*)((byte*)c + 8);
    }

    internal static unsafe TreeIterator* ResetTreeIterator(TreeIterator* c)
    {
        *(void**)c = null;
        return c;
    }

    internal static unsafe TreeIterator* ResetIteratorNodes(TreeIterator* c)
    {
        ClearNodePointer((NodePointer*)c);
        return c;
    }

    /// <summary>
    /// A fixed limit that does not depend on the container's contents.
    /// </summary>
    internal static unsafe uint TreeMaxSize(TreeContainer* c)
    {
        return 107374182u;
    }

    internal static unsafe TreeFindResult* ResetFindResult(TreeFindResult* c)
    {
        ClearNodePointer((NodePointer*)c);
        return c;
    }

    internal static unsafe NodePointer* NodePointerReset(NodePointer* c)
    {
        *(void**)c = null;
        return c;
    }

    internal static unsafe uint AllocatorMaxSize(AllocatorRef* c)
    {
        return 107374182u;
    }

    internal static unsafe StringValue* StringValueIdentity2(StringValue* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bidirectional_iterator_tag* IteratorTagIdentity(bidirectional_iterator_tag* c, TreeIterator* iterator)
    {
        return c;
    }

    internal static unsafe TreeIterator* IteratorIdentity(TreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyStringValueSlot(StringValue* _Ptr)
    {
        ResetStringValue(_Ptr);
    }

    internal static unsafe TreeFindResult* FindResultIdentity(TreeFindResult* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Resets the string, then deletes the object itself only when bit 0 of flags is set: flags 0
    /// leaves the memory to the caller, flags 1 frees it. The pointer is returned either way and
    /// must not be dereferenced after a free.
    /// </summary>
    internal static unsafe void* ReleaseStringValue(StringValue* c, uint flags)
    {
        ResetStringValue(c);
        if ((flags & 1u) != 0u)
        {
            delete(c);
        }
        return c;
    }

    /// <summary>
    /// Copy-constructs *_Src into the storage at _Pdest, passing its first field as the key and the
    /// data at offset 4 as the handle info. A null _Pdest does nothing. If construction throws, the
    /// flag stays false and the finally block releases _Pdest through the two-argument delete
    /// before the exception continues outward.
    /// </summary>
    internal static unsafe void CopyStringValue(AllocatorRef* _Alval, StringValue* _Pdest, StringValue* _Src)
    {
        if (_Pdest == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            CopyConstructStringValueBase((StringValueBase*)_Pdest, (ushort*)_Src, (CQMSL_HandleManager.HANDLE_INFO*)((byte*)_Src + 4));
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    internal static unsafe TreeFindResult* FindResultIdentity2(TreeFindResult* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as CopyStringValue, with _Ptr as the target and _Val as the source.
    /// </summary>
    internal static unsafe void AssignStringFromPointer(AllocatorRef* c, StringValue* _Ptr, StringValue* _Val)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            CopyConstructStringValueBase((StringValueBase*)_Ptr, (ushort*)_Val, (CQMSL_HandleManager.HANDLE_INFO*)((byte*)_Val + 4));
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Copy-constructs from _Right directly into c with no null check and no cleanup, so c must
    /// already be valid storage.
    /// </summary>
    internal static unsafe StringValue* AssignStringValueFrom(StringValue* c, StringValue* _Right)
    {
        CopyConstructStringValueBase((StringValueBase*)c, (ushort*)_Right, (CQMSL_HandleManager.HANDLE_INFO*)((byte*)_Right + 4));
        return c;
    }

    internal static unsafe ushort* UShortPointerIdentity(ushort* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CQMSL_HandleManager.HANDLE_INFO* HandleInfoIdentity2(CQMSL_HandleManager.HANDLE_INFO* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ushort* UShortPointerIdentity2(ushort* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Delegates to Math.Abs, which throws OverflowException for int.MinValue instead of returning
    /// a negative value.
    /// </summary>
    internal static int abs(int _X)
    {
        return System.Math.Abs(_X);
    }

    /// <summary>
    /// The packet keeps its 16-bit length at offset 16386, the checksum right after it at 16388,
    /// and its payload area starting at offset 8192.
    /// </summary>
    internal static unsafe ushort PacketLength(QpstPacketHelper* c)
    {
        return *(ushort*)((byte*)c + 16386);
    }

    internal static unsafe ushort PacketChecksum(QpstPacketHelper* c)
    {
        return *(ushort*)((byte*)c + 16388);
    }

    internal static unsafe byte* PacketPayload(QpstPacketHelper* c)
    {
        return (byte*)c + 8192;
    }

    /// <summary>
    /// Writable pointer to the same length field that PacketLength reads.
    /// </summary>
    internal static unsafe ushort* PacketLengthPointer(QpstPacketHelper* c)
    {
        return (ushort*)((byte*)c + 16386);
    }

    /// <summary>
    /// Enables log code 4476 for the handle, then enables FTM logging for ftm_log_code with
    /// arguments 20 and 1. Neither call's result is checked, so the method returns true whatever
    /// happens.
    /// </summary>
    internal static unsafe bool QMSL_Ext_EnableFTMLog(void* handle, ushort ftm_log_code)
    {
        QMSL_Ext_Enable_Log_Code(handle, 4476, 1);
        QLIB_FTM_LOG_ENABLE(handle, ftm_log_code, 20u, 1u);
        return true;
    }

    /// <summary>
    /// Returns true whatever QLIB_FTM_LOG_DISABLE reports.
    /// </summary>
    internal static unsafe bool QMSL_Ext_DisableFTMLog(void* handle, ushort ftm_log_code)
    {
        QLIB_FTM_LOG_DISABLE(handle, ftm_log_code);
        return true;
    }

    /// <summary>
    /// Clears each 16-bit code in the vector one call at a time and ANDs the outcomes, so every
    /// code is still attempted after a failure, and any one failure makes the result false. An
    /// empty vector makes no calls and returns true.
    /// </summary>
    internal static unsafe bool QMSL_Ext_Disable_Log_Codes(void* handle, ShortBuffer* log_codes, byte equip_id)
    {
        bool result = true;
        for (uint index = 0u; index < UShortVectorSize(log_codes); index++)
        {
            // Element address is the vector's first pointer plus the index, counted in 16-bit
            // units.
            ushort* code = *(ushort**)log_codes + index;
            bool cleared = QLIB_DIAG_ClearExtendedLogCodes(handle, equip_id, code, 1) != 0;
            result = cleared & result;
        }
        return result;
    }

    internal static unsafe bool QMSL_Ext_Clear_All_Log_Codes(void* handle, byte equip_id)
    {
        return QLIB_DIAG_ClearAllLogCodes(handle, equip_id) != 0;
    }

    /// <summary>
    /// Sets one bit in a mask buffer for logCode. The equipment id shifted left 12 bits is
    /// subtracted to get the bit number, which picks byte bit/8 and bit bit%8 inside it. Example:
    /// equipID 1 and logCode 4115 give bit 4115-4096=19, byte 2, bit 3, so buffer[2] gets 0x08 ORed
    /// in. Other bits are kept, and the buffer must be at least bit/8+1 bytes long.
    /// </summary>
    internal static unsafe void QMSL_Ext_MakeLogMask(int logCode, int equipID, byte* buffer)
    {
        int bit = logCode - (equipID << 12);
        int index = bit / 8;
        buffer[index] = (byte)(1 << (bit % 8) | buffer[index]);
    }

    /// <summary>
    /// Merges the current mask into the requested one byte by byte and reports whether the request
    /// held any bit the current mask lacked. Example: current 0x05 with requested 0x06 gives
    /// 0x06&amp;0x05=0x04, which differs from 0x06, so the result is true and the requested byte
    /// becomes 0x07. A zero length changes nothing and returns false.
    /// </summary>
    internal static unsafe bool QMSL_Ext_CombineMasks(byte* pCurrentMask, byte* pRequestedMask, ushort maskLen_bytes)
    {
        bool needsUpdate = false;
        for (ushort index = 0; index < maskLen_bytes; index++)
        {
            byte requested = pRequestedMask[index];
            // Once needsUpdate is true the short-circuit skips the comparison, but the OR below
            // still runs for every byte, so the whole merged mask is written.
            needsUpdate = needsUpdate || requested != (byte)(pCurrentMask[index] & requested);
            pRequestedMask[index] = (byte)(pCurrentMask[index] | pRequestedMask[index]);
        }
        return needsUpdate;
    }

    internal static unsafe bool QMSL_Ext_Security_Challenge(void* handle)
    {
        // The challenge value is the bitwise complement of the current tick count, so it varies
        // from call to call.
        uint challenge = ~GetTickCount();
        return QLIB_DIAG_ChallengeAsyncFilterPW(handle, challenge) != 0;
    }

    internal static unsafe void QMSL_Ext_FTM_XTOG_GET_RSSI(void* hResourceContext, ushort itargetTech, ushort iTargetBand, ushort iTargetChannel, ushort* iRSSIlevel, ushort* iftmerrorcode)
    {
    }

    /// <summary>
    /// Resetting first makes the header start at the front of the packet; the two bytes and the
    /// 16-bit value are written in this order, ahead of any payload the caller appends.
    /// </summary>
    internal static unsafe void QMSL_FormatExtCmdHeader(QpstPacketHelper* packet)
    {
        ResetPacket(packet);
        WriteByte(packet, (byte)75);
        WriteByte(packet, (byte)10);
        WriteUInt16(packet, (ushort)20);
    }

    /// <summary>
    /// Zeroes the first, last and end-of-storage pointers, giving an empty vector that owns no
    /// buffer.
    /// </summary>
    internal static unsafe UShortVectorBase* InitUShortVectorBase(UShortVectorBase* c)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void DestroyUShortVectorBase(UShortVectorBase* c)
    {
        DestroyUShortVectorStorage(c);
    }

    /// <summary>
    /// Starts from three zero pointers so ConstructUShortVector begins with an empty vector, then
    /// passes it the count and the value.
    /// </summary>
    internal static unsafe ShortBuffer* CreateUShortVector(ShortBuffer* c, uint _Count, ushort* _Val)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        ConstructUShortVector(c, _Count, _Val);
        return c;
    }

    /// <summary>
    /// Frees the buffer only when the first pointer is nonzero, but zeroes all three pointers in
    /// either case, so a second call frees nothing and the size reads 0 afterwards.
    /// </summary>
    internal static unsafe void ResetUShortVector(ShortBuffer* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    /// <summary>
    /// Size is last minus first in 16-bit elements; a 6-byte gap gives 3.
    /// </summary>
    internal static unsafe uint UShortVectorSize(ShortBuffer* c)
    {
        return (uint)(*(ushort**)((byte*)c + 4) - *(ushort**)c);
    }

    /// <summary>
    /// No bounds check is made, so _Pos must be below UShortVectorSize.
    /// </summary>
    internal static unsafe ushort* UShortVectorAt(ShortBuffer* c, uint _Pos)
    {
        return *(ushort**)c + _Pos;
    }

    internal static unsafe ushort* UShortVectorAtAlias(ShortBuffer* c, uint _Pos)
    {
        return *(ushort**)c + _Pos;
    }

    /// <summary>
    /// Same release pattern as ResetUShortVector, for a vector of 32-bit elements.
    /// </summary>
    internal static unsafe void ResetIntVector(IntBuffer* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    /// <summary>
    /// Copies the first pointer into result; IntVectorEndPointer copies last, so together they span
    /// exactly the stored elements.
    /// </summary>
    internal static unsafe IntPointerHolder* IntVectorBeginPointer(IntBuffer* c, IntPointerHolder* result)
    {
        *(int**)result = *(int**)c;
        return result;
    }

    internal static unsafe IntPointerHolder* IntVectorEndPointer(IntBuffer* c, IntPointerHolder* result)
    {
        *(int**)result = *(int**)((byte*)c + 4);
        return result;
    }

    internal static unsafe IntPointerHolder* ResetIntPointer(IntPointerHolder* c)
    {
        *(int**)c = null;
        return c;
    }

    internal static unsafe int* IntPointerValue(IntPointerHolder* c)
    {
        return *(int**)c;
    }

    /// <summary>
    /// Orders by address, which is meaningful only for two pointers into the same buffer.
    /// </summary>
    internal static unsafe bool IntIteratorLess(IntIterator* c, IntIterator* _Right)
    {
        return *(int**)c < *(int**)_Right;
    }

    internal static unsafe ByteVector* InitByteVector(ByteVector* c)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void ResetByteVector(ByteVector* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    /// <summary>
    /// Byte count from first to last.
    /// </summary>
    internal static unsafe uint ByteVectorSize(ByteVector* c)
    {
        return (uint)(*(byte**)((byte*)c + 4) - *(byte**)c);
    }

    internal static unsafe byte* ByteVectorAt(ByteVector* c, uint _Pos)
    {
        return *(byte**)c + _Pos;
    }

    /// <summary>
    /// Appends a copy of *_Val at the end. In both branches the vector grows only when last already
    /// equals end-of-storage at offset 8. last then moves on by one after the byte is written.
    /// </summary>
    internal static unsafe void InsertByte(ByteVector* c, byte* _Val)
    {
        byte** last = (byte**)((byte*)c + 4);
        ByteAllocator* allocator = (ByteAllocator*)((byte*)c + 12);
        if (ByteInVectorRange(c, _Val))
        {
            // When _Val points into the vector, its index is saved first, because
            // ReserveByteVector may move the buffer and leave _Val pointing at old storage.
            uint index = (uint)(_Val - *(byte**)c);
            if (*last == *(byte**)((byte*)c + 8))
            {
                ReserveByteVector(c, 1u);
            }
            // The source is recomputed from the current first pointer, so it names the same
            // element after any growth.
            AssignByte(allocator, *last, *(byte**)c + index);
        }
        else
        {
            if (*last == *(byte**)((byte*)c + 8))
            {
                ReserveByteVector(c, 1u);
            }
            AssignByte(allocator, *last, _Val);
        }
        *last += 1;
    }

    internal static unsafe void DestroyByteVectorOwner(ByteVectorOwner* c)
    {
        DestroyByteVectorOwnerStorage(c);
    }

    internal static unsafe void FreeBufferHolder(BufferHolder2* c)
    {
        delete(*(void**)c);
    }

    internal static unsafe Allocator* AllocatorIdentity3(Allocator* c)
    {
        return c;
    }

    internal static unsafe ByteAllocator3* UShortAllocatorIdentity(ByteAllocator3* c)
    {
        return c;
    }

    /// <summary>
    /// Leaves the three pointers zero; _Al is not stored.
    /// </summary>
    internal static unsafe ByteVectorAllocator* InitByteVectorAllocator(ByteVectorAllocator* c, Allocator* _Al)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void NoOpByteVectorAllocator(ByteVectorAllocator* c)
    {
    }

    /// <summary>
    /// Copies the first pointer into result; UShortIteratorEnd does the same with last.
    /// </summary>
    internal static unsafe UShortIterator* UShortIteratorBegin(ShortBuffer* c, UShortIterator* result)
    {
        *(ushort**)result = *(ushort**)c;
        return result;
    }

    internal static unsafe UShortIterator* UShortIteratorEnd(ShortBuffer* c, UShortIterator* result)
    {
        *(ushort**)result = *(ushort**)((byte*)c + 4);
        return result;
    }

    internal static unsafe void ResetUShortVectorAllocator(ShortBuffer* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    internal static unsafe ByteAllocator2* InitByteAllocator(ByteAllocator2* c, ByteAllocator3* _Al)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void NoOpByteAllocator(ByteAllocator2* c)
    {
    }

    internal static unsafe IntIterator* IntVectorBeginIterator(IntBuffer* c, IntIterator* result)
    {
        *(int**)result = *(int**)c;
        return result;
    }

    internal static unsafe IntIterator* IntVectorEndIterator(IntBuffer* c, IntIterator* result)
    {
        *(int**)result = *(int**)((byte*)c + 4);
        return result;
    }

    internal static unsafe uint IntVectorSize(IntBuffer* c)
    {
        return (uint)(*(int**)((byte*)c + 4) - *(int**)c);
    }

    internal static unsafe void ResetIntVectorAllocator(IntBuffer* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    internal static unsafe IntAllocatorBase* InitIntAllocator(IntAllocatorBase* c, IntAllocator* _Al)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void NoOpIntAllocator(IntAllocatorBase* c)
    {
    }

    internal static unsafe IntAllocator* IntAllocatorAssign(IntAllocator* c, IntAllocator* other)
    {
        return c;
    }

    internal static unsafe IntPointerHolder* InitIntPointer(IntPointerHolder* c, int* _Parg, _Container_base0* _Pvector)
    {
        *(int**)c = _Parg;
        return c;
    }

    internal static unsafe IntPointerHolder* IntPointerAdvance(IntPointerHolder* c)
    {
        *(int**)c += 1;
        return c;
    }

    internal static unsafe IntIterator* ResetIntIterator(IntIterator* c)
    {
        *(int**)c = null;
        return c;
    }

    internal static unsafe int* IntIteratorValue(IntIterator* c)
    {
        return *(int**)c;
    }

    internal static unsafe void NoOpIntIteratorPair(IntIterator* first, IntIterator* second)
    {
    }

    internal static unsafe ByteCursor* ByteIteratorBegin(ByteVector* c, ByteCursor* result)
    {
        *(byte**)result = *(byte**)c;
        return result;
    }

    internal static unsafe ByteCursor* ByteIteratorEnd(ByteVector* c, ByteCursor* result)
    {
        *(byte**)result = *(byte**)((byte*)c + 4);
        return result;
    }

    /// <summary>
    /// True for first &lt;= _Ptr &lt; last. With first at 100 and last at 104, addresses 100 to 103
    /// qualify and 104 does not; an empty vector matches nothing.
    /// </summary>
    internal static unsafe bool ByteInVectorRange(ByteVector* c, byte* _Ptr)
    {
        return _Ptr < *(byte**)((byte*)c + 4) && *(byte**)c <= _Ptr;
    }

    internal static unsafe void ResetByteVectorStorage(ByteVector* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((_Container_base0*)c);
            delete(*(void**)c);
        }
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
    }

    internal static unsafe void NoOpByteRange(ByteVector* c, byte* first, byte* last)
    {
    }

    internal static unsafe ByteVectorAllocatorBase* InitByteAllocatorBase(ByteVectorAllocatorBase* c, ByteAllocator* _Al)
    {
        *(int*)c = 0;
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        return c;
    }

    internal static unsafe void NoOpByteAllocatorBase(ByteVectorAllocatorBase* c)
    {
    }

    internal static unsafe ByteAllocator* ByteAllocatorIdentity(ByteAllocator* c)
    {
        return c;
    }

    internal static unsafe ByteAllocator* ByteAllocatorAssign(ByteAllocator* c, ByteAllocator* other)
    {
        return c;
    }

    internal static unsafe CQMSL_Async_LogPacket* AsyncPacketFromPointer(IntPointerWrapper* c)
    {
        return *(CQMSL_Async_LogPacket**)c;
    }

    internal static unsafe AllocatorWrapper* AllocatorWrapperInit(AllocatorWrapper* c, Allocator* _Al)
    {
        return c;
    }

    internal static unsafe void FreeUShortBuffer(ByteAllocator3* c, ushort* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe ushort* AllocateUShortBuffer(ByteAllocator3* c, uint _Count)
    {
        return AllocateUShortArray(_Count, (ushort*)null);
    }

    /// <summary>
    /// 2147483647 is the largest count of 2-byte elements whose total size still fits in 32 bits.
    /// </summary>
    internal static unsafe uint UShortVectorMaxSize(ShortBuffer* c)
    {
        return 2147483647u;
    }

    internal static unsafe void NoOpUShortRange(ShortBuffer* c, ushort* _First, ushort* _Last)
    {
    }

    /// <summary>
    /// Writes *_Pval into _Count consecutive slots and returns the address one past the last one
    /// written. _Count 3 returns _Ptr+3, and _Count 0 writes nothing and returns _Ptr.
    /// </summary>
    internal static unsafe ushort* FillUShortRange(ShortBuffer* c, ushort* _Ptr, uint _Count, ushort* _Pval)
    {
        ushort* dest = _Ptr;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *dest = *_Pval;
            dest++;
        }
        return _Ptr + _Count;
    }

    /// <summary>
    /// 1073741823 is the largest count of 4-byte elements whose total size still fits in 32 bits.
    /// </summary>
    internal static unsafe uint IntVectorMaxSize(IntBuffer* c)
    {
        return 1073741823u;
    }

    internal static unsafe void NoOpIntVectorRange(IntBuffer* c, int* _First, int* _Last)
    {
    }

    internal static unsafe void FreeIntBuffer(IntAllocator* c, int* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe int* AllocateIntBuffer(IntAllocator* c, uint _Count)
    {
        return AllocateIntArray(_Count, (int*)null);
    }

    internal static unsafe IntIterator* InitIntIterator(IntIterator* c, int* _Parg, _Container_base0* _Pvector)
    {
        *(int**)c = _Parg;
        return c;
    }

    internal static unsafe IntIterator* IntIteratorAdvance(IntIterator* c)
    {
        *(int**)c += 1;
        return c;
    }

    /// <summary>
    /// Capacity is end-of-storage minus first, in bytes, so capacity minus ByteVectorSize is the
    /// room left before growth.
    /// </summary>
    internal static unsafe uint ByteVectorCapacity(ByteVector* c)
    {
        return (uint)(*(byte**)((byte*)c + 8) - *(byte**)c);
    }

    internal static unsafe uint ByteVectorMaxSize(ByteVector* c)
    {
        return uint.MaxValue;
    }

    internal static unsafe void NoOpByteVectorRange(ByteVector* c, byte* _First, byte* _Last)
    {
    }

    /// <summary>
    /// Proposes one and a half times the current capacity, or _Count when that is larger. Example:
    /// capacity 10 gives 10+5=15, so a request of 12 returns 15 and a request of 20 returns 20. If
    /// adding the half would pass uint.MaxValue, the grown value becomes 0 and _Count is returned.
    /// </summary>
    internal static unsafe uint ByteVectorGrowthCapacity(ByteVector* c, uint _Count)
    {
        uint capacity = (uint)(*(byte**)((byte*)c + 8) - *(byte**)c);
        uint half = capacity >> 1;
        uint grown = uint.MaxValue - half < capacity ? 0u : half + capacity;
        return grown < _Count ? _Count : grown;
    }

    internal static unsafe byte* FillByteRange(ByteVector* c, byte* _Ptr, uint _Count, byte* _Pval)
    {
        byte* dest = _Ptr;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *dest = *_Pval;
            dest++;
        }
        return _Ptr + _Count;
    }

    internal static unsafe void FreeByteBuffer(ByteAllocator* c, byte* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Moves the stored address back by 16 bytes per step, so _Off 2 subtracts 32 bytes and a
    /// negative _Off moves it forward. IntPointerOffsetScaled and BytePointerOffset move forward by
    /// the same 16-byte stride.
    /// </summary>
    internal static unsafe IntPointerWrapper* IntPointerOffset(IntPointerWrapper* c, int _Off)
    {
        *(byte**)c += _Off * -16;
        return c;
    }

    /// <summary>
    /// Reads the stored address as a packet pointer without moving it.
    /// </summary>
    internal static unsafe CQMSL_Async_LogPacket* AsyncPacketFromBytePointer(BytePointerWrapper* c)
    {
        return *(CQMSL_Async_LogPacket**)c;
    }

    internal static unsafe UShortIterator* InitUShortIterator(UShortIterator* c, ushort* _Parg, _Container_base0* _Pvector)
    {
        *(ushort**)c = _Parg;
        return c;
    }

    internal static unsafe ByteCursor* InitByteIteratorPointer(ByteCursor* c, byte* _Parg, _Container_base0* _Pvector)
    {
        *(byte**)c = _Parg;
        return c;
    }

    /// <summary>
    /// Moves by raw bytes, unlike the 16-byte stride of BytePointerOffset.
    /// </summary>
    internal static unsafe ByteCursor* ByteIteratorAdvance(ByteCursor* c, int _Off)
    {
        *(byte**)c += _Off;
        return c;
    }

    internal static unsafe bool ByteIteratorNotEqual(ByteIterator* c, ByteIterator* _Right)
    {
        return *(byte**)c != *(byte**)_Right;
    }

    internal static unsafe uint IntAllocatorMaxSize(IntAllocator* c)
    {
        return 1073741823u;
    }

    internal static unsafe uint ByteAllocatorMaxSize(ByteAllocator* c)
    {
        return uint.MaxValue;
    }

    internal static unsafe IntPointerWrapper* IntPointerOffsetScaled(IntPointerWrapper* c, int _Off)
    {
        *(byte**)c += _Off * 16;
        return c;
    }

    internal static unsafe ByteIterator* InitByteIterator(ByteIterator* c, byte* _Parg, _Container_base0* _Pvector)
    {
        *(byte**)c = _Parg;
        return c;
    }

    internal static unsafe ByteIterator* ByteIteratorAdvanceOffset(ByteIterator* c, int _Off)
    {
        *(byte**)c += _Off;
        return c;
    }

    internal static unsafe bool ByteIteratorEqual(ByteIterator* c, ByteIterator* _Right)
    {
        return *(byte**)c == *(byte**)_Right;
    }

    internal static unsafe BytePointerWrapper* BytePointerOffset(BytePointerWrapper* c, int _Off)
    {
        *(byte**)c += _Off * 16;
        return c;
    }

    internal static unsafe void NoOpByteIteratorPair(ByteIterator* first, ByteIterator* second)
    {
    }

    internal static unsafe ushort* UShortIdentity(ushort* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the range from _First to _Last into uninitialized storage at _Ptr, using the
    /// allocator at offset 12 of the vector, and returns what UninitializedCopyUShort returns.
    /// </summary>
    internal static unsafe ushort* CopyUShortRange(ShortBuffer* c, UShortIterator _First, UShortIterator _Last, ushort* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag tag = new _Nonscalar_ptr_iterator_tag();
        return UninitializedCopyUShort(_First, _Last, _Ptr, (ByteAllocator3*)((byte*)c + 12), tag);
    }

    /// <summary>
    /// Same as CopyUShortRange for 32-bit elements, with the allocator again taken from offset 12.
    /// </summary>
    internal static unsafe int* CopyIntRange(IntBuffer* c, IntIterator _First, IntIterator _Last, int* _Ptr)
    {
        _Nonscalar_ptr_iterator_tag tag = new _Nonscalar_ptr_iterator_tag();
        return UninitializedCopyInt(_First, _Last, _Ptr, (IntAllocator*)((byte*)c + 12), tag);
    }

    internal static unsafe byte* ByteIdentity(byte* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies one byte; a null _Pdest is skipped. If the copy throws, _Pdest is released through
    /// the two-argument delete before the exception continues outward.
    /// </summary>
    internal static unsafe void AssignByte(ByteAllocator* _Alval, byte* _Pdest, byte* _Src)
    {
        if (_Pdest == null)
        {
            return;
        }
        bool assigned = false;
        try
        {
            *_Pdest = *_Src;
            assigned = true;
        }
        finally
        {
            if (!assigned)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same steps as AssignByte.
    /// </summary>
    internal static unsafe void AssignByteChecked(ByteAllocator* _Alval, byte* _Pdest, byte* _Src)
    {
        if (_Pdest == null)
        {
            return;
        }
        bool assigned = false;
        try
        {
            *_Pdest = *_Src;
            assigned = true;
        }
        finally
        {
            if (!assigned)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }
}
