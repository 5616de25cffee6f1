/*
 * Drives the on-screen sight for gun and cannon. Each weapon has a sight object and a reload
 * object with a filled sprite. PlayReloadAnimation swaps in the reload object, and Update fills
 * its sprite over the reload time before swapping the sight back. Update also applies the HUD
 * scale on its first frame and moves this transform to CrossPos every frame. Awake caches the two
 * sights' parents, which ChangeCross toggles and which gate the GunCross animation.
 */
using UnityEngine;
using DataCentral;

public class CrossController : MonoBehaviour
{
		void Awake ()
		{
				gunCrossObjParent = mGunCrossObj.transform.parent;
				cannonCrossObjParent = mCannonCrossObj.transform.parent;
		}

		void Start ()
		{		
				mGunReloadFilledSprite.fillAmount = 0F;
				mCannonReloadFilledSprite.fillAmount = 0F;
				myTransform = transform;
		}

#region Cross
		private bool isFirstUpdate = true;

		void Update ()
		{
				// HUD scale is read only once, so later changes to HUDController.HUDScale are not
				// picked up.
				if (isFirstUpdate) {
						isFirstUpdate = false;

						myTransform.localScale = HUDController.HUDScale ();
				}

				if (isGunReload) {
						// The fill grows by deltaTime/reloadTime each frame, so a reloadTime of 2
						// reaches 1 after about 2 s. A reloadTime of 0 gives an infinite step and
						// finishes on the next frame.
						mGunReloadFilledSprite.fillAmount += Time.deltaTime / gunReloadTime;
						if (mGunReloadFilledSprite.fillAmount >= 1F) {
								GunReloadOver ();
						}
				}

				if (isCannonReload) {
						mCannonReloadFilledSprite.fillAmount += Time.deltaTime / cannonReloadTime;
						if (mCannonReloadFilledSprite.fillAmount >= 1F) {
								CannonReloadOver ();
						}
				}
				UpdateCrossTransform ();
		}

		public void PlayReloadAnimation (float type, float reloadTime)
		{
				// Any type other than exactly 0 selects the cannon.
				if (type == 0F) {
						PlayGunCrossAnimation (reloadTime);
				} else {
						PlayCannonCrossAnimation (reloadTime);
				}
		}

		private void PlayCannonCrossAnimation (float reloadTime)
		{
				// A reload already in progress is not restarted; the new reloadTime is ignored
				// until it ends.
				if (isCannonReload == true) {
						return;
				}
				mCannonCrossObj.SetActive (false);
				mCannonReloadObj.SetActive (true);
				isCannonReload = true;
				cannonReloadTime = reloadTime;
		
				mCannonReloadFilledSprite.fillAmount = 0F;
		}
	
		private void PlayGunCrossAnimation (float reloadTime)
		{
				if (isGunReload == true) {
						return;
				}
				mGunCrossObj.SetActive (false);
				mGunReloadObj.SetActive (true);
				isGunReload = true;
				gunReloadTime = reloadTime;
		
				mGunReloadFilledSprite.fillAmount = 0F;
		}

		/// <summary>
		/// Restores both the gun and cannon sights, hides both reload objects and clears both
		/// reload flags.
		/// </summary>
		public void Reset ()
		{
				mGunCrossObj.SetActive (true);
				mGunReloadObj.SetActive (false);
				isGunReload = false;
				mCannonCrossObj.SetActive (true);
				mCannonReloadObj.SetActive (false);
				isCannonReload = false;
		}

		private void GunReloadOver ()
		{
				isGunReload = false;
				mGunCrossObj.SetActive (true);
				mGunReloadObj.SetActive (false);
		}

		private void CannonReloadOver ()
		{
				isCannonReload = false;
				mCannonCrossObj.SetActive (true);
				mCannonReloadObj.SetActive (false);
		}

#region NGUI
		
		public GameObject mGunCrossObj;
		public GameObject mGunReloadObj;
		public UIFilledSprite mGunReloadFilledSprite;
		
		private bool isGunReload = false;
		private float gunReloadTime = 0F;
		
		public GameObject mCannonCrossObj;
		public GameObject mCannonReloadObj;
		public UIFilledSprite mCannonReloadFilledSprite;
		
		private bool isCannonReload = false;
		private float cannonReloadTime = 0F;
	
		private Vector3 mCrossPos;
		
		/// <summary>
		/// Copied into this transform's localPosition on every Update.
		/// </summary>
		public Vector3 CrossPos {
				get {
						return mCrossPos;
				}
				set {
						mCrossPos = value;
				}
		}

		public GunCross mGunCrossAni;
		private Transform myTransform;

		private void UpdateCrossTransform ()
		{
				myTransform.localPosition = CrossPos;
		}

		private Transform gunCrossObjParent;
		private Transform cannonCrossObjParent;

		public void ChangeCross (int weaponIndex)
		{
				// Index 0 shows the gun sight's parent, and any other index shows the cannon
				// sight's parent.
				if (weaponIndex == 0) {
						//关闭炮十字
						gunCrossObjParent.gameObject.SetActive (true);
						cannonCrossObjParent.gameObject.SetActive (false);
				} else {
						//打开炮十字
						gunCrossObjParent.gameObject.SetActive (false);
						cannonCrossObjParent.gameObject.SetActive (true);
				}
		}

		public void StartCrossAnimation ()
		{
				// The gun sight must be active as well as its parent, so no curve plays while the
				// gun reloads or while the cannon is selected.
				if (gunCrossObjParent.gameObject.activeInHierarchy && mGunCrossObj.activeInHierarchy) {
						mGunCrossAni.PlayCurve ();
				}
		}
		
		public void StopCrossAnimation ()
		{
				if (gunCrossObjParent.gameObject.activeInHierarchy && mGunCrossObj.activeInHierarchy) {
						mGunCrossAni.StopCurve ();
				}
		}
		
		public void ScrollOver ()
		{
				// Ends the gun reload at once, whatever the fill, after reloading the player
				// model. The fill is left as it is until the next PlayGunCrossAnimation zeroes it.
				Visitor.PlayerModel.Reload (null);
				GunReloadOver ();
				SoundManager.instance.PlaySound (SoundType.ScrollOver);
		}

#endregion
#endregion


}
