/*
 * Runs the RegAllDLL program's non-public Main through reflection against the AutoCAD keys in the
 * current user's registry, then inspects what it wrote there. The constructor and Dispose both
 * delete the whole AutoCAD key, so each test starts with none and leaves none behind. MakeRelease
 * then builds only the release keys a given test needs.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>RegAllDLL against the AutoCAD keys of Mono's registry under the tests' home.</summary>
    public class RegAllDllTests : IDisposable
    {
        const string AcadKey = @"Software\Autodesk\AutoCAD";
        /// <summary>
        /// MakeRelease stores this CurVer value, and it also names the product key that the
        /// Applications key sits under.
        /// </summary>
        const string Product = "ACAD-D001:409";

        public RegAllDllTests() => Registry.CurrentUser.DeleteSubKeyTree(AcadKey, false);

        public void Dispose() => Registry.CurrentUser.DeleteSubKeyTree(AcadKey, false);

        static string Run(params string[] args)
        {
            // Main is non-public and static, so it is fetched with those binding flags; GetType
            // with true throws if RegAllDLL cannot be loaded.
            var main = Type.GetType("RegAllDLL.Program, RegAllDLL", true).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var output = new StringWriter();
            var old = Console.Out;
            Console.SetOut(output);
            // Console.Out is captured so the test can read what Main prints, and it is restored
            // even if Main throws.
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(old); }
            return output.ToString();
        }

        static void MakeRelease(string version)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(AcadKey + "\\" + version)) key.SetValue("CurVer", Product);
            Registry.CurrentUser.CreateSubKey($@"{AcadKey}\{version}\{Product}\Applications").Close();
        }

        static RegistryKey App(string version) => Registry.CurrentUser.OpenSubKey($@"{AcadKey}\{version}\{Product}\Applications\FenvoLin");

        [Fact]
        public void RegistersTheAddInUnderTheCurrentRelease()
        {
            MakeRelease("R19.1");
            // Successful registration prints nothing.
            Assert.Equal("", Run());
            using (var app = App("R19.1"))
            {
                Assert.Equal("FenvoLin", app.GetValue("DESCRIPTION"));
                Assert.Equal(2, app.GetValue("LOADCTRLS"));
                Assert.Equal(1, app.GetValue("MANAGED"));
                var dir = Path.GetDirectoryName(Type.GetType("RegAllDLL.Program, RegAllDLL").Assembly.Location);
                // LOADER joins the program's folder and FenvoLin.dll with a backslash, whatever
                // the platform.
                Assert.Equal(dir + @"\FenvoLin.dll", app.GetValue("LOADER"));
                Assert.Equal("BusbarDrawing", app.OpenSubKey("Commands").GetValue("BusbarDrawing"));
                Assert.Equal("BusbarDrawingAddIn", app.OpenSubKey("Groups").GetValue("BusbarDrawingAddIn"));
            }
        }

        [Fact]
        public void UnregisterRemovesTheKey()
        {
            MakeRelease("R19.1");
            Run();
            Run("19", "20", "unregister");
            Assert.Null(App("R19.1"));
        }

        [Fact]
        public void ReleasesOutsideTheRangeAreLeftAlone()
        {
            MakeRelease("R18.0");
            MakeRelease("R20.0");
            MakeRelease("R19.1");
            Run();
            // With no arguments only R19.1 is registered; R18.0 and R20.0 fall outside the default
            // range.
            Assert.Null(App("R18.0"));
            Assert.Null(App("R20.0"));
            Assert.NotNull(App("R19.1"));
        }

        [Fact]
        public void WithoutAnAutoCADKeyAnErrorIsPrinted()
        {
            // With no AutoCAD key at all, Main prints a message instead of registering anything.
            Assert.NotEqual("", Run().Trim());
        }
    }
}
