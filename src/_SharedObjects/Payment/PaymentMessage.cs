/*
 * Payment request and response messages exchanged as XML. Both types deserialize with
 * XmlSerializer, which reads their public fields and ignores the DataContract attributes. Input is
 * either an XML string or an array of decimal byte values that encode that string as UTF-16.
 * Timestamp is set to local time at construction and keeps that value when the XML omits it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TalbeDor._SharedObjects.Payment
{
    [DataContract]
    public class PaymentRequest
    {
        [DataMember]
        public Operation Operation;
        [DataMember]
        public TransactionType TransactionType;
        [DataMember]
        public MerchantInitiative Initiative;
        [DataMember]
        public AdministrationType AdministrationType;
        [DataMember]
        public int OfflineAuth;
        [DataMember]
        public bool Asynchronous;

        [DataMember]
        public int Printer;
        [DataMember]
        public int EmpNum;
        [DataMember]
        public int RVC;
        [DataMember]
        public int ChkNum;
        [DataMember]
        public int ChkSeq;
        [DataMember]
        public int OrderType;
        [DataMember]
        public double TtlDue;
        [DataMember]
        public double Amount;
        /// <summary>
        /// XmlSerializer writes and reads byte arrays as base64 text.
        /// </summary>
        [DataMember]
        public byte[] TokenData;
        [DataMember]
        public string TokenId;
        [DataMember]
        public int TerminalNumber;
        [DataMember]
        public DateTime Timestamp = DateTime.Now;

        /// <summary>
        /// XmlSerializer also runs this constructor when parsing, so a message without Timestamp
        /// carries the time it was parsed.
        /// </summary>
        public PaymentRequest()
        {
            this.Timestamp = DateTime.Now;
        }

        public static PaymentRequest Parse(string xml)
        {
            var serializer = new XmlSerializer(typeof(PaymentRequest));
            TextReader reader = new StringReader(xml);
            return (PaymentRequest)serializer.Deserialize(reader);
        }

        public static PaymentRequest Parse(string[] args)
        {
            // Each argument is a decimal number cast to one byte, so values above 255 wrap, e.g.
            // 300 becomes 44.
            byte[] buff = args.Select(x => (byte)int.Parse(x)).ToArray();
            var strArray = new char[buff.Length / 2];
            // Bytes are copied raw into chars, two per char in machine byte order. On a
            // little-endian machine {"60","0"} gives "<". An odd count throws, because the char
            // buffer is one byte short.
            Buffer.BlockCopy(buff, 0, strArray, 0, buff.Length);
            string str = new string(strArray);

            return Parse(str);
        }
    }

    [DataContract]
    public class PaymentResponse
    {
        [DataMember]
        public Status Status;
        [DataMember]
        public string StatusMessage;
        [DataMember]
        public int IssuerId;
        [DataMember]
        public double TenderAmount;
        [DataMember]
        public int TenderObjNum;
        [DataMember]
        public int TenderAuth;
        [DataMember]
        public int Pan;
        [DataMember]
        public double FeeAmount;
        [DataMember]
        public int FeeObjNum;
        [DataMember]
        public double GratuityAmount;
        [DataMember]
        public int GratuityObjNum;
        [DataMember]
        public double DiscountAmountProcent;
        [DataMember]
        public int DiscountObjNum;
        [DataMember]
        public byte[] TokenData;
        [DataMember]
        public string TokenId;
        [DataMember]
        public string CardNumber;
        [DataMember]
        public DateTime Timestamp = DateTime.Now;

        public PaymentResponse()
        {
            // Keeps StatusMessage non-null when a parsed response omits it.
            this.StatusMessage = string.Empty;
            this.Timestamp = DateTime.Now;
        }

        public static PaymentResponse Parse(string xml)
        {
            var serializer = new XmlSerializer(typeof(PaymentResponse));
            TextReader reader = new StringReader(xml);
            return (PaymentResponse)serializer.Deserialize(reader);
        }

        public static PaymentResponse Parse(string[] args)
        {
            // Same decoding as PaymentRequest.Parse(string[]): one byte per argument, two bytes
            // per char, and an odd count throws.
            byte[] buff = args.Select(x => (byte)int.Parse(x)).ToArray();
            var strArray = new char[buff.Length / 2];
            Buffer.BlockCopy(buff, 0, strArray, 0, buff.Length);
            string str = new string(strArray);

            return Parse(str);
        }
    }
}
