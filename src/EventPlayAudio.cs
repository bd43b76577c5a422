/*
 * Forwards clip names to the SoundManager singleton: the configured audioName, a passed name, or
 * audioName looped.
 */
using UnityEngine;

public class EventPlayAudio : MonoBehaviour
{
	public string audioName;

	public void Play ()
	{
		Singleton<SoundManager>.Instance.PlayAudio (audioName);
	}

	public void Play (string _audioName)
	{
		Singleton<SoundManager>.Instance.PlayAudio (_audioName);
	}

	public void PlayLoop ()
	{
		Singleton<SoundManager>.Instance.PlayAudio (audioName, true);
	}
}
