using System;
using System.Runtime.InteropServices;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>
    /// The AR6003 OTP sections, laid out byte for byte as they are streamed to the chip.
    /// </summary>
    public static class OTPData
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_Otp_ID
        {
            public byte version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] bdAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] macAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public UInt16[] regDmn;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_OTP_calDataPerFreqOlpcExpanded2G
        {
            public byte channel;
            public sbyte olpcGainDelta;
            public byte desiredScaleCck_t10;
            public byte desiredScale6M_t10;
            public byte desiredScale36M_t10;
            public byte desiredScale54M_t10;
            public byte desiredScaleMCS0HT20_t10;
            public byte desiredScaleMCS7HT20_t10;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_OTP_calDataPerFreqOlpcExpanded5G
        {
            public byte channel;
            public sbyte olpcGainDelta;
            public byte desiredScale6M_t10;
            public byte desiredScale36M_t10;
            public byte desiredScale54M_t10;
            public byte desiredScaleMCS0HT20_t10;
            public byte desiredScaleMCS7HT20_t10;
            public byte desiredScaleMCS0HT40_t10;
            public byte desiredScaleMCS7HT40_t10;
        }

        /// <summary>Thermal value, channel count, then each channel.</summary>
        public struct Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G
        {
            public byte thermCalVal;
            public Ar6003_OTP_calDataPerFreqOlpcExpanded2G[] cal2GData;

            public byte[] ToBytes()
            {
                return AllToBytes(thermCalVal, cal2GData);
            }
        }

        public struct Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G
        {
            public byte thermCalVal;
            public Ar6003_OTP_calDataPerFreqOlpcExpanded5G[] cal5GData;

            public byte[] ToBytes()
            {
                return AllToBytes(thermCalVal, cal5GData);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_Otp_Mac
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] macAddr;

            public byte[] ToBytes()
            {
                if (macAddr == null)
                    macAddr = new byte[6];
                return ConvertStructToByteArray(ref this);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ar6003_Cust_Data
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] data;

            public byte[] ToBytes()
            {
                if (data == null)
                    data = new byte[16];
                return ConvertStructToByteArray(ref this);
            }
        }

        public static byte[] ConvertStructToByteArray<T>(ref T data) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] bytes = new byte[size];
            IntPtr mem = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(data, mem, false);
                Marshal.Copy(mem, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(mem);
            }
            return bytes;
        }

        private static byte[] AllToBytes<T>(byte thermCalVal, T[] perFreq) where T : struct
        {
            int count = perFreq == null ? 0 : perFreq.Length;
            var stream = new System.IO.MemoryStream();
            stream.WriteByte(thermCalVal);
            stream.WriteByte((byte)count);
            for (int i = 0; i < count; i++)
            {
                byte[] one = ConvertStructToByteArray(ref perFreq[i]);
                stream.Write(one, 0, one.Length);
            }
            return stream.ToArray();
        }
    }
}
