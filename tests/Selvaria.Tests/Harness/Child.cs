extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selvaria.Tests
{
    /// <summary>
    /// Runs a test in a program of its own: the terminal keeps its session in static state and
    /// ends its process on exit, so every test that drives it starts it afresh. A test begins with
    /// <c>if (Child.Fork(this)) return;</c>: the test run starts a new process, in a fresh copy of
    /// the output folder, that runs the same test method and reports how it went.
    /// </summary>
    public static class Child
    {
        public static bool InChild;

        public static bool Fork(object test, [CallerMemberName] string method = null)
        {
            if (InChild)
            {
                return false;
            }
            StringBuilder output;
            using (Process p = Start(test.GetType(), method, out output))
            {
                // "passed" is printed once the test method returned; Mono may still crash or
                // hang while the process ends, so neither the exit code nor the exit is the verdict.
                Func<bool> passed = () => { lock (output) return output.ToString().Contains("\npassed"); };
                DateTime end = DateTime.Now.AddMinutes(4);
                while (!p.WaitForExit(500) && !passed() && DateTime.Now < end) { }
                if (!p.WaitForExit(passed() ? 10000 : 0))
                {
                    p.Kill();
                }
                Reap(p.StartInfo.WorkingDirectory);
                p.WaitForExit();
                if (!passed())
                {
                    throw new XunitException(output.ToString());
                }
            }
            return true;
        }

        /// <summary>Runs the scenario in a process of its own against a stand-in started here (Mono
        /// may hang ending a process whose threads wait in Accept) and asserts that the program ends
        /// by itself with exit code 0; then runs the check on the stand-in.</summary>
        public static void EndsByItself(object test, string scenario, Action<server::TradeServer.Server> check = null)
        {
            var stand = new server::TradeServer.Server(server::TradeServer.Server.DefaultDataFile);
            stand.Start();
            try
            {
                StringBuilder output;
                using (Process p = Start(test.GetType(), scenario, out output))
                {
                    Assert.True(Ends(p, 120000), output.ToString());
                    Assert.True(p.ExitCode == 0, output.ToString());
                }
                check?.Invoke(stand);
            }
            finally
            {
                stand.Stop();
            }
        }

        /// <summary>Whether the process ends within the time; one that does not is killed. Only
        /// its exit is awaited, not the end of its output, which a program it started may hold.</summary>
        public static bool Ends(Process p, int ms)
        {
            if (p.WaitForExit(ms))
            {
                return true;
            }
            p.Kill();
            p.WaitForExit(10000);
            return false;
        }

        /// <summary>Kills every process whose command line names the folder: what a child's program
        /// started and left running holds the child's output open and the stand-in's ports.</summary>
        public static void Reap(string dir)
        {
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                int pid;
                try
                {
                    if (int.TryParse(Path.GetFileName(proc), out pid) && File.ReadAllText(proc + "/cmdline").Contains(dir))
                    {
                        Process.GetProcessById(pid).Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>Starts the test method of the type in a new process and returns it; what it
        /// prints is collected in output.</summary>
        public static Process Start(Type type, string method, out StringBuilder output)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "selvaria-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(bin))
            {
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            }
            ProcessStartInfo psi = new ProcessStartInfo("mono",
                string.Format("--debug \"{0}\" --run:{1}::{2}", Path.Combine(dir, "Selvaria.Tests.exe"), type.FullName, method));
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(psi);
            StringBuilder lines = output = new StringBuilder();
            p.OutputDataReceived += (o, e) => { lock (lines) lines.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            return p;
        }

        /// <summary>
        /// Ends the child at once: at a normal exit Mono shuts System.Drawing down first and then
        /// may finalize brushes and graphics the window painting left behind, which crashes it.
        /// </summary>
        [DllImport("libc")]
        private static extern void _exit(int status);

        /// <summary>The child's entry: --run:Type::Method runs that method and exits 0, or 1 on failure.</summary>
        public static int Main(string[] args)
        {
            Console.SetError(Console.Out);
            InChild = true;
            string[] target = args[0].Substring("--run:".Length).Split(new[] { "::" }, StringSplitOptions.None);
            try
            {
                Type type = typeof(Child).Assembly.GetType(target[0], true);
                object test = Activator.CreateInstance(type);
                type.GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(test, null);
                Console.WriteLine();
                Console.WriteLine("passed");
                Console.Out.Flush();
                _exit(0);
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine(ex.InnerException);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            Console.Out.Flush();
            Environment.Exit(1);
            return 1;
        }
    }
}
