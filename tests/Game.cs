using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BepInEx;
using Landfall.TABS;
using SellaLix;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

// The game with the mod loaded, once per process, as BepInEx loads it: first with no game services
// (the loader must wait), then with them, running frames until the loader's start has ended.
public class Game
{
    /// <summary>
    /// Set while the constructor runs, so StartTests can check later how the loader behaved before
    /// the services existed.
    /// </summary>
    public readonly bool AddedBeforeServices, WaitingBeforeServices;

    public Game()
    {
        Chainloader.LoadPlugins(typeof(UManager).Assembly);
        // Five frames with no ServiceLocator. A result above zero on the last frame is read as the
        // loader still waiting.
        for (var i = 0; i < 5; i++)
            WaitingBeforeServices = Frame.Run() > 0;
        // Nothing may have been added to the content or loaded into SDic yet.
        AddedBeforeServices = Content.Factions.Count > 0 || SLMA.SLMALoader.SDic != null;
        // Adding the ServiceLocator lets the loader go on.
        new GameObject("Game").AddComponent<ServiceLocator>();
        // Runs frames until none is pending, capped at 1000 frames with 5 ms sleeps (about 5 s) so
        // a stalled loader cannot hang the run.
        for (var i = 0; i < 1000 && Frame.Run() > 0; i++)
            Thread.Sleep(5);
    }

    public static DM.LandfallContentDatabase Content => DM.ContentDatabase.Instance().LandfallContentDatabase;
    public static Faction Mod => Content.Factions.Single(f => f.Entity.Name == "税次元_Reset");
    public static UnitBlueprint Blueprint(string name) => Content.UnitBlueprints.Single(b => b.Entity.Name == name);
    public static GameObject Pooled(string name) => SLMA.UPool.MyPool.GetObject(name);

    // Spawns a unit of the game's content and runs one frame, so that its components have started.
    public static GameObject Spawn(string name, Team team = Team.Blue)
    {
        var unit = Blueprint(name).Spawn(new Vector3(0f, 0f, 0f), Quaternion.identity, team)[0];
        Frame.Run();
        return unit;
    }

    public static List<Unit> Units(Team team) => GameObject.FindObjectsOfType<Unit>().Where(u => u.data.team == team).ToList();

    // Seeds Random so that the given rolls come out true, then seeds it again, for the code to roll the same.
    public static void SeedWhere(Func<bool> rolls)
    {
        // Searches seeds 0 to 9999 for the first that makes the rolls come out true; First throws
        // if none does, which fails the test. The search itself uses up draws, so the state is
        // seeded again.
        var seed = Enumerable.Range(0, 10000).First(s => { Random.InitState(s); return rolls(); });
        Random.InitState(seed);
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game> { }
