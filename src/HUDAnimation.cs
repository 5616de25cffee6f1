/*
 * Runs a one-off HUD intro. The PlayHUDAnimation coroutine disables HUD buttons and pauses the
 * stage, then slides five HUD elements from their saved positions to target transforms with
 * iTween. Afterwards it re-enables input, resumes the stage and starts the tutorial. Start saves
 * the world positions that ResetPos restores before the slides, and iTween's completion callback
 * on the cannon move turns on the joystick.
 */
using UnityEngine;
using System.Collections;
using DataCentral;

public class HUDAnimation : MonoBehaviour
{
		public GameObject m_Joystick;

		public GameObject m_GunFire;
		public Transform m_GunFireTarget;
		public iTween.EaseType m_GunFireEaseType;
		private Vector3 oriGunFirePos;

		public GameObject m_CannonFire;
		public Transform m_CannonFireTarget;
		public iTween.EaseType m_CannonFireEaseType;
		private Vector3 oriCannonFirePos;

		public GameObject m_Mid;
		public Transform m_MidTarget;
		public iTween.EaseType m_MidEaseType;
		private Vector3 oriMidPos;

		public GameObject m_LevelUp;
		public Transform m_LevelUpTarget;
		public iTween.EaseType m_LevelEaseType;
		private Vector3 oriLevelPos;

		public GameObject m_Round;
		public Transform m_RoundTarget;
		public iTween.EaseType m_RoundEaseType;
		private Vector3 oriRoundPos;

		void Start ()
		{		
				oriGunFirePos = m_GunFire.transform.position;
				oriCannonFirePos = m_CannonFire.transform.position;
				oriMidPos = m_Mid.transform.position;
				oriLevelPos = m_LevelUp.transform.position;
				oriRoundPos = m_Round.transform.position;
		}

		public IEnumerator PlayHUDAnimation ()
		{
				// With IsLiang set, the slides begin 0.9 s after the coroutine starts instead of
				// 0.3 s.
				if (PublicStaticManage.IsLiang) {
						yield return new WaitForSeconds (0.6F);
				}

				// The loop body runs once; the yield break at its end leaves after the first pass.
				while (true) {
						yield return new WaitForSeconds (0.3F);
						ResetPos ();

						HUDController.Instance.SetBtnEnable (false);
						Visitor.StageInfo.PauseGame (null);

						// The gun-fire move runs in local space toward the target's localPosition,
						// while the other four move in world space to the targets' world
						// positions.
						iTween.MoveTo (m_GunFire, iTween.Hash ("position", m_GunFireTarget.localPosition,
                                                       "easetype", m_GunFireEaseType,
                                                       "time", 1F,
                                                       "islocal", true
                                                       ));
						// iTween calls showJoy by name on this object when the 1 s move ends, so
						// the method name must match the "oncomplete" string.
						iTween.MoveTo (m_CannonFire, iTween.Hash ("position", m_CannonFireTarget.position,
                                                          "easetype", m_CannonFireEaseType,
                                                          "time", 1F,
                                                          "oncomplete", "showJoy",
                                                          "oncompletetarget", gameObject
                                                          ));
						yield return null;

						SoundManager.instance.PlaySound (SoundType.PlayerAddHP);

						yield return new WaitForSeconds (0.3F);
						
						
						iTween.MoveTo (m_Mid, iTween.Hash ("position", m_MidTarget.position,
                                           "easetype", m_MidEaseType,
                                           "time", 1F
                                           ));
						iTween.MoveTo (m_LevelUp, iTween.Hash ("position", m_LevelUpTarget.position,
                                               "easetype", m_LevelEaseType,
                                               "time", 1F
                                               ));
						iTween.MoveTo (m_Round, iTween.Hash ("position", m_RoundTarget.position,
                                             "easetype", m_RoundEaseType,
                                             "time", 1F
                                             ));


						// This wait matches the 1 s tween time, so input and the game resume as
						// the last three moves end. That is about 1.6 s plus a frame after the
						// coroutine starts, or 2.2 s with IsLiang.
						yield return new WaitForSeconds (1F);

						HUDController.Instance.SetBtnEnable (true);
						Visitor.StageInfo.ResumeGame (null);
						#region TestName
						TutorialManager.StartTurorial ();
						#endregion
						yield break;
				}
		}

		private void showJoy ()
		{
				
				// The joystick is shown only in joystick mode.
				if (PublicStaticManage.useJoystickAndroid) {
						m_Joystick.SetActive (true);
				}
		}

		/// <summary>
		/// These are world positions, matching what Start saved. Called before Start, this moves
		/// every element to the origin.
		/// </summary>
		public void ResetPos ()
		{
				m_GunFire.transform.position = oriGunFirePos;
				m_CannonFire.transform.position = oriCannonFirePos;
				m_Mid.transform.position = oriMidPos;
				m_LevelUp.transform.position = oriLevelPos;
				m_Round.transform.position = oriRoundPos;

		}
}
