/*
 * Gives a pooled unit's body trails. When the component starts, it fetches the object registered
 * as 混沌体 in the SLMA pool, finds its UnitRig and calls add on thirteen bones, from arms and feet
 * to wrists, neck and torso, all with the same settings. add puts a new TrailRenderer on the bone
 * and configures it. The object carrying this component is itself left unchanged.
 */
using System;
using HarmonyLib;
using Landfall.TABS;
using UnityEngine;

namespace SellaLix
{
    public class 混沌流光 : MonoBehaviour
    {
        /// <summary>
        /// Works like 工具箱.AddTrailRenderer but takes a Transform, setting the same fields to the
        /// same fixed values.
        /// </summary>
        public void add(Transform @object, float time, float startWidth, float endWidth, Color startColor,
            Color endColor, Color color)
        {
            @object.gameObject.AddComponent<TrailRenderer>();
            // GetComponentInChildren searches the bone itself before its children, so these
            // lookups reach the bone's own trail rather than one on a child bone further down the
            // rig.
            @object.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            @object.GetComponentInChildren<TrailRenderer>().time = time;
            @object.GetComponentInChildren<TrailRenderer>().endWidth = endWidth;
            @object.GetComponentInChildren<TrailRenderer>().startWidth = startWidth;
            @object.GetComponentInChildren<TrailRenderer>().startColor = startColor;
            @object.GetComponentInChildren<TrailRenderer>().endColor = endColor;

            // Reading material instantiates a copy for this trail, so the grey tint stays with it.
            @object.GetComponentInChildren<TrailRenderer>().material
                .color = color;
            @object.GetComponentInChildren<TrailRenderer>().emitting = true;
            @object.GetComponentInChildren<TrailRenderer>().enabled = true;
            @object.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
            @object.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
            @object.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode =
                MotionVectorGenerationMode.Object;
            @object.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
            // A point is added only after the bone moves 0.1 world units, and the strip turns
            // toward the camera.
            @object.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
            @object.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
            @object.GetComponentInChildren<TrailRenderer>().shadowBias = 0.1f;
        }


        public void Start()
        {
            // Each call looks up the pooled object afresh. All thirteen trails last 0.6 seconds,
            // taper from 0.05 to 0.01 wide (a fifth), and run from dark grey (0.22 per channel) to
            // red (0.8, 0, 0). Each instance of this component adds another set of trails to the
            // same pooled rig.
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_armLeft, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_armRight, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_footLeft, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_footRight, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_head, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_legLeft, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_legRight, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_neck, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_shoulderLeft, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_shoulderRight, 0.6f,
                0.05f, 0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_torso, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_wristLeft, 0.6f, 0.05f,
                0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
            add(SLMA.UPool.MyPool.GetObject("混沌体").GetComponentInChildren<UnitRig>().m_wristRight, 0.6f,
                0.05f, 0.01f,
                new Color(0.22f, 0.22f, 0.22f), new Color(0.8f, 0f, 0f), new Color(0.22f, 0.22f, 0.22f));
        }
    }
}
