// The host's part, as the game and BepInEx do it: the game starts, BepInEx loads the SellaLix plug-in,
// frames run until the plug-in's start has ended, then the game's factions are listed.
using System;
using System.Threading;
using BepInEx;
using UnityEngine;

new GameObject("Game").AddComponent<ServiceLocator>();
Chainloader.LoadPlugins(typeof(SellaLix.UManager).Assembly);
for (var frame = 0; frame < 1000 && Frame.Run() > 0; frame++)
    Thread.Sleep(10);

foreach (var faction in DM.ContentDatabase.Instance().LandfallContentDatabase.Factions)
{
    Console.WriteLine($"{faction.Entity.Name}: {faction.Units.Count} units");
    foreach (var unit in faction.Units)
        Console.WriteLine($"  {unit.Entity.Name}: {unit.health} HP, cost {unit.forceCost}, right weapon {unit.RightWeapon?.name}, {unit.objectsToSpawnAsChildren.Length} moves");
}
