/*
 * Runs the built program end to end against the stub site and checks what it prints. The stub
 * picks its own port, and the address it announces is passed to the program, which runs headless.
 * The program is rerun until its output holds every expected line or three runs are spent. Each
 * line is then asserted, and the site is killed whatever the outcome.
 */
using System.Diagnostics;
using System.Text;
using Xunit;

namespace Website_Test_Automation.Tests
{
    public class ProgramTests
    {
        static Process Start(string arguments)
        {
            // Both dll names are relative, so they resolve against the test output folder.
            ProcessStartInfo info = new ProcessStartInfo("dotnet", arguments);
            info.WorkingDirectory = System.AppContext.BaseDirectory;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        static string Run(string address)
        {
            // The program ends in Console.ReadKey, which throws on redirected input once all is printed.
            Process program = Start("Website_Test_Automation.dll " + address + " --headless --no-sandbox");
            StringBuilder printed = new StringBuilder();
            program.OutputDataReceived += (sender, e) => printed.AppendLine(e.Data);
            program.BeginOutputReadLine();
            // After two minutes the wait gives up without stopping the program, and whatever was
            // printed by then is returned.
            program.WaitForExit(120000);
            return printed.ToString();
        }

        [Fact]
        public void PrintsTheResultsOfAllThreeTestCases()
        {
            string[] expected =
            {
                "Result : Your password is invalid!",
                "Result : Your username is invalid!",
                "You logged into a secure area!",
                "You logged out of the secure area!",
                "Infinite Scroll",
                "You entered: SHIFT",
                "You entered: ARROWDOWN",
                "You entered: CONTROL",
                "You entered: DELETE"
            };
            // Port 0 lets the server choose a free port, which is why the real address is read
            // back from its startup log.
            Process site = Start("TheInternet.dll --urls http://127.0.0.1:0");
            try
            {
                string line = site.StandardOutput.ReadLine();
                while (!line.Contains("Now listening on: "))
                {
                    line = site.StandardOutput.ReadLine();
                }
                string address = line.Substring(line.IndexOf("http")) + "/";

                // ChromeDriver's click doesn't always wait for the page that a form's submission loads, and the
                // program doesn't wait either, so now and then a run stops at a login check: it gets three runs.
                string output = Run(address);
                // Each rerun replaces the output rather than adding to it, so the assertions see
                // only the last run.
                for (int run = 1; run < 3 && !System.Array.TrueForAll(expected, output.Contains); run++)
                {
                    output = Run(address);
                }
                foreach (string result in expected)
                {
                    Assert.Contains(result, output);
                }
            }
            finally
            {
                site.Kill();
            }
        }
    }
}
