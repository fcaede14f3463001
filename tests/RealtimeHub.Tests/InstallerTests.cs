/*
 * Checks the installer end to end: each test builds a fake game folder with MakeGame, runs the
 * copied installer through Run, and asserts on its exit code, its standard error and the files
 * left behind. The constructor copies the built installer and its payload into a fresh temp root,
 * and Dispose deletes that root, so tests share nothing on disk. The cases cover a plain install
 * with its Params.xml edits, finding the game through the Steam library that the registry's
 * SteamPath leads to, backups on reinstall, and refusals that must leave the game folder exactly
 * as Snapshot saw it before.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml;
using Xunit;

namespace RealtimeHub.Tests
{
    /// <summary>
    /// Runs the built installer as a separate Mono process in silent mode, against game folders made
    /// in a per-test temp folder. HOME and MONO_REGISTRY_PATH point into that folder, so the child's
    /// Registry.CurrentUser and Registry.LocalMachine hold only what a test writes there.
    /// </summary>
    public sealed class InstallerTests : IDisposable
    {
        /// <summary>
        /// The payload files are copied beside the installer in the constructor and compared byte
        /// for byte after an install. The payload fault deletes Info.json from this set to make the
        /// payload incomplete.
        /// </summary>
        private static readonly string[] PayloadFiles = { "RealtimeHub.dll", "Info.json", "LICENSE.txt" };
        /// <summary>
        /// The folder under the game root that a reinstall moves the previous install into, as the
        /// reinstall test asserts.
        /// </summary>
        private const string Backups = "ADOFAI Seethrough Backups";
        /// <summary>
        /// The backup folder suffix has one-second resolution, so two runs in the same second would
        /// share a name. The reinstall test forces that case by creating every nearby name in
        /// advance.
        /// </summary>
        private const string StampFormat = "yyyyMMdd-HHmmss";

        /// <summary>
        /// A GUID in the N format (32 hex digits, no dashes) keeps roots apart. xUnit makes a new
        /// instance for each test case, so each case gets its own root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "installer-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string app;
        private readonly string payload;

        public InstallerTests()
        {
            // CodeBase is a file URI and LocalPath turns it into a path. The installer folder
            // beside the test assembly must hold the built exe and a RealtimeHub subfolder with
            // the payload, or the copies below throw.
            string built = Path.Combine(Path.GetDirectoryName(new Uri(typeof(InstallerTests).Assembly.CodeBase).LocalPath), "installer");
            app = Path.Combine(root, "app");
            payload = Path.Combine(app, "RealtimeHub");
            // The payload sits in a RealtimeHub folder beside the copied exe. The installer reads
            // it from here: when the payload fault removes a file here, the installer reports an
            // incomplete payload.
            Directory.CreateDirectory(payload);
            // Created up front because Run points the child's HOME here, and the Steam test writes
            // a registry file beneath it.
            Directory.CreateDirectory(Path.Combine(root, "home"));
            File.Copy(Path.Combine(built, "AdofaiSeeTogetherInstaller.exe"), Path.Combine(app, "AdofaiSeeTogetherInstaller.exe"));
            foreach (string file in PayloadFiles)
            {
                File.Copy(Path.Combine(built, "RealtimeHub", file), Path.Combine(payload, file));
            }
        }

        public void Dispose()
        {
            // Recursively deletes everything the test and the installer made under the temp root.
            Directory.Delete(root, true);
        }

        [Theory]
        [InlineData("None", "F10")]
        [InlineData("F5", "F5")]
        public void InstallCopiesPayloadAndEnablesMod(string hotkey, string expectedHotkey)
        {
            string game = MakeGame(Path.Combine(root, "game"), hotkey);

            // Item1 is the installer's exit code: 0 means success here, and 1 means a refusal, as
            // RefusesWithoutChangingAnything expects.
            Assert.Equal(0, Run("--game-root", game).Item1);

            foreach (string file in PayloadFiles)
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(payload, file)), File.ReadAllBytes(Path.Combine(game, "Mods", "RealtimeHub", file)));
            }
            XmlDocument settings = new XmlDocument();
            settings.Load(ParamsPath(game));
            // Per the data rows, a hotkey of None comes out as F10, while a key that is already
            // set, such as F5, is kept.
            Assert.Equal(expectedHotkey, settings.SelectSingleNode("/Param/Hotkey/keyCode").InnerText);
            // Only the mod's own entry is switched on; OtherMod must stay disabled.
            Assert.Equal("true", settings.SelectSingleNode("/Param/ModParams/Mod[@Id='RealtimeHub']/@Enabled").Value);
            Assert.Equal("false", settings.SelectSingleNode("/Param/ModParams/Mod[@Id='OtherMod']/@Enabled").Value);
        }

        [Fact]
        public void FindsGameInSteamLibraryListedByRegistrySteamRoot()
        {
            string steamRoot = Path.Combine(root, "steam-root");
            string library = Path.Combine(root, "library");
            // The game lives in the second library, not under the Steam root, whose common folder
            // exists but stays empty. The install can only succeed if the installer reads the
            // library list.
            string game = MakeGame(Path.Combine(library, "steamapps", "common", "A Dance of Fire and Ice"), "None");
            Directory.CreateDirectory(Path.Combine(steamRoot, "steamapps", "common"));
            // The library list is in Steam's text key-value format, with entry 0 for the Steam
            // root and entry 1 for the extra library.
            File.WriteAllText(
                Path.Combine(steamRoot, "steamapps", "libraryfolders.vdf"),
                "\"libraryfolders\"\n{\n\t\"0\"\n\t{\n\t\t\"path\"\t\t\"" + steamRoot + "\"\n\t}\n\t\"1\"\n\t{\n\t\t\"path\"\t\t\"" + library + "\"\n\t}\n}\n");
            // Mono keeps HKEY_CURRENT_USER under $HOME/.mono/registry/CurrentUser, one lower-cased
            // folder per key, with the values in this format (as Mono itself writes them).
            string key = Path.Combine(root, "home", ".mono", "registry", "CurrentUser", "software", "valve", "steam");
            Directory.CreateDirectory(key);
            File.WriteAllText(
                Path.Combine(key, "values.xml"),
                "<values>\n<value name=\"SteamPath\"\ntype=\"string\">" + SecurityElement.Escape(steamRoot) + "</value>\n</values>");

            // No --game-root is given, so the installer has to locate the game itself.
            Assert.Equal(0, Run().Item1);

            Assert.True(File.Exists(Path.Combine(game, "Mods", "RealtimeHub", "RealtimeHub.dll")));
            // Fails if the installer created a game folder under the Steam root instead of using
            // the copy in the library.
            Assert.False(Directory.Exists(Path.Combine(steamRoot, "steamapps", "common", "A Dance of Fire and Ice")));
        }

        [Fact]
        public void ReinstallMovesOldInstallToTimestampedBackup()
        {
            string game = MakeGame(Path.Combine(root, "game"), "None");
            string backups = Path.Combine(game, Backups);
            Assert.Equal(0, Run("--game-root", game).Item1);

            // A marker file that is not part of the payload, used to tell which install ended up
            // in the backup.
            File.WriteAllText(Path.Combine(game, "Mods", "RealtimeHub", "first.txt"), "");
            // Stamps have one-second resolution, so the window is widened by a second on each
            // side: a run at 12:00:00.8 that is stamped 12:00:00 still passes.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Assert.Equal(0, Run("--game-root", game).Item1);
            DateTime after = DateTime.Now.AddSeconds(1);

            // The first install had nothing to back up, so the second one must have made exactly
            // one backup folder.
            string first = Path.GetFileName(Assert.Single(Directory.GetDirectories(backups)));
            Assert.StartsWith("RealtimeHub.backup.", first);
            DateTime stamp = DateTime.ParseExact(first.Substring("RealtimeHub.backup.".Length), StampFormat, CultureInfo.InvariantCulture);
            Assert.InRange(stamp, before, after);
            Assert.True(File.Exists(Path.Combine(backups, first, "first.txt")));
            // The old folder was moved, not merged: the marker is gone from the live install,
            // while a fresh RealtimeHub.dll is present.
            Assert.False(File.Exists(Path.Combine(game, "Mods", "RealtimeHub", "first.txt")));
            Assert.True(File.Exists(Path.Combine(game, "Mods", "RealtimeHub", "RealtimeHub.dll")));

            // Every second the next run can stamp already has a backup, so it must take the "-2" name.
            File.WriteAllText(Path.Combine(game, "Mods", "RealtimeHub", "second.txt"), "");
            DateTime now = DateTime.Now;
            // Offsets -1 through 58 name every second from one second before now to 58 seconds
            // after. Any stamp the next run takes within that minute is therefore already in use.
            string[] taken = Enumerable.Range(-1, 60)
                .Select(offset => Path.Combine(backups, "RealtimeHub.backup." + now.AddSeconds(offset).ToString(StampFormat, CultureInfo.InvariantCulture)))
                .ToArray();
            foreach (string path in taken)
            {
                Directory.CreateDirectory(path);
            }
            Assert.Equal(0, Run("--game-root", game).Item1);

            // Once the made-in-advance names and the first backup are removed, exactly one new
            // folder must be left. Assert.Single with a predicate fails unless exactly one entry
            // matches.
            string second = Assert.Single(Directory.GetDirectories(backups).Except(taken), path => Path.GetFileName(path) != first);
            // The new folder must be one of the taken names with -2 appended, such as
            // RealtimeHub.backup.<stamp>-2.
            Assert.Contains(second, taken.Select(path => path + "-2"));
            Assert.True(File.Exists(Path.Combine(second, "second.txt")));
            // The made-in-advance folders, apart from the first backup, must stay empty, which
            // shows the installer did not write into a name already in use.
            Assert.All(taken.Where(path => Path.GetFileName(path) != first), path => Assert.Empty(Directory.GetFileSystemEntries(path)));
        }

        [Theory]
        [InlineData("payload", "The installer payload is incomplete.")]
        [InlineData("not-game", "That folder is not the Steam installation of A Dance of Fire and Ice.")]
        [InlineData("no-loader", "Unity Mod Manager is not installed in this ADOFAI copy.")]
        [InlineData("not-found", "ADOFAI was not found.")]
        [InlineData("running", "Quit A Dance of Fire and Ice before installing the mod.")]
        public void RefusesWithoutChangingAnything(string fault, string message)
        {
            string game = MakeGame(Path.Combine(root, "game"), "None");
            // Each fault except running and not-found damages either this Managed folder or the
            // payload, and does so before the snapshot is taken.
            string managed = Path.Combine(game, "X_Data", "Managed");
            if (fault == "payload")
            {
                File.Delete(Path.Combine(payload, "Info.json"));
            }
            else if (fault == "not-game")
            {
                File.Delete(Path.Combine(managed, "Assembly-CSharp.dll"));
            }
            else if (fault == "no-loader")
            {
                File.Delete(Path.Combine(managed, "UnityModManager", "UnityModManager.dll"));
            }
            // Taken after the fault is set up, so only changes made by the installer count.
            string before = Snapshot(game);
            Process running = null;
            if (fault == "running")
            {
                // A process named as the game, as the installer looks for it.
                string fake = Path.Combine(root, "ADanceOfFireAndIce");
                // The copy of /bin/sleep runs for 60 seconds under the game's name. It lives in
                // the temp root, so Dispose removes it.
                File.Copy("/bin/sleep", fake);
                running = Process.Start(fake, "60");
            }

            // The not-found case passes no --game-root. With the empty temp HOME registry and
            // working directory, there is nowhere for the installer to find the game.
            Tuple<int, string> result = fault == "not-found" ? Run() : Run("--game-root", game);
            // Killed at once so the sleeping process does not outlive the test.
            if (running != null) running.Kill();

            // Every refusal exits with 1 and puts its message on standard error, which Run
            // returns.
            Assert.Equal(1, result.Item1);
            Assert.Contains(message, result.Item2);
            // The whole tree, including file contents, must match the earlier snapshot.
            Assert.Equal(before, Snapshot(game));
        }

        private static string MakeGame(string game, string hotkey)
        {
            // Builds the folder layout the installer checks. The marker DLLs are empty because
            // only their presence matters to these tests.
            string loader = Path.Combine(game, "X_Data", "Managed", "UnityModManager");
            Directory.CreateDirectory(loader);
            File.WriteAllText(Path.Combine(game, "X_Data", "Managed", "Assembly-CSharp.dll"), "");
            File.WriteAllText(Path.Combine(loader, "UnityModManager.dll"), "");
            // Both mods start disabled, so the install tests can see which one the installer
            // switched on. The hotkey text is written as given, such as None or F5.
            File.WriteAllText(
                Path.Combine(loader, "Params.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Param>\n  <Hotkey>\n    <keyCode>" + hotkey + "</keyCode>\n  </Hotkey>\n"
                + "  <ModParams>\n    <Mod Id=\"OtherMod\" Enabled=\"false\" />\n    <Mod Id=\"RealtimeHub\" Enabled=\"false\" />\n  </ModParams>\n</Param>\n");
            return game;
        }

        private static string ParamsPath(string game)
        {
            return Path.Combine(game, "X_Data", "Managed", "UnityModManager", "Params.xml");
        }

        private static string Snapshot(string dir)
        {
            // Gives one line per entry, sorted ordinally so the order is stable. Files end with a
            // space and their Base64 contents, and folders end with a slash, so any added, removed
            // or changed entry alters the string.
            return string.Join("\n", Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories)
                .OrderBy(path => path, StringComparer.Ordinal)
                .Select(path => path + (File.Exists(path) ? " " + Convert.ToBase64String(File.ReadAllBytes(path)) : "/")));
        }

        /// <summary>Runs the copied installer with --silent; returns its exit code and standard error.</summary>
        private Tuple<int, string> Run(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono");
            // The exe path and each argument are wrapped in double quotes, with --silent always
            // first, giving for example "…/AdofaiSeeTogetherInstaller.exe" "--silent"
            // "--game-root" "…/game".
            start.Arguments = string.Join(" ", new[] { Path.Combine(app, "AdofaiSeeTogetherInstaller.exe"), "--silent" }.Concat(args).Select(arg => "\"" + arg + "\""));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            // Mono yields "" for the Program Files folders, so the installer also probes "Steam"
            // relative to the working directory; the temp root holds no such folder.
            start.WorkingDirectory = root;
            start.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "home", "machine-registry");
            // Without DISPLAY, the child has no X display to open windows on.
            start.EnvironmentVariables.Remove("DISPLAY");
            using (Process process = Process.Start(start))
            {
                // Standard output is read in the background while standard error is read to its
                // end here. Reading both pipes at once keeps either one from filling up and
                // stalling the child.
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                // The 60-second limit starts once standard error has closed. A child still running
                // at the limit is killed, and the test fails with a timeout.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("The installer did not exit.");
                }
                // Standard output is only drained, not returned; the tuple holds the exit code and
                // standard error.
                output.Wait();
                return Tuple.Create(process.ExitCode, error);
            }
        }
    }
}
