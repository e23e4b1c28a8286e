using System;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.ServiceProcess;
using System.Net.Mail;

namespace TEST_DALI
{
    /// <summary>
    /// Builds a fixed 100-byte DCE/RPC connectionless request. It is an 80-byte header (version 4,
    /// type 0 = request) followed by 20 bytes of array arguments. Set the public fields, then call
    /// calcola_array; the buffer is not rebuilt on its own.
    /// </summary>
    internal class DCE_RPC
    {
        public byte[] array;
        private byte[] UUID;
        private byte[] UUID_Interface;
        private byte[] UUID_Activity;
        private byte Version = 0x04;
        private byte Type = 0x00;
        /// <summary>
        /// 0x20 in the first flags byte marks the call idempotent.
        /// </summary>
        private byte Flags1 = 0x20;
        private byte Flags2 = 0x0;
        /// <summary>
        /// Its four bytes fill the three data-representation bytes and the serial high byte. Zero
        /// selects big-endian integers, which is why every later multi-byte field is written high
        /// byte first.
        /// </summary>
        private UInt32 ByteOrder = 0x0;
        private UInt32  boot_time = 0xFE8051A5;
        private UInt32  Interface_Version = 0x1;
        private UInt32 sequence = 0x1;
        public UInt16  Opnum = 0x02;
        /// <summary>
        /// 0xFFFF in either hint means no hint.
        /// </summary>
        private UInt16 Interface_Hint = 0xFFFF;
        private UInt16 Activity_Hint = 0xFFFF;
        /// <summary>
        /// Sent as the header's body length. It is not derived from the bytes written, so whoever
        /// changes the body must update it.
        /// </summary>
        public UInt16 Fragment_Length = 0xC8;
        private UInt16 Fragment_Num = 0;
        private byte Auth_proto = 0;

        private byte Serial_Low = 0;
        public UInt32 ArgsMaximum = 0x200;
        public UInt32 ArgsLength = 0x40;

        public UInt32  Array_MaximumCount = 0x200;
        public UInt32 Array_Offset = 0x0;
        public UInt32 Array_ActualCount = 0x40;




        /// <summary>
        /// The three identifiers are copied byte by byte in the order given here, which matches the
        /// big-endian representation selected by ByteOrder.
        /// </summary>
        public DCE_RPC()
        {
            array = new byte[100];
            UUID = new byte[16];
            UUID_Interface = new byte[16];
            UUID_Activity = new byte[16];
            UUID[0] = 0xDE;
            UUID[1] = 0xA0; 
            UUID[2] = 0x00;
            UUID[3] = 0x00;
            UUID[4] = 0x6c;
            UUID[5] = 0x97;
            UUID[6] = 0x11;
            UUID[7] = 0xd1;
            UUID[8] = 0x82;
            UUID[9] = 0x71;
            UUID[10] = 0x00;
            UUID[11] = 0x01;
            UUID[12] =0x03;
            UUID[13] =0x01;
            UUID[14] =0x00;
            UUID[15] =0x2A;
            UUID_Interface[0] = 0xDE;
            UUID_Interface[1] = 0xA0;
            UUID_Interface[2] = 0x00;
            UUID_Interface[3] = 0x03;
            UUID_Interface[4] = 0x6c;
            UUID_Interface[5] = 0x97;
            UUID_Interface[6] = 0x11;
            UUID_Interface[7] = 0xd1;
            UUID_Interface[8] = 0x82;
            UUID_Interface[9] = 0x71;
            UUID_Interface[10] = 0x00;
            UUID_Interface[11] = 0xa0;
            UUID_Interface[12] = 0x24;
            UUID_Interface[13] = 0x42;
            UUID_Interface[14] = 0xdf;
            UUID_Interface[15] = 0x7d;

            UUID_Activity[0] = 0x7d;
            UUID_Activity[1] = 0xd4;
            UUID_Activity[2] = 0xa1;
            UUID_Activity[3] = 0x80;
            UUID_Activity[4] = 0x27;
            UUID_Activity[5] = 0x3d;
            UUID_Activity[6] = 0x12;
            UUID_Activity[7] = 0x12;
            UUID_Activity[8] = 0x80;
            UUID_Activity[9] = 0x00;
            UUID_Activity[10] = 0x48;
            UUID_Activity[11] = 0x5B;
            UUID_Activity[12] = 0x39;
            UUID_Activity[13] = 0xab;
            UUID_Activity[14] = 0xfe;
            UUID_Activity[15] = 0x4b;
        }
	
	
	
    /// <summary>
    /// Writes every field at a fixed offset and fills all 100 bytes exactly. That is 56 bytes up to
    /// the end of the activity identifier, 24 more to the header end at 80, then 20 bytes of
    /// arguments. One extra field would run past the end of array.
    /// </summary>
    public void calcola_array()
        {
            int i = 0;
            int j = 0;
            array[i++] = Version;
            array[i++] = Type;
            array[i++] = Flags1;
            array[i++] = Flags2;

            array[i++] = (byte)ByteOrder;
            array[i++] = (byte)(ByteOrder >> 8);
            array[i++] = (byte)(ByteOrder >> 16);
            array[i++] = (byte)(ByteOrder >> 24);
            for (j = 0; j < 16; j++)
                array[i++] = UUID[j];
            for (j = 0; j < 16; j++)
                array[i++] = UUID_Interface[j];
            for (j = 0; j < 16; j++)
                array[i++] = UUID_Activity[j];

            // Big-endian from here on: boot_time 0xFE8051A5 becomes FE 80 51 A5, and Opnum 2
            // becomes 00 02.
            array[i++] = (byte)(boot_time >> 24);
            array[i++] = (byte)(boot_time >> 16);
            array[i++] = (byte)(boot_time >> 8);
            array[i++] = (byte)(boot_time);
            array[i++] = (byte)(Interface_Version >> 24);
            array[i++] = (byte)(Interface_Version >> 16);
            array[i++] = (byte)(Interface_Version >> 8);
            array[i++] = (byte)(Interface_Version);
            array[i++] = (byte)(sequence >> 24);
            array[i++] = (byte)(sequence >> 16);
            array[i++] = (byte)(sequence >> 8);
            array[i++] = (byte)(sequence);
            array[i++] = (byte)(Opnum >> 8);
            array[i++] = (byte)(Opnum);
            array[i++] = (byte)(Interface_Hint >> 8);
            array[i++] = (byte)(Interface_Hint);
            array[i++] = (byte)(Activity_Hint >> 8);
            array[i++] = (byte)(Activity_Hint);
            array[i++] = (byte)(Fragment_Length >> 8);
            array[i++] = (byte)(Fragment_Length);
            array[i++] = (byte)(Fragment_Num >> 8);
            array[i++] = (byte)(Fragment_Num);
            // These two bytes close the 80-byte header. 0 in Auth_proto means no authentication.
            array[i++] = Auth_proto;
            array[i++] = Serial_Low;
            // The body holds two 32-bit argument sizes, then the array's maximum count, offset and
            // actual count. The defaults give 512, 64, 512, 0 and 64.
            array[i++] = (byte)(ArgsMaximum >> 24);
            array[i++] = (byte)(ArgsMaximum >> 16);
            array[i++] = (byte)(ArgsMaximum >> 8);
            array[i++] = (byte)(ArgsMaximum);
            array[i++] = (byte)(ArgsLength >> 24);
            array[i++] = (byte)(ArgsLength >> 16);
            array[i++] = (byte)(ArgsLength >> 8);
            array[i++] = (byte)(ArgsLength);

            array[i++] = (byte)(Array_MaximumCount >> 24);
            array[i++] = (byte)(Array_MaximumCount >> 16);
            array[i++] = (byte)(Array_MaximumCount >> 8);
            array[i++] = (byte)(Array_MaximumCount);
            array[i++] = (byte)(Array_Offset >> 24);
            array[i++] = (byte)(Array_Offset >> 16);
            array[i++] = (byte)(Array_Offset >> 8);
            array[i++] = (byte)(Array_Offset);
            array[i++] = (byte)(Array_ActualCount >> 24);
            array[i++] = (byte)(Array_ActualCount >> 16);
            array[i++] = (byte)(Array_ActualCount >> 8);
            array[i++] = (byte)(Array_ActualCount);
        }
    }



}
