/*
 * Runs friend and chat flows in the lobby against other accounts connected to the chat service:
 * searching, inviting, accepting and listing friends, sending lobby chat to a channel, and
 * inviting after a rename. Each test first connects the other players with Chat. Start then boots
 * the app to the launcher and opens the lobby as the signed-in local player, whose PlayFab id the
 * other side addresses. Lists are shown through EnhancedScroller objects that List builds under a
 * view model. Each side moves forward through Service calls or engine frames.
 */
using System.Linq;
using CombatMaster.View.Binders;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Lobby;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using EnhancedUI.EnhancedScroller;
using Photon.Chat;
using TMPro;
using Telnovik.Binding;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.AccountTests;
using static CombatMaster.Tests.LobbyTests;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class FriendsTests : EngineTest
    {
        private static FriendsStorage Chat(string id, string name)
        {
            var storage = new FriendsStorage();
            // The other player connects under the given id and nickname, and one Service call runs
            // before the storage is returned.
            storage.Connect(new AuthenticationValues(id), new ProfileStorage { Nickname = name });
            storage.Service();
            return storage;
        }

        private static EnhancedScroller List<T>(Component viewModel, string collection) where T : Component
        {
            var row = new GameObject("Row", typeof(RectTransform));
            row.SetActive(false);
            row.AddComponent<ItemRenderer>();
            row.AddComponent<T>();
            // Chat message rows get a text and a sender view model wired in, so each cell can show
            // who wrote what.
            if (typeof(T) == typeof(ChatMessageViewModel))
            {
                var text = new GameObject("Text").AddComponent<TextMeshProUGUI>();
                var sender = new GameObject("Sender").AddComponent<FriendInfoViewModel>();
                text.transform.SetParent(row.transform);
                sender.transform.SetParent(row.transform);
                Engine.Wire(row.GetComponent<ChatMessageViewModel>(), ("_textMeshProUGUI", text), ("_friendInfoViewModel", sender));
            }
            var scroller = new GameObject(collection, typeof(RectTransform)).AddComponent<EnhancedScroller>();
            // The scroller sits under the view model, so its collection binder resolves the
            // collection path against that view model.
            scroller.transform.SetParent(viewModel.transform);
            Engine.Wire(scroller.gameObject.AddComponent<EnhancedCollectionBinder>(), ("_scroller", scroller), ("_prefab", row.GetComponent<ItemRenderer>()),
                ("_input", new (string, object)[] { ("_path", collection) }));
            return scroller;
        }


        private static string Start(out LobbyUIManager lobby)
        {
            new GameObject("App").AddComponent<TelnovikApp>();
            // Runs up to 600 frames until the loader reaches the launcher. The returned id belongs
            // to the local player.
            Engine.RunUntil(() => TelnovikApp.Instance.Loader.Current is Launcher.Launcher, 600);
            lobby = Lobby(out _);
            return PlayFab.PlayFabSettings.staticPlayer.PlayFabId;
        }

        [Fact]
        public void FriendsAreFoundInvitedAcceptedAndTheNewOnesMarked()
        {
            var bob = Chat(Account("Bob"), "Bob");
            var carl = Chat(Account("Carl"), "Carl");
            var ann = Start(out var lobby);
            Click(lobby.DesktopWindow, "OpenFriendsWindow");
            var friends = Assert.IsType<FriendsWindow>(lobby.CurrentWindow);
            var list = List<FriendInfoViewModel>(friends, "FriendsList");
            Engine.Wire(friends, ("_scrollRect", list));
            string Search(string name)
            {
                friends.FindPlayer(name);
                return Get<string>(friends, "FriendFoundState");
            }

            // The search is expected to ignore case: "bob" finds Bob, while an unknown name gives
            // NotFound.
            Assert.Equal(("NotFound", "Founded"), (Search("Zed"), Search("bob")));
            Click(friends, "InviteFoundedFriend");
            // After the invite, the same search reports AlreadyAdded and one outgoing request is
            // counted.
            Assert.Equal(("AlreadyAdded", 1), (Get<string>(friends, "FriendFoundState"), Get<int>(friends, "OutGoingFriendsCount")));
            // While the invite is pending, a second request to Bob fails, and so does accepting
            // him from this side.
            Assert.False(FriendsStorage.Instance.RequestFriend(bob.ChatClient.UserId, "Bob"));
            Assert.False(FriendsStorage.Instance.AcceptFriend(bob.ChatClient.UserId));

            Assert.True(carl.RequestFriend(ann, "Carl"));
            // Two frames let the local storage take in Carl's request and raise the new-incoming
            // flag.
            Engine.Run(2);
            Assert.True(Get<bool>(friends, "IsHaveNewIncomingFriend"));
            Click(friends, "SelectTab(1)");
            var request = list.Cells.Single().GetComponent<FriendInfoViewModel>();
            // Showing the incoming tab lists Carl's request marked as new, and clears the flag.
            Assert.Equal(("Carl", true, false), (Get<string>(request, "Nickname"), request.IsNew, Get<bool>(friends, "IsHaveNewIncomingFriend")));
            Click(request, "Accept");
            bob.Service();
            carl.Service();
            // After their Service calls, Bob sees the local invite as incoming and Carl sees his
            // request approved.
            Assert.Equal((FriendRequestStatus.Incoming, FriendRequestStatus.Approved), (bob.CachedFriends[ann].Status, carl.CachedFriends[ann].Status));
            Assert.True(bob.AcceptFriend(ann));
            Engine.Run(2);
            Click(friends, "SelectTab(0)");
            // Once Bob accepts too, the friends tab lists both players in this order and the count
            // is 2. Searching for a friend now gives AlreadyAdded.
            Assert.Equal(new[] { "Bob", "Carl" }, list.Cells.Select(cell => Get<string>(cell.GetComponent<FriendInfoViewModel>(), "Nickname")));
            Assert.Equal(2, Get<int>(friends, "MyFriendsCount"));
            Assert.Equal("AlreadyAdded", Search("Carl"));
        }

        [Fact]
        public void TheLobbyChatSendsToTheSelectedChannelAndShowsEachMessageInItsList()
        {
            var gus = Chat(Account("Gus"), "Gus");
            gus.Subscribe("Global", "Friends");
            Start(out var lobby);
            // The nickname set here is the sender name expected on the message the lobby sends.
            View.Player.Profile.Nickname = "Hal";
            var go = new GameObject("Chat", typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(lobby.transform);
            var chat = go.AddComponent<LobbyGlobalChat>();
            var global = List<ChatMessageViewModel>(chat, "GlobalMessages");
            var friends = List<ChatMessageViewModel>(chat, "FriendsMessages");
            var field = new GameObject("Message").AddComponent<TMP_InputField>();
            field.transform.SetParent(go.transform);
            Engine.Wire(chat, ("_globalScroller", global), ("_friendsScroller", friends), ("_sendMessageInputField", field));
            go.SetActive(true);
            Engine.Run(3);

            Click(chat, "TabClick(Friends)");
            // A blank message and a real one are typed and submitted. Only "gg wp" is expected in
            // the list, so whitespace-only input sends nothing.
            foreach (var typed in new[] { " ", "gg wp" })
            {
                field.onValueChanged.Invoke(typed);
                field.onSubmit.Invoke(typed);
            }
            Engine.Run(2);
            // Gus's message goes out as sender and text, and is expected in the Global list only.
            gus.ChatClient.PublishMessage("Global", new[] { "Gus", "hi all" });
            Engine.Run(2);
            (string, string) Shown(EnhancedScrollerCellView cell) =>
                (Get<string>(cell.GetComponentInChildren<FriendInfoViewModel>(true), "Nickname"), cell.GetComponentInChildren<TextMeshProUGUI>(true).text);
            Assert.Equal(new[] { ("Hal", "gg wp") }, friends.Cells.Select(Shown));
            Assert.Equal(new[] { ("Gus", "hi all") }, global.Cells.Select(Shown));
            Assert.True(Get<bool>(chat, "IsChannelSelected(Friends)"));
        }

        [Fact]
        public void APlayerRenamedInTheAccountWindowInvitesAFriendUnderTheNewName()
        {
            var max = Chat(Account("Max"), "Max");
            Start(out var lobby);
            // The account window is given its asset reference so that OpenAccountWindow can load
            // it.
            Engine.Wire(lobby.Windows(), ("AccountMainWindow", new (string, object)[] { ("_windowRef", new Telnovik.AssetBundles.AssetRef("ui/windows/account")) }));
            Click(Header(lobby, out _, out _), "OpenAccountWindow");
            Assert.IsType<AccountMainWindow>(lobby.CurrentWindow).SubmitName("Ned the Brave");
            // Back closes the account window, and five frames pass before the friends window
            // opens.
            lobby.Back();
            Engine.Run(5);
            Click(lobby.DesktopWindow, "OpenFriendsWindow");
            var friends = Assert.IsType<FriendsWindow>(lobby.CurrentWindow);
            friends.FindPlayer("Max");
            Click(friends, "InviteFoundedFriend");
            max.Service();
            // Max's storage holds exactly one entry: an incoming request under the new name.
            Assert.Equal(("Ned the Brave", FriendRequestStatus.Incoming), (max.CachedFriends.Values.Single().Name, max.CachedFriends.Values.Single().Status));
        }
    }
}
