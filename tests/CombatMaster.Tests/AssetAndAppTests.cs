/*
 * Tests asset loading and a small rotating component against the test engine. The asset test
 * writes a temporary folder of plain-text bundle files and points AssetBundleLoader.BundlesPath at
 * it. One file is a catalog mapping asset paths to bundle names, and each other file lists one
 * bundle's entries and types. It then drives AssetRef through sync and async loads, a subasset
 * lookup, misses, a type mismatch and a scene load. Async results are pumped to completion by the
 * Await helper.
 */
using System;
using System.IO;
using CombatMaster.Utils;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace CombatMaster.Tests
{
    public class AssetAndAppTests : EngineTest
    {
        /// <summary>
        /// GetResult is read only after the status has left Pending. A task still pending after 100
        /// pumped frames fails the assertion instead of being read.
        /// </summary>
        private static T Await<T>(UniTask<T> task)
        {
            Assert.True(Engine.RunUntil(() => task.Status != UniTaskStatus.Pending, 100));
            return task.GetAwaiter().GetResult();
        }

        [Fact]
        public void AssetRefsLoadThroughTheBundleCatalog()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "catalog"), "icons/rank\ticons\nui/spinner\tui\nLobby\tscenes\n");
            File.WriteAllText(Path.Combine(folder, "icons"), "icons/rank\tUnityEngine.Texture2D\nicons/rank/gold\tUnityEngine.Texture2D\n");
            File.WriteAllText(Path.Combine(folder, "ui"), $"ui/spinner\tUnityEngine.GameObject\t{typeof(TransformRotator).FullName}\n");
            File.WriteAllText(Path.Combine(folder, "scenes"), "scene\tLobby\n");
            AssetBundleLoader.BundlesPath = folder;

            var spinner = new AssetRef("ui/spinner");
            Assert.False(spinner.IsBundleLoaded());
            // Before the bundle is loaded its download size is positive. After the sync load the
            // same query returns 0.
            Assert.True(Await(spinner.GetDownloadSize()) > 0);
            Assert.NotNull(spinner.LoadAssetTypedSync<GameObject>().GetComponent<TransformRotator>());
            Assert.True(spinner.IsBundleLoaded());
            Assert.Equal(0L, Await(spinner.GetDownloadSize()));

            var icon = Await(new AssetRef("icons/rank").LoadAssetTyped<Sprite>());
            Assert.Equal(256, icon.texture.width);
            // BundlesPath is static and shared by every later AssetRef, so it points at streaming
            // assets for this one ref and is then set back.
            AssetBundleLoader.BundlesPath = Path.Combine(Application.streamingAssetsPath, "StandaloneWindows64");
            Assert.NotNull(new AssetRef("icons/weapons/ak12").LoadAssetSync());
            AssetBundleLoader.BundlesPath = folder;
            Assert.Equal("gold", new AssetRef("icons/rank", "gold").LoadAssetSync().name);
            Assert.Null(new AssetRef("icons/missing").LoadAssetSync());
            // The spinner entry is a GameObject, so asking for it as a Sprite yields null.
            Assert.Null(new AssetRef("ui/spinner").LoadAssetTypedSync<Sprite>());

            string loaded = null;
            SceneManager.sceneLoaded += (scene, _) => loaded = scene.name;
            var scene = Engine.Wire(new AssetRefScene(), ("_sceneName", "Lobby"));
            // The awaited LoadScene result is a load operation. It is pumped up to 10 more frames
            // until isDone, by which point the sceneLoaded handler has recorded the name.
            var operation = Await(scene.LoadScene(true, LoadSceneMode.Single, null));
            Assert.True(Engine.RunUntil(() => operation.isDone, 10));
            Assert.Equal("Lobby", loaded);
            Assert.True(scene.IsBundleLoaded());
        }

        [Fact]
        public void RotatorTurnsItsTransformEachFrame()
        {
            var go = new GameObject("Spinner");
            go.SetActive(false);
            // The object stays inactive while the speed is wired, so the rotator enables with its
            // configured value. The test expects 90 degrees after 60 frames at 90 degrees per
            // second, which holds at 1/60 s per frame.
            Engine.Wire(go.AddComponent<TransformRotator>(), ("_rotationSpeed", new Vector3(0f, 90f, 0f)));
            go.SetActive(true);
            Engine.Run(60);
            Assert.Equal(90f, go.transform.localEulerAngles.y, 2);
        }
    }
}
