/*
 * Starts example processes of the program with chosen launch arguments and checks, from their
 * printed output, status lines and written files, what each flag turns on. Every process gets this
 * instance's own temp folder as TMPDIR, so its screenshots land where Shot expects them and
 * Dispose can remove them all. Start records each process before waiting for its readiness line,
 * so Dispose ends it even if that wait fails. Dispose ends every process before it deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Localization;
using Xunit;
using Xunit.Abstractions;

namespace RealtimeHub.Tests
{
    /// <summary>Main's launch flags and app identifiers, in example processes started with them.</summary>
    public class LaunchFlagTests : IDisposable
    {
        private readonly ITestOutputHelper output;
        /// <summary>
        /// A GUID in "N" format is 32 hex digits with no dashes, so each test instance gets its own
        /// folder and parallel runs never share screenshots.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "launch-flag-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can end every process a test started, including one whose readiness wait
        /// failed.
        /// </summary>
        private readonly List<ExampleProcess> processes = new List<ExampleProcess>();

        public LaunchFlagTests(ITestOutputHelper output)
        {
            this.output = output;
            // Created before any process starts, because Start hands this path to the process as
            // TMPDIR.
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            foreach (ExampleProcess process in processes) process.Dispose();
            // Recursive delete removes the screenshots together with the folder; it runs after the
            // loop so no process is still writing into it.
            Directory.Delete(temp, true);
        }

        [Fact]
        public void TheSameLevelRunEntersTheLevelStartsAutoplayAndTakesTheScreenshots()
        {
            // Both runs share the first argument and differ only in the second; later, process ==
            // first picks player one's screenshot names.
            ExampleProcess first = Start(StringTable.StringAt5(), StringTable.StringAt10());
            ExampleProcess second = Start(StringTable.StringAt5(), StringTable.StringAt12());

            foreach (ExampleProcess process in new[] { first, second })
            {
                process.WaitFor(StringTable.StringAt18());
                process.WaitFor(StringTable.StringAt20());
                process.WaitFor(StringTable.StringAt21());
                process.WaitFor(StringTable.StringAt30(), 0, 40);
                // Waits for the output line naming this role's third numbered screenshot, which
                // comes from Shot(playerOne, "3").
                process.WaitFor(StringTable.StringAt29() + Shot(process == first, "3"), 0, 40);
                output.WriteLine(process.Output);
                // Output is split on '\n' and only lines with the autoplay marker are kept, so
                // Assert.Single fails if autoplay was logged twice or not at all.
                string[] autoplay = process.Output.Split('\n').Where(line => line.Contains(StringTable.StringAt21())).ToArray();
                Assert.Single(autoplay);
                Assert.Contains(StringTable.StringAt22() + "True", autoplay[0]);
                // In the level, as in level select, both planet labels stand beside the ghosts.
                List<string> status = process.Status();
                Assert.Contains("gui: " + StringTable.StringAt39(), status);
                Assert.Contains("gui: " + StringTable.StringAt40(), status);
                Assert.Contains(status, line => line.StartsWith("ghost "));
            }
            foreach (bool playerOne in new[] { true, false })
            {
                // For each role, numbers 1, 2 and 3 give the numbered shots, and the empty string
                // gives the result shot. The path is also passed as the failure message, so a
                // failure names the missing file.
                foreach (string number in new[] { "1", "2", "3", string.Empty }) Assert.True(File.Exists(Shot(playerOne, number)), Shot(playerOne, number));
            }
        }

        [Theory]
        [InlineData("automatic-test flag", "closed", false)]
        [InlineData("local-player identifier", "open", true)]
        [InlineData("neither", "open", true)]
        public void TheWindowAndTheStatusBoxFollowTheFlags(string given, string window, bool statusBox)
        {
            // With no flag there is no log line to wait for, so null skips the wait below and
            // turns on the two DoesNotContain checks at the end.
            string expectedLog = given == "neither" ? null : given == "automatic-test flag" ? StringTable.StringAt34() : StringTable.StringAt36();
            ExampleProcess process = given == "neither" ? Start() : given == "automatic-test flag" ? Start(StringTable.StringAt6()) : Start("--identifier", StringTable.StringAt2());
            if (expectedLog != null) process.WaitFor(expectedLog);
            List<string> status = process.Status();

            // The window state is read from the last status line only, so an earlier "window:"
            // line does not count.
            Assert.Equal("window: " + window, status[status.Count - 1]);
            Assert.Equal(statusBox, status.Contains("gui: " + StringTable.StringAt64()));
            if (expectedLog == null) Assert.DoesNotContain(StringTable.StringAt34(), process.Output);
            if (expectedLog == null) Assert.DoesNotContain(StringTable.StringAt36(), process.Output);
        }

        /// <summary>Where Main writes a role's numbered screenshot, or its result screenshot for an empty number.</summary>
        private string Shot(bool playerOne, string number)
        {
            string name = playerOne ? StringTable.StringAt24() : StringTable.StringAt25();
            // For number "3" the suffix is StringAt27 + "3". For the empty string there is no
            // suffix, which gives the result screenshot's name.
            string suffix = number.Length > 0 ? StringTable.StringAt27() + number : string.Empty;
            return Path.Combine(temp, StringTable.StringAt26() + name + suffix + StringTable.StringAt28());
        }

        private ExampleProcess Start(params string[] arguments)
        {
            // The trailing slash is added because the path is joined as a directory prefix.
            ExampleProcess process = new ExampleProcess(new Dictionary<string, string> { { "TMPDIR", temp + "/" } }, arguments);
            processes.Add(process);
            // Waiting for the readiness line means no test reads status or output from a process
            // that is still starting.
            process.WaitFor(StringTable.StringAt15());
            return process;
        }
    }
}
