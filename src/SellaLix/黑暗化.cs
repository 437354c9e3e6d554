/*
 * Turns a combat move into a dark curse on one enemy. When DoMove runs, it first sets off a burst
 * of enlarged, darkened shout explosions at the enemy's torso. It then halves the enemy's health
 * and maximum health, tints the enemy dark red, and strips damage and firing from any melee or
 * ranged weapon the enemy holds. Last, it spawns five random units on the caster's team near the
 * caster and tints them dark grey. Start caches the caster's Unit, and DoMove reads it for that
 * team, so Start must run before the first DoMove.
 */
using System;
using System.Linq;
using Landfall.TABS;
using UnityEngine;
using BepInEx;
using HarmonyLib;
using SLMA;
using Object = System.Object;

namespace SellaLix
{
    public class 黑暗化 : Move
    {
        /// <summary>
        /// The caster's own unit, set in Start. Its team decides which side the spawned units join.
        /// </summary>
        private Unit unit;
        /// <summary>
        /// Root Unit of the current target, overwritten on every DoMove call.
        /// </summary>
        private Unit unit2;
        /// <summary>
        /// The target arrives as its DataHandler plus torso and weapon rigidbodies. enemyWeapon is
        /// not read here.
        /// </summary>
        public override void DoMove(Rigidbody enemyWeapon, Rigidbody enemyTorso, DataHandler targetData)
        {
            unit2 = targetData.transform.root.GetComponent<Unit>();
            // Spawns 99 explosion copies at the same point, so their effects stack on whatever is
            // in range.
            for (int i = 0; i < 99; i++)
            {

                // Each copy gets a fresh parent GameObject, so every pass adds two objects to the
                // scene. The prefab is the shout entry in the loader's explosions dictionary.
                var 易过载 = UnityEngine.Object.Instantiate(SLMALoader.SDic["explosions"]["E_Shout"] as GameObject, enemyTorso.transform.position, enemyTorso.transform.rotation,new GameObject("好看吗").transform);
                易过载.transform.localScale *= 2;
                易过载.transform.rotation = UnityEngine.Random.rotation;
                // Multiplying by zero removes camera shake, which would otherwise add up across 99
                // explosions.
                易过载.GetComponentInChildren<AddScreensShake>().amount *= 0f;
                // Radius becomes twice the prefab's, force one and a half times, and damage five
                // times.
                易过载.GetComponentInChildren<Explosion>().radius *= 2;
                易过载.GetComponentInChildren<Explosion>().force *= 1.5f;
                易过载.GetComponentInChildren<Explosion>().damage *= 5f;
                易过载.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Recolours only the particle renderers, making the blast dark grey.
                工具箱.RendererColorChanger(易过载.GetComponentsInChildren<ParticleSystemRenderer>(), new Color(0.1f, 0.1f, 0.1f));
            }
            // Unity's object truth test fails for destroyed objects as well as null ones, so a
            // target that is already gone skips the curse.
            if (enemyTorso && targetData)
            {
                // Both values are halved, so the health fraction is unchanged. For example, 300 of
                // 600 becomes 150 of 300.
                targetData.health = targetData.health * 0.5f;
                targetData.maxHealth = targetData.maxHealth * 0.5f;
                工具箱.RendererColorChanger(targetData.GetComponentsInChildren<Renderer>(), new Color(0.2f, 0f, 0f));
                // A melee weapon gets infinite cooldowns and zero damage and impact force, so it
                // can still swing but never hurts or pushes.
                if (targetData.weaponHandler.rightWeapon != null && targetData.weaponHandler.rightWeapon.gameObject.GetComponent<MeleeWeapon>())
                {
                    targetData.weaponHandler.rightWeapon.internalCooldown = float.PositiveInfinity;
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0;
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().damage = 0f;
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().cooldown = float.PositiveInfinity;
                }
                // Same treatment for a melee weapon in the left hand.
                if (targetData.weaponHandler.leftWeapon != null && targetData.weaponHandler.leftWeapon.gameObject.GetComponent<MeleeWeapon>())
                {
                    targetData.weaponHandler.leftWeapon.internalCooldown = float.PositiveInfinity;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().damage = 0f;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<CollisionWeapon>().cooldown = float.PositiveInfinity;
                }
                // The projectile prefab is cloned under an inactive holder before any edits. The
                // changes then touch only this weapon's copy, not a prefab other weapons may
                // share, and the inactive parent keeps the copy out of play.
                if (targetData.weaponHandler.rightWeapon != null && targetData.weaponHandler.rightWeapon.gameObject.GetComponent<RangeWeapon>())
                {
                    var 弹池 = new GameObject("弹池");
                    弹池.SetActive(false);
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn = UnityEngine.Object.Instantiate(targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn, 弹池.transform);
                    targetData.weaponHandler.rightWeapon.internalCooldown = float.PositiveInfinity;
                    // Projectiles fired from the copy deal no damage, apply no force and spawn
                    // nothing on hit.
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().damage = 0f;
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().force = 0f;
                    targetData.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().objectsToSpawn = null;
                }
                // Same treatment for a ranged weapon in the left hand.
                if (targetData.weaponHandler.leftWeapon != null && targetData.weaponHandler.leftWeapon.gameObject.GetComponent<RangeWeapon>())
                {
                    var 弹池 = new GameObject("弹池");
                    弹池.SetActive(false);
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn = UnityEngine.Object.Instantiate(targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn, 弹池.transform);
                    targetData.weaponHandler.leftWeapon.internalCooldown = float.PositiveInfinity;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().damage = 0f;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().force = 0f;
                    targetData.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().objectsToSpawn = null;
                }
                // Each pass matches exactly one of the five identical branches, so exactly five
                // units spawn.
                for (int i = 0; i < 5; i++)
                {
                    // Integer Random.Range excludes its maximum, so the index stays within 0 to
                    // Count-1. The offset works out to forward*0 minus forward*5, placing the unit
                    // 5 units along world -Z from the caster. It faces the way the enemy's main
                    // rig faces, and only the first spawned object is tinted.
                    if (i == 0) 工具箱.RendererColorChanger(SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)].Spawn(base.transform.position + Vector3.forward * 0 * 5f - Vector3.forward * 2 * 5f * 0.5f, enemyTorso.transform.root.GetComponent<Unit>().data.mainRig.transform.rotation, unit.data.team, 1, null)[0].GetComponentsInChildren<Renderer>(), new Color(0.1f, 0.1f, 0.1f));
                    if (i == 1) 工具箱.RendererColorChanger(SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)].Spawn(base.transform.position + Vector3.forward * 0 * 5f - Vector3.forward * 2 * 5f * 0.5f, enemyTorso.transform.root.GetComponent<Unit>().data.mainRig.transform.rotation, unit.data.team, 1, null)[0].GetComponentsInChildren<Renderer>(), new Color(0.1f, 0.1f, 0.1f));
                    if (i == 2) 工具箱.RendererColorChanger(SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)].Spawn(base.transform.position + Vector3.forward * 0 * 5f - Vector3.forward * 2 * 5f * 0.5f, enemyTorso.transform.root.GetComponent<Unit>().data.mainRig.transform.rotation, unit.data.team, 1, null)[0].GetComponentsInChildren<Renderer>(), new Color(0.1f, 0.1f, 0.1f));
                    if (i == 3) 工具箱.RendererColorChanger(SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)].Spawn(base.transform.position + Vector3.forward * 0 * 5f - Vector3.forward * 2 * 5f * 0.5f, enemyTorso.transform.root.GetComponent<Unit>().data.mainRig.transform.rotation, unit.data.team, 1, null)[0].GetComponentsInChildren<Renderer>(), new Color(0.1f, 0.1f, 0.1f));
                    if (i == 4) 工具箱.RendererColorChanger(SLMATool.super组<UnitBlueprint>("Units")[UnityEngine.Random.Range(0, SLMATool.super组<UnitBlueprint>("Units").Count)].Spawn(base.transform.position + Vector3.forward * 0 * 5f - Vector3.forward * 2 * 5f * 0.5f, enemyTorso.transform.root.GetComponent<Unit>().data.mainRig.transform.rotation, unit.data.team, 1, null)[0].GetComponentsInChildren<Renderer>(), new Color(0.1f, 0.1f, 0.1f));
                }

            }
        }
        /// <summary>
        /// Caches the caster's root Unit so DoMove can give spawned units the caster's team.
        /// </summary>
        public void Start()
        {
            unit = base.transform.root.GetComponent<Unit>();
        
        }
    }

}
