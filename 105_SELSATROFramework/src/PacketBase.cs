using System;
using System.Collections.Generic;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Represents the base class for any kind of packet. Extended along with interfaces from the
    /// framework library to create packets which can be converted to textual strings and vice-versa.
    /// Also <see cref="IDeepCopyable{T}"/> provides the mechanism of <see cref="PacketBase"/>'s <see cref="PacketBase.DeepCopy"/>.
    /// </summary>
    public abstract partial class PacketBase : IDeepCopyable<PacketBase>
    {
        /// <summary>
        /// Kept outside the packet's bit form; only DeepCopy carries it across, and it is never
        /// serialized.
        /// </summary>
        private uint flags;

        /// <summary>
        /// Type of the <see cref="PacketBase"/> class. It is used along with other values to implement and
        /// execute <see cref="IPacketMatcher"/> instances.
        /// </summary>
        public abstract PacketType Type { get; }

        /// <summary>
        /// Array containing objects of type <see cref="System.Type"/> which denotes the types of <see cref="PacketBase"/>s
        /// that are expected to be received as a response to this.
        /// </summary>
        public abstract System.Type[] ExpectedResponseTypes { get; }

        /// <summary>
        /// Returns a <see cref="PacketInfoBase"/> of this packet. The class <see cref="PacketInfoBase"/> will
        /// only extracts out a subset of information about this <see cref="PacketBase"/>.
        /// </summary>
        public abstract PacketInfoBase Info { get; }

        /// <summary>
        /// Called when we need to convert a <see cref="BitBuilder"/> to the instance of this class's <see cref="PacketBase"/>.
        /// </summary>
        /// <param name="bitBuilder"><see cref="BitBuilder"/> which is to be converted to corresponding <see cref="PacketBase"/> instance.</param>
        /// <returns>True if no errors encountered. Otherwises false.</returns>
        protected abstract bool FromBitBuilder(ref BitBuilder bitBuilder);

        /// <summary>
        /// Called when we need to convert the instance of this class's <see cref="PacketBase"/> to a textual string.
        /// Converts the instance of the <see cref="PacketBase"/> in this class to <see cref="BitBuilder"/>. Then
        /// this <see cref="BitBuilder"/> is converted to a bit-string.
        /// </summary>
        /// <returns>String containing bits.</returns>
        public abstract string ToBitString();

        /// <summary>
        /// Initializes with the default value of <see cref="Flags"/>. This can be overriden using <see cref="SetDefaultValues"/> method.
        /// </summary>
        public PacketBase() { SetDefaultValues(); }

        /// <summary>
        /// Simple 32 bits of data which can be used to flag the <see cref="PacketBase"/> if required.
        /// </summary>
        public uint Flags { get { return flags; } set { flags = value; } }

        /// <summary>
        /// Sets the default value to fields.
        /// </summary>
        public virtual void SetDefaultValues() { }

        /// <summary>
        /// Determines whether the raw bytes of this packet will be logged.
        /// </summary>
        public virtual bool SuppressRawByteLogging { get { return false; } }

        /// <summary>
        /// Sets the <see cref="PacketBase"/>'s values using the <paramref name="textString"/>.
        /// </summary>
        /// <param name="textString">Textual string which is parsed.</param>
        /// <returns>True if the packet was converted successfully, false otherwise.</returns>
        public bool FromTextString(string textString) { return PacketStringTranslator.StringToPacket(textString, this); }

        /// <summary>
        /// Sets the <see cref="PacketBase"/>'s values using the <paramref name="byteArray"/>.
        /// </summary>
        /// <param name="byteArray">Byte array containing relevant data.</param>
        /// <returns>True if the packet was converted successfully, false otherwise.</returns>
        public bool FromByteArray(byte[] byteArray)
        {
            // Bytes are added in array order, so the first byte supplies the first eight bits the
            // packet reads. An empty array yields an empty builder, and a null array throws at the
            // foreach.
            BitBuilder bitBuilder = new BitBuilder();
            foreach (byte by in byteArray)
                bitBuilder.AddBitsAsByte(by);

            // Passed by ref, so an override may replace the builder; the local copy is dropped
            // afterwards either way.
            return FromBitBuilder(ref bitBuilder);
        }

        /// <summary>
        /// Sets the <see cref="PacketBase"/>'s values using the <paramref name="bitString"/>.
        /// </summary>
        /// <param name="bitString">Bit string, that is a textual string containing bits.</param>
        /// <returns>True if the packet was converted successfully, false otherwise.</returns>
        public bool FromBitString(string bitString)
        {
            // The string is handed to the builder unchanged; whether characters other than bits
            // are accepted is left to BitBuilder.
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsString(bitString);

            return FromBitBuilder(ref bitBuilder);
        }

        /// <summary>
        /// Sets the <see cref="PacketBase"/>'s values using the <paramref name="bitBuilder"/>.
        /// </summary>
        /// <param name="bitBuilder"><see cref="BitBuilder"/> containing relevant data.</param>
        /// <returns>True if the packet was converted successfully, false otherwise.</returns>
        public bool FromBitBuilder(BitBuilder bitBuilder) { return FromBitBuilder(ref bitBuilder); }

        /// <summary>
        /// Returns <see cref="BitBuilder.ToByteArray"/> of a <see cref="BitBuilder"/> built from this packet's <see cref="ToBitString"/> method.
        /// </summary>
        /// <returns>Array of bytes containing relevant data.</returns>
        public byte[] ToByteArray()
        {
            // Goes through the bit string rather than the fields, so the bytes always match what
            // ToBitString emits. If the bit count is not a multiple of eight,
            // BitBuilder.ToByteArray decides the padding.
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsString(ToBitString());
            return bitBuilder.ToByteArray();
        }

        /// <summary>
        /// Returns <see cref="BitBuilder"/> by converting the <see cref="ToBitString"/> to <see cref="BitBuilder"/>.
        /// </summary>
        /// <returns>
        /// BitBuilder containing bits, using which we can retrieve textual string and byte array.
        /// </returns>
        protected BitBuilder ToBitBuilder()
        {
            // Returns a fresh builder on every call; changing it does not affect the packet.
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsString(ToBitString());
            return bitBuilder;
        }

        /// <summary>
        /// Returns the list of warnings after packing this packet.
        /// </summary>
        /// <returns><see cref="List{T}"/> containing small warning strings.</returns>
        public virtual List<string> GetWarnings() { return new List<string>(); }

        /// <summary>
        /// Returns <see cref="PacketBase"/> with copy of values of itself. This method creates a deep copy
        /// of the <see cref="PacketBase"/> instance on which it is called.
        /// </summary>
        /// <returns><see cref="PacketBase.DeepCopy"/> of the <see cref="PacketBase"/> instance.</returns>
        public PacketBase DeepCopy()
        {
            // Needs a public parameterless constructor on the runtime type, or this throws; the
            // new instance runs SetDefaultValues through the base constructor before being filled.
            PacketBase packetBaseNew = (PacketBase)Activator.CreateInstance(GetType());
            // The copy is rebuilt from the bit string, so it holds only what ToBitString writes
            // and FromBitBuilder reads back. Fields outside that format keep their defaults, and a
            // failed parse is not reported here.
            packetBaseNew.FromBitString(ToBitString());
            // Flags are not part of the bit string, so they are copied by hand after the parse so
            // that nothing overwrites them.
            packetBaseNew.Flags = flags;
            return packetBaseNew;
        }
    }
}
