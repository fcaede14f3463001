/*
 * Keeps lobby settings in LobbyOptions and copies them to and from Steam lobby data as string
 * pairs whose keys and values come from the string table. Normalize sanitizes and clamps every
 * setting and runs in both directions: WriteTo calls it before publishing, and ReadFrom calls it
 * after parsing. Booleans travel as StringAt170 for true and StringAt171 for false, and a read
 * counts only an exact StringAt170 as true. LobbyHandle groups a lobby with its options and a few
 * bookkeeping fields.
 */
namespace App.Lobby
{
    internal sealed class LobbyOptions {
        public bool IsFriendsOnly;
        public bool IsRanked;
        public bool IsHost;
        public bool IsLocked;
        public string Title = Localization.StringTable.StringAt160();
        public string Description = Localization.StringTable.StringAt1();
        public int MaxPlayers = 8;
        public Phase Mode = Phase.Begin;
        public Grade Region = Grade.Low;
        public int MinLevel = 3;
        public int TeamSize = 1;
        public string Tags = Localization.StringTable.StringAt1();
        /// <summary>
        /// Every field is a value type, an enum or an immutable string, so this shallow copy shares
        /// no mutable state with the original.
        /// </summary>
        public LobbyOptions Clone ()
        {
            return (LobbyOptions)base.MemberwiseClone();
        }
        /// <summary>
        /// Order matters here: TeamSize is clamped against the already clamped MaxPlayers, so
        /// MaxPlayers 8 gives TeamSize at most 7, and MaxPlayers 0 becomes 1, which gives a bound
        /// of Max(1, 0) = 1.
        /// </summary>
        public void Normalize ()
        {
            Title = Sanitize(Title, 48, Localization.StringTable.StringAt160());
            // Description is replaced on every call, so no caller-supplied description survives
            // normalization.
            Description = Localization.StringTable.StringAt1();
            MaxPlayers = UnityEngine.Mathf.Clamp(MaxPlayers, 1, 100);
            MinLevel = UnityEngine.Mathf.Clamp(MinLevel, 1, 999);
            TeamSize = UnityEngine.Mathf.Clamp(TeamSize, 1, UnityEngine.Mathf.Max(1, MaxPlayers - 1));
            // The null check comes before Trim, so a null Tags becomes the StringAt1 value instead
            // of throwing.
            Tags = (Tags ?? Localization.StringTable.StringAt1()).Trim();
            // A locked lobby runs this last and overwrites the title, description, tags and
            // MaxPlayers, but TeamSize keeps the bound from the earlier MaxPlayers.
            if (this.IsLocked) {
                Title = Localization.StringTable.StringAt161();
                Description = Localization.StringTable.StringAt1();
                MaxPlayers = 100;
                Tags = Localization.StringTable.StringAt1();
            }
        }
        /// <summary>
        /// Line breaks become spaces before trimming, so an input of " \n " ends up empty and takes
        /// the fallback. The fallback is then also cut to maxLength.
        /// </summary>
        private static string Sanitize (string text, int maxLength, string fallback)
        {
            string result = (text ?? Localization.StringTable.StringAt1()).Replace('\n', ' ').Replace('\r', ' ').Trim();
            if (result.Length == 0) {
                result = fallback;
            }
            return result.Length <= maxLength ? result : result.Substring(0, maxLength);
        }
        /// <summary>
        /// This changes the instance itself, because Normalize runs first. That call also
        /// guarantees Tags is non-null when Tags.Length is read below.
        /// </summary>
        public void WriteTo (Steamworks.Data.Lobby lobby)
        {
            this.Normalize();
            lobby.SetData(Localization.StringTable.StringAt162(), Localization.StringTable.StringAt163());
            lobby.SetData(Localization.StringTable.StringAt164(), Localization.StringTable.StringAt165());
            lobby.SetData(Localization.StringTable.StringAt166(), Title);
            lobby.SetData(Localization.StringTable.StringAt167(), Description);
            // The enums are written as decimal byte strings, which ReadFrom parses back and clamps
            // to 0..2.
            lobby.SetData(Localization.StringTable.StringAt168(), ((byte)Mode).ToString());
            lobby.SetData(Localization.StringTable.StringAt169(), !IsFriendsOnly ? Localization.StringTable.StringAt171() : Localization.StringTable.StringAt170());
            lobby.SetData(Localization.StringTable.StringAt172(), !IsRanked ? Localization.StringTable.StringAt171() : Localization.StringTable.StringAt170());
            lobby.SetData(Localization.StringTable.StringAt173(), !this.IsHost ? Localization.StringTable.StringAt171() : Localization.StringTable.StringAt170());
            lobby.SetData(Localization.StringTable.StringAt174(), ((byte)Region).ToString());
            lobby.SetData(Localization.StringTable.StringAt175(), MinLevel.ToString());
            lobby.SetData(Localization.StringTable.StringAt176(), TeamSize.ToString());
            lobby.SetData(Localization.StringTable.StringAt177(), !this.IsLocked ? Localization.StringTable.StringAt171() : Localization.StringTable.StringAt170());
            lobby.SetData(Localization.StringTable.StringAt178(), Tags.Length <= 0 ? Localization.StringTable.StringAt171() : Localization.StringTable.StringAt170());
            lobby.SetData(Localization.StringTable.StringAt179(), Tags);
        }
        /// <summary>
        /// Missing or unparsable entries fall back to the defaults given to ParseClamped. The raw
        /// title is cleaned later by Normalize.
        /// </summary>
        public static LobbyOptions ReadFrom (Steamworks.Data.Lobby lobby)
        {
            LobbyOptions options = new LobbyOptions();
            options.Title = lobby.GetData(Localization.StringTable.StringAt166());
            options.Description = Localization.StringTable.StringAt1();
            // For example, "7" clamps to 2, and "x" falls back to 0.
            options.Mode = (Phase)ParseClamped(lobby.GetData(Localization.StringTable.StringAt168()), 0, 0, 2);
            options.IsFriendsOnly = lobby.GetData(Localization.StringTable.StringAt169()) == Localization.StringTable.StringAt170();
            options.IsRanked = lobby.GetData(Localization.StringTable.StringAt172()) == Localization.StringTable.StringAt170();
            options.IsHost = lobby.GetData(Localization.StringTable.StringAt173()) == Localization.StringTable.StringAt170();
            options.Region = (Grade)ParseClamped(lobby.GetData(Localization.StringTable.StringAt174()), 0, 0, 2);
            options.MinLevel = ParseClamped(lobby.GetData(Localization.StringTable.StringAt175()), 3, 1, 999);
            options.TeamSize = ParseClamped(lobby.GetData(Localization.StringTable.StringAt176()), 1, 1, 99);
            options.IsLocked = lobby.GetData(Localization.StringTable.StringAt177()) == Localization.StringTable.StringAt170();
            options.Tags = lobby.GetData(Localization.StringTable.StringAt179()) ?? Localization.StringTable.StringAt1();
            // MaxPlayers comes from the lobby's member limit rather than its data, and it is set
            // before Normalize so the TeamSize clamp uses it. For example, TeamSize 10 with a
            // limit of 4 becomes 3.
            options.MaxPlayers = UnityEngine.Mathf.Clamp(lobby.MaxMembers, 1, 100);
            options.Normalize();
            return options;
        }
        /// <summary>
        /// A null or non-numeric text makes int.TryParse fail, and then the fallback is returned
        /// without being clamped.
        /// </summary>
        private static int ParseClamped (string text, int fallback, int min, int max)
        {
            int value;
            return !int.TryParse(text, out value) ? fallback : UnityEngine.Mathf.Clamp(value, min, max);
        }
    }
    internal sealed class LobbyHandle {
        public Steamworks.Data.Lobby Lobby;
        public LobbyOptions Options;
        public int Revision;
        public bool IsDirty;
        public string Note = Localization.StringTable.StringAt1();
    }
}
