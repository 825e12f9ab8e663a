/*
 * Adds extension methods that render payment requests and responses as XML text, as the raw bytes
 * of that text, and as a space-separated list of those byte values. Each byte form builds on the
 * XML form, and the request and response overloads follow the same steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TalbeDor._SharedObjects.Payment
{
    public static class Extension
    {
        #region XML

        /// <summary>
        /// Cuts a fixed 99 characters starting one before the first "xmlns:", so the output depends
        /// on that attribute being present. Without it, IndexOf returns -1 and Remove throws.
        /// </summary>
        public static string ToXml(this PaymentRequest o)
        {
            var serializer = new XmlSerializer(o.GetType());
            var text = new StringWriter();
            serializer.Serialize(text, o);
            var s = text.ToString();
            return s.Remove(s.IndexOf("xmlns:") - 1, 99);
        }

        public static string ToXml(this PaymentResponse o)
        {
            var serializer = new XmlSerializer(o.GetType());
            var text = new StringWriter();
            serializer.Serialize(text, o);
            var s = text.ToString();
            return s.Remove(s.IndexOf("xmlns:") - 1, 99);
        }

        public static byte[] ToByteArray(this PaymentRequest o)
        {
            var s = ToXml(o);
            // Copies the UTF-16 code units directly, two bytes per character in the machine's byte
            // order, so "A" becomes 65 0 on a little-endian machine.
            var data = new byte[s.Length * 2];
            Buffer.BlockCopy(s.ToCharArray(), 0, data, 0, data.Length);
            return data;
        }

        public static byte[] ToByteArray(this PaymentResponse o)
        {
            var s = ToXml(o);
            var data = new byte[s.Length * 2];
            Buffer.BlockCopy(s.ToCharArray(), 0, data, 0, data.Length);
            return data;
        }

        public static string ToByteString(this PaymentRequest o)
        {
            var arr = ToByteArray(o);
            // Each byte is written in decimal, so "AB" gives "65 0 66 0" on a little-endian
            // machine.
            return string.Join(" ", arr.Select(x => x.ToString()).ToArray());
        }

        public static string ToByteString(this PaymentResponse o)
        {
            var arr = ToByteArray(o);
            return string.Join(" ", arr.Select(x => x.ToString()).ToArray());
        }

        #endregion


    }
}
