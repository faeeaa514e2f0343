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
    /// its own, as the app has one, against the backend stand-in on this machine, driven by the
    /// host's commands.
    /// </summary>
    public sealed class HostProcess : IDisposable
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
            program.ErrorDataReceived += (sender, line) =>
            {
                lock (Log) Log.Add(line.Data);
            };
            program.BeginErrorReadLine();
            Screen = ReadScreen(120000);
        }

        public GalaxieServer.Server Server { get; }

        /// <summary>The app's own log (standard error), line by line.</summary>
        public List<string> Log { get; } = new List<string>();

        /// <summary>The screen the host printed last.</summary>
        public List<string> Screen { get; private set; }

        public List<string> Send(string command)
        {
            program.StandardInput.WriteLine(command);
            return Screen = ReadScreen(60000);
        }

        /// <summary>Asks for the screen again until it shows the text (work answered later, e.g. a search), for some seconds.</summary>
        public List<string> WaitFor(string text)
        {
            for (var i = 0; i < 20 && !Screen.Contains(text); i++)
            {
                Thread.Sleep(500);
                Send("screen");
            }
            return Screen;
        }

        public bool Quit()
        {
            program.StandardInput.WriteLine("quit");
            return program.WaitForExit(30000);
        }

        public void Dispose()
        {
            if (!program.HasExited)
            {
                program.Kill();
            }
            program.Dispose();
            Server.Dispose();
        }

        private List<string> ReadScreen(int timeoutMs)
        {
            var reading = Task.Run(() =>
            {
                var screen = new List<string>();
                string line;
                while ((line = program.StandardOutput.ReadLine()) != null && line != "---- screen")
                {
                }
                while ((line = program.StandardOutput.ReadLine()) != null && line != "----")
                {
                    screen.Add(line);
                }
                return screen;
            });
            return reading.Wait(timeoutMs) ? reading.Result : new List<string>();
        }
    }
}
