/*
 * Plays a Unity scene from console lines, one frame per line: Main opens the menu, applies each
 * line's command (type, click, key or axis), calls Start on scripts not yet started and Update on
 * all, switches scene if one was asked for, then prints the screen. The scene lives in
 * SceneManager.Objects and the keys and axes in Input, both shared with the engine stub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scenes, runs one frame a console line and prints the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Scripts whose Start has already run. Open clears it, so every script in a new scene starts
    /// again.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new();
    static MenuScript menu;
    static SimulationScript simulation;
    static Camera camera;

    public static void Main()
    {
        Open("Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Input lasts one frame only, so a key sent on one line is not seen on the next.
            Input.Keys.Clear();
            Input.Axes.Clear();
            // Text after the first space. With no space, IndexOf gives -1 and rest is the whole
            // line. An empty line matches no case and so just runs one frame.
            string rest = line.Substring(line.IndexOf(' ') + 1);
            switch (line.Split(' ')[0])
            {
                case "type":
                    menu?.pathTxt.text = rest;
                    break;
                case "click":
                    Run(SceneManager.Objects.FirstOrDefault(o => o.name == rest)?.GetComponent<Button>().onClick, "Invoke");
                    break;
                case "key":
                    Input.Keys.Add(rest);
                    break;
                case "axis":
                    // Axis names can hold spaces, so the value follows the last space: under a
                    // comma culture, "Mouse ScrollWheel 1,5" sets "Mouse ScrollWheel" to 1.5,
                    // because float.Parse uses the current culture.
                    int space = rest.LastIndexOf(' ');
                    Input.Axes[rest.Remove(space)] = float.Parse(rest.Substring(space + 1));
                    break;
            }
            // The list is built before any script runs, so objects made during Start or Update
            // join on the next frame, where they get Start before Update.
            List<MonoBehaviour> scripts = SceneManager.Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            scripts.Where(started.Add).ToList().ForEach(script => Run(script, "Start"));
            scripts.ForEach(script => Run(script, "Update"));
            // The scene changes only after every Update, so the frame that asks for it already
            // prints the new scene.
            if (SceneManager.Requested != null)
            {
                Open(SceneManager.Requested);
            }
            Print();
        }
    }

    // Calls the method, public or not, and prints what it throws, as Unity does.
    static void Run(object target, string method)
    {
        try
        {
            ((Action)Delegate.CreateDelegate(typeof(Action), target, method))();
        }
        catch (Exception e)
        {
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }
    }

    static void Open(string scene)
    {
        Console.WriteLine("scene: " + scene);
        SceneManager.Requested = null;
        SceneManager.Objects.Clear();
        started.Clear();
        menu = scene == "Menu" ? Add<MenuScript>("Menu") : null;
        if (menu != null)
        {
            menu.pathTxt = Add<InputField>("pathTxt");
            menu.loadBtn = Add<Button>("loadBtn");
            menu.simulateBtn = Add<Button>("simulateBtn");
            return;
        }
        camera = Add<Camera>("Main Camera");
        camera.orthographicSize = 5;
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.AddComponent<CameraControl>();
        SimulationUI ui = Add<SimulationUI>("UI");
        ui.reloadBtn = Add<Button>("reloadBtn");
        ui.backBtn = Add<Button>("backBtn");
        simulation = Add<SimulationScript>("Simulation");
        simulation.particlePrefab = new GameObject("Particle");
        // A prefab is an asset, not an object of the scene.
        SceneManager.Objects.Remove(simulation.particlePrefab);
        simulation.nextFrameBtn = Add<Button>("nextFrameBtn");
        simulation.prevFrameBtn = Add<Button>("prevFrameBtn");
        simulation.playpauseBtn = Add<Button>("playpauseBtn");
        // The button gets its own Image before the child icon, so GetComponentsInChildren in Print
        // lists the button's first and index 1 is the icon.
        simulation.playpauseBtn.gameObject.AddComponent<Image>();
        simulation.timerTxt = Add<Text>("timerTxt");
        simulation.playSprite = new Sprite { name = "play" };
        simulation.pauseSprite = new Sprite { name = "pause" };
        Image icon = Add<Image>("icon");
        icon.sprite = simulation.pauseSprite;
        simulation.playpauseBtn.gameObject.children.Add(icon.gameObject);
    }

    /// <summary>
    /// The GameObject constructor adds the object to SceneManager.Objects, so each object made here
    /// is part of the scene.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static void Print()
    {
        if (menu != null)
        {
            Console.WriteLine("path: " + menu.pathTxt.text);
            return;
        }
        // Only clones of the prefab end in (Clone). They print in the order they were made.
        foreach (GameObject particle in SceneManager.Objects.Where(o => o.name.EndsWith("(Clone)")))
        {
            Console.WriteLine($"particle {particle.transform.position} scale {particle.transform.localScale}");
        }
        Console.WriteLine($"timer {simulation.timerTxt.text} icon {simulation.playpauseBtn.GetComponentsInChildren<Image>()[1].sprite.name} camera {camera.transform.position} size {camera.orthographicSize}");
    }
}
