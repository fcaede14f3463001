/*
 * Tests the room hub built in level select and the Steam lobbies that MultiplayerSession joins
 * from it. The Steam client's id comes from environment variables, and lobbies are stored as files
 * in a folder private to this instance. Some tests run in this process, loading Main through
 * LoadInLevelSelect and stepping on floor tiles by setting the controller's current floor. Others
 * start two example processes that share the lobby folder and take typed commands. The last two
 * tests check LobbyOptions' write/read round trip and the clamps in Normalize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Lobby;
using Localization;
using RealtimeHub.Example;
using Steamworks;
using UnityEngine;
using UnityModManagerNet;
using Xunit;

namespace RealtimeHub.Tests
{
    /// <summary>The room hub in level select and the Steam lobby rooms that MultiplayerSession joins from it.</summary>
    public class RoomTests : IDisposable
    {
        private const float Frame = 1f / 60f;
        /// <summary>
        /// Shared by the in-process client and every example process, so all of them see the same
        /// lobbies; each lobby is one .txt file here.
        /// </summary>
        private readonly string lobbies = Path.Combine(Path.GetTempPath(), "room-tests-" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly List<RemoteSync> syncs = new List<RemoteSync>();
        private readonly List<ExampleProcess> processes = new List<ExampleProcess>();
        /// <summary>
        /// Null until LoadInLevelSelect loads Main; Dispose unloads it only when it was set.
        /// </summary>
        private UnityModManager.ModEntry entry;

        public RoomTests()
        {
            Directory.CreateDirectory(lobbies);
            // The id is set before the console is redirected, so every in-process test starts as
            // client 8001.
            UseSteam("8001");
            Console.SetOut(log);
        }

        public void Dispose()
        {
            if (entry != null) entry.OnUnload(entry);
            foreach (RemoteSync sync in syncs) sync.Shutdown();
            foreach (ExampleProcess process in processes) process.Dispose();
            Console.SetOut(console);
            // Clearing the id and folder, then reloading, leaves no Steam client state for the
            // next test class.
            UseSteam(null);
            Directory.Delete(lobbies, true);
        }

        [Fact]
        public void TheHubReplacesThePortalWithTheEntranceTileAndShowsTheEmptyBoard()
        {
            LoadInLevelSelect();

            // Tile (3, 1) is the entrance and (3, 0) the exit that later tests step on.
            Assert.Equal(StringTable.StringAt540(), GameWorld.FloorAt(3, 0).name);
            Assert.Equal(StringTable.StringAt537(), GameWorld.FloorAt(3, 1).name);
            Assert.Equal(StringTable.StringAt518(), Board());
            // The spinner's disc is opaque in the middle and fades out only at its edge.
            Texture2D disc = Resources.FindObjectsOfTypeAll<Sprite>().First(sprite => sprite.name == StringTable.StringAt563()).texture;
            // Alpha is sampled at the centre and at the left edge and compared to three decimals.
            Assert.Equal(1f, disc.GetPixelBilinear(0.5f, 0.5f).a, 3);
            Assert.Equal(0f, disc.GetPixelBilinear(0f, 0.5f).a, 3);
        }

        [Fact]
        public async Task TheEntranceCreatesTheMainLobbyAndWhileInItF8AndTheGhostsAreOff()
        {
            LoadInLevelSelect();
            // The two syncs are linked first so ghosts exist before the room is entered.
            RemoteSync first = NewSync(), second = NewSync();
            first.StartSession(Facing.Right);
            second.StartSession(Facing.Down);
            Run(30);
            Assert.NotEmpty(GameWorld.GhostRoots());

            StepOn(3, 1);
            // The log length is recorded so the checks below search only what was written after
            // entering the room.
            int logged = log.ToString().Length;
            // F8 is held for one frame while in the room; neither StringAt53 nor StringAt54 may be
            // logged afterwards.
            Run(1, KeyCode.F8);
            Run(2);

            Assert.True(MultiplayerSession.Instance.InSession);
            // Assert.Single also proves that entering created exactly one lobby.
            Steamworks.Data.Lobby lobby = Assert.Single(await SteamMatchmaking.LobbyList.RequestAsync());
            Assert.Equal(StringTable.StringAt163(), lobby.GetData(StringTable.StringAt162()));
            Assert.Equal(StringTable.StringAt170(), lobby.GetData(StringTable.StringAt177()));
            Assert.Equal(StringTable.StringAt161(), lobby.GetData(StringTable.StringAt166()));
            // The board shows "Player 8001", built from the id that the constructor set.
            Assert.Contains("Player 8001", Board());
            Assert.DoesNotContain(StringTable.StringAt53(), log.ToString().Substring(logged));
            Assert.DoesNotContain(StringTable.StringAt54(), log.ToString().Substring(logged));
            // The UDP link itself stays up; only its ghosts are removed while in the room.
            Assert.True(first.IsPeerAlive);
            Assert.Empty(GameWorld.GhostRoots());
        }

        [Fact]
        public void ASecondPlayerJoinsTheSameLobbyAndTheExitLeavesIt()
        {
            ExampleProcess first = Start("8101", "Alice");
            ExampleProcess second = Start("8102", "Bob");
            // Each process gets the same text command that StepOn gives in this process, and the
            // test waits for its log line before going on.
            first.Send("floor 3 1");
            first.WaitFor("Joined room");
            second.Send("floor 3 1");
            second.WaitFor("Joined room");
            // The first member sees the second arrive, so both processes use the same lobby file.
            first.WaitFor("2 members.");
            Assert.Contains("Alice", StatusOf(first));
            Assert.Contains("Bob", StatusOf(first));
            Assert.Contains("Alice", StatusOf(second));
            Assert.Single(Directory.GetFiles(lobbies, "*.txt"));

            first.Send("floor 3 0");
            first.WaitFor("Left room");
            // When first leaves, second's member count drops back to one.
            second.WaitFor("1 members.");

            // After leaving, first's board shows the empty-board text again.
            Assert.Contains("text: " + StringTable.StringAt518(), StatusOf(first));
            Assert.DoesNotContain("Alice", StatusOf(second));
        }

        [Fact]
        public async Task ALobbyOfAnotherModIsNotJoinedAndWithoutSteamNoRoomIsJoined()
        {
            // Created as client 8001 with room for 100, locked and tagged as another mod, before
            // the switch to id 8002.
            Steamworks.Data.Lobby other = (await SteamMatchmaking.CreateLobbyAsync(100)).Value;
            new LobbyOptions { IsLocked = true }.WriteTo(other);
            other.SetData(StringTable.StringAt162(), "another mod");
            UseSteam("8002");
            LoadInLevelSelect();
            StepOn(3, 1);
            Assert.True(MultiplayerSession.Instance.InSession);
            // Two lobbies exist afterwards: the foreign one and a new one made because the foreign
            // one was not joined; the foreign one still has only its creator.
            Assert.Equal(2, (await SteamMatchmaking.LobbyList.RequestAsync()).Length);
            Assert.Equal(1, other.MemberCount);
            StepOn(3, 0);

            UseSteam(null);
            // With no id the client is not ready, so the entrance joins nothing and logs instead.
            StepOn(3, 1);

            Assert.False(MultiplayerSession.Instance.InSession);
            Assert.Contains("Steam is not ready", log.ToString());
        }

        [Fact]
        public async Task ReadFromGivesBackTheNormalizedOptionsThatWriteToWrote()
        {
            Steamworks.Data.Lobby lobby = (await SteamMatchmaking.CreateLobbyAsync(8)).Value;
            // The values are deliberately out of range so the round trip shows normalisation;
            // IsLocked is left unset.
            LobbyOptions options = new LobbyOptions { Title = " Fast\nroom ", MaxPlayers = 8, TeamSize = 20, MinLevel = 5000, Mode = Phase.End, Region = Grade.High, IsRanked = true, Tags = " speed " };

            options.WriteTo(lobby);
            LobbyOptions back = LobbyOptions.ReadFrom(lobby);

            // The title is trimmed and its newline becomes a space; TeamSize 20 comes back as 7
            // with MaxPlayers 8, and MinLevel 5000 as 999.
            Assert.Equal("Fast room", back.Title);
            Assert.Equal(8, back.MaxPlayers);
            Assert.Equal(7, back.TeamSize);
            Assert.Equal(999, back.MinLevel);
            Assert.Equal(Phase.End, back.Mode);
            Assert.Equal(Grade.High, back.Region);
            Assert.True(back.IsRanked);
            Assert.False(back.IsLocked);
            Assert.Equal("speed", back.Tags);
        }

        [Fact]
        public void NormalizeClampsAndTheLockedLobbyOverrides()
        {
            LobbyOptions options = new LobbyOptions { Title = new string('x', 60), MaxPlayers = 0, MinLevel = 0, TeamSize = 5, Description = "text" };
            options.Normalize();
            // Sixty characters are cut to 48. MaxPlayers and MinLevel of 0 are raised to 1,
            // TeamSize 5 becomes 1 with one player allowed, and the description comes back empty.
            Assert.Equal(48, options.Title.Length);
            Assert.Equal(1, options.MaxPlayers);
            Assert.Equal(1, options.MinLevel);
            Assert.Equal(1, options.TeamSize);
            Assert.Equal(string.Empty, options.Description);

            LobbyOptions locked = new LobbyOptions { IsLocked = true, Title = "\n", MaxPlayers = 8, Tags = "tag" };
            locked.Normalize();
            // When locked, a title of only a newline becomes StringAt161. MaxPlayers is forced to
            // 100 although 8 was given, and the tags are cleared.
            Assert.Equal(StringTable.StringAt161(), locked.Title);
            Assert.Equal(100, locked.MaxPlayers);
            Assert.Equal(string.Empty, locked.Tags);
        }

        private void LoadInLevelSelect()
        {
            // A fresh engine and world come before Load, so the hub builds on a clean level
            // select.
            EngineHost.Reset();
            GameWorld.BuildLevelSelect();
            entry = new UnityModManager.ModEntry(new UnityModManager.ModEntry.ModInfo { Id = "RealtimeHub" }, ".");
            Main.Load(entry);
            // The hub is built 2.4 s after it is prepared.
            Run(160);
        }

        private void StepOn(int x, int y)
        {
            // Moving the controller's current floor acts as stepping on the tile; two frames let
            // the hub react.
            scrController.instance.currFloor = GameWorld.FloorAt(x, y);
            Run(2);
        }

        private void Run(int frames, KeyCode key = KeyCode.None)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                EngineHost.BeginFrame(Frame, key);
                entry.OnUpdate(entry, Frame);
                // Every registered sync is ticked each frame; tests that never call NewSync tick
                // none.
                foreach (RemoteSync sync in syncs) sync.Tick(Frame);
                Thread.Sleep(1);
            }
        }

        private RemoteSync NewSync()
        {
            RemoteSync sync = new GameObject("sync").AddComponent<RemoteSync>();
            sync.Initialize(new UnityModManager.ModEntry.ModLogger("sync"));
            syncs.Add(sync);
            return sync;
        }

        private static string Board()
        {
            // Single fails if the board's text mesh is missing or appears twice.
            return Resources.FindObjectsOfTypeAll<TextMesh>().Single(mesh => mesh.name == StringTable.StringAt546()).text;
        }

        /// <summary>What an example process prints with status; the board's text is among it.</summary>
        private static string StatusOf(ExampleProcess process)
        {
            return string.Join("\n", process.Status());
        }

        private void UseSteam(string steamId)
        {
            Environment.SetEnvironmentVariable("STEAM_STANDIN_ID", steamId);
            // With no id the folder variable is removed too; Reload makes the client read both
            // variables again.
            Environment.SetEnvironmentVariable("STEAM_STANDIN_LOBBIES", steamId == null ? null : lobbies);
            SteamClient.Reload();
        }

        private ExampleProcess Start(string steamId, string name)
        {
            // Processes get the same lobby folder but their own id and display name.
            ExampleProcess process = new ExampleProcess(new Dictionary<string, string> { { "STEAM_STANDIN_ID", steamId }, { "STEAM_STANDIN_NAME", name }, { "STEAM_STANDIN_LOBBIES", lobbies } });
            processes.Add(process);
            // Waiting for the readiness line keeps commands from reaching a process that is still
            // starting.
            process.WaitFor(StringTable.StringAt516());
            return process;
        }
    }
}
