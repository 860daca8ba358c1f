namespace CombatMaster.View.UI
{
    public class ChatMessage
    {
    }
}
