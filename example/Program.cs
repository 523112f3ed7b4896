// Plays the scene of Scene.cs from commands typed one a line, and after each prints what the
// screen shows. The commands are listed in the README.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

Scene scene = new Scene();
Console.WriteLine(Shows(scene));
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "start": scene.PressStart(); break;
            case "close": scene.Close(); break;
            case "stick": scene.Stick(Number(1), Number(2)); break;
            case "space": Input.keysDown.Add(KeyCode.Space); Engine.Step(); break;
            case "tap": Input.touches.Add(new Touch { position = new Vector2(Number(1), Number(2)) }); Engine.Step(); break;
            case "scroll": Input.scrollWheel = Number(1); Engine.Step(); break;
            case "wait": Engine.Run(Number(1)); break;
            default: throw new FormatException("unknown command " + words[0]);
        }
        Console.WriteLine(Shows(scene));
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
    }
}

static string Shows(Scene s)
{
    string Shown(GameObject g) => g.activeInHierarchy ? "yes" : "no";
    string[] games = { "car", "dance", "tower", "dodge" };
    GameObject[] composes = { s.CarCompose, s.DanceCompose, s.TowerCompose, s.DodgeCompose };
    string game = games.Where((name, i) => composes[i].activeSelf).FirstOrDefault() ?? "none";
    return FormattableString.Invariant(
        $"t={Time.time:0.00} health={s.HealthBarObject.GetComponent<HealthBar>().CurHealth:0.#} countdown={(s.CountdownText.activeInHierarchy ? s.CountdownText.GetComponent<TextMeshProUGUI>().text : "-")} ") +
        $"timer={s.TimerObject.GetComponent<TextMeshProUGUI>().text} hero={(Vector2)s.Hero.transform.position} gu={(Vector2)s.Gu.transform.position} " +
        $"ball={s.Ball.transform.position} camera={Camera.main.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture)} game={game} " +
        $"book={Shown(s.BookUI)} skill={Shown(s.SkillIcon)} win={Shown(s.WinUI)} end={Shown(s.End)}";
}
