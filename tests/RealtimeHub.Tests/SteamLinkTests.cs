using System;
using System.Collections.Generic;
using System.IO;
using App.Lobby;
using Localization;
using Steamworks;
using UnityEngine;
using UnityModManagerNet;
using Xunit;

namespace RealtimeHub.Tests
{
    /// <summary>The Steam link, hosted and joined from the settings page of example processes with their own Steam IDs.</summary>
    public class SteamLinkTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets its own fresh lobbies
        /// directory.
        /// </summary>
        private readonly string lobbies = Path.Combine(Path.GetTempPath(), "steam-link-tests-" + Guid.NewGuid().ToString("N"));
        private readonly List<ExampleProcess> processes = new List<ExampleProcess>();

        public void Dispose()
        {
            foreach (ExampleProcess process in processes) process.Dispose();
            // Clearing the ID and reloading keeps an ID set by an in-process test from reaching
            // the next test.
            Environment.SetEnvironmentVariable("STEAM_STANDIN_ID", null);
            SteamClient.Reload();
            if (Directory.Exists(lobbies)) Directory.Delete(lobbies, true);
        }

        [Fact]
        public void AHostAndAJoinerLinkAndStateReachesTheOtherSide()
        {
            ExampleProcess host = Start("7001");
            ExampleProcess joiner = Start("7002");
            host.Send("host");
            host.WaitFor(StringTable.StringAt45() + "7001");
            joiner.Send("join 7001");

            host.WaitFor(StringTable.StringAt76() + "7002" + StringTable.StringAt73());
            joiner.WaitFor(StringTable.StringAt76() + "7001" + StringTable.StringAt73());
            joiner.WaitFor(StringTable.StringAt89());
            host.WaitFor(StringTable.StringAt89());
            // The returned position is passed to the next waits, so the status lines are matched
            // only in output from that point on.
            int from = host.WaitFor(StringTable.StringAt82());
            host.Send("status");
            host.WaitFor("gui: " + StringTable.StringAt74() + "7002" + StringTable.StringAt23(), from);
            host.WaitFor("ghost RealtimeHub.DebugView.Host2", from);
        }

        [Fact]
        public void RequestsFromAThirdIdOrFromOneNotJoinedAreIgnored()
        {
            ExampleProcess host = Start("7001");
            ExampleProcess joiner = Start("7002");
            ExampleProcess intruder = Start("7003");
            host.Send("host");
            host.WaitFor(StringTable.StringAt45());
            joiner.Send("join 7001");
            host.WaitFor(StringTable.StringAt76() + "7002");

            // The third ID asks both the host and the joiner; each side must log that it refused
            // 7003, and neither side may report it as linked.
            intruder.Send("join 7001");
            host.WaitFor(StringTable.StringAt69() + "7003");
            intruder.Send("join 7002");
            joiner.WaitFor(StringTable.StringAt68() + "7003");

            Assert.DoesNotContain(StringTable.StringAt76() + "7003", host.Output + joiner.Output);
        }

        /// <summary>
        /// Each value, including the process's own ID 7001, must leave the StringAt46 status.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("0")]
        [InlineData("7001")]
        public void JoinRefusesAnEmptyZeroOrOwnId(string peer)
        {
            Environment.SetEnvironmentVariable("STEAM_STANDIN_ID", "7001");
            SteamClient.Reload();
            RemoteSync sync = NewSync();

            sync.JoinPeer(peer);

            Assert.Equal(StringTable.StringAt46(), sync.StatusText);
        }

        [Fact]
        public void WithoutASteamIdHostAndJoinSayThatSteamIsNotReady()
        {
            Environment.SetEnvironmentVariable("STEAM_STANDIN_ID", null);
            SteamClient.Reload();
            RemoteSync sync = NewSync();

            sync.Host();
            Assert.Equal(StringTable.StringAt43(), sync.StatusText);
            sync.JoinPeer("7002");
            Assert.Equal(StringTable.StringAt43(), sync.StatusText);
        }

        private static RemoteSync NewSync()
        {
            // EngineHost is reset before the component is created, so each in-process sync starts
            // on a fresh host.
            EngineHost.Reset();
            RemoteSync sync = new GameObject("sync").AddComponent<RemoteSync>();
            sync.Initialize(new UnityModManager.ModEntry.ModLogger("test"));
            return sync;
        }

        private ExampleProcess Start(string steamId)
        {
            // Both variables are given only to the child process; the shared lobbies path lets the
            // processes find one another.
            ExampleProcess process = new ExampleProcess(new Dictionary<string, string> { { "STEAM_STANDIN_ID", steamId }, { "STEAM_STANDIN_LOBBIES", lobbies } });
            processes.Add(process);
            // Start returns only after the process prints StringAt15, so commands are sent only
            // once it is up.
            process.WaitFor(StringTable.StringAt15());
            return process;
        }
    }
}
