/*
 * Holds the application's settings as a serializable object. These cover location and tender
 * numbers, interface, language and currency choices, server addresses and ports, the interface
 * timeout and trace level. It also keeps lists of issuer ids, asynchronous tenders, table mappings
 * and workstations.
 */
using TalbeDor._SharedObjects.Payment;
using System;
using System.Collections.Generic;

namespace TalbeDor._SheardObjects.Settings
{
    [Serializable]
    public class AppSettings
    {
        public string LocationName { get; set; }
        public int DefaultTenderMedia { get; set; }
        public int CashTenderMedia { get; set; }
        public int ServiceTotal { get; set; }
        public int Fee { get; set; }
        public int Gratuity { get; set; }
        public string VendorEmail { get; set; }
        public int Interface { get; set; }
        public string Language { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Merchant is a field that defaults to 1. The other scalar settings are properties that
        /// start at their type's default, 0, false or null.
        /// </summary>
        public int Merchant = 1;
        public int TraceLevel { get; set; }
        public string OnDemandReceipt { get; set; }
        public string ServerAddress { get; set; }
        public string ServerHostName { get; set; }
        public int LoyalityPort { get; set; }
        public string SysLog { get; set; }
        public int PayAtTableLogin { get; set; }
        public int SimServicePort { get; set; }
        public int PayAtTablePort { get; set; }
        /// <summary>
        /// SimService waits this many seconds minus 5 for a response before returning what it has.
        /// </summary>
        public int InterfaceTimeout { get; set; }
        public bool SaveSim { get; set; }


        /// <summary>
        /// The lists start empty rather than null, so they can be enumerated or added to straight
        /// away.
        /// </summary>
        public List<string> IssuerId = new List<string>();
        public List<string> AsyncTenders = new List<string>();
        public List<string> PayAtTableMapping = new List<string>();
        public List<string> Workstations = new List<string>();
    }
}
