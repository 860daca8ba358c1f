using System.Runtime.CompilerServices;
using Telnovik.Binding;
using CombatMaster.Battle.Components.ETC;
using CombatMaster.Battle.Components.Spawning;
using CombatMaster.Battle.Domain;
using CombatMaster.Battle.Services;
using CombatMaster.Client;
using CombatMaster.Client.IngameMessaging;
using CombatMaster.Constants;
using CombatMaster.Controllers.Internals;
using CombatMaster.Data;
using CombatMaster.Domain;
using CombatMaster.Domain.Achievements;
using CombatMaster.Domain.BattlePass;
using CombatMaster.Domain.Dailies;
using CombatMaster.Domain.Exchange;
using CombatMaster.FacadeGenerator;
using CombatMaster.GDI;
using CombatMaster.GDI.DataTransfer.UserProfile;
using CombatMaster.Helpers;
using CombatMaster.Models;
using CombatMaster.Models.Battle;
using CombatMaster.Models.Builder;
using CombatMaster.Models.Interfaces;
using CombatMaster.Services;
using CombatMaster.View.UI.Helpers;
using DG.Tweening;
using Telnovik.Utils;
using Photon.Bolt;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Controls;
using Constants = CombatMaster.Constants.Constants;

namespace CombatMaster.View.UI.ViewModels
{
    public class ArPlayerScoreLineViewModel : PlayerScoreLineViewModel
    {
        private int placeIndex;

        [Bindable]
        private int PlaceIndex
        {
            get { return placeIndex; }
            set { placeIndex = value; }
        }

        public void Setup(NetPlayerData netPlayerData, int index)
        {
            if (IsPlaceIndex(index))
            {
                PlaceIndex = index + 1;
            }
        }

        [Bindable]
        private bool IsPlaceIndex(int index)
        {
            return index < 3;
        }
    }
}
