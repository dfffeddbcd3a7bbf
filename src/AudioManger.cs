using UnityEngine;

/// <summary>
/// There is no audio device here: each sound is written to the log by name.
/// </summary>
public class AudioManger : SingletonBase<AudioManger>
{
	public enum SoundName
	{
		BossGift,
		CloseBtClick,
	}

	public void PlaySound(SoundName name)
	{
		Debug.Log("Sound " + name);
	}
}
