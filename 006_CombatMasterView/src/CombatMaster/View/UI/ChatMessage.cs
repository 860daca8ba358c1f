using System;

namespace CombatMaster.View.UI
{
    /// <summary>A message of the lobby chat: who sent it (their id and name), its text and when it came.</summary>
    public class ChatMessage
    {
        public string SenderId;
        public string SenderName;
        public string Text;
        public DateTime Time;
    }
}
