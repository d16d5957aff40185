// Stands in for the Android host (the phone): the console program that starts the app on a data folder and reads the
// user's commands from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Host
{
    public static class Program
    {
        public const string Commands = "show | tap <view> | tap \"notification <id>\" | hold <view> | pull <view> | type <view> <text> | field <name> <value> | submit [<button>] | back | device <camera|video|gallery|microphone|barcode|location> <value> | network <wifi|mobile|off> | run [<minutes>] | wait [<seconds>] | open <url> | reboot | quit";

        public static int Main(string[] args)
        {
            if (args.Length != 1 && (args.Length != 2 || args[1] != Booted))
            {
                Console.Error.WriteLine("usage: Host <data folder>");
                Console.Error.WriteLine("commands: " + Commands);
                return 2;
            }

            var phone = new Phone(args[0], Assembly.Load("010_CoreLibrary"));
            var input = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    input.Add(line);
                }

                input.CompleteAdding();
            }) { IsBackground = true };

            try
            {
                phone.Start(args.Length == 2);
                Console.WriteLine(phone.Execute("show"));
                reader.Start();
                while (!input.IsCompleted)
                {
                    if (input.TryTake(out var line, 50))
                    {
                        if (line.Trim() == "quit")
                        {
                            break;
                        }

                        if (line.Trim() == "reboot")
                        {
                            return Reboot(args[0], input);
                        }

                        var answer = phone.Execute(line);
                        if (answer.Length > 0)
                        {
                            Console.WriteLine(answer);
                        }
                    }
                    else
                    {
                        // The main thread keeps running while the user looks at the screen.
                        phone.Pump();
                        foreach (var message in phone.TakeMessages())
                        {
                            Console.WriteLine(message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The app stopped: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
                return 1;
            }

            return 0;
        }

        private const string Booted = "--booted";

        /// <summary>
        /// The phone restarts: this process ends with all the app held in memory (its activities, alarms and
        /// notifications), and a new one starts the app on the same data folder after the boot broadcast and
        /// takes the user's further commands.
        /// </summary>
        private static int Reboot(string dataFolder, BlockingCollection<string> input)
        {
            var start = new ProcessStartInfo(Environment.ProcessPath) { RedirectStandardInput = true };
            if (Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet")
            {
                start.ArgumentList.Add(typeof(Program).Assembly.Location);
            }

            start.ArgumentList.Add(dataFolder);
            start.ArgumentList.Add(Booted);
            using (var phone = Process.Start(start))
            {
                try
                {
                    foreach (var line in input.GetConsumingEnumerable())
                    {
                        phone.StandardInput.WriteLine(line);
                    }

                    phone.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The new run ended (quit) before all the input was handed on.
                }

                phone.WaitForExit();
                return phone.ExitCode;
            }
        }
    }
}
