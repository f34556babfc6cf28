namespace Teltera
{
    /// <summary>
    /// The frames of the radio's programming protocol. Each property returns a new array, so the
    /// caller may patch the address bytes in place.
    /// </summary>
    public class TxFrames
    {
        /// <summary>0x02 then "PROGRAM"; the radio answers 0x06.</summary>
        public byte[] cmd_ECHO
        {
            get { return new byte[] { 0x02, (byte)'P', (byte)'R', (byte)'O', (byte)'G', (byte)'R', (byte)'A', (byte)'M' }; }
        }

        /// <summary>'R', address high, address low, 0x40; the radio answers 'W', the same three bytes, then 64 data bytes.</summary>
        public byte[] cmd_Read
        {
            get { return new byte[] { 0x52, 0x00, 0x00, 0x40 }; }
        }

        /// <summary>'W', address high, address low, 0x10, followed by the 16 data bytes; the radio answers 0x06.</summary>
        public byte[] cmd_Write
        {
            get { return new byte[] { 0x57, 0x00, 0x00, 0x10 }; }
        }
    }
}
