/*
 * Windows host helpers built on WMI and System.Net.NetworkInformation. DetectUsbComPorts lists COM
 * port names of plug-and-play devices whose device ids match fixed vendor id patterns.
 * CheckDnsAndGateway works in two passes: it first reads the IP settings of each adapter whose
 * description contains "Network Connection" and records missing DNS and gateway values by adapter
 * id, then walks the WMI adapter configurations and applies only those values. Both passes pick
 * adapters by the same text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace TalbeDor._SharedObjects.Settings
{
    public static class ManagementUtil
    {
        public static string[] DetectUsbComPorts()
        {
            // Keeps entities whose Name contains "(COM" and a closing parenthesis and whose
            // DeviceID matches one of four fixed patterns; % is the WQL wildcard.
            StringBuilder q = new StringBuilder();
            q.Append("SELECT Name FROM Win32_PnPEntity ");
            q.Append("WHERE Name LIKE '%(COM%)' ");
            q.Append("AND (DeviceID LIKE '%VID_0403+PID_6001%' ");
            q.Append("OR DeviceID LIKE '%VID_274C&PID_0030%' ");
            q.Append("OR DeviceID LIKE '%VID_11CA%' ");
            q.Append("OR DeviceID LIKE '%VID_079B%') ");
            string query = q.ToString();

            List<string> portLst = new List<string>();

            // Initialize the searcher with the query
            // and invoke the query via Get()
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ManagementScope(), new SelectQuery(query)))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementObject queryObj in results)
                {
                    using (queryObj)
                    {
                        string name = queryObj["Name"] as string;
                        // The port is taken from the first '(' to the end with the parentheses
                        // removed, so "USB Serial Port (COM3)" becomes "COM3".
                        int start = name.IndexOf("(");
                        portLst.Add(name.Substring(start, name.Length - start)
                            .Replace("(", "")
                            .Replace(")", ""));
                    }
                }
            }
            // No matching device gives an empty array.
            return portLst.ToArray();

        }

        public static void CheckDnsAndGateway()
        {
            string nic = "Network Connection";
            // The DNS server and gateway to set, by adapter id (NetworkInterface.Id, WMI SettingID)
            Dictionary<string, string> dns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Keys are compared ignoring case, so the NetworkInterface.Id and WMI SettingID
            // spellings of one adapter match regardless of letter case.
            Dictionary<string, string> gateway = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var query = NetworkInterface.GetAllNetworkInterfaces().Where(x => x.Description.Contains(nic));

            foreach (NetworkInterface network in query)
            {
                var ip = network.GetIPProperties();

                // A DNS value is planned only when the adapter has no IPv4 DNS server; IPv6
                // servers alone do not count.
                if (!ip.DnsAddresses.Any(x => x.AddressFamily == AddressFamily.InterNetwork))
                {
                    dns[network.Id] = "8.8.8.8";
                }

                if (ip.GatewayAddresses.Count() == 0 || ip.GatewayAddresses[0].Address.ToString() == "0.0.0.0")
                {
                    var address = ip.UnicastAddresses.Select(x => x.Address).FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork);
                    if (address != null)
                    {
                        byte[] address_bytes = address.GetAddressBytes();
                        address_bytes[3] = 1;
                        gateway[network.Id] = new IPAddress(address_bytes).ToString();
                    }
                }
            }

            // Configuration goes through Win32_NetworkAdapterConfiguration and is matched by
            // Caption with the same "Network Connection" text. Each adapter gets only the values
            // computed above for its own SettingID.
            using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            using (ManagementObjectCollection col = mc.GetInstances())
            {
                string caption;

                foreach (ManagementObject adapter in col)
                {
                    caption = adapter["Caption"] as string;

                    if (caption.Contains(nic))
                    {
                        // A failure on one adapter is ignored so the loop still reaches the
                        // others.
                        try
                        {
                            string id = adapter["SettingID"] as string;

                            if (dns.ContainsKey(id))
                            {
                                var setDns = adapter.GetMethodParameters("SetDNSServerSearchOrder");
                                // The stored value is split on commas, so one string can hold
                                // several servers in search order.
                                setDns["DNSServerSearchOrder"] = dns[id].Split(',');
                                adapter.InvokeMethod("SetDNSServerSearchOrder", setDns, null);
                            }

                            if (gateway.ContainsKey(id))
                            {
                                var setGateways = adapter.GetMethodParameters("SetGateways");
                                setGateways["DefaultIPGateway"] = new string[] { gateway[id] };
                                // One metric entry matches the single gateway passed above.
                                setGateways["GatewayCostMetric"] = new int[] { 1 };
                                adapter.InvokeMethod("SetGateways", setGateways, null);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
