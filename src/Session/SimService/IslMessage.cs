/*
 * Represents a framed byte message with a POS number, interface name, sequence number,
 * retransmission flag and separated application data. It converts between bytes, text and XML. The
 * byte constructor reads fixed offsets, and a POS number of zero marks a ping that carries only
 * the header. GetMessage builds the frame back with control bytes around header and data. ToString
 * and GetXmlMessage give readable forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Linq;

namespace TalbeDor.Session.SimService
{
    public class IslMessage
    {
        public int PosUwsNumber { get; set; }
        public string InterfaceName { get; set; }
        public int ApplicationSeqNumber { get; set; }
        public bool RetransmissionFlag { get; set; }
        public string[] ApplicationData { get; set; }
        public bool IsPing { get; set; }
        

        public IslMessage()
        {
            PosUwsNumber = 0;
            InterfaceName = "";
            ApplicationSeqNumber = 0;
            RetransmissionFlag = false;
            ApplicationData = new string[] { };
            IsPing = false;
        }

        /// <summary>
        /// Field initializers run before any constructor body, so the byte constructor can use this
        /// even though it is declared after the parameterless constructor.
        /// </summary>
        System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
        
        /// <summary>
        /// Byte offsets: 1 to 9 hold the POS number, 10 to 25 the interface name, 27 the separator,
        /// 28 and 29 the sequence number, and 30 the flag. Data runs from 31 up to the first 0x03
        /// byte. Bytes 0 and 26 are not read.
        /// </summary>
        public IslMessage(byte[] message)
        {
            PosUwsNumber = int.Parse(ascii.GetString(message, 1, 9));
            InterfaceName = ascii.GetString(message, 10, 16).Trim();
            if (PosUwsNumber == 0)
            {
                IsPing = true;
                return;
            }
            ApplicationSeqNumber = int.Parse(ascii.GetString(message, 28, 2));
            // Any byte other than a space (32) sets the flag, so 'R' and every other value count
            // as a retransmission.
            RetransmissionFlag = message[30] != 32;

            int i = 0;
            // Scans for the 0x03 end marker. Without one, indexing runs past the array and throws
            // IndexOutOfRangeException.
            while (message[31 + i] != 3)
            {
                i++;
            }
            
            var dataString = ascii.GetString(message, 31, i);
            // The separator comes from byte 27 of the message itself, so data splits on whatever
            // byte the sender placed there. GetMessage writes 0x1C in that position.
            var separator = ascii.GetString(message, 27, 1).ToCharArray();
            ApplicationData = dataString.Split(separator);
        }

        /// <summary>
        /// Writes 0x01, the POS number zero-padded to nine digits, and the interface name
        /// space-padded or cut to 16 characters, followed by 0x02. Non-pings then get 0x1C, a
        /// two-digit sequence, 'R' or a space, and the data fields separated by 0x1C. The frame
        /// ends with 0x03 0x04. Example: POS 42 becomes "000000042" and sequence 7 becomes "07";
        /// sequence 123 keeps only "23".
        /// </summary>
        public byte[] GetMessage()
        {
            IList<byte> list = new List<byte>();
            list.Add(0x1);
            var pos = "000000000" + PosUwsNumber;
            AddStringToList(list, pos.Substring(pos.Length - 9, 9));
            var interfaceName = InterfaceName + "                ";
            AddStringToList(list, interfaceName.Substring(0, 16));
            list.Add(0x2);
            if (!IsPing)
            {
                list.Add(0x1C);
                var seqNr = "00" + ApplicationSeqNumber;
                AddStringToList(list, seqNr.Substring(seqNr.Length - 2, 2));
                if (RetransmissionFlag)
                {
                    list.Add(0x52);
                }
                else
                {
                    list.Add(0x20);
                }
                foreach (var data in ApplicationData)
                {
                    AddStringToList(list, data);
                    list.Add(0x1c);
                }
                // Drops the separator added after the last field. With no data fields the last
                // byte is the flag, 0x52 or 0x20, so nothing is removed.
                if (list[list.Count - 1] == 0x1c)
                {
                    list.RemoveAt(list.Count - 1);
                }
            }
            list.Add(0x3);
            list.Add(0x4);

            // AddStringToList writes four UTF-32 bytes per character, three of them zero for
            // ASCII. Removing every zero byte leaves one byte per ASCII character, matching the
            // offsets the byte constructor reads.
            return list.Where(x => x != 0).ToArray();
        }


        void AddStringToList(IList<byte> list, string s)
        {
            var data = Encoding.UTF32.GetBytes(s);
            foreach (var b in data)
            {
                list.Add(b);
            }
        }

        public override string ToString()
        {
            string s = string.Empty;
            if (IsPing)
            {
                s = "[Ping]";
            }
            else
            {
                s += string.Format("[{0}, {1}] ", PosUwsNumber, InterfaceName);
                s += string.Format("[{0}, {1}] ", ApplicationSeqNumber, RetransmissionFlag);
                s += string.Format("[{0}]", string.Join(", ", ApplicationData));
            }

            return s;
        }

        public string GetXmlMessage()
        {
            var serializer = new XmlSerializer(this.GetType());
            var text = new StringWriter();
            serializer.Serialize(text, this);
            var s = text.ToString();
            // Cuts a fixed 99 characters starting one before the first "xmlns:". If no "xmlns:"
            // occurs, IndexOf returns -1 and Remove throws.
            return s.Remove(s.IndexOf("xmlns:") - 1, 99);
        }
    }
}
