/*
 * Serialized asset that holds nine per-language LocalizationAsset references and picks the one
 * that matches the device culture. LocalizationAssets exposes all of them, while CurrentLocale
 * reads CultureInfo.CurrentCulture on each access and returns a single asset. Nothing is cached,
 * so a culture change shows up on the next read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace CombatMaster.View.Localization
{
	public class LocalizationInfo : ScriptableObject
	{
		[SerializeField]
		private string _googleSheetId;

		[SerializeField]
		private LocalizationAsset _de;

		[SerializeField]
		private LocalizationAsset _en;

		[SerializeField]
		private LocalizationAsset _es;

		[SerializeField]
		private LocalizationAsset _fr;

		[SerializeField]
		private LocalizationAsset _pt;

		[SerializeField]
		private LocalizationAsset _ru;

		[SerializeField]
		private LocalizationAsset _th;

		[SerializeField]
		private LocalizationAsset _tr;

		[SerializeField]
		private LocalizationAsset _ua;

		/// <summary>
		/// A new array is built on every read, in the fixed order de, en, es, fr, pt, ru, th, tr,
		/// ua.
		/// </summary>
		public IEnumerable<LocalizationAsset> LocalizationAssets
		{
			get
			{
				return new LocalizationAsset[] { this._de, this._en, this._es, this._fr, this._pt, this._ru, this._th, this._tr, this._ua };
			}
		}

		public LocalizationAsset CurrentLocale
		{
			get
			{
				LocalizationAsset localizationAsset;
				// Each branch compares the whole culture tag, case-insensitively under the
				// invariant culture, against the asset's own Locale tag and some short aliases.
				// The first match in the order de, es, fr, pt, ru, th, tr, ua wins. Because only
				// whole tags are compared, "fr-CA" selects _fr only if _fr's Locale tag is exactly
				// "fr-CA"; otherwise it falls through to English.
				if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._de.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "de") == 0)
				{
					localizationAsset = this._de;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._es.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "es") == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "es-ES") == 0)
				{
					// The "es-ES" alias matches even when _es carries a different regional tag.
					localizationAsset = this._es;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._fr.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "fr") == 0)
				{
					localizationAsset = this._fr;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._pt.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "pt") == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "pt-BR") == 0)
				{
					// "PT-br" also lands here, because the comparison ignores case.
					localizationAsset = this._pt;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._ru.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "ru") == 0)
				{
					localizationAsset = this._ru;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._th.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "th") == 0)
				{
					localizationAsset = this._th;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._tr.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "tr") == 0)
				{
					localizationAsset = this._tr;
				}
				else if (CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, this._ua.Locale.IetfLanguageTag) == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "ua") == 0 || CaseInsensitiveComparer.DefaultInvariant.Compare(CultureInfo.CurrentCulture.IetfLanguageTag, "uk") == 0)
				{
					// Both "ua" and "uk" select this asset, as well as _ua's own Locale tag.
					localizationAsset = this._ua;
				}
				else
				{
					// English is never compared; it is the fallback for any tag the branches above
					// do not match, such as "en-US" or "ja".
					localizationAsset = this._en;
				}
				return localizationAsset;
			}
		}
	}
}
