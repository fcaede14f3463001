/*
 * Checks Main's load and unload lifecycle: Load registers the GUI, update and unload callbacks,
 * and entering level select creates exactly one RemoteSync carrying the MultiplayerSession that
 * becomes the static Instance. Unload destroys both and clears Instance.
 */
using App.Lobby;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModManagerNet;
using Xunit;

namespace RealtimeHub.Tests
{
    public class LoadTests
    {
        [Fact]
        public void LoadCreatesTheComponentsAndUnloadRemovesThem()
        {
            EngineHost.Reset();
            UnityModManager.ModEntry entry = new UnityModManager.ModEntry(new UnityModManager.ModEntry.ModInfo { Id = "RealtimeHub" }, ".");

            Assert.True(Main.Load(entry));
            Assert.NotNull(entry.OnGUI);
            Assert.NotNull(entry.OnUpdate);
            Assert.NotNull(entry.OnUnload);
            SceneManager.LoadScene("scnLevelSelect");
            RemoteSync sync = Assert.Single(Resources.FindObjectsOfTypeAll<RemoteSync>());
            Assert.NotNull(sync.GetComponent<MultiplayerSession>());
            Assert.Same(sync.GetComponent<MultiplayerSession>(), MultiplayerSession.Instance);
            entry.OnUpdate(entry, 0.016f);

            Assert.True(entry.OnUnload(entry));
            // Unity's overloaded == makes a destroyed object compare equal to null, while
            // Assert.Null would only check the reference.
            Assert.True(sync == null);
            Assert.Null(MultiplayerSession.Instance);
        }
    }
}
