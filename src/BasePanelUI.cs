/*
 * Base for panels. The first Awake calls Init and then BtnEvent, once only. Show and Hide toggle
 * the rootRect object rather than the panel's own, and destruction calls OnRealse.
 */
using UnityEngine;

public class BasePanelUI : MonoBehaviour
{
    public RectTransform rootRect;

    private bool inited = false;

    void Awake()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        Init();
        BtnEvent();
    }

    public virtual void Init()
    {
    }

    public virtual void BtnEvent()
    {
    }

    public virtual void Show()
    {
        rootRect.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        rootRect.gameObject.SetActive(false);
    }

    public virtual void OnRealse()
    {
    }

    void OnDestroy()
    {
        OnRealse();
    }
}
