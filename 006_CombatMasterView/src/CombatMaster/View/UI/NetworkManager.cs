using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>
    /// The connection to the game's servers, when the scene has one. No server is reached from this machine: it
    /// stays offline.
    /// </summary>
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager Instance { get; private set; }

        public bool IsOffline => true;

        public bool IsConnected => false;

        public void OnConnect(Func<UniTask> onConnected)
        {
        }

        private void Awake() => Instance = this;
    }
}
