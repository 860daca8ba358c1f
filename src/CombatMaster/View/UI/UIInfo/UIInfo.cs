/*
 * Unity asset holding theme settings: a debug theme, restyle flags, a frame delay and a serialized
 * list of theme assets.
 */
using System.Collections.Generic;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.View.UI.UIInfo
{
	[CreateAssetMenu(fileName = "UIInfo", menuName = "CombatMaster/UI/UIInfo")]
	public class UIInfo : ScriptableObject
	{
		/// <summary>
		/// Static, so every UIInfo asset shares this one event.
		/// </summary>
		public static readonly ThemeEvent OnChangeCurrentTheme = new ThemeEvent();

		[Header("Themes Info")] public Theme DebugThemeInEditor;
		public bool DebugReStyleInUpdate;
		public bool DebugReStyleInPlaymode;
		public int RestyleFramesDelay;

		[Table] [SerializeField] List<ThemeAsset> _themeInfos;
	}
}
