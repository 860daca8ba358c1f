using UnityEngine;

/// <summary>
/// The view of a rifle cartridge on a weapon model.
/// </summary>
public class RifleCartridgeAssetController : MonoBehaviour
{
}

/// <summary>
/// The view of a tracer bullet on a weapon model.
/// </summary>
public class TracerBulletAssetController : MonoBehaviour
{
}
