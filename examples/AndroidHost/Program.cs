using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.OS;

namespace AndroidHost
{
    /// <summary>
    /// The app's start: runs the backend stand-in unless one answers on the port (argument or
    /// GALAXIE_SERVER_PORT, else a free port), starts the app (with the link given after the port,
    /// if any) and shows its screen as text. Reads "tap TEXT", "type TEXT", "back", "link URL",
    /// "push TITLE | BODY | KEY=VALUE;...", "screen" and "quit" from standard input; the main looper
    /// keeps running while it waits for them. The screen goes to standard output, the app's own
    /// log to standard error.
    /// </summary>
    public static class Program
    {
        private static System.IO.TextWriter Screen;

        public static int Main(string[] args)
        {
            var portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GALAXIE_SERVER_PORT");
            var port = 0;
            if (!string.IsNullOrEmpty(portText) && !int.TryParse(portText, out port) || args.Length > 2)
            {
                Console.Error.WriteLine("Usage: AndroidHost [port [link]]");
                return 2;
            }
            Screen = Console.Out;
            Console.SetOut(Console.Error);
            var serverUrl = Host.EnsureServer(port, out var server);
            Screen.WriteLine("backend " + serverUrl);

            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string read;
                while ((read = Console.ReadLine()) != null) lines.Add(read);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            var host = Host.Start(serverUrl, args.Length > 1 ? args[1] : null);
            host.SettleUntilShown();
            Print(host);
            while (!lines.IsCompleted)
            {
                if (!lines.TryTake(out var line, 10))
                {
                    if (Looper.PumpMain() > 0) host.DrawFrame();
                    continue;
                }
                line = line.Trim();
                var space = line.IndexOf(' ');
                var command = space < 0 ? line : line.Substring(0, space);
                var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
                switch (command)
                {
                    case "tap":
                        if (!host.Tap(argument)) Screen.WriteLine("no such text: " + argument);
                        break;
                    case "type":
                        if (!host.Type(argument)) Screen.WriteLine("no text field");
                        break;
                    case "back":
                        host.Back();
                        break;
                    case "link":
                        host.Link(argument);
                        break;
                    case "push":
                        host.Push(argument);
                        break;
                    case "screen":
                        break;
                    case "quit":
                        server?.Dispose();
                        return 0;
                    case "":
                        continue;
                    default:
                        Screen.WriteLine("commands: tap TEXT, type TEXT, back, link URL, push TITLE | BODY | KEY=VALUE;..., screen, quit");
                        continue;
                }
                host.Settle();
                Print(host);
            }
            server?.Dispose();
            return 0;
        }

        private static void Print(Host host)
        {
            foreach (var opened in host.Opened())
            {
                Screen.WriteLine(opened);
            }
            Screen.WriteLine("---- screen");
            foreach (var text in host.ScreenTexts())
            {
                Screen.WriteLine(text);
            }
            Screen.WriteLine("----");
            Screen.Flush();
        }
    }
}
