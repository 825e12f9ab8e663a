/*
 * Base for SpinConnect messages that gives each derived type a semicolon-separated text form
 * through CreateMessage and an XML form through ToXml. Derived classes call CreateMessage from
 * ToString with their fields in wire order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TalbeDor.Business.SpinConnect
{
    public abstract class SpinConnect_Message
    {
        /// <summary>
        /// Each argument becomes one field. Null gives an empty field, SpinConnect_TransactionType
        /// is written as the character with its numeric value, the other listed enums as their
        /// number, and a double as unsigned whole hundredths, e.g. -5.5 gives 550. The final empty
        /// entry adds a trailing separator, so ("004", 7, "1.0", null) yields "004;7;1.0;;".
        /// </summary>
        protected string CreateMessage(params object[] args)
        {
            List<string> str = new List<string>();

            foreach (object obj in args)
            {
                if (obj == null)
                    str.Add(string.Empty);
                else if(obj.GetType() == typeof(SpinConnect_Result))
                    str.Add(((int)obj).ToString());
                else if (obj.GetType() == typeof(SpinConnect_TransactionType))
                    str.Add(((char)(int)obj).ToString());
                else if (obj.GetType() == typeof(SpinConnect_Function))
                    str.Add(((int)obj).ToString());
                else if (obj.GetType() == typeof(SpinConnect_CompatibleState))
                    str.Add(((int)obj).ToString());
                else if (obj.GetType() == typeof(double))
                    str.Add(Math.Round(Math.Abs((double)obj * 100)).ToString(CultureInfo.InvariantCulture));
                else
                    str.Add(obj.ToString());
            }

            str.Add(string.Empty);

            return string.Join(";", str.ToArray());
        }

        public string ToXml()
        {
            string str = string.Empty;

            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops the serializer from adding
                // its default xmlns attributes.
                ns.Add("", "");


                // Uses the runtime type so that the derived class's public properties are written.
                // Any failure is printed and an empty string is returned.
                XmlSerializer xsSubmit = new XmlSerializer(this.GetType());
                var sb = new StringWriter();
                xsSubmit.Serialize(sb, this, ns);
                str = sb.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return str;
        }
    }
}
