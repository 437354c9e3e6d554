// Stand-in for the game Totally Accurate Battle Simulator: weapons, moves, explosions and effects, as the data
// that the mod sets; the game's own behaviour for them (hits, AI, physics) is not rebuilt.
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public float internalCooldown = 1f;
}

public class MeleeWeapon : Weapon
{
    public float maxRange = 1f;
}

public class RangeWeapon : Weapon
{
    public GameObject ObjectToSpawn;
    public float force = 1f;
    public int numberOfObjects = 1;
}

public class CollisionWeapon : MonoBehaviour
{
    public float damage = 100f, cooldown = 0.5f, onImpactForce, impactMultiplier = 1f, teamDamage = 1f;
    public bool ignoreTeamMates;
}

public class MeleeWeaponSpawn : MonoBehaviour
{
    public GameObject objectToSpawn;
    public float cd;
}

public class ProjectileHit : MonoBehaviour
{
    public float damage = 100f, force = 1f;
    public GameObject[] objectsToSpawn = new GameObject[0];
    public bool ignoreTeamMates;
}

public class HitData
{
    public Transform transform;
}

public abstract class ProjectileHitEffect : MonoBehaviour
{
    public abstract bool DoEffect(HitData hit);
}

public abstract class CollisionWeaponEffect : MonoBehaviour
{
    public abstract void DoEffect(Transform hitTransform, Collision collision);
}

public class Explosion : MonoBehaviour
{
    public enum ForceDirection { Outwards }
    public float radius = 2f, force = 100f, damage = 100f;
    public bool ignoreTeamMates;
    public ForceDirection forceDirection;
}

public class AddScreensShake : MonoBehaviour
{
    public enum ShakeDirection { All, Up }
    public float amount = 1f;
    public ShakeDirection shakeDirection;
}

public class SpawnObject : MonoBehaviour
{
    public GameObject objectToSpawn;
    public int numberToSpawn = 1;
}

public class PlaySoundEffect : MonoBehaviour
{
    public string SoundRef;
}

public class UnitEffectBase : MonoBehaviour { }

public class AddObjectEffect : MonoBehaviour
{
    public UnitEffectBase EffectPrefab;
}

public class ExplosionAddEffect : MonoBehaviour
{
    public UnitEffectBase EffectPrefab;
}

public class UnitColorInstance
{
    public Color color = Color.white;
}

public class Effect_IceArrow : UnitEffectBase
{
    public float amount = 1f, damageMultiplier = 1f;
    public Material iceMaterial;
    public UnitColorInstance color = new UnitColorInstance();
}

public class DamageOverTimeEffect : UnitEffectBase
{
    public float damageMultiplier = 1f, effectTime = 3f;
    public UnitColorInstance color = new UnitColorInstance();
}

public class WeaponForceAnimation : MonoBehaviour { }
public class BlinkDagger : MonoBehaviour { }

public class BlockMove : MonoBehaviour
{
    public float blockAngle, blockPower, timeBetweenMeleeBlocks;
    public int projectilesPerBlock;
}

public class EventCondition
{
    public enum ConditionType { Timer }
    public ConditionType conditionType;
    public float value, counter;
}

public class ConditionalEventInstance
{
    public EventCondition[] conditions = { new EventCondition() };
    public Move[] moves = new Move[0];
}

public class ConditionalEvent : MonoBehaviour
{
    public ConditionalEventInstance[] events = { new ConditionalEventInstance() };
}

public abstract class Move : MonoBehaviour
{
    public abstract void DoMove(Rigidbody enemyWeapon, Rigidbody enemyTorso, DataHandler targetData);
}

public class DodgeMove : Behaviour
{
    public float forceMultiplier = 1f;
}
