using UnityEngine;

/// <summary>
/// Plays the menu and power-up sounds and the music. Both choices are kept in PlayerPrefs, so the
/// one made in the menu holds in the levels and in the next run; a missing key means on.
/// </summary>
[System.Serializable]
public class SoundManager : MonoBehaviour {

	// One source per MenuSounds value and per PowerupSounds value, in enum order.
	public AudioSource[] asMenuSounds;
	public AudioSource[] asPowerupSounds;
	public AudioSource asMusic;

	private bool bSoundEnabled;
	private bool bMusicEnabled;

	// Read here, because other scripts ask for the choices in their Start.
	public virtual void Awake()
	{
		bSoundEnabled = !PlayerPrefs.HasKey("SoundEnabled") || PlayerPrefs.GetInt("SoundEnabled") == 1;
		bMusicEnabled = !PlayerPrefs.HasKey("MusicEnabled") || PlayerPrefs.GetInt("MusicEnabled") == 1;
		if (bMusicEnabled)
			asMusic.Play();
	}
	public virtual bool isSoundEnabled() => bSoundEnabled;
	public virtual bool isMusicEnabled() => bMusicEnabled;
	public virtual void toggleSoundEnabled(bool flag)
	{
		bSoundEnabled = flag;
		PlayerPrefs.SetInt("SoundEnabled", flag ? 1 : 0);
		PlayerPrefs.Save();
	}
	public virtual void toggleMusicEnabled(bool flag)
	{
		bMusicEnabled = flag;
		PlayerPrefs.SetInt("MusicEnabled", flag ? 1 : 0);
		PlayerPrefs.Save();
		if (!flag)
			asMusic.Stop();
		else if (!asMusic.isPlaying)
			asMusic.Play();
	}
	public virtual void playSound(MenuSounds sound)
	{
		if (bSoundEnabled)
			asMenuSounds[(int) sound].Play();
	}
	public virtual void playSound(PowerupSounds sound)
	{
		if (bSoundEnabled)
			asPowerupSounds[(int) sound].Play();
	}
	// Stops the sounds that are playing; the music goes on.
	public virtual void stopAllSounds()
	{
		foreach (var source in asMenuSounds)
			source.Stop();
		foreach (var source in asPowerupSounds)
			source.Stop();
	}
}
