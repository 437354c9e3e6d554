/*
 * Spawns a row of units from 蓝图 on the team of the Unit at this object's root. Start first finds a
 * MainMenuTimeHandler and overrides its delay and camera distance, each only when the matching
 * field is nonzero, then calls SpawnUnits. Each spawned unit may have shift held, and when a
 * handler exists it calls the handler's Freeze on taking damage.
 */
using System;
using BepInEx;
using HarmonyLib;
using Landfall.TABS;
using SLMA;
using UnityEngine;
using Random = UnityEngine.Random;

namespace SellaLix
{
    public class 召唤兵种 : MonoBehaviour
    {
        private void Start()
        {
            time = FindObjectOfType<MainMenuTimeHandler>();
            if (time)
            {
                if (延迟 != 0)
                    time.delay = 延迟;
                if (距离 != 0)
                    time.targetCamDistance = 距离;
            }
            SpawnUnits();
        }


        public MainMenuTimeHandler time;
        public float counter = 0;
        public UnitBlueprint 蓝图;
        public float 间距 = 1;

        public int 数量 = 10;
        public float 延迟;
        public float 距离;
        public bool 冲刺 = false;
        public void SpawnUnits()
        {
            for (var i = 0; i < 数量; i++)
            {
               // Offsets along world forward are i × 间距 − 间距 × 数量 × 0.5, so with 数量 10 and 间距 1
               // the units sit from −5 to +4.
               Unit  unit =  蓝图.Spawn(base.transform.position + Vector3.forward * i *间距 -
                    Vector3.forward *间距 * 数量 * 0.5f, base.transform.rotation,
            base.transform.root.GetComponent<Unit>().data.team, 1f
        )[0].GetComponent<Unit>();
               if (冲刺)
                   unit.GetComponentInChildren<GeneralInput>().shift = true;
                if (time)
                    unit.GetComponentInChildren<HealthHandler>().AssignDamageAction(time.Freeze);
            }
        }
    }
}
