/*
 * Static helpers for units and blueprints: recolouring renderers, team materials and eyes, adding
 * trails, setting block, cooldown, movement and stats, and loading embedded images as sprites.
 * Each helper acts at once on what it is given; the only static state is the 注释 string, written by
 * the non-particle RendererColorChanger overloads and GetStreamSprite. RandomColor and RandomSpawn
 * are small components that do their work once in Start. Helpers that fetch a component with
 * GetComponentInChildren expect it to exist and throw when it does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using Landfall.TABS;
using Landfall.TABS.AI.Components.Modifiers;
using SLMA;
using UnityEngine;
using Random = UnityEngine.Random;
using UPool = SLMA.UPool;

namespace SellaLix
{
    public static class 工具箱
    {
        public static string 注释;

        //上色,这个游戏不知道为什么有些单位是mesh render所以做两个(
        public static void RendererColorChanger(Renderer[] renderers, Color color)
        {
            // Reading Renderer.materials gives each renderer its own material instances, so the
            // colour lands only on these renderers and not on other objects sharing the same asset
            // materials.
            for (var x = 0; x < renderers.Length; x++)
            foreach (var material in renderers[x].materials)
                material.color = color;
            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(MeshRenderer[] renderers, Color color)
        {
            for (var x = 0; x < renderers.Length; x++)
            foreach (var material in renderers[x].materials)
                material.color = color;
            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(SkinnedMeshRenderer[] renderers, Color color)
        {
            for (var x = 0; x < renderers.Length; x++)
            foreach (var material in renderers[x].materials)
                material.color = color;
            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(Renderer[] renderers, Material[] materials)
        {
            // The same array is handed to every renderer, so each ends up with exactly these
            // materials in these slots, whatever slot count it had before.
            for (var x = 0; x < renderers.Length; x++)
            {
                renderers[x].materials = materials;
            }

            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(Renderer[] renderers, Material material)
        {
            for (var x = 0; x < renderers.Length; x++)
            {
                // sharedMaterials is read only for its length, keeping the slot count without
                // instancing materials; a renderer with three slots gets three references to the
                // one material.
                var materials = new Material[renderers[x].sharedMaterials.Length];
                for (var y = 0; y < materials.Length; y++)
                    materials[y] = material;
                renderers[x].materials = materials;
            }

            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(MeshRenderer[] renderers, Material[] materials)
        {
            for (var x = 0; x < renderers.Length; x++)
            {
                renderers[x].materials = materials;
            }

            注释 = "by SampleModder";
        }

        public static void RendererColorChanger(SkinnedMeshRenderer[] renderers, Material[] materials)
        {
            for (var x = 0; x < renderers.Length; x++)
            {
                renderers[x].materials = materials;
            }

            注释 = "by SampleModder";
        }

        /// <summary>
        /// Picks one random RGB colour per instance and paints it over every material of every
        /// child renderer, so the whole object becomes one flat colour and each copy draws its own.
        /// </summary>
        public class RandomColor : MonoBehaviour
        {
            public void Start()
            {
                var color2 = new Color(Random.value, Random.value, Random.value);
                foreach (var Renderer in gameObject.GetComponentsInChildren<Renderer>())
                foreach (var material in Renderer.materials)
                    material.color = color2;
                foreach (var MeshRenderer in gameObject.GetComponentsInChildren<MeshRenderer>())
                foreach (var material in MeshRenderer.materials)
                    material.color = color2;
                foreach (var Renderer in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
                foreach (var material in Renderer.materials)
                    material.color = color2;
            }
        }

        static 工具箱()
        {
            注释 = "";
        }

        /// <summary>
        /// Loads an embedded resource of this assembly by manifest name and wraps the whole texture
        /// in a sprite pivoted at its centre. The 4×4 size is only a starting size, since LoadImage
        /// resizes the texture to the decoded image. An unknown name gives a null stream, and
        /// reading its Length then throws.
        /// </summary>
        public static Sprite GetStreamSprite(string name)
        {
            注释 = "by SampleModder";
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                var texture2D = new Texture2D(4, 4);
                var array = new byte[stream.Length];
                stream.Read(array, 0, (int)stream.Length);
                texture2D.LoadImage(array);
                return Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height),
                    new Vector2(0.5f, 0.5f));
            }
        }

        public enum 类型
        {
            不停,
            远,
            近
        }

        //设定弹反
        public static void SetBlock(GameObject gameObject, float Angle, float Power, int projectiles, float time = 0f)
        {
            // Each line fetches the first BlockMove under the object again, so all four values
            // land on that one component; time defaults to 0.
            gameObject.GetComponentInChildren<BlockMove>().blockAngle = Angle;
            gameObject.GetComponentInChildren<BlockMove>().blockPower = Power;
            gameObject.GetComponentInChildren<BlockMove>().projectilesPerBlock = projectiles;
            gameObject.GetComponentInChildren<BlockMove>().timeBetweenMeleeBlocks = time;
        }

        /// <summary>
        /// Only when a MeleeWeapon sits on this same object, adds a MeleeWeaponSpawn with one
        /// random entry of objectsToSpawn; integer Random.Range excludes its upper bound, so three
        /// entries give index 0, 1 or 2, and an empty list throws.
        /// </summary>
        public class RandomSpawn : MonoBehaviour
        {
            public List<GameObject> objectsToSpawn = new List<GameObject>();

            public void Start()
            {
                if (GetComponent<MeleeWeapon>())
                    gameObject.AddComponent<MeleeWeaponSpawn>().objectToSpawn =
                        objectsToSpawn[Random.Range(0, objectsToSpawn.Count)];
            }
        }

        public static void SetCooldown(GameObject gameObject, float Cooldown)
        {
            // Only the first event of the first ConditionalEvent is touched; every Timer condition
            // in it gets value and counter both set to Cooldown, and other condition types are
            // left alone.
            foreach (var eventCondition in gameObject.GetComponentInChildren<ConditionalEvent>().events[0].conditions)
                if (eventCondition.conditionType == EventCondition.ConditionType.Timer)
                {
                    eventCondition.value = Cooldown;
                    eventCondition.counter = Cooldown;
                }
        }

        //加拖尾
        public static void AddTrailRenderer(GameObject @object, float time, float startWidth, float endWidth,
            Color startColor, Color endColor, Color color)
        {
            @object.AddComponent<TrailRenderer>();
            // GetComponentInChildren checks the object itself before its children, so these
            // lookups reach a TrailRenderer on the object rather than one on a child.
            @object.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            @object.GetComponentInChildren<TrailRenderer>().time = time;
            @object.GetComponentInChildren<TrailRenderer>().endWidth = endWidth;
            @object.GetComponentInChildren<TrailRenderer>().startWidth = startWidth;
            @object.GetComponentInChildren<TrailRenderer>().startColor = startColor;
            @object.GetComponentInChildren<TrailRenderer>().endColor = endColor;

            // Reading material makes an instance for this trail, so the tint does not spread to
            // other trails sharing the asset material.
            @object.GetComponentInChildren<TrailRenderer>().material.color = color;
            @object.GetComponentInChildren<TrailRenderer>().emitting = true;
            @object.GetComponentInChildren<TrailRenderer>().enabled = true;
            @object.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
            @object.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
            @object.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode =
                MotionVectorGenerationMode.Object;
            @object.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
            @object.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
            @object.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
            @object.GetComponentInChildren<TrailRenderer>().shadowBias = 0.1f;
        }

        public static void ChangerTeamColor(GameObject gameObject, Color color)
        {
            foreach (var teamColor in gameObject.GetComponentsInChildren<TeamColor>())
            {
                // Both team materials are replaced by copies before recolouring, so materials
                // shared with other units keep their colour; afterwards both teams show the same
                // colour.
                teamColor.blueMaterial = new Material(teamColor.blueMaterial);
                teamColor.redMaterial = new Material(teamColor.redMaterial);
                teamColor.blueMaterial.color = color;
                teamColor.redMaterial.color = color;
            }
        }

        //AI行为
       public static void Ai(UnitBlueprint unit,类型 type)
        {
            // Replaces the blueprint's whole MovementComponents list with a one-element list; a 类型
            // value outside the three named members leaves it as it was.
            if (type == 类型.近)
            unit.MovementComponents = new List<IMovementComponent>
            {
                new KeepPreferredDistance()
            };
            if (type == 类型.远)
            unit.MovementComponents = new List<IMovementComponent>
            {
                new KeepRangedDistance()
            };
            if (type == 类型.不停)
            unit.MovementComponents = new List<IMovementComponent>
            {
                new NeverStopRunning()
            };
            
        }

        public static void SetUnitColor(GameObject unit, Color color)
        {
            // Only SkinnedMeshRenderer materials are tinted, so plain MeshRenderer parts keep
            // their colour.
            foreach (var smr in unit.GetComponentsInChildren<SkinnedMeshRenderer>())
            foreach (var material in smr.materials)
                material.color = color;
            foreach (var teamColor in unit.GetComponentsInChildren<TeamColor>())
            {
                teamColor.blueMaterial = new Material(teamColor.blueMaterial);
                teamColor.redMaterial = new Material(teamColor.redMaterial);
                teamColor.blueMaterial.color = color;
                teamColor.redMaterial.color = color;
            }
        }

        public static void SetUnitColor(GameObject unit, Material material)
        {
            // Setting material replaces the first material slot of each skinned mesh.
            foreach (var smr in unit.GetComponentsInChildren<SkinnedMeshRenderer>())
                smr.material = material;
            foreach (var teamColor in unit.GetComponentsInChildren<TeamColor>())
            {
                teamColor.blueMaterial = new Material(teamColor.blueMaterial);
                teamColor.redMaterial = new Material(teamColor.redMaterial);
                // After these steps both team fields point at the passed material itself, so a
                // later change to it shows on both teams.
                teamColor.blueMaterial = material;
                teamColor.redMaterial = material;
            }
        }

        public static void ChangerTeamColor(GameObject gameObject, Material material)
        {
            foreach (var teamColor in gameObject.GetComponentsInChildren<TeamColor>())
            {
                teamColor.blueMaterial = new Material(teamColor.blueMaterial);
                teamColor.redMaterial = new Material(teamColor.redMaterial);
                teamColor.blueMaterial = material;
                teamColor.redMaterial = material;
            }
        }
    
        /// <summary>
        /// Particle renderer variant of the Color overload; it leaves 注释 unchanged.
        /// </summary>
        public static void RendererColorChanger(ParticleSystemRenderer[] renderers, Color color)
        {
            for (var x = 0; x < renderers.Length; x++)
            foreach (var material in renderers[x].materials)
                material.color = color;
        }

        public static void RendererColorChanger(ParticleSystemRenderer[] renderers, Material[] materials)
        {
            for (var x = 0; x < renderers.Length; x++)
                renderers[x].materials = materials;
        }

        public static void SetEyesColor(GameObject unitBase, string name, Color eye1, Color eye2)
        {
            // The current eye object goes to the SLMA pool under name, and the returned object
            // becomes eyeObject. The first material of its first renderer gets eye1 and of its
            // second eye2, so it needs at least two renderers.
            var gameObject = UPool.MyPool.AddObject(name, unitBase.GetComponentInChildren<EyeSpawner>().eyeObject, true,
                HideFlags.DontSave, null);
            unitBase.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject;
            unitBase.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>()[0]
                .materials[0].color = eye1;
            unitBase.GetComponentInChildren<EyeSpawner>().eyeObject.GetComponentsInChildren<Renderer>()[1]
                .materials[0].color = eye2;
        }

        public static void SetMetallo(GameObject gameObject, float Metallic, float Glossiness, Color color)
        {
            foreach (var Renderer in gameObject.GetComponentsInChildren<Renderer>())
            {
                var materials = Renderer.materials;
                foreach (var t in materials)
                {
                    // These are Unity Standard shader properties; clearing the keyword and setting
                    // _SpecularHighlights to 1 turns highlights on, and every material also gets
                    // the colour.
                    t.SetFloat("_Metallic", Metallic);
                    t.SetFloat("_Glossiness", Glossiness);
                    t.DisableKeyword("_SPECULARHIGHLIGHTS_OFF");
                    t.SetFloat("_SpecularHighlights", 1f);
                    t.color = color;
                }
            }
        }

        public static void UnitStats(UnitBlueprint unitBlueprint, float health, uint cost, float speed, float minSize,
            float maxSize, float mass, bool holding, string vocal, string death)
        {
            // Arguments are copied onto the blueprint field by field with no checks; cost is a
            // uint and cannot be negative.
            unitBlueprint.health = health;
            unitBlueprint.forceCost = cost;
            unitBlueprint.movementSpeedMuiltiplier = speed;
            unitBlueprint.minSizeRandom = minSize;
            unitBlueprint.maxSizeRandom = maxSize;
            unitBlueprint.massMultiplier = mass;
            unitBlueprint.holdinigWithTwoHands = holding;
            unitBlueprint.vocalRef = vocal;
            unitBlueprint.deathRef = death;
        }
    }
}
