/*
 * Exercises each trigger component on its own. Tests build bare game objects, configure a trigger
 * before it activates, drive it with engine messages, direct calls or simulated time, and read
 * which triggers fired from a shared log. Each trigger's void event listener appends the trigger's
 * name, so the log order is the firing order. Conditions, firing limits, delays and resets are
 * checked through TriggerCounter, which tests fire by calling it directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TriggerTests
{
    /// <summary>
    /// Collects names from trigger events in firing order; xUnit makes a new test class instance
    /// for each test, so each test starts with an empty log.
    /// </summary>
    readonly List<string> log = new List<string>();

    /// <summary>
    /// Creates the trigger on an inactive object so the set action can configure fields before
    /// activation runs the component's Awake and OnEnable. The void event listener logs the
    /// object's name.
    /// </summary>
    T Trig<T>(string name, Action<T> set = null) where T : TriggerBase
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T t = go.AddComponent<T>();
        t.m_voidEvent = new VoidEvent();
        t.m_voidEvent.AddListener(() => log.Add(name));
        if (set != null)
        {
            set(t);
        }
        go.SetActive(true);
        return t;
    }

    /// <summary>
    /// A named collider placed at x; the triggers sit at the origin, so a negative x is on their
    /// left.
    /// </summary>
    static Collider2D Body(string name, float x = 0)
    {
        Collider2D c = new GameObject(name).AddComponent<BoxCollider2D>();
        c.transform.position = new Vector3(x, 0, 0);
        return c;
    }

    /// <summary>
    /// Invokes an engine callback such as OnTriggerEnter2D directly through SendMessage.
    /// </summary>
    static void Send(Component c, string message, object arg = null)
    {
        c.gameObject.SendMessage(message, arg);
    }

    /// <summary>
    /// Sets the public targetObj field by reflection because BaseCondition does not declare it;
    /// GetField returns null for a type without that field, and the SetValue call would then throw.
    /// </summary>
    static BaseCondition Cond<T>(GameObject target) where T : BaseCondition
    {
        T c = new GameObject("cond").AddComponent<T>();
        typeof(T).GetField("targetObj").SetValue(c, target);
        return c;
    }

    [Fact]
    public void ContactAndClickTriggersFireForTheirTarget()
    {
        Engine.Reset();
        TriggerCollision hit = Trig<TriggerCollision>("hit", t => t.targetName2 = "Ball");
        TriggerCollisionExit exit = Trig<TriggerCollisionExit>("exit");
        TriggerCollisionLeft left = Trig<TriggerCollisionLeft>("left");
        TriggerCollisionRight right = Trig<TriggerCollisionRight>("right");
        TriggerOnMouseDown click = Trig<TriggerOnMouseDown>("click");
        Engine.Tick(0.02f);
        Collider2D unitL = Body("Unit", -1), unitR = Body("Unit", 1), ball = Body("Ball"), rock = Body("Rock");

        // None of these should fire: Rock matches neither target name, the exit trigger ignores an
        // enter, a body on the wrong side doesn't count for left or right, and a disabled
        // component ignores the click.
        Send(hit, "OnTriggerEnter2D", rock);
        Send(exit, "OnTriggerEnter2D", unitL);
        Send(left, "OnTriggerEnter2D", unitR);
        Send(right, "OnTriggerEnter2D", unitL);
        click.enabled = false;
        Send(click, "OnMouseDown");
        Assert.Empty(log);

        click.enabled = true;
        // Now each trigger gets the contact it wants. The hit trigger fires for Unit and for Ball,
        // its second target name, whether the contact is a trigger or a collision.
        Send(hit, "OnTriggerEnter2D", unitL);
        Send(hit, "OnCollisionEnter2D", new Collision2D(ball));
        Send(exit, "OnTriggerExit2D", unitL);
        Send(exit, "OnCollisionExit2D", new Collision2D(unitL));
        Send(left, "OnTriggerEnter2D", unitL);
        Send(right, "OnTriggerEnter2D", unitR);
        Send(click, "OnMouseDown");

        Assert.Equal(new[] { "hit", "hit", "exit", "exit", "left", "right", "click" }, log);
    }

    [Fact]
    public void TimerEnableDisableAndCounterTriggersFire()
    {
        Engine.Reset();
        Trig<TriggerTimer>("timer", t => t.delayTime = 1);
        Trig<TriggerOnEnable>("on", t => t.delayTime = 0.5f);
        TriggerOnDisable off = Trig<TriggerOnDisable>("off", t => t.delayTime = 0.5f);
        TriggerCounter counter = Trig<TriggerCounter>("counter", t => t.needCount = 2);
        // At 0.4 s nothing has fired; by 0.6 s the 0.5 s enable delay has passed, and by 1.1 s the
        // 1 s timer has too.
        Engine.Run(0.4f);
        Assert.Empty(log);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "on" }, log);
        Engine.Run(0.5f);
        Assert.Equal(new[] { "on", "timer" }, log);

        // The disable trigger counts its 0.5 s delay from deactivation: nothing at 0.4 s, fired at
        // 0.6 s.
        off.gameObject.SetActive(false);
        Engine.Run(0.4f);
        Assert.Equal(2, log.Count);
        Engine.Run(0.2f);
        Assert.Equal("off", log[2]);

        // With needCount 2, the first count does nothing and the second and third each fire, so
        // the counter fires at and beyond the needed count.
        counter.AddCount1();
        Assert.Equal(3, log.Count);
        counter.AddCount1();
        counter.AddCount1();
        Assert.Equal(new[] { "counter", "counter" }, log.GetRange(3, log.Count - 3));
    }

    [Fact]
    public void CountDownShowsSevenToOneThenFires()
    {
        Engine.Reset();
        TextMesh text = new GameObject("text").AddComponent<TextMesh>();
        Trig<TriggerCountDown>("countdown", t => t.textMesh = text);
        // The text shows 7 after 0.2 s and 1 at 7.0 s; the trigger fires only after 7 s have
        // passed.
        Engine.Run(0.2f);
        Assert.Equal("倒计时 7", text.text);
        Engine.Run(6.8f);
        Assert.Equal("倒计时 1", text.text);
        Assert.Empty(log);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "countdown" }, log);
    }

    [Fact]
    public void LightShowsRedYellowGreenThenFires()
    {
        Engine.Reset();
        SpriteRenderer red = new GameObject("r").AddComponent<SpriteRenderer>();
        SpriteRenderer yellow = new GameObject("y").AddComponent<SpriteRenderer>();
        SpriteRenderer green = new GameObject("g").AddComponent<SpriteRenderer>();
        Trig<TriggerLight>("light", t =>
        {
            t.redTime = 2;
            t.yellowTime = 1;
            t.greenTime = 3;
            t.redSprite = red;
            t.yellowSprite = yellow;
            t.greenSprite = green;
        });
        // Phases run red for 2 s, yellow for 1 s and green for 3 s. At 1.9 s only red is coloured,
        // at 2.1 s yellow, at 3.1 s green, and the trigger fires after 2 + 1 + 3 = 6 s.
        Engine.Run(1.9f);
        Assert.Equal(Color.red, red.color);
        Assert.NotEqual(Color.yellow, yellow.color);
        Engine.Run(0.2f);
        Assert.Equal(Color.yellow, yellow.color);
        Assert.NotEqual(Color.red, red.color);
        Engine.Run(1f);
        Assert.Equal(Color.green, green.color);
        Assert.NotEqual(Color.yellow, yellow.color);
        Engine.Run(2.8f);
        Assert.Empty(log);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "light" }, log);
    }

    [Fact]
    public void ConditionsCombineByAndOrNot()
    {
        Engine.Reset();
        GameObject on = new GameObject("on"), off = new GameObject("off");
        off.SetActive(false);
        BaseCondition yes = Cond<ConditionActive>(on), no = Cond<ConditionActive>(off);
        BaseCondition yes2 = Cond<ConditionInActive>(off), no2 = Cond<ConditionInActive>(on);
        BaseCondition soundClosed = new GameObject("sound").AddComponent<ConditionSoundClose>();
        // Builds a fresh counter with the given combination, calls OnTrigger directly and reports
        // whether any name was logged.
        Func<EContitionType, BaseCondition[], bool> fires = (type, conditions) =>
        {
            int before = log.Count;
            Trig<TriggerCounter>("t", t =>
            {
                t.conditionType = type;
                t.conditionList = new List<BaseCondition>(conditions);
            }).OnTrigger();
            return log.Count > before;
        };

        // AND needs every condition true, OR needs any one, and NOT fires only when every
        // condition is false.
        Assert.True(fires(EContitionType.AND, new[] { yes, yes2 }));
        Assert.False(fires(EContitionType.AND, new[] { yes, no }));
        Assert.False(fires(EContitionType.AND, new[] { no2, yes2 }));
        Assert.True(fires(EContitionType.OR, new[] { no, yes2 }));
        Assert.False(fires(EContitionType.OR, new[] { no, soundClosed, no2 }));
        // ConditionSoundClose holds only once sound is turned off; the singleton's SoundOpen is
        // left false after this.
        Singleton<SoundManager>.Instance.SoundOpen = false;
        Assert.True(fires(EContitionType.OR, new[] { no, soundClosed }));
        Assert.True(fires(EContitionType.NOT, new[] { no, no2 }));
        Assert.False(fires(EContitionType.NOT, new[] { no, yes }));
    }

    [Fact]
    public void CountLimitDelayAndResetGovernFiring()
    {
        Engine.Reset();
        GameObject gate = new GameObject("gate");
        TriggerCounter t = Trig<TriggerCounter>("void", c =>
        {
            c.triggerMaxCount = 2;
            c.delay = 0.5f;
            c.conditionList = new List<BaseCondition> { Cond<ConditionActive>(gate) };
        });
        t.m_booEvent = new BoolEvent();
        t.m_booEvent.AddListener(b => log.Add("bool " + b));
        t.m_transformEvent = new TransformEvent();
        t.m_transformEvent.AddListener(x => log.Add("transform " + (x == null)));

        // The first call is blocked by the inactive gate and isn't counted. Of the next three,
        // triggerMaxCount 2 lets two through and ignores the third.
        gate.SetActive(false);
        t.OnTrigger();
        gate.SetActive(true);
        t.OnTrigger();
        t.OnTrigger();
        t.OnTrigger();
        Assert.Equal(2, t.triggerCount);
        Assert.True(t.trigger);
        // Firing waits out the 0.5 s delay. Then each firing raises the bool event with true, the
        // void event, and the transform event with null, in that order.
        Engine.Run(0.4f);
        Assert.Empty(log);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "bool True", "void", "transform True", "bool True", "void", "transform True" }, log);

        // Reset clears the trigger flag, so one more call fires again after the delay and adds
        // three entries, for nine in all.
        t.ResetTrigger();
        Assert.False(t.trigger);
        t.OnTrigger();
        Engine.Run(0.6f);
        Assert.Equal(9, log.Count);
    }

    [Fact]
    public void CollisionCountFiresFromNeedCountOn()
    {
        Engine.Reset();
        Collider2D unit = Body("Unit"), rock = Body("Rock");
        foreach (string contact in new[] { "OnTriggerEnter2D", "OnCollisionEnter2D" })
        {
            // Wraps the collider in a Collision2D for the collision message and passes it bare for
            // the trigger message.
            Func<Collider2D, object> with = c => contact == "OnTriggerEnter2D" ? (object)c : new Collision2D(c);
            // The trigger is named after the message so log entries show which loop fired.
            TriggerCollisionCount t = Trig<TriggerCollisionCount>(contact, c =>
            {
                c.needCount = 3;
                c.triggerMaxCount = 1;
            });
            Engine.Tick(0.02f);
            // Rock is not counted. Unit contacts one and two fire nothing, while the third and
            // fourth each fire, so firing starts at needCount and the log holds two entries.
            Send(t, contact, with(rock));
            Send(t, contact, with(unit));
            Send(t, contact, with(unit));
            Assert.Empty(log);
            Send(t, contact, with(unit));
            Send(t, contact, with(unit));
            Assert.Equal(new[] { contact, contact }, log);
            log.Clear();
        }
    }
}
