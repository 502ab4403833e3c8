// Does Unity's part for the scripts in src/: builds the scenes and the story's State assets, sets
// the [SerializeField] fields, calls AdventureGame.Start and turns a typed number into a click.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the adventure as a console loop. Main records the opening scene, then passes each typed
/// line to Play, which clicks the numbered button, rebuilds the scene's objects when the active
/// scene name differs from the one last built, and prints the labelled texts and the visible
/// buttons. BuildScene refills the shared texts and buttons lists that Play reads, so button
/// numbers follow the order of the AddButton calls. Scene changes arrive through
/// SceneManager.LoadScene, and Play picks up a change on the same call that caused it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Scene name given to the opening's loader; BuildScene builds the game's objects for any scene
    /// name other than "opening".
    /// </summary>
    const string GameScene = "game";
    static readonly List<(string label, Text text)> texts = new();
    static readonly List<Button> buttons = new();
    /// <summary>
    /// Name of the scene the lists were built for; it starts null, so the first Play builds
    /// whatever scene is active.
    /// </summary>
    static string shownScene;

    static void Main()
    {
        SceneManager.LoadScene("opening");
        // Starting with an empty line shows the first screen without clicking anything; the loop
        // ends when ReadLine returns null at end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            Console.WriteLine(Play(line));
        }
    }

    /// <summary>
    /// Clicks the shown button whose number is typed, builds the scene loaded since, if any, and
    /// returns the screen.
    /// </summary>
    public static string Play(string line)
    {
        // Numbers count from 1 over every button, hidden ones included: with three buttons and the
        // second hidden, "2" does nothing and "3" clicks the third. Text that isn't a number is
        // ignored.
        if (int.TryParse(line, out int number) && number >= 1 && number <= buttons.Count
            && buttons[number - 1].gameObject.activeSelf)
        {
            buttons[number - 1].onClick.Invoke();
        }
        // Checked after the click, so a listener that loads a scene has that scene shown in this
        // same call.
        if (SceneManager.GetActiveScene().name != shownScene)
        {
            BuildScene(SceneManager.GetActiveScene().name);
        }
        StringBuilder screen = new StringBuilder();
        foreach ((string label, Text text) in texts)
        {
            screen.AppendLine(label + text.text);
        }
        // Hidden buttons are skipped but keep their number, so the shown numbers can have gaps.
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].gameObject.activeSelf)
            {
                screen.AppendLine($"{i + 1}. {buttons[i].GetComponentInChildren<Text>().text}");
            }
        }
        return screen.ToString();
    }

    static void BuildScene(string sceneName)
    {
        shownScene = sceneName;
        // Clearing the lists drops the previous scene's objects from the screen before the new
        // ones are added.
        texts.Clear();
        buttons.Clear();
        if (sceneName == "opening")
        {
            AddText("").text = "Приключение в замке";
            // The loader gets GameScene as its scene name before the Play button is wired to its
            // LoadScene.
            SceneLoader loader = new GameObject().AddComponent<SceneLoader>();
            Set(loader, "sceneName", GameScene);
            Button play = AddButton();
            play.GetComponentInChildren<Text>().text = "Играть";
            play.onClick.AddListener(loader.LoadScene);
            return;
        }

        // Every entry into the game scene builds new states, a new Gamer and a new AdventureGame.
        // goAway gets no fields here, and oops gets only a story text.
        State start = ScriptableObject.CreateInstance<State>();
        State market = ScriptableObject.CreateInstance<State>();
        State tower = ScriptableObject.CreateInstance<State>();
        State oops = ScriptableObject.CreateInstance<State>();
        State goAway = ScriptableObject.CreateInstance<State>();
        Set(start, "storyText", "Вы у ворот замка.");
        Set(start, "nextStates", new[] { market, tower, goAway });
        Set(start, "answerTexts", new[] { "На рынок", "В башню", "Уйти" });
        Set(market, "storyText", "На рынке вы потратили всё золото, зато вас запомнили.");
        Set(market, "nextStates", new[] { start, tower });
        Set(market, "answerTexts", new[] { "К воротам", "В башню" });
        Set(market, "deltaReputation", 2);
        Set(market, "deltaMoney", -20);
        Set(market, "costGold", 1);
        Set(tower, "storyText", "Стражник пускает в башню лишь того, у кого есть золото.");
        Set(tower, "nextStates", new[] { start });
        Set(tower, "answerTexts", new[] { "К воротам" });
        Set(tower, "costGold", 1);
        Set(oops, "storyText", "На это у вас не хватает сил.");

        // Both the start fields and the Set call receive 1, 5 and 3, which the tests expect on the
        // first screen.
        Gamer gamer = new GameObject().AddComponent<Gamer>();
        gamer.startReputation = 1;
        gamer.startGold = 5;
        gamer.startMagic = 3;
        gamer.Set(1, 5, 3);
        AdventureGame game = new GameObject().AddComponent<AdventureGame>();
        Set(game, "startingState", start);
        Set(game, "oops", oops);
        Set(game, "goAway", goAway);
        Set(game, "gamer", gamer);
        // The AddText order fixes the screen order: story first, then reputation, gold and magic,
        // each printed after its label. The three buttons follow as 1 to 3.
        Set(game, "textComponent1", AddText(""));
        Set(game, "reputation", AddText("Репутация: "));
        Set(game, "gold", AddText("Золото: "));
        Set(game, "magic", AddText("Магия: "));
        Set(game, "firstButton", AddButton());
        Set(game, "secondButton", AddButton());
        Set(game, "thirdButton", AddButton());
        // Start is non-public, so it is found by reflection. It runs last, after every field above
        // is set.
        typeof(AdventureGame).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, null);
    }

    /// <summary>
    /// Sets a serialized field by its name, as Unity's loader does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // These flags find only non-public instance fields. For a public or misspelled name,
        // GetField returns null and SetValue throws.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    /// <summary>
    /// Pairs a new Text with the fixed label printed before its changing content.
    /// </summary>
    static Text AddText(string label)
    {
        Text text = new GameObject().AddComponent<Text>();
        texts.Add((label, text));
        return text;
    }

    /// <summary>
    /// The button's label Text sits on the button's own GameObject.
    /// </summary>
    static Button AddButton()
    {
        Button button = new GameObject().AddComponent<Button>();
        button.gameObject.AddComponent<Text>();
        buttons.Add(button);
        return button;
    }
}
