/*
 * Every rate seconds, shows or hides unitAudioObj to match SoundManager's SoundOpen flag, and does
 * nothing if the object is unset.
 */
using UnityEngine;

public class UnitAudioCtrl : MonoBehaviour
{
    public float rate = 2;
    public GameObject unitAudioObj;
    private float durTime = 0;

    private void LateUpdate()
    {
        if (durTime < rate)
        {
            durTime += Time.deltaTime;
        }
        else
        {
            durTime = 0;
            UpdateAudio();
        }
    }

    private void UpdateAudio()
    {
        if (null == unitAudioObj)
        {
            return;
        }
        unitAudioObj.SetActive(SoundManager.Instance.SoundOpen);
    }
}
