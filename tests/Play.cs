using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as a player does, through the same scene builders and commands as play/.</summary>
public static class Play
{
    static Play()
    {
        Scenes.Register();
        EngineHost.LogWriter = null;
    }

    /// <summary>A fresh install: no saved prefs, the program started anew.</summary>
    public static void Fresh()
    {
        EngineHost.Restart(typeof(GameManager).Assembly);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A fresh install opened on the menu, its opening moves done.</summary>
    public static void Menu()
    {
        Fresh();
        EngineHost.LoadScene(Scenes.Menu);
        Wait(2);
    }

    /// <summary>Level n played with car c, as chosen from the menu, help already seen.</summary>
    public static void Level(int n, int car = 0, bool helpDone = true)
    {
        Menu();
        StaticVariables._iSelectedCar = car;
        StaticVariables._iUnlockedLevels = n;
        StaticVariables._iHelpDone = helpDone ? 1 : 0;
        Do("call LevelSelectionHandler SelectLevel " + n);
        Wait(0.5f);
    }

    /// <summary>The music manager gone, as in a scene that has none.</summary>
    public static void NoMusic() { Object.Destroy(MusicManager.myScript.gameObject); MusicManager.myScript = null; Wait(0.1f); }

    public static void Do(string command) { Program.Run(command); }
    public static void Wait(float seconds) { EngineHost.Run(seconds); }
    public static void Drive(float x, float z, float wait = 0.3f) { Do("move PlayerCar " + x + " 0 " + z); Wait(wait); }

    public static GameObject Obj(string name) { return EngineHost.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault(); }
    public static bool Shown(string name) { GameObject g = Obj(name); return g != null && g.activeInHierarchy; }
    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    public static bool Logged(string line) { return EngineHost.Log.Any(l => l.Contains(line)); }
}
