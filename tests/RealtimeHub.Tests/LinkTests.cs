/*
 * Drives RemoteSync instances in this process, frame by frame, against one shared engine world, to
 * check the loopback UDP link, its timeout, sequence ordering, packet checks and the ghosts it
 * draws. The constructor resets the engine host, sends Console output into a StringWriter that
 * tests search, and builds level select. Dispose unloads Main if a test loaded it, shuts every
 * sync down and restores the console. Run is the only clock, and FakePeer writes raw packets from
 * player two's port when a test needs exact control of the wire.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.Lobby;
using Localization;
using RealtimeHub.Example;
using UnityEngine;
using UnityModManagerNet;
using Xunit;

namespace RealtimeHub.Tests
{
    /// <summary>The local two-instance link (F8/F9) over loopback UDP, and the ghosts it shows.</summary>
    public class LinkTests : IDisposable
    {
        /// <summary>
        /// One frame is 1/60 s, so 60 frames are one second and 300 frames are five seconds; the
        /// timeout tests count in these units.
        /// </summary>
        private const float Frame = 1f / 60f;
        private readonly StringWriter log = new StringWriter();
        /// <summary>
        /// Captured before the constructor redirects Console, so Dispose can put it back.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly List<RemoteSync> syncs = new List<RemoteSync>();
        /// <summary>
        /// Stays null unless a test loads Main; Run and Dispose both check it before using it.
        /// </summary>
        private UnityModManager.ModEntry entry;

        public LinkTests()
        {
            EngineHost.Reset();
            Console.SetOut(log);
            // Built after the reset, so every test starts from a fresh level-select world that
            // holds scrController.instance and its planets.
            GameWorld.BuildLevelSelect();
        }

        public void Dispose()
        {
            if (entry != null) entry.OnUnload(entry);
            // The null check skips syncs whose Unity object is already destroyed.
            foreach (RemoteSync sync in syncs) if (sync != null) sync.Shutdown();
            Console.SetOut(console);
        }

        [Fact]
        public void TwoInstancesLinkAndShowEachOthersPlanets()
        {
            RemoteSync first = NewSync("P1");
            RemoteSync second = NewSync("P2");
            // The two instances start with different Facing values, and the status texts below
            // show the first labelled with StringAt39 and the second with StringAt40.
            first.StartSession(Facing.Right);
            second.StartSession(Facing.Down);
            // Sixty frames give both instances one second to exchange packets.
            Run(60, KeyCode.None, first, second);

            Assert.True(first.IsPeerAlive);
            Assert.True(second.IsPeerAlive);
            Assert.Equal(StringTable.StringAt52() + StringTable.StringAt39() + StringTable.StringAt73(), first.StatusText);
            Assert.Equal(StringTable.StringAt52() + StringTable.StringAt40() + StringTable.StringAt73(), second.StatusText);
            // Both instances watch one world, so each pair's ghosts stand on the planets they copy.
            List<GameObject> ghosts = GameWorld.GhostRoots();
            // Each of the two instances draws a ghost for each of the peer's two planets, which
            // makes four.
            Assert.Equal(4, ghosts.Count);
            foreach (GameObject ghost in ghosts)
            {
                // A ghost whose name ends in "1" copies the red planet and any other copies the
                // blue one; it must be within 0.25 units of that planet.
                scrPlanet planet = ghost.name.EndsWith("1") ? scrController.instance.planetRed : scrController.instance.planetBlue;
                Assert.True(Vector3.Distance(planet.transform.position, ghost.transform.position) < 0.25f, ghost.name + " is off its planet");
            }
        }

        [Fact]
        public void PressingTheKeyAgainStopsTheLinkAndTheOtherSideHidesItsGhosts()
        {
            // Loading Main gives it its own sync, which the F8 key toggles; other plays the second
            // instance.
            entry = new UnityModManager.ModEntry(new UnityModManager.ModEntry.ModInfo { Id = "RealtimeHub" }, ".");
            Main.Load(entry);
            RemoteSync other = NewSync("P2");
            other.StartSession(Facing.Down);
            // F8 is held for one frame to start Main's link, then 60 frames let other hear from
            // it.
            Run(1, KeyCode.F8, other);
            Run(60, KeyCode.None, other);
            Assert.True(other.IsPeerAlive);
            Assert.NotEmpty(GameWorld.GhostRoots());

            // A second F8 press stops Main's link. Three frames are enough for other to notice and
            // hide its ghosts.
            Run(1, KeyCode.F8, other);
            Run(3, KeyCode.None, other);

            Assert.False(other.IsPeerAlive);
            Assert.Equal(StringTable.StringAt77(), other.StatusText);
            Assert.Empty(GameWorld.GhostRoots());
        }

        [Fact]
        public void APeerSilentForFiveSecondsTimesOutAndReconnects()
        {
            RemoteSync first = NewSync("P1");
            RemoteSync second = NewSync("P2");
            first.StartSession(Facing.Right);
            second.StartSession(Facing.Down);
            // Thirty frames with both ticking establish the link.
            Run(30, KeyCode.None, first, second);

            // Only first ticks, so second stays silent: 270 frames are 4.5 s, still under five
            // seconds, and the link holds.
            Run(270, KeyCode.None, first);
            Assert.True(first.IsPeerAlive);
            // Sixty more frames bring the silence to 5.5 s, which is past five seconds.
            Run(60, KeyCode.None, first);

            Assert.False(first.IsPeerAlive);
            Assert.Equal(StringTable.StringAt57(), first.StatusText);
            // Heartbeats start again at once, so the link comes back when the peer does.
            Run(30, KeyCode.None, first, second);
            Assert.True(first.IsPeerAlive);
        }

        [Fact]
        public void StaleLevelInfoIsDroppedUntilThePeerComesBackFromATimeout()
        {
            using (FakePeer peer = new FakePeer())
            {
                RemoteSync sync = Linked(peer);
                // Kind 4 carries level info. Sequence 10 is accepted, 9 is lower so it is dropped,
                // and 11 is accepted again.
                peer.Send(4, 10, w => FakePeer.Level(w, Category.Gamma, "first", Vector3.zero));
                Run(1, KeyCode.None, sync);
                peer.Send(4, 9, w => FakePeer.Level(w, Category.Gamma, "stale", Vector3.zero));
                Run(1, KeyCode.None, sync);
                peer.Send(4, 11, w => FakePeer.Level(w, Category.Gamma, "second", Vector3.zero));
                Run(1, KeyCode.None, sync);
                // The peer restarts without a reset: after the timeout it counts again from one.
                Run(310, KeyCode.None, sync);
                Assert.False(sync.IsPeerAlive);
                // After the timeout a heartbeat with sequence 1 is accepted, and level info with
                // sequence 2 is accepted too, although 2 is below the 11 seen before the timeout.
                peer.Send(1, 1, null);
                Run(1, KeyCode.None, sync);
                peer.Send(4, 2, w => FakePeer.Level(w, Category.Gamma, "restarted", Vector3.zero));
                Run(1, KeyCode.None, sync);

                string text = log.ToString();
                Assert.Contains(StringTable.StringAt81() + "first" + StringTable.StringAt23(), text);
                Assert.Contains(StringTable.StringAt81() + "second" + StringTable.StringAt23(), text);
                Assert.Contains(StringTable.StringAt81() + "restarted" + StringTable.StringAt23(), text);
                // "stale" must not appear anywhere in the log, which shows that sequence 9 was
                // never processed.
                Assert.DoesNotContain("stale", text);
            }
        }

        [Fact]
        public void MalformedAndOversizedPacketsAreIgnoredAndLogged()
        {
            using (FakePeer peer = new FakePeer())
            {
                RemoteSync sync = Linked(peer);
                // Level info with its looks section turned on, followed by the raw fields written
                // below; the run must reject it with the reason StringAt129.
                peer.Send(4, 5, w =>
                {
                    FakePeer.Level(w, Category.Beta, "hub", Vector3.zero, true);
                    for (int index = 0; index < 8; index++) w.Write(1f);
                    w.Write(string.Empty);
                    w.Write(false);
                    for (int index = 0; index < 4; index++) w.Write(1f);
                    w.Write(false);
                    w.Write((byte)0);
                    w.Write((byte)0);
                    w.Write((byte)49);
                });
                // A second bad packet: kind 2 with only one bool as its body.
                peer.Send(2, 6, w => w.Write(true));
                Run(1, KeyCode.None, sync);

                string text = log.ToString();
                Assert.Contains(StringTable.StringAt91() + StringTable.StringAt129(), text);
                // Splitting on the marker gives n + 1 pieces for n occurrences, so exactly two
                // rejections must be logged.
                Assert.Equal(2, text.Split(new[] { StringTable.StringAt91() }, StringSplitOptions.None).Length - 1);
                // Rejected packets are dropped one by one; they do not break the link.
                Assert.True(sync.IsPeerAlive);
            }
        }

        [Fact]
        public void APartnerElsewhereHidesTheGhostsAndShowsTheNoticeAtItsAnchor()
        {
            using (FakePeer peer = new FakePeer())
            {
                RemoteSync sync = Linked(peer);
                // Level info for another level, "level-x", whose notice anchor is (2, 1, 0).
                peer.Send(4, 5, w => FakePeer.Level(w, Category.Gamma, "level-x", new Vector3(2f, 1f, 0f)));
                Run(2, KeyCode.None, sync);

                // RunGUI returns the labels drawn in one GUI pass; the notice label must be among
                // them while no ghosts exist.
                IList<string> drawn = EngineHost.RunGUI();
                Assert.Contains(StringTable.StringAt40(), drawn);
                Assert.Empty(GameWorld.GhostRoots());
            }
        }

        [Fact]
        public void TheCachesFindWhatIsLoadedAfterTheCachedObjectIsDestroyed()
        {
            // In the second round, the first round's objects are already destroyed, so each cache
            // must find the new object instead of returning a dead one.
            for (int round = 0; round < 2; round++)
            {
                Sprite sprite = Sprite.Create(new Texture2D(2, 2, TextureFormat.RGBA32, false) { name = "disc" }, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f), 2f);
                sprite.name = "disc";
                Material material = new Material(Shader.Find("glow")) { name = "glow" };
                ParticleSystem system = new GameObject("sparks").AddComponent<ParticleSystem>();
                // Past the 0.5 s that a miss waits before the next scan.
                EngineHost.BeginFrame(600f);

                // Assert.Same demands the very object created above, not an equal copy.
                Assert.Same(sprite, SpriteCache.GetSprite("disc", "disc", sprite.rect, sprite.pivot));
                Assert.Same(material, MaterialCache.GetMaterial("glow"));
                Assert.Same(system, ParticleSystemCache.GetParticleSystem("sparks", null));
                UnityEngine.Object.Destroy(sprite);
                UnityEngine.Object.Destroy(material);
                UnityEngine.Object.Destroy(system.gameObject);
            }
        }

        private RemoteSync NewSync(string name)
        {
            // Registered in syncs so Dispose shuts it down even when an assertion fails first.
            RemoteSync sync = new GameObject(name).AddComponent<RemoteSync>();
            sync.Initialize(new UnityModManager.ModEntry.ModLogger(name));
            syncs.Add(sync);
            return sync;
        }

        /// <summary>Player 1 linked to a fake Player 2 that has sent one heartbeat.</summary>
        private RemoteSync Linked(FakePeer peer)
        {
            RemoteSync sync = NewSync("P1");
            sync.StartSession(Facing.Right);
            // Kind 1 with sequence 1 and no body is the heartbeat; one frame is enough to receive
            // it.
            peer.Send(1, 1, null);
            Run(1, KeyCode.None, sync);
            Assert.True(sync.IsPeerAlive);
            return sync;
        }

        /// <summary>Runs frames of 1/60 s: the key is pressed in each, the planets move, Main and the instances tick.</summary>
        private void Run(int frames, KeyCode key, params RemoteSync[] ticked)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                EngineHost.BeginFrame(Frame, key);
                GameWorld.Orbit(scrController.instance, Frame);
                if (entry != null) entry.OnUpdate(entry, Frame);
                foreach (RemoteSync sync in ticked) sync.Tick(Frame);
                // The 1 ms sleep gives loopback packets time to arrive before the next frame reads
                // them.
                Thread.Sleep(1);
            }
        }

        /// <summary>Plays Player 2's side of the wire: packets to Player 1's port from Player 2's.</summary>
        private sealed class FakePeer : IDisposable
        {
            /// <summary>
            /// Bound to loopback port 24742, so every packet comes from player two's port.
            /// </summary>
            private readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 24742));

            public void Send(byte kind, uint sequence, Action<BinaryWriter> body)
            {
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // The header is written in a fixed order: a four-byte constant, the byte 8,
                    // the kind, then the sequence, all little-endian through BinaryWriter.
                    writer.Write(0x42554852u);
                    writer.Write((byte)8);
                    writer.Write(kind);
                    writer.Write(sequence);
                    // A null body sends the header alone, which is how heartbeats are built.
                    if (body != null) body(writer);
                    // Sent to player one's port, 24741, on loopback.
                    udp.Send(stream.ToArray(), (int)stream.Length, new IPEndPoint(IPAddress.Loopback, 24741));
                }
            }

            public static void Level(BinaryWriter writer, Category kind, string title, Vector3 anchor, bool withLooks = false)
            {
                // The category is written as one byte, then the title twice, each as a
                // length-prefixed BinaryWriter string.
                writer.Write((byte)kind);
                writer.Write(title);
                writer.Write(title);
                writer.Write(anchor.x);
                writer.Write(anchor.y);
                writer.Write(anchor.z);
                // After the anchor's three floats come a fixed true and the withLooks flag; when
                // withLooks is true the caller writes the looks fields right after it.
                writer.Write(true);
                writer.Write(withLooks);
            }

            public void Dispose()
            {
                udp.Close();
            }
        }
    }
}
