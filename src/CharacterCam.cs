/*
 * Builds a preview of the first player's avatar as children of this camera's transform and plays
 * one shared clip on every part. Initialize loads the parts and then hides the object. Each
 * SetActiveCharacterCamera call, whether showing or hiding, destroys all children and loads them
 * again from the current avatar data. A part that fails to load is left null and skipped by the
 * animation steps.
 */
using UnityEngine;

public class CharacterCam : MonoBehaviour
{
    #region Method Character Create
    /// <summary>
    /// Five slots in load order: hair, face, body, leg, weapon.
    /// </summary>
    GameObject[] objs;

    public void Initialize()
    {
        preLoadCharModel();
        setActive(false);
    }
    /// <summary>
    /// Visibility is set first and the model is then rebuilt, so hiding also clears and reloads
    /// every part.
    /// </summary>
    public void SetActiveCharacterCamera(bool isActive)
    {
        setActive(isActive);

        updateCharModel();
    }

    void updateCharModel()
    {
        clearCharModel();

        preLoadCharModel();
        // Aims at the world point three units from the origin along this object's forward
        // direction, after the parts are rebuilt.
        GetComponent<Camera>().transform.LookAt(this.transform.forward * 3.0f);
    }

    void clearCharModel()
    {
        // Children are always taken at index 0; DestroyImmediate detaches them at once so
        // childCount drops each pass, whereas Destroy would wait until the end of the frame and
        // this loop would not end.
        while (true)
        {
            if (0 >= transform.childCount)
            {
                break;
            }

            GameObject childGO = transform.GetChild(0).gameObject;

            if (null != childGO)
            {
                DestroyImmediate(childGO);
            }
        }

        objs = null;
    }

    void preLoadCharModel()
    {
        // Data comes from InGameManager's first player: hair and face use the head and face values
        // directly, while body and leg map equipment slots 2 and 6 through the item table to a
        // model number.
        objs = new GameObject[5];

        objs[0] = loadHair(InGameManager.Instance.Players[0].AvatarInfo.mTribe[0], InGameManager.Instance.Players[0].AvatarInfo.mGender, InGameManager.Instance.Players[0].AvatarInfo.mHead);
        objs[1] = loadFace(InGameManager.Instance.Players[0].AvatarInfo.mTribe[0], InGameManager.Instance.Players[0].AvatarInfo.mGender, InGameManager.Instance.Players[0].AvatarInfo.mFace);
        objs[2] = loadBody(InGameManager.Instance.Players[0].AvatarInfo.mTribe[0], InGameManager.Instance.Players[0].AvatarInfo.mGender, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[2].mIndex));
        objs[3] = loadLeg(InGameManager.Instance.Players[0].AvatarInfo.mTribe[0], InGameManager.Instance.Players[0].AvatarInfo.mGender, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[6].mIndex));
        objs[4] = loadWeapon(InGameManager.Instance.Players[0].AvatarInfo.mTribe[0], InGameManager.Instance.Players[0].AvatarInfo.mGender, InGameManager.Instance.Players[0].AvatarInfo.mWeapon);

        loadCharAnim(objs);
    }

    GameObject loadHair(int tribeIndex, int genderIndex, int hairIndex)
    {
        return loadResource(tribeIndex, genderIndex, 1, hairIndex);
    }
    GameObject loadFace(int tribeIndex, int genderIndex, int faceIndex)
    {
        return loadResource(tribeIndex, genderIndex, 2, faceIndex);
    }
    GameObject loadBody(int tribeIndex, int genderIndex, int bodyIndex)
    {
        return loadResource(tribeIndex, genderIndex, 3, bodyIndex);
    }
    GameObject loadLeg(int tribeIndex, int genderIndex, int legIndex)
    {
        return loadResource(tribeIndex, genderIndex, 4, legIndex);
    }

    /// <summary>
    /// Weapon values 1, 2 and 3 select skin parts 5, 6 and 7, each using the model mapped from
    /// equipment slot 5; any other value gives no weapon object.
    /// </summary>
    GameObject loadWeapon(int tribeIndex, int genderIndex, int weaponIndex)
    {
        switch (weaponIndex)
        {
            case 1: return loadResource(tribeIndex, genderIndex, 5, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex));
            case 2: return loadResource(tribeIndex, genderIndex, 6, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex));
            case 3: return loadResource(tribeIndex, genderIndex, 7, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex));
        }

        return null;
    }
    /// <summary>
    /// Returns the parented instance or null; any exception, including Instantiate of a Resources
    /// asset that was not found, is caught and yields null.
    /// </summary>
    GameObject loadResource(int tribe, int gender, int part, int index)
    {
        try
        {
            GameObject obj;

            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                obj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);
            }
            else
            {
                //Create Resource In Resources Folder
                string Filename = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/SKIN/P_{2:D3}/C_{0:D3}_{1:D3}_{2:D3}_{3:D3}", tribe, gender, part, index);
                // With tribe 1, gender 2, part 3 and index 4 the path is
                // 06_CHARACTER/C_001_002/SKIN/P_003/C_001_002_003_004.
                obj = Instantiate(Resources.Load<GameObject>(Filename));
            }

            if (null != obj)
            {
                obj.transform.parent = this.transform;
                // Fixed pose in front of the camera: one unit down, 2.5 forward, turned 180
                // degrees to face it, scaled tenfold.
                obj.transform.localPosition = new Vector3(0.0f, -1.0f, 2.5f);
                obj.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
                obj.transform.localScale = Vector3.one * 10.0f;
                return obj;
            }
        }
        catch (System.Exception ex)
        {

        }

        return null;
    }

    void playCharAnim(GameObject[] objs, int playAnimIndex)
    {
        if (null == objs)
        {
            return;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            // Clips are named by their index as text, such as "2"; a part lacking that clip is
            // skipped, but every non-null part needs an Animation component.
            if (null != objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()))
                objs[i].GetComponent<Animation>().Play(playAnimIndex.ToString());
        }
    }

    void loadCharAnim(GameObject[] objs)
    {
        if (null == objs)
        {
            return;
        }

        // Clip 2 is the only clip loaded and played by this class.
        int animIndex = 2;

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            // A part that already holds clip "2" keeps it; otherwise tribe and gender come from
            // S01_GLOBAL_OBJECT's avatar at UtilitySetting.CURR_AVATAR_INDEX, not from the player
            // used for the meshes.
            if (null == objs[i].GetComponent<Animation>().GetClip(animIndex.ToString()))
            {
                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
                    {
                        objs[i].GetComponent<Animation>().AddClip(CreateCharacterAniClip(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGender, animIndex), animIndex.ToString());
                    }
                    else
                    {
                        //Create Resource In Resources Folder
                        string Filename = string.Format("06_CHARACTER/C_{0:D3}_{1:D3}/MOTION/A_{2:D3}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGender, animIndex);
                        // Tribe 1 and gender 2 give 06_CHARACTER/C_001_002/MOTION/A_002; failures
                        // are swallowed and the part simply has no clip.
                        objs[i].GetComponent<Animation>().AddClip(Resources.Load(Filename) as AnimationClip, animIndex.ToString());
                    }
                }
                catch (System.Exception ex)
                {

                }
            }
        }

        // Played only after all clips are added, so every part starts clip 2 in the same call.
        playCharAnim(objs, animIndex);
    }

    void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// Loads the clip through AssetLoad and returns an instance of it rather than the loaded asset;
    /// if instancing throws, returns null.
    /// </summary>
    AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data)
    {
        AnimationClip clip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);

        try
        {
            clip = Instantiate(clip) as AnimationClip;
            return clip;
        }
        catch (System.Exception ex)
        {
        }

        return null;
    }
    #endregion
}
