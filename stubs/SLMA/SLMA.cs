// Replacement for the SLMA modding library (not served by any registry), written from the mod's calls:
// SLMALoader indexes the game's content, SLMATool makes factions and units in it, MyPool keeps named copies.
using System;
using System.Collections.Generic;
using System.Linq;
using DM;
using Landfall.TABS;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SLMA
{
    public class SLMALoader
    {
        static SLMALoader instance;
        public static Dictionary<string, Dictionary<string, object>> SDic;

        public static SLMALoader GetInstance()
        {
            if (instance != null)
                return instance;
            var db = ContentDatabase.Instance().LandfallContentDatabase;
            SDic = new Dictionary<string, Dictionary<string, object>>
            {
                ["blueprints"] = db.UnitBlueprints.ToDictionary(b => b.Entity.Name, b => (object)b),
                ["weapons"] = ByName(db.Weapons), ["moves"] = ByName(db.Moves), ["clothes"] = ByName(db.Clothes),
                ["bases"] = ByName(db.Bases), ["projectiles"] = ByName(db.Projectiles), ["explosions"] = ByName(db.Explosions),
                ["effects"] = ByName(db.Effects), ["materials"] = ByName(db.Materials)
            };
            return instance = new SLMALoader();
        }

        static Dictionary<string, object> ByName<T>(List<T> objects) where T : Object =>
            objects.ToDictionary(o => o.name, o => (object)o);
    }

    public static class SLMATool
    {
        public static Faction CreateFaction(string name, UnitBlueprint[] units, Sprite icon, int index)
        {
            var faction = new Faction { name = name, Entity = { Name = name, SpriteIcon = icon }, index = index };
            faction.Units.AddRange(units ?? new UnitBlueprint[0]);
            ContentDatabase.Instance().LandfallContentDatabase.Factions.Add(faction);
            return faction;
        }

        public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseUnit, Faction faction)
        {
            var unit = baseUnit ? Object.Instantiate(baseUnit) : new UnitBlueprint { UnitBase = ContentDatabase.Instance().LandfallContentDatabase.Bases.Find(b => b.name == "Humanoid") };
            unit.name = unit.Entity.Name = name;
            faction.Units.Add(unit);
            ContentDatabase.Instance().LandfallContentDatabase.UnitBlueprints.Add(unit);
            return unit;
        }

        public static List<T> super组<T>(string group)
        {
            if (group != "Units")
                throw new ArgumentException("unknown group " + group);
            return ContentDatabase.Instance().LandfallContentDatabase.UnitBlueprints.OfType<T>().ToList();
        }
    }
}

namespace SLMA.UPool
{
    public static class MyPool
    {
        static readonly Dictionary<string, GameObject> pool = new Dictionary<string, GameObject>();
        static readonly GameObject holder = new GameObject("MyPool") { activeSelf = false };

        public static GameObject AddObject(string name, GameObject original, bool keep = true,
            HideFlags hideFlags = HideFlags.DontSave, Object owner = null, int id = 0, bool register = true)
        {
            var copy = Object.Instantiate(original, holder.transform);
            copy.name = name;
            return pool[name] = copy;
        }

        public static GameObject GetObject(string name) => pool.TryGetValue(name, out var pooled) ? pooled : null;
    }
}
