using UnityEngine;

namespace Telnovik.Utils
{
	/// <summary>
	/// Unity property attribute; a matching property drawer can read Separator from it.
	/// </summary>
	public class SeparatedEnumAttribute : PropertyAttribute
	{
		public string Separator
		{
			get
			{
				return this._separator;
			}
		}

		private string _separator;
	}
}
