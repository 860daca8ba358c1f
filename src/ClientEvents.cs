using System;

// Token: 0x02000029 RID: 41
public class ClientEvents
{
	/// <summary>
	/// Uses reflection to give every public field a new instance of its own type, so each signal is
	/// non-null without its own initializer.
	/// </summary>
	public ClientEvents()
	{
		// A new field must be public and of a type with a public parameterless constructor, or
		// CreateInstance throws while this object is built.
		foreach (var field in typeof(ClientEvents).GetFields())
			field.SetValue(this, Activator.CreateInstance(field.FieldType));
	}

	// Token: 0x0400010E RID: 270
	public readonly Signal Initialized;

	// Token: 0x0400010F RID: 271
	public readonly Signal Connected;

	// Token: 0x04000110 RID: 272
	public readonly Signal Disconnected;

	// Token: 0x04000111 RID: 273
	public readonly Signal ProfileLoaded;

	// Token: 0x04000112 RID: 274
	public readonly Signal ProfileChanged;

	// Token: 0x04000113 RID: 275
	public readonly Signal SettingsChanged;

	// Token: 0x04000114 RID: 276
	public readonly Signal<System.ValueTuple<string, Photon.Bolt.IProtocolToken>> JoinRoomRequested;

	// Token: 0x04000115 RID: 277
	public readonly Signal<System.ValueTuple<string, Photon.Bolt.IProtocolToken>> CreateRoomRequested;

	// Token: 0x04000116 RID: 278
	public readonly Signal<System.ValueTuple<bool, UnityEngine.Purchasing.Product>> PurchaseCompleted;

	// Token: 0x04000117 RID: 279
	public readonly Signal<OfferData> OfferReceived;

	// Token: 0x04000118 RID: 280
	public readonly Signal<System.ValueTuple<CombatMaster.GDI.EntityType, byte>> EntityLevelChanged;

	// Token: 0x04000119 RID: 281
	public readonly Signal<CombatMaster.GDI.EntityType> EntityUnlocked;

	// Token: 0x0400011A RID: 282
	public readonly Signal<byte> RankChanged;

	// Token: 0x0400011B RID: 283
	public readonly Signal<byte> LevelChanged;

	// Token: 0x0400011C RID: 284
	public readonly Signal<CombatMaster.GDI.EntityType> EntitySelected;

	// Token: 0x0400011D RID: 285
	public readonly Signal<System.ValueTuple<FriendsService.FriendInfo, bool>> FriendStatusChanged;

	// Token: 0x0400011E RID: 286
	public readonly Signal<CombatMaster.GDI.EntityType> ItemPurchased;

	// Token: 0x0400011F RID: 287
	public readonly Signal<CombatMaster.GDI.EntityType> ItemEquipped;

	// Token: 0x04000120 RID: 288
	public readonly Signal<CombatMaster.GDI.EntityType> ItemUnequipped;

	// Token: 0x04000121 RID: 289
	public readonly Signal<CombatMaster.GDI.EntityType> ItemUpgraded;

	// Token: 0x04000122 RID: 290
	public readonly Signal<CombatMaster.GDI.EntityType> ItemViewed;

	// Token: 0x04000123 RID: 291
	public readonly Signal<CombatMaster.GDI.EntityType> ItemRewarded;
}
