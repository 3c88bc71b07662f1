/*
 * Writes or removes a per-user AutoCAD registry entry named FenvoLin, under the current product
 * key of every installed AutoCAD release in a version range. Optional arguments set the minimum
 * version, the exclusive maximum version and the operation, in that order. With no arguments, or
 * more than three, the defaults apply, which register for major version 19 only. Any existing
 * entry is deleted first, so registering always rewrites it from scratch.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace RegAllDLL
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                //default values
                var operation = "register";
                // The range is half-open, [minVersion, maxVersion), so 19.0 to 20.0 matches 19 but
                // not 20.
                var minVersion = 19.0;
                var maxVersion = 20.0;

                //parse arguments
                if (args.Length == 1)
                {
                    minVersion = double.Parse(args[0]);
                }
                else if (args.Length == 2)
                {
                    minVersion = double.Parse(args[0]);
                    maxVersion = double.Parse(args[1]);
                }
                else if (args.Length == 3)
                {
                    minVersion = double.Parse(args[0]);
                    maxVersion = double.Parse(args[1]);
                    // Only the exact string "unregister" removes the entry; any other value
                    // registers it.
                    operation = args[2];
                }

                //constants
                var appName = "FenvoLin";
                // The loader path points to FenvoLin.dll in the same folder as this executable.
                var loader = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FenvoLin.dll";

                //registry key for autocad
                var acadKey = Registry.CurrentUser.OpenSubKey(@"Software\Autodesk\AutoCAD");

                //for each version key of autocad
                foreach (var versionKey in acadKey.GetSubKeyNames())
                {
                    // The major version is read from characters 1 and 2 of the key name, so
                    // "R19.1" gives "19" and then 19.0. A name too short or not numeric there
                    // throws and ends the run in the catch block.
                    var version = double.Parse(versionKey.Substring(1, 2));
                    if (version >= minVersion && version < maxVersion)
                    {
                        using (var aKey = acadKey.OpenSubKey(versionKey))
                        {
                            //read last current version of autocad
                            var curVer = aKey.GetValue("CurVer") as string;
                            // CurVer holds the name of the product subkey to update under this
                            // release.
                            using (var curVerKey = aKey.OpenSubKey(curVer))
                            {
                                // The Applications key is opened for writing because entries are
                                // deleted and created under it.
                                using (var applications = curVerKey.OpenSubKey("Applications", true))
                                {
                                    //if already registered, remove
                                    var existingKey = applications.OpenSubKey(appName, true);
                                    if (existingKey != null)
                                    {
                                        // The open handle is disposed before the tree is deleted.
                                        existingKey.Dispose();
                                        applications.DeleteSubKeyTree(appName);
                                    }

                                    //if not for removal
                                    if (operation != "unregister")
                                    {
                                        //create new key
                                        using (var appKey = applications.CreateSubKey(appName))
                                        {
                                            //params
                                            appKey.SetValue("DESCRIPTION", appName);
                                            appKey.SetValue("LOADCTRLS", 2, RegistryValueKind.DWord);
                                            appKey.SetValue("LOADER", loader);
                                            appKey.SetValue("MANAGED", 1, RegistryValueKind.DWord);
                                            // Commands and Groups each get a value whose name and
                                            // data are the same string.
                                            using (var cmdListKey = appKey.CreateSubKey("Commands"))
                                            {
                                                cmdListKey.SetValue("BusbarDrawing", "BusbarDrawing");
                                            }
                                            using (var groupsKey = appKey.CreateSubKey(@"Groups"))
                                            {
                                                groupsKey.SetValue("BusbarDrawingAddIn", "BusbarDrawingAddIn");
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception e)
            {
                // Any failure prints its message and ends with exit code 1; keys already written
                // for earlier versions stay in place.
                Console.WriteLine(e.Message);
                // Setting ExitCode lets Main return normally while still reporting failure to the
                // caller.
                Environment.ExitCode = 1;
            }
        }
    }
}
