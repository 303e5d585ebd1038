// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: the FTM
// commands of the phone's ultrasonic fingerprint sensor. The emulated sensor holds the image it sees
// (16-bit pixels, set with SetSensorImage), its manufacturing EEPROM and the test parameters the host
// sets; each built-in test computes its result from that image.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        // Test IDs, parameter IDs and status codes of the sensor's FTM interface
        private const byte SensorDigitalTest = 2, SensorTftTest = 3, SensorRxTest = 4, SensorTxTest = 5,
            SensorImageQualityTest = 9, SensorReset = 16, SensorScanImage = 17;
        private const ushort ParamTftMedianLL = 4, ParamTftMedianUL = 5, ParamRxMedianLL = 9, ParamRxMedianUL = 10,
            ParamTxMedianLL = 11, ParamTxMedianUL = 12, ParamSnrLL = 29, ParamSnrUL = 30;
        private const ushort SensorStatusSuccess = 0, SensorStatusInvalidArgument = 2, SensorStatusNotInitialized = 4;

        private bool sensorStarted;
        private int sensorWidth, sensorHeight;
        private ushort[] sensorPixels = new ushort[0];
        private byte[] scannedImage = new byte[0];
        private byte[] sensorResult = new byte[0];
        private bool sensorPassed;
        private readonly Dictionary<ushort, ushort> sensorParameters = new Dictionary<ushort, ushort>();

        /// <summary>The sensor's chip ID and serial number, as the digital test reports them.</summary>
        public uint SensorChipId = 0x5A01;
        public uint SensorSerialNumber = 1;

        /// <summary>The sensor's manufacturing EEPROM (the sensor ID is at offset 100).</summary>
        public byte[] SensorMfgData = new byte[256];

        /// <summary>What the sensor sees: width x height pixels, row by row.</summary>
        public void SetSensorImage(int width, int height, ushort[] pixels)
        {
            sensorWidth = width;
            sensorHeight = height;
            sensorPixels = pixels.Take(width * height).ToArray();
        }

        public void FTM_SECURITY_ID_SENSOR_START(out ushort status)
        {
            CheckConnected();
            sensorStarted = true;
            status = SensorStatusSuccess;
        }

        public void FTM_SECURITY_ID_SENSOR_SET_TEST_PARAMETER(out ushort status, ushort parameter, byte[] value)
        {
            CheckConnected();
            if (!sensorStarted) { status = SensorStatusNotInitialized; return; }
            if (parameter == 0 || value.Length < 2) { status = SensorStatusInvalidArgument; return; }
            sensorParameters[parameter] = BitConverter.ToUInt16(value, 0);
            status = SensorStatusSuccess;
        }

        private bool WithinLimits(double value, ushort lowerParameter, ushort upperParameter)
        {
            ushort limit;
            if (sensorParameters.TryGetValue(lowerParameter, out limit) && value < limit) return false;
            if (sensorParameters.TryGetValue(upperParameter, out limit) && value > limit) return false;
            return true;
        }

        /// <summary>Median, standard deviation, 5% and 95% quantiles of the pixels in millivolts (full scale 3300 mV).</summary>
        private double[] PixelStatistics()
        {
            double[] mv = sensorPixels.Select(p => p * 3300.0 / 65535.0).OrderBy(v => v).ToArray();
            if (mv.Length == 0) throw new QC.QMSL.QMSLException("The sensor has no image");
            double mean = mv.Average();
            double stdDev = Math.Sqrt(mv.Sum(v => (v - mean) * (v - mean)) / mv.Length);
            Func<double, double> quantile = q => mv[(int)Math.Round(q * (mv.Length - 1))];
            return new[] { quantile(0.5), stdDev, quantile(0.05), quantile(0.95), mean };
        }

        private static byte[] Thousandths(params double[] millivolts)
        {
            return millivolts.SelectMany(v => BitConverter.GetBytes((ushort)Math.Min(65535, Math.Round(v)))).ToArray();
        }

        public void FTM_SECURITY_ID_SENSOR_EXEC(out ushort status, byte testId)
        {
            CheckConnected();
            if (!sensorStarted) { status = SensorStatusNotInitialized; return; }
            status = SensorStatusSuccess;
            sensorPassed = true;
            sensorResult = new byte[0];
            double[] s;
            switch (testId)
            {
                case SensorDigitalTest:
                    sensorResult = BitConverter.GetBytes(SensorChipId).Concat(BitConverter.GetBytes(SensorSerialNumber)).ToArray();
                    break;
                case SensorTftTest:
                case SensorRxTest:
                    s = PixelStatistics();
                    sensorResult = Thousandths(1800, s[0], s[1], s[2], s[3]);
                    sensorPassed = testId == SensorTftTest ? WithinLimits(s[0], ParamTftMedianLL, ParamTftMedianUL) : WithinLimits(s[0], ParamRxMedianLL, ParamRxMedianUL);
                    break;
                case SensorTxTest:
                    s = PixelStatistics();
                    sensorResult = Thousandths(s[0], s[1], s[2], s[3]);
                    sensorPassed = WithinLimits(s[0], ParamTxMedianLL, ParamTxMedianUL);
                    break;
                case SensorImageQualityTest:
                    s = PixelStatistics();
                    double snr = s[1] == 0 ? 65.535 : Math.Min(65.535, s[4] / s[1]);
                    sensorResult = Thousandths(snr * 1000);
                    sensorPassed = WithinLimits(snr, ParamSnrLL, ParamSnrUL);
                    break;
                case SensorReset:
                    sensorParameters.Clear();
                    break;
                case SensorScanImage:
                    if (sensorPixels.Length == 0) { sensorPassed = false; break; }
                    scannedImage = sensorPixels.SelectMany(p => BitConverter.GetBytes(p)).ToArray();
                    sensorResult = new[] { (uint)sensorWidth, (uint)sensorHeight, (uint)scannedImage.Length, 1u }.SelectMany(v => BitConverter.GetBytes(v)).ToArray();
                    break;
                default:
                    sensorResult = new byte[16];
                    break;
            }
        }

        public void FTM_SECURITY_ID_SENSOR_READ_EXEC_STATUS(out ushort status, out byte result, out ushort reserved, out byte testPassed, out ushort bytesRead, ushort bufferSize, out byte[] buffer)
        {
            CheckConnected();
            status = sensorStarted ? SensorStatusSuccess : SensorStatusNotInitialized;
            result = 0; // idle, test complete
            reserved = 0;
            testPassed = (byte)(sensorPassed ? 1 : 0);
            buffer = sensorResult.Take(bufferSize).ToArray();
            bytesRead = (ushort)buffer.Length;
        }

        public void FTM_SECURITY_ID_SENSOR_READ_IMAGE(out ushort status, uint offset, uint bytesToRead, out uint bytesRead, out byte[] data)
        {
            CheckConnected();
            data = scannedImage.Skip((int)offset).Take((int)bytesToRead).ToArray();
            bytesRead = (uint)data.Length;
            status = SensorStatusSuccess;
        }

        public void FTM_SECURITY_ID_SENSOR_READ_MFG_DATA(out ushort status, ushort offset, ushort size, ref ushort bytesRead, out byte[] buffer)
        {
            CheckConnected();
            buffer = SensorMfgData.Skip(offset).Take(size).ToArray();
            bytesRead = (ushort)buffer.Length;
            status = offset < SensorMfgData.Length ? SensorStatusSuccess : SensorStatusInvalidArgument;
        }
    }
}
