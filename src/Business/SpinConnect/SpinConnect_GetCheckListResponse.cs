/*
 * Models a check list response: a terminal, a result and a variable-length list of check id and
 * description pairs. It is parsed from, and written to, a semicolon-separated message with code
 * "102".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_GetCheckListResponse : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public SpinConnect_Result Result { get; set; }
        /// <summary>
        /// Derived from Checks, so it always matches the number of pairs ToString writes.
        /// </summary>
        public int CheckCount { get { return Checks.Count(); } }
        public List<SpinConnect_CheckListItem> Checks = new List<SpinConnect_CheckListItem>();

        public SpinConnect_GetCheckListResponse()
        {
        }

        public SpinConnect_GetCheckListResponse(string message)
        {
            var parts = message.Split(';');
            TerminalId = int.Parse(parts[1]);
            Result = (SpinConnect_Result)int.Parse(parts[2]);
            Checks = new List<SpinConnect_CheckListItem>();
            // The count part drives the loop, and each check takes two consecutive parts. Example:
            // a count of 2 reads ids at 4 and 6 and descriptions at 5 and 7. Parts beyond the
            // count are ignored, and too few parts throw.
            var count = int.Parse(parts[3]);
            for (int i = 0; i < count; i++)
            {
                Checks.Add(new SpinConnect_CheckListItem
                    {
                        CheckId = new SpinConnect_CheckId(parts[4 + 2*i]),
                        Description = parts[5 + 2*i]
                    });
            }
        }

        public override string ToString()
        {
            // CheckCount is written before the pairs so a reader can apply the same 4 + 2i layout.
            var parameters = new List<object>(new object[] { "102", TerminalId, Result, CheckCount });
            foreach (var item in Checks)
            {
                parameters.Add(item.CheckId);
                parameters.Add(item.Description);
            }
            return CreateMessage(parameters.ToArray());
        }
    }
}
