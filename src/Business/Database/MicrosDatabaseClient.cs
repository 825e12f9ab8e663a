/*
 * Reads configuration from the point-of-sale database and writes a check's workstation link, all
 * through one MicrosDatabaseProxy created in the constructor and released by Dispose. Each method
 * runs one SQL statement through proxy.ExecuteQuery and maps the returned DataTable rows into a
 * string, list, dictionary or Employee. Nothing is cached, so every call queries the database
 * again. Headers and trailers each have two readers: one returns names keyed by obj_num with a
 * leading 0/"NONE" entry, the other returns the text lines of every row. SetOpenOnWs and
 * SetCloseOnWs set and clear the same uws_seq column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TalbeDor.DataAccess.Database;

namespace TalbeDor.Business.Database
{
    /// <summary>
    /// Database client - offers all the queries needed to get data from reset/other tables in the database.
    /// </summary>
    public class MicrosDatabaseClient : IDisposable
    {
        /// <summary>
        /// Database Proxy.
        /// </summary>
        private MicrosDatabaseProxy proxy;

        /// <summary>
        /// Creates the one proxy that every query and update method uses; Dispose releases it, so
        /// the methods are meant to be called only before Dispose.
        /// </summary>
        public MicrosDatabaseClient()
        {
            proxy = new MicrosDatabaseProxy();
        }


        /// <summary>
        /// Get the ip address of the server
        /// </summary>
        /// <returns>Ip address in string format. Returns "" if server is not found</returns>
        public string GetServerAddress()
        {
            // The left join pairs the restaurant definition with the LAN node named by
            // server_lan_node_seq; only the first row is read, and an empty result gives an empty
            // string.
            DataTable table = proxy.ExecuteQuery("select ip_addr from micros.rest_def left join micros.lan_node_def on server_lan_node_seq = lan_node_seq ");

            if (table.Rows.Count > 0)
            {
                return (string)table.Rows[0]["ip_addr"];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get the hostname of the server
        /// </summary>
        /// <returns>Hostname in string format. Returns "" if server is not found</returns>
        public string GetServerHostName()
        {
            // Same join as GetServerAddress but reads lan_addr, so both methods describe the same
            // node.
            DataTable table = proxy.ExecuteQuery("select lan_addr from micros.rest_def left join micros.lan_node_def on server_lan_node_seq = lan_node_seq ");

            if (table.Rows.Count > 0)
            {
                return (string)table.Rows[0]["lan_addr"];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get rvc id and names
        /// </summary>
        /// <returns>Dictionary with the rvc id and name.</returns>
        public Dictionary<int, string> GetRevenueCenters()
        {            
            // Keys are obj_num, not rvc_seq; rows arrive in rvc_seq order, and a repeated obj_num
            // would make Add throw ArgumentException.
            Dictionary<int, string> r = new Dictionary<int, string>();
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.rvc_def order by rvc_seq");
            foreach (DataRow dr in table.Rows)
            {
                r.Add((int)dr["obj_num"], (string)dr["name"]);
            }
            return r;
        }

        /// <summary>
        /// Get location name
        /// </summary>
        /// <returns>The location name</returns>
        public string GetLocationName()
        {
            // Unlike the server lookups, an empty rest_def yields the text "not set" rather than
            // an empty string.
            DataTable dt = proxy.ExecuteQuery("select rest_name from micros.rest_def");
            if (dt.Rows.Count > 0)
            {
                return (string)dt.Rows[0]["rest_name"];
            }
            else
            {
                return "not set";
            }
        }
        
        public List<int> OnDemandReceipt()
        {
            List<int> objNum = new List<int>();
            // Collects obj_num for every rvc_add_def row whose on-demand receipt flag is 'T'; no
            // matching row gives an empty list.
            DataTable table = proxy.ExecuteQuery("select obj_num from micros.rvc_add_def WHERE ob_rvc084_on_demand_rcpt = 'T'");
            foreach (DataRow dr in table.Rows)
            {
                objNum.Add((int)dr["obj_num"]);
            }
            return objNum;
        }

        /// <summary>
        /// Get a dictionary of Interface id's and name.
        /// </summary>
        /// <returns>The dictionary</returns>
        public Dictionary<int, string> GetInterfaces()
        {
            Dictionary<int, string> r = new Dictionary<int, string>();
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.interface_def order by obj_num");
            foreach (DataRow dr in table.Rows)
            {
                // Interfaces without a name are left out, so these keys can be fewer than those
                // from GetInterfacesTimeOut.
                if (!dr.IsNull("name"))
                    r.Add((int)dr["obj_num"], (string)dr["name"]);
            }
            return r;
        }

        public Dictionary<int, int> GetInterfacesTimeOut()
        {
            Dictionary<int, int> r = new Dictionary<int, int>();
            // Every interface is read here, named or not, and without an order.
            DataTable table = proxy.ExecuteQuery("select obj_num, timeout from micros.interface_def");
            foreach (DataRow dr in table.Rows)
            {
                // The timeout column is read as a short and widened to int; a null timeout maps to
                // 0, so 30 stays 30 and null becomes 0.
                if (!dr.IsNull("obj_num"))
                    r.Add((int)dr["obj_num"], !dr.IsNull("timeout") ? Convert.ToInt32((short)dr["timeout"]) : 0);
            }
            return r;
        }

        /// <summary>
        /// Get a dictionary of Header id and label.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> GetHeaders()
        {
            Dictionary<int, string> header = new Dictionary<int, string>();
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.hdr_def order by obj_num");
            // Key 0 is taken by the "NONE" choice before the rows are read; a named header with
            // obj_num 0 would make Add throw ArgumentException.
            header.Add(0, "NONE");
            foreach (DataRow dr in table.Rows)
            {
                if (!dr.IsNull("name"))
                    header.Add((int)dr["obj_num"], (string)dr["name"]);
            }
            return header;
        }

        /// <summary>
        /// Get a dictionary of the header objnumber and text lines
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string[]> GetHeadersText()
        {
            Dictionary<int, string[]> header = new Dictionary<int, string[]>();
            // Unlike GetHeaders, every row is included whether it has a name or not, and there is
            // no 0 entry.
            DataTable table = proxy.ExecuteQuery("select obj_num, line_01, line_02, line_03, line_04, line_05, line_06 from micros.hdr_def");
            foreach (DataRow dr in table.Rows)
            {
                // Index i holds column line_0(i+1), so s[0] is line_01 and s[5] is line_06; a null
                // line becomes an empty string, leaving no null entries.
                string[] s = new string[6];
                s[0] = DBNull.Value == dr["line_01"] ? "" : (string)dr["line_01"];
                s[1] = DBNull.Value == dr["line_02"] ? "" : (string)dr["line_02"];
                s[2] = DBNull.Value == dr["line_03"] ? "" : (string)dr["line_03"];
                s[3] = DBNull.Value == dr["line_04"] ? "" : (string)dr["line_04"];
                s[4] = DBNull.Value == dr["line_05"] ? "" : (string)dr["line_05"];
                s[5] = DBNull.Value == dr["line_06"] ? "" : (string)dr["line_06"];

                header.Add((int)dr["obj_num"], s);
            }
            return header;
        }

        /// <summary>
        /// Get a dictionary of trailer id and label.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> GetTrailers()
        {
            Dictionary<int, string> r = new Dictionary<int, string>();
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.trlr_def order by obj_num");
            // As in GetHeaders, key 0 is taken by "NONE" first, so a named trailer with obj_num 0
            // would make Add throw.
            r.Add(0, "NONE");
            foreach (DataRow dr in table.Rows)
            {
                if (!dr.IsNull("name"))
                    r.Add((int)dr["obj_num"], (string)dr["name"]);
            }
            return r;
        }
        /// <summary>
        /// Get a dictionary of the trailer objnumber and text lines
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string[]> GetTrailersText()
        {
            Dictionary<int, string[]> trailer = new Dictionary<int, string[]>();
            DataTable table = proxy.ExecuteQuery("select obj_num, line_01, line_02, line_03, line_04, line_05, line_06, line_07, line_08, line_09, line_10, line_11, line_12 from micros.trlr_def");
            foreach (DataRow dr in table.Rows)
            {
                // Twelve slots, s[0] from line_01 through s[11] from line_12, with null lines
                // stored as empty strings.
                string[] s = new string[12];
                s[0] = DBNull.Value == dr["line_01"] ? "" : (string)dr["line_01"];
                s[1] = DBNull.Value == dr["line_02"] ? "" : (string)dr["line_02"];
                s[2] = DBNull.Value == dr["line_03"] ? "" : (string)dr["line_03"];
                s[3] = DBNull.Value == dr["line_04"] ? "" : (string)dr["line_04"];
                s[4] = DBNull.Value == dr["line_05"] ? "" : (string)dr["line_05"];
                s[5] = DBNull.Value == dr["line_06"] ? "" : (string)dr["line_06"];
                s[6] = DBNull.Value == dr["line_07"] ? "" : (string)dr["line_07"];
                s[7] = DBNull.Value == dr["line_08"] ? "" : (string)dr["line_08"];
                s[8] = DBNull.Value == dr["line_09"] ? "" : (string)dr["line_09"];
                s[9] = DBNull.Value == dr["line_10"] ? "" : (string)dr["line_10"];
                s[10] = DBNull.Value == dr["line_11"] ? "" : (string)dr["line_11"];
                s[11] = DBNull.Value == dr["line_12"] ? "" : (string)dr["line_12"];

                trailer.Add((int)dr["obj_num"], s);
            }
            return trailer;
        }

        /// <summary>
        /// Get a dictionary of avalible tender media for add_check and modify_chec
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> GetTenders()
        {
            Dictionary<int, string> tenders = new Dictionary<int, string>();
            // Only tenders of type 'T' whose ob_tdec19_tips_paid flag is 'F' are returned.
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.tmed_def where type = 'T' and ob_tdec19_tips_paid = 'F' order by obj_num");

            foreach (DataRow dr in table.Rows)
            {
                tenders.Add((int)dr["obj_num"], (string)dr["name"]);
            }

            return tenders;
        }

        /// <summary>
        /// Get a dictionary of the service totals id and name.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> GetServiceTotals()
        {
            Dictionary<int, string> serviceTotals = new Dictionary<int, string>();
            // Reads the same tmed_def table as GetTenders but keeps type 'S' rows.
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.tmed_def where type = 'S' order by obj_num");

            foreach (DataRow dr in table.Rows)
            {
                serviceTotals.Add((int)dr["obj_num"], (string)dr["name"]);
            }

            return serviceTotals;
        }

        /// <summary>
        /// Get all the service charges. Fx. fees and gratuities
        /// </summary>
        /// <returns>Dictionary where the key is the service charge Id and the value is the name of the service charge.</returns>
        public Dictionary<int, string> GetServiceCharges()
        {
            Dictionary<int, string> serviceCharges = new Dictionary<int, string>();
            // Service charges come from dsvc_def, also filtered by type 'S' and keyed by obj_num.
            DataTable table = proxy.ExecuteQuery("select obj_num, name from micros.dsvc_def where type = 'S' order by obj_num");

            foreach (DataRow dr in table.Rows)
            {
                serviceCharges.Add((int)dr["obj_num"], (string)dr["name"]);
            }

            return serviceCharges;
        }

        /// <summary>
        /// Get a dictionary of hostname, wsType.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, char> GetHostNames()
        {
            Dictionary<string, char> hostNames = new Dictionary<string, char>();
            // Each workstation's LAN address is reached through uws_def, dev_def and lan_node_def;
            // only devices of type 'W' with workstation_type '4', 'P' or 'T' are kept.
            DataTable table = proxy.ExecuteQuery("select lan_node_def.lan_addr, lan_node_def.workstation_type from micros.uws_def left join micros.dev_def on uws_def.uws_dev_seq = dev_def.dvc_tbl_seq left join micros.lan_node_def on dev_def.lan_node_seq = lan_node_def.lan_node_seq where dev_def.type = 'W' and (workstation_type = '4' or workstation_type = 'P'  or workstation_type = 'T')    order by lan_node_def.obj_num ");

            foreach (DataRow dr in table.Rows)
            {
                // char.Parse needs a one-character string, so each workstation_type turns into a
                // single char value; a repeated lan_addr would make Add throw.
                hostNames.Add((string)dr["lan_addr"], char.Parse((string)dr["workstation_type"]));
            }

            return hostNames;
        }

        /// <summary>
        /// Get a dictionary of hostname and uws_def objnum.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetHostNumbers()
        {
            Dictionary<string, int> hostNumbers = new Dictionary<string, int>();
            // Uses the same joins and filters as GetHostNames, so both dictionaries are keyed by
            // the same addresses; the value here is uws_def.obj_num.
            DataTable table = proxy.ExecuteQuery("select lan_node_def.lan_addr, uws_def.obj_num from micros.uws_def left join micros.dev_def on uws_def.uws_dev_seq = dev_def.dvc_tbl_seq left join micros.lan_node_def on dev_def.lan_node_seq = lan_node_def.lan_node_seq where dev_def.type = 'W' and (workstation_type = '4' or workstation_type = 'P' or workstation_type = 'T')    order by lan_node_def.obj_num ");

            foreach (DataRow dr in table.Rows)
            {
                hostNumbers.Add((string)dr["lan_addr"], (int)dr["obj_num"]);
            }

            return hostNumbers;
        }

        /// <summary>
        /// Get a dictionary for configured api workstations.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetApiHosts()
        {
            Dictionary<string, string> hostNames = new Dictionary<string, string>();
            // Selects devices of type 'E' whose LAN node is of type 'W'; every address maps to the
            // fixed value "API", so only the keys carry information.
            DataTable table = proxy.ExecuteQuery("select lan_node_def.lan_addr from micros.uws_def left join micros.dev_def on uws_def.uws_dev_seq = dev_def.dvc_tbl_seq left join micros.lan_node_def on dev_def.lan_node_seq = lan_node_def.lan_node_seq where dev_def.type = 'E' and lan_node_def.type = 'W' order by lan_node_def.obj_num ");

            foreach (DataRow dr in table.Rows)
            {
                hostNames.Add((string)dr["lan_addr"], "API");
            }

            return hostNames;
        }

        public void Dispose()
        {
            if (proxy != null)
            {
                proxy.Dispose();
            }
        }

        public _SharedObjects.Database.Employee GetEmployeeById(int id)
        {
            _SharedObjects.Database.Employee r = null;

            // A result is built only when exactly one row matches, so zero or several matches
            // return null.
            DataTable table = proxy.ExecuteQuery(string.Format("select obj_num, id, long_first_name, middle_name, long_last_name,  emp_class_seq from micros.emp_def where id = {0} order by obj_num", id));

            if (table.Rows.Count == 1)
            {
                DataRow dr = table.Rows[0];
                r = new _SharedObjects.Database.Employee();
                r.obj_num = (int)dr["obj_num"];
                // The id column comes back as a decimal and is converted to int; Convert.ToInt32
                // rounds a fractional value to the nearest even integer.
                r.id = Convert.ToInt32((decimal)dr["id"]);
                r.first_name = !dr.IsNull("long_first_name") ? (string)dr["long_first_name"] : string.Empty;
                r.middle_name = !dr.IsNull("middle_name") ? (string)dr["middle_name"] : string.Empty;
                r.last_name = !dr.IsNull("long_last_name") ? (string)dr["long_last_name"] : string.Empty;
                // Null name parts become empty strings and a null emp_class_seq becomes 0, so a
                // returned Employee holds no nulls in these fields.
                r.emp_class_seq = !dr.IsNull("emp_class_seq") ? (int)dr["emp_class_seq"] : 0;
            }

            return r;
        }

        public _SharedObjects.Database.Employee GetEmployeeByObjNum(int obj_num)
        {
            _SharedObjects.Database.Employee r = null;

            // Same mapping and single-row rule as GetEmployeeById, but the lookup is by obj_num.
            DataTable table = proxy.ExecuteQuery(string.Format("select obj_num, id, long_first_name, middle_name, long_last_name,  emp_class_seq from micros.emp_def where obj_num = {0} order by obj_num", obj_num));

            if (table.Rows.Count == 1)
            {
                DataRow dr = table.Rows[0];
                r = new _SharedObjects.Database.Employee();
                r.obj_num = (int)dr["obj_num"];
                r.id = Convert.ToInt32((decimal)dr["id"]);
                r.first_name = !dr.IsNull("long_first_name") ? (string)dr["long_first_name"] : string.Empty;
                r.middle_name = !dr.IsNull("middle_name") ? (string)dr["middle_name"] : string.Empty;
                r.last_name = !dr.IsNull("long_last_name") ? (string)dr["long_last_name"] : string.Empty;
                r.emp_class_seq = !dr.IsNull("emp_class_seq") ? (int)dr["emp_class_seq"] : 0;
            }

            return r;
        }

        public void SetOpenOnWs(int checkSeq)
        {
            // Sets the check's uws_seq to the uws_seq of the type 'E' device on the server's LAN
            // node, found by a subquery; ExecuteQuery runs the update and its result is not used.
            proxy.ExecuteQuery(string.Format("update micros.chk_dtl set uws_seq = ( select uws_seq from micros.rest_def left join micros.dev_def on rest_def.server_lan_node_seq = dev_def.lan_node_seq and type = 'E' left join micros.uws_def on dev_def.dvc_tbl_seq = uws_def.uws_dev_seq) where chk_seq = {0}", checkSeq));
        }

        public void SetCloseOnWs(int checkSeq)
        {
            // Undoes SetOpenOnWs by writing null to the check's uws_seq.
            proxy.ExecuteQuery(string.Format("update micros.chk_dtl set uws_seq = null where chk_seq = {0}", checkSeq));
        }
    }
}
