internal partial class Module1 {
    internal static unsafe byte LoadConfigFromXml(CCommandDispacher* c, string xmlPath, int* iResultCode, byte dataFromBin)
    {
        return 1;
    }

    internal static unsafe byte LoadNvBdfPath(CCommandDispacher* c, string sNV_BDF_Path, int* piResultCode)
    {
        return 1;
    }

    internal static unsafe byte GetNvAndEfsItemCounts(CCommandDispacher* c, int* iNumOfNVItemDefLoaded, int* iNumOfEFSItemDefLoaded)
    {
        return 1;
    }

    internal static unsafe byte GetItemList(CCommandDispacher* c, System.Collections.ArrayList pArray)
    {
        return 1;
    }

    internal static unsafe byte WriteEfsDefinition(CCommandDispacher* c, string EFSFilePath, sbyte* sEFSDefinition, int iSizeOfEFSDef, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte ReadEfsItem(CCommandDispacher* c, string EFSFilePath, sbyte* iEFSItemStrBuffer, int iMapping, int iEncoding, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte ReadEfsItemWithSize(CCommandDispacher* c, string EFSFilePath, sbyte* iEFSItemStrBuffer, int* iSzOfBuffer, int iMapping, int iEncoding, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte ReadEfsFieldNames(CCommandDispacher* c, string EFSFilePath, ref string EFSFieldNames, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte ReadEfsFieldDescriptions(CCommandDispacher* c, string EFSFilePath, ref string EFSFieldDescriptions, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte ValidateEfsFile(CCommandDispacher* c, string EFSFilePath, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte CloseEfsFile(CCommandDispacher* c, string EFSFilePath, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe void SetDispatcher(CCommandDispacher* c, CCommandDispacher* p)
    {
        // The dispatcher passed in c is ignored; p replaces the single shared dispatcher that
        // GetDispatcher returns.
        kbr = p;
    }

    internal static unsafe CCommandDispacher* GetDispatcher()
    {
        return kbr;
    }

    internal static unsafe void ClearCommandContainer(NativeStd.bpy* c)
    {
        wgh((NativeStd.bpz*)c);
    }

    internal static unsafe void ResetCmdParams(CCmdParams* c)
    {
        // Storage is freed only when the begin pointer is set. The three pointers are then zeroed
        // either way, so calling this twice is harmless.
        if (*(int*)c != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)c);
            NativeStd._Nonscalar_ptr_iterator_tag e, h = default;
            e = h;
            war(*(int*)c, *(int*)((nint)c + 4), (NativeStd.VectorAllocator*)((nint)c + 12), e);
            delete(*(int*)c);
        }

        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
    }

    internal static unsafe void ResetDispatchTable(CCommandDispacher* c)
    {
        BindDispatcher((CmdDispTable*)((nint)c + 8), c);
    }

    internal static unsafe byte ClearParams(CCommandDispacher* c)
    {
        // Both parameter blocks are cleared: the outgoing one at offset 32 and the incoming one at
        // offset 262212. Values left over from an earlier command would otherwise be read back.
        vvc((CCmdParams*)((nint)c + 32));
        vvc((CCmdParams*)((nint)c + 262212));
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, sbyte param)
    {
        // Every AddParam overload appends to the outgoing block at offset 32. The TryRead
        // overloads consume from the incoming block at offset 262212, so a written value is never
        // read back directly.
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, byte param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, uint param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParamUIntRaw(CCommandDispacher* c, uint param)
    {
        // The Raw variants go through a separate packer from the typed overloads, so a value
        // written raw should be read back with the matching Raw reader.
        ynw((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, ulong param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, ushort param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, short param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, int param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParamIntRaw(CCommandDispacher* c, int param)
    {
        ynx((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, long param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParam(CCommandDispacher* c, double param)
    {
        vvd((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte AddParamBuffer(CCommandDispacher* c, byte* pBuffer, int numBytes)
    {
        vvd((CCmdParams*)((nint)c + 32), pBuffer, numBytes);
        return 1;
    }

    internal static unsafe byte AddBufferParam(CCommandDispacher* c, byte* pBuffer, int numBytes)
    {
        vvi((CCmdParams*)((nint)c + 32), pBuffer, numBytes);
        return 1;
    }

    internal static unsafe byte AddPointerParam(CCommandDispacher* c, void* param)
    {
        vvj((CCmdParams*)((nint)c + 32), param);
        return 1;
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, sbyte* param)
    {
        // The reply block is read in order, so parameters must be read in the same order and type
        // they were packed. Returns 0 when the next value cannot be taken.
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, byte* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, uint* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParamUIntPtrRaw(CCommandDispacher* c, uint* param)
    {
        return (byte)(yny((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, ulong* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, ushort* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, short* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, int* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParamIntPtrRaw(CCommandDispacher* c, int* param)
    {
        return (byte)(ynz((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, long* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, double* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParam(CCommandDispacher* c, NativeStd.BasicString* param)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), param) ? 1 : 0);
    }

    internal static unsafe byte TryReadParamBuffer(CCommandDispacher* c, byte* pBuffer, int numBytes)
    {
        return (byte)(vvk((CCmdParams*)((nint)c + 262212), pBuffer, numBytes) ? 1 : 0);
    }

    internal static unsafe byte TryReadBuffer(CCommandDispacher* c, byte* pBuffer, int numBytes)
    {
        return (byte)(vvl((CCmdParams*)((nint)c + 262212), pBuffer, numBytes) ? 1 : 0);
    }

    internal static unsafe int GetResultCode(CCommandDispacher* c)
    {
        // Result code of the last dispatched command, kept just after the reply block.
        return *(int*)((nint)c + 262228);
    }

    internal static unsafe void* WaitForDeviceConnection(CCommandDispacher* c, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool checkPhoneConnection, int timeIntervalSecs)
    {
        return rwv((CmdDispTable*)((nint)c + 8), checkPhoneConnection, timeIntervalSecs);
    }

    internal static unsafe NativeStd.bqa* CopyKeyTo(NativeStd.bpz* c, NativeStd.bqa* e)
    {
        *(int*)e = *(int*)((nint)c + 4);
        return e;
    }

    internal static unsafe NativeStd.bps* ResetIterator(NativeStd.bps* c)
    {
        *(int*)c = 0;
        return c;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(NativeStd.bps* c, NativeStd.bps* _Right)
    {
        // Iterators are compared only by the node address they hold.
        return (byte)((byte)(*(int*)c == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.bqa* InitPairFromKeyValue(NativeStd.bpz* c, NativeStd.bqa* e, NativeStd.BasicString* _Keyval)
    {
        *(int*)e = (int)wgy(c, _Keyval);
        return e;
    }

    internal static unsafe void ReleaseNodeList(NativeStd.bqe* c)
    {
        delete(*(int*)((nint)c + 4));
    }

    internal static unsafe NativeStd.BasicString* GetNodeValue(NativeStd.bqf._Node* _Pnode)
    {
        // Node value begins 12 bytes in, after the parent, left and right links. The colour byte
        // is at 44 and the nil flag at 45.
        return (NativeStd.BasicString*)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.bqb* GetSelf(NativeStd.bqb* c)
    {
        return c;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(NativeStd.bps* c, NativeStd.bps* _Right)
    {
        return (byte)(*(int*)c == *(int*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.bqg* ResetList(NativeStd.bqg* c)
    {
        *(int*)c = 0;
        return c;
    }

    internal static unsafe NativeStd.bqf._Node* GetListHead(NativeStd.bqg* c)
    {
        return (NativeStd.bqf._Node*)(*(int*)c);
    }

    internal static unsafe NativeStd.bqa* InitNodeIterator(NativeStd.bqa* c, NativeStd.bqf._Node* _Pnode, NativeStd.bqe* _Plist)
    {
        *(int*)c = (int)_Pnode;
        return c;
    }

    internal static unsafe NativeStd.bqh* GetNodeStringSlot(NativeStd.bqf._Node* _Pnode)
    {
        return (NativeStd.bqh*)((nint)_Pnode + 12);
    }

    internal static unsafe NativeStd.bqb* AssignFrom(NativeStd.bqb* c, NativeStd.bqb* e)
    {
        return c;
    }

    internal static unsafe void FreeNode(NativeStd.bqi* c, NativeStd.bqf._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeStd.bps* InitIteratorFromNode(NativeStd.bps* c, NativeStd.bqf._Node* _Pnode, NativeStd.bqe* _Plist)
    {
        *(int*)c = (int)_Pnode;
        return c;
    }

    internal static unsafe NativeStd.bqf._Node** GetTreeHead(NativeStd.bpz* c)
    {
        return (NativeStd.bqf._Node**)(*(int*)((nint)c + 4));
    }

    internal static unsafe NativeStd.bqf._Node** GetTreeNilSlot(NativeStd.bpz* c)
    {
        return (NativeStd.bqf._Node**)(*(int*)((nint)c + 4) + 4);
    }

    internal static unsafe sbyte* GetNodeColorPtr(NativeStd.bqf._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 44);
    }

    internal static unsafe sbyte* GetNodeIsNilPtr(NativeStd.bqf._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 45);
    }

    internal static unsafe NativeStd.bqf._Node** GetNodeSlotParent(NativeStd.bqf._Node* _Pnode)
    {
        return (NativeStd.bqf._Node**)_Pnode;
    }

    internal static unsafe NativeStd.bqf._Node** GetNodeSlotLeft(NativeStd.bqf._Node* _Pnode)
    {
        return (NativeStd.bqf._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe NativeStd.bqf._Node** GetNodeSlotRight(NativeStd.bqf._Node* _Pnode)
    {
        return (NativeStd.bqf._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe NativeStd.bqf* ConstructTree(NativeStd.bqf* c, NativeStd.SortKey* _Parg, NativeStd.bqb* _Al)
    {
        NativeStd.SortKey e = *_Parg;
        return c;
    }

    internal static unsafe NativeStd.bqf._Node* AllocateNodes(NativeStd.bqi* c, uint _Count)
    {
        return whz(_Count, 0u);
    }

    internal static unsafe NativeStd.bqg* InitListFromNode(NativeStd.bqg* c, NativeStd.bqf._Node* _Pnode, NativeStd.bqe* _Plist)
    {
        *(int*)c = (int)_Pnode;
        return c;
    }

    internal static unsafe void EraseTree(NativeStd.bpz* c, NativeStd.bqf._Node* _Rootnode)
    {
        NativeStd.bqf._Node* e = _Rootnode;
        // A node whose nil flag (byte 45) is set is the sentinel, so an empty subtree does
        // nothing. The right subtree is erased recursively and the loop then walks left, which
        // keeps recursion depth to the right spine.
        if (*(sbyte*)((nint)_Rootnode + 45) == 0)
        {
            do
            {
                EraseTree(c, (NativeStd.bqf._Node*)(*(int*)((nint)e + 8)));
                e = (NativeStd.bqf._Node*)(*(int*)e);
                NativeStd.bqh* h = (NativeStd.bqh*)((nint)_Rootnode + 12);
                NativeStd.bqh* i = (NativeStd.bqh*)((nint)h + 20);
                // The string frees heap storage only when its capacity is 16 or more; smaller
                // strings sit in the inline buffer. It is then reset to empty with capacity 15,
                // the inline size.
                if (16u <= (uint)(*(int*)i))
                {
                    delete(*(int*)h);
                }

                *(int*)i = 15;
                *(int*)((nint)h + 16) = 0;
                *(sbyte*)h = 0;
                delete((void*)_Rootnode);
                _Rootnode = e;
            }
            while (*(sbyte*)((nint)e + 45) == 0);
        }
    }

    internal static unsafe NativeStd.bqf._Node** GetTreeRootSlot(NativeStd.bpz* c)
    {
        return (NativeStd.bqf._Node**)(*(int*)((nint)c + 4) + 8);
    }

    internal static unsafe NativeStd.bqj* InitSetFromAllocator(NativeStd.bqj* c, NativeStd.SortKey _Parg)
    {
        return c;
    }

    internal static unsafe NativeStd.bps* ClearSet(NativeStd.bps* c)
    {
        whu((NativeStd.bqg*)c);
        return c;
    }

    internal static unsafe NativeStd.BasicString* GetValueFromNode(NativeStd.bqh* _Val)
    {
        return (NativeStd.BasicString*)_Val;
    }

    internal static unsafe NativeStd.bqh* GetValueRef(NativeStd.bqh* _Val)
    {
        return _Val;
    }

    internal static unsafe void ResetStringSlot(NativeStd.bqb* _Alval, NativeStd.bqh* _Pdest)
    {
        NativeStd.bqh* c = (NativeStd.bqh*)((nint)_Pdest + 20);
        // Same small-string rule: heap storage exists only at capacity 16 or above, and the result
        // is an empty string with capacity 15.
        if (16u <= (uint)(*(int*)c))
        {
            delete(*(int*)_Pdest);
        }

        *(int*)c = 15;
        *(int*)((nint)_Pdest + 16) = 0;
        *(sbyte*)_Pdest = 0;
    }

    internal static unsafe NativeStd.bqi* ConstructNodeAllocator(NativeStd.bqi* c, NativeStd.bqb* e)
    {
        return c;
    }

    internal static unsafe void ResetStringBuffer(NativeStd.bqb* c, NativeStd.bqh* _Ptr)
    {
        NativeStd.bqh* e = (NativeStd.bqh*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)e))
        {
            delete(*(int*)_Ptr);
        }

        *(int*)e = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    internal static unsafe void ResetStringStorage(NativeStd.bqh* _Ptr)
    {
        NativeStd.bqh* c = (NativeStd.bqh*)((nint)_Ptr + 20);
        if (16u <= (uint)(*(int*)c))
        {
            delete(*(int*)_Ptr);
        }

        *(int*)c = 15;
        *(int*)((nint)_Ptr + 16) = 0;
        *(sbyte*)_Ptr = 0;
    }

    internal static unsafe void* ReleaseStringStorage(NativeStd.bqh* c, uint e)
    {
        NativeStd.bqh* h = (NativeStd.bqh*)((nint)c + 20);
        if (16u <= (uint)(*(int*)h))
        {
            delete(*(int*)c);
        }

        *(int*)h = 15;
        *(int*)((nint)c + 16) = 0;
        *(sbyte*)c = 0;
        // Bit 0 of e asks for the string object itself to be freed as well. Without it, only the
        // contents are reset.
        if ((e & 1u) != 0u)
        {
            delete((void*)c);
        }

        return (void*)c;
    }

    internal static unsafe void ResetStringBufferInPlace(NativeStd.bqh* c)
    {
        NativeStd.bqh* e = (NativeStd.bqh*)((nint)c + 20);
        if (16u <= (uint)(*(int*)e))
        {
            delete(*(int*)c);
        }

        *(int*)e = 15;
        *(int*)((nint)c + 16) = 0;
        *(sbyte*)c = 0;
    }

    internal static unsafe void ResetKeyStringBuffer(NativeStd.bqk* c)
    {
        NativeStd.bqk* e = (NativeStd.bqk*)((nint)c + 20);
        if (16u <= (uint)(*(int*)e))
        {
            delete(*(int*)c);
        }

        *(int*)e = 15;
        *(int*)((nint)c + 16) = 0;
        *(sbyte*)c = 0;
    }

    internal static unsafe void* __InlineInterlockedCompareExchangePointer(void** Destination, void* ExChange, void* Comperand)
    {
        return InterlockedCompareExchange((int*)Destination, ExChange, Comperand);
    }

    internal static unsafe void* _CrtInterlockedExchangePointer(void** pp, void* pNew)
    {
        return InterlockedExchange((int*)pp, pNew);
    }

    internal static unsafe int DllMain(HINSTANCE__* hModule, uint dwReason, void* lpvReserved)
    {
        System.Console.WriteLine("DllMain is called...");
        return 1;
    }

    internal static unsafe void ClearLastResult(CCommandDispacherNvApiWithParams* c)
    {
        *(int*)((nint)c + 524392) = 0;
    }

    internal static unsafe void ConnectToServer(CCommandDispacherNvApiWithParams* c)
    {
        *(int*)((nint)c + 524392) = 0;
        try
        {
            // A connection is tried through the shared dispatcher first. If that throws, the
            // server is connected directly instead, so the result slot always holds one of the two
            // handles.
            var e = wfr();
            *(int*)((nint)c + 524392) = (int)WaitForDeviceConnection(e, checkPhoneConnection: true, 0);
        }
        catch (global::System.Exception)
        {
            *(int*)((nint)c + 524392) = (int)QLIB_ConnectServer(1u);
        }
    }

    internal static unsafe byte LoadQdfFile(CCommandDispacherNvApiWithParams* c, sbyte* sQDFPath, int* iResultCode)
    {
        return 1;
    }

    internal static unsafe byte EnableFtmLog(CMultipleLogPacketManager* c, void* handle, ushort ftm_log_subsystem_id)
    {
        return (byte)(QMSL_Ext_EnableFTMLog(handle, ftm_log_subsystem_id) ? 1 : 0);
    }

    internal static unsafe byte DisableFtmLog(CMultipleLogPacketManager* c, void* handle, ushort ftm_log_subsystem_id)
    {
        return (byte)(QMSL_Ext_DisableFTMLog(handle, ftm_log_subsystem_id) ? 1 : 0);
    }

    internal static unsafe byte GetMultipleFtmLogs(CMultipleLogPacketManager* c, void* handle, ushort ftm_log_code, ushort* logSize, uint timeout_ms, uint* iNumRecord)
    {
        // The packet vector lives 4 bytes into the manager, so the library fills the manager's own
        // storage rather than a copy.
        var e = (CMultipleLogPacketManager*)((nint)c + 4);
        bool h = QMSL_Ext_GetMultipleFTMLogs(handle, ftm_log_code, (NativeStd.UShortVectorBase*)e, (uint)(*(int*)iNumRecord), timeout_ms);
        *(int*)iNumRecord = *(int*)((nint)e + 4) - *(int*)e >> 4;
        return (byte)(h ? 1 : 0);
    }

    internal static unsafe byte GetMultipleFtmLogsStub(CMultipleLogPacketManager* c, void* handle, ushort log_code, byte equip_id, ushort* logSize, uint timeout_ms, uint* iNumRecord)
    {
        return 0;
    }

    internal static unsafe void ReleaseLogRecord(CMultipleLogPacketManager* c, uint iRecordNumber, ushort offset, byte numBytes)
    {
        // Record n starts at n * 16 bytes past the vector's first element; offset and numBytes
        // play no part in which record is released.
        msc((int)(iRecordNumber * 16u) + *(int*)((nint)c + 4));
    }

    internal static unsafe CQMSL_Async_LogPacket* GetLogRecordAt(NativeStd.UShortVectorBase* c, uint _Pos)
    {
        // Element address is base + pos * 16; pos is not checked against the vector's end.
        return (CQMSL_Async_LogPacket*)((int)(_Pos * 16u) + *(int*)c);
    }

    internal static unsafe void ClearMessageCollector(CQMCC_QMSL_F3Message_Collector* c)
    {
        mwf((NativeStd.ListHolder*)((nint)c + 84));
    }

    internal static unsafe uint GetMessageCount(CQMCC_QMSL_F3Message_Collector* c)
    {
        // Count of collected messages, kept at offset 88 next to the list at 84.
        return (uint)(*(int*)((nint)c + 88));
    }

    internal static unsafe int GetMessageCountSigned(CQMCC_QMSL_F3Message_Collector* c)
    {
        return *(int*)((nint)c + 88);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(NativeStd.ListHolder* c)
    {
        return (byte)(*(int*)((nint)c + 4) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.MessageVector* InitMessageVector(NativeStd.MessageVector* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe void ClearMessages(NativeStd.MessageVector* c)
    {
        DestroyMessages(c);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MessageVectorNotEquals(NativeStd.ListIterator* c, NativeStd.ListIterator* _Right)
    {
        return (byte)((byte)(*(int*)c == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.MessageAllocator* GetAllocatorSelf(NativeStd.MessageAllocator* c)
    {
        return c;
    }

    internal static unsafe NativeStd.MessageAllocator* AssignAllocator(NativeStd.MessageAllocator* c, NativeStd.MessageAllocator* e)
    {
        return c;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ContainsMessagePointer(NativeStd.MessageVector* c, CQMSL_Async_Message* _Ptr)
    {
        int e;
        // True only when begin <= _Ptr < end, i.e. the pointer lies inside the vector's live
        // elements.
        if (!((uint)_Ptr >= (uint)(*(int*)((nint)c + 4))) && !((uint)(*(int*)c) > (uint)_Ptr))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }

        return (byte)e != 0;
    }

    internal static unsafe void DestroyMessages(NativeStd.MessageVector* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)c);
            CQMSL_Async_Message* e;
            CQMSL_Async_Message* h = (CQMSL_Async_Message*)(*(int*)((nint)c + 4));
            e = (CQMSL_Async_Message*)(*(int*)c);
            if ((nint)e != (nint)h)
            {
                do
                {
                    mvt(e);
                    // Messages are 112 bytes apart. Each one is destroyed in place before the
                    // block is freed, and an empty vector skips the loop.
                    e = (CQMSL_Async_Message*)((nint)e + 112);
                }
                while ((nint)e != (nint)h);
            }

            delete(*(int*)c);
        }

        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
    }

    internal static unsafe void InsertMessageRange(NativeStd.MessageVector* c, CQMSL_Async_Message* e, CQMSL_Async_Message* h)
    {
    }

    internal static unsafe NativeStd.bug* InitMessageBuffer(NativeStd.bug* c, NativeStd.MessageAllocator* _Al)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe void DestroyMessageBuffer(NativeStd.bug* c)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MessageBufferEquals(NativeStd.ListIterator* c, NativeStd.ListIterator* _Right)
    {
        return (byte)(*(int*)c == *(int*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe CQMSL_Async_Message* GetFirstMessageSlot(NativeStd.ListNodeIterator* c)
    {
        return (CQMSL_Async_Message*)(*(int*)c + 8);
    }

    internal static unsafe CQMSL_Async_Message* GetMessageBase(NativeStd.MessageIterator* c)
    {
        return (CQMSL_Async_Message*)(*(int*)c);
    }

    internal static unsafe NativeStd.MessageIterator* OffsetMessageIterator2(NativeStd.MessageIterator* c, int _Off)
    {
        *(int*)c = *(int*)c + _Off * -112;
        return c;
    }

    internal static unsafe CQMSL_Async_Message* GetMessageIteratorBase(NativeStd.MessageRefIterator* c)
    {
        return (CQMSL_Async_Message*)(*(int*)c);
    }

    internal static unsafe CQMSL_Async_Message* GetMessageValue(CQMSL_Async_Message* _Val)
    {
        return _Val;
    }

    internal static unsafe CQMSL_Async_Message* GetMessageArg(CQMSL_Async_Message* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CQMSL_Async_Message* GetMessageArgPtr(CQMSL_Async_Message* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint GetLibLogCount(CQMCC_QMSL_LibLogCollector* c)
    {
        // Count of collected library log entries at offset 76.
        return (uint)(*(int*)((nint)c + 76));
    }

    internal static unsafe int GetLibLogCountSigned(CQMCC_QMSL_LibLogCollector* c)
    {
        return *(int*)((nint)c + 76);
    }

    internal static unsafe NativeStd.bva* CopyBufferHead(NativeStd.bvg* c, NativeStd.bva* e)
    {
        *(int*)e = *(int*)c;
        return e;
    }

    internal static unsafe uint GetBufferSize(NativeStd.bvg* c)
    {
        return (uint)(*(int*)((nint)c + 4));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBufferEmpty(NativeStd.bvg* c)
    {
        return (byte)(*(int*)((nint)c + 4) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.bvi* InitLogBuffer(NativeStd.bvi* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe void ReleaseLogBuffer(NativeStd.bvi* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)c);
            delete(*(int*)c);
        }

        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
    }

    internal static unsafe QMSL_TextLog_struct* GetLogEntryFirst(NativeStd.bva* c)
    {
        // Entry data starts 8 bytes into the node, after the two link pointers.
        return (QMSL_TextLog_struct*)(*(int*)c + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LogBufferNotEquals(NativeStd.bva* c, NativeStd.bva* _Right)
    {
        return (byte)((byte)(*(int*)c == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe NativeStd.bvh* CopyBufferHeadToHandle(NativeStd.bvg* c, NativeStd.bvh* e)
    {
        *(int*)e = *(int*)c;
        return e;
    }

    internal static unsafe NativeStd.bvn._Node** GetLogNodeLeft(NativeStd.bvn._Node* _Pnode)
    {
        return (NativeStd.bvn._Node**)_Pnode;
    }

    internal static unsafe NativeStd.bvn._Node** GetLogNodeRight(NativeStd.bvn._Node* _Pnode)
    {
        return (NativeStd.bvn._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe QMSL_TextLog_struct* GetLogNodeValue(NativeStd.bvn._Node* _Pnode)
    {
        return (QMSL_TextLog_struct*)((nint)_Pnode + 8);
    }

    internal static unsafe NativeStd.NativeSwapPair* GetLogIterSelf(NativeStd.NativeSwapPair* c)
    {
        return c;
    }

    internal static unsafe NativeStd.NativeSwapPair* AssignLogIter(NativeStd.NativeSwapPair* c, NativeStd.NativeSwapPair* e)
    {
        return c;
    }

    internal static unsafe void FreeLogNode(NativeStd.bvo* c, NativeStd.bvn._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeStd.bvp* GetLogBufferHead(NativeStd.bvi* c, NativeStd.bvp* e)
    {
        *(int*)e = *(int*)((nint)c + 4);
        return e;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLogEntryInRange(NativeStd.bvi* c, QMSL_TextLog_struct* _Ptr)
    {
        int e;
        // True only when begin <= _Ptr < end of the log buffer.
        if (!((uint)_Ptr >= (uint)(*(int*)((nint)c + 4))) && !((uint)(*(int*)c) > (uint)_Ptr))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }

        return (byte)e != 0;
    }

    internal static unsafe void ClearLogBuffer(NativeStd.bvi* c)
    {
        if (*(int*)c != 0)
        {
            DestroyContainerBase((NativeStd._Container_base0*)c);
            delete(*(int*)c);
        }

        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
    }

    internal static unsafe void NoopLogRange(NativeStd.bvi* c, QMSL_TextLog_struct* e, QMSL_TextLog_struct* h)
    {
    }

    internal static unsafe NativeStd.bvq* InitLogQueue(NativeStd.bvq* c, NativeStd.NativeSwapPair* _Al)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    internal static unsafe void NoopLogQueue(NativeStd.bvq* c)
    {
    }
}
