/*
 * Pairs an item with a percent chance; TryGetItem always outputs the item and rolls whether it
 * counts.
 */
namespace CombatMaster.GDI
{
	[global::System.Serializable]
	public struct ItemWithChance<T>
	{
		[global::UnityEngine.Range(0, 100)] public int Chance;

        public T Item;

        public bool TryGetItem(out T item)
        {
            item = Item;
            // The integer overload excludes 100, so the roll is 0 to 99: Chance 0 never succeeds,
            // 100 always does, and 30 succeeds on rolls 0 to 29.
            return global::UnityEngine.Random.Range(0, 100) < Chance;
        }
	}
}
