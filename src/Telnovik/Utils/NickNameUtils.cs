/*
 * Builds random nicknames by joining one word from each of three static lists. It draws again
 * until the result passes a check against the name "Player" and a list of forbidden words. All
 * picks share one unseeded Random.
 */
using System;

namespace Telnovik.Utils
{
	public static class NickNameUtils
	{
		public static string GenerateRandomName()
		{
			string text;
			// For example, Cool + Fox + Warrior gives CoolFoxWarrior; a rejected name redraws all
			// three parts.
			do
			{
				text = NickNameUtils.PickRandom(NickNameUtils.NamePrefixes);
				text += NickNameUtils.PickRandom(NickNameUtils.NameMiddles);
				text += NickNameUtils.PickRandom(NickNameUtils.NamePostfixes);
			}
			while (!NickNameUtils.ValidateNick(text));
			return text;
		}

		public static bool ValidateNick(string nickName)
		{
			// "Player" is rejected only on an exact, case-sensitive match, while a forbidden word
			// matches anywhere in the name, ignoring case under the current culture.
			return !(nickName == "Player") && !Array.Exists<string>(NickNameUtils.ForbiddenWords, (string str) => nickName.Contains(str, StringComparison.CurrentCultureIgnoreCase));
		}

		public static string PickRandom(string[] array)
		{
			int num = NickNameUtils._rnd.Next(array.Length);
			return array[num];
		}

		public static Random _rnd = new Random();

		public static string[] NamePrefixes = new string[]
		{
			"Cool",
			"Super",
			"Alpha",
			"Wild",
			"Free",
			"Elite",
			"Pro",
			"Epic"
		};

		public static string[] NameMiddles = new string[]
		{
			"Fox",
			"Hero",
			"God",
			"Magician",
			"Avenger",
			"Berserk",
			"Gamer"
		};

		public static string[] NamePostfixes = new string[]
		{
			"Warrior",
			"Punisher",
			"Defender",
			"Slayer",
			"Destroyer",
			"Hunter",
			"Rider"
		};

		public static string[] ForbiddenWords = new string[]
		{
			"Username",
			"USERNAME"
		};
	}
}
