/*
 * xUnit tests that drive the game's event components through the stub engine. Most tests begin
 * with Engine.Reset. The rest start the game with Harness.Start, load level 2 and work on its
 * current unit. Each test builds its objects in code and calls the event methods directly. It then
 * moves game time on with Engine.Tick or Engine.Run and checks transforms, components and
 * controller state.
 */
using UnityEngine;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Gives each component a new GameObject of its own, so components made here share no transform
    /// unless a test links them; the name is "e" when none is given.
    /// </summary>
    static T Add<T>(string name = "e") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Passes when the points lie closer than the tolerance, 0.02 units by default, for end points
    /// reached by frame-stepped motion; the failure message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.02f)
    {
        Assert.True((expected - actual).magnitude < tolerance, expected + " != " + actual);
    }

    /// <summary>
    /// The out parameter gives the controller to tests that check its state; the unit returned is
    /// the controller's curUnit after level 2 has loaded.
    /// </summary>
    static UnitMovement LoadLevel(out GameCtrl ctrl)
    {
        ctrl = Harness.Start();
        ctrl.LoadLevel(2, null);
        return ctrl.curUnit;
    }

    [Fact]
    public void ObjectEventsMoveSpawnAndSetTheirTargets()
    {
        Engine.Reset();
        Transform box = new GameObject("box").transform;
        EventMoveAdd move = Add<EventMoveAdd>();
        move.targetTSF = box;
        move.addV3 = new Vector3(1, 2, 0);
        move.MoveAdd();
        move.MoveAdd();
        // Each MoveAdd adds addV3 to the local position, so from the origin two calls give (1,2,0)
        // and then (2,4,0).
        Assert.Equal(new Vector3(2, 4, 0), box.localPosition);

        EventAddRotation turn = Add<EventAddRotation>();
        turn.targetTsf = box;
        turn.AddRotation(90);
        EventRotation spin = Add<EventRotation>();
        spin.speed = 45;
        Engine.Run(1f);
        // The box keeps the 90 degrees added at once, while the spinner has no target set and
        // turns its own transform at 45 degrees per second; the ranges allow for frame steps.
        Assert.InRange(box.eulerAngles.z, 89.5f, 90.5f);
        Assert.InRange(spin.transform.eulerAngles.z, 44.9f, 45.1f);

        GameObject prefab = new GameObject("bullet");
        // The prefab sits away from the spawn point and is switched off, so the loop below shows
        // that both copies are moved onto the point and activated.
        prefab.transform.position = new Vector3(9, 9, 0);
        prefab.AddComponent<Rigidbody2D>();
        prefab.SetActive(false);
        Transform point = new GameObject("point").transform;
        point.position = new Vector3(3, 1, 0);
        EventCreateObject create = Add<EventCreateObject>();
        create.prefabObject = prefab;
        create.posTsf = point;
        create.CreateObject();
        EventFireObject fire = Add<EventFireObject>();
        fire.bulletObject = prefab;
        fire.startPoint = point;
        fire.addForce = new Vector2(5, 0);
        fire.Fire();
        // Both copies become children of the point, the created one first, which makes child 1 the
        // fired bullet.
        Assert.Equal(2, point.childCount);
        foreach (Transform made in point)
        {
            Assert.True(made.gameObject.activeSelf);
            Assert.Equal(point.position, made.position);
        }
        // The stub Rigidbody2D's AddForce adds the force straight to velocity, so one push of
        // (5,0) from rest reads back as (5,0).
        Assert.Equal(new Vector2(5, 0), point.GetChild(1).GetComponent<Rigidbody2D>().velocity);

        EventSetColor color = Add<EventSetColor>();
        color.targetColor = Color.green;
        color.targetSprte = box.gameObject.AddComponent<SpriteRenderer>();
        color.targetTextMesh = box.gameObject.AddComponent<TextMesh>();
        color.SetColor();
        Assert.Equal(Color.green, color.targetSprte.color);
        Assert.Equal(Color.green, color.targetTextMesh.color);

        EventSetCollider collider = Add<EventSetCollider>();
        collider.mCollider = box.gameObject.AddComponent<Collider>();
        collider.SetCollider(false);
        Assert.False(collider.mCollider.enabled);

        Rigidbody2D body = box.gameObject.AddComponent<Rigidbody2D>();
        // EventSetRigidbody is fetched by name from the assembly that holds EventResult, and its
        // rigidbody2D field is set by reflection, so the test names neither in code.
        Component kinematic = box.gameObject.AddComponent(typeof(EventResult).Assembly.GetType("EventSetRigidbody"));
        kinematic.GetType().GetField("rigidbody2D").SetValue(kinematic, body);
        // SendMessage reaches the component added just above because it sits on the same
        // GameObject.
        box.gameObject.SendMessage("SetIsKinematic", true);
        Assert.True(body.isKinematic);
    }

    /// <summary>
    /// The stub Rigidbody2D has no physics, so a velocity changes only when code sets it, and a
    /// jump speed read here can only come from the event.
    /// </summary>
    [Fact]
    public void UnitEventsActOnTheCurrentUnit()
    {
        GameCtrl ctrl;
        UnitMovement unit = LoadLevel(out ctrl);
        GameObject events = new GameObject("events");
        events.AddComponent<EventAwaysJump>();
        Engine.Tick(0.01f);
        Assert.Equal(unit.jumpSpeed, unit.Rig.velocity.y);
        unit.Rig.velocity = Vector2.zero;
        Engine.Run(0.3f);
        Assert.Equal(unit.jumpSpeed, unit.Rig.velocity.y);
        events.SetActive(false);
        unit.Rig.velocity = Vector2.zero;
        // Once the events object is inactive, half a second passes with no jump.
        Engine.Run(0.5f);
        Assert.Equal(0, unit.Rig.velocity.y);

        Add<EventGetGift>().SetGetGift();
        Assert.True(ctrl.GetGift);

        Transform platform = new GameObject("platform").transform;
        EventSetParent parent = Add<EventSetParent>();
        parent.parentTsf = platform;
        parent.SetParent();
        Assert.Same(platform, unit.transform.parent);
        parent.SetParentNull();
        // Detaching leaves unit and platform both at the root, which the follow check below relies
        // on.
        Assert.Null(unit.transform.parent);

        EventSetPosition place = Add<EventSetPosition>();
        place.TSF = new[] { platform };
        platform.position = new Vector3(2, 3, 0);
        // The platform moves after it went into the array, so its position is read when
        // SetPosition runs: (2,3,0).
        place.SetPosition();
        Assert.Equal(platform.position, unit.transform.position);

        EventShowFace face = Add<EventShowFace>();
        face.ShowFace(1);
        Assert.True(unit.faces[1].activeSelf);
        Assert.False(unit.faces[0].activeSelf);

        Add<EventShowHand>().ShowHand(2);
        Assert.Same(unit.handTsf, ctrl.unitHand.transform.parent);
        Assert.True(ctrl.unitHand.pingPangObj.activeSelf);
        // ShowHand(2) puts the hand object under the unit's hand transform and shows the ping-pong
        // object, leaving the book hidden.
        Assert.False(ctrl.unitHand.bookObj.activeSelf);
        ctrl.unitHand.HideAll();
        Assert.False(ctrl.unitHand.pingPangObj.activeSelf);

        EventMoveToGameObject follow = Add<EventMoveToGameObject>();
        follow.targetObj = platform.gameObject;
        follow.moveToUnit = true;
        follow.offset = new Vector3(0, 1, 0);
        follow.duringTime = 0.5f;
        follow.Play();
        Engine.Run(0.6f);
        // With moveToUnit set, the target object travels to the unit plus offset within the 0.5 s
        // duration. Both have no parent, so local positions equal world ones.
        Assert.Equal(unit.transform.localPosition + follow.offset, platform.localPosition);

        EventSetUnitControl control = Add<EventSetUnitControl>();
        control.mEnable = false;
        Engine.Tick(0.01f);
        // The tick is needed because mEnable takes effect on a frame, turning off both movement
        // and animation.
        Assert.False(unit.enabled);
        Assert.False(ctrl.curUnitAnimation.enabled);
        control.Movment(true);
        control.Animation(true);
        Assert.True(unit.enabled);
        Assert.True(ctrl.curUnitAnimation.enabled);
    }

    [Fact]
    public void ResultEventsEndReplayAndJumpToTheGoal()
    {
        GameCtrl ctrl;
        UnitMovement unit = LoadLevel(out ctrl);
        EventResult result = Add<EventResult>();
        result.Result(true);
        result.Lose();
        // Lose after a win leaves the win standing: the game is over and the result stays true.
        Assert.Equal(EGameState.GameOver, ctrl.gameState);
        Assert.True(ctrl.GameResult);
        Engine.Run(0.6f);
        Assert.True(ctrl.resultPanel.rootRect.gameObject.activeSelf);

        GameLevel first = ctrl.curGameLevel;
        result.Replay();
        // Replay builds a new level object and returns the state to Game.
        Assert.NotSame(first, ctrl.curGameLevel);
        Assert.Equal(EGameState.Game, ctrl.gameState);
        result.Result(false);
        Assert.False(ctrl.GameResult);
        Assert.Equal(EGameState.GameOver, ctrl.gameState);

        result.Replay();
        // The goal is read once and reused after later replays, which holds only while every
        // replay puts the target in the same place.
        Vector3 goal = ctrl.curGameLevel.GetTargetPos();
        result.Jump();
        Engine.Run(0.6f);
        Assert.False(ctrl.GameResult);
        Engine.Run(0.3f);
        // The jump has not won at 0.6 s but has won by 0.9 s, leaving the animated body about
        // (0.25, 0.1) from the goal.
        Assert.True(ctrl.GameResult);
        Near(goal + new Vector3(0.25f, 0.1f, 0), ctrl.curUnitAnimation.transform.position);
        result.Replay();
        result.Jump();
        // Losing during the jump keeps its landing from counting as a win.
        result.Lose();
        Engine.Run(0.9f);
        Assert.False(ctrl.GameResult);

        result.Replay();
        Add<EventSuccessAnimation>().Jump();
        Engine.Run(1.6f);
        Near(goal, unit.transform.position);
    }

    [Fact]
    public void AudioAndMarketEventsPlayAndOpen()
    {
        Engine.Reset();
        Resources.Register("Sound/Star", new AudioClip { name = "Star" });
        Resources.Register("Sound/button", new AudioClip { name = "button" });
        EventPlayAudio audio = Add<EventPlayAudio>();
        audio.audioName = "Star";
        // The event plays through the sound manager's second AudioSource.
        AudioSource sound = Singleton<SoundManager>.Instance.gameObject.GetComponents<AudioSource>()[1];
        audio.PlayLoop();
        Assert.True(sound.isPlaying && sound.loop);
        Assert.Equal("Star", sound.clip.name);
        audio.Play("button");
        Assert.Equal("button", sound.clip.name);
        // A named Play switches the clip and turns looping off; Play with no name goes back to
        // audioName.
        Assert.False(sound.loop);
        audio.Play();
        Assert.Equal("Star", sound.clip.name);

        EventOpenCurGameOnMarket market = Add<EventOpenCurGameOnMarket>();
        market.OpenCurGameOnMarket();
        Singleton<Main>.Instance.channelType = EChannelType.ErCiYuan;
        market.OpenCurGameOnMarket();
        // The default channel opens the store page for Application.identifier. After the switch to
        // ErCiYuan, a fixed web page opens instead. Engine.Printed holds both in call order.
        Assert.Equal(new[] { "open url: market://details?id=" + Application.identifier, "open url: https://www.3839.com/a/117848.htm" }, Engine.Printed);
    }

    [Fact]
    public void TweenPositionGoesToEndAndBackAndLoops()
    {
        Engine.Reset();
        GameObject box = new GameObject("box");
        EventTweenPosition tween = Add<EventTweenPosition>();
        tween.targetObject = box;
        tween.endPos = new Vector3(2, 0, 0);
        tween.forwardTime = 1;
        tween.backwardTime = 1;
        tween.loop = true;
        tween.Play();
        // Run times add up. At 0.5 s the box is halfway out, x 1. At 1.25 s it is a quarter second
        // into the return, 2 - 0.5 = 1.5. At 2.25 s the loop has restarted and it is at 0.5.
        float[] seconds = { 0.5f, 0.75f, 1f };
        float[] xs = { 1f, 1.5f, 0.5f };
        for (int i = 0; i < 3; i++)
        {
            Engine.Run(seconds[i]);
            Assert.InRange(box.transform.localPosition.x, xs[i] - 0.1f, xs[i] + 0.1f);
        }
    }

    [Fact]
    public void MoveAddAdvLastsDistanceOverSpeedFromItsStart()
    {
        Engine.Reset();
        EventMoveAddAdv mover = Add<EventMoveAddAdv>();
        mover.transform.position = new Vector3(1, 0, 0);
        mover.moveAdd = new Vector3(3, 0, 0);
        mover.speed = 1.5f;
        int finished = 0;
        mover.m_FinishEvent = new VoidEvent();
        mover.m_FinishEvent.AddListener(() => finished++);
        Engine.Tick(0.01f);
        mover.Play();
        Engine.Run(1f);
        // Distance 3 at speed 1.5 takes 2 s, so after 1 s x is 1 + 1.5 = 2.5.
        Assert.InRange(mover.transform.position.x, 2.45f, 2.55f);
        Engine.Run(0.9f);
        Assert.Equal(0, finished);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(4, 0, 0), mover.transform.position);
        // The finish event has not fired at 1.9 s. By 2.1 s the move has stopped at 1 + 3 = 4 and
        // fired once.
        Assert.Equal(1, finished);
        mover.Play();
        // A second Play restarts from the saved start point, not from where the move ended.
        Assert.Equal(new Vector3(1, 0, 0), mover.transform.position);
    }

    [Fact]
    public void SetPositionWrapsToTheFirstPoint()
    {
        Engine.Reset();
        EventSetPosition place = Add<EventSetPosition>();
        place.TSF = new[] { Add<Transform>("a"), Add<Transform>("b") };
        place.TSF[0].position = new Vector3(1, 0, 0);
        place.TSF[1].position = new Vector3(2, 0, 0);
        Transform box = Add<Transform>("box");
        float[] xs = new float[3];
        for (int i = 0; i < 3; i++)
        {
            place.SetPosition(box);
            xs[i] = box.position.x;
        }
        // Three calls over two points visit the first, the second, then the first again.
        Assert.Equal(new[] { 1f, 2f, 1f }, xs);
    }

    [Fact]
    public void TwoEventCycleTakesTurns()
    {
        Engine.Reset();
        string turns = "";
        EventTwoEventCycle cycle = Add<EventTwoEventCycle>();
        cycle.m_voidOneEvent = new VoidEvent();
        cycle.m_voidOneEvent.AddListener(() => turns += "1");
        cycle.m_voidTwoEvent = new VoidEvent();
        cycle.m_voidTwoEvent.AddListener(() => turns += "2");
        for (int i = 0; i < 5; i++)
        {
            cycle.TriggerEvent();
        }
        // Calls alternate, the first going to the first event, so five calls give 12121.
        Assert.Equal("12121", turns);
    }

    [Fact]
    public void ScaleAddGrowsThenClampsToMax()
    {
        Engine.Reset();
        EventScaleAdd grow = Add<EventScaleAdd>();
        grow.addScale = new Vector3(1, 1, 0);
        grow.maxScale = new Vector3(2.5f, 2.5f, 1);
        grow.AddScale();
        // From the default scale (1,1,1), adding (1,1,0) gives (2,2,1).
        Assert.Equal(new Vector3(2, 2, 1), grow.transform.localScale);
        grow.AddScale();
        // A second add would reach (3,3,1), which is cut back to maxScale (2.5,2.5,1).
        Assert.Equal(grow.maxScale, grow.transform.localScale);
    }
}
