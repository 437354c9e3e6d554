/*
 * Checks what loading the plugin puts into the game's content: icons, the faction with its five
 * unit blueprints and their stats, and the changed copies of weapons, moves, bases and effects.
 * Most assertions read pooled objects by name through Game.Pooled. The last test reads the game's
 * originals from SLMALoader.SDic to show that those copies left them unchanged. All tests share
 * the Game fixture, so they rely on its constructor having loaded the plugin and run frames until
 * loading ended.
 */
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI.Components.Modifiers;
using SellaLix;
using SLMA;
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests
{
    readonly Game game;
    public StartTests(Game game) => this.game = game;

    [Fact]
    public void Icons_load_from_the_embedded_placeholders()
    {
        // Each listed name must resolve to a 64 by 64 sprite whose rect covers the whole texture
        // width.
        foreach (var name in new[] { "mod.png", "巨剑骑士.png", "混沌.png", "幕府.png", "波塞冬.png", "剑客.png" })
        {
            var sprite = 工具箱.GetStreamSprite(name);
            Assert.Equal((64, 64), (sprite.texture.width, sprite.texture.height));
            Assert.Equal(64f, sprite.rect.width);
        }
    }

    [Fact]
    public void Before_the_games_services_exist_the_loader_waits_and_adds_nothing()
    {
        // The fixture recorded these flags before it added the ServiceLocator. At that point the
        // loader still had work pending each frame, yet it had added no faction and left SDic
        // null.
        Assert.True(game.WaitingBeforeServices);
        Assert.False(game.AddedBeforeServices);
    }

    [Fact]
    public void Loading_the_plugin_adds_the_faction_with_its_five_units()
    {
        var faction = Game.Mod;
        // Checks the faction's index and icon size, then its units in this exact order, each also
        // registered among the content database's blueprints.
        Assert.Equal(48965, faction.index);
        Assert.Equal(64, faction.Entity.SpriteIcon.texture.width);
        Assert.Equal(new[] { "Giant Sword Knight", "Chaos", "Shadow General", "Poseidon", "Long Yuan Swordsman" }, faction.Units.Select(u => u.Entity.Name));
        Assert.All(faction.Units, u => Assert.Contains(u, Game.Content.UnitBlueprints));
        Assert.All(faction.Units, u => Assert.Equal(64, u.Entity.SpriteIcon.texture.height));

        // Holds one row per unit in faction order: health, force cost, speed multiplier, size
        // range, mass and two-handedness. Then come the stock unit whose voice is borrowed, the
        // pooled right weapon, the child moves in order, the prop count, and the type of the
        // single movement component, or null when there is none.
        var expected = new (float health, uint cost, float speed, float min, float max, float mass, bool twoHands, string voice, string weapon, string moves, int props, System.Type movement)[]
        {
            (1500f, 4500u, 1.25f, 1.45f, 1.45f, 20f, true, "UNIT_MEDIEVAL_KNIGHT", "圣の剑", "格挡 Chukonu_Walk SwordArtParry", 10, typeof(KeepPreferredDistance)),
            (1000f, 999999999u, 1.5f, 1.35f, 1.35f, 3f, false, "UNIT_FARMER_PITCHFORK", "混沌", "Chukonu_Walk Wings_Leg_SuperP Wings_Leg_SuperP 混沌雾", 0, typeof(KeepRangedDistance)),
            (1800f, 18500u, 2f, 1.35f, 1.35f, 25f, true, "UNIT_SECRET_SHOGUN", "霓虹剑", "Chukonu_Walk SwordArtParry Shogun_Dodge Kick_Captain_R BlockAlways 黑暗怒吼", 13, typeof(KeepPreferredDistance)),
            (1200f, 7500u, 1.8f, 1.25f, 1.3f, 20f, true, "UNIT_ANCIENT_ZEUS", "三叉戟", "Chukonu_Walk Jump_BerserkerShort ProjectileDodge_Quickdraw 海潮涌起", 5, typeof(KeepPreferredDistance)),
            (500f, 1800u, 2.2f, 1.25f, 1.3f, 25f, true, "UNIT_ASIA_SAMURAI", "七星龙渊剑", "Chukonu_Walk SwordArtParry Shogun_Dodge ProjectileDodge_Quickdraw 烈焰龙卷风", 6, null),
        };
        for (var i = 0; i < 5; i++)
        {
            var unit = faction.Units[i];
            var e = expected[i];
            Assert.Equal((e.health, e.cost, e.speed, e.min, e.max, e.mass, e.twoHands), (unit.health, unit.forceCost, unit.movementSpeedMuiltiplier, unit.minSizeRandom, unit.maxSizeRandom, unit.massMultiplier, unit.holdinigWithTwoHands));
            // For example, voice UNIT_ASIA_SAMURAI must give UNIT_ASIA_SAMURAI_Vocal and
            // UNIT_ASIA_SAMURAI_Death.
            Assert.Equal((e.voice + "_Vocal", e.voice + "_Death"), (unit.vocalRef, unit.deathRef));
            Assert.Same(Game.Pooled(e.weapon), unit.RightWeapon);
            // Joining the names keeps order and duplicates, so Chaos must carry Wings_Leg_SuperP
            // twice.
            Assert.Equal(e.moves, string.Join(" ", unit.objectsToSpawnAsChildren.Select(m => m.name)));
            // A null prop array counts as zero, which is how Chaos's expected 0 is met.
            Assert.Equal(e.props, unit.m_props?.Length ?? 0);
            Assert.Equal(e.movement, unit.MovementComponents.SingleOrDefault()?.GetType());
        }
        // The first unit has 8 prop data entries against its 10 props.
        Assert.Equal(8, faction.Units[0].m_propData.Length);
        // Chaos holds one and the same weapon object in both hands.
        Assert.Same(faction.Units[1].RightWeapon, faction.Units[1].LeftWeapon);
    }

    [Fact]
    public void Each_of_the_five_units_spawns_with_its_weapon_and_moves()
    {
        foreach (var blueprint in Game.Mod.Units)
        {
            var unit = Game.Spawn(blueprint.Entity.Name);
            // The held weapon must match the blueprint's weapon by name and hang directly from the
            // rig's right wrist.
            var weapon = unit.GetComponent<HoldingHandler>().rightObject;
            Assert.Equal((blueprint.RightWeapon.name, unit.GetComponentInChildren<UnitRig>().m_wristRight), (weapon.name, weapon.transform.parent));
            var moves = blueprint.objectsToSpawnAsChildren.Select(m => m.name).ToList();
            // Only direct children named after a move are compared, in child order, so a move that
            // is missing, nested deeper or out of order fails.
            Assert.Equal(moves, unit.GetComponentsInChildren<Transform>().Where(t => t.parent == unit.transform && moves.Contains(t.name)).Select(t => t.name));
        }
    }

    [Fact]
    public void Init_gives_each_unit_its_changed_copies()
    {
        var sword = Game.Pooled("圣の剑");
        Assert.NotNull(sword.GetComponent<肌肉>());
        Assert.NotNull(sword.GetComponent<圣光粒子>());
        Assert.Equal(new[] { Game.Pooled("@雷"), Game.Pooled("@火") }, sword.GetComponent<爆炸>().ObjectToSpawn);
        Assert.Equal(30, sword.GetComponent<爆炸>().numOfSpawn);
        // Damage is written as 100 × 1.2 = 120; the next test finds 100 on the game's
        // FlamingSword.
        Assert.Equal((1f, 100f * 1.2f, 1f, 6000f, true), (sword.GetComponent<MeleeWeapon>().internalCooldown, sword.GetComponent<CollisionWeapon>().damage, sword.GetComponent<CollisionWeapon>().cooldown, sword.GetComponent<CollisionWeapon>().onImpactForce, sword.GetComponent<CollisionWeapon>().ignoreTeamMates));
        Assert.Equal(200f, sword.GetComponent<MeleeWeaponSpawn>().objectToSpawn.GetComponent<Explosion>().damage);
        Assert.All(sword.GetComponent<MeshRenderer>().sharedMaterials, m => Assert.Equal(new Color(2.5f, 2.5f, 0f), m.color));
        // The effect prefab is cast to Effect_IceArrow, so an effect of another type fails at the
        // cast before the amount of 5 is checked.
        Assert.Equal(5f, ((Effect_IceArrow)sword.GetComponent<AddObjectEffect>().EffectPrefab).amount);
        // The block move is expected to have a 180 degree angle, zero power, 50 projectiles per
        // block and zero time between melee blocks.
        Assert.Equal((180f, 0f, 50, 0f), (Game.Pooled("格挡").GetComponent<BlockMove>().blockAngle, Game.Pooled("格挡").GetComponent<BlockMove>().blockPower, Game.Pooled("格挡").GetComponent<BlockMove>().projectilesPerBlock, Game.Pooled("格挡").GetComponent<BlockMove>().timeBetweenMeleeBlocks));
        Assert.All(Game.Pooled("头1").GetComponentsInChildren<TeamColor>(), t => Assert.Equal(new Color(2.5f, 2.5f, 0f), t.blueMaterial.color));

        var staff = Game.Pooled("混沌").GetComponent<RangeWeapon>();
        Assert.Equal((4f, 5, 2f), (staff.internalCooldown, staff.numberOfObjects, staff.force));
        Assert.Same(Game.Pooled("混沌球"), staff.ObjectToSpawn);
        Assert.NotNull(staff.ObjectToSpawn.GetComponent<混沌化>());
        Assert.Same(Game.Pooled("混沌轰炸"), staff.ObjectToSpawn.GetComponent<SpawnObject>().objectToSpawn);
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f), staff.ObjectToSpawn.GetComponent<MeshRenderer>().sharedMaterials[0].color);
        var chaosBase = Game.Mod.Units[1].UnitBase;
        Assert.Equal(4f, chaosBase.GetComponent<混沌降临>().space);
        Assert.NotNull(chaosBase.GetComponent<混沌流光>());
        var eyes = chaosBase.GetComponentInChildren<EyeSpawner>().eyeObject;
        Assert.Same(Game.Pooled("混沌眼"), eyes);
        // The red colour is checked on the second renderer of the eye object, at index 1.
        Assert.Equal(new Color(2f, 0f, 0f), eyes.GetComponentsInChildren<Renderer>()[1].sharedMaterials[0].color);

        var roar = Game.Pooled("黑暗怒吼");
        Assert.NotNull(roar.GetComponent<黑暗化>());
        // The roar's first event has no moves and uses a first condition with value 20 and counter
        // 20.
        Assert.Empty(roar.GetComponent<ConditionalEvent>().events[0].moves);
        Assert.Equal((20f, 20f), (roar.GetComponent<ConditionalEvent>().events[0].conditions[0].value, roar.GetComponent<ConditionalEvent>().events[0].conditions[0].counter));
        Assert.False(roar.GetComponent<DodgeMove>().enabled);
        var katana = Game.Pooled("霓虹剑");
        Assert.Equal((450f, 0.8f), (katana.GetComponent<CollisionWeapon>().damage, katana.GetComponent<TrailRenderer>().time));
        Assert.Same(Game.Pooled("黑暗斩"), katana.GetComponent<MeleeWeaponSpawn>().objectToSpawn);

        var trident = Game.Pooled("三叉戟");
        Assert.Null(trident.GetComponent<WeaponForceAnimation>());
        // Expects two spawn components in child order: 重击2 with cd 0.5 and 海潮 with cd 7.
        Assert.Equal(new[] { ("重击2", 0.5f), ("海潮", 7f) }, trident.GetComponentsInChildren<MeleeWeaponSpawn>().Select(s => (s.objectToSpawn.name, s.cd)));
        Assert.Equal(new[] { new Color(3f, 3f, 0f), new Color(0f, 1f, 2f), new Color(3f, 3f, 1f), new Color(2.5f, 2.5f, 0f) }, trident.GetComponent<MeshRenderer>().sharedMaterials.Select(m => m.color));
        var tide = Game.Pooled("海潮涌起").GetComponent<SpawnObject>();
        Assert.Equal((2, 300f, "E_Shout_Sound"), (tide.numberToSpawn, tide.objectToSpawn.GetComponent<Explosion>().damage, tide.objectToSpawn.GetComponent<PlaySoundEffect>().SoundRef));

        // Index 4 of the Long Yuan Swordsman's moves is 烈焰龙卷风 in the expected table above.
        var tornado = Game.Mod.Units[4].objectsToSpawnAsChildren[4];
        Assert.Same(Game.Pooled("烈焰风"), tornado.GetComponent<SpawnObject>().objectToSpawn);
        Assert.Equal(18f, tornado.GetComponent<ConditionalEvent>().events[0].conditions[0].value);
        // The fire wind's added effect must be the very DamageOverTimeEffect on the pooled 火烧
        // object.
        Assert.Same(Game.Pooled("火烧").GetComponent<DamageOverTimeEffect>(), Game.Pooled("烈焰风").GetComponent<ExplosionAddEffect>().EffectPrefab);
        Assert.Equal(new[] { "龙渊光", "龙渊效果" }, Game.Pooled("七星龙渊剑").GetComponentsInChildren<MeleeWeaponSpawn>().Select(s => s.objectToSpawn.name));
    }

    [Fact]
    public void Init_changes_only_copies_and_leaves_the_games_originals()
    {
        // SDic maps a category and a name to the game's original object.
        GameObject Original(string category, string name) => (GameObject)SLMALoader.SDic[category][name];
        var sword = Original("weapons", "FlamingSword");
        Assert.Null(sword.GetComponent<肌肉>());
        Assert.Equal(100f, sword.GetComponent<CollisionWeapon>().damage);
        Assert.Equal(Color.white, sword.GetComponent<MeshRenderer>().sharedMaterials[0].color);
        Assert.Null(Original("bases", "Humanoid").GetComponent<混沌流光>());
        // The original base's eye object is the same one the content's first base still uses,
        // while the Chaos copy was given 混沌眼.
        Assert.Same(Original("bases", "Humanoid").GetComponentInChildren<EyeSpawner>().eyeObject, Game.Content.Bases[0].GetComponentInChildren<EyeSpawner>().eyeObject);
        Assert.Equal(Color.white, Original("bases", "Humanoid").GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentInChildren<Renderer>().sharedMaterials[0].color);
        Assert.Equal(2f, Original("explosions", "E_ExplosionSamuraiGiant").GetComponent<Explosion>().radius);
        Assert.Equal(Color.white, Original("effects", "14_E_DarkKingFire").GetComponent<DamageOverTimeEffect>().color.color);
        Assert.Equal(new Color(0f, 0f, 1f), Original("clothes", "Asia_Helmet003").GetComponent<TeamColor>().blueMaterial.color);
        Assert.NotNull(Original("weapons", "Trishula").GetComponent<WeaponForceAnimation>());
        Assert.Equal(0f, Original("moves", "BallAndChain_Jump").GetComponent<ConditionalEvent>().events[0].conditions[0].value);
        // The TABS_Red material keeps its plain red colour.
        Assert.Equal(new Color(1f, 0f, 0f), ((Material)SLMALoader.SDic["materials"]["TABS_Red"]).color);
    }
}
