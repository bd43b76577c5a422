/*
 * Sets the required UI Text to the localized string for key once at Start, doing nothing if no
 * Text is found.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocalizationText : MonoBehaviour 
{
    private Text text;
    public string key;

    void Start () 
    {
        text = GetComponent<Text>();
        if (null == text) 
        {
            return;    
        }
        text.text = Singleton<Localization>.Instance.GetString(key);
    }
}
