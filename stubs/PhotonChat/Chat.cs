// Stand-in for Photon Chat (not the real library; no chat server is reached): the client and authentication types
// the game holds.
namespace Photon.Chat
{
    public class ChatClient
    {
    }

    public class AuthenticationValues
    {
    }
}
