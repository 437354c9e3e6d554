// Stand-in for the game Totally Accurate Battle Simulator: its content database (DM), holding the prefabs,
// materials and unit blueprints that the mod reads, each with the components that the mod reaches on it.
// The prefabs sit under one inactive holder, so they never run.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace DM
{
    public class ContentDatabase
    {
        static ContentDatabase instance;
        public LandfallContentDatabase LandfallContentDatabase { get; } = new LandfallContentDatabase();
        public static ContentDatabase Instance() => instance ??= new ContentDatabase();
    }

    public class LandfallContentDatabase
    {
        public readonly List<Faction> Factions = new List<Faction>();
        public readonly List<UnitBlueprint> UnitBlueprints = new List<UnitBlueprint>();
        public readonly List<GameObject> Weapons = new List<GameObject>(), Moves = new List<GameObject>(),
            Bases = new List<GameObject>(), Projectiles = new List<GameObject>(), Explosions = new List<GameObject>(),
            Effects = new List<GameObject>(), Clothes = new List<GameObject>();
        public readonly List<Material> Materials = new List<Material>();
        readonly GameObject holder = new GameObject("Content") { activeSelf = false };

        /// <summary>
        /// The stub fills the database in code with a fixed set of named prefabs, materials and
        /// eight unit blueprints, each prefab carrying only the components listed here; the game's
        /// database instead refers to its shipped assets, so names, hit points and components here
        /// say nothing of the real content.
        /// </summary>
        public LandfallContentDatabase()
        {
            var red = Add(Materials, new Material { name = "TABS_Red", color = new Color(1f, 0f, 0f) });
            var blue = new Material { name = "TABS_Blue", color = new Color(0f, 0f, 1f) };
            Add(Materials, new Material { name = "M_viking_ice_Transparent", color = new Color(0.6f, 0.8f, 1f, 0.5f) });
            var humanoid = Add(Bases, Humanoid());

            foreach (var name in new[] { "FlamingSword", "Katana", "Trishula", "Quan" })
            {
                var weapon = Add(Weapons, Prefab(name, typeof(MeleeWeapon), typeof(CollisionWeapon), typeof(MeshRenderer)));
                if (name == "FlamingSword") weapon.AddComponent<AddObjectEffect>();
                if (name == "Katana") Paint(weapon.AddComponent<TeamColor>(), red, blue);
                if (name == "Trishula") weapon.AddComponent<WeaponForceAnimation>();
                if (name == "Trishula") weapon.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material(), new Material(), new Material() };
            }
            Add(Weapons, Thrown("Throw_Thunderbolt", Projectile("P_Thunderbolt")));
            Add(Weapons, Thrown("Throw_FireBall", Projectile("P_FireBall")));
            var staff = Add(Weapons, Prefab("PriestStaff_Storm", typeof(MeleeWeapon), typeof(CollisionWeapon)));
            for (var i = 0; i < 2; i++)
                Child(staff, Prefab("Storm" + i, typeof(ParticleSystem), typeof(ParticleSystemRenderer)));
            var chaosStaff = Thrown("DarkPeasantStaff", Projectile("P_DarkPeasant"));

            foreach (var name in new[] { "Chukonu_Walk", "SwordArtParry", "Wings_Leg_SuperP", "Shogun_Dodge", "Kick_Captain_R", "Jump_BerserkerShort", "ProjectileDodge_Quickdraw" })
                Add(Moves, Prefab(name));
            Add(Moves, Prefab("BlockAlways", typeof(BlockMove)));
            Add(Moves, Prefab("Fog", typeof(ParticleSystem), typeof(ParticleSystemRenderer)));
            Add(Moves, Prefab("BallAndChain_Jump", typeof(ConditionalEvent), typeof(DodgeMove)));
            Add(Moves, Prefab("Move_BansheeScream", typeof(SpawnObject), typeof(ConditionalEvent)));
            Add(Moves, Prefab("Move_RedJade_Tornado", typeof(SpawnObject), typeof(ConditionalEvent)));

            var missile = Add(Projectiles, Projectile("P_MagicMissile"));
            missile.AddComponent<SpawnObject>();
            missile.AddComponent<TrailRenderer>();
            foreach (var name in new[] { "E_ExplosionSamuraiGiant", "E_MagicMissileSmite", "E_DarkKingSword", "E_Scream", "E_Shout", "E_ExplosionIceGiant", "E_DarkKingTransformPoof", "E_RedJade_Tornado", "E_CrescentExplosion" })
            {
                var explosion = Add(Explosions, Prefab(name, typeof(Explosion), typeof(AddScreensShake), typeof(AddObjectEffect), typeof(PlaySoundEffect)));
                explosion.GetComponent<PlaySoundEffect>().SoundRef = name + "_Sound";
                Child(explosion, Prefab(name + "_Particles", typeof(ParticleSystem), typeof(ParticleSystemRenderer)));
            }
            Add(Effects, Prefab("E_IceSwordEffect", typeof(Effect_IceArrow)));
            Add(Effects, Prefab("14_E_DarkKingFire", typeof(DamageOverTimeEffect), typeof(ParticleSystemRenderer)));
            Add(Effects, Prefab("16_E_Firebat", typeof(DamageOverTimeEffect)));

            foreach (var name in new[] { "Crusader_Knight_Helmet", "Crusader_Jouster_Helmet", "Asia_Helmet003", "Asia_Mask001", "Asia_Armor001", "Asia_Shirt002", "Asia_armorflag001", "Asia_ShoulderPad001", "dynasty_longquansheath001", "Asia_WristArmor001", "Asia_Pants002", "Asia_LegWrap001", "Asia_LegArmor002", "Asia_Shoes001", "wilnyl_Gloves001", "Viking_Hair005", "Asia_Hat001", "Pirate_EyeBandana001", "good_sunmage_robe001", "Asia_Pants005", "Good_TimeNinjaShoes001", "Medieval_ChestArmor001", "Medieval_ShoulderPad003", "Crusader_Knight_ShoulderPad", "Medieval_Shirt002", "Medieval_HandGuard002", "Medieval_ElbowArmor_Both", "Medieval_Pants003", "executioner_Boots001", "Crown001", "Ancient_Cape001", "Ancient_Skirt001", "Ancient_Sandals_Low" })
                Paint(Add(Clothes, Prefab(name, typeof(MeshRenderer))).AddComponent<TeamColor>(), red, blue);

            var sword = Weapons[0];
            foreach (var (name, hp, weapon) in new[] { ("UNIT_MEDIEVAL_KNIGHT", 700f, sword), ("UNIT_FARMER_PITCHFORK", 100f, sword), ("UNIT_LEGACY_LEG_DARKP", 400f, chaosStaff), ("UNIT_SECRET_SHOGUN", 1500f, Weapons[1]), ("UNIT_ANCIENT_ZEUS", 2000f, Weapons[2]), ("UNIT_ASIA_SAMURAI", 900f, Weapons[3]), ("UNIT_HALLOWEEN_REAPER", 800f, Weapons[1]), ("UNIT_FANTASYEVIL_DARKKING", 3000f, sword) })
                UnitBlueprints.Add(new UnitBlueprint { name = name, Entity = { Name = name }, health = hp, UnitBase = humanoid, RightWeapon = weapon, vocalRef = name + "_Vocal", deathRef = name + "_Death" });
        }

        T Add<T>(List<T> list, T item)
        {
            list.Add(item);
            return item;
        }

        GameObject Prefab(string name, params Type[] components)
        {
            var prefab = new GameObject(name);
            prefab.transform.SetParent(holder.transform);
            foreach (var type in components)
                prefab.AddComponent(type);
            return prefab;
        }

        static Transform Child(GameObject parent, GameObject child)
        {
            child.transform.SetParent(parent.transform);
            return child.transform;
        }

        static void Paint(TeamColor teamColor, Material red, Material blue)
        {
            teamColor.redMaterial = red;
            teamColor.blueMaterial = blue;
        }

        GameObject Projectile(string name) => Prefab(name, typeof(ProjectileHit), typeof(MeshRenderer));

        GameObject Thrown(string name, GameObject projectile)
        {
            var weapon = Prefab(name, typeof(RangeWeapon));
            weapon.GetComponent<RangeWeapon>().ObjectToSpawn = projectile;
            return weapon;
        }

        // The game's base unit: its handlers on the root, a rig of 13 limbs, a body and a pair of eyes.
        GameObject Humanoid()
        {
            var unit = Prefab("Humanoid", typeof(Unit), typeof(DataHandler), typeof(WeaponHandler), typeof(HoldingHandler),
                typeof(StandingHandler), typeof(MovementHandler), typeof(GeneralInput), typeof(HealthHandler));
            var rig = Child(unit, Prefab("Rig", typeof(UnitRig), typeof(EyeSpawner))).GetComponent<UnitRig>();
            Child(unit, Prefab("Body", typeof(SkinnedMeshRenderer)));
            foreach (var field in typeof(UnitRig).GetFields().Where(f => f.FieldType == typeof(Transform)))
                field.SetValue(rig, Child(rig.gameObject, Prefab(field.Name.Substring(2))));
            var data = unit.GetComponent<DataHandler>();
            data.mainRig = rig.m_torso.gameObject.AddComponent<Rigidbody>();
            data.weaponHandler = unit.GetComponent<WeaponHandler>();
            unit.GetComponent<Unit>().data = data;
            unit.GetComponent<Unit>().holdingHandler = unit.GetComponent<HoldingHandler>();
            var eyes = Prefab("Eyes");
            Child(eyes, Prefab("EyeLeft", typeof(MeshRenderer)));
            Child(eyes, Prefab("EyeRight", typeof(MeshRenderer)));
            rig.GetComponent<EyeSpawner>().eyeObject = eyes;
            return unit;
        }
    }
}
