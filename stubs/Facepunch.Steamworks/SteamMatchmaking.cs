// Stand-in for Facepunch.Steamworks/Steam, not the real library. Creates and lists lobbies
// kept as files in the shared lobby folder (see LobbyStore.cs). Tasks complete synchronously.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks
{
    public static class SteamMatchmaking
    {
        /// <summary>A new query with no filters.</summary>
        public static LobbyQuery LobbyList
        {
            get { return new LobbyQuery(); }
        }

        /// <summary>
        /// Creates a lobby with a fresh id, owned by this player, who is its first member. Null
        /// when Steam is not valid or the file cannot be written. A limit below 1 becomes 1.
        /// </summary>
        public static Task<Lobby?> CreateLobbyAsync(int maxMembers = 100)
        {
            ulong self = SteamClient.CurrentId;
            if (self == 0UL)
            {
                return Task.FromResult<Lobby?>(null);
            }
            LobbyRecord record = LobbyStore.Create(self, SteamClient.Name, Math.Max(1, maxMembers));
            if (record == null)
            {
                return Task.FromResult<Lobby?>(null);
            }
            return Task.FromResult<Lobby?>(new Lobby(record.Id));
        }
    }
}

namespace Steamworks.Data
{
    /// <summary>A lobby search. Filters are chained; a lobby must match all of them.</summary>
    public struct LobbyQuery
    {
        private KeyValuePair<string, string>[] filters;

        /// <summary>Adds a filter: the lobby's value for key must equal value (ordinal).</summary>
        public LobbyQuery WithKeyValue(string key, string value)
        {
            int count = filters == null ? 0 : filters.Length;
            var next = new KeyValuePair<string, string>[count + 1];
            if (count > 0)
            {
                Array.Copy(filters, next, count);
            }
            next[count] = new KeyValuePair<string, string>(key ?? "", value ?? "");
            return new LobbyQuery { filters = next };
        }

        /// <summary>
        /// Lobbies that match every filter and have at least one member, ordered by id. Null when
        /// none matches or Steam is not valid.
        /// </summary>
        public Task<Lobby[]> RequestAsync()
        {
            if (!SteamClient.IsValid)
            {
                return Task.FromResult<Lobby[]>(null);
            }
            var found = new List<Lobby>();
            foreach (LobbyRecord record in LobbyStore.ReadAll())
            {
                if (record.Members.Count > 0 && Matches(record))
                {
                    found.Add(new Lobby(record.Id));
                }
            }
            return Task.FromResult(found.Count == 0 ? null : found.ToArray());
        }

        private bool Matches(LobbyRecord record)
        {
            if (filters == null)
            {
                return true;
            }
            foreach (KeyValuePair<string, string> filter in filters)
            {
                string value;
                if (!record.Data.TryGetValue(filter.Key, out value))
                {
                    value = "";
                }
                if (!string.Equals(value, filter.Value, StringComparison.Ordinal))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
