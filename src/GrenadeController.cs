/*
 * Fires by broadcasting "Rocket Fire" with WeaponInfo, then shakes the camera and plays a sound.
 */
using UnityEngine;
using DataCentral;

public class GrenadeController : WeaponController {

    public override void OnShoot(int generalIndex)
    {
        Messenger<IWeapon>.Invoke("Rocket Fire",WeaponInfo);

        StartShake();
		PlaySound();
    }

    
}
