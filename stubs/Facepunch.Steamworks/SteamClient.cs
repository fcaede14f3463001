// Stand-in for Facepunch.Steamworks/Steam, not the real library. SteamClient here does not
// talk to Steam: the identity comes from environment variables, read when first needed.
//   STEAM_STANDIN_ID    this process's Steam ID (nonzero decimal ulong). Without it Steam is
//                       neither valid nor logged on.
//   STEAM_STANDIN_NAME  this player's display name; "Player " + id when unset.
// Reload() is an addition of this stand-in, for tests that switch identities.
using System;
using System.Globalization;

namespace Steamworks
{
    public static class SteamClient
    {
        private static readonly object Sync = new object();
        private static bool loaded;
        private static ulong id;
        private static string name;

        /// <summary>True when STEAM_STANDIN_ID holds a nonzero id.</summary>
        public static bool IsValid
        {
            get { return CurrentId != 0UL; }
        }

        /// <summary>Same as IsValid in this stand-in.</summary>
        public static bool IsLoggedOn
        {
            get { return CurrentId != 0UL; }
        }

        /// <summary>This process's id, or 0 when Steam is not valid.</summary>
        public static SteamId SteamId
        {
            get { return CurrentId; }
        }

        /// <summary>STEAM_STANDIN_NAME, or "Player " + id when unset.</summary>
        public static string Name
        {
            get
            {
                lock (Sync)
                {
                    Load();
                    return name;
                }
            }
        }

        /// <summary>
        /// Stand-in only, not part of Facepunch.Steamworks. Drops cached state (the identity, the
        /// P2P socket, queued packets, accepted sessions and the lobby folder; event handlers are
        /// kept) and reads the environment again on next use. Lets one process switch identities
        /// in tests. Lobby files themselves are left alone.
        /// </summary>
        public static void Reload()
        {
            lock (Sync)
            {
                loaded = false;
                id = 0UL;
                name = null;
            }
            SteamNetworking.ResetState();
            LobbyStore.ResetState();
        }

        internal static ulong CurrentId
        {
            get
            {
                lock (Sync)
                {
                    Load();
                    return id;
                }
            }
        }

        private static void Load()
        {
            if (loaded)
            {
                return;
            }
            ulong parsed;
            string idText = Environment.GetEnvironmentVariable("STEAM_STANDIN_ID");
            if (string.IsNullOrWhiteSpace(idText)
                || !ulong.TryParse(idText.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out parsed))
            {
                parsed = 0UL;
            }
            id = parsed;
            string nameText = Environment.GetEnvironmentVariable("STEAM_STANDIN_NAME");
            name = string.IsNullOrEmpty(nameText)
                ? "Player " + parsed.ToString(CultureInfo.InvariantCulture)
                : nameText;
            loaded = true;
        }
    }
}
