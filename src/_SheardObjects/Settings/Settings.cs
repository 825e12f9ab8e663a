using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using TalbeDor._SharedObjects.Log;

namespace TalbeDor._SheardObjects.Settings
{
	public class Settings
	{
		private static Settings instance;
		private AppSettings appSettings;


		public static string GetCurrentHostName() { return Dns.GetHostName().ToLower(); }

		public static string AssemblyVersion()
		{
			Version v = Assembly.GetExecutingAssembly().GetName().Version;
			return String.Format(" v{0}.{1}.{2}",v.Major,v.Minor,v.Build);
		}

		/// <summary>
		/// This returns true only on Windows versions before 6, or always false on a host whose
		/// name contains "devstation".
		/// </summary>
		public static Boolean HideCursor()
		{
			//Hide cursor on windows version lower than 6.x (Windows XP)
			if(GetCurrentHostName().Contains("devstation"))
				return false;

			return Environment.OSVersion.Version.Major < 6;
		}

		/// <summary>
		/// terminalNumber is zero-based within this workstation's entries, sorted by Connection,
		/// ComPort, Ip. 9999 means no terminal was found, either because the workstation has too
		/// few entries or because its Ip is not among the server host's connections.
		/// </summary>
		public static int GetPaymentServiceTerminalIndex(int workstationNumber, int terminalNumber) 
		{
			//Only list services and com port interfaces on same workstation are valid
			List<Workstation> workstationTerminals = 
				(from x in Instance.Workstations where x.Number == workstationNumber orderby x.Connection, x.ComPort, x.Ip select x).ToList();

			//If too few items in list, exit
			if(workstationTerminals.Count < (terminalNumber + 1)) return 9999;

			Workstation terminal = workstationTerminals[terminalNumber];

			//Get all terminals on current host
			List<Workstation> terminals = GetPaymentConnectionsForHostname(Instance.ServerHostName);
			// A TCP terminal is matched by Ip, as the list holds one entry per address; an RS232
			// entry, whose Ip is usually empty, only as itself. The index returned is a position in
			// the server host's connection list, not in the workstation's own list.
			Workstation foundTerminal = terminals.FirstOrDefault(x => x == terminal || (terminal.Connection == Workstation.ConnectionType.TCP_IP && x.Ip == terminal.Ip));
			if(foundTerminal != null) 
				return terminals.IndexOf(foundTerminal);

			return 9999;
		}

		/// <summary>
		/// The order of the returned list is significant because callers use positions in it as
		/// terminal indexes. The host's own entries come first in sorted order, and any added TCP
		/// entries follow in config order.
		/// </summary>
		public static List<Workstation> GetPaymentConnectionsForHostname(string hostname)
		{
			hostname = hostname.ToLower();
			List<Workstation> connections = new List<Workstation>();
			// The hostname comparison is case-insensitive. A workstation entry with a null
			// HostName would throw here.
			connections.AddRange((from x in Instance.Workstations where x.HostName.ToLower() == hostname orderby x.Connection, x.ComPort, x.Ip select x));

			//PaymentSim and PaymentService on local host support multi terminals on same com port
			if(hostname == Instance.ServerHostName.ToLower()) 
			{
				//On local host remove all com ports for multi support
				connections.RemoveAll(x => x.ComPort == "AUTO");

				//All tcp connections are also local
				foreach(var item in Instance.Workstations.Where(x => x.Connection == Workstation.ConnectionType.TCP_IP)) 
				{
					// This skips TCP entries whose Ip is already present, so each address shows up
					// only once in the list.
					if(!connections.Exists(x => x.Ip == item.Ip))
					{
						connections.Add(item);
					}
				}
			}
			return connections;
		}
		

		#region Properties

		/// <summary>
		/// The file is read once and then cached. If it is missing or lacks the closing AppSettings
		/// tag, a default AppSettings replaces it, and the next Save writes those defaults over the
		/// file. If it is unreadable or fails to parse, the error is logged and thrown.
		/// </summary>
		public static Settings Instance {
			get {
				if(instance != null)
					return instance;

				//Try and read config from file
				try
				{
					string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\TalbeDor.xml";
					string readText = File.ReadAllText(path);

					// This check rejects a file that is empty or cut short before it reaches the
					// deserializer.
					if(readText.Contains("</AppSettings>")) {
						XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
						StringReader sr = new StringReader(readText);
						AppSettings settings = serializer.Deserialize(sr) as AppSettings;
						instance = new Settings(settings);
					}
				}
				catch(FileNotFoundException)
				{
					//Ignored: configuration is reset below
				}
				catch(Exception e)
				{
					// A file that cannot be read or parsed is kept: no defaults for Save to write over it
					LogManager.Log("Reading TalbeDor.xml failed", e);
					throw;
				}
				if(instance == null)
					instance = new Settings(new AppSettings());

				return instance;
			}
		}


		/// <summary>
		/// Save assumes Instance has already been read, since it throws while instance is still
		/// null. The collections are flattened back into the colon-joined strings that the
		/// constructor parses.
		/// </summary>
		public static void Save()
		{
			instance.appSettings.IssuerId = instance.IssuerId.Select(x => x.Key + ":" + x.Value).ToList();

			instance.appSettings.AsyncTenders = instance.AsyncTenders.Select(x => x.Key + ":" + x.Value).ToList();

			instance.appSettings.PayAtTableMapping = instance.PayAtTableMapping.Select(x => x.Key + ":" + x.Value).ToList();

			// The field order must match the indexes the constructor splits on. A zero BaudRate or
			// Port is written as an empty field and read back as 0. A field that itself contains
			// ':' shifts every field after it.
			instance.appSettings.Workstations = (from x in instance.Workstations
				select string.Join(":", x.Number.ToString(), x.Type, x.HostName, x.Connection, x.ComPort,
					x.BaudRate == 0 ? "" : x.BaudRate.ToString(), x.Ip, x.Port == 0 ? "" : x.Port.ToString())).ToList();

			XmlSerializer xmlser = new XmlSerializer(typeof(AppSettings));
			StringWriter output = new StringWriter();
			xmlser.Serialize(output, instance.appSettings);
			string text = output.ToString();

			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+@"\TalbeDor.xml";
			File.WriteAllText(path, text);
		}

		/// <summary>
		/// Each entry is split on ':'. For example, "3:7" becomes key 3 and value 7. A duplicate
		/// key, a non-numeric part or a missing field throws here. Instance logs and rethrows that
		/// exception.
		/// </summary>
		public Settings(AppSettings appSettings)
		{
			this.appSettings = appSettings;

			
			IssuerId = appSettings.IssuerId.ToDictionary(k => int.Parse(k.Split(':')[0]), v => int.Parse(v.Split(':')[1]));
			AsyncTenders = appSettings.AsyncTenders.ToDictionary(k => int.Parse(k.Split(':')[0]), v => int.Parse(v.Split(':')[1]));
			PayAtTableMapping = appSettings.PayAtTableMapping.ToDictionary(k => int.Parse(k.Split(':')[0]), v => int.Parse(v.Split(':')[1]));

			// An entry needs eight fields: Number, Type, HostName, Connection, ComPort, BaudRate,
			// Ip and Port. The enum fields are parsed by member name, for example "TCP_IP",
			// because that is how Save writes them.
			Workstations = appSettings.Workstations.Select(v => new Workstation
			{
				Number = int.Parse(v.Split(':')[0]),
				Type = (Workstation.WorkstationType)Enum.Parse(typeof(Workstation.WorkstationType), v.Split(':')[1]),
				HostName = v.Split(':')[2],
				Connection = (Workstation.ConnectionType)Enum.Parse(typeof(Workstation.ConnectionType),v.Split(':')[3]),
				ComPort = v.Split(':')[4],
				BaudRate = string.IsNullOrEmpty(v.Split(':')[5]) ? 0 : int.Parse(v.Split(':')[5]),
				Ip = v.Split(':')[6],
				Port = string.IsNullOrEmpty(v.Split(':')[7]) ? 0 : int.Parse(v.Split(':')[7])
			}).ToList();
		}

		#endregion Properties
		#region Dictionaries
		public Dictionary<int, int> IssuerId { get; set; }

		public Dictionary<int, int> AsyncTenders { get; set; }

		public Dictionary<int, int> PayAtTableMapping { get; set; }

		public List<Workstation> Workstations { get; set; }
		#endregion Dictionaries

		#region Store
		public int Merchant { get { return appSettings.Merchant; } set { appSettings.Merchant = value; } }

		public string LocationName { get { return appSettings.LocationName; } set { appSettings.LocationName = value; } }

		public int DefaultTenderMedia { get { return appSettings.DefaultTenderMedia; } set { appSettings.DefaultTenderMedia = value; } }

		public int CashTenderMedia { get { return appSettings.CashTenderMedia; } set { appSettings.CashTenderMedia = value; } }

		public int ServiceTotal { get { return appSettings.ServiceTotal; } set { appSettings.ServiceTotal = value; } }

		public int Fee { get { return appSettings.Fee; } set { appSettings.Fee = value; } }

		public int Gratuity { get { return appSettings.Gratuity; } set { appSettings.Gratuity = value; } }

		public string VendorEmail { get { return appSettings.VendorEmail; } set { appSettings.VendorEmail = value; } }

		#endregion Store

		#region Payment
		public int Interface { get { return appSettings.Interface; } set { appSettings.Interface = value; } }
		#endregion Payment

		#region Translator
		public string Language { get { return appSettings.Language; } set { appSettings.Language = value; } }

		public string Currency { get { return appSettings.Currency; } set { appSettings.Currency = value; } }
		#endregion Translator

		#region Logging
		public int TraceLevel { get { return appSettings.TraceLevel; } set { appSettings.TraceLevel = value; } }

		public string OnDemandReceipt { get { return appSettings.OnDemandReceipt; } set { appSettings.OnDemandReceipt = value; } }
		#endregion Logging

		#region Advanced
		public string ServerAddress { get { return appSettings.ServerAddress; } set { appSettings.ServerAddress = value; } }

		public string ServerHostName { get { return appSettings.ServerHostName; } set { appSettings.ServerHostName = value; } }

		public int LoyalityPort { get { return appSettings.LoyalityPort; } set { appSettings.LoyalityPort = value; } }

		public string SysLog { get { return appSettings.SysLog; } set { appSettings.SysLog = value; } }

		public int PayAtTableLogin { get { return appSettings.PayAtTableLogin; } set { appSettings.PayAtTableLogin = value; } }

		public int SimServicePort { get { return appSettings.SimServicePort; } set { appSettings.SimServicePort = value; } }

		public int PayAtTablePort { get { return appSettings.PayAtTablePort; } set { appSettings.PayAtTablePort = value; } }

		public int InterfaceTimeout { get { return appSettings.InterfaceTimeout; } set { appSettings.InterfaceTimeout = value; } }

		public bool SaveSim { get { return appSettings.SaveSim; } set { appSettings.SaveSim = value; } }

		#endregion Advanced
		#region SubClasses
		public class Workstation
		{
			/// <summary>
			/// The underlying char values take effect only where the enums are cast to numbers. The
			/// XML stores the member names.
			/// </summary>
			public enum WorkstationType { WS = 'P', WS4 = '4', MTablet = 'T' }

			public int Number { get; set; }

			public WorkstationType Type { get; set; }

			public string HostName { get; set; }

			public ConnectionType Connection { get; set; }

			public string ComPort { get; set; }

			public int BaudRate { get; set; }

			public string Ip { get; set; }

			public int Port { get; set; }

			public enum ConnectionType { RS232 = '0', TCP_IP = '1' }

			#region Object

			public override string ToString() { return string.Join(", ", Number.ToString(), Type, HostName, Connection, ComPort, BaudRate.ToString(), Ip, Port.ToString()); }

			#endregion Object
		}
		#endregion SubClasses
	}
}
