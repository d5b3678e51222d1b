/*
 * Plays all game audio: Start publishes the component in AudioGeneral, loads every clip from the
 * Resources "Sons" folder, chooses the background track by scene name and applies the saved on/off
 * settings. Effects play through MyAudioSource with PlayOneShot, so several can overlap. Music
 * runs on AudioBGM, which Start uses but never looks up, so it must be assigned in the Inspector.
 * The music and sound toggles switch volume between 0 and 0.5 and store the choice under the
 * CryptoPlayerPrefs keys "Music" and "Sound", which Start reads back on the next load.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	/// <summary>
	/// Holds null until this component's Start has run; if several instances run Start, the last
	/// one wins.
	/// </summary>
	public static AudioManager AudioGeneral;

	/// <summary>
	/// Start replaces any Inspector value with the AudioSource on the same GameObject.
	/// </summary>
	public AudioSource MyAudioSource;
	public AudioSource AudioBGM;

	public AudioClip ApitoComecarJogo;
	public AudioClip BigWinRoda;
	public AudioClip BombExplosion;
	public AudioClip ChutoBoneco;
	public AudioClip HitBolaNoZombie;
	public AudioClip Lose;
	public AudioClip MusicaComeco;
	public AudioClip Win;
	public AudioClip ZombieRoar;
	public AudioClip ZombieCrunchAtaque;
	public AudioClip ZombieHorde;
	public AudioClip BolaFogoAcesa;
	public AudioClip MusicaDentroJogo;
	public AudioClip IceBallGenerate;
	public AudioClip Tornado;
	public AudioClip BossEntrance;
	public AudioClip BonecoProjectado;
	public AudioClip Bombthrow;
	public AudioClip IceBallBreak;

	void Start () 
	{	
		AudioGeneral = this;

		MyAudioSource = this.gameObject.GetComponent<AudioSource> ();
		// A missing resource leaves its field null. Some paths differ from their field names
		// ("HitBola", "Zombie", "BombThrow"), so renaming a field does not rename its file.
		ApitoComecarJogo = Resources.Load ("Sons/ApitoComecarJogo") as AudioClip;
		BigWinRoda = Resources.Load ("Sons/BigWinRoda") as AudioClip;
		BombExplosion = Resources.Load ("Sons/BombExplosion") as AudioClip;
		ChutoBoneco = Resources.Load ("Sons/ChutoBoneco") as AudioClip;
		HitBolaNoZombie = Resources.Load ("Sons/HitBola") as AudioClip;
		Lose = Resources.Load ("Sons/Lose") as AudioClip;
		MusicaComeco = Resources.Load ("Sons/MusicaComeco") as AudioClip;
		Win = Resources.Load ("Sons/Win") as AudioClip;
		ZombieRoar = Resources.Load ("Sons/Zombie") as AudioClip;
		ZombieCrunchAtaque = Resources.Load ("Sons/ZombieCrunchAtaque") as AudioClip;
		ZombieHorde = Resources.Load ("Sons/ZombieHorde") as AudioClip;
		BolaFogoAcesa = Resources.Load ("Sons/BolaFogoAcesa") as AudioClip;
		MusicaDentroJogo = Resources.Load ("Sons/MusicaDentroJogo") as AudioClip;
		IceBallGenerate = Resources.Load ("Sons/IceBallGenerate") as AudioClip;
		Tornado = Resources.Load ("Sons/Tornado") as AudioClip;
		BossEntrance = Resources.Load ("Sons/BossEntrance") as AudioClip;
		BonecoProjectado = Resources.Load ("Sons/BonecoProjectado") as AudioClip;
		Bombthrow = Resources.Load ("Sons/BombThrow") as AudioClip;
		IceBallBreak = Resources.Load ("Sons/IceBallBreak") as AudioClip;

		// Scenes "inicial" and "demo" get the opening music, and every other scene gets the
		// in-game track.
		if (Application.loadedLevelName == "inicial" || Application.loadedLevelName=="demo") {
			AudioBGM.clip = MusicaComeco;
		} else {
			AudioBGM.clip = MusicaDentroJogo;
		}

		// GetInt returns 0 for an absent key, so on the first launch music and sound both default
		// to on. The launch flag itself is kept in plain PlayerPrefs.
		if (PlayerPrefs.GetInt ("Lauched1") == 0) 
		{
			PlayerPrefs.SetInt ("Lauched1", 1);
			CryptoPlayerPrefs.SetInt ("Music", 1);
			CryptoPlayerPrefs.SetInt ("Sound", 1);

			PlayerPrefs.Save ();
		}

		// Any stored value other than 1 mutes, for example 0.
		if (CryptoPlayerPrefs.GetInt ("Music") == 1) 
		{
			AudioBGM.volume = 0.5f;
		} 
		else 
		{
			AudioBGM.volume = 0;
		}

		if (CryptoPlayerPrefs.GetInt ("Sound") == 1) 
		{
			MyAudioSource.volume = 0.5f;
		} 
		else 
		{
			MyAudioSource.volume = 0;
		}

		// In "inicial" the clip is assigned but left stopped, and ReloadBGM can start it later.
		if (Application.loadedLevelName != "inicial")
			AudioBGM.Play ();
	}

	/// <summary>
	/// Repeats Start's scene-based choice of track and restarts it from the beginning. Volume is
	/// left as it is, so muted music stays silent.
	/// </summary>
	public void ReloadBGM()
	{
		if (Application.loadedLevelName == "inicial" || Application.loadedLevelName=="demo") {
			AudioBGM.clip = MusicaComeco;
		} else {
			AudioBGM.clip = MusicaDentroJogo;
		}
		AudioBGM.Play ();
	}

	void Update () 
	{

	}

	public void ApitoComecarJogoPlay ()
	{
		MyAudioSource.PlayOneShot (ApitoComecarJogo);
	}
	public void BigWinRodaPlay ()
	{
		MyAudioSource.PlayOneShot (BigWinRoda);
	}
	public void BombExplosionPlay ()
	{
		MyAudioSource.PlayOneShot (BombExplosion);
	}
	public void ChutoBonecoPlay ()
	{
		MyAudioSource.PlayOneShot (ChutoBoneco);
	}
	public void HitBolaNoZombiePlay ()
	{
		MyAudioSource.PlayOneShot (HitBolaNoZombie);
	}
	public void LosePlay ()
	{
		MyAudioSource.PlayOneShot (Lose);
	}
	/// <summary>
	/// Plays the music clip as a one-shot on the effects source, so it follows the Sound setting
	/// rather than Music.
	/// </summary>
	public void MusicaComecoPlay ()
	{
		MyAudioSource.PlayOneShot (MusicaComeco);
	}
	public void WinPlay ()
	{
		MyAudioSource.PlayOneShot (Win);
	}
	public void ZombieRoarPlay ()
	{
		MyAudioSource.PlayOneShot (ZombieRoar);
	}
	public void ZombieCrunchAtaquePlay ()
	{
		MyAudioSource.PlayOneShot (ZombieCrunchAtaque);
	}
	public void ZombieHordePlay ()
	{
		MyAudioSource.PlayOneShot (ZombieHorde);
	}
	public void BolaFogoAcesaPlay()
	{
		MyAudioSource.PlayOneShot (BolaFogoAcesa);
	}
	public void MusicaDentroJogoPlay()
	{
		MyAudioSource.PlayOneShot (MusicaDentroJogo);
	}
	public void IceBallGeneratePlay()
	{
		MyAudioSource.PlayOneShot (IceBallGenerate);
	}
	public void IceBallBreakPlay()
	{
		MyAudioSource.PlayOneShot (IceBallBreak);
	}
	public void TornadoPlay()
	{
		MyAudioSource.PlayOneShot (Tornado);
	}
	public void BossEntrancePlay()
	{
		MyAudioSource.PlayOneShot (BossEntrance);
	}
	public void BonecoProjectadoPlay()
	{
		MyAudioSource.PlayOneShot (BonecoProjectado);
	}
	public void BombthrowPlay()
	{
		MyAudioSource.PlayOneShot (Bombthrow);
	}

	/// <summary>
	/// Mutes effects for this session only, because "Sound" is not written. The next Start restores
	/// the saved setting, and a ManageSound call will see volume 0 and turn sound back on.
	/// </summary>
	public void VolumeOff()
	{
		MyAudioSource.volume = 0;
	}
	/// <summary>
	/// Decides from the current volume, not the stored value. At 0.5 it writes 0 and mutes; at 0 it
	/// writes 1 and sets 0.5.
	/// </summary>
	public void ManageMusic()
	{
		if (AudioBGM.volume > 0) 
		{
			CryptoPlayerPrefs.SetInt ("Music", 0);
			AudioBGM.volume = 0;
		}
		else
		{
			CryptoPlayerPrefs.SetInt ("Music", 1);
			AudioBGM.volume = 0.5f;
		}
	}
	/// <summary>
	/// Same toggle for effects. After VolumeOff, one call turns sound back on and saves 1.
	/// </summary>
	public void ManageSound()
	{
		if (MyAudioSource.volume > 0) 
		{
			CryptoPlayerPrefs.SetInt ("Sound", 0);
			MyAudioSource.volume = 0;
		}
		else
		{
			CryptoPlayerPrefs.SetInt ("Sound", 1);
			MyAudioSource.volume = 0.5f;
		}
	}
}
