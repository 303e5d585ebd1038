/*
 * Replaces the send path for selected FM packet types with I2C sequences run through FMAPI. The
 * constructor registers one handler per packet type and resets the shared tune offset. The RDS
 * read handlers write the request, confirm the transfer-complete bit and read header bytes from
 * the transfer data registers. They then pull further 16-byte blocks by switching transfer mode
 * and rebuild a typed response that is queued on the receive handler. The transmit handlers push
 * 16-byte blocks and commit the 5-byte header last, while plain register reads and peeks go
 * through CommonSimpleHandler. A failed status check, or a response that does not parse, throws
 * out of the handler.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using static SELSATRO.Framework.APIBase;
using SELSATRO.CYNENIA.FM.Packets;

namespace SELSATRO.CYNENIA.FM
{
	public class FMCustomSendPacketHandler
	{
		/// <summary>
		/// Offsets written to TuneInfo.TuneOffset: the US value is applied at construction and when
		/// a RadioControl selects the US band, the other for any other band.
		/// </summary>
		private const int usTuneOffset     = 87500;
		private const int japanTuneOffset  = 76000;
		private const string dataTransferBitNotSetMessage = "Data transfer completed bit not set";

		private FMAPI fmAPI;
		private ReceivePacketHandlerBase receivePacketHandler;

		public FMCustomSendPacketHandler(FMAPI fmAPI, ReceivePacketHandlerBase receivePacketHandler)
		{
			this.fmAPI = fmAPI;
			this.receivePacketHandler = receivePacketHandler;

			// Registrations are keyed by packet type, and each handler below casts the packet back
			// to the type it was registered for.
			fmAPI.SetCustomSendPacketHandler(typeof(RadioControl),
				new CustomSendPacketHandlerDelegate(this.RadioControlHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRdsDataGroup),
				new CustomSendPacketHandlerDelegate(this.ReadRdsDataGroupHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(RdsConfig),
				new CustomSendPacketHandlerDelegate(this.RdsConfigHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRdsProgramService),
				new CustomSendPacketHandlerDelegate(this.ReadRdsProgramServiceHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRdsRadioText),
				new CustomSendPacketHandlerDelegate(this.ReadRdsRadioTextHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRdsAlternativeFrequency),
				new CustomSendPacketHandlerDelegate(this.ReadRdsAlternativeFrequencyHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(RdsTransmitRadioText),
				new CustomSendPacketHandlerDelegate(this.RdsTransmitRadioTextHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(RdsTransmitProgramService),
				new CustomSendPacketHandlerDelegate(this.RdsTransmitProgramServiceHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadInterruptStatus),
				new CustomSendPacketHandlerDelegate(this.ReadInterruptStatusHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRadioControl),
				new CustomSendPacketHandlerDelegate(this.ReadRadioControlHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadTuneStatus),
				new CustomSendPacketHandlerDelegate(this.ReadTuneStatusHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadIoControl),
				new CustomSendPacketHandlerDelegate(this.ReadIoControlHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRdsControl),
				new CustomSendPacketHandlerDelegate(this.ReadRdsControlHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadAdvanceControl),
				new CustomSendPacketHandlerDelegate(this.ReadAdvanceControlHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadRmssiLevel),
				new CustomSendPacketHandlerDelegate(this.ReadRmssiLevelHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadI2c),
				new CustomSendPacketHandlerDelegate(this.ReadI2cHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(ReadI2cRegister),
				new CustomSendPacketHandlerDelegate(this.ReadI2cRegisterHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(BlockPoke),
				new CustomSendPacketHandlerDelegate(this.BlockPokeHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(BlockPeek),
				new CustomSendPacketHandlerDelegate(this.BlockPeekHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(MultiplePoke),
				new CustomSendPacketHandlerDelegate(this.MultiplePokeHandler));

			fmAPI.SetCustomSendPacketHandler(typeof(MultiplePeek),
				new CustomSendPacketHandlerDelegate(this.MultiplePeekHandler));

			// Default offset until a RadioControl packet changes it; it is set on TuneInfo rather
			// than on this instance, so other code reading it sees the same value.
			TuneInfo.TuneOffset = usTuneOffset;

		}

		/// <summary>
		/// Only updates the tune offset from the packet's band, issues no I2C traffic, and returns
		/// false where every other handler here returns true.
		/// </summary>
		private bool RadioControlHandler(PacketBase packet)
		{
			if (((RadioControl)packet).UserFields.GetBandAsBandEnum() == BandMapEnum.US)
			{
				TuneInfo.TuneOffset = usTuneOffset;
			}
			else
			{
				TuneInfo.TuneOffset = japanTuneOffset;
			}

			return false;
		}

		private bool ReadRdsDataGroupHandler(PacketBase packet)
		{
			// Writes the request and reads 12 bytes starting at register 15, with no status check
			// in between.
			return CommonSimpleHandler(packet, false, 0, false, true, 15, 12);
		}

		private bool RdsConfigHandler(PacketBase packet)
		{
			// Writes the configuration, then requires the transfer-complete bit; nothing is read
			// back.
			return CommonSimpleHandler(packet, false, 0, true, false, 0, 0);
		}

		private bool ReadRdsProgramServiceHandler(PacketBase packet)
		{
			ReadRdsProgramService request = (ReadRdsProgramService)packet;

			List<byte> responseBytes = new List<byte>();
			List<byte> finalResponseBytes = new List<byte>();

			fmAPI.I2CWrite(request.ToByteArray());

			this.CheckIntStatRegister();

			responseBytes.AddRange(this.ReadTransferredDataRegisters(5));

			// The low nibble of the first header byte is the name count, capped at 12; each
			// 16-byte block holds two 8-byte names, so one block is fetched for every pair that is
			// started.
			int numNames = responseBytes[0] & 0xf;

			if (numNames > 12) numNames = 12;

			// Example: numNames = 5 fetches PS_1 to PS_3 (48 bytes) and keeps the first 40, so
			// with the 5 header bytes the response is 45 bytes.
			if (numNames > 0)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_1_READ, 16));

			if (numNames > 2)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_2_READ, 16));

			if (numNames > 4)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_3_READ, 16));

			if (numNames > 6)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_4_READ, 16));

			if (numNames > 8)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_5_READ, 16));

			if (numNames > 10)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_PS_6_READ, 16));

			// GetRange drops the unused half of a partly filled last block; with numNames 0
			// nothing is fetched and only the header is parsed.
			responseBytes.AddRange(finalResponseBytes.GetRange(0, numNames * 8));

			ReadRdsProgramServiceResponse finalResponse = new ReadRdsProgramServiceResponse();

			if (!finalResponse.FromByteArray(responseBytes.ToArray()))
			{
				throw new Exception("Bytes are not a valid packet");
			}

			this.receivePacketHandler.EnqueuePacket(finalResponse);

			return true;
		}

		private bool ReadRdsRadioTextHandler(PacketBase packet)
		{
			ReadRdsRadioText request = (ReadRdsRadioText)packet;

			List<byte> responseBytes = new List<byte>();
			List<byte> finalResponseBytes = new List<byte>();

			fmAPI.I2CWrite(request.ToByteArray());

			this.CheckIntStatRegister();

			responseBytes.AddRange(this.ReadTransferredDataRegisters(5));

			// The low 7 bits give the character count, capped at 64 and fetched in 16-character
			// blocks; for example, 20 characters fetch RT_1 and RT_2 (32 bytes) and keep the first
			// 20.
			int numChars = responseBytes[0] & 0x7f;

			if (numChars > 64) numChars = 64;

			if (numChars > 0)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_RT_1_READ, 16));

			if (numChars > 16)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_RT_2_READ, 16));

			if (numChars > 32)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_RT_3_READ, 16));

			if (numChars > 48)
				finalResponseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_RT_4_READ, 16));

			responseBytes.AddRange(finalResponseBytes.GetRange(0, numChars));

			ReadRdsRadioTextResponse finalResponse = new ReadRdsRadioTextResponse();

			if (!finalResponse.FromByteArray(responseBytes.ToArray()))
			{
				throw new Exception("Bytes are not a valid packet");
			}

			this.receivePacketHandler.EnqueuePacket(finalResponse);

			return true;
		}

		private bool ReadRdsAlternativeFrequencyHandler(PacketBase packet)
		{
			ReadRdsAlternativeFrequency request = (ReadRdsAlternativeFrequency)packet;
			List<byte> responseBytes = new List<byte>();

			fmAPI.I2CWrite(request.ToByteArray());

			this.CheckIntStatRegister();

			// All 16 bytes are read: byte 4 holds the frequency count, leaving bytes 5 to 15 for
			// the first 11 frequencies.
			responseBytes.AddRange(this.ReadTransferredDataRegisters(16));

			int numberOfAlternateFrequencies = responseBytes[4];

			if (numberOfAlternateFrequencies > 25)
			{
				numberOfAlternateFrequencies = 25;
			}

			// Above 11, a second block is appended (32 bytes in total); either way everything past
			// 5 + count is removed. For example, 15 removes 12 bytes from index 20, and 3 removes
			// 8 bytes from index 8.
			if (numberOfAlternateFrequencies > 11)
			{
				responseBytes.AddRange(this.TransferAndReadData(XfrModeMapEnum.RDS_AF_1_READ, 16));
				responseBytes.RemoveRange(5 + numberOfAlternateFrequencies, 11 + 16 - numberOfAlternateFrequencies);
			}
			else
			{
				responseBytes.RemoveRange(5 + numberOfAlternateFrequencies, 11 - numberOfAlternateFrequencies);
			}

			ReadRdsAlternativeFrequencyResponse finalResponse = new ReadRdsAlternativeFrequencyResponse();

			if (!finalResponse.FromByteArray(responseBytes.ToArray()))
			{
				throw new Exception("Bytes are not a valid packet");
			}

			this.receivePacketHandler.EnqueuePacket(finalResponse);

			return true;
		}

		/// <summary>
		/// Sends radio text as 16-byte slices of the serialized request, each written to the
		/// transfer data registers and committed with its own mode and status check.
		/// </summary>
		private bool RdsTransmitRadioTextHandler(PacketBase packet)
		{
			RdsTransmitRadioText request = (RdsTransmitRadioText)packet;

			List<byte> bytes = new List<byte>();
			byte[]     byteArray;

			bytes.AddRange(request.ToByteArray());

			// The slices at 5, 21, 37 and 53 treat bytes 0 to 4 as the header; padding the text to
			// 64 characters keeps the last slice, ending at byte 69, inside the array.
			int numChars = (int)request.UserFields.Length;

			if (numChars > 64) numChars = 64;

			for (int i = numChars; i < 64; i++)
				bytes.Add(0);

			byteArray = bytes.ToArray();

			// Example: 20 characters write bytes 5 to 20 under RT_1 and 21 to 36 under RT_2. The
			// header block below is written in every case, even for 0 characters, and always after
			// the text.
			if (numChars > 0)
			{
				this.WriteTransferDataRegisters(byteArray, 5, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_RT_1_WRITE);
				this.CheckIntStatRegister();
			}

			if (numChars > 16)
			{
				this.WriteTransferDataRegisters(byteArray, 21, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_RT_2_WRITE);
				this.CheckIntStatRegister();
			}

			if (numChars > 32)
			{
				this.WriteTransferDataRegisters(byteArray, 37, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_RT_3_WRITE);
				this.CheckIntStatRegister();
			}

			if (numChars > 48)
			{
				this.WriteTransferDataRegisters(byteArray, 53, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_RT_4_WRITE);
				this.CheckIntStatRegister();
			}

			this.WriteTransferDataRegisters(byteArray, 0, 5);
			this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_RT_0_WRITE);
			this.CheckIntStatRegister();

			return true;
		}

		private bool RdsTransmitProgramServiceHandler(PacketBase packet)
		{
			RdsTransmitProgramService request = (RdsTransmitProgramService)packet;

			List<byte> bytes = new List<byte>();
			byte[]     byteArray;

			bytes.AddRange(request.ToByteArray());

			// Names are 8 bytes each and are padded to 12 (96 bytes), so the six slices at 5, 21,
			// 37, 53, 69 and 85 carry two names each and end at byte 101.
			int numNames = (int)request.UserFields.NumberOfProgramServiceNames;

			if (numNames > 12) numNames = 12;

			for (int i = numNames; i < 12; i++)
				bytes.AddRange(new byte[8]);

			byteArray = bytes.ToArray();

			// Example: 3 names write the PS_1 and PS_2 blocks, then the header is still written
			// last with PS_0.
			if (numNames > 0)
			{
				this.WriteTransferDataRegisters(byteArray, 5, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_1_WRITE);
				this.CheckIntStatRegister();
			}

			if (numNames > 2)
			{
				this.WriteTransferDataRegisters(byteArray, 21, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_2_WRITE);
				this.CheckIntStatRegister();
			}

			if (numNames > 4)
			{
				this.WriteTransferDataRegisters(byteArray, 37, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_3_WRITE);
				this.CheckIntStatRegister();
			}

			if (numNames > 6)
			{
				this.WriteTransferDataRegisters(byteArray, 53, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_4_WRITE);
				this.CheckIntStatRegister();
			}

			if (numNames > 8)
			{
				this.WriteTransferDataRegisters(byteArray, 69, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_5_WRITE);
				this.CheckIntStatRegister();
			}

			if (numNames > 10)
			{
				this.WriteTransferDataRegisters(byteArray, 85, 16);
				this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_6_WRITE);
				this.CheckIntStatRegister();
			}

			this.WriteTransferDataRegisters(byteArray, 0, 5);
			this.WriteTransferControlRegisters(XfrModeMapEnum.RDS_PS_0_WRITE);
			this.CheckIntStatRegister();

			return true;

		}

		/// <summary>
		/// Status reads write the request, skip the status check and read a fixed register and
		/// length.
		/// </summary>
		private bool ReadInterruptStatusHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 0, 3);		
		}

		private bool ReadRadioControlHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 3, 1);
		}

		private bool ReadTuneStatusHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 4, 2);
		}

		private bool ReadIoControlHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 9, 1);
		}


		private bool ReadRdsControlHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 10, 1);
		}


		private bool ReadAdvanceControlHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 11, 1);
		}


		private bool ReadRmssiLevelHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, false, true, 13, 1);
		}


		/// <summary>
		/// alterWriteCount is true with a write count of 0, so nothing is written and only a plain
		/// read of Length bytes follows.
		/// </summary>
		private bool ReadI2cHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, true, 0, false, false, 0, ((ReadI2c)packet).UserFields.Length);
		}

		/// <summary>
		/// Also writes nothing; reads Length bytes starting at the packet's register address.
		/// </summary>
		private bool ReadI2cRegisterHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, true, 0, false, true, ((ReadI2cRegister)packet).UserFields.RegisterAddress, ((ReadI2cRegister)packet).UserFields.Length);
		}

		/// <summary>
		/// Pokes write the whole packet and require the transfer-complete bit; the matching peeks
		/// also read Length bytes from XFRDAT0.
		/// </summary>
		private bool BlockPokeHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, true, false, 0, 0);
		}

		private bool BlockPeekHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, true, true, RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRDAT0), ((BlockPeek)packet).UserFields.Length);
		}

		private bool MultiplePokeHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, true, false, 0, 0);
		}

		private bool MultiplePeekHandler(PacketBase packet)
		{
			return CommonSimpleHandler(packet, false, 0, true, true, RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRDAT0), ((MultiplePeek)packet).UserFields.Length);
		}

		/// <summary>
		/// Runs one write, an optional status check and one optional read, in that order; the bytes
		/// returned by the read are not used here, and the result is always true.
		/// </summary>
		private bool CommonSimpleHandler(PacketBase packet, bool alterWriteCount, int writeCount, bool checkIntStatRegister, bool readAnotherRegister, uint readAnotherRegisterAddress, uint readLength)
		{
			if (alterWriteCount == false)
			{
				byte[] packetBytes = packet.ToByteArray();
				// An empty serialization sends nothing, but the status check and read still run.
				if (packetBytes.Length > 0)
				{
					fmAPI.I2CWrite(packetBytes);
				}
			}
			else
			{
				if (writeCount > 0)
					fmAPI.I2CWrite(packet.ToByteArray(), writeCount);
			}


			if (checkIntStatRegister)
			{
				this.CheckIntStatRegister();
			}

			if (readAnotherRegister)
			{
				// Register read when requested, otherwise a plain read only if readLength is
				// nonzero; the byte casts keep only the low 8 bits of the address and length.
				fmAPI.I2CRead((byte)readAnotherRegisterAddress, (byte)readLength, false);
			}
			else if (readLength > 0)
			{
				fmAPI.I2CRead((byte)readLength, false, false);
			}

			return true;
		}

		private void CheckIntStatRegister()
		{
			// Reads three bytes from INTSTAT1 and requires bit 0 of the third byte; any other
			// value throws, which skips the handler's remaining steps.
			byte[] response = fmAPI.I2CRead((byte)RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.INTSTAT1), 3, true);
			if ((response[2] & 0x01) != 1)
			{
				throw new Exception(dataTransferBitNotSetMessage);
			}			
		}

		private void WriteTransferControlRegisters(XfrModeMapEnum xfrMode)
		{
			byte register = (byte)RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL);
			byte data = (byte)XfrModeMapInfo.XfrModeMapToValue(xfrMode);

			// The register address and the mode byte go out together as one two-byte write.
			this.fmAPI.I2CWrite(new byte[] { register, data });
		}

		private void WriteTransferDataRegisters(byte[] data, int index, int length)
		{
			int i;
			byte register = (byte)RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRDAT0);
			List<byte> xmitBytes = new List<byte>();

			// Copies data from index through index + length - 1; a slice past the end of data
			// throws IndexOutOfRangeException.
			for (i = 0; i < length; i++)
			{
				xmitBytes.Add(data[i + index]);
			}

			fmAPI.I2CWrite(register, xmitBytes.ToArray());
		}

		private byte[] ReadTransferredDataRegisters(byte length)
		{
			byte register = (byte)RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRDAT0);

			return this.fmAPI.I2CRead(register, length, true);
		}

		private byte[] TransferAndReadData(XfrModeMapEnum xfrMode, byte length)
		{
			// The mode is set, then the transfer-complete bit is checked, and only then are length
			// bytes read from XFRDAT0.
			this.WriteTransferControlRegisters(xfrMode);

			this.CheckIntStatRegister();

			return this.ReadTransferredDataRegisters(length);
		}
	}
}
