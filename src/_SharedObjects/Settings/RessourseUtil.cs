/*
 * Reads resources embedded in the executing assembly, either copying one to a file or returning it
 * as text. It also deletes files beside the assembly that match a pattern. A resource is found by
 * the first manifest name containing the given text, and each step is logged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TalbeDor._SharedObjects.Log;

namespace TalbeDor._SharedObjects.Settings
{
    public static class RessourseUtil 
    {
        public static void ExtractEmbeddedFile(string ressourse, string filename)
        {
            LogManager.Log("Extracting " + ressourse);
            // The first name containing the text wins, so a short search string may match another
            // resource. With no match, name is null and GetManifestResourceStream throws.
            var name = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(x => x.Contains(ressourse));
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (var fs = File.Create(filename, (int)stream.Length))
            {
                // The buffer and the file's initial size both come from stream.Length, so the
                // whole resource is written in one piece.
                var data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                fs.Write(data, 0, data.Length);
            }
        }

        public static string ReadEmbeddedTextFile(string ressourse)
        {
            LogManager.Log("Reading text file " + ressourse);
            var name = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(x => x.Contains(ressourse));
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (var sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }

        public static void DeleteFiles(string filter)
        {
            // Searches the folder of the assembly file, not the working directory. filter is a
            // Directory.GetFiles pattern such as "*.tmp".
            var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var fileNames = Directory.GetFiles(dir, filter);
            foreach( var fileName in fileNames)
            {
                LogManager.Log("Deleting file ", fileName);
                // Delete failures are swallowed so that one locked file does not stop the
                // remaining files from being tried.
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                }
            }
        }
    }
}
