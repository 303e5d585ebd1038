namespace RALNOZA.TILib.DigitalIO
{
    /// <summary>
    /// The board has 16 byte ports, which makes 128 bits. Bit N lives in byte N/8 at position N%8,
    /// e.g. bit 19 is byte 2, bit 3.
    /// </summary>
    public interface IDigitalInputOutput
    {
        /// <summary>
        /// This command resets the Digital I/O.
        /// </summary>
        void Reset();

        /// <summary>
        /// Sets value of bit in which ever bytes bits it is in, 0-7
        /// </summary>
        /// <param name="bitNumber">Bit number. Shifted by 8 x byte number internal</param>
        /// <param name="value">Bit value</param>
        void WriteBit(int bitNumber, bool value);

        /// <summary>
        /// Set value of 1 byte
        /// </summary>
        /// <param name="byteNumber">Byte to set. 0-15</param>
        /// <param name="value">Bit value</param>
        void WriteByte(int byteNumber, byte value);

        /// <summary>
        /// Returns bit value
        /// </summary>
        /// <param name="bitNumber">Bit number. Shifted by 8 x byte number internal</param> 
        /// <returns>byte value</returns>
        bool ReadBit(int bitNumber);

        /// <summary>
        /// Returns byte value
        /// </summary>
        /// <param name="byteNumber">Byte to read. 0-15</param> 
        /// <returns>byte value</returns>
        byte ReadByte(int byteNumber);
    }

    /// <summary>
    /// With number 4 and onLeft true, inputs occupy ports 0 to 3 and outputs start at 4. With
    /// onLeft false, inputs occupy ports 12 to 15 and outputs start at 0.
    /// </summary>
    public interface IDigitalInputOutputNumberConfigurable : IDigitalInputOutput
    {
        /// <summary>
        /// Sets the number of input and output ports on board.
        /// </summary>
        /// <param name="number">Number of inputs port to be ports to be configured</param>
        /// <param name="onLeft">If true then the input port is put at 0 offset and output at the "number" offset, otherwise the input port is put at the 16-number offset and output at 0 base address</param>
        void SetNumberOfInputPorts(int number, bool onLeft);    
    }

    /// <summary>
    /// A port's direction applies to all 8 of its bits. This level cannot mix directions inside a
    /// byte.
    /// </summary>
    public interface IDigitalInputOutputPortConfigurable : IDigitalInputOutputNumberConfigurable
    {
        /// <summary>
        /// Set which of the 16 ports of the instrument are input ports.
        /// </summary>
        /// <param name="inputs">Each bit represent port direction. False = output, True = input</param>
        void SetPortsAsInputs(bool[] inputs);

        /// <summary>
        /// Set which of the 16 ports of the instrument are input ports.
        /// </summary>
        /// <param name="portOffset">Offset of the first port to set</param>
        /// <param name="inputs">Each bit represent port direction. False = output, True = input</param>
        void SetPortsAsInputs(int portOffset, bool[] inputs);
    }

    /// <summary>
    /// Sets direction per bit across the 128 bits, finer than the per-port setters it inherits.
    /// </summary>
    public interface IDigitalInputOutputBitConfigurable : IDigitalInputOutputPortConfigurable
    {
        /// <summary>
        /// Sets the direction of the Bits
        /// </summary>
        /// <param name="inputs">An array which represents the state of all the 128 Bits.
        /// True=Input Port
        /// False=Output Port
        /// </param>
        void SetBitsAsInputs(bool[] inputs);

        /// <summary>
        /// Sets the direction of the bits starting from a specified bit.
        /// </summary>
        /// <param name="bitOffset">Offset of the first bit</param>
        /// <param name="inputs">An array which represents the state of all the total bits being set.
        /// True=Input Port
        /// False=Output Port
        /// </param>
        void SetBitsAsInputs(int bitOffset, bool[] inputs);
    }
}
