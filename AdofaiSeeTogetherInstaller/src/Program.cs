using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace AdofaiSeeTogetherInstaller
{
    internal static class Program
    {
        private const string GameFolderName = "A Dance of Fire and Ice";
        private const string ModId = "RealtimeHub";
        /// <summary>
        /// Read once at type initialization; every later branch on silent mode sees the same value,
        /// so the flag cannot change mid-run.
        /// </summary>
        private static readonly bool Silent = HasArgument("--silent");

        [STAThread]
        private static int Main()
        {
            if (!Silent)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }

            try
            {
                Install();
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                // In silent mode no elevation is attempted; exit code 5 lets a calling script tell
                // an access failure apart from other errors, which return 1.
                if (Silent)
                {
                    return 5;
                }

                // The elevated copy is started without the original arguments, so it always runs
                // interactively. This process then exits with 0 even though nothing was installed.
                RestartAsAdministrator();
                return 0;
            }
            catch (Exception exception)
            {
                if (Silent)
                {
                    Console.Error.WriteLine(exception.Message);
                    return 1;
                }

                MessageBox.Show(
                    exception.Message,
                    "ADOFAI Seethrough",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return 1;
            }
        }

        private static void Install()
        {
            // The payload is expected in a "RealtimeHub" folder next to the executable, not under
            // the working directory.
            string packageRoot = AppDomain.CurrentDomain.BaseDirectory;
            string sourceDir = Path.Combine(packageRoot, ModId);
            RequireFile(Path.Combine(sourceDir, "RealtimeHub.dll"), "The installer payload is incomplete. Download the ZIP again.");
            RequireFile(Path.Combine(sourceDir, "Info.json"), "The installer payload is incomplete. Download the ZIP again.");
            RequireFile(Path.Combine(sourceDir, "LICENSE.txt"), "The installer payload is incomplete. Download the ZIP again.");

            // Checked before any file is touched, because the game holding the mod DLL open would
            // make the copy fail halfway.
            if (IsGameRunning())
            {
                throw new InvalidOperationException("Quit A Dance of Fire and Ice before installing the mod.");
            }

            // An explicit --game-root wins over Steam discovery, but it is still validated below;
            // a bad value is not replaced by discovery, it fails.
            string gameRoot = GetArgumentValue("--game-root");
            if (string.IsNullOrWhiteSpace(gameRoot))
            {
                gameRoot = FindGameRoot();
            }
            if (gameRoot == null)
            {
                if (Silent)
                {
                    throw new InvalidOperationException("ADOFAI was not found.");
                }

                // Throws when the dialog is cancelled, so gameRoot is never null past this point.
                gameRoot = AskForGameRoot();
            }

            string managedRoot;
            if (!TryFindManagedRoot(gameRoot, out managedRoot))
            {
                throw new InvalidOperationException(
                    "That folder is not the Steam installation of A Dance of Fire and Ice. Choose the folder named \"A Dance of Fire and Ice\".");
            }

            string modLoaderDir = Path.Combine(managedRoot, "UnityModManager");
            RequireFile(
                Path.Combine(modLoaderDir, "UnityModManager.dll"),
                "Unity Mod Manager is not installed in this ADOFAI copy. Install Unity Mod Manager first, then run this installer again.");

            // Mods live under the game root, while the loader is looked up under the
            // *_Data\Managed folder.
            string modsDir = Path.Combine(gameRoot, "Mods");
            string targetDir = Path.Combine(modsDir, ModId);
            Directory.CreateDirectory(modsDir);

            string backup = null;
            // An existing install is moved aside rather than overwritten, so stale files from an
            // older version cannot mix with the new ones.
            if (Directory.Exists(targetDir))
            {
                backup = GetBackupPath(gameRoot);
                Directory.Move(targetDir, backup);
            }

            try
            {
                Directory.CreateDirectory(targetDir);
                File.Copy(Path.Combine(sourceDir, "RealtimeHub.dll"), Path.Combine(targetDir, "RealtimeHub.dll"), true);
                File.Copy(Path.Combine(sourceDir, "Info.json"), Path.Combine(targetDir, "Info.json"), true);
                File.Copy(Path.Combine(sourceDir, "LICENSE.txt"), Path.Combine(targetDir, "LICENSE.txt"), true);
            }
            catch
            {
                // Rollback order matters: the partial copy must be deleted before the backup can
                // be moved back to the same path.
                if (Directory.Exists(targetDir))
                {
                    Directory.Delete(targetDir, true);
                }
                if (backup != null && Directory.Exists(backup))
                {
                    Directory.Move(backup, targetDir);
                }
                throw;
            }

            // Runs only after the copy succeeded; a failure here is swallowed, so the files stay
            // installed even if the mod is not enabled.
            EnableMod(Path.Combine(modLoaderDir, "Params.xml"));

            if (!Silent)
            {
                MessageBox.Show(
                    "ADOFAI Seethrough was installed successfully.\n\nLaunch A Dance of Fire and Ice through Steam.",
                    "Installation complete",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private static string FindGameRoot()
        {
            // The first Steam root whose folder passes the Managed check wins; order comes from
            // FindSteamRoots.
            foreach (string steamRoot in FindSteamRoots())
            {
                string gameRoot = Path.Combine(steamRoot, "steamapps", "common", GameFolderName);
                string managedRoot;
                if (TryFindManagedRoot(gameRoot, out managedRoot))
                {
                    return gameRoot;
                }
            }

            return null;
        }

        private static IEnumerable<string> FindSteamRoots()
        {
            // Registry locations come first, then the default Program Files folders. Duplicates
            // are dropped case-insensitively, ignoring trailing separators.
            List<string> roots = new List<string>();
            AddSteamRegistryPath(roots, Registry.CurrentUser, @"Software\Valve\Steam", "SteamPath");
            AddSteamRegistryPath(roots, Registry.LocalMachine, @"SOFTWARE\WOW6432Node\Valve\Steam", "InstallPath");
            AddSteamRegistryPath(roots, Registry.LocalMachine, @"SOFTWARE\Valve\Steam", "InstallPath");
            AddUnique(roots, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Steam"));
            AddUnique(roots, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Steam"));

            // Library folders are appended to a copy so the loop can iterate over the original
            // list while new entries are added.
            List<string> candidates = new List<string>(roots);
            foreach (string root in roots)
            {
                string libraryFile = Path.Combine(root, "steamapps", "libraryfolders.vdf");
                if (!File.Exists(libraryFile))
                {
                    continue;
                }

                try
                {
                    string contents = File.ReadAllText(libraryFile);
                    // Pulls every "path" value out of libraryfolders.vdf, e.g. "path"
                    // "D:\\SteamLibrary" becomes D:\SteamLibrary once the doubled backslashes are
                    // collapsed. An unreadable file is skipped.
                    foreach (Match match in Regex.Matches(contents, @"\""path\""\s+\""([^\""]+)\""", RegexOptions.IgnoreCase))
                    {
                        AddUnique(candidates, match.Groups[1].Value.Replace(@"\\", @"\"));
                    }
                }
                catch
                {
                }
            }

            return candidates;
        }

        private static void AddSteamRegistryPath(List<string> paths, RegistryKey hive, string keyPath, string valueName)
        {
            try
            {
                using (RegistryKey key = hive.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        // A missing value, or one that is not a string, yields null, which
                        // AddUnique ignores.
                        AddUnique(paths, key.GetValue(valueName) as string);
                    }
                }
            }
            catch
            {
            }
        }

        private static void AddUnique(List<string> paths, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // "C:\Steam\" and "c:\steam" normalize to the same entry under the ordinal ignore-case
            // comparison.
            string normalized = path.Trim().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!paths.Exists(delegate(string existing)
            {
                return string.Equals(existing, normalized, StringComparison.OrdinalIgnoreCase);
            }))
            {
                paths.Add(normalized);
            }
        }

        private static string AskForGameRoot()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Choose the Steam folder named \"A Dance of Fire and Ice\".";
                dialog.ShowNewFolderButton = false;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    throw new InvalidOperationException("Installation was cancelled.");
                }

                return dialog.SelectedPath;
            }
        }

        /// <summary>
        /// A folder counts as the game when any top-level *_Data folder holds
        /// Managed\Assembly-CSharp.dll. Enumeration errors are treated as "not found".
        /// </summary>
        private static bool TryFindManagedRoot(string gameRoot, out string managedRoot)
        {
            managedRoot = null;
            if (string.IsNullOrWhiteSpace(gameRoot) || !Directory.Exists(gameRoot))
            {
                return false;
            }

            try
            {
                foreach (string dataDir in Directory.GetDirectories(
                    gameRoot,
                    "*_Data",
                    SearchOption.TopDirectoryOnly))
                {
                    string managed = Path.Combine(dataDir, "Managed");
                    if (File.Exists(Path.Combine(managed, "Assembly-CSharp.dll")))
                    {
                        managedRoot = managed;
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        private static bool IsGameRunning()
        {
            try
            {
                foreach (Process process in Process.GetProcesses())
                {
                    // Spaces are removed so that both "A Dance of Fire and Ice" and
                    // "ADanceOfFireAndIce" match. A failure to list processes is treated as the
                    // game not running.
                    string name = process.ProcessName.Replace(" ", string.Empty);
                    if (name.IndexOf("ADanceOfFireAndIce", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        private static string GetBackupPath(string gameRoot)
        {
            string backupRoot = Path.Combine(gameRoot, "ADOFAI Seethrough Backups");
            Directory.CreateDirectory(backupRoot);
            // Uses local time to the second. A second run within the same second gets the suffix
            // "-2", "-3" and so on, so earlier backups are never overwritten.
            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
            string candidate = Path.Combine(backupRoot, "RealtimeHub.backup." + stamp);
            int counter = 2;
            while (Directory.Exists(candidate))
            {
                candidate = Path.Combine(backupRoot, "RealtimeHub.backup." + stamp + "-" + counter);
                counter++;
            }
            return candidate;
        }

        private static void RestartAsAdministrator()
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Application.ExecutablePath;
                startInfo.UseShellExecute = true;
                // The "runas" verb requires UseShellExecute and triggers the UAC prompt.
                startInfo.Verb = "runas";
                startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Process.Start(startInfo);
            }
            catch (Win32Exception exception)
            {
                // 1223 is the error Windows returns when the user declines the UAC prompt; that
                // case exits quietly instead of showing an error.
                if (exception.NativeErrorCode != 1223)
                {
                    MessageBox.Show(
                        "Windows could not request administrator access.\n\n" + exception.Message,
                        "ADOFAI Seethrough",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        private static void EnableMod(string paramsPath)
        {
            // A missing Params.xml is left alone; the loader is not given a new settings file.
            if (!File.Exists(paramsPath))
            {
                return;
            }

            try
            {
                XmlDocument document = new XmlDocument();
                // External entities and DTDs are not resolved while loading the settings file.
                document.XmlResolver = null;
                document.Load(paramsPath);

                XmlNode hotkey = document.SelectSingleNode("/Param/Hotkey/keyCode");
                // Only a hotkey explicitly set to "None" is changed, to F10; any key the user
                // chose is kept.
                if (hotkey != null && string.Equals(hotkey.InnerText, "None", StringComparison.OrdinalIgnoreCase))
                {
                    hotkey.InnerText = "F10";
                }

                // Only an existing entry for this mod is enabled; no entry is created when none is
                // present.
                XmlElement modParams = document.SelectSingleNode("/Param/ModParams/Mod[@Id='RealtimeHub']") as XmlElement;
                if (modParams != null)
                {
                    modParams.SetAttribute("Enabled", "true");
                }

                document.Save(paramsPath);
            }
            catch
            {
            }
        }

        private static void RequireFile(string path, string error)
        {
            if (!File.Exists(path))
            {
                throw new InvalidOperationException(error);
            }
        }

        private static bool HasArgument(string expected)
        {
            foreach (string value in Environment.GetCommandLineArgs())
            {
                if (string.Equals(value, expected, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        private static string GetArgumentValue(string name)
        {
            string[] args = Environment.GetCommandLineArgs();
            // Stops one short of the end so a trailing "--game-root" with no value returns null
            // instead of indexing past the array.
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (string.Equals(args[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return args[i + 1];
                }
            }

            return null;
        }
    }
}
