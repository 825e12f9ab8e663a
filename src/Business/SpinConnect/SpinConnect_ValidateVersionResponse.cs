/*
 * Version-check reply with code 401, carrying the terminal id and a compatibility state.
 */
using System;

namespace TalbeDor.Business.SpinConnect
{
    public class SpinConnect_ValidateVersionResponse : SpinConnect_Message
    {
        public int TerminalId { get; set; }
        public SpinConnect_CompatibleState CompatibleState { get; set; }

        public SpinConnect_ValidateVersionResponse()
        {

        }
        public SpinConnect_ValidateVersionResponse(string message)
        {

            string[] data = message.Split(new char[] { ';' });

            TerminalId = int.Parse(data[1]);
            // The state is cast from the number in field 2, which is how CreateMessage writes this
            // enum, so "401;12;1;" round-trips through ToString.
            CompatibleState = (SpinConnect_CompatibleState)int.Parse(data[2]);
        }

        public override string ToString()
        {
            return CreateMessage("401", TerminalId, CompatibleState);
        }
    }
}
