/*
 * Drives the in-game minimap panel. Initialize picks the minimap texture and terrain size for the
 * current zone, sets the map name from the message table and places marker sprites for the player
 * and for each portal by scaling world coordinates into texture pixels plus a per-zone offset.
 * setPoint fills portalPos and deltaPos, and resetPos later reuses them on every ActivateUI to
 * move the player marker and recolour portal markers. Initialize must therefore run before
 * ActivateUI. OnClickActiveWorldMap flips the minimap and the world map panel on and off.
 */
using UnityEngine;
using System.Xml.Serialization;

public class UIMap : UIObj
{
    public UILabel MapNameLabel = null;
    public GameObject MiniMapObj;
    public UITexture MiniMapTexture;
    /// <summary>
    /// Indexed by the texture index derived in initialize; zone 28 maps to index 21, so the array
    /// needs at least 22 entries for that zone.
    /// </summary>
    public Texture2D[] MinimapTextures;
    /// <summary>
    /// Entry 0 is the player marker. Entries from 1 upward go to displayed portals in the order
    /// they appear in portalPos, so the array must hold one more sprite than the number of portals
    /// shown.
    /// </summary>
    public UISprite[] PointSpr;
    public WorldMapPortal WorldMapInfo;

    /// <summary>
    /// One slot per InGameManager portal entry. xyz holds the world position and w the icon type.
    /// Slots that stay Vector4.zero count as unused.
    /// </summary>
    private Vector4[] portalPos;
    /// <summary>
    /// The minimap-local offset for the current zone. setPoint sets it and resetPos reuses it.
    /// </summary>
    private Vector3 deltaPos;

    public void OnClickActiveWorldMap()
    {
        // Each object flips its own current state, so the two only alternate if they start in
        // opposite states. reset shows the minimap on every activation.
        if (null != MiniMapObj)
        {
            MiniMapObj.SetActive(!MiniMapObj.activeSelf);
        }

        if (null != WorldMapInfo)
        {
            WorldMapInfo.SetActive(!WorldMapInfo.gameObject.activeSelf);
        }        
    }

    /** 
    * @note UI객체 기본 초기화 작업을 수행한다.
    * @param depth 초기화 할 UI객체의 깊이
    * @return void 
    * @date    2014.03.02
    */
    public override void Initialize(int depth)
    {
        // setData receives the PLAY scene type and this object before initialize reads
        // InGameManager portal and player data; base.Initialize runs last.
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        initialize();

        base.Initialize(depth);
    }


    /** 
     * @note ui deinitialize
     * @return void
     * @date    2014.08.11
     */
    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    /** 
     * @note ui active
     * @return void
     * @date    2014.08.11
     */
    public override void ActivateUI()
    {
        // reset shows the minimap before resetPos moves the player marker to its current position.
        // Portal positions are not recomputed here.
        setactivate(true);
        reset();
        resetPos();
        base.ActivateUI();
    }

    /** 
     * @note ui non active
     * @return void
     * @date    2014.08.11
     */
    public override void DeActivateUI()
    {
        setactivate(false);
        base.DeActivateUI();
    }

    void initialize()
    {
        // The array is sized to every portal slot, not only valid ones, so slots beyond the valid
        // count stay zero.
        portalPos = new Vector4[InGameManager.Instance.PORTAL.Length];
        deltaPos = Vector3.zero;
        if (null != MiniMapTexture)
        {
            // The texture index is the zone number minus 1, with three zone groups sharing
            // textures. Zones 13/16/19 use 12, 14/17/20 use 13 and 15/18/21 use 14. Other zones
            // from 19 upward drop by 6 more, e.g. zone 22 gives 21-6=15 and zone 28 gives 21. Zone
            // 0 or below would give a negative index.
            int zoneNum = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER - 1;
            if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 13 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 16 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 19)
            {
                zoneNum = 12;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 14 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 17 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 20)
            {
                zoneNum = 13;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 15 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 18 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 21)
            {
                zoneNum = 14;
            }
            else if (zoneNum >= 18)
            {
                zoneNum -= 6;
            }

            // Only the zones listed here set CurrZoneTerrainSize. Any other zone keeps whatever
            // size InGameManager already holds, and setPoint divides by that size.
            switch (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
            {
                case 13:
                case 16:
                case 19:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(660f, 0f, 780f);
                    } break;
                case 14:
                case 17:
                case 20:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(720f, 0f, 640f);
                    } break;
                case 15:
                case 18:
                case 21:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(640f, 0f, 720f);
                    } break;
                case 23:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(1024f, 0f, 846f);
                    } break;
                case 26:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(640f, 0f, 780f);
                    } break;
                case 27:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(780f, 0f, 640f);
                    } break;
                case 28:
                    {
                        InGameManager.Instance.CurrZoneTerrainSize = new Vector3(780f, 0f, 640f);
                    } break;
            }

            MiniMapTexture.mainTexture = MinimapTextures[zoneNum];
        }
        setMapNameLabel();
        setPoint();

        if (null != WorldMapInfo)
        {
            WorldMapInfo.Initialize();
        }
    }

    void setPoint()
    {
        // Unlisted zones get a zero offset from getMapDeltaPos.
        deltaPos = getMapDeltaPos(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);

        // All markers are hidden first, so only the player and the portals found below end up
        // visible.
        for (int i = 0; i < PointSpr.Length; i++)
		{
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PointSpr[i].gameObject);
		}   

        if (null != PointSpr[0])
        {
            // Example: at x=330 on a 660-wide terrain with a 256-pixel texture, the point is
            // 330/660*256=128. With zone 13's offset of -340, the marker lands at -212.
            float mapPosX = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0] / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            float mapPosZ = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2] / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;

            PointSpr[0].transform.localPosition = new Vector3(deltaPos.x + mapPosX, deltaPos.y + mapPosZ, 0);
            // Converts the player's world yaw into a UI z-rotation: yaw 0 gives 90 degrees, and
            // yaw 90 gives 0.
            PointSpr[0].transform.localEulerAngles = new Vector3(0, 0, 90f - InGameManager.Instance.Players[0].transform.eulerAngles.y);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PointSpr[0].gameObject);
        }
        
        // Only portals with mIndex above 0 are copied, packed from slot 0 upward, so portalPos is
        // compact at the front.
        int ii = 0;
        for (int i = 0; i < InGameManager.Instance.PORTAL.Length; i++)
        {
            if (InGameManager.Instance.PORTAL[i].mIndex > 0)
            {
                // Assigning a Vector3 to a Vector4 sets w to 0; the next line overwrites w with
                // the icon type.
                portalPos[ii] = new Vector3(InGameManager.Instance.PORTAL[i].mPos_X, InGameManager.Instance.PORTAL[i].mPos_Y, InGameManager.Instance.PORTAL[i].mPos_Z);

                portalPos[ii].w = InGameManager.Instance.PORTAL[i].mMinimapIcon;

                if (portalPos[ii].w == 2 && InGameManager.Instance.PORTAL[i].mLimitLevel > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
                {
                    portalPos[ii].w = 0;   //level too low for this portal => black
                }

                ii++;
            }
        }

        // Marker numbering restarts at 1 because slot 0 belongs to the player.
        ii = 1;
        for (int i = 0; i < portalPos.Length; i++)
        {
            if (portalPos[i] != Vector4.zero)
            {
                float mapPosX = (portalPos[i].x / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
                float mapPosZ = (portalPos[i].z / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;

                PointSpr[ii].transform.localPosition = new Vector3(deltaPos.x+mapPosX, deltaPos.y+mapPosZ, 0);
                
                // Icon type picks the colour: 0 black, 1 cyan, 2 red, 3 magenta. Any other value
                // leaves the sprite's existing colour.
                if (portalPos[i].w == 0)
                {
                    PointSpr[ii].color = Color.black;
                }
                else if (portalPos[i].w == 1)
                {
                    PointSpr[ii].color = Color.cyan;
                }
                else if (portalPos[i].w == 2)
                {
                    PointSpr[ii].color = Color.red;
                }
                else if (portalPos[i].w == 3)
                {
                    PointSpr[ii].color = Color.magenta;
                }                

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PointSpr[ii].gameObject);

                ii++;
            }
        }

    }

    /// <summary>
    /// Returns the per-zone offset, in minimap local units, that is added to each scaled marker
    /// position. The zone groups 13/16/19, 14/17/20 and 15/18/21 share offsets, as they share
    /// textures, and unknown zones return Vector3.zero.
    /// </summary>
    Vector3 getMapDeltaPos(int currZoneNumber)
    {
        Vector3 tmpV = Vector3.zero;

        switch (currZoneNumber)
        {
             case 1:
                tmpV = new Vector3(-190, -110, 0);
                break;
             case 2:
                tmpV = new Vector3(-150, -250, 0);
                break;
             case 3:
                tmpV = new Vector3(-195, -255, 0);
                break;
             case 4:
                tmpV = new Vector3(-220, -80, 0);
                break;
            case 5:
                tmpV = new Vector3(120, -320, 0);
                break;
            case 6:
                tmpV = new Vector3(-470, -300, 0);
                break;
            case 7:
                tmpV = new Vector3(-220, -30, 0);
                break;
            case 8:
                tmpV = new Vector3(-400, -280, 0);
                break;
            case 9:
                tmpV = new Vector3(100, -300, 0);
                break;
            case 10:
                tmpV = new Vector3(-200, -60, 0);
                break;
            case 11:
                tmpV = new Vector3(100, -280, 0);
                break;
            case 12:
                tmpV = new Vector3(-400, -230, 0);
                break;
            case 13:
            case 16:
            case 19:
                tmpV = new Vector3(-340, -40, 0);
                break;
            case 14:
            case 17:
            case 20:
                tmpV = new Vector3(-620, -250, 0);
                break;
            case 15:
            case 18:
            case 21:
                tmpV = new Vector3(100, -360, 0);
                break;
            case 22:
                tmpV = new Vector3(-100, -220, 0);
                break;
            case 23:
                tmpV = new Vector3(0, -40, 0);
                break;
            case 24:
                tmpV = new Vector3(-210, -200, 0);
                break;
            case 25:
                tmpV = new Vector3(-200, -40, 0);
                break;
            case 26:
                tmpV = new Vector3(-20, -200, 0);
                break;
            case 27:
                tmpV = new Vector3(150, -220, 0);
                break;
            case 28:
                tmpV = new Vector3(-370, -200, 0);
                break;
            default:
                break;
        }

        return tmpV;
    }

    /// <summary>
    /// Repeats the player marker placement from setPoint using the deltaPos and terrain size stored
    /// at initialize.
    /// </summary>
    void resetPos()
    {
        if (null != PointSpr[0])
        {
            float mapPosX = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0] / InGameManager.Instance.CurrZoneTerrainSize.x) * MiniMapTexture.width;
            float mapPosZ = (InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2] / InGameManager.Instance.CurrZoneTerrainSize.z) * MiniMapTexture.height;

            PointSpr[0].transform.localPosition = new Vector3(deltaPos.x + mapPosX, deltaPos.y + mapPosZ, 0);            
            PointSpr[0].transform.localEulerAngles = new Vector3(0, 0, 90f - InGameManager.Instance.Players[0].transform.eulerAngles.y);
        }


        // This walks portalPos in the same order as setPoint, so each slot reaches the same
        // sprite. It uses the w values stored then, so the level check is not redone and markers
        // are neither moved nor shown.
        int ii = 1;
        for (int i = 0; i < portalPos.Length; i++)
        {
            if (portalPos[i] != Vector4.zero)
            {
                if (portalPos[i].w == 0)
                {
                    PointSpr[ii].color = Color.black;
                }
                else if (portalPos[i].w == 1)
                {
                    PointSpr[ii].color = Color.cyan;
                }
                else if (portalPos[i].w == 2)
                {
                    PointSpr[ii].color = Color.red;
                }
                else if (portalPos[i].w == 3)
                {
                    PointSpr[ii].color = Color.magenta;
                }

                ii++;
            }
        }

    }

    void setMapNameLabel()
    {
        string currMapNameLabel = string.Empty;
        currMapNameLabel = findMapName(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER); 

        if (null != MapNameLabel)
        {
            UtilitySetting.SET_LABEL(MapNameLabel, currMapNameLabel, Color.black);
        }
    }

    /// <summary>
    /// The message id is 265 plus the zone number minus 1, clamped at 0. Zone 1 gives 265, zone 5
    /// gives 269, and zone 0 or below also gives 265.
    /// </summary>
    string findMapName(int zoneNumber)
    {
        string returnString = string.Empty;

        int zoneNum = zoneNumber - 1;
        if (zoneNum <= 0)
        {
            zoneNum = 0;
        }

        int index = 265;
        returnString = S03_DATA_OBJECT.Instance.GET_MESSAGE(zoneNum + index);

        return returnString;
    }

    /// <summary>
    /// Runs on each activation so the minimap starts visible and the world map panel gets its own
    /// Reset.
    /// </summary>
    void reset()
    {
        if (null != MiniMapObj)
        {
            MiniMapObj.SetActive(true);
        }

        if (null != WorldMapInfo)
        {
            WorldMapInfo.Reset();
        }
    }
}
