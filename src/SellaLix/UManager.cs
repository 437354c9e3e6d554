/*
 * Registers one custom faction and five custom units for Landfall's TABS through the SLMA toolkit.
 * The static constructor fixes the mod's name and author fields. Init then builds every unit in
 * one straight pass: each block creates a blueprint in the shared faction, sets stats, icon, body
 * and weapon, and appends moves to the blueprint's child-object array. It then edits pooled copies
 * of stock game assets, which it looks up by category and asset key in SLMALoader.SDic. Pooled
 * objects are registered with UPool.MyPool.AddObject under a string key and fetched again with
 * GetObject by that same key, so those keys and the order of the calls tie the steps together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;
using SLMA;
using HarmonyLib;
using UPool = SLMA.UPool;

namespace SellaLix
{
    /// <summary>
    /// Static holder for the mod identity fields and the single entry point Init; it keeps no other
    /// state, so all unit data lives in the blueprints and pooled objects that Init produces.
    /// </summary>
    public static class UManager
    {
        //------------------------------------------初始化--------------------------------------------
        public static string modname;  //mod的全名初始化
        public static string modder;   //mod的制作者初始化
        /// <summary>
        /// Runs before any static member of UManager is first used, so modname and modder are
        /// already set when Init or any reader touches them.
        /// </summary>
        static UManager()
        {
            modname = "SellaLix";
            modder = "TalneRia";
        }
        //-------------------------------------生物系统--------------------------------------------------

        #region 生物
        private static string 注释;
        /// <summary>
        /// Builds every unit in sequence. Each block depends on assets that SDic supplies under
        /// literal category and name keys, and on pool keys registered earlier in the same block.
        /// Whole blocks can be moved, but the steps inside a block cannot be freely reordered.
        /// </summary>
        public static void Init(DM.LandfallContentDatabase db)
        {
            // The faction is created first because each CreateUnit call below takes it as the
            // owner, which places all five units in the same faction; its sprite is read from a
            // stream asset named mod.png.
            Faction 自己的阵营 = SLMATool.CreateFaction("税次元_Reset", null, 工具箱.GetStreamSprite("mod.png"), 48965);
//-------------------------------------巨剑骑士-----------------------------------------------------------
注释 = "==============================================================中世纪炫酷骑士===============================================================";
            UnitBlueprint 巨剑骑士 = SLMATool.CreateUnit("巨剑骑士", null, 自己的阵营);
            巨剑骑士.Entity.Name = "Giant Sword Knight";
            // Voice and death sound references are borrowed from the stock medieval knight
            // blueprint; the numeric arguments go straight to 工具箱.UnitStats.
            工具箱.UnitStats(巨剑骑士, 1500f, 4500u, 1.25f, 1.45f, 1.45f, 20f, true, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_MEDIEVAL_KNIGHT"]).vocalRef, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_MEDIEVAL_KNIGHT"]).deathRef);
            // The blueprint's child array has a fixed size, so it is copied to a list, extended
            // and then written back; without the write-back the added moves would be lost.
            List<GameObject> 巨剑骑士技能列表 = 巨剑骑士.objectsToSpawnAsChildren.ToList();
            // This move goes through the pool under the key 格挡 so that the SetBlock call below can
            // fetch and tune the same object; the next two moves are added as the stock SDic
            // objects with no pool entry.
            巨剑骑士技能列表.Add(UPool.MyPool.AddObject("格挡", (GameObject)SLMALoader.SDic["moves"]["BlockAlways"], true, HideFlags.DontSave, null, 19561, true));
            巨剑骑士技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
            巨剑骑士技能列表.Add((GameObject)SLMALoader.SDic["moves"]["SwordArtParry"]);
            巨剑骑士.objectsToSpawnAsChildren = 巨剑骑士技能列表.ToArray();
            巨剑骑士.Entity.SetSpriteIcon(工具箱.GetStreamSprite("巨剑骑士.png"));
            巨剑骑士.UnitBase = UPool.MyPool.AddObject("肌肉", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, null, 659375, true);
            巨剑骑士.RightWeapon = UPool.MyPool.AddObject("圣の剑", (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"], true, HideFlags.DontSave, null, 65156, true);
            工具箱.Ai(巨剑骑士, 工具箱.类型.近);
            // Must run after the 格挡 registration above, since it finds the block move only by that
            // key.
            工具箱.SetBlock(UPool.MyPool.GetObject("格挡"), 180f, 0, 50);
            GameObject 武器 = 巨剑骑士.RightWeapon;
            // Both materials are new instances built from the stock TABS_Red material, so
            // recoloring them leaves TABS_Red itself unchanged. Channels such as 2.5 go past the
            // usual 0 to 1 color range.
            Material 金材质 = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]) { color = new Color(2.5f, 2.5f, 0.0f) };
            Material 金材质2 = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]) { color = new Color(1.8f, 1.8f, 0.0f) };
            工具箱.RendererColorChanger(武器.GetComponentsInChildren<Renderer>(), 金材质);
            // The explosion is pooled under 重击 and edited in place. The sword's hit spawner is
            // later pointed at this same object, so these edits show up in what the sword spawns.
            GameObject 爆炸特效 = UPool.MyPool.AddObject("重击", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionSamuraiGiant"]);
            爆炸特效.GetComponentInChildren<Explosion>().radius = 10f;
            爆炸特效.GetComponentInChildren<Explosion>().force = 100f;
            爆炸特效.GetComponentInChildren<Explosion>().damage = 200f;
            爆炸特效.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            // Multiplies rather than sets, so the shake scales from the prefab's existing amount;
            // for example, 1 becomes 8. The particle time below is likewise tripled from its
            // current value.
            爆炸特效.GetComponentInChildren<AddScreensShake>().amount *= 8f;
            爆炸特效.GetComponentInChildren<ParticleSystem>().transform.localScale *= 1.8f;
            爆炸特效.GetComponentInChildren<ParticleSystem>().time *= 3f;
            武器.AddComponent<肌肉>();
            武器.AddComponent<圣光粒子>();
            // Only the Y scale grows, by a fixed 0.2 added to the current value, so a Y of 1
            // becomes 1.2 while X and Z stay as they are.
            武器.transform.localScale = new Vector3(武器.transform.localScale.x, 武器.transform.localScale.y + 0.2f, 武器.transform.localScale.z);
            爆炸 cd1 = 武器.AddComponent<爆炸>();
            cd1.enabled = true;
            cd1.numOfSpawn = 30;
            // The two throwables are pooled under @雷 and @火. The next statements reach their
            // projectiles back through those keys so that they skip teammates.
            cd1.ObjectToSpawn = new List<GameObject>()
            {
                UPool.MyPool.AddObject("@雷", (GameObject)SLMALoader.SDic["weapons"]["Throw_Thunderbolt"]),
                UPool.MyPool.AddObject("@火", (GameObject)SLMALoader.SDic["weapons"]["Throw_FireBall"])
            };
            UPool.MyPool.GetObject("@火").GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().ignoreTeamMates = true;
            UPool.MyPool.GetObject("@雷").GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().ignoreTeamMates = true;
            // Adds a Light directly to the weapon object, with red and green at 2 and a range of
            // 10.
            Light sg = 武器.AddComponent<Light>();
            sg.color = new Color(2.0f, 2f, 0f); sg.range = 10f; sg.enabled = true;
            sg.renderMode = LightRenderMode.Auto;
            武器.GetComponentInChildren<MeleeWeapon>().internalCooldown = 1f;
            // Scales whatever base damage the stock FlamingSword has, so a base of 100 would
            // become 120; the cooldown and impact force are set outright.
            武器.GetComponentInChildren<CollisionWeapon>().damage *= 1.2f;
            武器.GetComponentInChildren<CollisionWeapon>().cooldown = 1f;
            武器.GetComponentInChildren<CollisionWeapon>().onImpactForce = 6000f;
            武器.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            // Adds a spawner to the object that carries the CollisionWeapon and points it at the
            // 重击 explosion configured above.
            武器.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = 爆炸特效;
            // The ice effect is pooled under 圣冰, and only its UnitEffectBase is handed to the
            // weapon. The following lines edit that same pooled object through its key: they set
            // amount to 5, double the damage multiplier and swap in the second gold material.
            武器.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.AddObject("圣冰", (GameObject)SLMALoader.SDic["effects"]["E_IceSwordEffect"]).GetComponent<UnitEffectBase>();
            UPool.MyPool.GetObject("圣冰").GetComponentInChildren<Effect_IceArrow>().amount = 5f;
            UPool.MyPool.GetObject("圣冰").GetComponentInChildren<Effect_IceArrow>().damageMultiplier *= 2;
            UPool.MyPool.GetObject("圣冰").GetComponentInChildren<Effect_IceArrow>().iceMaterial = 金材质2;
            UPool.MyPool.GetObject("圣冰").GetComponentInChildren<Effect_IceArrow>().color.color = new Color(1.8f, 1.8f, 0f);
            // Both helmets are pooled and given the gold material before 服饰.圣骑士 is called on the
            // blueprint.
            工具箱.ChangerTeamColor(UPool.MyPool.AddObject("头1", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Knight_Helmet"], true, HideFlags.DontSave, null, 145156, true), 金材质);
            工具箱.ChangerTeamColor(UPool.MyPool.AddObject("头2", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Jouster_Helmet"], true, HideFlags.DontSave, null, 49156, true), 金材质);
            服饰.圣骑士(巨剑骑士);
//-------------------------------------混沌-----------------------------------------------------------
注释 = "==============================================================混沌魔王===============================================================";
            UnitBlueprint 混沌 = SLMATool.CreateUnit("混沌", null, 自己的阵营);
            混沌.Entity.Name = "Chaos";
            工具箱.UnitStats(混沌, 1000f, 999999999u, 1.5f, 1.35f, 1.35f, 3f, false, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_FARMER_PITCHFORK"]).vocalRef, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_FARMER_PITCHFORK"]).deathRef);
            混沌.Entity.SetSpriteIcon(工具箱.GetStreamSprite("混沌.png"));
            // The weapon is a pooled copy of another stock unit's right-hand weapon rather than an
            // entry from the weapons table.
            混沌.RightWeapon = UPool.MyPool.AddObject("混沌", ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_LEGACY_LEG_DARKP"]).RightWeapon, true, HideFlags.DontSave, null, 16165, true);
            // Both hands point to the one pooled object, so every later edit to 混沌武器 applies to
            // the left hand as well.
            混沌.LeftWeapon = 混沌.RightWeapon;
            混沌.UnitBase = UPool.MyPool.AddObject("混沌体", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, null, 68475, true);
            工具箱.Ai(混沌, 工具箱.类型.远);
            // Uses the same copy, append and write-back pattern as the knight. Wings_Leg_SuperP is
            // appended twice, so the array holds two entries of it. The fog is pooled under 混沌雾 so
            // that it can be tuned further down.
            List<GameObject> 混沌技能列表 = 混沌.objectsToSpawnAsChildren.ToList();
            混沌技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
            混沌技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Wings_Leg_SuperP"]);
            混沌技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Wings_Leg_SuperP"]);
            混沌技能列表.Add(UPool.MyPool.AddObject("混沌雾", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, null, 6738575, true));
            混沌.objectsToSpawnAsChildren = 混沌技能列表.ToArray();
            GameObject 混沌武器 = 混沌.RightWeapon;
            // Sets a 4 second internal cooldown, doubles the stock weapon's launch force and fires
            // 5 objects per shot.
            混沌武器.GetComponent<RangeWeapon>().internalCooldown = 4f;
            混沌武器.GetComponent<RangeWeapon>().force *= 2;
            混沌武器.GetComponent<RangeWeapon>().numberOfObjects = 5;
            // Replaces the projectile with a pooled magic missile. The edits that follow all reach
            // that missile through RangeWeapon.ObjectToSpawn, so they must stay after this
            // assignment or they would act on the previous projectile.
            混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn = UPool.MyPool.AddObject("混沌球", (GameObject)SLMALoader.SDic["projectiles"]["P_MagicMissile"], true, HideFlags.DontSave, null, 68453123, true);
            Material 黑材质 = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]) { color = new Color(0.1f, 0.1f, 0.1f) };
            工具箱.RendererColorChanger(混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentsInChildren<MeshRenderer>(), 黑材质);
            // The trail fades from near black at its start to dark red at its end. Reading
            // TrailRenderer.material yields the renderer's own material instance, so the color set
            // on it stays on this trail.
            TrailRenderer 混沌球拖尾 = 混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<TrailRenderer>();
            混沌球拖尾.startColor = new Color(0.1f, 0.1f, 0.1f); 混沌球拖尾.endColor = new Color(0.78f, 0.0f, 0.0f);
            混沌球拖尾.material.color = new Color(0.78f, 0.0f, 0.0f);
            // Pooled under 混沌轰炸 and scaled by 1.8 on all axes. It becomes what the missile's
            // SpawnObject spawns, dealing 100 damage in a radius of 8 while sparing teammates.
            GameObject 混沌黑球1 = UPool.MyPool.AddObject("混沌轰炸", (GameObject)SLMALoader.SDic["explosions"]["E_MagicMissileSmite"]);
            混沌黑球1.transform.localScale *= 1.8f;
            混沌黑球1.GetComponentInChildren<Explosion>().damage = 100f;
            混沌黑球1.GetComponentInChildren<Explosion>().radius = 8f;
            混沌黑球1.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            混沌黑球1.GetComponentInChildren<AddScreensShake>().amount = 8.9f;
            混沌黑球1.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.All;
            工具箱.RendererColorChanger(混沌黑球1.GetComponentsInChildren<ParticleSystemRenderer>(), new Color(0.1f, 0.1f, 0.1f));
            混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<SpawnObject>().objectToSpawn = 混沌黑球1;
            混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().damage = 100f;
            // After the missile hit's damage is set to 100, a 混沌化 component is added to the object
            // holding that ProjectileHit.
            混沌武器.GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHit>().gameObject.AddComponent<混沌化>().enabled = true;
            // A translucent dark red material, alpha 0.76, built from the stock transparent ice
            // material and later applied to the unit body.
            Material 新混材质 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0.6f, 0f, 0f, 0.76f) };
            // Reading ParticleSystemRenderer.material gives the fog renderer's own material
            // instance. It is tinted next and then spread to every particle renderer under the
            // fog.
            Material 新混材质2 = UPool.MyPool.GetObject("混沌雾").GetComponentInChildren<ParticleSystemRenderer>().material;
            新混材质2.color = new Color(0.7f, 0f, 0f, 0.07f);
            混沌.UnitBase.AddComponent<混沌流光>();
            混沌.UnitBase.AddComponent<混沌降临>().space = 4;
            工具箱.SetEyesColor(混沌.UnitBase, "混沌眼", new Color(0.1f, 0.1f, 0.1f), new Color(2.0f, 0f, 0f));
            工具箱.SetUnitColor(混沌.UnitBase, 新混材质);
            工具箱.RendererColorChanger(UPool.MyPool.GetObject("混沌雾").GetComponentsInChildren<ParticleSystemRenderer>(), 新混材质2);
            // Halves the fog object's scale, then sets a 0.5 second lifetime, cuts the start size
            // to a fifth of its current value and caps the system at 100 particles.
            UPool.MyPool.GetObject("混沌雾").transform.localScale *= 0.5f;
            UPool.MyPool.GetObject("混沌雾").GetComponentInChildren<ParticleSystem>().startColor = new Color(0.7f, 0f, 0f, 0.07f);
            UPool.MyPool.GetObject("混沌雾").GetComponentInChildren<ParticleSystem>().startLifetime = 0.5f;
            UPool.MyPool.GetObject("混沌雾").GetComponentInChildren<ParticleSystem>().startSize *= 0.2f;
            UPool.MyPool.GetObject("混沌雾").GetComponentInChildren<ParticleSystem>().maxParticles = 100;
//-------------------------------------暗影君主-----------------------------------------------------------
注释 = "==============================================================暗影君主===============================================================";
            UnitBlueprint 暗影 = SLMATool.CreateUnit("暗影幕府", null, 自己的阵营);
            暗影.Entity.Name = "Shadow General";
            工具箱.UnitStats(暗影, 1800f, 18500u, 2f, 1.35f, 1.35f, 25f, true, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_SECRET_SHOGUN"]).vocalRef, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_SECRET_SHOGUN"]).deathRef);
            暗影.Entity.SetSpriteIcon(工具箱.GetStreamSprite("幕府.png"));
            暗影.UnitBase = UPool.MyPool.AddObject("暗影", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, null, 258475, true);
            暗影.RightWeapon = UPool.MyPool.AddObject("霓虹剑", (GameObject)SLMALoader.SDic["weapons"]["Katana"], true, HideFlags.DontSave, null, 5995748, true);
            // Copy, append and write-back as before. Only the last move is pooled, under 黑暗怒吼,
            // because the lines after the write-back tune it by that key.
            List<GameObject> 幕府技能列表 = 暗影.objectsToSpawnAsChildren.ToList();
            幕府技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
            幕府技能列表.Add((GameObject)SLMALoader.SDic["moves"]["SwordArtParry"]);
            幕府技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Shogun_Dodge"]);
            幕府技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Kick_Captain_R"]);
            幕府技能列表.Add((GameObject)SLMALoader.SDic["moves"]["BlockAlways"]);
            幕府技能列表.Add(UPool.MyPool.AddObject("黑暗怒吼", (GameObject)SLMALoader.SDic["moves"]["BallAndChain_Jump"], true, HideFlags.DontSave, null, 785378, true));
            暗影.objectsToSpawnAsChildren = 幕府技能列表.ToArray();
            UPool.MyPool.GetObject("黑暗怒吼").AddComponent<黑暗化>();
            // Empties the first event's move list and sets its first condition's counter to 100.
            // Both are indexed at 0 directly, so the stock move must keep at least one event that
            // holds at least one condition.
            UPool.MyPool.GetObject("黑暗怒吼").GetComponentInChildren<ConditionalEvent>().events[0].moves = new Move[] { };
            UPool.MyPool.GetObject("黑暗怒吼").GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].counter = 100f;
            // Zeroes the dodge force and also disables the DodgeMove component itself.
            UPool.MyPool.GetObject("黑暗怒吼").GetComponentInChildren<DodgeMove>().forceMultiplier = 0f;
            UPool.MyPool.GetObject("黑暗怒吼").GetComponentInChildren<DodgeMove>().enabled = false;
            工具箱.SetCooldown(UPool.MyPool.GetObject("黑暗怒吼"), 20f);
            // A near-black translucent material with alpha 0.8, shared by the slash explosion, its
            // fire effect and the unit body.
            Material 黑韦材质 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0.1f, 0.1f, 0.1f, 0.8f) };
            // Pooled under 黑暗斩, doubled in scale and set to a radius of 5, force of 50 and damage
            // of 100 that spares teammates; the katana spawns it on hits.
            GameObject 黑暗击1 = UPool.MyPool.AddObject("黑暗斩", (GameObject)SLMALoader.SDic["explosions"]["E_DarkKingSword"]);
            黑暗击1.transform.localScale *= 2f;
            黑暗击1.GetComponentInChildren<Explosion>().radius = 5f;
            黑暗击1.GetComponentInChildren<Explosion>().force = 50f;
            黑暗击1.GetComponentInChildren<Explosion>().damage = 100f;
            黑暗击1.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            黑暗击1.GetComponentInChildren<AddScreensShake>().amount *= 3f;
            黑暗击1.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Up;
            // The burn effect is pooled under 黑火, and its damage multiplier is scaled by 0.6, so a
            // multiplier of 1 becomes 0.6.
            黑暗击1.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.AddObject("黑火", (GameObject)SLMALoader.SDic["effects"]["14_E_DarkKingFire"]).GetComponent<UnitEffectBase>();
            UPool.MyPool.GetObject("黑火").GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier *= 0.6f;
            UPool.MyPool.GetObject("黑火").GetComponentInChildren<DamageOverTimeEffect>().color.color = new Color(0.1f, 0.1f, 0.1f);
            工具箱.RendererColorChanger(黑暗击1.GetComponentsInChildren<Renderer>(), 黑韦材质);
            // Each particle renderer of the burn effect gets the dark material as its instance
            // list, its shared list and its trail material, so all three render paths use it.
            foreach (ParticleSystemRenderer P1 in UPool.MyPool.GetObject("黑火").GetComponentsInChildren<ParticleSystemRenderer>())
            {
                P1.materials = new Material[] { 黑韦材质 };
                P1.sharedMaterials = new Material[] { 黑韦材质 };
                P1.trailMaterial = 黑韦材质;
            }
            GameObject 暗影剑 = 暗影.RightWeapon;
            // Adds fixed amounts to the current scale, so a scale of 1,1,1 becomes 1.2,1.8,1.2.
            暗影剑.transform.localScale = new Vector3(暗影剑.transform.localScale.x + 0.2f, 暗影剑.transform.localScale.y + 0.8f, 暗影剑.transform.localScale.z + 0.2f);
            暗影剑.AddComponent<BlinkDagger>();
            // Gives a 20 unit reach and 0.3 second cooldowns on both the melee weapon and its
            // collision; damage is set outright to 450 and team damage to 0.
            暗影剑.GetComponent<MeleeWeapon>().maxRange = 20f;
            暗影剑.GetComponent<MeleeWeapon>().internalCooldown = 0.3f;
            暗影剑.GetComponentInChildren<CollisionWeapon>().damage = 450f;
            暗影剑.GetComponentInChildren<CollisionWeapon>().onImpactForce = 3500f;
            暗影剑.GetComponentInChildren<CollisionWeapon>().cooldown = 0.3f;
            暗影剑.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            暗影剑.GetComponentInChildren<CollisionWeapon>().teamDamage = 0;
            暗影剑.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn = 黑暗击1;
            工具箱.Ai(暗影, 工具箱.类型.近);
            工具箱.SetUnitColor(暗影.UnitBase, 黑韦材质);
            工具箱.SetEyesColor(暗影.UnitBase, "暗影眼", new Color(0.1f, 0.1f, 0.1f), new Color(0f, 2f, 2f));
            工具箱.AddTrailRenderer(暗影剑, 0.8f, 0.2f, 0.01f, new Color(0f, 2f, 2f), new Color(0f, 2f, 2f), new Color(0f, 2f, 2f));
            工具箱.ChangerTeamColor(暗影剑, 暗影剑.GetComponentInChildren<TeamColor>().blueMaterial);
            工具箱.RendererColorChanger(暗影剑.GetComponentsInChildren<Renderer>(), new Color(0f, 3.0f, 3.0f));
            服饰.幕府(暗影);
//-------------------------------------波塞冬-----------------------------------------------------------
注释 = "==============================================================波塞冬===============================================================";
            UnitBlueprint 波塞冬 = SLMATool.CreateUnit("波塞冬", null, 自己的阵营);
            工具箱.UnitStats(波塞冬, 1200f, 7500u, 1.8f, 1.25f, 1.3f, 20f, true, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ANCIENT_ZEUS"]).vocalRef, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ANCIENT_ZEUS"]).deathRef);
            波塞冬.Entity.Name = "Poseidon";
            波塞冬.Entity.SetSpriteIcon(工具箱.GetStreamSprite("波塞冬.png"));
            波塞冬.UnitBase = UPool.MyPool.AddObject("神体", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, null, 4153075, true);
            波塞冬.RightWeapon = UPool.MyPool.AddObject("三叉戟", (GameObject)SLMALoader.SDic["weapons"]["Trishula"], true, HideFlags.DontSave, null, 74894865, true);
            List<GameObject> 波塞冬技能列表 = 波塞冬.objectsToSpawnAsChildren.ToList();
            波塞冬技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
            波塞冬技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Jump_BerserkerShort"]);
            波塞冬技能列表.Add((GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Quickdraw"]);
            波塞冬技能列表.Add(UPool.MyPool.AddObject("海潮涌起", (GameObject)SLMALoader.SDic["moves"]["Move_BansheeScream"], true, HideFlags.DontSave, null, 585378, true));
            波塞冬.objectsToSpawnAsChildren = 波塞冬技能列表.ToArray();
            Material BLUES = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0, 1f, 2f, 0.46f) };
            // Cached once, because every later edit of this move goes through the same pooled
            // object registered under 海潮涌起.
            var 海潮涌起 = UPool.MyPool.GetObject("海潮涌起");
            海潮涌起.transform.localScale *= 1.5f;
            // The scream now spawns two copies of a pooled E_Scream explosion named 潮. Its sound
            // is taken from the stock E_Shout explosion, and its effect is a pooled copy of the
            // dark king fire, recolored cyan and lasting 5 seconds.
            海潮涌起.GetComponent<SpawnObject>().numberToSpawn = 2;
            海潮涌起.GetComponent<SpawnObject>().objectToSpawn = UPool.MyPool.AddObject("潮", (GameObject)SLMALoader.SDic["explosions"]["E_Scream"]);
            海潮涌起.GetComponent<SpawnObject>().objectToSpawn.GetComponentInChildren<Explosion>().damage = 300f;
            海潮涌起.GetComponent<SpawnObject>().objectToSpawn.GetComponentInChildren<Explosion>().force = 50f;
            海潮涌起.GetComponent<SpawnObject>().objectToSpawn.GetComponent<PlaySoundEffect>().SoundRef = ((GameObject)SLMALoader.SDic["explosions"]["E_Shout"]).GetComponent<PlaySoundEffect>().SoundRef;
            海潮涌起.GetComponent<SpawnObject>().objectToSpawn.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.AddObject("水淹", (GameObject)SLMALoader.SDic["effects"]["14_E_DarkKingFire"]).GetComponent<UnitEffectBase>();
            UPool.MyPool.GetObject("水淹").GetComponentInChildren<DamageOverTimeEffect>().color.color = new Color(0, 1, 1);
            UPool.MyPool.GetObject("水淹").GetComponentInChildren<DamageOverTimeEffect>().effectTime = 5f;
            工具箱.RendererColorChanger(UPool.MyPool.GetObject("水淹").GetComponentsInChildren<Renderer>(), BLUES);
            工具箱.SetCooldown(海潮涌起, 15f);
            // The hit explosion is pooled under 重击2 and scaled by 1.3, with a radius of 10, force
            // of 200 and damage of 200 that spares teammates; the trident spawns it with a 0.5 cd.
            GameObject BOMB1 = UPool.MyPool.AddObject("重击2", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionIceGiant"]);
            BOMB1.transform.localScale *= 1.3f;
            BOMB1.GetComponentInChildren<Explosion>().radius = 10f;
            BOMB1.GetComponentInChildren<Explosion>().force = 200f;
            BOMB1.GetComponentInChildren<Explosion>().damage = 200f;
            BOMB1.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            BOMB1.GetComponentInChildren<AddScreensShake>().amount *= 5f;
            BOMB1.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.All;
            工具箱.RendererColorChanger(BOMB1.GetComponentsInChildren<Renderer>(), BLUES);
            // Pooled under 海潮, with its scale set outright to 10 on every axis rather than
            // multiplied; the trident spawns it with a 7 cd.
            GameObject BOMB2 = UPool.MyPool.AddObject("海潮", (GameObject)SLMALoader.SDic["explosions"]["E_DarkKingTransformPoof"]);
            BOMB2.transform.localScale = new Vector3(10, 10, 10);
            BOMB2.GetComponentInChildren<Explosion>().damage = 100f;
            BOMB2.GetComponentInChildren<Explosion>().radius = 10f;
            BOMB2.GetComponentInChildren<Explosion>().force = 50f;
            工具箱.RendererColorChanger(BOMB2.GetComponentsInChildren<Renderer>(), new Color(0, 10f, 20f));
            GameObject 海神戟 = 波塞冬.RightWeapon;
            海神戟.transform.localScale = new Vector3(海神戟.transform.localScale.x + 0.2f, 海神戟.transform.localScale.y + 0.5f, 海神戟.transform.localScale.z + 0.2f);
            // DestroyImmediate removes the component at once rather than at the end of the frame,
            // so the pooled trident no longer has its WeaponForceAnimation during the rest of the
            // setup.
            UnityEngine.Object.DestroyImmediate(海神戟.GetComponent<WeaponForceAnimation>());
            海神戟.GetComponent<MeleeWeapon>().internalCooldown = 1.1f;
            // A collision cooldown of 0 leaves the timing to the 1.1 second melee cooldown and to
            // the cd values of the two spawners below.
            海神戟.GetComponentInChildren<CollisionWeapon>().cooldown = 0f;
            海神戟.GetComponentInChildren<CollisionWeapon>().damage = 100f;
            海神戟.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 200f;
            海神戟.GetComponentInChildren<CollisionWeapon>().onImpactForce = 1000f;
            // Two spawners sit on the same collision object, each with its own objectToSpawn and
            // cd.
            MeleeWeaponSpawn 爆炸效果 = 海神戟.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>();
            爆炸效果.objectToSpawn = BOMB1; 爆炸效果.cd = 0.5f;
            MeleeWeaponSpawn 环绕效果 = 海神戟.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>();
            环绕效果.objectToSpawn = BOMB2; 环绕效果.cd = 7f;
            // Renderer.materials hands back instanced copies, so these colors stay on the trident.
            // Slot 0 turns gold, slot 1 blue, slot 2 pale yellow and slot 3 a deeper gold; any
            // slot past 3 keeps its color.
            for (int i = 0; i < 海神戟.GetComponentsInChildren<Renderer>().Length; i++)
            {
                Material[] materials = 海神戟.GetComponentsInChildren<Renderer>()[i].materials;
                for (int l = 0; l < materials.Length; l++)
                {
                    if (l == 0) materials[l].color = new Color(3, 3, 0f);
                    if (l == 1) materials[l].color = new Color(0f, 1, 2f);
                    if (l == 2) materials[l].color = new Color(3f, 3, 1f);
                    if (l == 3) materials[l].color = new Color(2.5f, 2.5f, 0f);
                }
            }
            工具箱.Ai(波塞冬, 工具箱.类型.近);
            工具箱.SetEyesColor(波塞冬.UnitBase, "蓝眼", new Color(0f, 2f, 3f), new Color(0f, 2.0f, 3.0f));
            服饰.波塞冬(波塞冬);
//-------------------------------------龙渊剑客-----------------------------------------------------------
注释 = "==============================================================龙渊剑客===============================================================";
            UnitBlueprint 剑客 = SLMATool.CreateUnit("龙渊剑客", null, 自己的阵营);
            剑客.Entity.Name = "Long Yuan Swordsman";
            工具箱.UnitStats(剑客, 500f, 1800u, 2.2f, 1.25f, 1.3f, 25f, true, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_SAMURAI"]).vocalRef, ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_ASIA_SAMURAI"]).deathRef);
            剑客.Entity.SetSpriteIcon(工具箱.GetStreamSprite("剑客.png"));
            // Built from the stock Quan weapon and pooled under 七星龙渊剑; no UnitBase is assigned
            // anywhere in this block.
            剑客.RightWeapon = UPool.MyPool.AddObject("七星龙渊剑", (GameObject)SLMALoader.SDic["weapons"]["Quan"], true, HideFlags.DontSave, null, 7780865, true);
            List<GameObject> 龙渊技能列表 = 剑客.objectsToSpawnAsChildren.ToList();
            龙渊技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Chukonu_Walk"]);
            龙渊技能列表.Add((GameObject)SLMALoader.SDic["moves"]["SwordArtParry"]);
            龙渊技能列表.Add((GameObject)SLMALoader.SDic["moves"]["Shogun_Dodge"]);
            龙渊技能列表.Add((GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Quickdraw"]);
            龙渊技能列表.Add(UPool.MyPool.AddObject("烈焰龙卷风", (GameObject)SLMALoader.SDic["moves"]["Move_RedJade_Tornado"], true, HideFlags.DontSave, null, 57822027, true));
            剑客.objectsToSpawnAsChildren = 龙渊技能列表.ToArray();
            // A pooled tornado explosion named 烈焰风 with 10 damage that spares teammates. An
            // ExplosionAddEffect applies a pooled Firebat burn, 火烧, lasting 2 seconds at 0.6 of
            // its damage multiplier.
            GameObject 龙吸火 = UPool.MyPool.AddObject("烈焰风", (GameObject)SLMALoader.SDic["explosions"]["E_RedJade_Tornado"]);
            龙吸火.GetComponentInChildren<Explosion>().damage = 10f;
            龙吸火.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            龙吸火.GetComponentInChildren<Explosion>().gameObject.AddComponent<ExplosionAddEffect>().EffectPrefab = UPool.MyPool.AddObject("火烧", (GameObject)SLMALoader.SDic["effects"]["16_E_Firebat"]).GetComponentInChildren<UnitEffectBase>();
            // GetComponent is used on the pooled 火烧 root, so the DamageOverTimeEffect must sit on
            // that root object, not only on a child.
            UPool.MyPool.GetObject("火烧").GetComponent<DamageOverTimeEffect>().color.color = new Color(3.9490197f, 3.517647f, 0.03686275f);
            UPool.MyPool.GetObject("火烧").GetComponent<DamageOverTimeEffect>().effectTime = 2f;
            UPool.MyPool.GetObject("火烧").GetComponent<DamageOverTimeEffect>().damageMultiplier *= 0.6f;
            工具箱.RendererColorChanger(龙吸火.GetComponentsInChildren<Renderer>(), new Color(3.9490197f, 3.517647f, 0.03686275f));
            // Index 4 is the fifth entry of the written-back array. It is the pooled tornado move
            // only when CreateUnit leaves the array empty, because the four moves added before it
            // come first.
            剑客.objectsToSpawnAsChildren[4].GetComponentInChildren<SpawnObject>().objectToSpawn = 龙吸火;
            工具箱.SetCooldown(剑客.objectsToSpawnAsChildren[4], 18f);
            // The two explosions 龙渊光 and 龙渊效果 are each scaled by 2.5, with a radius of 2, force of
            // 15 and damage of 50. The sword spawns both on hits, each with a 1 second cd.
            GameObject 剑光 = UPool.MyPool.AddObject("龙渊光", (GameObject)SLMALoader.SDic["explosions"]["E_MagicMissileSmite"]);
            剑光.transform.localScale *= 2.5f;
            剑光.GetComponentInChildren<Explosion>().radius = 2f;
            剑光.GetComponentInChildren<Explosion>().force = 15f;
            剑光.GetComponentInChildren<Explosion>().damage = 50f;
            剑光.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            GameObject 剑光2 = UPool.MyPool.AddObject("龙渊效果", (GameObject)SLMALoader.SDic["explosions"]["E_CrescentExplosion"]);
            剑光2.transform.localScale *= 2.5f;
            剑光2.GetComponentInChildren<Explosion>().radius = 2f;
            剑光2.GetComponentInChildren<Explosion>().force = 15f;
            剑光2.GetComponentInChildren<Explosion>().damage = 50f;
            剑光2.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            GameObject 龙渊剑 = 剑客.RightWeapon;
            // Cooldowns of 0.5 are set on both the melee weapon and its collision, and damage is
            // set outright to 200.
            龙渊剑.GetComponent<MeleeWeapon>().internalCooldown = 0.5f;
            龙渊剑.GetComponentInChildren<CollisionWeapon>().cooldown = 0.5f;
            龙渊剑.GetComponentInChildren<CollisionWeapon>().damage = 200f;
            龙渊剑.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 200f;
            龙渊剑.GetComponentInChildren<CollisionWeapon>().onImpactForce = 100f;
            MeleeWeaponSpawn 限定 = 龙渊剑.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>();
            限定.objectToSpawn = 剑光; 限定.cd = 1f;
            MeleeWeaponSpawn 无限 = 龙渊剑.GetComponentInChildren<CollisionWeapon>().gameObject.AddComponent<MeleeWeaponSpawn>();
            无限.objectToSpawn = 剑光2; 无限.cd = 1f;
            // Uses the same gold-orange value as the tornado and its burn, with channels far above
            // 1.
            工具箱.RendererColorChanger(龙渊剑.GetComponentsInChildren<Renderer>(), new Color(3.9490197f, 3.517647f, 0.03686275f));
            服饰.剑客(剑客);
        }
        #endregion
    }
}
