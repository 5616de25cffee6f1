/*
 * Plays the game's audio and is reached through the static instance. Start subscribes to the
 * MngrPref change events for sound, music and posture, reads the stored settings, and then starts
 * the game music. Effects go through the PlaySound overloads, which return early while sound is
 * off and play a fixed clip or a random one from an array on this object's AudioSource. Music and
 * ambience use two separate sources, driven by PlayMusic and the music toggle. Posture values are
 * passed on to m_Acc.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
		public static SoundManager instance;
		public   bool isSoundOpen = true;
		public   bool isMusicOPen = true;
		public AudioSource m_MusicSource; 

		public AudioClip m_ScreenFxSoundClip;
		public AudioClip m_ScrollOverSoundClip;
		public AudioClip[] m_PlayerHurtSoundsGun;
		public AudioClip[] m_PlayerHurtSoundsCannon;
		public AudioClip[] m_TankFireSounds;
		public AudioClip[] m_SoldierDeadSounds;
		public AudioClip[] m_SoldierFireSounds;
		public AudioClip[] m_OfficerShoutSound;
		public AudioClip[] m_MeshExpSounds;
		public AudioClip m_OfficerFireSound;
		public AudioClip m_PlayerAddHPSound;
		public AudioClip m_ShipAppearSound;
		public AudioClip m_ClickBoomSound;
		public AudioClip m_BtnFailSound;
		public AudioClip m_BtnSuccessSound;
		
		public AudioClip m_GameLoseSound;
		public AudioClip m_GameWinSound;
		public AudioClip m_LevelSound;

		public AudioSource m_AmbientSource;
		public AudioClip[] m_AmbientSounds;
		public AccTest m_Acc; 
		public AudioClip m_ScreenBoomSound;
		void Awake ()
		{
				instance = this;
		}

		void Start ()
		{
				MngrPref.Instance.OnMusicTurn += OnMusicTurn;
				MngrPref.Instance.OnSoundTurn += OnSoundTurn;
				MngrPref.Instance.OnPostureChange += OnPostureChange;
				// Settings are read before PlayMusic, so the stored music flag already controls
				// the first track.
				GetPlayerPrefsValue();
				PlayMusic (MusicType.Game);
		}
		
		void GetPlayerPrefsValue(){
			isSoundOpen = MngrPref.Instance.GetBoolPref(GamePref.Sound);
			isMusicOPen = MngrPref.Instance.GetBoolPref(GamePref.Music);
			m_Acc.ReSetAnchor(MngrPref.Instance.GetInPref(GamePref.Posture));
		}
	
		public void PlaySound (AudioClip clip)
		{
				if (!isSoundOpen) {
						return;
				}
				// audio is the legacy shortcut to the AudioSource on this GameObject, so one must
				// be attached.
				audio.PlayOneShot (clip);
		}

		public void PlaySound(SoundType soundType){
			PlaySound(soundType,1);
		}

		public void PlaySound(SoundType soundType, float volume){
				if (!isSoundOpen) {
						return;
				}
				// Only SoldierFire, OfficerFire, SoldierDead, MeshExplode, OfficerShout,
				// ShipAppear, ClickBoom and TankFire use the volume; the other types play at full
				// volume.
				switch (soundType) {
				case SoundType.ScreenBoom:
						PlayScreenBoomSound();
						break;
				case SoundType.SoldierFire:
						PlaySoldierFireSound(volume);
						break;
				case SoundType.OfficerFire:
						PlayOfficerFireSound(volume);
						break;
				case SoundType.PlayerBeGunHit:
						PlayPlayerBeGunHit();
						break;
				case SoundType.PlayerBeCannonHit:
						PlayPlayerBeCannonHit();
						break;
				case SoundType.PlayerAddHP:
						PlayPlayerAddHP();
						break;
				case SoundType.SoldierDead:
						PlaySoldierDeadSound(volume);
						break;
				case SoundType.MeshExplode:
						PlayMeshExplodeSound(volume);
						break;
				case SoundType.OfficerShout:
						PlayOfficerShoutSound(volume);
						break;
				case SoundType.ShipAppear:
						PlayShipAppearSound(volume);
						break;
				case SoundType.ClickBoom:
						PlayClickBoomSound(volume);
						break;
				case SoundType.TankFire:
					PlayTankFireSound(volume);
					break;
				case SoundType.ScreenRandomBoom:
					PlayScreenFxSound();
					break;
				case SoundType.ScrollOver:
					PlayScrollOverSound();
					break;
				case SoundType.BtnFail:
					PlayBtnFailSound();
					break;
				case SoundType.BtnSuccess:
					PlayBtnSuccessSound();
					break;
				default:
					break;
				}
		}
		
		/// <summary>
		/// This is a coroutine, so it must be run with StartCoroutine. The sound flag is checked
		/// only after the delay, so a toggle made during the wait still takes effect.
		/// </summary>
		public IEnumerator PlaySound (SoundType soundType, float volume, float delaySeconds)
		{
			yield return new WaitForSeconds(delaySeconds);
			PlaySound(soundType,volume);
		}
		
		void PlaySoldierFireSound (float volume)
		{
				// The integer Random.Range excludes its maximum, so any index from 0 to Length-1
				// can be chosen.
				audio.PlayOneShot (m_SoldierFireSounds [Random.Range (0, m_SoldierFireSounds.Length)],volume);
		}
		
		void PlayOfficerFireSound (float volume)
		{
				audio.PlayOneShot (m_OfficerFireSound,volume);
		}
		
		void PlayPlayerBeGunHit ()
		{
				audio.PlayOneShot (m_PlayerHurtSoundsGun [Random.Range (0, m_PlayerHurtSoundsGun.Length)]);
		}

		void PlayPlayerBeCannonHit ()
		{
				audio.PlayOneShot (m_PlayerHurtSoundsCannon [Random.Range (0, m_PlayerHurtSoundsCannon.Length)]);
		}
		
		void PlayPlayerAddHP ()
		{
				audio.PlayOneShot (m_PlayerAddHPSound);
		}
		
		void PlaySoldierDeadSound (float volume)
		{
				audio.PlayOneShot (m_SoldierDeadSounds [Random.Range (0, m_SoldierDeadSounds.Length)],volume);
		}
		
		void PlayMeshExplodeSound (float volume)
		{
				audio.PlayOneShot (m_MeshExpSounds [Random.Range (0, m_MeshExpSounds.Length)],volume);
		}
		
		void PlayOfficerShoutSound (float volume)
		{
				audio.PlayOneShot (m_OfficerShoutSound [Random.Range (0, m_OfficerShoutSound.Length)],volume);
		}
	
		void PlayShipAppearSound (float volume)
		{
				audio.PlayOneShot (m_ShipAppearSound,volume);
		}
	
		void PlayClickBoomSound (float volume)
		{
				audio.PlayOneShot (m_ClickBoomSound,volume);
		}
	
		void PlayTankFireSound (float volume)
		{
				audio.PlayOneShot (m_TankFireSounds [Random.Range (0, m_TankFireSounds.Length)],volume);
		}
		
		void PlayScreenFxSound ()
		{
				audio.PlayOneShot (m_ScreenFxSoundClip);
		}

		void PlayScrollOverSound(){
			audio.PlayOneShot(m_ScrollOverSoundClip);
		}

		void PlayBtnFailSound()
		{
				audio.PlayOneShot (m_BtnFailSound);
		}

		void PlayBtnSuccessSound()
		{
				audio.PlayOneShot (m_BtnSuccessSound);
		}

		void PlayScreenBoomSound()
		{
				audio.PlayOneShot (m_ScreenBoomSound);
		}
		/// <summary>
		/// The event argument is ignored; the state is read again from the stored preference.
		/// </summary>
		void OnSoundTurn (bool value)
		{
				isSoundOpen = MngrPref.Instance.GetBoolPref(GamePref.Sound);
		}
		
		/// <summary>
		/// Turning music on again replays whatever clips the two sources last held, which after a
		/// win or loss is not the level track.
		/// </summary>
		void OnMusicTurn (bool value)
		{
				isMusicOPen = MngrPref.Instance.GetBoolPref(GamePref.Music);
				if (isMusicOPen) {
						m_MusicSource.Play ();
						m_AmbientSource.Play();
				} else {
						m_MusicSource.Stop ();
						m_AmbientSource.Stop();
				}
		}

		void OnPostureChange (int index)
		{
				m_Acc.ReSetAnchor(index);
		}

		public void PlayMusic (MusicType musicType)
		{
				if (!isMusicOPen) {
						return;
				}
				// The game track loops and starts the ambience. The win and lose tracks play once
				// and deactivate the ambient object first.
				switch (musicType) {
				case MusicType.Game:
						PlayGameBgMusic ();
						PlayAmbient();
						break;
				case MusicType.Win:
						PlayGameWinMusic ();
						break;
				case MusicType.Lose:
						PlayGameLoseMusic ();
						break;
				default:
						break;
				}
		}

		void PlayAmbient(){
			if(isMusicOPen){
				m_AmbientSource.gameObject.SetActive(true);
				// Rain uses ambient clip 3 at volume 0.4. Otherwise the clip is chosen by map
				// index at full volume, so m_AmbientSounds needs an entry for every map index.
				if(GameManager.Instance.GetIsRain()){
					m_AmbientSource.clip = m_AmbientSounds[3];
					m_AmbientSource.volume = 0.4f;
				}else{
					m_AmbientSource.clip = m_AmbientSounds[GameManager.Instance.mapIndex];
					m_AmbientSource.volume = 1f;
				}
				m_AmbientSource.Play();
			}
		}
		
		void PlayGameWinMusic ()
		{
			m_AmbientSource.gameObject.SetActive(false);
			PlayMusic (m_GameWinSound,false);
		}
		
		void PlayGameLoseMusic ()
		{
			m_AmbientSource.gameObject.SetActive(false);
			PlayMusic (m_GameLoseSound,false);
		}
		
		void PlayGameBgMusic ()
		{
				PlayMusic (m_LevelSound, true);
		}
		
		/// <summary>
		/// Unlike the public overload, this one does not check isMusicOPen. It replaces and
		/// restarts whatever the music source was playing.
		/// </summary>
		void PlayMusic (AudioClip clip, bool loop)
		{
				m_MusicSource.clip = clip;
				m_MusicSource.loop = loop;
				m_MusicSource.Play ();
		}
}
