/*
 * Holds the locally loaded player profile in a shared instance. SetProfile wraps raw storage in a
 * PlayerProfile. ActivateXpToken spends a token through that storage and raises OnXpBoostTrigger
 * when it succeeds. Sure turns a missing profile into an InvalidOperationException instead of a
 * null reference.
 */
using System;
using CombatMaster.GDI;

namespace CombatMaster.Client.WebApiControllers.Features.Profile
{
    public class LocalProfileController
    {
        public static LocalProfileController Instance { get; } = new LocalProfileController();

        public PlayerProfile Profile { get; private set; }

        public event Action OnXpBoostTrigger;

        /// <summary>
        /// A null raw value clears Profile instead of wrapping null.
        /// </summary>
        public void SetProfile(ProfileStorage raw) => Profile = raw == null ? null : new PlayerProfile(raw);

        public bool ActivateXpToken(EntityType token)
        {
            // Sure throws if no profile is set, so SetProfile must come first; the event fires
            // only when activation returns true.
            if (!Profile.Sure().Raw.Resources.ActivateXpToken(token, AccountManager.PreciseTime))
                return false;
            OnXpBoostTrigger?.Invoke();
            return true;
        }
    }

    public static class ProfileExtensions
    {
        public static T Sure<T>(this T value) where T : class =>
            value ?? throw new InvalidOperationException($"No {typeof(T).Name}: the local profile is not loaded");
    }
}
