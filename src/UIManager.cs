/*
 * Caches one panel per prefab name. The first request loads UI/ plus the name, instantiates it
 * under this object and activates it. Later requests return the cached panel, which gives null if
 * asked for as another type.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    private Dictionary<string, BasePanelUI> panels = new Dictionary<string, BasePanelUI>();

    public T GetPanel<T>(string prefabName) where T : BasePanelUI
    {
        BasePanelUI panel;
        if (panels.TryGetValue(prefabName, out panel))
        {
            return panel as T;
        }
        GameObject prefab = Resources.Load<GameObject>("UI/" + prefabName);
        GameObject panelObj = Instantiate(prefab, transform);
        panelObj.SetActive(true);
        T result = panelObj.GetComponent<T>();
        panels.Add(prefabName, result);
        return result;
    }
}
