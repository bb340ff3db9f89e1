// The example: plays Unity's part for the game. It builds the four scenes of the build's list,
// steps frames and hands typed lines to the scripts as held keys or as messages.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static readonly string[] attacks = { "Punch", "Kick", "Special", "DuckPunch", "DuckKick", "DuckSpecial" };
    static readonly HashSet<string> fired = new();

    public static void Main()
    {
        bool running = true;
        Application.quitting += () => running = false;
        Open();
        for (string line; running && (line = Console.ReadLine()) != null;)
        {
            Play(line);
            Console.WriteLine(Show());
        }
    }

    // Hands the scene builder to the engine and loads the intro, scene 0.
    public static void Open()
    {
        Engine.BuildScene = Build;
        SceneManager.LoadScene(0);
    }

    // "Object Method [number]" clicks a button, then runs a frame; other lines hold keys for 50 frames.
    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var target = words.Length > 1 ? GameObject.Find(words[0]) : null;
        if (target != null)
        {
            // A button's click, as Unity's UI events, reaches public methods alone.
            foreach (var behaviour in target.GetComponents<MonoBehaviour>())
            {
                behaviour.GetType().GetMethod(words[1])?.Invoke(behaviour, words.Length > 2 ? [int.Parse(words[2])] : null);
            }
            words = [];
        }
        for (int i = 0; i < (target != null ? 1 : 50); i++)
        {
            Engine.Step(words);
            // The animator consumes the attack triggers that the scripts set.
            var animator = Object.FindObjectOfType<Animator>();
            foreach (var attack in attacks.Where(a => animator != null && animator.GetBool(a)))
            {
                fired.Add(attack);
                animator.ResetTrigger(attack);
            }
        }
    }

    // What a player sees after each line.
    static string Show()
    {
        var data = DataManager.instance;
        var shown = $"scene {SceneManager.GetActiveScene().buildIndex} P1 {data.currentCharacter1} P2 {data.currentCharacter2} map {data.currentMap}";
        var image = Object.FindObjectOfType<Image>();
        var ui = Object.FindObjectOfType<battleUI>();
        var animator = Object.FindObjectOfType<Animator>();
        if (image != null)
        {
            shown += $" {image.gameObject.name} {image.sprite?.name ?? "none"}";
        }
        if (ui != null)
        {
            shown += $" timer {ui.countdowndisplay.text} replay {(ui.replaySet.activeSelf ? "shown" : "hidden")}"
                + $" speed {Object.FindObjectOfType<Rigidbody2D>().velocity.x}"
                + (animator.GetBool("isWalking") ? " walking" : "") + (animator.GetFloat("Reverse") < 0 ? " reverse" : "")
                + (animator.GetBool("isDuck") ? " duck" : "") + " triggers" + string.Concat(attacks.Where(fired.Contains).Select(a => " " + a));
        }
        fired.Clear();
        return shown;
    }

    // The scenes, as the build's list orders them: intro 0, select 1, select 2, battle 3.
    static void Build(int index)
    {
        new GameObject("Menu").AddComponent<SceneChange>();
        if (index == 0)
        {
            new GameObject("DataManager").AddComponent<DataManager>();
        }
        else if (index == 1)
        {
            Portrait<SelP1>("P1Portrait");
            foreach (var character in Enum.GetValues<Character>())
            {
                new GameObject(character.ToString()).AddComponent<SelectChar>().character = character;
            }
        }
        else if (index == 2)
        {
            Portrait<Selp2>("P2Portrait");
            foreach (var map in Enum.GetValues<Map>())
            {
                new GameObject(map.ToString()).AddComponent<SelectMap>().map = map;
            }
        }
        else
        {
            var fighter = new GameObject("Fighter");
            fighter.AddComponent<Rigidbody2D>();
            fighter.AddComponent<Movement>().maxSpeed = 5;
            new GameObject("Body").AddComponent<Animator>().transform.SetParent(fighter.transform);
            fighter.AddComponent<Scorpion>();
            fighter.AddComponent<CharStatus>();
            var ui = new GameObject("BattleUI").AddComponent<battleUI>();
            ui.countdowntimer = 60;
            ui.p1health = ui.p2health = 10;
            ui.countdowndisplay = new GameObject("Timer").AddComponent<Text>();
            ui.replaySet = new GameObject("ReplaySet");
        }
    }

    // A portrait whose picker gets blank placeholder sprites in the order of DataManager's keys.
    static void Portrait<T>(string name) where T : Component, new()
    {
        var portrait = new GameObject(name);
        portrait.AddComponent<Image>();
        var pick = portrait.AddComponent<T>();
        string[] fighters = { "Scorpion", "SubZero", "Sonya", "Kano" };
        for (int i = 0; i < fighters.Length; i++)
        {
            typeof(T).GetField("change_img" + (i + 1)).SetValue(pick, new Sprite { name = fighters[i] });
        }
    }
}
