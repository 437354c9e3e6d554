/*
 * Two weapon components. 圣光粒子 copies each particle renderer object of the PriestStaff_Storm weapon
 * from SDic under its own object, doubled in scale, lowered, and set to loop in an over-bright
 * colour. 爆炸 may spawn numOfSpawn copies of a projectile at each collision; the projectile comes
 * from one RangeWeapon picked at Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SLMA;

namespace SellaLix
{
    public class 圣光粒子:MonoBehaviour
    {
        public void Start()
        {
            foreach (ParticleSystemRenderer particleRenderer in ((GameObject)SLMALoader.SDic["weapons"]["PriestStaff_Storm"]).GetComponentsInChildren<ParticleSystemRenderer>())
            {
               GameObject particle = UnityEngine.Object.Instantiate(particleRenderer.gameObject,this.transform.position,this.transform.rotation , this.transform);
                particle.transform.localScale *= 2;
                particle.transform.position =  new Vector3(particle.transform.position.x, particle.transform.position.y-0.175f, particle.transform.position.z);
                particle.GetComponentInChildren<ParticleSystem>().loop = true;
                particle.GetComponentInChildren<ParticleSystem>().startColor=new Color(2,2,0);
            }
        }
    }

    public class 爆炸:CollisionWeaponEffect
    {
        private GameObject spawn;

        public List<GameObject> ObjectToSpawn = new List<GameObject>();

        public int numOfSpawn;
        public void Start()
        {
            // The pick happens once; every ObjectToSpawn entry needs a RangeWeapon, and an empty
            // list makes index 0 out of range.
            this.spawn = this.ObjectToSpawn[UnityEngine.Random.Range(0, ObjectToSpawn.Count)].GetComponent<RangeWeapon>().ObjectToSpawn;
        }
        public override void DoEffect(Transform hitTransform, Collision collision)
        {
            // Range(0f, 75f) is uniform, so the chance is 50 in 75, about two thirds.
            if (50f >= UnityEngine.Random.Range(0f, 75f))
            {
                for (int l = 0; l < numOfSpawn; l++)
                {
                    UnityEngine.Object.Instantiate<GameObject>(this.spawn, collision.transform.position, Quaternion.LookRotation(UnityEngine.Random.insideUnitSphere * 1f));
                }
            } 
        }
    }
}
