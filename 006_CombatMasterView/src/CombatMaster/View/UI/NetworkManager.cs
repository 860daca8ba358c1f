using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using PlayFab;
using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>
    /// The connection to the game's servers, when the scene has one: connected once the player is signed in (the
    /// PlayFab stand-in; no server is reached from this machine), never when set offline.
    /// </summary>
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager Instance { get; private set; }

        [SerializeField] private bool _offline;

        private readonly List<Func<UniTask>> _onConnected = new();

        public bool IsOffline => _offline;

        public bool IsConnected { get; private set; }

        /// <summary>Runs once connected: at once when it is.</summary>
        public void OnConnect(Func<UniTask> onConnected)
        {
            if (IsConnected) onConnected().Forget();
            else _onConnected.Add(onConnected);
        }

        private void Awake() => Instance = this;

        private void Update()
        {
            if (IsOffline || IsConnected || !PlayFabClientAPI.IsClientLoggedIn())
                return;
            IsConnected = true;
            Debug.Log("[net] connected");
            foreach (var onConnected in _onConnected)
                onConnected().Forget();
            _onConnected.Clear();
        }
    }
}
