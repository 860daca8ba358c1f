/*
 * Declares the named options shared by battle code: hand actions, match and gulag stages, bomb
 * sites, match results, round end reasons, movement poses, level-of-detail overrides and impact
 * effects. Each member takes its underlying value from its position, starting at zero, so
 * inserting or reordering members changes those values.
 */
namespace CombatMaster.Battle
{
    public enum HandsActionType
    {
        PlayShell,
        Raise,
        Drop,
        TapOnTablet,
        BombPlant,
        SyringeInjection
    }

    public enum MatchPhase
    {
        /// <summary>
        /// None is 0, so it is the default value of any MatchPhase field left unset.
        /// </summary>
        None,
        MatchMaking,
        Starting,
        WarmUp,
        GameLoop,
        Ending,
        Done
    }

    public enum GulagState
    {
        None,
        Search,
        Prepare,
        Battle,
        Ending,
        GulagClosed
    }

    public enum BombPlantSite
    {
        None,
        Plant_A,
        Plant_B
    }

    public enum MatchResult
    {
        Victory,
        Defeat,
        Draw
    }

    public enum RoundEndReason
    {
        None,
        TimeOut,
        TeamWipe,
        BombDefuse,
        BombExplosion
    }

    public enum MovementPose
    {
        Crouch,
        Stand,
        Strafe
    }

    public enum LodOverride
    {
        None,
        ForceLOD0
    }

    public enum ImpactEffectType
    {
        YellowBullet,
        BulletDecals,
        FXImpact,
        BloodWallDecal,
        ExplosionDecal,
        GreenBullet,
        RedBullet,
        PurpleBullet,
        SlashDecals,
        BlueBullets,
        DragonBreathBullets
    }
}
