/*
 * Each test builds a fresh Scene and drives it with Engine.Step and Engine.Run, feeding input
 * through the stub's static Input fields and through Scene.Stick for the joystick. xUnit creates a
 * new GameTests instance for every test, so the constructor clears the scripts' static flags
 * before each scene exists. The helpers read the health, list the four mini-game roots, press
 * Space for one step, walk the hero to a point, and start a mini-game by calling SecondPart's
 * private method of that name. Assertions then check positions, timings, health and which objects
 * are active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

// Each test plays the example's scene through the engine stand-in, one at a time.
public class GameTests
{
    readonly Scene scene;

    public GameTests()
    {
        // A fresh launch: the scripts' static state starts over.
        SecondPart.End = false;
        Timer.TobeFi = false;
        Move.skill = false;
        // Built only after the flags are cleared, so the new scene starts with none of them left
        // set by an earlier test.
        scene = new Scene();
    }

    float Health() { return scene.HealthBarObject.GetComponent<HealthBar>().CurHealth; }

    /// <summary>
    /// The four mini-game roots. Most tests check that exactly one is active after a game, or that
    /// none is once the whole game has ended.
    /// </summary>
    GameObject[] Composes() { return new[] { scene.CarCompose, scene.DanceCompose, scene.TowerCompose, scene.DodgeCompose }; }

    // What SecondPart.ChooseNext runs when its random pick lands on that mini-game.
    void Choose(string game)
    {
        // An unknown name makes GetMethod return null, and Invoke then throws a
        // NullReferenceException, so a misspelt game fails the test at once.
        typeof(SecondPart).GetMethod(game, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scene.Page.GetComponent<SecondPart>(), null);
    }

    /// <summary>
    /// The key counts as down only for this one step, because the engine clears one-step input
    /// after each step.
    /// </summary>
    static void Space()
    {
        Input.keysDown.Add(KeyCode.Space);
        Engine.Step();
    }

    /// <summary>
    /// Steers with a unit vector toward the target on every step, for at most 500 steps (10 s at
    /// 0.02 s a step), and stops within 0.1 of it. For example, from (0, 0) to (-3, 0) the gap is
    /// (-3, 0) with magnitude 3, so the stick reads (-1, 0).
    /// </summary>
    void WalkTo(float x, float y)
    {
        for (int i = 0; i < 500; i++)
        {
            Vector2 gap = new Vector2(x, y) - (Vector2)scene.Hero.transform.position;
            if (gap.magnitude < 0.1f)
                break;
            scene.Stick(gap.x / gap.magnitude, gap.y / gap.magnitude);
            Engine.Step();
        }
        // Lets go of the stick and takes one more step, so the hero has stopped by the time the
        // caller goes on.
        scene.Stick(0, 0);
        Engine.Step();
    }

    [Fact]
    public void FixedJoystickReadsTheDragInRadii()
    {
        scene.Joystick = Scene.MakeJoystick<FixedJoystick>();
        Engine.Step();
        // Two radii to the right still reads as 1 on x, so the value is held to the unit circle.
        scene.Stick(2, 0);
        Assert.Equal(1, scene.Joystick.Horizontal, 3);
        Assert.Equal(0, scene.Joystick.Vertical, 3);
        scene.Stick(0, 0);
        Assert.Equal(0, scene.Joystick.Horizontal);
        Assert.Equal(0, scene.Joystick.Vertical);
    }

    [Theory]
    [InlineData(false, JoystickType.Fixed)]
    [InlineData(false, JoystickType.Floating)]
    [InlineData(false, JoystickType.Dynamic)]
    [InlineData(true, JoystickType.Fixed)]
    [InlineData(true, JoystickType.Floating)]
    [InlineData(true, JoystickType.Dynamic)]
    public void JoystickRingFollowsItsType(bool variable, JoystickType type)
    {
        // Picks the class from the two parameters. Only the variable joystick takes its type from
        // a field, which is set right after.
        Joystick stick = variable ? Scene.MakeJoystick<VariableJoystick>()
            : type == JoystickType.Fixed ? Scene.MakeJoystick<FixedJoystick>()
            : type == JoystickType.Floating ? Scene.MakeJoystick<FloatingJoystick>()
            : (Joystick)Scene.MakeJoystick<DynamicJoystick>();
        if (stick is VariableJoystick chosen)
            chosen.joystickType = type;
        Engine.Step();
        RectTransform ring = stick.background;
        Vector2 rest = ring.position, press = rest + new Vector2(150, 0);
        // Before any press, only a fixed ring is shown.
        Assert.Equal(type == JoystickType.Fixed, ring.gameObject.activeSelf);

        stick.OnPointerDown(new UnityEngine.EventSystems.PointerEventData { position = press });
        Assert.True(ring.gameObject.activeSelf);
        // A fixed ring stays where it rests, while floating and dynamic rings jump to the press,
        // 150 px to the right.
        Assert.Equal(type == JoystickType.Fixed ? rest : press, (Vector2)ring.position);

        // Three radii past the press: the dynamic ring is pulled the two radii past its threshold.
        stick.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = press + new Vector2(300, 0) });
        // With a radius of 100 px, the drag ends 300 px from the press. A dynamic ring follows
        // until the pointer is one radius away, which puts it at press + 200. The pointer still
        // reads 1 on x.
        Vector2 expected = type == JoystickType.Fixed ? rest : type == JoystickType.Floating ? press : press + new Vector2(200, 0);
        Assert.Equal(expected, (Vector2)ring.position);
        Assert.Equal(1, stick.Horizontal, 3);
        Assert.Equal(0, stick.Vertical, 3);

        stick.OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
        Assert.Equal(0, stick.Horizontal);
        // Letting go zeroes the axes and hides every ring except a fixed one.
        Assert.Equal(type == JoystickType.Fixed, ring.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(AxisOptions.Both, 0, 0.6f, 0.8f)]
    [InlineData(AxisOptions.Horizontal, 0, 0.6f, 0)]
    [InlineData(AxisOptions.Vertical, 0, 0, 0.8f)]
    [InlineData(AxisOptions.Horizontal, 0.7f, 0, 0)]
    public void JoystickKeepsItsAxesAndDeadZone(AxisOptions axes, float deadZone, float horizontal, float vertical)
    {
        scene.Joystick = Scene.MakeJoystick<FixedJoystick>();
        scene.Joystick.axisOptions = axes;
        scene.Joystick.deadZone = deadZone;
        Engine.Step();
        scene.Stick(0.6f, 0.8f);
        Assert.Equal(horizontal, scene.Joystick.Horizontal, 3);
        Assert.Equal(vertical, scene.Joystick.Vertical, 3);
    }

    [Fact]
    public void StartButtonCountsDownThenStartsTheChase()
    {
        // The book freezes the hero first, so that the countdown is what lets it move.
        WalkTo(-3, 0);
        // Pressed at (-3, 0), the book opens and turns moving off.
        Space();
        Assert.False(Move.MoveExcept);
        scene.PressStart();
        List<string> shown = new List<string>();
        // Records each new non-empty text while the countdown is shown, for up to 300 steps (6 s).
        // A repeated text is kept only once.
        for (int i = 0; i < 300 && scene.CountdownText.activeSelf; i++)
        {
            string text = scene.CountdownText.GetComponent<TextMeshProUGUI>().text;
            if (text != "" && shown.LastOrDefault() != text)
                shown.Add(text);
            Engine.Step();
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!" }, shown);
        Assert.False(scene.CountdownText.activeSelf);
        Assert.True(scene.ToStart.activeSelf);
        Assert.True(scene.TimerObject.GetComponent<Timer>().ATiming);
        Assert.True(scene.Gu.GetComponent<Ahead>().Started);
        Assert.True(Move.MoveExcept);
    }

    [Fact]
    public void JoystickWalksTheHeroUnlessMovingIsOff()
    {
        Animator animator = scene.Hero.GetComponent<Animator>();
        scene.Stick(0, -1);
        Engine.Run(1);
        Assert.InRange(scene.Hero.transform.position.y, -5, -4.8f);
        Assert.True(animator.GetBool("moving"));
        scene.Stick(0, 0);
        Engine.Run(0.1f);
        Assert.False(animator.GetBool("moving"));

        // MoveExcept is static, so clearing it stops the hero and its walking animation even while
        // the stick is held.
        Move.MoveExcept = false;
        float y = scene.Hero.transform.position.y;
        scene.Stick(0, -1);
        Engine.Run(1);
        Assert.Equal(y, scene.Hero.transform.position.y);
        Assert.False(animator.GetBool("moving"));
    }

    [Fact]
    public void BookOpensOnlyBelowItAndFreezesTheHeroUntilClosed()
    {
        // From where the hero starts, Space does nothing.
        Space();
        Assert.False(scene.BookUI.activeSelf);

        WalkTo(-3, 0);
        Space();
        Assert.True(scene.BookUI.activeSelf);
        Vector2 at = scene.Hero.transform.position;
        scene.Stick(1, 0);
        Engine.Run(0.5f);
        // While the book is open, holding the stick right leaves the hero in place.
        Assert.Equal(at, (Vector2)scene.Hero.transform.position);
        scene.Close();
        Engine.Run(0.5f);
        Assert.False(scene.BookUI.activeSelf);
        // After closing the book, half a second of the same stick moves the hero more than 2
        // units.
        Assert.True(scene.Hero.transform.position.x > at.x + 2);

        // A touch opens it too, on the right half of the screen only.
        WalkTo(-3, 0);
        // Half of 1280 is 640. This touch is at x 320, so it is ignored; the next one, at x 960,
        // opens the book.
        Input.touches.Add(new Touch { position = new Vector2(Screen.width * 0.25f, 300) });
        Engine.Step();
        Assert.False(scene.BookUI.activeSelf);
        Input.touches.Add(new Touch { position = new Vector2(Screen.width * 0.75f, 300) });
        Engine.Step();
        Assert.True(scene.BookUI.activeSelf);
    }

    [Fact]
    public void FruitGivesTheSkillAndAnotherFruitShows()
    {
        // The walk to (2, 0) passes over the fruit, which plays the pickup sound once.
        WalkTo(2, 0);
        Assert.Equal(1, scene.Hero.GetComponent<AudioSource>().playCount);
        Assert.True(Move.skill);
        Assert.True(scene.SkillIcon.activeSelf);
        Assert.Single(scene.Fruits, f => f.activeSelf);
    }

    [Fact]
    public void SkillPushesGuBackAndCutsItsDash()
    {
        // The hero picks up the skill, then runs down for 6 s before the wait for Gu's dash.
        WalkTo(2, 0);
        scene.PressStart();
        scene.Stick(0, -1);
        Engine.Run(6);
        scene.Stick(0, 0);
        for (int i = 0; i < 500 && !scene.DashEffect.activeSelf; i++)
            Engine.Step();
        Assert.True(scene.DashEffect.activeSelf);
        Vector2 hero = scene.Hero.transform.position;
        float distance = (hero - (Vector2)scene.Gu.transform.position).magnitude;

        Space();
        Engine.Run(0.1f);
        // The skill pushes Gu 1.5 to 2.1 units further away and ends the dash.
        Assert.InRange((hero - (Vector2)scene.Gu.transform.position).magnitude - distance, 1.5f, 2.1f);
        Assert.False(scene.DashEffect.activeSelf);
        Assert.Equal(1, scene.SkillSound.GetComponent<AudioSource>().playCount);
        Assert.False(scene.SkillIcon.activeSelf);
        Assert.False(Move.skill);
        // The push lasts 0.2 s; then Gu walks at it again.
        Engine.Run(0.2f);
        distance = (hero - (Vector2)scene.Gu.transform.position).magnitude;
        Engine.Run(0.5f);
        // After the 0.2 s push, Gu walks again and closes about 0.6 in 0.5 s. That matches the
        // walk of about 1.2 units per second measured in the next test.
        Assert.InRange(distance - (hero - (Vector2)scene.Gu.transform.position).magnitude, 0.5f, 0.7f);
    }

    [Fact]
    public void GuWalksDashesAndDrainsHealthWhileTouching()
    {
        AudioSource hurt = scene.HealthBarObject.GetComponent<AudioSource>();
        scene.PressStart();
        Engine.Run(4.1f);
        Vector2 gu = scene.Gu.transform.position;
        Engine.Run(1);
        // One second of walking covers 1.15 to 1.25 units.
        Assert.InRange(((Vector2)scene.Gu.transform.position - gu).magnitude, 1.15f, 1.25f);
        Assert.Equal(100, Health());

        Engine.Run(2);
        float health = Health();
        int sounds = hurt.playCount;
        Engine.Run(1);
        // Once Gu is touching the hero, one second costs about 10 health and plays the hurt sound
        // again.
        Assert.InRange(health - Health(), 9.5f, 10.5f);
        Assert.True(hurt.playCount > sounds);

        scene.Stick(0, -1);
        Engine.Run(0.3f);
        health = Health();
        Engine.Run(0.3f);
        // Running down pulls the hero away, so the health holds over the next 0.3 s.
        Assert.Equal(health, Health());

        // Five seconds into the chase, a dash of 0.8 s.
        Assert.False(scene.DashEffect.activeSelf);
        // Waits up to 100 steps (2 s) for the dash to show.
        for (int i = 0; i < 100 && !scene.DashEffect.activeSelf; i++)
            Engine.Step();
        gu = scene.Gu.transform.position;
        Engine.Run(0.2f);
        // Gu covers 0.75 to 0.85 in 0.2 s of dashing, about 4 units per second, more than three
        // times the walk.
        Assert.InRange(((Vector2)scene.Gu.transform.position - gu).magnitude, 0.75f, 0.85f);
        Engine.Run(0.5f);
        Assert.True(scene.DashEffect.activeSelf);
        Engine.Run(0.2f);
        // The effect is still shown at 0.7 s and gone by 0.9 s, which brackets the 0.8 s dash.
        Assert.False(scene.DashEffect.activeSelf);

        // Restarted in a dash, Gu walks again.
        for (int i = 0; i < 300 && !scene.DashEffect.activeSelf; i++)
            Engine.Step();
        // CatchMode(true) in the middle of a dash hides the effect at once, and the next second is
        // back to walking speed.
        scene.Gu.GetComponent<Ahead>().CatchMode(true);
        Assert.False(scene.DashEffect.activeSelf);
        gu = scene.Gu.transform.position;
        Engine.Run(1);
        Assert.InRange(((Vector2)scene.Gu.transform.position - gu).magnitude, 1.15f, 1.25f);
    }

    [Fact]
    public void SecondPartOpensThirtySecondsIntoTheChase()
    {
        scene.PressStart();
        Engine.Run(4.1f);
        scene.Stick(0, -1);
        // 4.1 s plus 29.8 s is 33.9 s after the press, and the ring is still hidden. Another 0.3
        // s, to 34.2 s, opens it.
        Engine.Run(29.8f);
        scene.Stick(0, 0);
        Assert.False(scene.Ring.activeSelf);
        Engine.Run(0.3f);
        Assert.True(scene.Ring.activeSelf);
        Assert.False(Move.MoveExcept);

        float y = scene.Page.transform.position.y, turn = scene.Page.transform.rotation.z;
        Engine.Step();
        // The page's z rotation changes within a single step, so the page is turning.
        Assert.NotEqual(turn, scene.Page.transform.rotation.z);
        Engine.Run(1);
        Assert.True(scene.Page.transform.position.y > y);
        Assert.True(((Vector2)scene.MainCamera.transform.position - (Vector2)scene.Page.transform.position).magnitude < 1);

        Engine.Run(2.5f);
        // After 3.5 s more the turn is over, and the hero stands at one of three fixed points.
        // ToString rounds to two decimals, so the strings compare exactly.
        Assert.Equal(0, scene.Page.transform.rotation.z);
        Assert.Contains(scene.Hero.transform.position.ToString(), new[] { "(0.66, 3.56, 0.00)", "(-2.88, 1.40, 0.00)", "(0.40, 2.00, 0.00)" });
        // The camera again sits about 0.5 from the hero, the same offset the camera test checks.
        Assert.InRange(((Vector2)scene.MainCamera.transform.position - (Vector2)scene.Hero.transform.position).magnitude, 0.45f, 0.55f);
        Assert.True(scene.TimerObject.GetComponent<Timer>().ATiming);
        Assert.True(int.Parse(scene.TimerObject.GetComponent<TextMeshProUGUI>().text) > 30);
        Assert.Single(Composes(), c => c.activeSelf);
    }

    [Theory]
    [InlineData(0, 0, 90)]
    [InlineData(0, 1.3f, 92)]
    [InlineData(0.2f, 1.3f, 100)]
    public void CarRaceEndsAtTheGoal(float down, float right, float health)
    {
        // Idle, the rabbit car wins; straight right, the hero's car hits the spikes and wins; below them, it just wins.
        Choose("Car");
        Assert.True(scene.HeroCar.activeSelf);
        Assert.False(scene.Hero.GetComponent<SpriteRenderer>().enabled);
        // Every row runs 2.4 s in all: down first, then right, then idle for the rest. For
        // example, 0.2 + 1.3 leaves 0.9 s idle.
        scene.Stick(0, -1);
        Engine.Run(down);
        scene.Stick(1, 0);
        Engine.Run(right);
        scene.Stick(0, 0);
        Engine.Run(2.4f - down - right);
        // The idle row ends at 90, so losing the race costs 10.
        Assert.Equal(health, Health(), 3);
        Assert.Single(Composes(), c => c.activeSelf);
    }

    [Fact]
    public void DanceArrowsHitTheShieldOrTheHero()
    {
        Choose("Dance");
        Assert.False(Move.MoveExcept);
        Assert.True(scene.Shield.activeSelf);
        scene.Stick(1, 0);
        Engine.Step();
        // Default struct equality compares the four fields exactly, so the rotation must hold
        // exactly these values.
        Assert.Equal(new Quaternion(0, 0, 90, -90), scene.Hero.transform.localRotation);
        Assert.True(scene.Shield.transform.position.x > scene.Hero.transform.position.x + 0.5f);
        scene.Stick(0, 1);
        Engine.Step();
        Assert.Equal(Quaternion.identity, scene.Hero.transform.localRotation);
        scene.Stick(0, 0);
        // The first arrow comes a second after the dance starts.
        Assert.All(scene.Roads, road => Assert.Equal(0, road.transform.childCount));

        // Facing up, the shield meets the arrows of the top road (road 0) and the hero the others.
        HashSet<GameObject> seen = new HashSet<GameObject>();
        // Runs up to 500 steps (10 s), until nine different arrows have been seen.
        for (int i = 0; i < 500 && seen.Count < 9; i++)
        {
            // Lists every arrow on each road, together with its road index r.
            var flying = scene.Roads.SelectMany((road, r) => Enumerable.Range(0, road.transform.childCount).Select(c => (r, road.transform.GetChild(c).gameObject))).ToList();
            flying.ForEach(arrow => seen.Add(arrow.gameObject));
            float health = Health();
            Engine.Step();
            // Each listed arrow that is null after the step changes health by 0.2 on road 0 and by
            // -5 on any other road, and the result is capped at 100. For example, from 100 with
            // one road-0 arrow and one road-2 arrow gone, min(100, 100 + 0.2 - 5) = 95.2.
            Assert.Equal(Math.Min(100, health + flying.Where(a => a.gameObject == null).Sum(a => a.r == 0 ? 0.2f : -5)), Health(), 3);
        }
        Assert.True(Health() < 100);
        Engine.Run(0.6f);
        Assert.All(scene.Roads, road => Assert.Equal(0, road.transform.childCount));
        Assert.Single(Composes(), c => c.activeSelf);
        // If another game has taken over, the dance is over: the shield is hidden and moving is
        // back on.
        if (!scene.DanceCompose.activeSelf)
        {
            Assert.False(scene.Shield.activeSelf);
            Assert.True(Move.MoveExcept);
        }
    }

    [Theory]
    [InlineData("Tower", 8.5f, 60.5f)]
    [InlineData("Dodge", 11.6f, 81.5f)]
    public void StandingInOneOfFourZones(string game, float until, float health)
    {
        // A tower's end heals 0.5 inside and costs 10 outside; a blast the other way round.
        // Health starts at 90, so that no heal is cut at the full 100.
        HealthBar.HealthMins(10);
        // Times below are measured from this start, so they hold whatever Time.time the scene
        // begins at.
        float start = Time.time;
        Choose(game);
        WalkTo(-1.5f, 3.56f);
        // Runs to 1.3 s after the start however long the walk took, by then exactly one zone is
        // visible.
        Engine.Run(start + 1.3f - Time.time);
        List<GameObject> zones = game == "Tower" ? scene.Towers : scene.Zones;
        Assert.Single(zones, z => z.GetComponent<SpriteRenderer>().color.a > 0);
        Engine.Run(start + until - Time.time);
        // 60.5 fits three costs of 10 and one heal (90 - 30 + 0.5). 81.5 fits one cost and three
        // heals (90 - 10 + 1.5).
        Assert.Equal(health, Health(), 3);
        Assert.Single(Composes(), c => c.activeSelf);
    }

    [Fact]
    public void WinningWhenAMiniGameEndsPastNinetySeconds()
    {
        Timer timer = scene.TimerObject.GetComponent<Timer>();
        timer.StartTime();
        // Sets the private elapsed time to 89.9 s, so the 2.4 s car race ends past 90.
        typeof(Timer).GetField("ATimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(timer, 89.9f);
        Choose("Car");
        Engine.Run(2.5f);
        Assert.True(scene.WinUI.activeSelf);
        Assert.True(scene.EndUI.activeSelf);
        // An idle car race costs 10, so 90 is shown. The bar itself is back at 100 after the win.
        Assert.Equal("90", scene.WinHealth.GetComponent<TextMeshProUGUI>().text);
        Assert.False(scene.Gu.activeSelf);
        Assert.False(scene.FightUI.activeSelf);
        Assert.Equal(100, Health());
        Assert.DoesNotContain(Composes(), c => c.activeSelf);
    }

    [Fact]
    public void GameOverAtNoHealth()
    {
        scene.PressStart();
        Choose("Tower");
        // 25 s in the tower game without moving drains all the health.
        Engine.Run(25);
        Assert.True(scene.End.activeSelf);
        Assert.True(scene.SmallEnd.activeSelf);
        Assert.DoesNotContain(Composes(), c => c.activeSelf);
        Assert.False(scene.Gu.activeSelf);
        // Back to 100, less the one step of Gu's drain that the same update still takes.
        Assert.InRange(Health(), 99.5f, 100);
    }

    [Fact]
    public void HealthBarHeightFollowsHealth()
    {
        // Taking 60 leaves 40, and after one step the bar must then be 120 high.
        HealthBar.HealthMins(60);
        Engine.Step();
        Assert.Equal(120, ((RectTransform)scene.HealthBarObject.transform).rect.height, 3);
    }

    [Fact]
    public void CameraFollowsAndZoomsWithTheWheel()
    {
        Camera camera = scene.MainCamera.GetComponent<Camera>();
        scene.Stick(0, -1);
        Engine.Run(1);
        scene.Stick(0, 0);
        Engine.Run(0.5f);
        Vector2 gap = (Vector2)scene.MainCamera.transform.position - (Vector2)scene.Hero.transform.position;
        Assert.Equal(0, gap.x, 2);
        // Half a second after stopping, the camera sits 0.5 above the hero.
        Assert.Equal(0.5f, gap.y, 2);

        foreach (float wheel in new[] { 1f, -1f })
        {
            Input.scrollWheel = wheel;
            // The wheel is read in that one step. A quarter second later the size is 3 after a
            // scroll up and 6 after a scroll down, and 2 s later it has eased back to between 4
            // and 4.7.
            Engine.Step();
            Engine.Run(0.25f);
            Assert.Equal(wheel > 0 ? 3 : 6, camera.orthographicSize, 3);
            Engine.Run(2);
            Assert.InRange(camera.orthographicSize, 4, 4.7f);
        }
    }

    [Fact]
    public void BallRollsOnXAndZWithTheJoystick()
    {
        scene.Stick(1, 0);
        Engine.Run(1);
        Vector3 ball = scene.Ball.transform.position;
        Assert.True(ball.x > 8);
        // The joystick's x drives the ball's x and its y drives z, while y stays at -3.
        Assert.Equal(0, ball.z);
        scene.Stick(0, 1);
        Engine.Run(1);
        Assert.True(scene.Ball.transform.position.z > 2);
        Assert.Equal(-3, scene.Ball.transform.position.y);
    }

    [Fact]
    public void HelloWorldPrintsWhenTheSceneStarts()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            new Scene();
        }
        finally
        {
            // Restored in finally, so a throw from Scene cannot leave later tests writing into the
            // StringWriter.
            Console.SetOut(console);
        }
        Assert.Contains("HelloWorld!!", output.ToString());
    }
}
