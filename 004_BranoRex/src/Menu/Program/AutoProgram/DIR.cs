/*
 * Builds per-user paths under the application data folder: a folder and the XML file inside it.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class DIR
    {
        /// <summary>
        /// Recomputed on each access.
        /// </summary>
        public static string Dir => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AT Editor .NET", "AutoProgramming.xml");
        /// <summary>
        /// Parent folder of Dir's file; only the path string is built, nothing is created on disk.
        /// </summary>
        public static string CreateDir => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AT Editor .NET");
    }
}
