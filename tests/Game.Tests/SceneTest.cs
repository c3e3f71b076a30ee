/*
 * Base for tests that play the real scene. The constructor resets the culture, the prefs file, the
 * random seed and the engine's exception log, then loads the main scene. Dispose quits and fails
 * the test if any exception was logged. Tests share engine-wide state, so parallel runs are turned
 * off for the whole assembly.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new player's game, loaded through the main scene as the start loads it.
public abstract class SceneTest : IDisposable
{
    protected MainScene Scene;

    protected SceneTest()
    {
        // The invariant culture makes labels and parsing use "."; StageTests switches to de-DE on
        // purpose.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Prefs live in a temp file that is wiped, so every test starts as a new player.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        PlayerPrefs.DeleteAll();
        // A fixed seed makes random choices repeat from run to run.
        UnityEngine.Random.InitState(3);
        Engine.Exceptions.Clear();
        Load();
    }

    protected void Load()
    {
        Scene = MainScene.Load();
        // One frame lets start-up code run before a test looks for objects.
        Engine.Frame(Engine.FrameTime);
    }

    // quits and starts a new run on the saved game
    protected void Restart()
    {
        Engine.Quit();
        Load();
    }

    public void Dispose()
    {
        Engine.Quit();
        // Exceptions the engine caught during the test fail it here, after quitting.
        Assert.Empty(Engine.Exceptions);
    }

    protected static string Label(string name)
    {
        // A missing object throws instead of returning null, so tests that expect absence call
        // GameObject.Find directly.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static double Gold
    {
        get { return ResourceManager.Instance.GetResource((int)RESOURCE_TYPE.GOLD).ValueCurrent; }
    }

    protected static void SetGold(double gold)
    {
        // Adds the difference so gold ends at exactly the given value: with 0 gold, SetGold(1000)
        // adds 1000.
        ResourceManager.Instance.UpdateResourceValue(TypeResource.MONEY, gold - Gold);
    }

    protected void Tap(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Tap(Scene.Mob.position);
            // The 0.15 s wait spaces out the taps.
            Engine.Wait(0.15f);
        }
    }

    // the HP the mob has left, from its label "hp/max"
    protected static double MobHp
    {
        // The label "7/10" parses to 7.
        get { return double.Parse(Label("MobHp").Split('/')[0]); }
    }
}
