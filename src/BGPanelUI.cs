/*
 * Background panel for the title scene. Initialize registers it with the TITLE scene type, loads
 * three background textures from Resources into an array and shows the panel. ChangeBgTexture then
 * sets bgTex to one of those textures by index. Until Initialize has run the array is null, so
 * ChangeBgTexture does nothing.
 */
using UnityEngine;

public class BGPanelUI : UIObj
{
    public UITexture bgTex;

    Texture[] tex;
    int Max_Bg_Tex_Length = 3;
    
    public void ChangeBgTexture(int texIndex)
    {
        if (null == tex)
        {
            return;
        }

        // An index at or past the array length leaves the current texture unchanged; after
        // loading, the length is 3.
        if (tex.Length <= texIndex)
        {
            return;
        }

        if (null != bgTex)
        {
            bgTex.mainTexture = tex[texIndex];
        }
    }

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.TITLE, gameObject);

        reset();
     
        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);
    }

    public override void DeActivateUI()
    {
        setactivate(false);
    }

    void loadTextures()
    {
        // The array is sized by Max_Bg_Tex_Length (3), so the name list below must not grow past
        // it.
        tex = new Texture[Max_Bg_Tex_Length];

        string[] bgTexPathName = { "BACKGROUND_001",
                                    "BACKGROUND_002",
                                    "BACKGROUND_003" };
        for (int i = 0; i < bgTexPathName.Length; i++)
        {
            tex[i] = Resources.Load<Texture>(string.Format("03_2DUI_IMAGE/M00_COMMON/{0}", bgTexPathName[i]));
        }
    }

    void reset()
    {
        loadTextures();
        setactivate(true);
    }
}
