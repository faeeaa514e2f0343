using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GalaxieServer;

namespace SyviRen.Tests.App
{
    /// <summary>
    /// The program's start (examples/AndroidHost: SKApplication, then MainActivity) in a process of
    /// its own, as the app has one, against the backend stand-in on this machine: host commands in,
    /// the screens it prints out.
    /// </summary>
    public class HostProcess : IDisposable
    {
        private readonly Process program;

        public HostProcess()
        {
            Server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
            Server.Start();
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
                $"\"{Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll")}\" {new Uri(Server.Url).Port}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            program = Process.Start(start);
            // The app's own log is not looked at.
            program.BeginErrorReadLine();
            FirstScreen = NextScreen(120000);
        }

        public GalaxieServer.Server Server { get; }

        public List<string> FirstScreen { get; }

        public List<string> Send(string command)
        {
            program.StandardInput.WriteLine(command);
            return NextScreen(60000);
        }

        /// <summary>Asks for the screen again until it shows the text (a reply from the backend comes later).</summary>
        public List<string> WaitFor(string text)
        {
            var screen = Send("screen");
            for (var i = 0; i < 20 && !screen.Contains(text); i++)
            {
                Thread.Sleep(500);
                screen = Send("screen");
            }
            return screen;
        }

        public bool Quit()
        {
            program.StandardInput.WriteLine("quit");
            return program.WaitForExit(30000);
        }

        public void Dispose()
        {
            if (!program.HasExited && !Quit())
            {
                program.Kill();
            }
            program.Dispose();
            Server.Dispose();
        }

        private List<string> NextScreen(int timeoutMs)
        {
            var reading = Task.Run(() => ReadScreen(program.StandardOutput));
            if (!reading.Wait(timeoutMs))
            {
                program.Kill();
            }
            return reading.Result;
        }

        private static List<string> ReadScreen(StreamReader output)
        {
            var screen = new List<string>();
            string line;
            while ((line = output.ReadLine()) != null && line != "---- screen")
            {
            }
            while ((line = output.ReadLine()) != null && line != "----")
            {
                screen.Add(line);
            }
            return screen;
        }
    }
}
