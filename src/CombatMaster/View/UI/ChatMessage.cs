/*
 * Holds one chat message's sender id, sender name, text and time.
 */
using System;

namespace CombatMaster.View.UI
{
    public class ChatMessage
    {
        public string SenderId;
        public string SenderName;
        public string Text;
        public DateTime Time;
    }
}
