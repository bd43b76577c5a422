/*
 * Fills the required TextMesh with the localized string whose key is the GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TextMesh))]
public class LocalizationMeshText : MonoBehaviour 
{
    private TextMesh textMesh;
    private string key;

    void Start()
    {
        textMesh = GetComponent<TextMesh>();
        // Ten times the font size at a tenth the character size keeps their product, and so the
        // shown size, unchanged.
        textMesh.fontSize *= 10;
        textMesh.characterSize *= 0.1f;
        key = this.gameObject.name;
        textMesh.text = Singleton<Localization>.Instance.GetString(key);
    }

    void Update() 
    {
    }
}
