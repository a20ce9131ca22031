using System;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// A player's hands and eyes: the mouse aimed at a scene's objects, what a text shows, frames until
/// something happens, and the steps of one order.
/// </summary>
public static class Player
{
    private static string _shownScene;

    public static T Get<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<TextMeshProUGUI>(name).text;
    }

    public static void Aim(string name)
    {
        Vector3 position = Engine.Find(name).transform.position;
        Engine.MoveMouse(position.x, position.y);
    }

    public static void Click(string name)
    {
        Aim(name);
        Engine.Press(0);
        Engine.Step();
        Engine.Release(0);
        Engine.Step();
    }

    public static void Drag(string name, Vector3 to)
    {
        Aim(name);
        Engine.Press(0);
        Engine.Step();
        Engine.MoveMouse(to.x, to.y);
        Engine.Run(0.1f);
        Engine.Release(0);
        Engine.Step();
    }

    /// <summary>
    /// Steps frames until done holds, for at most a minute of game time.
    /// </summary>
    public static void Wait(Func<bool> done, string what)
    {
        for (int frame = 0; frame < 3000 && !done(); frame++)
        {
            Engine.Step();
        }
        if (!done())
        {
            throw new TimeoutException("Gave up waiting for " + what + " in " + Engine.Scene + ".");
        }
    }

    public static void Wait(string scene)
    {
        Wait(() => Engine.Scene == scene, scene);
        if (_shownScene != scene)
        {
            Console.WriteLine("== " + (_shownScene = scene) + " ==");
        }
    }

    /// <summary>
    /// Reads each line and clicks on, until the Next button shows.
    /// </summary>
    public static void Talk(Action click)
    {
        while (Engine.Find("Next") == null)
        {
            Console.WriteLine(Text("Name") + ": " + Text("Line"));
            click();
        }
    }

    public static void Next(string scene)
    {
        Wait(() => Engine.Find("Next") != null, "the Next button");
        Get<SceneSwitcher>("Next").Switch();
        Wait(scene);
    }

    /// <summary>
    /// Takes the customer's order, once they have come in, and goes on to the bubbles.
    /// </summary>
    public static void TakeOrder()
    {
        Wait("OrderScene");
        Wait(() => Engine.Find("Dialogue") != null, "the dialogue");
        Talk(Get<OrderReceptionManager>("Reception").ShowDialogue);
        Next("BubbleScene");
        Console.WriteLine(Text("Recipe"));
    }

    /// <summary>
    /// The recipe note's four parts: bubbles, base, extra and topping.
    /// </summary>
    public static string[] ReadRecipe()
    {
        return Text("Recipe").Split('\n').Select(line => line.Substring(line.IndexOf(": ") + 2)).ToArray();
    }

    /// <summary>
    /// Makes the drink at the four stations, from the bubbles on, and goes on to pay.
    /// </summary>
    public static void MakeDrink(string[] order)
    {
        Click("Stove button");
        Click("Spoon");
        Click(order[0]);
        Aim("Pot");
        Engine.Press(0);
        Engine.Run(1.2f);
        Engine.Release(0);
        Engine.Step();
        Click("Glass");
        Next("BaseScene");
        Click(order[1]);
        Drag("Glass", Engine.Find(order[1]).transform.position + new Vector3(0, -1.5f, 0));
        Wait(() => Engine.Find("Next") != null, "a full glass");
        Click(order[1]);
        Next("ExtraScene");
        Drag(order[2], Engine.Find("Cup").transform.position);
        Next("ToppingScene");
        Click(order[3]);
        Drag("Knife", Engine.Find("Board").transform.position);
        Next("PayScene");
    }
}
