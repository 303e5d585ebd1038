using System;
using System.Text;

namespace ELBERIA.QMSL_CommandCenter
{
	/// <summary>
	/// The members of the command center that its callers use beside the typed inputs: the outputs of
	/// the last APICall (taken in the order the library returns them), the fields of its response
	/// packet, the QMSL text and F3 logs and the NV tool set.
	/// </summary>
	public unsafe partial class QMSL_CommandCenter
	{
		public byte AddParamByteArray(byte[] param, int length)
		{
			return Module1.AddCommandParam(m_pCmdDispatcher, param, length);
		}

		public sbyte GetParamChar() { return (sbyte)Module1.qcc_get_int(m_pCmdDispatcher); }
		public byte GetParamUnsignedChar() { return (byte)Module1.qcc_get_int(m_pCmdDispatcher); }
		public short GetParamShort() { return (short)Module1.qcc_get_int(m_pCmdDispatcher); }
		public ushort GetParamUnsignedShort() { return (ushort)Module1.qcc_get_int(m_pCmdDispatcher); }
		public int GetParamInt() { return (int)Module1.qcc_get_int(m_pCmdDispatcher); }
		public uint GetParamUnsignedInt() { return (uint)Module1.qcc_get_int(m_pCmdDispatcher); }
		public uint GetParamUnsignedLong() { return (uint)Module1.qcc_get_int(m_pCmdDispatcher); }
		public int GetParamLong() { return (int)Module1.qcc_get_int(m_pCmdDispatcher); }
		public long GetParamLongLong() { return Module1.qcc_get_int(m_pCmdDispatcher); }
		public ulong GetParamUnsignedLongLong() { return (ulong)Module1.qcc_get_int(m_pCmdDispatcher); }
		public double GetParamDouble() { return Module1.qcc_get_double(m_pCmdDispatcher); }
		public string GetParamString() { return Module1.GetStringParam(m_pCmdDispatcher); }
		public byte GetParamByteArray(byte[] param, int length) { return Module1.qcc_get_bytes(m_pCmdDispatcher, param, length); }
		public byte GetLargeParamByteArray(byte[] param, int length) { return Module1.qcc_get_bytes(m_pCmdDispatcher, param, length); }

		public sbyte GetCharFromRespPkt(short offset) { return (sbyte)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 1); }
		public byte GetUnsignedCharFromRespPkt(short offset) { return (byte)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 1); }
		public short GetShortFromRespPkt(short offset) { return (short)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 2); }
		public ushort GetUnsignedShortFromRespPkt(short offset) { return (ushort)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 2); }
		public int GetIntFromRespPkt(short offset) { return (int)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 4); }
		public uint GetUnsignedIntFromRespPkt(short offset) { return (uint)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 4); }
		public uint GetUnsignedLongFromRespPkt(short offset) { return (uint)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 4); }
		public int GetLongFromRespPkt(short offset) { return (int)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 4); }
		public ulong GetUnsignedLongLongFromRespPkt(short offset) { return (ulong)Module1.qcc_resp_int(m_pCmdDispatcher, offset, 8); }
		public double GetDoubleFromRespPkt(short offset) { return BitConverter.Int64BitsToDouble(Module1.qcc_resp_int(m_pCmdDispatcher, offset, 8)); }

		public byte EnableTextLogging(string fileName) { return Module1.qcc_enable_text_log(fileName, 0); }
		public byte EnableTextLogging(string fileName, uint logType) { return Module1.qcc_enable_text_log(fileName, logType); }
		public byte DisableTextLogging() { return Module1.qcc_disable_text_log(); }
		public string GetQmslAsyncTextLog() { return Module1.PopTextLog(); }
		public byte EnableF3MessageLogging(bool enable) { return Module1.qcc_enable_f3(enable ? 1 : 0); }
		public uint GetNumF3MessageLogs() { return Module1.qcc_num_f3(); }
		public string GetF3MessageLog() { return Module1.PopF3Message(); }

		public byte NV_ClearNVValues() { return Module1.qcc_nv_clear_values(); }
		public byte NV_ClearNVDefinition() { return Module1.qcc_nv_clear_defs(); }
		public byte NV_LoadNVDefinitionFile(string fileName, int* readItems, int* errors) { return Module1.qcc_nv_load_defs(fileName, readItems, errors); }
		public byte NV_LoadNVsFromSource(string fileName, int* readItems, int* errors) { return Module1.qcc_nv_load_values(fileName, readItems, errors); }
		public byte NV_GetNumOfNVDefinition(int* count) { return Module1.qcc_nv_num_defs(count); }
		public byte NV_GetNVSizeByIndex(int index, int* size, int* returnCode) { return Module1.qcc_nv_size(index, size, returnCode); }

		public byte NV_GetNVDefinitionFieldNames(int index, ref string fieldNames, int* returnCode)
		{
			var buffer = new StringBuilder(1024);
			byte result = Module1.qcc_nv_name(index, buffer, buffer.Capacity, returnCode);
			fieldNames = buffer.ToString();
			return result;
		}

		public byte NV_GetNVDefinitionByIndex(int index, ref string definition, int* returnCode)
		{
			var buffer = new StringBuilder(1024);
			byte result = Module1.qcc_nv_definition(index, buffer, buffer.Capacity, returnCode);
			definition = buffer.ToString();
			return result;
		}

		public byte NV_GetNVDataTypeDefinition(string typeName, ref string definition, int* returnCode)
		{
			// The stand-in library defines no custom data types.
			definition = string.Empty;
			*returnCode = 3;
			return 0;
		}

		public byte NV_GetNVDataTypeDefinitionFieldNames(string typeName, ref string fieldNames, int* returnCode)
		{
			return NV_GetNVDataTypeDefinition(typeName, ref fieldNames, returnCode);
		}

		public byte NV_GetNVValueStringByIndex(int index, ref string value, int field, int encoding, int* returnCode)
		{
			var buffer = new StringBuilder(1024);
			byte result = Module1.qcc_nv_get(index, 0, buffer, buffer.Capacity, returnCode);
			value = buffer.ToString();
			return result;
		}

		public byte NV_GetNVValueStringByNVID(int id, ref string value, int field, int encoding, int* returnCode)
		{
			var buffer = new StringBuilder(1024);
			byte result = Module1.qcc_nv_get(id, 1, buffer, buffer.Capacity, returnCode);
			value = buffer.ToString();
			return result;
		}

		public byte NV_SetNVValueStringByIndex(int index, sbyte* value, int field, int encoding, int* returnCode) { return Module1.qcc_nv_set(index, 0, value, returnCode); }
		public byte NV_SetNVValueStringByNVID(int id, sbyte* value, int field, int encoding, int* returnCode) { return Module1.qcc_nv_set(id, 1, value, returnCode); }

		public byte NV_WriteNVsToSourceSchema(ushort schema) { return 1; }
		public byte NV_WriteNVsToSource(string fileName, int* errors, byte level) { return Module1.qcc_nv_write_values(fileName, errors); }
		public byte NV_WriteNVsToBDF(string fileName, int* errors) { return Module1.qcc_nv_write_values(fileName, errors); }
		public byte NV_LoadNVItemsFromBDF(string fileName, int* readItems, int startItem, int stopItem, int* errors) { return Module1.qcc_nv_load_values(fileName, readItems, errors); }
	}
}
