/*
 * Base for event triggers. Subclasses detect something and call OnTrigger, which checks the
 * attached conditions and the fire count. It then raises a bool event, a void event and a
 * transform event, either at once or after delay seconds. Subclasses hook setup through
 * InitTrigger, which runs from Start, and per-frame checks through UpdateTrigger, which runs in
 * LateUpdate. ResetTrigger clears the flag and the count so the trigger can fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class TriggerBase : MonoBehaviour
{
    [SerializeField]
    public BoolEvent m_booEvent;

    [SerializeField]
    public VoidEvent m_voidEvent;

    [SerializeField]
    public TransformEvent m_transformEvent;

    public float delay = 0;//延迟触发

    [HideInInspector]
    public bool trigger = false;

    /// <summary>
    ///<para> 触发最大次数</para>
    /// </summary>
    public int triggerMaxCount = int.MaxValue;//触发的最大次数

    public int triggerCount = 0;//已经触发次数

    public List<BaseCondition> conditionList;//触发需要检测的条件集合

    public EContitionType conditionType;//执行的逻辑

    public void Init()
    {

        InitTrigger();
    }

    void Start()
    {
        Init();
    }

    void LateUpdate()
    {
        UpdateTrigger();
    }

    public virtual void InitTrigger() { }
    public virtual void UpdateTrigger() { }

    public void OnTrigger()
    {
        if (!VerifyCondition())
        {
            return;
        }

        // The count limit is checked after the conditions; with triggerMaxCount 1, a second
        // qualifying call is ignored until ResetTrigger.
        if (triggerCount >= triggerMaxCount)
            return;

        // A positive delay defers only the event calls, through a coroutine on this component.
        if (delay > 0)
        {
            StartCoroutine(TriggerEvent());
        }
        else
        {
            TriggerEventFinal();
        }

        // The flag and count change when a trigger is accepted, not when a delayed event actually
        // fires.
        trigger = true;
        triggerCount++;
    }


    IEnumerator TriggerEvent()
    {
        yield return new WaitForSeconds(delay);
        TriggerEventFinal();
    }

    void TriggerEventFinal()
    {
        if (m_booEvent != null)
        {
            m_booEvent.Invoke(true);
        }
        if (m_voidEvent != null)
        {
            m_voidEvent.Invoke();
        }
        if (m_transformEvent != null)
        {
            // The transform event always passes null; EventSetParent and EventSetPosition act on
            // the current unit when they are given null.
            m_transformEvent.Invoke(null);
        }
    }

    public virtual void ResetTrigger()
    {
        trigger = false;
        triggerCount = 0;
    }

    /// <summary>
    /// 通过添加的条件进行检测
    /// </summary>
    bool VerifyCondition()
    {
        // With no conditions in the list, the check always passes.
        bool result = true;
        if (conditionList == null || conditionList.Count < 1)
        {
            return result;
        }

        // Each condition is evaluated even after the result is settled, so every VerifyCondition
        // runs once per check.
        if (conditionType == EContitionType.AND)//默认：全部满足条件生效
        {
            result = true;
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (!conditionList[i].VerifyCondition())
                {
                    result = false;

                }
            }
        }
        else if (conditionType == EContitionType.OR)//或逻辑：满足一个条件就生效
        {
            result = false;
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (conditionList[i].VerifyCondition())
                {
                    result = true;
                }
            }
        }
        else if (conditionType == EContitionType.NOT)//非逻辑：满足任一条件就不生效
        {
            // NOT passes only when no condition holds: with A false and B true, the result is
            // false.
            result = true;
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (conditionList[i].VerifyCondition())
                {
                    result = false;
                }
            }
        }

        return result;
    }
}
