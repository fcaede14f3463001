// Stand-in for Facepunch.Steamworks/Steam, not the real library. It exists only so the mod
// can build and run on a machine without Steam. This file holds the small value types and
// enums: SteamId, Friend, P2PSend, P2PSessionError and RoomEnter.
using System;

namespace Steamworks
{
    /// <summary>A 64-bit Steam ID. Stand-in: only the value, conversions and equality.</summary>
    public struct SteamId : IEquatable<SteamId>
    {
        public ulong Value;

        public static implicit operator SteamId(ulong value)
        {
            return new SteamId { Value = value };
        }

        public static implicit operator ulong(SteamId id)
        {
            return id.Value;
        }

        public static bool operator ==(SteamId a, SteamId b)
        {
            return a.Value == b.Value;
        }

        public static bool operator !=(SteamId a, SteamId b)
        {
            return a.Value != b.Value;
        }

        public bool Equals(SteamId other)
        {
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is SteamId && Equals((SteamId)obj);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>The id in decimal.</summary>
        public override string ToString()
        {
            return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A player as seen in a lobby. Stand-in: Name is the name stored in the lobby file when
    /// that member joined (or created the lobby).
    /// </summary>
    public struct Friend
    {
        public SteamId Id;

        private readonly string name;

        internal Friend(SteamId id, string name)
        {
            Id = id;
            this.name = name;
        }

        public string Name
        {
            get { return name ?? ""; }
        }

        public override string ToString()
        {
            return Name + " (" + Id + ")";
        }
    }

    /// <summary>Send modes. Stand-in: every mode goes out as one plain loopback datagram.</summary>
    public enum P2PSend
    {
        Unreliable,
        UnreliableNoDelay,
        Reliable,
        ReliableWithBuffering
    }

    /// <summary>Reasons a P2P connection failed. Stand-in: never reported here.</summary>
    public enum P2PSessionError
    {
        None,
        NotRunningApp,
        NoRightsToApp,
        DestinationNotLoggedIn,
        Timeout,
        Max
    }

    /// <summary>Result of joining a lobby. Stand-in gives Success, DoesntExist, Full or Error.</summary>
    public enum RoomEnter
    {
        Success = 1,
        DoesntExist,
        NotAllowed,
        Full,
        Error,
        Banned,
        Limited,
        ClanDisabled,
        CommunityBan,
        MemberBlockedYou,
        YouBlockedMember,
        RatelimitExceeded = 15
    }
}
