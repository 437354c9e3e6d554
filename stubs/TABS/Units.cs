// Stand-in for the game Totally Accurate Battle Simulator: units, blueprints and factions.
// UnitBlueprint.Spawn is the game's spawn, done plainly (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS.AI.Components.Modifiers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Landfall.TABS
{
    public class DatabaseEntity
    {
        public string Name;
        public Sprite SpriteIcon;
        public void SetSpriteIcon(Sprite icon) => SpriteIcon = icon;
    }

    public class UnitBlueprint : Object
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public GameObject UnitBase, RightWeapon, LeftWeapon;
        public GameObject[] objectsToSpawnAsChildren = new GameObject[0];
        public GameObject[] m_props;
        public PropItemData[] m_propData;
        public List<IMovementComponent> MovementComponents = new List<IMovementComponent>();
        public float health = 100f, movementSpeedMuiltiplier = 1f, minSizeRandom = 1f, maxSizeRandom = 1f, massMultiplier = 1f;
        public uint forceCost = 100;
        public bool holdinigWithTwoHands;
        public string vocalRef, deathRef;

        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, float size = 1f, Object x = null)
        {
            var unit = Object.Instantiate(UnitBase, position, rotation);
            var data = unit.GetComponent<DataHandler>();
            data.health = data.maxHealth = health;
            data.team = team;
            var rig = unit.GetComponentInChildren<UnitRig>();
            var holding = unit.GetComponent<HoldingHandler>();
            if (RightWeapon)
                holding.rightObject = data.weaponHandler.rightWeapon = Hold(RightWeapon, rig.m_wristRight);
            if (LeftWeapon)
                holding.leftObject = data.weaponHandler.leftWeapon = Hold(LeftWeapon, rig.m_wristLeft);
            foreach (var child in objectsToSpawnAsChildren.Concat(m_props ?? new GameObject[0]).Where(o => o))
                Object.Instantiate(child, unit.transform);
            return new[] { unit };
        }

        static Weapon Hold(GameObject weapon, Transform hand) =>
            Object.Instantiate(weapon, hand.position, hand.rotation, hand).GetComponent<Weapon>();
    }

    public class Faction : Object
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public List<UnitBlueprint> Units = new List<UnitBlueprint>();
        public int index;
    }

    public class PropItemData
    {
        public int[] m_colors;
        public bool[] m_isTeamColor;
    }

    public class Unit : MonoBehaviour
    {
        public DataHandler data;
        public HoldingHandler holdingHandler;
        public bool dead;
    }
}

namespace Landfall.TABS.AI.Components.Modifiers
{
    public interface IMovementComponent { }
    public struct KeepPreferredDistance : IMovementComponent { }
    public struct KeepRangedDistance : IMovementComponent { }
    public struct NeverStopRunning : IMovementComponent { }
}

public enum Team { Red, Blue }

public class DataHandler : MonoBehaviour
{
    public float health, maxHealth;
    public bool Dead;
    public Team team;
    public Rigidbody mainRig;
    public WeaponHandler weaponHandler;
}

public class UnitRig : MonoBehaviour
{
    public Transform m_head, m_neck, m_torso, m_shoulderLeft, m_shoulderRight, m_armLeft, m_armRight,
        m_wristLeft, m_wristRight, m_legLeft, m_legRight, m_footLeft, m_footRight;
}

public class WeaponHandler : MonoBehaviour
{
    public Weapon rightWeapon, leftWeapon;
}

public class HoldingHandler : MonoBehaviour
{
    public Weapon rightObject, leftObject;

    public void LetGoOfAll()
    {
        foreach (var held in new[] { rightObject, leftObject }.Where(w => w))
            held.transform.SetParent(null);
        rightObject = leftObject = null;
    }
}

public class HealthHandler : MonoBehaviour
{
    Action damageAction;
    public void AssignDamageAction(Action action) => damageAction += action;

    public void TakeDamage(float damage)
    {
        GetComponent<DataHandler>().health -= damage;
        damageAction?.Invoke();
    }
}

public class StandingHandler : MonoBehaviour { }
public class MovementHandler : MonoBehaviour { }

public class GeneralInput : MonoBehaviour
{
    public bool shift;
}

public class EyeSpawner : MonoBehaviour
{
    public GameObject eyeObject;
}

public class TeamColor : MonoBehaviour
{
    public Material blueMaterial, redMaterial;
}

public class MainMenuTimeHandler : MonoBehaviour
{
    public float delay, targetCamDistance;
    public bool frozen;
    public void Freeze() => frozen = true;
}

public interface ISaveLoaderService { }
public class SaveLoaderService : ISaveLoaderService { }

public class ServiceLocator : MonoBehaviour
{
    static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
    void Awake() => services[typeof(ISaveLoaderService)] = new SaveLoaderService();
    public static T GetService<T>() where T : class => services.TryGetValue(typeof(T), out var service) ? (T)service : null;
}
