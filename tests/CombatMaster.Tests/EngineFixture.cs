using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide player loop: tests run one at a time, each on a fresh engine, with no local
// profile and the program's asset bundles.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CombatMaster.Tests
{
    /// <summary>
    /// Resets the shared engine both before and after every test, so no state carries over.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest()
        {
            Engine.Reset();
            // Logging is silenced by default; a test that checks warnings replaces this sink.
            Engine.Log = _ => { };
            CombatMaster.View.Player.Profile = null;
            // Static lobby state is reset, since it outlives a single test.
            CombatMaster.View.UI.Windows.LobbyDesktopWindow.CurrentQuickPlayGameMode = CombatMaster.View.UI.Windows.QuickPlayGameMode.TeamDeathMatch;
            Telnovik.AssetBundles.AssetBundleLoader.BundlesPath = System.IO.Path.Combine(Application.streamingAssetsPath, "StandaloneWindows64");
        }

        public void Dispose() => Engine.Reset();
    }
}
