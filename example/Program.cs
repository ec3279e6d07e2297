// Does the engine's part for scene BOMB: builds its objects, runs frames and turns typed actions into the UI events.
using System;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Set anew each time Build runs; a reference kept across a reload still points at the old
    /// bomb.
    /// </summary>
    public static scrBombData bomb;
    public static TMP_Text timeText;

    public static void Main()
    {
        // The scene must be built before any action, since Act reads bomb and timeText straight
        // away.
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Act(line));
        }
    }

    public static void Load()
    {
        // LoadScene clears the object list and runs the builder registered under that name.
        SceneManager.builders["BOMB"] = Build;
        SceneManager.LoadScene("BOMB");
        // One frame gives each active script its Start and first Update, so the timer text is set
        // before the first action.
        Wait(1f / 64);
    }

    static void Build()
    {
        var bombObject = new GameObject();
        bomb = bombObject.AddComponent<scrBombData>();
        bomb.sound = bombObject.AddComponent<AudioSource>();
        bomb.bAnim1 = bombObject.AddComponent<Animator>();
        bomb.dLight = new GameObject();
        bomb.dLight.AddComponent<Light>();
        bomb.dLight.SetActive(false);
        bomb.explosion = new GameObject();
        bomb.explosion.AddComponent<scrBombGoOff>();
        bomb.explosion.SetActive(false);
        bomb.WireRemove = new GameObject();
        bomb.wireMat = new Material();
        bomb.colorSlide = Track();
        bomb.begSlide = Track();
        var timer = new GameObject().AddComponent<scrTimer>();
        timeText = new TMP_Text();
        // The timer's text field is private, so reflection sets it; if the field is renamed,
        // GetField gives null and SetValue throws.
        typeof(scrTimer).GetField("timeText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timer, timeText);
        timer.bomb = bombObject;
        timer.Explode = bomb.explosion;
        bomb.timerScript = timer;
        Console.WriteLine("Scene BOMB loaded");
    }

    // [0] the full end, [1] the zero end, [2] the handle, at zero.
    static Transform[] Track() => new[] { new Transform { position = new Vector3(1, 0, 0) }, new Transform(), new Transform() };

    // Frames of 1/64 s; while the explosion shows, its animation ends by setting boomed.
    static void Wait(float seconds)
    {
        // Runs seconds × 64 frames rounded up: wait 0.5 gives 32, wait 0.01 gives one, and zero or
        // less gives none.
        for (int i = 0; i < seconds * 64; i++)
        {
            if (bomb.explosion.activeSelf)
            {
                bomb.explosion.GetComponent<scrBombGoOff>().boomed = true;
            }
            SceneManager.Frame(1f / 64);
        }
    }

    public static string Act(string line)
    {
        var words = line.Split(' ');
        // The last word is the number; when it doesn't parse, as in cut or an empty line, value
        // stays 0.
        float.TryParse(words[^1], CultureInfo.InvariantCulture, out float value);
        switch (words[0])
        {
            // Placing the handle at x = value, between the zero end at 0 and the full end at 1,
            // sets the slider before the script reads it.
            case "color": bomb.colorSlide[2].position = new Vector3(value, 0, 0); bomb.ChangeColor(); break;
            case "beg": bomb.begSlide[2].position = new Vector3(value, 0, 0); bomb.ChangeBegness(); break;
            case "cut": bomb.Wire(); break;
            case "disco": bomb.DiscoMode(); break;
            case "nodisco": bomb.DisableDisco(); break;
            case "press": bomb.T(); break;
            case "wait": Wait(value); break;
            default: return "actions: color V, beg V (0..1), cut, disco, nodisco, press, wait S";
        }
        var light = bomb.dLight.activeSelf ? bomb.dLight.GetComponent<Light>().color.ToString() : "off";
        // The last part shows the explosion ahead of a stopped timer, and otherwise ticking.
        return $"{timeText.text} | wire {(bomb.WireRemove.activeSelf ? "there" : "cut")}, red {bomb.wireMat.GetColor("_Color").r} | music {(bomb.sound.isPlaying ? "on" : "off")} | light {light} | "
            + (bomb.explosion.activeSelf ? "EXPLOSION" : bomb.timerScript.StopTimer ? "stopped" : "ticking");
    }
}
