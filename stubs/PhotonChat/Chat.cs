// Stand-in for Photon Chat (not the real library; no chat server is reached): the chat clients of this process meet
// in an in-process hub. A client connects with its user id, subscribes to public channels, publishes to them and
// sends private messages; what reaches a client (its connection, its subscriptions, the messages of its channels,
// private messages to and from it) is handed to its listener on its next Service() call, as Photon's client does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Photon.Chat
{
    public interface IChatClientListener
    {
        void OnConnected();
        void OnSubscribed(string[] channels, bool[] results);
        void OnGetMessages(string channelName, string[] senders, object[] messages);
        void OnPrivateMessage(string sender, object message, string channelName);
    }

    public class AuthenticationValues
    {
        public AuthenticationValues(string userId) => UserId = userId;

        public string UserId { get; set; }
    }

    public class ChatClient
    {
        private static readonly List<ChatClient> Connected = new();

        private readonly IChatClientListener _listener;
        private readonly Queue<Action> _incoming = new();
        private readonly HashSet<string> _channels = new();

        public ChatClient(IChatClientListener listener) => _listener = listener;

        public string UserId { get; private set; }

        public bool CanChat { get; private set; }

        public bool Connect(string appId, string appVersion, AuthenticationValues authValues)
        {
            UserId = authValues?.UserId;
            if (string.IsNullOrEmpty(UserId)) return false;
            Connected.Add(this);
            _incoming.Enqueue(() =>
            {
                CanChat = true;
                _listener.OnConnected();
            });
            return true;
        }

        public void Service()
        {
            for (var count = _incoming.Count; count > 0; count--)
                _incoming.Dequeue()();
        }

        public bool Subscribe(string[] channels)
        {
            if (!CanChat) return false;
            _channels.UnionWith(channels);
            _incoming.Enqueue(() => _listener.OnSubscribed(channels, channels.Select(_ => true).ToArray()));
            return true;
        }

        public bool PublishMessage(string channelName, object message)
        {
            if (!CanChat || !_channels.Contains(channelName)) return false;
            foreach (var client in Connected.Where(c => c._channels.Contains(channelName)))
                client._incoming.Enqueue(() => client._listener.OnGetMessages(channelName, new[] { UserId }, new[] { message }));
            return true;
        }

        public bool SendPrivateMessage(string target, object message)
        {
            if (!CanChat) return false;
            var channel = UserId + ":" + target;
            foreach (var client in Connected.Where(c => c.UserId == target || c == this).ToList())
                client._incoming.Enqueue(() => client._listener.OnPrivateMessage(UserId, message, channel));
            return true;
        }
    }
}
