/*
 * Projectile hit effect that may scramble and disable the unit it hits. DoEffect finds the Unit
 * under the hit object's root and, on a 60% roll, gives eight rig parts random scales, may mark
 * the unit dead, makes it let go of what it holds and destroys its standing and movement handlers.
 * Whatever happens, the effect then removes itself from its GameObject and returns false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Landfall.TABS;
using SLMA;
using UnityEngine;
using Random = UnityEngine.Random;


namespace SellaLix
{
    public class 混沌化 : ProjectileHitEffect
    {
        private Unit unit;

        public override bool DoEffect(HitData hit)
        {
            unit = hit.transform.root.GetComponentInChildren<Unit>();
            // 100 × Random.Range(0, 1) is at most 60 with a 60% chance: a roll of 0.5 gives 50 and
            // passes, 0.7 gives 70 and skips everything.
            if (unit && 100 * Random.Range(0.0f, 1.0f) <= 60f)
            {
                //大小更改
                hit.transform.root.GetComponentInChildren<UnitRig>().m_armLeft.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_armRight.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_torso.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_footLeft.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_footRight.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_head.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_legRight.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));
                hit.transform.root.GetComponentInChildren<UnitRig>().m_legLeft.transform.localScale =
                    new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), Random.Range(-5f, 5f));

                //比例死亡
                if (unit && 100 * Random.Range(0.0f, 1.0f) <= 40f)
                {
                    unit.data.Dead = true;
                    unit.dead = true;
                }

                //放手啊
                if (unit.GetComponentInChildren<HoldingHandler>())
                    unit.holdingHandler.LetGoOfAll();
                if (unit.GetComponentInChildren<StandingHandler>())
                    Destroy(unit.GetComponentInChildren<StandingHandler>());
                if (unit.GetComponentInChildren<MovementHandler>())
                    Destroy(unit.GetComponentInChildren<MovementHandler>());
            }

            // Runs after every hit, unit or not, so the effect works at most once per instance.
            Destroy(GetComponent<混沌化>());
            return false;
        }

        public void Update()
        {
        }

        public void Start()
        {
        }
    }
}
