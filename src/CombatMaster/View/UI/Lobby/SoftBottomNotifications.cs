/*
 * Holds three serialized notification widgets on a component that extends SoftNotifications, and
 * its Awake and OnDestroy bodies are empty.
 */
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Lobby
{
	public class SoftBottomNotifications : SoftNotifications
	{
		/// <summary>
		/// Unity fills this private field from the scene or prefab through the Inspector because it
		/// is serialized.
		/// </summary>
		[SerializeField]
		private SoftNotificationWidget _friendRequestNotify;

		[SerializeField]
		private SoftNotificationWidget _friendOnlineNotify;

		[SerializeField]
		private SoftNotificationWidget _joinRoomNotify;

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}
	}
}
