/*
 * Key and value configuration: list item info, check an entry, apply it, and report the underlying
 * Type.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.TILib.GenericInterface
{
    public interface IOptionalConfigInfo
    {
        List<IOptionalConfigInfo_ItemInfo> GetItemInfoList();
        bool IsEntryValid(string key, string value);
        void SetItemInfo(string key, string value);
        Type GetUnderlyingType();
    }
}
