using UnityEngine;
using DataCentral;
using DataCentral.UI;
using DataCentral.Assisting;

/// <summary>
/// Firing is sent as a "Rocket Fire" message with the selected weapon; the projectile is spawned
/// elsewhere.
/// </summary>
public class GrenadeController : WeaponController {

    public override void OnShoot(int generalIndex)
    {
        Messenger<IWeapon>.Invoke("Rocket Fire",selectedWeapon);

        StartShake();
		PlaySound();
    }

    
}
