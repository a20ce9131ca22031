using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the game as a player would: the main menu, the intro, six customers over two days, the
/// final monologue and its ending, back to the menu and Exit. The fourth drink gets the wrong
/// topping on purpose.
/// </summary>
public static class Program
{
    private static string _shownScene;

    public static int Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenuScene");
        Wait("MainMenuScene");
        SFXButtonController play = Player.Get<SFXButtonController>("Play");
        play.PlayHover();
        play.PlayClick();
        Player.Get<MainMenuController>("MainMenu").Play();
        Wait("Intro");
        Monologue();
        Wait("DaySwitcher");
        Console.WriteLine(Player.Text("Caption"));
        for (int customer = 0; customer < 6; customer++)
        {
            Wait("OrderScene");
            Wait(() => Engine.Find("Dialogue") != null, "the dialogue");
            OrderReceptionManager reception = Player.Get<OrderReceptionManager>("Reception");
            Talk(reception.ShowDialogue);
            Next("BubbleScene");
            Console.WriteLine(Player.Text("Recipe"));
            string[] order = Player.Text("Recipe").Split('\n').Select(line => line.Substring(line.IndexOf(": ") + 2)).ToArray();
            if (customer == 3)
            {
                order[3] = Scenes.Toppings.First(topping => topping != order[3]);
            }
            Player.Click("Stove button");
            Player.Click("Spoon");
            Player.Click(order[0]);
            Player.Aim("Pot");
            Engine.Press(0);
            Engine.Run(1.2f);
            Engine.Release(0);
            Engine.Step();
            Player.Click("Glass");
            Next("BaseScene");
            Player.Click(order[1]);
            Player.Drag("Glass", Engine.Find(order[1]).transform.position + new Vector3(0, -1.5f, 0));
            Wait(() => Engine.Find("Next") != null, "a full glass");
            Player.Click(order[1]);
            Next("ExtraScene");
            Player.Drag(order[2], Engine.Find("Cup").transform.position);
            Next("ToppingScene");
            Player.Click(order[3]);
            Player.Drag("Knife", Engine.Find("Board").transform.position);
            Console.WriteLine(GlassSingleton.Instance.GetContents());
            Next("PayScene");
            Talk(Player.Get<PayController>("Pay").ShowDialogue);
            Console.WriteLine("Score: " + Order.Instance.completeCount + " of " + Order.Instance.orderIndex);
            Player.Get<PayController>("Pay").SwitchWithFade();
            Wait(() => Engine.Scene != "PayScene", "the next scene");
            if (Engine.Scene == "DaySwitcher")
            {
                Wait("DaySwitcher");
                Console.WriteLine(Player.Text("Caption"));
            }
        }
        Wait("FinalMonologue");
        Monologue();
        Wait(() => Engine.Scene.EndsWith("End"), "the ending");
        Wait(Engine.Scene);
        Console.WriteLine(Player.Text("Caption"));
        Player.Get<SceneSwitcher>("Back").Switch();
        Wait("MainMenuScene");
        Player.Get<MainMenuController>("MainMenu").Exit();
        return Engine.HasQuit ? 0 : 1;
    }

    private static void Monologue()
    {
        Monologue monologue = Player.Get<Monologue>("Monologue");
        foreach (string line in monologue.DialogueLines)
        {
            Console.WriteLine(Player.Text("Line"));
            monologue.ToNextLine();
            Engine.Run(2.5f);
        }
    }

    /// <summary>
    /// Reads each line and clicks on, until the Next button shows.
    /// </summary>
    private static void Talk(Action click)
    {
        while (Engine.Find("Next") == null)
        {
            Console.WriteLine(Player.Text("Name") + ": " + Player.Text("Line"));
            click();
        }
    }

    private static void Next(string scene)
    {
        Wait(() => Engine.Find("Next") != null, "the Next button");
        Player.Get<SceneSwitcher>("Next").Switch();
        Wait(scene);
    }

    private static void Wait(string scene)
    {
        Wait(() => Engine.Scene == scene, scene);
        if (_shownScene != scene)
        {
            Console.WriteLine("== " + (_shownScene = scene) + " ==");
        }
    }

    private static void Wait(Func<bool> done, string what)
    {
        if (!Player.Until(done))
        {
            Console.WriteLine("Gave up waiting for " + what + " in " + Engine.Scene + ".");
            Environment.Exit(1);
        }
    }
}
