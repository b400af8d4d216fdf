// The start: the engine's part for the main menu. It builds the menu scene, runs its frames and
// takes button clicks as typed commands (see README.md). The tests build the scene with it too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuScene
{
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    const string activeAtOpen = " Mainmenu_panel soundonimg buybutton removeadsbtn unlockalllevelsbtn1 unlockalllevelsbtn2 unlockallcars1 unlockallcars2 unlockcars_levelsbtn ";

    public MM_Manager menu;
    public List<GameObject> objects = new List<GameObject>();

    /// <summary>
    /// Builds the scene, opens the menu (its Start) and runs the first frame.
    /// </summary>
    public MenuScene()
    {
        menu = new GameObject("MM_Manager").AddComponent<MM_Manager>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("Purchaser").AddComponent<Purchaser>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        foreach (FieldInfo field in typeof(MM_Manager).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(menu, Add(field.Name));
            }
            else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Slider))
            {
                field.SetValue(menu, new GameObject(field.Name).AddComponent(field.FieldType));
            }
        }
        menu.CarNames = new GameObject[5];
        menu.Bikes = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            menu.CarNames[i] = Add("CarNames[" + i + "]");
            menu.Bikes[i] = Add("Bikes[" + i + "]");
        }
        menu.Levels = new GameObject[30];
        for (int i = 0; i < 30; i++)
        {
            menu.Levels[i] = new GameObject("level " + (i + 1));
            menu.Levels[i].transform.SetParent(menu.levelsObject.transform);
            menu.Levels[i].AddComponent<Button>().interactable = false;
        }
        typeof(MM_Manager).GetMethod("Start", Private).Invoke(menu, null);
        Frame();
    }

    GameObject Add(string name)
    {
        GameObject scene_object = new GameObject(name);
        scene_object.SetActive(activeAtOpen.Contains(" " + name + " "));
        objects.Add(scene_object);
        return scene_object;
    }

    /// <summary>
    /// One frame of 1/60 s: game time advances by it times Time.timeScale, then Update runs, then
    /// the Invokes that fall due. A key is down for one frame.
    /// </summary>
    public void Frame()
    {
        Time.time += Time.timeScale / 60f;
        typeof(MM_Manager).GetMethod("Update", Private).Invoke(menu, null);
        menu.RunDueInvokes();
        Input.keyDown = KeyCode.None;
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// A click on MM_Manager's public METHOD with its ARG, or select NAME, escape or wait SECONDS;
    /// then one frame. Returns false, running nothing, for an unknown command.
    /// </summary>
    public bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : null;
        MethodInfo method = typeof(MM_Manager).GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        GameObject clicked = objects.Find(scene_object => scene_object.name == arg);
        float seconds;
        if (words[0] == "select" && clicked != null)
        {
            EventSystem.current.currentSelectedGameObject = clicked;
        }
        else if (words[0] == "escape")
        {
            Input.keyDown = KeyCode.Escape;
        }
        else if (words[0] == "wait" && float.TryParse(arg, out seconds))
        {
            Wait(seconds);
        }
        else if (method != null && method.GetParameters().Length == (arg == null ? 0 : 1))
        {
            method.Invoke(menu, arg == null ? null : new object[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType) });
        }
        else
        {
            return false;
        }
        Frame();
        return true;
    }

    public string State()
    {
        string state = "active:";
        foreach (GameObject scene_object in objects)
        {
            if (scene_object.activeSelf)
            {
                state += " " + scene_object.name;
            }
        }
        state += " | coins " + menu.coins.text + " | coinsmenu " + menu.coinsmenu.text + " | totalstars " + menu.totalstars.text + " | vehicleprice " + menu.vehicleprice.text;
        state += " | speed " + menu.speedslider.value + " handling " + menu.handlerslider.value + " brakes " + menu.brakesslider.value + " | levels";
        for (int i = 0; i < 30; i++)
        {
            if (menu.Levels[i].GetComponent<Button>().interactable)
            {
                state += " " + (i + 1);
            }
        }
        return state + " | pause " + AudioListener.pause + " | timeScale " + Time.timeScale;
    }

    /// <summary>
    /// Reads the prefs, opens the menu and takes commands until the input ends, the game quits or a
    /// level loads; then saves the prefs.
    /// </summary>
    public static void Run(string prefsFile, TextReader input)
    {
        PlayerPrefs.Load(prefsFile);
        MenuScene scene = new MenuScene();
        Console.WriteLine(scene.State());
        string line;
        while (!Application.quitting && Application.levelToLoad < 0 && (line = input.ReadLine()) != null)
        {
            try
            {
                if (!scene.Command(line))
                {
                    Console.WriteLine("Unknown command: " + line);
                }
            }
            catch (Exception e)
            {
                // As the engine does, an error in a script is logged and the menu goes on.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine(scene.State());
        }
        if (Application.levelToLoad >= 0)
        {
            Console.WriteLine("Loading scene " + Application.levelToLoad + ", MM_Manager.lvlnumber " + MM_Manager.lvlnumber);
        }
        PlayerPrefs.Save();
    }

    static void Main(string[] args)
    {
        Run(args.Length > 0 ? args[0] : "playerprefs.txt", Console.In);
    }
}
