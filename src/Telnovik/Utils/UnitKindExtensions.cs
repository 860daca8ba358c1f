/*
 * Maps a UnitKind to a display suffix; Number gives an empty string and any unlisted value gives
 * null.
 */
namespace Telnovik.Utils
{
	public static class UnitKindExtensions
	{
		public static string GetKindString(this UnitKind @this)
		{
			return @this switch
			{
				UnitKind.Number => "", 
				UnitKind.Percents => "%", 
				UnitKind.Hp => "HP", 
				UnitKind.Scalar => "x", 
				UnitKind.Speed => "x", 
				UnitKind.RatePerSecond => "/s", 
				UnitKind.ActionsPerSecond => "/s", 
				_ => null, 
			};
		}
	}
}
