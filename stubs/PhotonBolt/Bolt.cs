// Stand-in for Photon Bolt (Photon.Bolt, the networking SDK; not rebuilt): the match runs in this process, as server
// and client at once, with no network. Tokens that cross the "wire" (connect, spawn and session tokens) are written to
// a packet and read back into a new instance of their registered class. Entities are simulated once per frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UdpKit;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Photon.Bolt
{
    public interface IProtocolToken
    {
        void Read(UdpPacket packet);
        void Write(UdpPacket packet);
    }

    public interface IState { }

    [Serializable]
    public readonly struct NetworkId : IEquatable<NetworkId>
    {
        public readonly ulong PackedValue;

        public NetworkId(ulong packedValue) => PackedValue = packedValue;

        public bool Equals(NetworkId other) => PackedValue == other.PackedValue;
        public override bool Equals(object obj) => obj is NetworkId other && Equals(other);
        public override int GetHashCode() => PackedValue.GetHashCode();
        public static bool operator ==(NetworkId a, NetworkId b) => a.Equals(b);
        public static bool operator !=(NetworkId a, NetworkId b) => !a.Equals(b);
    }

    public class BoltEntity : MonoBehaviour
    {
        public NetworkId NetworkId { get; internal set; }
        public bool IsAttached { get; internal set; }
        public IProtocolToken AttachToken { get; internal set; }
        public BoltConnection Controller { get; private set; }
        /// <summary>
        /// Here an attached entity is under control until AssignControl hands it to a connection.
        /// In Bolt the server gains control only by taking it, so SimulateController runs on fewer
        /// entities there.
        /// </summary>
        public bool HasControl => IsAttached && Controller == null;

        public void AssignControl(BoltConnection connection) => Controller = connection;
    }

    public class BoltConnection
    {
        internal BoltConnection(UdpEndPoint endPoint, IProtocolToken token)
        {
            RemoteEndPoint = endPoint;
            ConnectToken = token;
        }

        public UdpEndPoint RemoteEndPoint { get; }
        public IProtocolToken ConnectToken { get; }
        public bool IsConnected { get; private set; } = true;
        /// <summary>
        /// These are fixed values here: ping is two frame steps and packet loss is zero. Bolt
        /// measures both on the link.
        /// </summary>
        public float PingNetwork => 2f * Engine.FrameStep;
        public float PacketLoss => 0f;

        public void Disconnect()
        {
            if (!IsConnected) return;
            IsConnected = false;
            BoltNetwork.Call("OnDisconnected", this);
        }
    }

    public abstract class EntityBehaviour : MonoBehaviour
    {
        public BoltEntity entity => GetComponent<BoltEntity>();
        public virtual void Attached() { }
        public virtual void SimulateController() { }
    }

    public abstract class EntityBehaviour<TState> : EntityBehaviour where TState : IState { }

    public abstract class GlobalEventListener : MonoBehaviour
    {
        public virtual void BoltStartBegin() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BoltGlobalBehaviourAttribute : Attribute { }

    public abstract class Event
    {
        public void Send()
        {
            foreach (var listener in BoltNetwork.Listeners.ToArray())
                if (listener is not Object o || o) Dispatch(listener);
        }

        protected abstract void Dispatch(object listener);
    }

    public static class BoltLauncher
    {
        public static void StartServer()
        {
            Shutdown();
            BoltNetwork.IsRunning = true;
            // Start-up completes inside this call. It raises only BoltStartBegin, once on a new
            // object of each class marked with the attribute. Bolt starts asynchronously and
            // reports completion through a later BoltStartDone callback.
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).Where(t => t.IsDefined(typeof(BoltGlobalBehaviourAttribute), false)))
                ((GlobalEventListener)new GameObject(type.Name).AddComponent(type)).BoltStartBegin();
            Engine.AddAction(BoltNetwork.Simulate);
        }

        public static void Shutdown()
        {
            BoltNetwork.IsRunning = false;
            BoltNetwork.Reset();
        }
    }

    public static class BoltNetwork
    {
        private static readonly List<Type> TokenClasses = new();
        private static readonly List<object> Callbacks = new();
        private static readonly List<BoltEntity> Entities = new();
        internal static readonly List<object> Listeners = new();
        private static ulong _lastEntityId;

        public static bool IsRunning { get; internal set; }
        public static bool IsServer => IsRunning;
        public static BoltConnection Server => null;
        public static IProtocolToken SessionToken { get; private set; }

        public static void RegisterTokenClass<T>() where T : IProtocolToken, new()
        {
            if (!TokenClasses.Contains(typeof(T))) TokenClasses.Add(typeof(T));
        }

        public static IProtocolToken Transfer(IProtocolToken token)
        {
            if (token == null) return null;
            var id = TokenClasses.IndexOf(token.GetType());
            if (id < 0) throw new InvalidOperationException($"Token class {token.GetType().Name} is not registered");
            var packet = new UdpPacket();
            packet.WriteInt(id);
            token.Write(packet);
            packet.Position = 0;
            var copy = (IProtocolToken)Activator.CreateInstance(TokenClasses[packet.ReadInt()]);
            copy.Read(packet);
            return copy;
        }

        public static void UpdateSession(IProtocolToken token) => SessionToken = Transfer(token);

        public static void AddCallbacks(object callbacks) => Callbacks.Add(callbacks);

        public static void AddGlobalEventListener(object listener) => Listeners.Add(listener);
        public static void RemoveGlobalEventListener(object listener) => Listeners.Remove(listener);

        public static BoltConnection Connect(UdpEndPoint endPoint, IProtocolToken token)
        {
            token = Transfer(token);
            // This returns the connection, or null if any callback answers VerifyCanConnect with
            // false. Bolt's Connect returns nothing and reports the outcome through callbacks
            // later.
            if (Call("VerifyCanConnect", endPoint, token).Any(accepted => !(bool)accepted)) return null;
            var connection = new BoltConnection(endPoint, token);
            Call("OnConnected", connection);
            return connection;
        }

        /// <summary>
        /// No scene is loaded here. The local-done callback runs at once with the scene name, where
        /// Bolt raises it only after the scene has loaded.
        /// </summary>
        public static void LoadScene(string scene, IProtocolToken token = null) => Call("OnSceneLoadLocalDone", scene, Transfer(token));

        public static BoltEntity Instantiate(GameObject prefab, IProtocolToken token, Vector3 position, Quaternion rotation)
        {
            var go = Object.Instantiate(prefab, position, rotation);
            go.SetActive(true); // a prefab is kept inactive, as an asset; its instances live
            var entity = go.GetComponent<BoltEntity>() ?? go.AddComponent<BoltEntity>();
            entity.NetworkId = new NetworkId(++_lastEntityId);
            entity.AttachToken = Transfer(token);
            entity.IsAttached = true;
            Entities.Add(entity);
            foreach (var behaviour in go.GetComponents<EntityBehaviour>()) behaviour.Attached();
            return entity;
        }

        public static BoltEntity FindEntity(NetworkId id) => Entities.Find(entity => entity && entity.NetworkId == id);

        public static void Destroy(GameObject go)
        {
            var entity = go.GetComponent<BoltEntity>();
            if (entity == null || !entity.IsAttached) return;
            entity.IsAttached = false;
            Entities.Remove(entity);
            Object.Destroy(go);
        }

        internal static object[] Call(string method, params object[] args) =>
            Callbacks.Where(c => c is not Object o || o).ToArray()
                .Select(c => c.GetType().GetMethod(method, args.Select(a => a?.GetType() ?? typeof(IProtocolToken)).ToArray())?.Invoke(c, args))
                .Where(result => result != null).ToArray();

        // One simulation tick per frame: the entities this process controls simulate.
        internal static bool Simulate()
        {
            foreach (var entity in Entities.ToArray())
                if (entity && entity.HasControl)
                    foreach (var behaviour in entity.GetComponents<EntityBehaviour>()) behaviour.SimulateController();
            return IsRunning;
        }

        internal static void Reset()
        {
            TokenClasses.Clear();
            Callbacks.Clear();
            Entities.Clear();
            Listeners.Clear();
            SessionToken = null;
        }
    }
}

namespace Photon.Bolt.LagCompensation
{
    public enum BoltHitboxType { Unknown, Body, Head, Limb }

    public class BoltHitbox : MonoBehaviour
    {
        public BoltHitboxType hitboxType = BoltHitboxType.Body;
    }
}
