/*
 * Wraps another ISimService and appends each request and its response to a binary log file beside
 * the executing assembly before returning the response; both records of one call share a fresh
 * Guid so they can be paired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TalbeDor.Session.SimService;
using TalbeDor._SharedObjects.Log;

namespace TalbeDor
{
    public class SimServiceLogger : ISimService
    {
        private ISimService simService;
        private object fileLock;
        
        public SimServiceLogger(ISimService simService)
        {
            this.simService = simService;
            this.fileLock = new object();
        }

        public byte[] ProcessMessage(byte[] bytes)
        {
            Guid id = Guid.NewGuid();
            WriteBytes(id, true, bytes);
            byte[] responseBytes = simService.ProcessMessage(bytes);
            WriteBytes(id, false, responseBytes);
            
            return responseBytes;
        }

        #region Private methods

        private void WriteBytes(Guid id, bool input, byte[] bytes)
        {
            lock (fileLock)
            {
                LogManager.Log("Saving isl message ({0})", input);

                // Record layout: byte 0x05, the 16-byte Guid, 8 bytes of DateTime ticks in machine
                // byte order, 'i' for request or 'o' for response, the raw bytes, then 0x06; a
                // 10-byte message gives a 37-byte record.
                List<byte> list = new List<byte>();
				list.Add(0x05);
                list.AddRange(id.ToByteArray());
                list.AddRange(BitConverter.GetBytes(DateTime.Now.Ticks));
                list.Add(input ? (byte)'i' : (byte)'o');
                list.AddRange(bytes);
                list.Add(0x06);

                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string fileName = path + @"\TalbeDor_SimMessages.log";
                FileStream stream = new FileStream(fileName, FileMode.Append);
                try
                {
                    stream.Write(list.ToArray(), 0, list.Count);
                }
                finally
                {
                    stream.Dispose();
                }
            }
        }
        
        #endregion
    }
}
