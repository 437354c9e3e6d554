/*
 * Static outfit builders, each overwriting a UnitBlueprint's m_props with clothing prefabs named
 * in SLMALoader.SDic["clothes"] or stored in MyPool, so the previous props are dropped. 圣骑士 also
 * sets m_propData and reads two entries, 头1 and 头2, that must already be in MyPool. 幕府, 波塞冬 and 剑客
 * register named copies with MyPool.AddObject and recolour some of them. They do this either by
 * giving TeamColor components new near-black materials or by setting the colours of renderer
 * materials. 幕府 reaches its items again by name through MyPool.GetObject, while 波塞冬 and 剑客 reach
 * them by index in the new m_props array.
 */
using System.Collections.Generic;
using System.Runtime;
using Landfall.TABS;
using SLMA.UPool;
using UnityEngine;
using SLMA;

namespace SellaLix
{
    public static class 服饰
    {
        public static void 圣骑士(UnitBlueprint blueprint)
        {
            // Eight prefabs are taken straight from the clothes table, then the two MyPool heads;
            // `as GameObject` gives null rather than throwing for an entry of another type.
            blueprint.m_props = new GameObject[]{SLMALoader.SDic["clothes"]["Medieval_ChestArmor001"] as GameObject, SLMALoader.SDic["clothes"]["Medieval_ShoulderPad003"] as GameObject,SLMALoader.SDic["clothes"]["Crusader_Knight_ShoulderPad"] as GameObject,SLMALoader.SDic["clothes"]["Medieval_Shirt002"] as GameObject,SLMALoader.SDic["clothes"]["Medieval_HandGuard002"] as GameObject,SLMALoader.SDic["clothes"]["Medieval_ElbowArmor_Both"] as GameObject,SLMALoader.SDic["clothes"]["Medieval_Pants003"] as GameObject,SLMALoader.SDic["clothes"]["executioner_Boots001"] as GameObject,MyPool.GetObject("头1"),MyPool.GetObject("头2")};
            // Eight entries against the ten props above, in the order of the first eight; each
            // m_colors array has an m_isTeamColor array of the same length, left all false as new
            // bool arrays are.
            blueprint.m_propData = new PropItemData[]{new PropItemData(){m_colors=new int[]{-1,-1},m_isTeamColor=new bool[2]},new PropItemData(){m_colors=new int[]{-1},m_isTeamColor=new bool[1]},new PropItemData(){m_colors=new int[]{74,-1},m_isTeamColor=new bool[2]},new PropItemData(){m_colors=new int[]{43},m_isTeamColor=new bool[1]},new PropItemData(){m_colors=new int[]{-1,-1},m_isTeamColor=new bool[2]},new PropItemData(){m_colors=new int[]{-1,-1,-1,-1,-1,-1,-1,-1},m_isTeamColor=new bool[8]},new PropItemData(){m_colors=new int[]{74,74,63},m_isTeamColor=new bool[3]},new PropItemData(){m_colors=new int[]{75,76},m_isTeamColor=new bool[2]},};    
        }
        /// <summary>
        /// Registers thirteen clothing copies in MyPool, uses them as the props, then recolours
        /// each of them by looking it up again by name.
        /// </summary>
        public static void 幕府(UnitBlueprint blueprint)
        {
            // The pool names given here are the ones GetObject uses below, so renaming one here
            // means renaming its lookup too, or the lookup no longer names this copy.
            blueprint.m_props = new GameObject[]{MyPool.AddObject("霓虹头盔",SLMALoader.SDic["clothes"]["Asia_Helmet003"] as GameObject,true,HideFlags.DontSave,null,4570,true),MyPool.AddObject("霓虹口罩",SLMALoader.SDic["clothes"]["Asia_Mask001"] as GameObject,true,HideFlags.DontSave,null,748,true),MyPool.AddObject("霓虹盔甲",SLMALoader.SDic["clothes"]["Asia_Armor001"] as GameObject,true,HideFlags.DontSave,null,4563120,true),MyPool.AddObject("霓虹衣服",SLMALoader.SDic["clothes"]["Asia_Shirt002"] as GameObject,true,HideFlags.DontSave,null,2156,true),MyPool.AddObject("霓虹旗帜",SLMALoader.SDic["clothes"]["Asia_armorflag001"] as GameObject,true,HideFlags.DontSave,null,7854,true),MyPool.AddObject("霓虹护肩",SLMALoader.SDic["clothes"]["Asia_ShoulderPad001"] as GameObject,true,HideFlags.DontSave,null,456010,true),MyPool.AddObject("霓虹剑鞘",SLMALoader.SDic["clothes"]["dynasty_longquansheath001"] as GameObject,true,HideFlags.DontSave,null,450665,true),MyPool.AddObject("霓虹护腕",SLMALoader.SDic["clothes"]["Asia_WristArmor001"] as GameObject,true,HideFlags.DontSave,null,64102,true),MyPool.AddObject("霓虹裤子",SLMALoader.SDic["clothes"]["Asia_Pants002"] as GameObject,true,HideFlags.DontSave,null,465045,true),MyPool.AddObject("霓虹护腿1",SLMALoader.SDic["clothes"]["Asia_LegWrap001"] as GameObject,true,HideFlags.DontSave,null,984704,true),MyPool.AddObject("霓虹护腿2",SLMALoader.SDic["clothes"]["Asia_LegArmor002"] as GameObject,true,HideFlags.DontSave,null,31267200,true),MyPool.AddObject("霓虹鞋子",SLMALoader.SDic["clothes"]["Asia_Shoes001"] as GameObject,true,HideFlags.DontSave,null,41543,true),MyPool.AddObject("霓虹手套",SLMALoader.SDic["clothes"]["wilnyl_Gloves001"] as GameObject,true,HideFlags.DontSave,null,735375020,true)};
            // new Material(...) copies each team material before changing it, so the near-black
            // 0.1 colour lands on this item's own copies and not on the materials they were copied
            // from, which other objects may share.
            foreach (TeamColor component in MyPool.GetObject("霓虹头盔").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            // Renderer.materials returns a new array, but its Material objects are the renderer's
            // own, so setting color on them takes effect without assigning the array back; Color
            // does not clamp, so green and blue stay at 3.
            foreach (Renderer component in MyPool.GetObject("霓虹头盔").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            // Three items get only the team-material change and keep their renderer colours: the
            // mask, the shirt and the first leg piece, from Asia_LegWrap001. Every other item
            // except the gloves gets both changes, team materials first.
            foreach (TeamColor component in MyPool.GetObject("霓虹口罩").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹盔甲").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹盔甲").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹衣服").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹旗帜").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹旗帜").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹护肩").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹护肩").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹剑鞘").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹剑鞘").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹护腕").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹护腕").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹裤子").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹裤子").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹护腿1").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹护腿2").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹护腿2").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            foreach (TeamColor component in MyPool.GetObject("霓虹鞋子").GetComponentsInChildren<TeamColor>())
            {
                component.redMaterial = new Material(component.redMaterial);
                component.blueMaterial = new Material(component.blueMaterial);
                component.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
                component.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
            }
            foreach (Renderer component in MyPool.GetObject("霓虹鞋子").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0f, 3f, 3f);
                }
            }
            // The gloves get no TeamColor change; instead every renderer material is set to the
            // same near-black 0.1 that the other items use for team materials.
            foreach (Renderer component in MyPool.GetObject("霓虹手套").GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in component.materials)
                {
                    material.color = new Color(0.1f, 0.1f, 0.1f);
                }
            }
        }
        /// <summary>
        /// Uses four shared prefabs straight from SDic and one pool copy, the Viking_Hair005 copy
        /// at index 3, which is the only prop recoloured.
        /// </summary>
        public static void 波塞冬(UnitBlueprint blueprint)
        {
            // The loop below reaches the hair copy by index 3, so reordering this array changes
            // which prop turns grey.
            blueprint.m_props = new GameObject[]{SLMALoader.SDic["clothes"]["Crown001"] as GameObject, SLMALoader.SDic["clothes"]["Ancient_Cape001"] as GameObject,SLMALoader.SDic["clothes"]["Ancient_Skirt001"] as GameObject,MyPool.AddObject("胡子",SLMALoader.SDic["clothes"]["Viking_Hair005"] as GameObject,true,HideFlags.DontSave,null,485674,true),SLMALoader.SDic["clothes"]["Ancient_Sandals_Low"] as GameObject};
            // GetComponentsInChildren is called again on each loop test and each pass; only
            // material slot 0 of every renderer is set to light grey 0.8, and other slots are
            // visited but left alone.
            for (int i = 0; i < blueprint.m_props[3].GetComponentsInChildren<Renderer>().Length; i++)
            {
                Material[] materials = blueprint.m_props[3].GetComponentsInChildren<Renderer>()[i].materials;
                for (int l = 0; l < materials.Length; l++)
                {
                   if(l == 0) materials[l].color = new Color(0.8f,0.8f,0.8f);
                }
            }
        }
        /// <summary>
        /// Registers six pool copies as props, then recolours them by array index through the 工具箱
        /// helpers and one direct material loop.
        /// </summary>
        public static void 剑客(UnitBlueprint blueprint)
        {
           // Array order sets the indices used below: 0 Asia_Hat001, 1 Pirate_EyeBandana001, 2
           // good_sunmage_robe001, 3 Asia_Pants005, 4 Good_TimeNinjaShoes001, 5
           // dynasty_longquansheath001; index 4 is never recoloured.
           blueprint.m_props = new GameObject[]{MyPool.AddObject("剑客帽",SLMALoader.SDic["clothes"]["Asia_Hat001"] as GameObject,true,HideFlags.DontSave,null,8760,true),MyPool.AddObject("剑客眼罩",SLMALoader.SDic["clothes"]["Pirate_EyeBandana001"] as GameObject,true,HideFlags.DontSave,null,728270,true),MyPool.AddObject("剑客衣服",SLMALoader.SDic["clothes"]["good_sunmage_robe001"] as GameObject,true,HideFlags.DontSave,null,245740,true),MyPool.AddObject("剑客裤子",SLMALoader.SDic["clothes"]["Asia_Pants005"] as GameObject,true,HideFlags.DontSave,null,27056,true),MyPool.AddObject("剑客鞋子",SLMALoader.SDic["clothes"]["Good_TimeNinjaShoes001"] as GameObject,true,HideFlags.DontSave,null,77804,true),MyPool.AddObject("剑客剑鞘",SLMALoader.SDic["clothes"]["dynasty_longquansheath001"] as GameObject,true,HideFlags.DontSave,null,75427024,true) };
            // One Color value, with red and green far above 1, is used for every non-white
            // recolour in this method; indices 3 and 5 pass white to ChangerTeamColor and this
            // value to RendererColorChanger.
            工具箱.ChangerTeamColor(blueprint.m_props[0],new Color(3.9490197f, 3.517647f, 0.03686275f));
            工具箱.ChangerTeamColor(blueprint.m_props[3],Color.white);
            工具箱.ChangerTeamColor(blueprint.m_props[5],Color.white);
            // Only the bandana at index 1 goes through RendererColorChanger without a
            // ChangerTeamColor call, and the hat at index 0 only through ChangerTeamColor.
            工具箱.RendererColorChanger(blueprint.m_props[1].GetComponentsInChildren<Renderer>(),new Color(3.9490197f, 3.517647f, 0.03686275f));
            工具箱.RendererColorChanger(blueprint.m_props[3].GetComponentsInChildren<Renderer>(), new Color(3.9490197f, 3.517647f, 0.03686275f));
            工具箱.RendererColorChanger(blueprint.m_props[5].GetComponentsInChildren<Renderer>(), new Color(3.9490197f, 3.517647f, 0.03686275f));
            // The robe at index 2 is coloured per material slot: slot 0 white, slot 1 the shared
            // colour above, and any further slot unchanged. As in 波塞冬, the changes act on the
            // renderer's own Material objects.
            for (int i = 0; i < blueprint.m_props[2].GetComponentsInChildren<Renderer>().Length; i++)
            {
                Material[] materials = blueprint.m_props[2].GetComponentsInChildren<Renderer>()[i].materials;
                for (int l = 0; l < materials.Length; l++)
                {
                    if (l == 0) materials[l].color = Color.white;
                    if (l == 1) materials[l].color = new Color(3.9490197f, 3.517647f, 0.03686275f);
                }
            }
        }
        
    }
}
