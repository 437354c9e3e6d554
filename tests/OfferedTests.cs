/*
 * Checks the mod's helper components on units spawned in the shared game. Each test spawns a unit
 * or adds a component, runs a frame with Frame.Run so that Unity's start hooks fire, and then
 * inspects the result. Some tests compare against a pooled object to show that the unit's own
 * material instances change while the pool's shared materials stay the same. The random test
 * reseeds UnityEngine.Random so that the expected value and the component draw the same numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using SellaLix;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

[Collection("game")]
public class OfferedTests
{
    /// <summary>
    /// The fixture parameter is not used, but taking it makes xunit build the shared Game before
    /// any test here runs.
    /// </summary>
    public OfferedTests(Game game) { }

    [Fact]
    public void 召唤兵种_summons_a_row_for_its_units_team_and_uses_the_menu_clock_when_there_is_one()
    {
        var host = Game.Spawn("Giant Sword Knight", Team.Red);
        // With the host at z 10, the three summoned units, spaced 2 apart, are expected at z 7, 9
        // and 11.
        host.transform.position = new Vector3(0f, 0f, 10f);
        var before = Game.Units(Team.Red);
        var summon = host.AddComponent<召唤兵种>();
        (summon.蓝图, summon.数量, summon.间距, summon.冲刺) = (Game.Blueprint("UNIT_MEDIEVAL_KNIGHT"), 3, 2f, true);
        Frame.Run();
        var summoned = Game.Units(Team.Red).Except(before).ToList();
        Assert.Equal(new[] { 7f, 9f, 11f }, summoned.Select(u => u.transform.position.z));
        Assert.All(summoned, u => Assert.True(u.GetComponent<GeneralInput>().shift));
        summoned[0].GetComponent<HealthHandler>().TakeDamage(10f);
        // With no MainMenuTimeHandler in the scene, a summoned unit's death leaves time null.
        Assert.Null(summon.time);

        // Once a menu clock exists, the summon copies its delay and distance into it, and a death
        // freezes it. The clock is destroyed at the end so that later tests find none.
        var clock = new GameObject("Menu").AddComponent<MainMenuTimeHandler>();
        before = Game.Units(Team.Red);
        summon = host.AddComponent<召唤兵种>();
        (summon.蓝图, summon.数量, summon.延迟, summon.距离) = (Game.Blueprint("UNIT_MEDIEVAL_KNIGHT"), 1, 2f, 30f);
        Frame.Run();
        var unit = Game.Units(Team.Red).Except(before).Single();
        Assert.Equal((2f, 30f, false), (clock.delay, clock.targetCamDistance, unit.GetComponent<GeneralInput>().shift));
        Assert.False(clock.frozen);
        unit.GetComponent<HealthHandler>().TakeDamage(10f);
        Assert.True(clock.frozen);
        Object.Destroy(clock.gameObject);
    }

    [Fact]
    public void RandomColor_paints_every_renderer_one_random_colour()
    {
        var unit = Game.Spawn("Shadow General");
        unit.AddComponent<工具箱.RandomColor>();
        // Draws the three channels from seed 5 to build the expected colour, then reseeds so that
        // the component's draws repeat them.
        Random.InitState(5);
        var colour = new Color(Random.value, Random.value, Random.value);
        Random.InitState(5);
        Frame.Run();
        Assert.All(unit.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials), m => Assert.Equal(colour, m.color));
        // The pooled katana's shared material stays unpainted.
        Assert.NotEqual(colour, Game.Pooled("霓虹剑").GetComponent<Renderer>().sharedMaterials[0].color);
    }

    [Fact]
    public void RandomSpawn_gives_a_melee_weapon_one_of_its_objects_to_spawn_on_hit()
    {
        var objects = new List<GameObject> { Game.Pooled("重击"), Game.Pooled("龙渊光") };
        var sword = Game.Spawn("Giant Sword Knight").GetComponent<DataHandler>().weaponHandler.rightWeapon.gameObject;
        var staff = Game.Spawn("Chaos").GetComponent<DataHandler>().weaponHandler.rightWeapon.gameObject;
        // Spawn components already present are recorded so that the one RandomSpawn adds can be
        // found by difference.
        var spawns = sword.GetComponentsInChildren<MeleeWeaponSpawn>();
        sword.AddComponent<工具箱.RandomSpawn>().objectsToSpawn = objects;
        staff.AddComponent<工具箱.RandomSpawn>().objectsToSpawn = objects;
        Frame.Run();
        var added = sword.GetComponentsInChildren<MeleeWeaponSpawn>().Except(spawns).Single();
        Assert.Contains(added.objectToSpawn, objects);
        // The Chaos staff is a RangeWeapon, and it gets no spawn component.
        Assert.Empty(staff.GetComponentsInChildren<MeleeWeaponSpawn>());
    }

    [Fact]
    public void SetMetallo_makes_a_units_own_materials_metallic_glossy_and_coloured()
    {
        var unit = Game.Spawn("Poseidon");
        工具箱.SetMetallo(unit, 0.9f, 0.7f, new Color(0f, 1f, 2f));
        Assert.All(unit.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials), m =>
            Assert.Equal((0.9f, 0.7f, 1f, new Color(0f, 1f, 2f)), (m.GetFloat("_Metallic"), m.GetFloat("_Glossiness"), m.GetFloat("_SpecularHighlights"), m.color)));
        // The pooled trident's shared material keeps metallic 0.
        Assert.Equal(0f, Game.Pooled("三叉戟").GetComponent<Renderer>().sharedMaterials[0].GetFloat("_Metallic"));
    }
}
