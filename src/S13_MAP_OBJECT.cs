/*
 * Sets up a loaded world map object. On Init it can swap the render skybox, and outside dungeons
 * it restores baked lightmap indices and scale-offsets to its child renderers from a JSON file. It
 * also applies the environment-effect option to its Terrain's detail and tree distances.
 * SetTerrainDetaileInfo re-applies that option after Init, and GetTerrainSize reports the
 * terrain's extent. The skybox asset path and the lightmap file path are both built from the
 * GameObject's name, so the name must match those assets.
 */
using System;
using UnityEngine;
using System.IO;

public class S13_MAP_OBJECT : MonoBehaviour
{
    private Texture2D lightMap;
    
    void Awake()
    {
    }

    /// <summary>
    /// The skybox step runs for every zone, dungeon or not; lightmap loading and terrain detail are
    /// skipped for dungeon zones.
    /// </summary>
    public void Init(int zoneNumber)
    {      
        changeSkyBoxMaterial(zoneNumber);

        if(UtilitySetting.CurrentMapIsDungeon(zoneNumber)==false)    
        {            
            loadLightMapData();
            setTerrainDetaileInfo();
        }        
    }

    public void Logic(float tTime)
    {

    }

    public void SetTerrainDetaileInfo()
    {        
        setTerrainDetaileInfo();
    }
    
    /// <summary>
    /// Returns the size of the first Terrain found on this object or its children, or Vector3.zero
    /// when none exists or the lookup throws.
    /// </summary>
    public Vector3 GetTerrainSize()
    {        
        try
        {
            Terrain terrain = this.gameObject.transform.GetComponentInChildren<Terrain>();
            if (terrain == null)
            {
                return Vector3.zero;
            }
            
            return this.gameObject.transform.GetComponentInChildren<Terrain>().terrainData.size;
        }
        catch (Exception exc)
        {
            exc.ToString();
        }

        return Vector3.zero;
    }

    

    /// <summary>
    /// Reads one JSON line per MeshRenderer, in the order GetComponentsInChildren returns them,
    /// then one more line for the Terrain if there is one, so the file's line order must match that
    /// renderer order. A missing file returns early and leaves lightmaps unchanged. Read or parse
    /// errors are logged together with the full path.
    /// </summary>
    void loadLightMapData()
    {
        System.Text.StringBuilder buffer = new System.Text.StringBuilder();
        if (UtilitySetting.IS_RELEASE_VER == true)
        {
            buffer.Append(Application.persistentDataPath);
            buffer.Append("/Data/");
            buffer.Append(this.gameObject.name + ".json");
        }
        else
        {
            buffer.Append(Application.dataPath);
            buffer.Append("/Resources/");
            buffer.Append("05_WORLD/Scene/" + this.gameObject.name + "/" + this.gameObject.name + ".json");
        }

        MeshRenderer[] meshRenderers = this.gameObject.transform.GetComponentsInChildren<MeshRenderer>();
        Terrain terrains = this.gameObject.transform.GetComponentInChildren<Terrain>();
        try
        {
            if (File.Exists(buffer.ToString()) == false)
            {
                return;
            }

            using (StreamReader sr = new StreamReader(buffer.ToString()))
            {
               
                for (int i = 0; i < meshRenderers.Length; i++)
                {
                    LightMapData data = JsonUtility.FromJson<LightMapData>(sr.ReadLine());

                    meshRenderers[i].lightmapIndex = data.mapIndex;
                    meshRenderers[i].lightmapScaleOffset = new Vector4(data.uvX, data.uvY, data.uvW, data.uvH);
                }

                if(null != terrains)
                {
                    LightMapData data = JsonUtility.FromJson<LightMapData>(sr.ReadLine());
                    terrains.lightmapIndex = data.mapIndex;
                    terrains.lightmapScaleOffset = new Vector4(data.uvX, data.uvY, data.uvW, data.uvH);
                }
               
                sr.Close();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("READJsonFile error : {0} fileName {1} ", e.Message, buffer.ToString()));
        }
    }

    private void changeLightMapTex()
    {

    }

    private void changeSkyBoxMaterial(int zoneNumber)
    {
        // Only zone numbers of 3 or less get a new skybox; higher zones keep whatever skybox is
        // already set.
        if (zoneNumber > 3)
        {
            return;
        }

        // For an object named X this loads the Resources path 05_WORLD/X/X-Sky/X-Sky.
        string path = "05_WORLD/" + this.gameObject.name + "/" + this.gameObject.name + "-Sky" + "/" + this.gameObject.name + "-Sky";
        RenderSettings.skybox = Resources.Load<Material>(path);
    }

    void setTerrainDetaileInfo()
    {
        try
        {
            Terrain terrain = this.gameObject.transform.GetComponentInChildren<Terrain>();
            // Option values outside 0 to 2 leave the terrain as it is; when there is no Terrain,
            // the assignment throws inside the try and nothing changes.
            switch (OptionData.Instance.OptionSetting.GetEnableEnviromentEffect())
            {
                case 0://미적용
                    {
                        terrain.detailObjectDistance = 0.0f;
                        terrain.detailObjectDensity = 0.0f;
                        terrain.treeDistance = 100.0f;
                    }
                    break;
                case 1://낮음
                    {
                        terrain.detailObjectDistance = 125.0f;
                        terrain.detailObjectDensity = 0.5f;
                        terrain.treeDistance = 1000.0f;
                    }
                    break;
                case 2://높음
                    {
                        terrain.detailObjectDistance = 250.0f;
                        terrain.detailObjectDensity = 1.0f;
                        terrain.treeDistance = 2000.0f;
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            exc.ToString();
        }
    }
}
