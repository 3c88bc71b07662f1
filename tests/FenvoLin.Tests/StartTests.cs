/*
 * Starts RegAllDLL.exe and AutoCAD.exe as separate mono processes and checks what the program
 * prints. Each process gets HOME and XDG_CONFIG_HOME inside a temporary folder owned by the test
 * instance. Mono writes the given text to standard input, closes it and returns all standard
 * output. Each test runs AutoCAD.exe with QUIT, then RegAllDLL.exe, then the session under test,
 * in that order. Dispose deletes the folder with everything the programs wrote there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>
    /// The add-in started as its users start it: RegAllDLL registers it, the AutoCAD stand-in
    /// program loads it at start and runs BusbarDrawing typed at its command line. Each program
    /// runs with a home folder of its own, which holds Mono's registry and the licence.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps tests from sharing registry or licence state.
        /// </summary>
        readonly string home = Path.Combine(Path.GetTempPath(), "fenvolin-start-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(home, true);

        string Mono(string program, string arguments = "", string input = "")
        {
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program) + " " + arguments)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            using (var process = Process.Start(start))
            {
                // Reading begins before any input is written, so a program that fills its output
                // pipe cannot stall while input is still being sent.
                var output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                // After 60 seconds the process is killed and the test fails, showing whatever
                // output it had.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    Assert.Fail(program + " did not end: " + output.Result);
                }
                return output.Result;
            }
        }

        [Fact]
        public void TheProgramLoadsTheRegisteredAddInAndNoLongerAfterUnregister()
        {
            Mono("AutoCAD.exe", input: "QUIT\n");
            Mono("RegAllDLL.exe");
            Assert.Contains("Busbar Drawing Tool is Loaded", Mono("AutoCAD.exe", input: "BusbarDrawing\n"));

            Mono("RegAllDLL.exe", "19 20 unregister");
            Assert.Contains("Unknown command \"BUSBARDRAWING\"", Mono("AutoCAD.exe", input: "BusbarDrawing\n"));
        }

        [Fact]
        public void EachSchemaCommandOfASessionReopensTheRevisionAndDraws()
        {
            Mono("AutoCAD.exe", input: "QUIT\n");
            Mono("RegAllDLL.exe");
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "schema-REV.dxf");
            // The empty line answers the first command run on the startup drawing; OPEN then loads
            // the revision, and LIST prints the entity that was drawn.
            var output = Mono("AutoCAD.exe", input: "Draw_connection_finale\n\nOPEN\n" + schema
                + "\nDraw_connection_finale\nA2\nDraw_connection_polyline_finale\nA2\nLIST\n");
            // Exactly two CLOSE echoes are expected in the transcript, and LIST must report a
            // single POLYLINE.
            Assert.Equal(2, Regex.Matches(output, "Command: _.CLOSE").Count);
            Assert.Single(Regex.Matches(output, " POLYLINE layer"));
        }
    }
}
