using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A player's hands and eyes: the mouse aimed at a scene's objects, what a text shows, and frames
/// until something happens.
/// </summary>
public static class Player
{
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
    /// Steps frames until done holds, for at most a minute of game time; tells whether it came.
    /// </summary>
    public static bool Until(Func<bool> done)
    {
        for (int frame = 0; frame < 3000 && !done(); frame++)
        {
            Engine.Step();
        }
        return done();
    }
}
