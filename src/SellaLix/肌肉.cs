/*
 * Bulks up a unit in Start by setting fixed scales on the torso and limb bones of the UnitRig
 * under its root, growing x and z while y stays 1.
 */
using Landfall.TABS;
using UnityEngine;

namespace SellaLix
{
    public class 肌肉 : MonoBehaviour
    {

        public void Start()

        {
            var rig = transform.root.GetComponentInChildren<UnitRig>();
            // Scales are assigned, not multiplied, so any earlier scale on these bones is
            // overwritten.
            rig.m_torso.transform.localScale = new Vector3(1.1f, 1f, 1.3f);
            rig.m_armRight.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
            rig.m_armLeft.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
            rig.m_wristLeft.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
            rig.m_wristRight.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
            rig.m_legLeft.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
            rig.m_legRight.transform.localScale = new Vector3(1.15f, 1f, 1.15f);
        }

    }
}
