/*
 * Turns the current unit's movement and animation components on or off. Start applies mEnable
 * once, and the public methods let events enable, disable or pass a bool. Both components are
 * looked up lazily from GameCtrl's current unit and cached, so the cached references stay bound to
 * whichever unit was current at first use.
 */
using UnityEngine;

public class EventSetUnitControl : MonoBehaviour
{
    public bool mEnable = true;

    private BaseMovement movent;
    private UnitAnimation animation;

    public void Start()
    {
        Movment(mEnable);
        Animation(mEnable);
    }
  
    public BaseMovement Movent
    {
        get
        {
           // Looked up only on first access and reused after that.
           if (null==movent)
            {
                movent = Singleton<GameCtrl>.Instance.curUnit.GetComponent<BaseMovement>();
            }
            return movent;
        }
    }

    public UnitAnimation Animation2
    {
        get
        {
            // GetComponentInChildren also checks the unit itself; the animation calls below do
            // nothing when no UnitAnimation is found.
            if (null == animation)
            {
                animation = Singleton<GameCtrl>.Instance.curUnit.GetComponentInChildren<UnitAnimation>();
            }
            return animation;
        }
    }

    public void DisableMovement()
    {
        Movent.enabled = false;
    }

    public void EnableMovment()
    {
        Movent.enabled = true;
    }

    /// <summary>
    /// A true value enables movement and a false value disables it.
    /// </summary>
    public void Movment(bool enable)
    {
        if (enable)
        {
            EnableMovment();
        }
        else
        {
            DisableMovement();
        }
    }

    public void EnableAnimation()
    {
        if (null != Animation2)
        {
            Animation2.enabled = true;
        }
    }

    public void DisableAnimation()
    {
        if (null != Animation2)
        {
            Animation2.enabled = false;
        }
    }

    public void Animation(bool enable)
    {
        if (enable)
        {
            EnableAnimation();
        }
        else
        {
            DisableAnimation();
        }
    }




}
