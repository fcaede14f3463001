// Stand-in for Facepunch.Steamworks/Steam, not the real library. A Lobby is only its id;
// every read and write goes to the lobby's file (see LobbyStore.cs), so changes made by
// another process are seen at once. Tasks complete synchronously.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Steamworks.Data
{
    public struct Lobby : IEquatable<Lobby>
    {
        internal Lobby(SteamId id)
        {
            Id = id;
        }

        public SteamId Id { get; internal set; }

        /// <summary>Every member in joining order; empty when the lobby is gone.</summary>
        public IEnumerable<Friend> Members
        {
            get
            {
                LobbyRecord record = LobbyStore.Read(Id.Value);
                var members = new List<Friend>();
                if (record != null)
                {
                    foreach (LobbyMember member in record.Members)
                    {
                        members.Add(new Friend(member.Id, member.Name));
                    }
                }
                return members;
            }
        }

        /// <summary>Number of members; 0 when the lobby is gone.</summary>
        public int MemberCount
        {
            get
            {
                LobbyRecord record = LobbyStore.Read(Id.Value);
                return record == null ? 0 : record.Members.Count;
            }
        }

        /// <summary>Member limit; 0 when the lobby is gone. Values below 1 are ignored on set.</summary>
        public int MaxMembers
        {
            get
            {
                LobbyRecord record = LobbyStore.Read(Id.Value);
                return record == null ? 0 : record.MaxMembers;
            }
            set
            {
                int limit = value;
                if (limit < 1 || !SteamClient.IsValid)
                {
                    return;
                }
                LobbyStore.Update(Id.Value, record =>
                {
                    record.MaxMembers = limit;
                    return LobbyChange.Write;
                });
            }
        }

        /// <summary>
        /// Adds this player to the members under its current name. Success (also when already a
        /// member), Full when MemberCount >= MaxMembers, DoesntExist when the file is gone, Error
        /// when Steam is not valid or the file cannot be updated.
        /// </summary>
        public Task<RoomEnter> Join()
        {
            ulong self = SteamClient.CurrentId;
            if (self == 0UL)
            {
                return Task.FromResult(RoomEnter.Error);
            }
            string name = SteamClient.Name;
            RoomEnter result = RoomEnter.Error;
            LobbyUpdateResult update = LobbyStore.Update(Id.Value, record =>
            {
                if (record.IndexOfMember(self) >= 0)
                {
                    result = RoomEnter.Success;
                    return LobbyChange.Keep;
                }
                if (record.Members.Count >= record.MaxMembers)
                {
                    result = RoomEnter.Full;
                    return LobbyChange.Keep;
                }
                record.Members.Add(new LobbyMember { Id = self, Name = name });
                result = RoomEnter.Success;
                return LobbyChange.Write;
            });
            if (update == LobbyUpdateResult.Missing)
            {
                return Task.FromResult(RoomEnter.DoesntExist);
            }
            return Task.FromResult(update == LobbyUpdateResult.Done ? result : RoomEnter.Error);
        }

        /// <summary>
        /// Removes this player. The file is deleted when no member is left.
        /// </summary>
        public void Leave()
        {
            ulong self = SteamClient.CurrentId;
            if (self == 0UL)
            {
                return;
            }
            LobbyStore.Update(Id.Value, record =>
            {
                int index = record.IndexOfMember(self);
                if (index < 0)
                {
                    return LobbyChange.Keep;
                }
                record.Members.RemoveAt(index);
                if (record.Members.Count == 0)
                {
                    return LobbyChange.Delete;
                }
                return LobbyChange.Write;
            });
        }

        /// <summary>Stores a key/value pair (null value is stored as ""). False when the lobby is gone.</summary>
        public bool SetData(string key, string value)
        {
            if (string.IsNullOrEmpty(key) || !SteamClient.IsValid)
            {
                return false;
            }
            string stored = value ?? "";
            return LobbyStore.Update(Id.Value, record =>
            {
                record.Data[key] = stored;
                return LobbyChange.Write;
            }) == LobbyUpdateResult.Done;
        }

        /// <summary>The stored value, or "" when the key or the lobby is missing.</summary>
        public string GetData(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return "";
            }
            LobbyRecord record = LobbyStore.Read(Id.Value);
            string value;
            if (record == null || !record.Data.TryGetValue(key, out value))
            {
                return "";
            }
            return value;
        }

        /// <summary>Marks the lobby public in its file (lobby queries here list every lobby anyway).</summary>
        public bool SetPublic()
        {
            if (!SteamClient.IsValid)
            {
                return false;
            }
            return LobbyStore.Update(Id.Value, record =>
            {
                record.Public = true;
                return LobbyChange.Write;
            }) == LobbyUpdateResult.Done;
        }

        public bool Equals(Lobby other)
        {
            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return obj is Lobby && Equals((Lobby)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator ==(Lobby a, Lobby b)
        {
            return a.Id == b.Id;
        }

        public static bool operator !=(Lobby a, Lobby b)
        {
            return a.Id != b.Id;
        }

        public override string ToString()
        {
            return "Lobby " + Id;
        }
    }
}
