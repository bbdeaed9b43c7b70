/*
 * Once the attached AdSpot component reports its branded asset loaded, swaps the materials on the
 * renderers under the scene object named "AdSpot" for new unlit transparent materials. These copy
 * standardMaterial's properties but keep each slot's original main texture. Update polls the load
 * flag every frame, and msgDone makes the swap run only once. The walk recurses depth-first and
 * skips shadow and bounding-box children together with everything under them. smartObjectRenderer
 * is left on the last renderer the walk changed, and EFE_Panel_Opened shows or hides only that
 * renderer, depending on the current panel.
 */
using UnityEngine;
using Renranix;

public class AdSpotUtil : MonoBehaviour
{
    public Renranix.AdSpot myAdSpotComponent;
    public bool msgDone;
    public Material standardMaterial;
    public Material[] newMaterials;
    EFE_Base efe_base;
    public Renderer smartObjectRenderer;

    

    void Awake()
    {
        print("AdSpot - Awake");
        myAdSpotComponent = GetComponent<Renranix.AdSpot>();
        // The EFE_Base component is cached here because EFE_Panel_Opened reads its current panel
        // on every call.
        efe_base = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (myAdSpotComponent.BrandedAssetLoaded && !msgDone)
        {
            print("AdSpot - Loaded");
            msgDone = true;
            DoAdSpotModifications();
        }
    }

    void DoAdSpotModifications()
    {
        ChangeAdSpotMaterials();
    }   

    public void ChangeAdSpotMaterials()
    {
        GameObject go = GameObject.Find("AdSpot");
        print("today -CHanging adspot materials");
        ChangeAdSpotMaterials2(go.transform, standardMaterial);
    }

    public void ChangeAdSpotMaterials2(Transform go, Material mat)
    {
        foreach (Transform child in go)
        {
            // Shadow and bounding-box children are skipped; their remaining siblings are still
            // changed.
            if (child.gameObject.name == "ObjShadow(Clone)")
            {          
                continue;
            }
            if (child.gameObject.name.Contains("SOBoundingBox"))
            {
                continue;
            }



            print("today -CHanging adspot materials CHILD "+ child.gameObject.name);
            // A child's descendants are converted before the child itself, so smartObjectRenderer
            // ends on the last renderer reached in that order.
            ChangeAdSpotMaterials2(child, mat);


            // A child without a renderer, such as an empty group, has no materials to change.
            if (child.gameObject.GetComponent<Renderer>() == null)
            {
                continue;
            }
            smartObjectRenderer = child.gameObject.GetComponent<Renderer>();


            // Renderer.materials returns an array of this renderer's own material instances; edits
            // reach the renderer only when the array is assigned back below.
            Material[] materials = smartObjectRenderer.materials;
            Texture[] textures = new Texture[materials.Length];

            newMaterials = new Material[materials.Length];

            for (int i = 0; i < materials.Length; i++)
            {
                newMaterials[i] = new Material(Shader.Find("Unlit/Transparent"));
                newMaterials[i].color = Color.white;
                newMaterials[i].CopyPropertiesFromMaterial(standardMaterial);

            }


            for (int i = 0; i < materials.Length; i++)
            {
                print("today -CHanging child material "+i);
                // Each texture is saved before its slot is replaced and then set on the new
                // material in the same slot, so slot 1's texture stays on slot 1.
                textures[i] = materials[i].mainTexture;
                materials[i] = newMaterials[i];
                materials[i].mainTexture = textures[i];

            }
            smartObjectRenderer.materials = materials;
        }
    }

    public void EFE_Panel_Opened()
    {
        print("AdSpot - panel opened.");
        if(efe_base.currentPanel.name == "Panel_MainMenu" )
        {
            smartObjectRenderer.enabled = true;
        }
        else
        {
            smartObjectRenderer.enabled = false;
        }
    }
}
