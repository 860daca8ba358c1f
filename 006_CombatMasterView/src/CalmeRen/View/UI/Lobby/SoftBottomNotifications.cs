using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.UI.Themes;
using Telnovik.UI.Widgets;
using Telnovik.UI.Widgets.Themable;
using Telnovik.Utils;
using _CombatMaster.GDI;
using _CombatMaster.GDI.Soft;
using _CombatMaster.GDI.Domain;
using _CombatMaster.Logic.Services;
using _CombatMaster.View.Core.Application;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace CombatMaster.View.UI.Lobby
{
	public class SoftBottomNotifications : SoftNotifications
	{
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
