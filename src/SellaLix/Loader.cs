/*
 * Waits until the scene has a ServiceLocator and an ISaveLoaderService is registered, then pauses
 * 0.3 real-time seconds. It then starts SLMA and UManager from the Landfall content database,
 * applies every Harmony patch in this assembly under UManager.modname, and logs three load
 * messages.
 */
using System.Collections.Generic;
using System.Runtime;
using Landfall.TABS;
using BepInEx;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using HarmonyLib;

namespace SellaLix
{
    [BepInPlugin("SellaLix", "SellaLix", "1.0.0")]
    internal class Loader : BaseUnityPlugin
    {
        private void Awake()
        {
            // Unity finds the coroutine by this string, so renaming call without updating it stops
            // the whole load.
            StartCoroutine("call");
        }
        private IEnumerator call()
        {
            yield return new WaitUntil(()=>FindObjectOfType<ServiceLocator>()!=null);
            yield return new WaitUntil(()=>ServiceLocator.GetService<ISaveLoaderService>()!=null);
            yield return new WaitForSecondsRealtime(0.3f);
            SLMALoader.GetInstance();
            UManager.Init(DM.ContentDatabase.Instance().LandfallContentDatabase);
            new Harmony(UManager.modname).PatchAll();
            UnityEngine.Debug.Log($"Loaded {UManager.modname} Successfully");
            UnityEngine.Debug.Log($"{UManager.modname}is made in ExampleTeam by ExampleModder");
            UnityEngine.Debug.Log($"{UManager.modder}wished you a pleasant trip");
            yield break;
        }
    }
}
