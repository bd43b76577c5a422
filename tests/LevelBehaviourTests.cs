/*
 * Unit tests for standalone level components, each built on fresh GameObjects after an engine
 * reset, or on the started scene when a test needs the camera edges, the current unit or the
 * panels. A test sets the public fields, advances the clock with Engine.Tick or Engine.Run, and
 * then checks positions, active flags, animator values and callback counts. The helpers keep those
 * checks short: Shown turns active flags into a digit string, and Near compares vectors within a
 * tolerance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelBehaviourTests
{
    /// <summary>
    /// Each call creates its own GameObject, so every component under test sits on a separate
    /// object unless the test adds a second component to the same object.
    /// </summary>
    static T Add<T>(string name = "b") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject[] Objs(int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject("o" + i)).ToArray();
    }

    /// <summary>
    /// One character per object, in array order, with "1" for activeSelf; for example, a hidden
    /// first object and two shown ones give "011".
    /// </summary>
    static string Shown(GameObject[] objs)
    {
        return string.Concat(objs.Select(o => o.activeSelf ? "1" : "0"));
    }

    /// <summary>
    /// The distance between the vectors must be under the tolerance, so small float drift from
    /// frame-based movement still passes.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.001f)
    {
        Assert.True((expected - actual).magnitude < tolerance, expected + " != " + actual);
    }

    static Vector3 V(float x, float y)
    {
        return new Vector3(x, y, 0);
    }

    [Fact]
    public void DragsFollowThePointerWithinTheirClamps()
    {
        Engine.Reset();
        new GameObject("cam").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        DragObject drag = Add<DragObject>();
        drag.edgeLeftX = -1;
        drag.edgeRightX = 1;
        DragObjectX dragX = Add<DragObjectX>();
        dragX.edgeBottomX = -1;
        dragX.edgeTopX = 1;
        DragObjectY dragY = Add<DragObjectY>();
        dragY.edgeBottomY = -1;
        dragY.edgeTopY = 1;
        DragObjectAdvance free = Add<DragObjectAdvance>();
        DragObjectAdvanceMinY minY = Add<DragObjectAdvanceMinY>();
        minY.minY = -1;
        MonoBehaviour[] all = { drag, dragX, dragY, free, minY };
        Engine.Tick(0.02f);
        // Pointer units map to pixels at 72 per unit around the screen centre (640, 360), so x =
        // 0.5 sets the mouse to 676 px; the matching camera half-height is 5 units, the same
        // figure the edge test uses.
        System.Action<float, float, Vector3[]> pointTo = (x, y, expected) =>
        {
            Input.mousePosition = new Vector3(640 + x * 72, 360 + y * 72, 0);
            Engine.Tick(0.02f);
            for (int i = 0; i < all.Length; i++)
            {
                Near(expected[i], all[i].transform.position);
            }
        };

        Input.SetMouseButton(0, true);
        // The button is held but no drag has started yet, so every object must still be at the
        // origin.
        pointTo(0.5f, 0, new Vector3[5]);
        foreach (MonoBehaviour d in all)
        {
            d.gameObject.SendMessage("OnMouseDown");
        }
        // The grab happened at (0.5, 0), so the pointer moving to (0.8, 0.3) moves objects by
        // (0.3, 0.3); DragObject and DragObjectX follow only x, and DragObjectY follows only y.
        pointTo(0.8f, 0.3f, new[] { V(0.3f, 0), V(0.3f, 0), V(0, 0.3f), V(0.3f, 0.3f), V(0.3f, 0.3f) });
        // The offset is (2.5, 2): the three clamped drags stop at their edge of 1, and the two
        // advanced drags follow freely.
        pointTo(3, 2, new[] { V(1, 0), V(1, 0), V(0, 1), V(2.5f, 2), V(2.5f, 2) });
        // The offset (-2.5, -3) pushes the clamped drags to -1, and DragObjectAdvanceMinY stops y
        // at its minY of -1.
        pointTo(-2, -3, new[] { V(-1, 0), V(-1, 0), V(0, -1), V(-2.5f, -3), V(-2.5f, -1) });
        free.Close();
        minY.Close();
        // After Close, the two advanced drags stay where they were while the other three still
        // follow the pointer back to 0.
        pointTo(0.5f, 0, new[] { V(0, 0), V(0, 0), V(0, 0), V(-2.5f, -3), V(-2.5f, -1) });
        Input.SetMouseButton(0, false);
        Engine.Tick(0.02f);
        // With the button released, no object follows the pointer any more, so all positions stay
        // as they were.
        pointTo(1.5f, 0.5f, new[] { V(0, 0), V(0, 0), V(0, 0), V(-2.5f, -3), V(-2.5f, -1) });
    }

    [Fact]
    public void AdjustAndMakeSureInScreenUseTheCameraEdges()
    {
        // The scene is started and level 2 is loaded because the instance with isCurUnit set moves
        // ctrl.curUnit rather than its own object.
        GameCtrl ctrl = Harness.Start();
        ctrl.LoadLevel(2, null);
        AdjustPosition top = Add<AdjustPosition>();
        top.transform.position = V(2, 0);
        top.offset = V(0, -1);
        AdjustPosition left = Add<AdjustPosition>();
        left.ePosition = EAdjustPosition.LEFT;
        left.transform.position = V(0, 2);
        left.offset = V(1, 0);
        MakeSureInScreen box = Add<MakeSureInScreen>();
        box.transform.position = V(20, -10);
        Add<MakeSureInScreen>().isCurUnit = true;
        Transform unit = ctrl.curUnit.transform;
        unit.position = V(-20, 9);
        // The camera half-width is its half-height of 5 times the aspect 1280/720, about 8.889
        // units.
        float halfWidth = 5 * 1280 / 720f;

        Engine.Run(0.1f);
        // The default edge puts y at the top edge of 5 plus the offset of -1, giving 4, and keeps
        // x; the LEFT instance instead sets x to -halfWidth + 1 and keeps y.
        Near(V(2, 4), top.transform.position);
        Near(V(1 - halfWidth, 2), left.transform.position);
        // The box is pulled inside by 1 unit horizontally and 1.5 units vertically: from (20, -10)
        // to (halfWidth - 1, -5 + 1.5).
        Near(V(halfWidth - 1, -3.5f), box.transform.position);
        Near(V(1 - halfWidth, 3.5f), unit.position);
        // The box is moved again after the first run to check that clamping keeps running every
        // frame, not only once at start.
        box.transform.position = V(-9, 9);
        Engine.Run(0.5f);
        Near(V(1 - halfWidth, 3.5f), box.transform.position);
    }

    [Fact]
    public void FollowersTrackTheirTargetsEachFrame()
    {
        Engine.Reset();
        FollowTarget follow = Add<FollowTarget>();
        follow.targetTsf = Add<Transform>("target");
        follow.targetTsf.position = V(3, 0);
        Rigidbody2D body = Add<Rigidbody2D>("npc");
        NPCMove npc = body.gameObject.AddComponent<NPCMove>();
        npc.moveDirection = -1;
        C3HomeWork work = Add<C3HomeWork>();
        work.thisTsf = Add<Transform>("this");
        work.thisTsf.position = V(0, 1);
        work.otherTsf = Add<Transform>("other");
        work.speed = 1;
        work.Move(true);
        UIAnimation ui = Add<UIAnimation>();
        Animator animator = ui.gameObject.AddComponent<Animator>();
        ui.idlePos = Add<Transform>("idle");
        ui.idlePos.position = V(1, 1);
        ui.downPos = Add<Transform>("down");
        ui.downPos.position = V(2, -1);
        ui.animationState = EUIAnimationState.Down;
        Line line = Add<Line>();
        line.gameObject1 = follow.targetTsf.gameObject;
        line.gameObject2 = ui.downPos.gameObject;

        Engine.Tick(0.02f);
        // One tick with moveDirection -1 already gives a velocity of -3, which matches the move
        // speed in the play tests.
        Assert.Equal(-3, body.velocity.x);
        npc.StopMove();
        // The Down state places the UI at downPos and sets AttackID to 1; the Move state checked
        // later puts it at idlePos, sets Moving and resets AttackID to 0.
        Near(ui.downPos.position, ui.transform.position);
        Assert.Equal(1, animator.GetFloat("AttackID"));
        LineRenderer renderer = line.GetComponent<LineRenderer>();
        // The LineRenderer has two points that take the positions of the two linked objects.
        Assert.Equal(2, renderer.positionCount);
        Near(V(3, 0), renderer.GetPosition(0));
        Near(V(2, -1), renderer.GetPosition(1));
        ui.animationState = EUIAnimationState.Move;
        Engine.Run(0.25f);
        Assert.Equal(0, body.velocity.x);
        Near(ui.idlePos.position, ui.transform.position);
        Assert.True(animator.GetBool("Moving"));
        Assert.Equal(0, animator.GetFloat("AttackID"));
        // After about 0.27 s the follower is between its start and the target, so it moves over
        // time rather than jumping there.
        Assert.InRange(follow.transform.position.x, 0.5f, 2.9f);

        Engine.Run(1.8f);
        Near(V(3, 0), follow.transform.position);
        // The second transform mirrors the first around y = 0.5, so their y values always add up
        // to 1.
        Assert.InRange(work.thisTsf.position.y, -0.05f, 0);
        Assert.Equal(1 - work.thisTsf.position.y, work.otherTsf.position.y, 3);
    }

    [Fact]
    public void SwitchesShowAndHideTheirObjects()
    {
        Engine.Reset();
        // C3Memory plays this clip, which the assertion after the loop finds on the second
        // AudioSource of the sound manager.
        Resources.Register("Sound/Star", new AudioClip { name = "Star" });
        GameObject a = new GameObject("a");
        SetContraryActive flip = Add<SetContraryActive>();
        flip.targetObj = a;
        flip.ContraryActive();
        Assert.False(a.activeSelf);
        flip.ContraryActive();
        Assert.True(a.activeSelf);
        NewBehaviourScript set = Add<NewBehaviourScript>();
        set.obj = a;
        set.SetActive(false);
        Assert.False(a.activeSelf);

        GameObject hidden = Add<StartHide>().gameObject;
        GameBg bg = Add<GameBg>();
        bg.bg1 = new GameObject("bg1");
        bg.bg2 = new GameObject("bg2");
        GameObject[] editorObjs = Objs(3);
        editorObjs[2].SetActive(false);
        ZLevelEditor editor = Add<ZLevelEditor>();
        editor.uiRoot = editorObjs[0];
        editor.uiBG = editorObjs[1];
        editor.unit = editorObjs[2];
        editor.test = true;
        GameObject[] texts = Objs(4);
        LogicPhone3 phone = Add<LogicPhone3>();
        phone.text3 = texts[0];
        phone.text4 = texts[1];
        phone.text5 = texts[2];
        phone.text6 = texts[3];
        phone.textBgCollider = Add<BoxCollider2D>();
        phone.textBgCollider.enabled = false;
        phone.btnObject = new GameObject("btn");
        GameObject[] circleObjs = Objs(3);
        C3Press press = Add<C3Press>();
        press.targetObj = circleObjs[0];
        press.pathObj = circleObjs[1];
        press.circleTsf = circleObjs[2].transform;
        press.targetObj.SetActive(false);
        press.pathObj.SetActive(false);
        press.addRate = 1;
        press.addV3 = V(0.5f, 0.5f);
        press.reduceV3 = V(-1, -1);

        Engine.Tick(0.02f);
        Assert.False(hidden.activeSelf);
        Assert.NotEqual(bg.bg1.activeSelf, bg.bg2.activeSelf);
        // With test set, ZLevelEditor hides uiRoot and uiBG and shows unit.
        Assert.Equal("001", Shown(editorObjs));
        Assert.Equal("1000", Shown(texts));
        string steps = "";
        for (int i = 0; i < 4; i++)
        {
            phone.NextStep();
            steps += Shown(texts) + " ";
        }
        // Each NextStep shows the next text and hides the others; the fourth step hides all of
        // them, then enables the background collider and hides the button.
        Assert.Equal("0100 0010 0001 0000 ", steps);
        Assert.True(phone.textBgCollider.enabled);
        Assert.False(phone.btnObject.activeSelf);

        C3Memory memory = Add<C3Memory>();
        memory.objectArray = Objs(3);
        steps = "";
        for (int i = 0; i < 4; i++)
        {
            memory.ShowObject();
            steps += Shown(memory.objectArray) + " ";
        }
        Assert.Equal("100 010 001 000 ", steps);
        Assert.Equal("Star", Singleton<SoundManager>.Instance.gameObject.GetComponents<AudioSource>()[1].clip.name);

        Engine.Run(1.05f);
        // Growth of addV3 at addRate 1 over about one second takes the scale from 1 to 1.5.
        Assert.Equal(1.5f, press.circleTsf.localScale.x);
        press.ReduceScale();
        Assert.Equal("001", Shown(circleObjs));
        press.ReduceScale();
        // The second ReduceScale shows the target and path and hides the circle.
        Assert.Equal("110", Shown(circleObjs));
        Engine.Run(2f);
        // Over the next 2 s, reduceV3 of -1 per second takes 1.5 down to -0.5.
        Assert.Equal(-0.5f, press.circleTsf.localScale.x);
    }

    [Fact]
    public void SceneTextsSoundAndReplayBehavioursApplyAtStart()
    {
        GameCtrl ctrl = Harness.Start();
        ctrl.playPanel.replayCount = 2;
        GameObject[] targets = Objs(3);
        ReplayInActive hide = Add<ReplayInActive>();
        hide.triggerReplayCount = 2;
        hide.targetObj = targets[0];
        ReplayInActive keep = Add<ReplayInActive>();
        keep.triggerReplayCount = 3;
        keep.targetObj = targets[1];
        Add<UnitAudioCtrl>().unitAudioObj = targets[2];
        LocalizationText text = Add<LocalizationText>();
        text.key = "gamename";
        TextMesh mesh = Add<TextMesh>("gamename");
        mesh.fontSize = 12;
        mesh.gameObject.AddComponent<LocalizationMeshText>();

        Engine.Tick(0.02f);
        // With replayCount 2, the ReplayInActive whose trigger is 2 hides its target, the one
        // whose trigger is 3 leaves it alone, and the audio object stays shown.
        Assert.Equal("011", Shown(targets));
        Assert.Equal("解谜小游戏", text.GetComponent<Text>().text);
        Assert.Equal("解谜小游戏", mesh.text);
        // LocalizationMeshText takes its key from the object name, multiplies the font size by ten
        // (12 to 120) and sets the character size to 0.1.
        Assert.Equal(120, mesh.fontSize);
        Assert.Equal(0.1f, mesh.characterSize, 5);

        Singleton<SoundManager>.Instance.SoundOpen = false;
        // With sound off, the audio object is still shown at about 1.92 s and hidden by about 2.12
        // s.
        Engine.Run(1.9f);
        Assert.True(targets[2].activeSelf);
        Engine.Run(0.2f);
        Assert.False(targets[2].activeSelf);

        HUDText hud = ctrl.hudText;
        hud.ShowSec(5, V(1, 2));
        Assert.Equal("+5S", hud.reduceSecText.text);
        Near(V(1, 2), hud.reduceSecRoot.position);
        Assert.Equal(hud.reduceSecStartColor, hud.reduceSecText.color);
        Engine.Run(0.52f);
        // After about half a second the floating text has risen 30 units in local y, and by about
        // 0.77 s it has reached the end colour.
        Near(V(0, 30), hud.reduceSecText.rectTransform.localPosition);
        Engine.Run(0.25f);
        Assert.Equal(hud.reduceSecEndColor, hud.reduceSecText.color);
    }

    [Fact]
    public void ActFinishCallsBackOncePerPlay()
    {
        Engine.Reset();
        CountedAct act = new CountedAct();
        int finished = 0;
        // The finish callback counts calls, so the assertions show which Finish calls report back
        // and which are ignored.
        act.SetFinishCallBack(a => finished++);
        act.SetDely(1);
        act.Finish();
        act.BeginPlay();
        act.Finish();
        // With a one-second delay set, Finish reports only once across a Finish before BeginPlay
        // and a Finish right after it.
        Assert.Equal(1, finished);
        Engine.Run(1.1f);
        act.Finish();
        act.Finish();
        // The delayed Play runs once the delay has passed, and two more Finish calls add only one
        // callback.
        Assert.Equal(2, finished);
        act.BeginPlay();
        act.Stop();
        act.BeginPlay();
        act.Stop();
        Engine.Run(1.1f);
        act.Finish();
        // Stop cancels each pending delayed play, so no play happens and Finish adds no callback.
        Assert.Equal(2, finished);
        act.BeginPlay();
        act.Release();
        Engine.Run(1.1f);
        // Release also cancels the pending play, so the play count stays at 1.
        Assert.Equal(1, act.plays);
        act.Play();
        act.Finish();
        // After Release, even an explicit Play followed by Finish no longer calls back.
        Assert.Equal(2, finished);
    }

    /// <summary>
    /// Counts each call of Play, so a test can tell whether the delayed play has run.
    /// </summary>
    class CountedAct : Act
    {
        public int plays;

        public override void Play()
        {
            base.Play();
            plays++;
        }
    }
}
