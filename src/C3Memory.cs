/*
 * Each ShowObject call shows the next object of objectArray in order, hides all the others and
 * plays the Star sound.
 */
using UnityEngine;

public class C3Memory : MonoBehaviour
{
    public GameObject[] objectArray;

    private int showIndex = 0;
    void Start()
    {
    }

    public void ShowObject()
    {
        for (int i = 0, l = objectArray.Length; i < l; i++)
        {
            if (i == showIndex)
            {
                objectArray[i].gameObject.SetActive(true);
                Singleton<SoundManager>.Instance.PlayAudio("Star", false, 1.0f);
            }
            else
            {
                objectArray[i].gameObject.SetActive(false);
            }
        }
        // showIndex never resets, so once it passes the last entry every further call hides all
        // objects and plays no sound.
        showIndex++;
    }
}
