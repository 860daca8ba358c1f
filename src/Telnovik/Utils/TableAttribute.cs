/*
 * Extends ArrayPropertyAttribute with public option fields for paging, trimming, row controls and
 * grouping.
 */
namespace Telnovik.Utils
{
	public class TableAttribute : ArrayPropertyAttribute
	{
		public TableAttribute()
		{
		}

		/// <summary>
		/// new hides the base PageSize behind a byte, which limits it to 0-255.
		/// </summary>
		public new byte PageSize;

		public byte TrimStart;

		public bool ControlsMove;

		public bool ControlsDuplicate;

		public bool ControlsOnTheLeft;

		public bool ControlsOnTheRight;

		public string GroupsField;

		public char GroupsSeparator;

		public bool GroupAddUpDownButtons;
	}
}
