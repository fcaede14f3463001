// Stand-in for Facepunch.Steamworks/Steam, not the real library. Keeps lobbies as files in a
// folder shared by the processes on this machine, so two processes see the same lobbies.
//
// Folder: STEAM_STANDIN_LOBBIES, or Path.GetTempPath()/steam-standin-lobbies when unset.
// One file per lobby, "lobby-<id>.txt", UTF-8, one entry per line, fields split by a tab:
//   steam-standin-lobby	1
//   id	<lobby id, decimal>
//   max	<member limit>
//   public	0|1
//   member	<Steam ID>	<name>        (one line per member, in joining order)
//   data	<key>	<value>             (one line per key)
// In names, keys and values a backslash, tab, CR and LF are written as \\ \t \r \n.
// Every read and every read-modify-write holds "lobby-<id>.txt.lock", created with
// FileMode.CreateNew (an exclusive open that fails while another process holds it; retried
// for up to 5 seconds, and removed if it is older than 10 seconds, left by a dead process),
// and opens the lobby file itself with FileShare.None.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Steamworks
{
    internal sealed class LobbyMember
    {
        public ulong Id;
        public string Name;
    }

    internal sealed class LobbyRecord
    {
        public ulong Id;
        public int MaxMembers;
        public bool Public;
        public readonly List<LobbyMember> Members = new List<LobbyMember>();
        public readonly SortedDictionary<string, string> Data = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public int IndexOfMember(ulong id)
        {
            for (int i = 0; i < Members.Count; i++)
            {
                if (Members[i].Id == id)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    internal enum LobbyChange
    {
        /// <summary>Nothing changed; the file is left as it is.</summary>
        Keep,

        /// <summary>The record changed and is written back.</summary>
        Write,

        /// <summary>The lobby file is deleted.</summary>
        Delete
    }

    internal enum LobbyUpdateResult
    {
        Done,
        Missing,
        Failed
    }

    internal static class LobbyStore
    {
        private const string FilePrefix = "lobby-";
        private const string FileSuffix = ".txt";
        private const string Header = "steam-standin-lobby";
        private static readonly TimeSpan LockTimeout = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan StaleLockAge = TimeSpan.FromSeconds(10);
        private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);
        private static readonly object Sync = new object();
        private static string folder;

        /// <summary>Called by SteamClient.Reload so the folder is read from the environment again.</summary>
        public static void ResetState()
        {
            lock (Sync)
            {
                folder = null;
            }
        }

        public static string Folder
        {
            get
            {
                lock (Sync)
                {
                    if (folder == null)
                    {
                        string configured = Environment.GetEnvironmentVariable("STEAM_STANDIN_LOBBIES");
                        folder = string.IsNullOrEmpty(configured)
                            ? Path.Combine(Path.GetTempPath(), "steam-standin-lobbies")
                            : configured;
                    }
                    return folder;
                }
            }
        }

        /// <summary>Writes a new lobby file under a fresh random id. Null when that fails.</summary>
        public static LobbyRecord Create(ulong owner, string ownerName, int maxMembers)
        {
            string dir = Folder;
            try
            {
                Directory.CreateDirectory(dir);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            for (int attempt = 0; attempt < 16; attempt++)
            {
                var record = new LobbyRecord
                {
                    Id = NewLobbyId(),
                    MaxMembers = maxMembers
                };
                record.Members.Add(new LobbyMember { Id = owner, Name = ownerName });
                string path = PathOf(record.Id);
                using (FileStream guard = AcquireLock(path))
                {
                    if (guard == null)
                    {
                        continue;
                    }
                    try
                    {
                        using (var stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                        {
                            byte[] bytes = Utf8.GetBytes(Format(record));
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        return record;
                    }
                    catch (IOException)
                    {
                        // The id is taken already: try another.
                    }
                    catch (UnauthorizedAccessException)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>Reads a lobby file. Null when it is missing or cannot be read.</summary>
        public static LobbyRecord Read(ulong id)
        {
            string path = PathOf(id);
            if (!File.Exists(path))
            {
                return null;
            }
            using (FileStream guard = AcquireLock(path))
            {
                if (guard == null)
                {
                    return null;
                }
                try
                {
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        return Parse(ReadAll(stream));
                    }
                }
                catch (IOException)
                {
                    return null;
                }
                catch (UnauthorizedAccessException)
                {
                    return null;
                }
            }
        }

        /// <summary>Reads, changes and writes back (or deletes) one lobby file under the lock.</summary>
        public static LobbyUpdateResult Update(ulong id, Func<LobbyRecord, LobbyChange> change)
        {
            string path = PathOf(id);
            if (!File.Exists(path))
            {
                return LobbyUpdateResult.Missing;
            }
            using (FileStream guard = AcquireLock(path))
            {
                if (guard == null)
                {
                    return LobbyUpdateResult.Failed;
                }
                LobbyChange outcome;
                try
                {
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        LobbyRecord record = Parse(ReadAll(stream));
                        if (record == null)
                        {
                            return LobbyUpdateResult.Failed;
                        }
                        outcome = change(record);
                        if (outcome == LobbyChange.Write)
                        {
                            byte[] bytes = Utf8.GetBytes(Format(record));
                            stream.Position = 0;
                            stream.SetLength(0);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    if (outcome == LobbyChange.Delete)
                    {
                        File.Delete(path);
                    }
                    return LobbyUpdateResult.Done;
                }
                catch (FileNotFoundException)
                {
                    return LobbyUpdateResult.Missing;
                }
                catch (IOException)
                {
                    return LobbyUpdateResult.Failed;
                }
                catch (UnauthorizedAccessException)
                {
                    return LobbyUpdateResult.Failed;
                }
            }
        }

        /// <summary>Reads every lobby file in the folder, ordered by id.</summary>
        public static List<LobbyRecord> ReadAll()
        {
            var records = new List<LobbyRecord>();
            string dir = Folder;
            string[] files;
            try
            {
                if (!Directory.Exists(dir))
                {
                    return records;
                }
                files = Directory.GetFiles(dir, FilePrefix + "*" + FileSuffix);
            }
            catch (IOException)
            {
                return records;
            }
            catch (UnauthorizedAccessException)
            {
                return records;
            }
            var ids = new List<ulong>();
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string middle = name.Substring(FilePrefix.Length, name.Length - FilePrefix.Length - FileSuffix.Length);
                ulong id;
                if (ulong.TryParse(middle, NumberStyles.None, CultureInfo.InvariantCulture, out id) && id != 0UL)
                {
                    ids.Add(id);
                }
            }
            ids.Sort();
            foreach (ulong id in ids)
            {
                LobbyRecord record = Read(id);
                if (record != null)
                {
                    records.Add(record);
                }
            }
            return records;
        }

        private static string PathOf(ulong id)
        {
            return Path.Combine(Folder, FilePrefix + id.ToString(CultureInfo.InvariantCulture) + FileSuffix);
        }

        private static ulong NewLobbyId()
        {
            // Lobby ids here are 0x0186 in the top 16 bits and 48 random bits below.
            var bytes = new byte[8];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(bytes);
            }
            ulong low = BitConverter.ToUInt64(bytes, 0) & 0x0000FFFFFFFFFFFFUL;
            if (low == 0UL)
            {
                low = 1UL;
            }
            return 0x0186000000000000UL | low;
        }

        private static FileStream AcquireLock(string path)
        {
            string lockPath = path + ".lock";
            DateTime deadline = DateTime.UtcNow + LockTimeout;
            while (true)
            {
                try
                {
                    return new FileStream(lockPath, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException)
                {
                    RemoveStaleLock(lockPath);
                }
                catch (UnauthorizedAccessException)
                {
                    // On Windows a lock file that is being deleted refuses access for a moment.
                }
                if (DateTime.UtcNow >= deadline)
                {
                    return null;
                }
                Thread.Sleep(5);
            }
        }

        private static void RemoveStaleLock(string lockPath)
        {
            try
            {
                if (File.Exists(lockPath) && DateTime.UtcNow - File.GetLastWriteTimeUtc(lockPath) > StaleLockAge)
                {
                    File.Delete(lockPath);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        private static string ReadAll(Stream stream)
        {
            using (var reader = new StreamReader(stream, Utf8, false, 4096, true))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Format(LobbyRecord record)
        {
            var text = new StringBuilder();
            text.Append(Header).Append("\t1\n");
            text.Append("id\t").Append(record.Id.ToString(CultureInfo.InvariantCulture)).Append('\n');
            text.Append("max\t").Append(record.MaxMembers.ToString(CultureInfo.InvariantCulture)).Append('\n');
            text.Append("public\t").Append(record.Public ? "1" : "0").Append('\n');
            foreach (LobbyMember member in record.Members)
            {
                text.Append("member\t").Append(member.Id.ToString(CultureInfo.InvariantCulture))
                    .Append('\t').Append(Escape(member.Name)).Append('\n');
            }
            foreach (KeyValuePair<string, string> entry in record.Data)
            {
                text.Append("data\t").Append(Escape(entry.Key)).Append('\t').Append(Escape(entry.Value)).Append('\n');
            }
            return text.ToString();
        }

        private static LobbyRecord Parse(string text)
        {
            string[] lines = text.Split('\n');
            if (lines.Length == 0 || !lines[0].StartsWith(Header + "\t", StringComparison.Ordinal))
            {
                return null;
            }
            var record = new LobbyRecord();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                if (fields.Length < 2)
                {
                    continue;
                }
                switch (fields[0])
                {
                    case "id":
                        ulong.TryParse(fields[1], NumberStyles.None, CultureInfo.InvariantCulture, out record.Id);
                        break;
                    case "max":
                        int.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out record.MaxMembers);
                        break;
                    case "public":
                        record.Public = fields[1] == "1";
                        break;
                    case "member":
                        ulong memberId;
                        if (fields.Length >= 3 && ulong.TryParse(fields[1], NumberStyles.None, CultureInfo.InvariantCulture, out memberId))
                        {
                            record.Members.Add(new LobbyMember { Id = memberId, Name = Unescape(fields[2]) });
                        }
                        break;
                    case "data":
                        if (fields.Length >= 3)
                        {
                            record.Data[Unescape(fields[1])] = Unescape(fields[2]);
                        }
                        break;
                }
            }
            return record.Id == 0UL ? null : record;
        }

        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            var text = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        text.Append("\\\\");
                        break;
                    case '\t':
                        text.Append("\\t");
                        break;
                    case '\r':
                        text.Append("\\r");
                        break;
                    case '\n':
                        text.Append("\\n");
                        break;
                    default:
                        text.Append(c);
                        break;
                }
            }
            return text.ToString();
        }

        private static string Unescape(string value)
        {
            if (value.IndexOf('\\') < 0)
            {
                return value;
            }
            var text = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c != '\\' || i + 1 >= value.Length)
                {
                    text.Append(c);
                    continue;
                }
                i++;
                switch (value[i])
                {
                    case 't':
                        text.Append('\t');
                        break;
                    case 'r':
                        text.Append('\r');
                        break;
                    case 'n':
                        text.Append('\n');
                        break;
                    default:
                        text.Append(value[i]);
                        break;
                }
            }
            return text.ToString();
        }
    }
}
