/*
 * Tracks whether the client has logged into PlayFab and runs callbacks registered through
 * OnConnect once it has, or immediately if the connection already exists.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using PlayFab;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager Instance { get; private set; }

        [SerializeField] private bool _offline;

        private readonly List<Func<UniTask>> _onConnected = new();

        public bool IsOffline => _offline;

        public bool IsConnected { get; private set; }

        public void OnConnect(Func<UniTask> onConnected)
        {
            // Callbacks run fire-and-forget; none is awaited.
            if (IsConnected) onConnected().Forget();
            else _onConnected.Add(onConnected);
        }

        private void Awake() => Instance = this;

        private void Update()
        {
            // Polled every frame; the offline flag stops the connection from ever being marked.
            if (IsOffline || IsConnected || !PlayFabClientAPI.IsClientLoggedIn())
                return;
            IsConnected = true;
            Debug.Log("[net] connected");
            // Queued callbacks start in registration order, then the queue is cleared; IsConnected
            // stays true afterwards.
            foreach (var onConnected in _onConnected)
                onConnected().Forget();
            _onConnected.Clear();
        }
    }
}
