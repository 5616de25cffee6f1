using UnityEngine;

/// <summary>
/// Gatlin controller.
/// </summary>
public class GatlinController : WeaponController
{
}
