// A stand-in for the update server's checker, not the real one. The add-in's menu starts it as
// Data/Assets/UpdateChecker.exe; it reports the installed add-in's version (FenvoLin.dll two
// folders up) and that no update source can be reached, since there is none here.
using System;
using System.IO;
using System.Reflection;

namespace UpdateChecker
{
    internal static class Program
    {
        private static int Main()
        {
            var folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var addIn = Path.GetFullPath(Path.Combine(folder, "..", "..", "FenvoLin.dll"));
            if (File.Exists(addIn))
                Console.WriteLine("Installed FenvoLin version: {0}", AssemblyName.GetAssemblyName(addIn).Version);
            else
                Console.WriteLine("FenvoLin is not installed: {0} not found.", addIn);
            Console.WriteLine("No update source can be reached; no update was checked.");
            return 1;
        }
    }
}
