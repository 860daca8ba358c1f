using System;
using CombatMaster.GDI;

namespace CombatMaster.Client.WebApiControllers.Features.Profile
{
    /// <summary>
    /// Holds the local player's profile once it is loaded, and tells the views when one of its XP boosts starts
    /// </summary>
    public class LocalProfileController
    {
        public static LocalProfileController Instance { get; } = new LocalProfileController();

        /// <summary>The local player's profile; null until one is loaded</summary>
        public PlayerProfile Profile { get; private set; }

        public event Action OnXpBoostTrigger;

        public void SetProfile(ProfileStorage raw) => Profile = raw == null ? null : new PlayerProfile(raw);

        /// <summary>Spends one of the player's double-XP tokens; false when they hold none of that token</summary>
        public bool ActivateXpToken(EntityType token)
        {
            if (!Profile.Sure().Raw.Resources.ActivateXpToken(token, AccountManager.PreciseTime))
                return false;
            OnXpBoostTrigger?.Invoke();
            return true;
        }
    }

    public static class ProfileExtensions
    {
        /// <summary>The profile, which must be there: an error names what is missing</summary>
        public static T Sure<T>(this T value) where T : class =>
            value ?? throw new InvalidOperationException($"No {typeof(T).Name}: the local profile is not loaded");
    }
}
