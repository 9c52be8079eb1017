using UnityEngine;
using Piotrunio.Effects.Outline;

/// <summary>
/// Has no members, so adding it to an object changes nothing.
/// </summary>
public class BonusLevelCollisionChecker : MonoBehaviour
{
}
