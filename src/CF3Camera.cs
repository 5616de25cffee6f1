/*
 * Subscribes in Start to player events from DataCentral.Visitor and replays the matching particle
 * arrays, and uses iTween to shake this object's rotation. Update starts a shake when the A key is
 * pressed. While the stage is not running, Update stops any shake by destroying this object's
 * iTween component. The money event only sets the static mIsMoneyShine flag; mMoneySys is played
 * only through PlayAddMoneySys.
 */
using UnityEngine;
using DataCentral;
using SimpleJson;

/// <summary>
/// Plays particle bursts on player events and shakes the camera; shaking and stopping only run
/// while PublicStaticManage.useJoystickAndroid is false.
/// </summary>
public class CF3Camera : MonoBehaviour
{
#region GunNoHurt

		private bool mIsNoHurt = false;
		
		private GunRoation mGunRoationScript;
		
		public ParticleSystem[] mNoHurtSys;
		public ParticleSystem[] mCritSys;
		public ParticleSystem[] mReliveSys;
		public ParticleSystem[] mMoneySys;
		
		void Start ()
		{
				DataCentral.Visitor.on (DataCentral.VisitEvent.GirlNoHurt, delegate(SimpleJson.JsonObject obj) {
						foreach (ParticleSystem no_sys in mNoHurtSys) {
								no_sys.Clear ();
								no_sys.Play ();
						}
				});

				DataCentral.Visitor.on(DataCentral.VisitEvent.GirlCrit, delegate(SimpleJson.JsonObject obj){
						// Only the first crit system is turned to
						// HUDController.Instance.rotationZ, so an empty mCritSys throws here.
						// Unlike the other handlers, crit systems are not cleared before playing.
						mCritSys[0].transform.localRotation = HUDController.Instance.rotationZ;
						foreach(ParticleSystem sys in mCritSys){
							sys.Play();
						}
				});

				DataCentral.Visitor.on (DataCentral.VisitEvent.GirlRelive, delegate(SimpleJson.JsonObject obj) {
						foreach (ParticleSystem sys in mReliveSys) {
								sys.Clear ();
								sys.Play ();
						}
				});

				DataCentral.Visitor.on (DataCentral.VisitEvent.GirlMoney, delegate(SimpleJson.JsonObject obj) {
						if (!mIsMoneyShine) {
								mIsMoneyShine = true;
						}
				});
		}
		
		public void PlayAddMoneySys (Vector3 BeginPos)
		{
				// Only the first money system is moved to BeginPos; the others play where they
				// already are.
				mMoneySys [0].transform.position = BeginPos;
				foreach (ParticleSystem sys in mMoneySys) {
						sys.Clear ();
						sys.Play ();
				}
		}
		

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.A)) {
						StartShake (1);
				}
				
				// This runs on every frame that the stage is not Running, so no shake outlives a
				// pause or the end of a stage.
				if (Visitor.StageInfo.Status != GameStatus.Running) {
						StopShake ();
				}
				
		}

		public static bool mIsMoneyShine = false;
#endregion

		private float mShakeTime = 1;

		public void StartShake (float shakeTimes)
		{
				if (!PublicStaticManage.useJoystickAndroid) {
						// Strength is divided by three. StartShake(1) from the A key gives an
						// amplitude of about 0.67 on x and y for about 0.33 s, with mShakeTime at
						// 1.
						shakeTimes /= 3;

						//仅仅抖动，不改变摄像机油密度，不能遮挡住其他游戏元素

						iTween.ShakeRotation (gameObject, new Vector3 (2 * shakeTimes, 2 * shakeTimes, 0), mShakeTime * shakeTimes);

						
				}
		}

		private void StopShake ()
		{
				if (!PublicStaticManage.useJoystickAndroid) {
						// GetComponent finds one iTween per call. If several are attached, each
						// frame that Update calls this removes one more.
						iTween mITween = gameObject.GetComponent <iTween> ();
						if (mITween != null) {
								Destroy (mITween);
						}
				}
		}
}
