/*
 * Two empty MonoBehaviour component types with no members of their own.
 */
using UnityEngine;

public class RifleCartridgeAssetController : MonoBehaviour
{
}

public class TracerBulletAssetController : MonoBehaviour
{
}
