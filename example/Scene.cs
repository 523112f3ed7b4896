// Does the Unity editor's part: builds the game's scene in code, sets the scripts' public fields
// as the Inspector would, and presses the scene's buttons and its on-screen joystick.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Scene
{
    public GameObject MainCamera, Hero, HeroCar, Shield, SkillIcon, SkillSound, HealthBarObject, Gu, DashEffect;
    public GameObject TimerObject, Countdown, CountdownText, ToStart, EndUI, WinUI, WinHealth, FightUI, End, SmallEnd;
    public GameObject Page, Ring, CarCompose, RabbitCar, Goal, Spikes, DanceCompose, TowerCompose, DodgeCompose;
    public GameObject Book, BookUI, Ball, ArrowPrefab;
    public List<GameObject> Fruits, Roads, Towers, Zones;
    public Joystick Joystick;
    bool held;
    Vector2 pressedAt;

    public Scene()
    {
        Engine.Reset();
        VariableJoystick stick = MakeJoystick<VariableJoystick>();
        stick.joystickType = JoystickType.Floating;
        Joystick = stick;

        MainCamera = Make("Main Camera", 0, 0.5f);
        MainCamera.tag = "MainCamera";
        MainCamera.AddComponent<Camera>().orthographicSize = 4.5f;
        MainCamera.AddComponent<Rigidbody2D>();
        MainCamera.AddComponent<CameraSc>().FreeMove = true;

        SkillIcon = Make("SkillIcon", 0, 0, null, false);
        SkillSound = Make("SkillSE", 0, 0);
        SkillSound.AddComponent<AudioSource>();

        Hero = Make("最帅气的主角", 0, 0);
        Hero.tag = "Player";
        Hero.AddComponent<Rigidbody2D>();
        Hero.AddComponent<Animator>();
        Hero.AddComponent<SpriteRenderer>();
        Hero.AddComponent<AudioSource>();
        Box(Hero, 0.6f, 0.8f);
        Move move = Hero.AddComponent<Move>();
        move.joy = stick;
        move.SkillIcon = SkillIcon;
        move.SkillSE = SkillSound;
        HeroCar = Make("主角赛车", 0, 0, Hero, false);
        HeroCar.tag = "HeroCar";
        Box(HeroCar, 0.8f, 0.5f);
        Shield = Make("Shield", 0, 1, Hero, false);
        Box(Shield, 0.8f, 0.4f);
        Turn turn = Shield.AddComponent<Turn>();
        turn.Player = Hero;
        turn.joy = stick;

        Gu = Make("Gu", 0.42f, 3.18f);
        Gu.AddComponent<Rigidbody2D>();
        Gu.AddComponent<Animator>();
        Box(Gu, 0.8f, 0.8f);
        DashEffect = Make("Dfic", 0, 0, Gu, false);
        Ahead ahead = Gu.AddComponent<Ahead>();
        ahead.WalkSpeed = 1.2f;
        ahead.DashSpeed = 4;
        ahead.Dashing = true;
        ahead.Dfic = DashEffect;

        GameObject fruitBasket = Make("FSkillCollect", 0, 0);
        float[] fruitPlaces = { 2, 0, 3, -2, -2, -2, 4, 1.5f, -4, -1 };
        Fruits = Enumerable.Range(0, 5).Select(i => Make("SkillFruit" + i, fruitPlaces[2 * i], fruitPlaces[2 * i + 1], fruitBasket, i == 0)).ToList();
        foreach (GameObject fruit in Fruits)
        {
            Box(fruit, 0.5f, 0.5f);
            fruit.AddComponent<CollectSkill>().skillicon = SkillIcon;
        }
        Make("All", 0, 0).AddComponent<SkillControlor>().Skills = Fruits;

        Book = Make("Book", -3, 1.5f);
        Book.layer = LayerMask.NameToLayer("Item");
        Box(Book, 0.6f, 0.6f);
        BookUI = Make("BookUI", 0, 0, null, false);
        Book.AddComponent<Book>().BookUI = BookUI;

        EndUI = Make("EndUI", 0, 0, null, false);
        WinUI = Make("WinUI", 0, 0, null, false);
        WinHealth = Make("WinHeal", 0, 0, WinUI);
        WinHealth.AddComponent<TextMeshProUGUI>();
        FightUI = Make("FightUI", 0, 0);
        TimerObject = Make("Timer", 0, 0);
        TimerObject.AddComponent<TextMeshProUGUI>();
        Timer timer = TimerObject.AddComponent<Timer>();
        timer.FSkill = SkillIcon;
        timer.FSkillCollect = fruitBasket;
        timer.Gu = Gu;
        timer.EndUI = EndUI;
        timer.WinUi = WinUI;
        timer.WinHeal = WinHealth;
        timer.GuFic = Make("GuFic", 0, 0);
        timer.FightUI = FightUI;

        Countdown = Make("CountDown", 0, 0);
        CountdownText = Make("Timedown", 0, 0, Countdown, false);
        CountdownText.AddComponent<TextMeshProUGUI>();
        ToStart = Make("ToStart", 0, 0, null, false);
        CountDown countDown = Countdown.AddComponent<CountDown>();
        countDown.Timedown = CountdownText;
        countDown.ToStart = ToStart;
        countDown.Atimer = TimerObject;

        CarCompose = Make("CarCompose", 0, 1.9f, null, false);
        RabbitCar = Make("兔兔赛车", -3.64f, -2.18f, CarCompose);
        Box(RabbitCar, 0.8f, 0.5f);
        RabbitCar.AddComponent<RabbitDrive>();
        Goal = Make("Goal", 3, -2.18f, CarCompose);
        Box(Goal, 0.5f, 4);
        Goal goal = Goal.AddComponent<Goal>();
        goal.CarCompose = CarCompose;
        goal.Hero = Hero;
        goal.HeroCar = HeroCar;
        goal.Timerr = TimerObject;
        Spikes = Make("Spikes", 1, -2.5f, CarCompose);
        Box(Spikes, 0.5f, 0.5f);
        Spikes.AddComponent<SPI>().Goal = Goal;

        // Each road is turned so that its local down, where its arrows fall, points at (0.4, 2).
        ArrowPrefab = Make("箭头", 0, 0);
        Engine.scene.Remove(ArrowPrefab);
        Box(ArrowPrefab, 0.3f, 0.3f);
        ArrowPrefab.AddComponent<Arrow>();
        DanceCompose = Make("DanceCompose", 0, 0, null, false);
        float[] roadPlaces = { 0.4f, 5, 0, 3.4f, 2, -90, -2.6f, 2, 90, 0.4f, -1, 180 };
        Roads = Enumerable.Range(0, 4).Select(i => Make("Road" + i, roadPlaces[3 * i], roadPlaces[3 * i + 1], DanceCompose)).ToList();
        for (int i = 0; i < 4; i++)
        {
            Roads[i].transform.Rotate(0, 0, roadPlaces[3 * i + 2]);
            Roads[i].AddComponent<Road>().Arrow = ArrowPrefab;
        }
        Dance dance = DanceCompose.AddComponent<Dance>();
        dance.Roads = Roads;
        dance.Turnn = Shield;
        dance.Player = Hero;
        dance.Timerr = TimerObject;

        TowerCompose = Make("TowerCompose", 0, 0, null, false);
        Towers = Zones4<Tower>(TowerCompose);
        Towers.ForEach(t => t.GetComponent<Tower>().Timerr = TimerObject);
        DodgeCompose = Make("DodgeCompose", 0, 0, null, false);
        Zones = Zones4<Damage>(DodgeCompose);
        Zones.ForEach(z => z.GetComponent<Damage>().Timerr = TimerObject);

        Page = Make("Page", -2, 3);
        Page.AddComponent<SpriteRenderer>();
        Ring = Make("Ring", 0, 0, Page, false);
        SecondPart second = Page.AddComponent<SecondPart>();
        second.ring = Ring;
        second.Atimer = TimerObject;
        second.Player = Hero;
        second.CarCompose = CarCompose;
        second.HeroCar = HeroCar;
        second.RabbitCar = RabbitCar;
        second.DanceCompose = DanceCompose;
        second.DanceCollider = Shield;
        second.TowerCompose = TowerCompose;
        second.DodgeCompose = DodgeCompose;

        End = Make("End", 0, 0, null, false);
        SmallEnd = Make("SmallEnd", 0, 0, null, false);
        HealthBarObject = new GameObject("HealthBar", typeof(RectTransform), typeof(Image), typeof(AudioSource));
        HealthBarObject.tag = "HealthBar";
        ((RectTransform)HealthBarObject.transform).sizeDelta = new Vector2(30, 300);
        HealthBar bar = HealthBarObject.AddComponent<HealthBar>();
        bar.End = End;
        bar.SmallEnd = SmallEnd;
        bar.Gua = Gu;
        bar.HealthBarCompose = Make("HealthBarCompose", 0, 0);
        bar.Eggs = Make("Eggs", 0, 0);
        bar.Fixs = Make("Fixs", 0, 0);
        bar.Fixs2 = Make("Fixs2", 0, 0);
        bar.Compose1 = CarCompose;
        bar.Compose2 = DanceCompose;
        bar.Compose3 = TowerCompose;
        bar.Compose4 = DodgeCompose;

        Ball = Make("Ball", 6, -3);
        JoystickPlayerExample roller = Ball.AddComponent<JoystickPlayerExample>();
        roller.speed = 5;
        roller.variableJoystick = stick;
        roller.rb = Ball.AddComponent<Rigidbody>();

        Make("Hello", 0, 0).AddComponent<HelloWorld>();
        // The first frame: every script starts.
        Engine.Step();
    }

    /// <summary>
    /// An on-screen joystick over the left half of the screen, its ring 200 pixels wide.
    /// </summary>
    public static T MakeJoystick<T>() where T : Joystick
    {
        GameObject area = new GameObject("Joystick", typeof(RectTransform));
        area.transform.localPosition = new Vector3(Screen.width / 4f, Screen.height / 2f, 0);
        ((RectTransform)area.transform).sizeDelta = new Vector2(Screen.width / 2f, Screen.height);
        GameObject ring = new GameObject("Background", typeof(RectTransform));
        ring.transform.SetParent(area.transform, false);
        ((RectTransform)ring.transform).sizeDelta = new Vector2(200, 200);
        ((RectTransform)ring.transform).anchoredPosition = new Vector2(0, -160);
        T stick = area.AddComponent<T>();
        stick.background = (RectTransform)ring.transform;
        return stick;
    }

    // The start button.
    public void PressStart()
    {
        Countdown.GetComponent<CountDown>().Count(3);
    }

    // The book panel's close button.
    public void Close()
    {
        BookUI.SetActive(false);
        Hero.GetComponent<Move>().Fi();
    }

    /// <summary>
    /// Presses the joystick at its ring and drags it by x, y radii; 0, 0 lets it go.
    /// </summary>
    public void Stick(float x, float y)
    {
        PointerEventData pointer = new PointerEventData();
        if (x == 0 && y == 0)
        {
            if (held)
                Joystick.OnPointerUp(pointer);
            held = false;
            return;
        }
        if (!held)
        {
            pressedAt = pointer.position = Joystick.background.position;
            Joystick.OnPointerDown(pointer);
            held = true;
        }
        pointer.position = pressedAt + new Vector2(x, y) * (Joystick.background.rect.width / 2);
        Joystick.OnDrag(pointer);
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.SetParent(parent?.transform, false);
        made.transform.localPosition = new Vector3(x, y, 0);
        made.SetActive(active);
        return made;
    }

    static void Box(GameObject owner, float width, float height)
    {
        owner.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    // Four towers or blast zones around (0.66, 3.56), where the second part places the hero.
    static List<GameObject> Zones4<T>(GameObject compose) where T : Component
    {
        float[] places = { -1.5f, 3.56f, 2.8f, 3.56f, 0.66f, 5.7f, 0.66f, 1.4f };
        List<GameObject> zones = Enumerable.Range(0, 4).Select(i => Make(compose.name + i, places[2 * i], places[2 * i + 1], compose)).ToList();
        foreach (GameObject zone in zones)
        {
            zone.AddComponent<SpriteRenderer>();
            Box(zone, 1.2f, 1.2f);
            zone.AddComponent<T>();
        }
        compose.AddComponent<TowerControllor>().Ts = zones;
        return zones;
    }
}
