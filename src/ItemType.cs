/// <summary>
/// Item kinds numbered from 0, with None as the default zero value.
/// </summary>
public enum ItemType
{
	None,
	Weapon,
	Bullets,
	ArmorPlate,
	Cash,
	GasMask,
	SnDBomb
}
