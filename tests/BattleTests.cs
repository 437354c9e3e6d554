/*
 * Checks the mod's units in the stub world: each test spawns units through the shared Game
 * fixture, calls an effect or move directly or runs Frame.Run, then asserts on scales, particles,
 * spawned objects, health and removed components. Objects left by earlier tests stay in the world,
 * so counts are taken as differences. Random outcomes are picked through Game.SeedWhere with a
 * predicate repeating the Random calls the tested code is expected to make.
 */
using System.Linq;
using Landfall.TABS;
using SellaLix;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>
/// One xUnit collection runs its tests one at a time, which these need since they share one static
/// world.
/// </summary>
[Collection("game")]
public class BattleTests
{
    public BattleTests(Game game) { }

    /// <summary>
    /// Objects under an inactive holder or pool are not counted.
    /// </summary>
    static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;

    [Fact]
    public void 肌肉_scales_the_knights_rig_when_it_starts()
    {
        // No frame is run, so the scales must already be set when Game.Spawn returns; arms, wrists
        // and legs all get 1.15 in x and z, and the head stays at 1.
        var rig = Game.Spawn("Giant Sword Knight").GetComponentInChildren<UnitRig>();
        Assert.Equal(new Vector3(1.1f, 1f, 1.3f), rig.m_torso.localScale);
        Assert.All(new[] { rig.m_armLeft, rig.m_armRight, rig.m_wristLeft, rig.m_wristRight, rig.m_legLeft, rig.m_legRight },
            limb => Assert.Equal(new Vector3(1.15f, 1f, 1.15f), limb.localScale));
        Assert.Equal(new Vector3(1f, 1f, 1f), rig.m_head.localScale);
    }

    [Fact]
    public void 圣光粒子_gives_the_knights_sword_looping_golden_storm_particles()
    {
        // Each particle child must sit directly under the sword, not deeper.
        var sword = Game.Spawn("Giant Sword Knight").GetComponent<DataHandler>().weaponHandler.rightWeapon;
        var particles = sword.GetComponentsInChildren<ParticleSystem>();
        Assert.Equal(new[] { "Storm0", "Storm1" }, particles.Select(p => p.gameObject.name));
        Assert.All(particles, p => Assert.Equal((true, new Color(2f, 2f, 0f), new Vector3(2f, 2f, 2f)), (p.loop, p.startColor, p.transform.localScale)));
        Assert.All(particles, p => Assert.Same(sword.transform, p.transform.parent));
    }

    [Fact]
    public void 爆炸_spawns_thirty_projectiles_on_a_hit_where_the_roll_allows()
    {
        var effect = Game.Spawn("Giant Sword Knight").GetComponentInChildren<爆炸>();
        var hit = new Collision { transform = Game.Spawn("Chaos", Team.Red).transform };
        foreach (var (allowed, spawned) in new[] { (true, 30), (false, 0) })
        {
            var before = Count<ProjectileHit>();
            // The predicate repeats the roll 50 >= Random.Range(0, 75); when it holds, 30
            // projectiles must appear, and when it fails, none.
            Game.SeedWhere(() => 50f >= Random.Range(0f, 75f) == allowed);
            effect.DoEffect(hit.transform, hit);
            Assert.Equal(spawned, Count<ProjectileHit>() - before);
        }
        // Last works because the stub's FindObjectsOfType keeps creation order, so the newest
        // projectile is the one checked.
        Assert.Contains(Object.FindObjectsOfType<ProjectileHit>().Last().name, new[] { "P_Thunderbolt", "P_FireBall" });
    }

    [Fact]
    public void 混沌化_scrambles_a_hit_unit_and_then_removes_itself()
    {
        var projectile = Object.Instantiate(Game.Pooled("混沌球"));
        var target = Game.Spawn("Giant Sword Knight", Team.Red);
        var sword = target.GetComponent<HoldingHandler>().rightObject;
        // Rolls in order: one passing at 60 percent or below, 24 in -5..5 that do not count, then
        // one passing at 40 percent or below; both must pass.
        Game.SeedWhere(() =>
        {
            var scrambled = 100 * Random.Range(0.0f, 1.0f) <= 60f;
            for (var i = 0; i < 24; i++) Random.Range(-5f, 5f);
            return scrambled && 100 * Random.Range(0.0f, 1.0f) <= 40f;
        });
        // A false return must leave the knight rescaled, dead, disarmed with its sword unparented,
        // without standing and movement handlers, and the projectile without the effect.
        Assert.False(projectile.GetComponent<混沌化>().DoEffect(new HitData { transform = target.GetComponentInChildren<UnitRig>().m_torso }));
        Assert.NotEqual(new Vector3(1.1f, 1f, 1.3f), target.GetComponentInChildren<UnitRig>().m_torso.localScale);
        Assert.True(target.GetComponent<DataHandler>().Dead && target.GetComponent<Unit>().dead);
        Assert.Null(target.GetComponent<HoldingHandler>().rightObject);
        Assert.Null(sword.transform.parent);
        Assert.Null(target.GetComponent<StandingHandler>());
        Assert.Null(target.GetComponent<MovementHandler>());
        Assert.Null(projectile.GetComponent<混沌化>());

        var other = Object.Instantiate(Game.Pooled("混沌球"));
        var ground = new GameObject("Ground");
        // A bare object hit under a fixed seed must keep its scale and gain no components, yet the
        // effect still removes itself.
        Random.InitState(0);
        other.GetComponent<混沌化>().DoEffect(new HitData { transform = ground.transform });
        Assert.Equal(new Vector3(1f, 1f, 1f), ground.transform.localScale);
        Assert.Single(ground.GetComponentsInChildren<Component>());
        Assert.Null(other.GetComponent<混沌化>());
    }

    [Fact]
    public void 混沌流光_gives_the_pooled_chaos_body_its_thirteen_trails()
    {
        var pooled = Game.Pooled("混沌体");
        // The pooled copy lies under an inactive holder; the stub's GetComponentsInChildren still
        // searches it.
        var before = pooled.GetComponentsInChildren<TrailRenderer>().Length;
        Game.Spawn("Chaos");
        var added = pooled.GetComponentsInChildren<TrailRenderer>().Length - before;
        // The growth must be a positive multiple of 13, one trail per Transform field of UnitRig.
        Assert.True(added > 0 && added % 13 == 0);
        var rig = pooled.GetComponentInChildren<UnitRig>();
        // GetComponent reads each limb's first trail, so with several sets only the first is
        // checked.
        Assert.All(typeof(UnitRig).GetFields().Where(f => f.FieldType == typeof(Transform)).Select(f => (Transform)f.GetValue(rig)),
            limb => Assert.Equal((0.05f, new Color(0.8f, 0f, 0f), 0.6f), (limb.GetComponent<TrailRenderer>().startWidth, limb.GetComponent<TrailRenderer>().endColor, limb.GetComponent<TrailRenderer>().time)));
    }

    [Fact]
    public void 混沌降临_at_half_health_brings_a_reaper_and_a_dark_king()
    {
        var chaos = Game.Spawn("Chaos", Team.Red);
        var data = chaos.GetComponent<DataHandler>();
        var before = Game.Units(Team.Red);
        Frame.Run();
        Assert.NotNull(chaos.GetComponent<混沌降临>());
        Assert.Equal(before.Count, Game.Units(Team.Red).Count);

        // Health at exactly half must already trigger the summon.
        data.health = data.maxHealth * 0.5f;
        Frame.Run();
        var poof = chaos.GetComponentsInChildren<Explosion>().Single(e => e.name == "E_DarkKingTransformPoof");
        Assert.Equal((500f, true, Explosion.ForceDirection.Outwards, 200f), (poof.damage, poof.ignoreTeamMates, poof.forceDirection, poof.force));
        var summoned = Game.Units(Team.Red).Except(before).ToList();
        Assert.Equal(2, summoned.Count);
        Assert.All(summoned, u => Assert.Equal(5000f, u.data.health));
        // Weapons are compared in sequence, so the reaper must come before the dark king.
        Assert.Equal(new[] { "UNIT_HALLOWEEN_REAPER", "UNIT_FANTASYEVIL_DARKKING" }.Select(n => Game.Blueprint(n).RightWeapon.name), summoned.Select(u => u.GetComponent<HoldingHandler>().rightObject.name));
        Assert.Null(chaos.GetComponent<混沌降临>());
    }

    [Fact]
    public void 黑暗化_weakens_the_enemy_and_summons_five_units_for_the_shadow_general()
    {
        var general = Game.Spawn("Shadow General", Team.Blue).GetComponentInChildren<黑暗化>();
        foreach (var enemyName in new[] { "Giant Sword Knight", "Chaos" })
        {
            var enemy = Game.Spawn(enemyName, Team.Red).GetComponent<DataHandler>();
            var (blue, explosions) = (Game.Units(Team.Blue).Count, Object.FindObjectsOfType<Explosion>());
            var pooled = Game.Pooled("混沌球").GetComponent<ProjectileHit>();
            // Saved to show at the end that weakening the enemy's projectile left the shared
            // pooled 混沌球 untouched.
            var shared = (pooled.damage, pooled.force, pooled.objectsToSpawn);
            // Expected: 99 new E_Shout explosions, five more blue units, enemy health and
            // maxHealth both half the blueprint's, and an infinite internalCooldown.
            general.DoMove(null, enemy.mainRig, enemy);
            var shouts = Object.FindObjectsOfType<Explosion>().Except(explosions).ToList();
            Assert.Equal(99, shouts.Count);
            Assert.All(shouts, e => Assert.Equal(("E_Shout", 500f, 4f, true), (e.name, e.damage, e.radius, e.ignoreTeamMates)));
            Assert.Equal(blue + 5, Game.Units(Team.Blue).Count);
            Assert.Equal((0.5f * Game.Blueprint(enemyName).health, 0.5f * Game.Blueprint(enemyName).health), (enemy.health, enemy.maxHealth));
            var weapon = enemy.weaponHandler.rightWeapon;
            Assert.Equal(float.PositiveInfinity, weapon.internalCooldown);
            if (weapon is MeleeWeapon)
                Assert.Equal((0f, 0f, float.PositiveInfinity), (weapon.GetComponent<CollisionWeapon>().damage, weapon.GetComponent<CollisionWeapon>().onImpactForce, weapon.GetComponent<CollisionWeapon>().cooldown));
            else
            {
                var own = ((RangeWeapon)weapon).ObjectToSpawn.GetComponent<ProjectileHit>();
                Assert.Equal((0f, 0f, null), (own.damage, own.force, own.objectsToSpawn));
                Assert.False(own.gameObject.activeInHierarchy);
            }
            Assert.Equal(shared, (pooled.damage, pooled.force, pooled.objectsToSpawn));
        }
    }
}
