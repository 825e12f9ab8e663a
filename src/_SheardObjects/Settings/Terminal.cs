/*
 * Pairs a terminal id with a list of allowed Rvc ids, where an entry of 0 allows every id. The
 * static check finds a terminal by id in an array and tests an Rvc id against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalbeDor._SheardObjects.Settings
{
    public class Terminal
    {
        private List<int> AllowedRvcId;
        private int terminalId;
        
        /// <summary>
        /// With no ids passed, the list starts empty and CheckRvc returns false until AddRvc adds
        /// one.
        /// </summary>
        public Terminal(int terminalId, params int[] allowedRvcId)
        {
            this.terminalId = terminalId;
            AllowedRvcId = allowedRvcId.ToList();
        }

        public int TerminalId
        {
            get { return terminalId; }
        }

        public bool CheckRvc(int rvcId)
        {
            return AllowedRvcId.Contains(rvcId) || AllowedRvcId.Contains(0);
        }

        /// <summary>
        /// Uses the first terminal with the id, and an unknown terminal id returns false. Example:
        /// Terminal(3, 0) accepts terminal 3 with any rvcId.
        /// </summary>
        public static bool CheckTerminal(Terminal[] terminals, int terminalId, int rvcId)
        {
            var t = terminals.FirstOrDefault(x => x.terminalId == terminalId);
            if (t == null)
            {
                return false;
            }
            return t.CheckRvc(rvcId);
        }

        public void AddRvc(int rvcId)
        {
            if (!AllowedRvcId.Contains(rvcId))
            {
                AllowedRvcId.Add(rvcId);
            }
        }
    }
}
