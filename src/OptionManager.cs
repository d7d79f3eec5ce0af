using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// The sound option, kept in PlayerPrefs and applied to the listener.
/// </summary>
public class OptionManager : TMonoSingleton<OptionManager>
{
	private const string m_kSoundKey = "sound";

	public bool SoundEnable { get; private set; }

	public override void Initialize()
	{
		SoundEnable = PlayerPrefs.GetInt(m_kSoundKey, 1) == 1;
		AudioListener.volume = SoundEnable ? 1.0f : 0.0f;
	}

	public void ToggleSound()
	{
		PlayerPrefs.SetInt(m_kSoundKey, SoundEnable ? 0 : 1);
		Initialize();
	}
}
