/*
 * Animates a weapon sight chosen by m_Type. A Cannon sight plays every child Curve when the "play
 * cross" message arrives, and a Boom sight spins its Circles each frame. The listener is added in
 * OnEnable and removed in OnDisable, so a disabled sight hears nothing.
 */
using UnityEngine;

public class Cross : MonoBehaviour
{
		void OnEnable ()
		{
				if (m_Type == WeaponType.Cannon) {
						Messenger.AddListener ("play cross", OnPlayCross);
				}
		}

		void OnDisable ()
		{
				if (m_Type == WeaponType.Cannon) {
						Messenger.RemoveListener ("play cross", OnPlayCross);
				}
		}

		private Curve[] curves;

		public float AngleSpeed;
		public Transform[] Circles;
		public WeaponType m_Type;

		void Start ()
		{
				curves = GetComponentsInChildren<Curve> ();
				foreach (Curve c in curves) {
						// Every child Curve is switched to NGUI mode before any of them is played.
						c.isNGUI = true;
				}
		}

		void Update ()
		{
				if (m_Type == WeaponType.Boom) {
						PlayGunAnimation ();
				}
		}

		private void OnPlayCross ()
		{
				PlayCannonAnimation ();
		}

		private void PlayCannonAnimation ()
		{
				foreach (Curve c in curves) {
						c.PlayCurve ();
				}
		}

		private void PlayGunAnimation ()
		{
				float sign = 1F;
				foreach (Transform circle in Circles) {
						circle.localEulerAngles = new Vector3 (circle.localEulerAngles.x,
						                                       circle.localEulerAngles.y + AngleSpeed * Time.deltaTime * sign,
						                                       circle.localEulerAngles.z);
						// The first circle turns forward and every later circle turns backward,
						// each at AngleSpeed degrees per second.
						sign = -1F;
				}
		}


		public enum WeaponType
		{
				Gun,
				Cannon,
				Boom,
		}

	
}
