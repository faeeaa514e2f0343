using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using GalaxieServer;
using SyviRen.Core.Resources;
using Xunit;

namespace SyviRen.Tests.App
{
    /// <summary>
    /// The program's start (examples/AndroidHost: SKApplication, then MainActivity) in a process of
    /// its own, as the app has one, against the backend stand-in on this machine.
    /// </summary>
    public class AppStartTests
    {
        [Fact]
        public void TheProgramSignsInAsAGuestOpensOnTheOnboardingAndSkippingItReachesHome()
        {
            using (var server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json"))))
            {
                server.Start();
                var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
                    $"\"{Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll")}\" {new Uri(server.Url).Port}")
                {
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false
                };
                using (var program = Process.Start(start))
                {
                    // The app's own log is not looked at.
                    program.BeginErrorReadLine();
                    var reading = Task.Run(() => ReadScreen(program.StandardOutput));
                    if (!reading.Wait(120000))
                    {
                        program.Kill();
                    }
                    var screen = reading.Result;
                    // Skipping every onboarding page ends the onboarding on the home screen's tabs.
                    var after = screen;
                    for (var page = 0; page < 3; page++)
                    {
                        program.StandardInput.WriteLine("tap " + Strings.SkipUpgradeText);
                        var next = Task.Run(() => ReadScreen(program.StandardOutput));
                        after = next.Wait(60000) ? next.Result : new List<string>();
                    }
                    program.StandardInput.WriteLine("quit");
                    Assert.True(program.WaitForExit(30000));

                    Assert.Contains(Strings.OnboardingInfoFindSong, screen);
                    Assert.Contains(Strings.NextButtonText.ToUpper(), screen);
                    Assert.True(server.Galaxie.NavigationEvents > 0);
                    Assert.Contains(Strings.MyKaraokeTitle, after);
                }
            }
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
