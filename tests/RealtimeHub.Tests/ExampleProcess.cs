/*
 * Runs the example program under mono with quoted arguments and extra environment variables, and
 * gathers its standard output and standard error into one list of lines that the reader threads
 * share under a lock. Tests drive it by writing commands to standard input with Send and then
 * polling that list with WaitFor. WaitFor checks every 50 ms from a start index until a deadline,
 * then throws with all the output so far. Status records the list length before it sends status,
 * so only that command's reply is returned. Dispose asks the program to quit and kills it if it
 * has not exited within five seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace RealtimeHub.Tests
{
    /// <summary>The example host started as its README starts it, under mono, driven on standard input.</summary>
    internal sealed class ExampleProcess : IDisposable
    {
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public ExampleProcess(IDictionary<string, string> environment, params string[] arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example", "RealtimeHub.Example.exe");
            // Each argument is wrapped in double quotes, so the arguments 'a' and 'b c' give
            // "…/RealtimeHub.Example.exe" "a" "b c", and 'b c' stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"" + string.Concat(arguments.Select(argument => " \"" + argument + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            foreach (KeyValuePair<string, string> pair in environment) info.EnvironmentVariables[pair.Key] = pair.Value;
            process = Process.Start(info);
            // These handlers run on other threads, hence the lock. A null Data marks the end of a
            // stream and is not stored. Lines from both streams go into the one list in the order
            // they arrive.
            process.OutputDataReceived += (sender, line) => { if (line.Data != null) lock (lines) lines.Add(line.Data); };
            process.ErrorDataReceived += (sender, line) => { if (line.Data != null) lock (lines) lines.Add(line.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Output
        {
            get { lock (lines) return string.Join(Environment.NewLine, lines); }
        }

        /// <summary>Sends status and returns its lines: what was printed from now up to its last line, the window's state.</summary>
        public List<string> Status()
        {
            int from;
            // The count is taken before the command is sent, so no reply line can land before
            // from, and lines printed earlier are never matched.
            lock (lines) from = lines.Count;
            Send("status");
            int last = WaitFor("window: ", from);
            lock (lines) return lines.GetRange(from, last - from + 1);
        }

        public void Send(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
        }

        /// <summary>Waits for an output line that holds the text, counting from line <paramref name="from"/>; returns its index.</summary>
        public int WaitFor(string text, int from = 0, int seconds = 20)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < deadline)
            {
                lock (lines)
                {
                    for (int index = from; index < lines.Count; index++) if (lines[index].Contains(text)) return index;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("No line with \"" + text + "\" in:" + Environment.NewLine + Output);
        }

        public void Dispose()
        {
            try
            {
                Send("quit");
                if (!process.WaitForExit(5000)) process.Kill();
            }
            catch (Exception)
            {
                // Reached when writing quit or waiting fails, for example if the program has
                // already exited and closed its input. It is then killed only if it is still
                // running.
                if (!process.HasExited) process.Kill();
            }
            process.Dispose();
        }
    }
}
