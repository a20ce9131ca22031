/*
 * Plays the whole game in one run, with Player reading texts and clicking and Engine stepping
 * frames, and prints scene headers, dialogue, recipes, glass contents and scores to the console.
 * Main prints the message of a TimeoutException from any wait, lets other exceptions through, and
 * returns 0 only if Engine.HasQuit is set at the end.
 */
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
    public static int Main()
    {
        try
        {
            Play();
        }
        catch (TimeoutException e)
        {
            Console.WriteLine(e.Message);
        }
        return Engine.HasQuit ? 0 : 1;
    }

    private static void Play()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenuScene");
        Player.Wait("MainMenuScene");
        SFXButtonController play = Player.Get<SFXButtonController>("Play");
        play.PlayHover();
        play.PlayClick();
        Player.Get<MainMenuController>("MainMenu").Play();
        Player.Wait("Intro");
        Monologue();
        for (int customer = 0; customer < 6; customer++)
        {
            // Waits until the scene has left Intro or the last PayScene, then branches on whether
            // the new scene is DaySwitcher.
            Player.Wait(() => Engine.Scene != "Intro" && Engine.Scene != "PayScene", "the next scene");
            if (Engine.Scene == "DaySwitcher")
            {
                Player.Wait("DaySwitcher");
                Console.WriteLine(Player.Text("Caption"));
            }
            Player.TakeOrder();
            string[] order = Player.ReadRecipe();
            if (customer == 3)
            {
                // Toppings has two entries, so this picks the other one: a recipe asking for Kiwi
                // is made with Lemon.
                order[3] = Scenes.Toppings.First(topping => topping != order[3]);
            }
            Player.MakeDrink(order);
            Console.WriteLine(GlassSingleton.Instance.GetContents());
            PayController pay = Player.Get<PayController>("Pay");
            Player.Talk(pay.ShowDialogue);
            Console.WriteLine("Score: " + Order.Instance.completeCount + " of " + Order.Instance.orderIndex);
            pay.SwitchWithFade();
        }
        Player.Wait("DaySwitcher");
        Console.WriteLine(Player.Text("Caption"));
        Player.Wait("FinalMonologue");
        Monologue();
        // Either GoodEnd or BadEnd matches; the second wait only prints the header for whichever
        // one loaded.
        Player.Wait(() => Engine.Scene.EndsWith("End"), "the ending");
        Player.Wait(Engine.Scene);
        Console.WriteLine(Player.Text("Caption"));
        Player.Get<SceneSwitcher>("Back").Switch();
        Player.Wait("MainMenuScene");
        Player.Get<MainMenuController>("MainMenu").Exit();
    }

    private static void Monologue()
    {
        Monologue monologue = Player.Get<Monologue>("Monologue");
        foreach (string line in monologue.DialogueLines)
        {
            Console.WriteLine(Player.Text("Line"));
            monologue.ToNextLine();
            // Each line gets 2.5 seconds, which is 125 steps of 0.02, before the next one is read.
            Engine.Run(2.5f);
        }
    }
}
