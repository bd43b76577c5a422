/*
 * Build creates each object with the components it needs, fills the game scripts' unset art fields
 * with blank children through reflection, and registers prefabs, clips and levels under Resources
 * paths. It then wakes everything by activating the root and running one frame. Levels are
 * registered after that frame, from the list GameCtrl holds then. Add can attach to an object
 * already made. Placeholders puts widgets under a panel's rootRect once that field is set. Level
 * contacts are trigger colliders wired to EventResult's Win or Lose.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using uTools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the main scene as the engine loads it: every object under an inactive root with its scene values, then the
/// root activated. The art is blank placeholders; levels are placeholders with a start, a goal and a trap.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Field types that Placeholders fills, arrays of them included; Sprite is made as a bare
    /// object, and every other type becomes a child object or one of its components.
    /// </summary>
    static readonly Type[] artTypes = { typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(Button), typeof(Text), typeof(Image), typeof(Sprite), typeof(HKeyGameItem), typeof(uTweenColor) };

    public static GameCtrl Build()
    {
        // Android makes Main.Start run its Android-only coroutine.
        Application.platform = RuntimePlatform.Android;
        GameObject root = new GameObject("Scene");
        // Components added below an inactive root get no Awake yet, so every field set here is in
        // place when they wake.
        root.SetActive(false);
        Transform r = root.transform;

        Add<Camera>("GameCamera", r).transform.position = new Vector3(0, 0, -10);
        // GameCamera is added to the camera object made just above, found by name, so its Awake
        // can read that Camera's size and aspect.
        Add<GameCamera>("GameCamera", r, false);
        Add<Main>("Main", r);
        SDKManager sdk = Add<SDKManager>("SDKManager", r);
        sdk.SdkData = new SdkData
        {
            admobAndroidAppID = "admob-app", admobAndroidBannerID = "admob-banner", admobAndroidInterstitialID = "admob-interstitial",
            admobAndroidRewardVideoID = "admob-reward", admobAndroidNatieID = "admob-native", gadAPPID = "gdt-app",
            gadInterteristalPosIDV2 = "gdt-interstitial", gadRewardVideoPosID = "gdt-reward", gadBannerPosIDV2 = "gdt-banner",
            gadNativeExpressPosId = "gdt-native"
        };
        Add<HYKBFcm>("HYKBFcm", r).OpenFcm = true;
        Add<AdmobSDK>("AdmobSDK", r);
        Add<GdtSDK>("GdtSDK", r);

        // GameCtrl gets every panel and helper by direct reference; ShopUI is made but not given
        // to it.
        GameCtrl ctrl = Add<GameCtrl>("GameCtrl", r);
        ctrl.startPanel = Add<StartUI>("StartUI", r);
        ctrl.levelPanel = Add<LevelPanel>("LevelPanel", r);
        ctrl.playPanel = Add<PlayPanel>("PlayPanel", r);
        ctrl.resultPanel = Add<ResultUI>("ResultUI", r);
        ctrl.infoPanel = Add<InfoPanel>("InfoPanel", r);
        ctrl.tipPanel = Add<TipUI>("TipUI", r);
        ctrl.storyUI = Add<StoryUI>("StoryUI", r);
        ShopUI shop = Add<ShopUI>("ShopUI", r);
        ctrl.hudText = Add<HUDText>("HUDText", r);
        ctrl.unitHand = Add<UnitHand>("UnitHand", r);
        ctrl.resultPanelBg = Add<ResultPanelBg>("ResultPanelBg", r);
        ctrl.uiBG = new GameObject("uiBG");
        ctrl.uiBG.transform.SetParent(r);

        // Three units are made, each with its animation child; son is the one in control at start.
        ctrl.sonUnit = Unit(r, out ctrl.sonAmimation);
        ctrl.dadUnit = Unit(r, out ctrl.dadAmimation);
        ctrl.son2Unit = Unit(r, out ctrl.son2Amimation);
        ctrl.curUnit = ctrl.sonUnit;
        ctrl.curUnitAnimation = ctrl.sonAmimation;

        PlayPanel play = ctrl.playPanel;
        // PlayPanel's rootRect is filled before its buttons are added, so they sit under it and
        // hide with it.
        Placeholders(play, "rootRect");
        play.leftButtonPress = Add<ButtonPress>("leftButton", play.rootRect);
        // These directions, -1 and 1, go to UnitMove while the left or right button is held.
        play.leftButtonPress.direction = -1;
        play.rightButtonPress = Add<ButtonPress>("rightButton", play.rootRect);
        play.rightButtonPress.direction = 1;
        play.jumpButtonDown = Add<ButtonDown>("jumpButton", play.rootRect);
        play.leftButton = play.leftButtonPress.gameObject;
        play.rightButton = play.rightButtonPress.gameObject;
        play.jumpButton = play.jumpButtonDown.gameObject;
        // The shop item template stays inactive, so it never wakes on its own.
        shop.shopItemPrefab = Add<ShopUIItem>("ShopUIItem", r).gameObject;
        shop.shopItemPrefab.SetActive(false);

        // true includes components on inactive objects, such as the units and the shop template.
        foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true))
        {
            // Only scripts with no namespace are filled; engine and library components are left
            // alone.
            if (b.GetType().Namespace != null)
            {
                continue;
            }
            // rootRect comes first so the second pass parents the other widgets under it; fields
            // that are already set are kept.
            Placeholders(b, "rootRect");
            Placeholders(b, null);
            // Every panel starts closed: its rootRect is hidden while the panel object stays
            // active, so its script still wakes.
            if (b is BasePanelUI)
            {
                ((BasePanelUI)b).rootRect.gameObject.SetActive(false);
            }
        }
        // Prefabs are registered under UI/ plus their name, the path UIManager.GetPanel loads
        // from.
        Resources.Register("UI/LevelItem", Prefab<LevelItem>("LevelItem").gameObject);
        Resources.Register("UI/MessageTipUI", Prefab<MessageTipUI>("MessageTipUI").gameObject);
        // These clips back SoundManager, which loads from Sound/ plus the clip name.
        foreach (string clip in new[] { "bgm1", "button", "Star" })
        {
            Resources.Register("Sound/" + clip, new AudioClip { name = clip });
        }

        // Activating the root wakes everything below it; the one-frame tick then runs the first
        // frame.
        root.SetActive(true);
        Engine.Tick(1f / 60f);
        // One inactive level object is registered per entry, under LevelSP/ plus its levelName; an
        // empty list registers none.
        foreach (LevelData data in ctrl.LevelDatas)
        {
            Resources.Register("LevelSP/" + data.levelName, Level(data.levelName));
        }
        return ctrl;
    }

    static T Add<T>(string name, Transform parent, bool newObject = true) where T : Component
    {
        // With newObject false, the named child must already exist under parent, or Find gives
        // null and this throws.
        GameObject go = newObject ? new GameObject(name) : parent.Find(name).gameObject;
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    static UnitMovement Unit(Transform parent, out UnitAnimation animation)
    {
        UnitMovement unit = Add<UnitMovement>("Unit", parent);
        unit.gameObject.AddComponent<Rigidbody2D>();
        unit.gameObject.AddComponent<BoxCollider2D>();
        unit.dragObject = unit.gameObject.AddComponent<DragObjectAdvance>();
        // UnitAnimation must be a direct child, as it looks for UnitMovement on transform.parent.
        animation = Add<UnitAnimation>("UnitAnimation", unit.transform);
        animation.gameObject.AddComponent<Animator>();
        // Units start inactive, so their scripts stay asleep until one is turned on.
        unit.gameObject.SetActive(false);
        return unit;
    }

    static T Prefab<T>(string name) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        // A prefab object is inactive and has no parent, so nothing on it wakes; copies made by
        // Instantiate wake when activated.
        go.SetActive(false);
        T script = go.AddComponent<T>();
        Placeholders(script, "rootRect");
        Placeholders(script, null);
        BasePanelUI panel = script as BasePanelUI;
        if (panel != null)
        {
            panel.rootRect.gameObject.SetActive(false);
        }
        return script;
    }

    /// <summary>
    /// Fills the unset art fields of a script (only the named one, or all) with blank children named after the field;
    /// a panel's widgets go under its rootRect.
    /// </summary>
    static void Placeholders(MonoBehaviour script, string only)
    {
        BasePanelUI panel = script as BasePanelUI;
        // Only public instance fields are considered; private serialized fields are never filled.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if ((only != null && f.Name != only) || Array.IndexOf(artTypes, element) < 0 || !IsUnset(f.GetValue(script)))
            {
                continue;
            }
            // The parent is looked up per field, so once rootRect is set, later widgets go under
            // it.
            Transform parent = panel != null && panel.rootRect != null ? panel.rootRect : script.transform;
            // UnitMovement.faces, a GameObject[], gets three children each named faces; handTsf
            // gets one child named handTsf.
            if (f.FieldType.IsArray)
            {
                Array items = Array.CreateInstance(element, 3);
                for (int i = 0; i < 3; i++)
                {
                    items.SetValue(Blank(element, f.Name, parent), i);
                }
                f.SetValue(script, items);
            }
            else
            {
                f.SetValue(script, Blank(element, f.Name, parent));
            }
        }
    }

    static bool IsUnset(object value)
    {
        // The cast lets Unity's own equality treat a destroyed object as unset, which plain
        // reference comparison would not.
        return value == null || (value is UnityEngine.Object && (UnityEngine.Object)value == null);
    }

    static object Blank(Type type, string name, Transform parent)
    {
        // Sprite is not a component, so it is made directly with no object.
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        if (type == typeof(GameObject))
        {
            return go;
        }
        // Other types, such as Button, Text or Image, are added as a component to the new child,
        // and that component is returned.
        return type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    static GameObject Level(string name)
    {
        GameObject level = new GameObject(name);
        // The level is built inactive, so none of its scripts wakes while it sits registered.
        level.SetActive(false);
        GameLevel gameLevel = level.AddComponent<GameLevel>();
        EventResult result = level.AddComponent<EventResult>();
        // Start sits 8 units left of the target at the same height. The trap is one unit lower,
        // halfway between them.
        gameLevel.posTsf = Point("StartPoint", level.transform, new Vector3(-4, -2, 0));
        gameLevel.posTarget = Point("TargetPoint", level.transform, new Vector3(4, -2, 0));
        // The goal shares the target point's position and reports a win; the trap reports a loss.
        Contact("Goal", level.transform, gameLevel.posTarget.position, result.Win);
        Contact("Trap", level.transform, new Vector3(0, -3, 0), result.Lose);
        return level;
    }

    static Transform Point(string name, Transform parent, Vector3 position)
    {
        Transform t = new GameObject(name).transform;
        // The parent is set first, so the position given is a world position.
        t.SetParent(parent);
        t.position = position;
        return t;
    }

    static void Contact(string name, Transform parent, Vector3 position, UnityEngine.Events.UnityAction action)
    {
        GameObject go = Point(name, parent, position).gameObject;
        go.AddComponent<BoxCollider2D>();
        TriggerCollision trigger = go.AddComponent<TriggerCollision>();
        trigger.m_voidEvent = new VoidEvent();
        trigger.m_voidEvent.AddListener(action);
    }
}
