/*
 * Fires a one-time transformation once its unit falls to half health or less. Start caches the
 * Unit under the root. Each Update checks health against half of maxHealth; when it is reached,
 * Update parents a boosted explosion to the unit, spawns two units with 5000 health on its team
 * and destroys this component so it never fires again.
 */
using Landfall.TABS;
using SLMA;
using UnityEngine;

namespace SellaLix
{
    public class 混沌降临 : MonoBehaviour
    {
        private Unit unit;

        public float space;

        private void Update()
        {
            if (unit.data.health <= unit.data.maxHealth * 0.5)
            {
                var gameObject = Instantiate(
                    (GameObject)SLMALoader.SDic["explosions"]["E_DarkKingTransformPoof"],
                    unit.transform.position, unit.transform.rotation,
                    unit.transform);
                gameObject.GetComponentInChildren<Explosion>().force *= 2f;
                gameObject.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Outwards;
                // Force is doubled and pushed outwards, and ignoreTeamMates keeps the 500 damage
                // off the unit's own team.
                gameObject.GetComponentInChildren<Explosion>().damage = 500f;
                gameObject.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                for (var i = 0; i < 2; i++)
                {
                    // Offsets are i × space − space: with space 2, the first unit appears 2 units
                    // toward world −Z from this object and the second at its position.
                    if (i == 0)
                        ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_HALLOWEEN_REAPER"]).Spawn(
                            base.transform.position + Vector3.forward * i * space -
                            Vector3.forward * space * 2f * 0.5f, unit.data.mainRig.transform.rotation,
                            unit.data.team, 1f
                        )[0].GetComponentInChildren<Unit>().data.health = 5000f;
                   
                    if (i == 1)
                        ((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_FANTASYEVIL_DARKKING"]).Spawn(
                            base.transform.position + Vector3.forward * i * space -
                            Vector3.forward * space * 2f * 0.5f, unit.data.mainRig.transform.rotation,
                            unit.data.team, 1f
                        )[0].GetComponentInChildren<Unit>().data.health = 5000f;
                }

                Destroy(GetComponent<混沌降临>());
            }
        }

        private void Start()
        {
            unit =transform.root.GetComponentInChildren<Unit>();
            Debug.LogWarning("1" + space+unit);
        }
    }
}
