/*
 * Shows which of three weapon slots matches the current avatar's weapon type. initialize hides
 * every check mark, weapon icon and selection sprite at indices 0 to 2, sets the three default
 * icons from the avatar's first tribe value, then calls SelectWeaponPresetData. That method maps
 * mWeapon to a slot index. It walks WeaponSpr, CheckMarkSpr and SelectWeaponSpr and shows only
 * that slot, drawing its icon from the item in equip slot 5. The three per-array setters share the
 * same null and bounds checks, so callers can pass any index.
 */
using UnityEngine;

public class UIWeaponPreset : MonoBehaviour
{
    public UISprite[] CheckMarkSpr;
    public UISprite[] WeaponSpr;
    public UISprite[] SelectWeaponSpr;

    /// <summary>
    /// Filled by setDefaultWeaponSprSet with exactly three names, so it needs at least three
    /// entries.
    /// </summary>
    public UISprite[] defaultWeaponSpr;     // Default

    #region Public Function

    // [Init Functions] ----------------------------------------------------------------------------------
    public void Initialize()
    {
        // Public entry for the private setup; until it runs, the sprites keep whatever state the
        // scene gave them.
        initialize();
    }
    // ---------------------------------------------------------------------------------------------------

    // [Set WeaponPreset Functions] ----------------------------------------------------------------------
    public void OnClickWeaponPreset_1()
    {
    }

    public void OnClickWeaponPreset_2()
    {
    }

    public void OnClickWeaponPreset_3()
    {
    }
    // ---------------------------------------------------------------------------------------------------

    // [Select Weapon CheckMark Functions] ---------------------------------------------------------------
    public void SelectWeaponPresetData(int currSelectWeaponPresetIndex)
    {
        // Stays -1 when WeaponSpr is null or mWeapon is not 1, 2 or 3. Since no array index equals
        // -1, the loops below then hide every sprite they reach.
        int selectWeaponIndex = -1;
        if(null != WeaponSpr)
        {
            #region SET SELECT WEAPON INDEX

            // All four tribe branches, including default, map mWeapon the same way: 1 to 0, 2 to
            // 1, 3 to 2. Example: mWeapon 3 selects slot 2 whatever the tribe.
            switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
            {
                case 1: // [중파]
                    {
                        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
                        {
                            case 1: // 검
                                {
                                    selectWeaponIndex = 0;
                                }
                                break;
                            case 2: // 도
                                {
                                    selectWeaponIndex = 1;
                                }
                                break;
                            case 3: // 권
                                {
                                    selectWeaponIndex = 2;
                                }
                                break;
                        }
                    }
                    break;
                case 2: // [사파]
                    {
                        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
                        {
                            case 1:
                                {
                                    selectWeaponIndex = 0;
                                }
                                break;
                            case 2:
                                {
                                    selectWeaponIndex = 1;
                                }
                                break;
                            case 3:
                                {
                                    selectWeaponIndex = 2;
                                }
                                break;
                        }
                    }
                    break;
                case 3: // [마교]
                    {
                        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
                        {
                            case 1:
                                {
                                    selectWeaponIndex = 0;
                                }
                                break;
                            case 2:
                                {
                                    selectWeaponIndex = 1;
                                }
                                break;
                            case 3:
                                {
                                    selectWeaponIndex = 2;
                                }
                                break;
                        }
                    }
                    break;
                default:
                    {
                        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
                        {
                            case 1: // 검
                                {
                                    selectWeaponIndex = 0;
                                }
                                break;
                            case 2: // 도
                                {
                                    selectWeaponIndex = 1;
                                }
                                break;
                            case 3: // 권
                                {
                                    selectWeaponIndex = 2;
                                }
                                break;
                        }
                    }
                    break;
            }

            #endregion // SET SELECT WEAPON INDEX

            // Every slot receives equip slot 5's item index, but setWeaponSprs only looks it up
            // for the chosen slot; the others are hidden before any lookup.
            for(int i = 0; i < WeaponSpr.Length; ++i)
            {
                if(i == selectWeaponIndex)
                {
                    setWeaponSprs(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[5].mIndex, true);
                }
                else
                {
                    setWeaponSprs(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[5].mIndex, false);
                }
            }
        }

        #region SET UI CHECKMARK SPRITE

        // Check marks and selection sprites follow the same chosen index. Example: with slot 1
        // chosen, CheckMarkSpr[1] and SelectWeaponSpr[1] are shown and the rest are hidden.
        if(null != CheckMarkSpr)
        {
            for(int i = 0; i < CheckMarkSpr.Length; ++i)
            {
                if(selectWeaponIndex == i)
                {
                    setCheckMarkSprs(i, true);
                }
                else
                {
                    setCheckMarkSprs(i, false);
                }
            }
        }

        #endregion // SET UI CHECKMARK SPRITE

        #region SET UI SELECTWEAPON SPRITE

        if(null != SelectWeaponSpr)
        {
            for(int i = 0; i < SelectWeaponSpr.Length; ++i)
            {
                if(selectWeaponIndex == i)
                {
                    setSelectWeaponSprs(i, true);
                }
                else
                {
                    setSelectWeaponSprs(i, false);
                }
            }
        }

        #endregion // SET UI SELECTWEAPON SPRITE
    }

    /// <summary>
    /// A null array or an out-of-range index makes this a no-op, which lets initialize pass fixed
    /// indices 0 to 2 even to shorter arrays.
    /// </summary>
    private void setCheckMarkSprs(int index, bool isActive)
    {
        if(null == CheckMarkSpr)
            return;

        if(index < 0)
            return;

        if(index >= CheckMarkSpr.Length)
            return;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CheckMarkSpr[index].gameObject);
    }

    private void setWeaponSprs(int index, int weaponIndex, bool isActive)
    {
        if(null == WeaponSpr)
            return;

        if(index < 0)
            return;

        if(index >= WeaponSpr.Length)
            return;

        // Hiding returns before the item lookup, so initialize can pass -1 as the item index
        // without it reaching the data tables.
        if(isActive == false)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, WeaponSpr[index].gameObject);
            return;
        }

        // weaponIndex is an item index, not a slot. S03_DATA_OBJECT turns it into a 2D data
        // number, UtilitySetting turns that into a sprite name, and only then is the sprite shown.
        // When called from SelectWeaponPresetData, the icon therefore reflects the item in equip
        // slot 5.
        WeaponSpr[index].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(weaponIndex));
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, WeaponSpr[index].gameObject);
    }

    private void setSelectWeaponSprs(int index, bool isActive)
    {
        if(null == SelectWeaponSpr)
            return;

        if(index < 0)
            return;

        if(index >= SelectWeaponSpr.Length)
            return;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectWeaponSpr[index].gameObject);
    }

    /// <summary>
    /// The switch always writes names 0 to 2, so a defaultWeaponSpr shorter than three throws here.
    /// Tribe values other than 1, 2 or 3 reuse the same names as tribe 1.
    /// </summary>
    private void setDefaultWeaponSprSet()
    {
        string[] spriteName = new string[defaultWeaponSpr.Length];
        switch(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
        {
            case 1: // [중파]
                {
                    spriteName[0] = "UI_ICON_WEAPON_JUNGPA_GUM";
                    spriteName[1] = "UI_ICON_WEAPON_JUNGPA_DO";
                    spriteName[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
                }
                break;
            case 2: // [사파]
                {
                    spriteName[0] = "UI_ICON_WEAPON_SAPA_SSANGKEUK";
                    spriteName[1] = "UI_ICON_WEAPON_SAPA_TAEDO";
                    spriteName[2] = "UI_ICON_WEAPON_SAPA_BEEPA";
                }
                break;
            case 3: // [마교]
                {
                    spriteName[0] = "UI_ICON_WEAPON_MAGYO_BAKDO";
                    spriteName[1] = "UI_ICON_WEAPON_MAGYO_JANGCHANG";
                    spriteName[2] = "UI_ICON_WEAPON_MAGYO_GUMKANGJU";
                }
                break;
            default:
                {
                    spriteName[0] = "UI_ICON_WEAPON_JUNGPA_GUM";
                    spriteName[1] = "UI_ICON_WEAPON_JUNGPA_DO";
                    spriteName[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
                }
                break;
        }

        // Each default icon takes the name at its own position in the array.
        for(int i = 0; i < defaultWeaponSpr.Length; ++i)
        {
            defaultWeaponSpr[i].spriteName = spriteName[i];
        }
    }

    // ---------------------------------------------------------------------------------------------------

    #endregion // Public Function

    #region Private Function


    void initialize()
    {
        // Everything at slots 0 to 2 is hidden first, so SelectWeaponPresetData starts from a
        // known state and only the chosen slot ends up visible.
        setCheckMarkSprs(0, false);
        setCheckMarkSprs(1, false);
        setCheckMarkSprs(2, false);
        setWeaponSprs(0, -1, false);
        setWeaponSprs(1, -1, false);
        setWeaponSprs(2, -1, false);
        setSelectWeaponSprs(0, false);
        setSelectWeaponSprs(1, false);
        setSelectWeaponSprs(2, false);
        setDefaultWeaponSprSet();

        SelectWeaponPresetData(0);
    }

    #endregion // Private Function
}
