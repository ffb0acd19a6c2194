/*
 * Manages one visual effect attached to an owner held by InGameManager: a player, NPC, enemy or
 * item slot, found by server index and unique number. Initialize creates the action info holder
 * and should run before Set. Set records the effect kind, its variant and the owner identity,
 * takes the action info, restarts the timer and calls LoadPrefab to create and attach the effect.
 * Logic is then called with elapsed time; it never destroys anything and only clears mValidState
 * once the owner is gone, its action changes, a timer runs out or a buff ends. Off resets the
 * fields and destroys the created object.
 */
using System;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so it can call Instantiate, Destroy and DestroyImmediate directly; all state is
/// in public fields plus the private mObject.
/// </summary>
public class EffectObject : MonoBehaviour
{
    //=========================================================================================================
    public bool mValidState;

    /// <summary>
    /// Effect kind, 1 to 12, chosen by the switch in both LoadPrefab and Logic. Logic clears
    /// mValidState at once for any other value, including the 0 that Initialize and Off leave.
    /// </summary>
    public int mSortValue_1;
    /// <summary>
    /// Variant for the chosen kind: for kinds 9 to 11 it picks the blood prefab size, and for kind
    /// 12 it is passed to the party skill location lookup.
    /// </summary>
    public int mSortValue_2;

    public int mMasterClientIndex;
    /// <summary>
    /// Selects which InGameManager array GetMasterClientIndex scans: 1 Players, 2 Npcs, 3 Enemys, 4
    /// Items. Any other value makes the owner lookup fail.
    /// </summary>
    public int mMasterObjectSort;
    /// <summary>
    /// Together with mMasterObjectUniqueNumber this identifies the owner; a slot must match both
    /// values to be taken as the owner.
    /// </summary>
    public int mMasterObjectServerIndex;
    public int mMasterObjectUniqueNumber;

    /// <summary>
    /// The action the effect was created for. Its mIndex drives the motion effect lookups, and for
    /// kinds 1 to 4 Logic compares it with the owner's current action.
    /// </summary>
    public G_ACTION_INFO mG_ACTION_INFO;

    /// <summary>
    /// Time accumulated by Logic since Set. Kinds 5 to 7 end after it passes 3.0, and kinds 9 to 11
    /// end after it passes 1.0.
    /// </summary>
    public Single TimeForMotion;

    /// <summary>
    /// The created effect, destroyed in Off. Logic treats a null value as a failed load and
    /// invalidates the effect.
    /// </summary>
    private GameObject mObject;
    //=========================================================================================================
    public Boolean Initialize()
    {
        // Clears the state and creates the action info holder that Set later assigns into. Always
        // returns true.
        mValidState = false;

        mSortValue_1 = 0;
        mSortValue_2 = 0;

        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;

        // Set passes the caller's info to Assign on this instance rather than replacing the field,
        // so this instance must exist before Set runs.
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();

        TimeForMotion = 0.0F;

        mObject = null;

        return true;
    }

    public void Set(Int32 tSortValue_1, Int32 tSortValue_2, Int32 tMasterClientIndex, Int32 tMasterObjectSort, Int32 tMasterObjectServerIndex, Int32 tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
    {
        // Set valid before loading, because the owner lookup inside LoadPrefab returns -1 while
        // mValidState is false.
        mValidState = true;

        mSortValue_1 = tSortValue_1;
        mSortValue_2 = tSortValue_2;

        mMasterClientIndex = tMasterClientIndex;
        mMasterObjectSort = tMasterObjectSort;
        mMasterObjectServerIndex = tMasterObjectServerIndex;
        mMasterObjectUniqueNumber = tMasterObjectUniqueNumber;

        // Must come before LoadPrefab, because the motion effect lookups read
        // mG_ACTION_INFO.mIndex.
        mG_ACTION_INFO.Assign(tG_ACTION_INFO);

        // Restarts the timer that Logic checks for the timed kinds.
        TimeForMotion = 0.0F;

        // Creates and attaches the effect object. If the owner or the effect number cannot be
        // resolved, it returns without setting mObject, and the next Logic call then invalidates
        // the effect.
        LoadPrefab();
    }

    public void Off()
    {
        // Clears the identity fields so later owner lookups fail, then destroys the effect.
        // mG_ACTION_INFO is left as it is, and the next Set assigns over it.
        mValidState = false;

        mSortValue_1 = 0;
        mSortValue_2 = 0;

        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;

        TimeForMotion = 0.0F;

        if (mObject != null)
        {
            // In asset bundle mode the object is destroyed at once, with allowDestroyingAssets set
            // to true. Otherwise Destroy removes it at the end of the frame. In both cases the
            // reference is cleared right after.
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                DestroyImmediate(mObject, true);
            else
                Destroy(mObject);
            mObject = null;
        }
    }

    public Int32 GetMasterClientIndex()
    {
        // Returns the owner's slot index in the array chosen by mMasterObjectSort. It returns -1
        // when the effect is invalid, when the sort is not 1 to 4, or when no valid slot matches.
        // Callers index one fixed array with the result, so mSortValue_1 and mMasterObjectSort
        // must refer to the same kind of owner.
        if (mValidState == false)
            return -1;

        Int32 i;

        // Players: scans slots 0 to 299 and skips slots whose mValidState is false. A break leaves
        // i below 300, and running off the end leaves i at 300, which means not found. For
        // example, server index 12 with unique number 7 in slot 4 returns 4, while a slot holding
        // server index 12 with another unique number is passed over.
        if (mMasterObjectSort == 1)
        {
            for (i = 0; i < 300; i++)
            {
                if (InGameManager.Instance.Players[i].mValidState == false)
                    continue;
                if (mMasterObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                    break;
            }
            if (i == 300)
                return -1;
            return i;
        }
        else if (mMasterObjectSort == 2)
        {
            // NPCs: the same scan over slots 0 to 99.
            for (i = 0; i < 100; i++)
            {
                if (InGameManager.Instance.Npcs[i].mValidState == false)
                    continue;
                if (mMasterObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber)
                    break;
            }
            if (i == 100)
                return -1;
            return i;
        }
        else if (mMasterObjectSort == 3)
        {
            // Enemies: slots 0 to 299, with the same matching rule.
            for (i = 0; i < 300; i++)
            {
                if (InGameManager.Instance.Enemys[i].mValidState == false)
                    continue;
                if (mMasterObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
                    break;
            }
            if (i == 300)
                return -1;
            return i;
        }
        else if (mMasterObjectSort == 4)
        {
            // Items: slots 0 to 99, with the same matching rule.
            for (i = 0; i < 100; i++)
            {
                if (InGameManager.Instance.Items[i].mValidState == false)
                    continue;
                if (mMasterObjectServerIndex == InGameManager.Instance.Items[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Items[i].UniqueNumber)
                    break;
            }
            if (i == 100)
                return -1;
            return i;
        }

        // Reached only for a sort outside 1 to 4.
        return -1;
    }
    //=========================================================================================================
    public Int32 GET_CHARACTER_MOTION_EFFECT()
    {
        // Maps the stored action index to an effect number used in the character effect path or
        // bundle request. For example, action 26 gives 12, which is formatted as 012. It is a
        // table, not arithmetic: the numbers do not follow action order, so action 61 gives 1 and
        // action 34 gives 101.
        if (mG_ACTION_INFO.mIndex == 16) // 전투태세
            return 4;
        if (mG_ACTION_INFO.mIndex == 17) // 수면준비
            return 5;
        if (mG_ACTION_INFO.mIndex == 18) // 수면자세
            return 6;
        if (mG_ACTION_INFO.mIndex == 20) // 수면기상
            return 7;
        if (mG_ACTION_INFO.mIndex == 21) // 사망준비
            return 8;
        if (mG_ACTION_INFO.mIndex == 22) // 사망자세
            return 9;
        if (mG_ACTION_INFO.mIndex == 24) // 좌회전
            return 10;
        if (mG_ACTION_INFO.mIndex == 25) // 우회전
            return 11;
        if (mG_ACTION_INFO.mIndex == 26) // 점프
            return 12;
        if (mG_ACTION_INFO.mIndex == 32) // 효과음 : 움직임
            return 17;
        if (mG_ACTION_INFO.mIndex == 34) // 효과음 : 자연스러운 동작 1
            return 101;
        if (mG_ACTION_INFO.mIndex == 35) // 효과음 : 자연스러운 동작 2
            return 102;
        if (mG_ACTION_INFO.mIndex == 36) // 효과음 : 자연스러운 동작 3
            return 103;
        if (mG_ACTION_INFO.mIndex == 37) // 효과음 : 자연스러운 동작 4
            return 104;
        if (mG_ACTION_INFO.mIndex == 38) // 효과음 : 자연스러운 동작 5
            return 105;
        if (mG_ACTION_INFO.mIndex == 40) // 효과음 : 평상시(앞으로 움직일 때)
            return 19;
        if (mG_ACTION_INFO.mIndex == 49) // 효과음 : 점프
            return 15;
        if (mG_ACTION_INFO.mIndex == 56) // 효과음 : 미도달 낙하시작
            return 16;
        if (mG_ACTION_INFO.mIndex == 57) // 효과음 : 낙하
            return 18;
        if (mG_ACTION_INFO.mIndex == 58) // 효과음 : 적대관계 미사용 일반 공격 1
            return 60;
        if (mG_ACTION_INFO.mIndex == 59) // 효과음 : 적대관계 미사용 일반 공격 2
            return 61;
        if (mG_ACTION_INFO.mIndex == 60) // 효과음 : 적대관계 미사용 일반 공격 3
            return 62;
        if (mG_ACTION_INFO.mIndex == 61) // 효과음 : 적대관계 미사용 일반 공격이 속성 무기여서 시작 먼지 1
            return 1;
        if (mG_ACTION_INFO.mIndex == 63) // 효과음 : 일반 공격 1
            return 22;
        if (mG_ACTION_INFO.mIndex == 64) // 효과음 : 일반 공격 2
            return 23;
        if (mG_ACTION_INFO.mIndex == 65) // 효과음 : 일반 공격 3
            return 24;
        if (mG_ACTION_INFO.mIndex == 66) // 효과음 : 일반 공격 4
            return 25;
        if (mG_ACTION_INFO.mIndex == 67) // 효과음 : 일반 공격 5
            return 26;
        if (mG_ACTION_INFO.mIndex == 68) // 효과음 : 일반 공격 6
            return 27;
        if (mG_ACTION_INFO.mIndex == 69) // 효과음 : 일반 공격 7
            return 28;
        if (mG_ACTION_INFO.mIndex == 70) // 효과음 : 일반 공격 8
            return 29;
        if (mG_ACTION_INFO.mIndex == 71) // 효과음 : 일반 공격이 속성 무기여서 끝 먼지 1
            return 66;
        if (mG_ACTION_INFO.mIndex == 72) // 효과음 : 일반 공격이 속성 무기여서 끝 먼지 2
            return 67;
        if (mG_ACTION_INFO.mIndex == 73) // 효과음 : 일반 공격이 속성 무기여서 끝 터짐
            return 88;
        if (mG_ACTION_INFO.mIndex == 74) // 효과음 : 일반 공격이 마법 무기여서 끝 터짐 1
            return 91;
        if (mG_ACTION_INFO.mIndex == 75) // 효과음 : 일반 공격이 마법 무기여서 끝 터짐 2
            return 92;
        if (mG_ACTION_INFO.mIndex == 76) // 효과음 : 스킬 1
            return 30;
        if (mG_ACTION_INFO.mIndex == 77) // 효과음 : 스킬 1 타격
            return 31;
        if (mG_ACTION_INFO.mIndex == 78) // 효과음 : 스킬 1 타격 2
            return 32;
        if (mG_ACTION_INFO.mIndex == 79) // 효과음 : 스킬 2
            return 33;
        if (mG_ACTION_INFO.mIndex == 80) // 효과음 : 스킬 3
            return 34;
        if (mG_ACTION_INFO.mIndex == 81) // 효과음 : 일반 공격이 속성 무기여서 끝 먼지 3
            return 68;
        if (mG_ACTION_INFO.mIndex == 82) // 효과음 : 일반 공격이 속성 무기여서 끝 먼지 4
            return 69;
        if (mG_ACTION_INFO.mIndex == 83) // 스킬이 성공하여서 효과..
            return 89;
        if (mG_ACTION_INFO.mIndex == 84) // 효과음 : 일반 공격이 마법 무기여서 끝 터짐 3
            return 93;
        if (mG_ACTION_INFO.mIndex == 85) // 효과음 : 일반 공격이 마법 무기여서 끝 터짐 4
            return 94;
        if (mG_ACTION_INFO.mIndex == 86) // 회피1
            return 35;
        if (mG_ACTION_INFO.mIndex == 87) // 효과음 : 회피2
            return 38;
        if (mG_ACTION_INFO.mIndex == 88) // 효과음 : 구르기성 회피
            return 41;
        if (mG_ACTION_INFO.mIndex == 89) // 효과음 : 구르기성 회피 실패
            return 42;
        if (mG_ACTION_INFO.mIndex == 90) // 밟힘
            return 45;
        if (mG_ACTION_INFO.mIndex == 91) // 효과음 : 일반 공격이 화살 무기일 때 활대 잡힐 때(화살 잡힐 때)
            return 70;
        if (mG_ACTION_INFO.mIndex == 92) // 효과음 : 일반 공격이 화살 무기일 때 머리 위로 올릴 때(화살 잡을 때)
            return 73;
        if (mG_ACTION_INFO.mIndex == 93) // 효과음 : 일반 공격이 화살 무기일 때 판정 이펙트
            return 90;
        if (mG_ACTION_INFO.mIndex == 94) // 효과음 : 일반 공격이 화살 무기일 때 끝 먼지 "판정 t"와 같은 시간 발생
            return 95;
        if (mG_ACTION_INFO.mIndex == 95) // 효과음 : 스킬 활성(덜 차는 게이지)
            return 98;

        // Any action not listed gives 0, and LoadPrefab then returns without creating an object.
        return 0;
    }

    public Int32 GET_NPC_MOTION_EFFECT()
    {
        return 0;
    }

    public Int32 GET_MONSTER_MOTION_EFFECT()
    {
        // Only monster actions 5 and 8 have effects, numbered 5 and 8 as well; every other action
        // gives 0, and nothing is loaded.
        if (mG_ACTION_INFO.mIndex == 5) // 피격
            return 5;
        if (mG_ACTION_INFO.mIndex == 8) // 사망
            return 8;

        return 0;
    }

    public Int32 GET_ITEM_MOTION_EFFECT()
    {
        return 0;
    }
    //=========================================================================================================
    public void LoadPrefab()
    {
        // Creates the effect for mSortValue_1 and attaches it to the owner found by
        // GetMasterClientIndex. Every kind returns early without touching mObject when the owner
        // is not found. Kinds 1 and 3 also return early when their motion effect lookup gives 0.
        Int32 aMasterClientIndex;
        Int32 aMotionEffect;
        String tName;

        switch (mSortValue_1)
        {
            case 1: // Character Motion Effect

                // The result is used as a Players slot, so this kind expects mMasterObjectSort 1.
                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                aMotionEffect = GET_CHARACTER_MOTION_EFFECT();
                if (aMotionEffect == 0)
                    return;

                // Exceptions from loading or attaching are caught and discarded. If a resource is
                // missing, Instantiate throws on the null original, and the load ends with mObject
                // unset instead of the error propagating.
                try
                {
                    // In asset bundle mode, AssetLoad builds the object from the first tribe
                    // entry, the gender and the effect number. Otherwise the same three values
                    // form a Resources path with three-digit padding: tribe 1, gender 2 and effect
                    // 12 give 11_EFFECT/C_001_002/012.
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad((Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/C_{0:D3}_{1:D3}/{2:D3}", (Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "CHARACTER_EFFECT";
                    // Parenting to the player and resetting the local transform puts the effect at
                    // the player's origin, so it follows the player.
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 2: // Npc Motion Effect

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                aMotionEffect = GET_NPC_MOTION_EFFECT();
                if (aMotionEffect == 0)
                    return;

                break;
            case 3: // Monster Motion Effect

                // The result is used as an Enemys slot, so this kind expects mMasterObjectSort 3.
                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                aMotionEffect = GET_MONSTER_MOTION_EFFECT();
                if (aMotionEffect == 0)
                    return;

                try
                {
                    // The monster's data index is first converted by
                    // GET_3D_DATA_NUMBER_WITH_MONSTER_DATA. In the Resources path that number
                    // fills both {0} slots, so data number 7 with effect 5 gives
                    // 11_EFFECT/08_MONSTER/M_007/FX/M_007_005_fx.
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateMonsterEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(InGameManager.Instance.Enemys[aMasterClientIndex].MonsterInfo.mIndex), aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/08_MONSTER/M_{0:D3}/FX/M_{0:D3}_{1:D3}_fx", S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(InGameManager.Instance.Enemys[aMasterClientIndex].MonsterInfo.mIndex), aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "MONSTER_EFFECT";
                    // Attached at the enemy's local origin, so it follows the enemy.
                    mObject.transform.parent = InGameManager.Instance.Enemys[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                }
                catch (Exception)
                {
                }

                break;
            case 4: // Item Motion Effect

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                aMotionEffect = GET_ITEM_MOTION_EFFECT();
                if (aMotionEffect == 0)
                    return;

                break;
            case 5:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                // Kinds 5 to 8 skip the action lookup and use a fixed effect number: 2 here, 3 for
                // kinds 6 and 7, and 14 for kind 8. Otherwise they load exactly as kind 1 does and
                // also index Players.
                aMotionEffect = 2;

                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad((Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/C_{0:D3}_{1:D3}/{2:D3}", (Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "CHARACTER_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 6:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                // Effect number 3; Logic ends this kind once the accumulated time passes 3.0.
                aMotionEffect = 3;

                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad((Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/C_{0:D3}_{1:D3}/{2:D3}", (Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "CHARACTER_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 7:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                // Effect number 3, as for kind 6; Logic also ends it after 3.0.
                aMotionEffect = 3;

                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad((Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/C_{0:D3}_{1:D3}/{2:D3}", (Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "CHARACTER_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 8:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                // Effect number 14. This kind has no timer; Logic keeps it only while the player
                // has an active buff row.
                aMotionEffect = 14;

                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad((Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                    else
                    {
                        tName = String.Format("11_EFFECT/C_{0:D3}_{1:D3}/{2:D3}", (Int32)InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mTribe[0], InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mGender, aMotionEffect);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    mObject.name = "CHARACTER_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 9: // 맞으면 붉은 섬광

                // Kinds 9, 10 and 11 show the same blood prefab on a player, an NPC or an enemy,
                // so they expect mMasterObjectSort 1, 2 or 3 respectively.
                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                try
                {
                    // The variant picks the prefab: 1 gives small, 2 gives medium, and any other
                    // value, including 0, gives large.
                    if (mSortValue_2 == 1)
                        tName = "bloodhit_small";
                    else if (mSortValue_2 == 2)
                        tName = "bloodhit_medium";
                    else
                        tName = "bloodhit_large";

                    // In bundle mode, AssetLoad is asked for a common effect by its bare name;
                    // otherwise the Effect/03_bloodhit/prefabs folder is put in front of the name.
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCommonEffect(tName);
                    else
                    {
                        tName = String.Format("Effect/03_bloodhit/prefabs/{0}", tName);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    Vector3 tVector3;

                    // Places the effect in front of the owner at about 70 percent of its height,
                    // shifted randomly by up to half a radius sideways and vertically. The integer
                    // Random.Range excludes the upper bound, so each factor runs from -1.00 to
                    // 1.00 in steps of 0.01. With radius 0.6, height 2 and draws 50 and -20: x =
                    // 0.5 × 0.3 = 0.15, y = 1.4 − 0.2 × 0.3 = 1.34, z = 0.6 + 0.1 = 0.7.
                    tVector3.x = (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Players[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.y = (InGameManager.Instance.Players[aMasterClientIndex].GetObjectHeight() * 0.7F) + (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Players[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.z = (InGameManager.Instance.Players[aMasterClientIndex].GetObjectRadius() + 0.1F);

                    mObject.name = "CHARACTER_BLOOD_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Players[aMasterClientIndex].transform;
                    // The offset is applied after parenting, so it is measured in the owner's
                    // local space.
                    mObject.transform.localPosition = new Vector3(tVector3.x, tVector3.y, tVector3.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 10:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                try
                {
                    if (mSortValue_2 == 1)
                        tName = "bloodhit_small";
                    else if (mSortValue_2 == 2)
                        tName = "bloodhit_medium";
                    else
                        tName = "bloodhit_large";

                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCommonEffect(tName);
                    else
                    {
                        tName = String.Format("Effect/03_bloodhit/prefabs/{0}", tName);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    Vector3 tVector3;

                    // Same placement as kind 9, but using the NPC slot's radius and height.
                    tVector3.x = (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Npcs[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.y = (InGameManager.Instance.Npcs[aMasterClientIndex].GetObjectHeight() * 0.7F) + (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Npcs[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.z = (InGameManager.Instance.Npcs[aMasterClientIndex].GetObjectRadius() + 0.1F);

                    mObject.name = "NPC_BLOOD_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Npcs[aMasterClientIndex].transform;
                    mObject.transform.localPosition = new Vector3(tVector3.x, tVector3.y, tVector3.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 11:

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                try
                {
                    if (mSortValue_2 == 1)
                        tName = "bloodhit_small";
                    else if (mSortValue_2 == 2)
                        tName = "bloodhit_medium";
                    else
                        tName = "bloodhit_large";

                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        mObject = AssetLoad.CreateCommonEffect(tName);
                    else
                    {
                        tName = String.Format("Effect/03_bloodhit/prefabs/{0}", tName);
                        mObject = Instantiate(Resources.Load<GameObject>(tName));
                    }
                    if (mObject == null)
                        return;

                    Vector3 tVector3;

                    // Same placement, using the enemy's radius and height.
                    tVector3.x = (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Enemys[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.y = (InGameManager.Instance.Enemys[aMasterClientIndex].GetObjectHeight() * 0.7F) + (UnityEngine.Random.Range(-100, 101) * 0.01F) * (InGameManager.Instance.Enemys[aMasterClientIndex].GetObjectRadius() * 0.5F);
                    tVector3.z = (InGameManager.Instance.Enemys[aMasterClientIndex].GetObjectRadius() + 0.1F);

                    mObject.name = "MONSTER_BLOOD_EFFECT";
                    mObject.transform.parent = InGameManager.Instance.Enemys[aMasterClientIndex].transform;
                    mObject.transform.localPosition = new Vector3(tVector3.x, tVector3.y, tVector3.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
            case 12:
                
                // The owner lookup only decides whether this kind loads; the object is not
                // parented to the owner.
                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                    return;

                try
                {
                    // This kind always loads from Resources, whatever the asset bundle mode.
                    tName = "11_EFFECT/ETC_EFFECT/invincibility_01";
                    mObject = Instantiate(Resources.Load<GameObject>(tName));
                    if (mObject == null)
                        return;

                    mObject.name = "PARTY_SKILL_LOCATION";
                    // With no parent, the local position and rotation are world values. The
                    // position comes from GET_PARTY_SKILL_MEMBER_LOCATION for the variant and the
                    // action info. The rotation is a turn of mFront degrees about the vertical
                    // axis.
                    mObject.transform.localPosition = S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(mSortValue_2, mG_ACTION_INFO);
                    mObject.transform.localRotation = Quaternion.Euler(0.0F, mG_ACTION_INFO.mFront, 0.0F);
                    mObject.transform.localScale = Vector3.one;
                }
                catch (Exception)
                {
                }

                break;
        }
    }

    /// <summary>
    /// Advances the timer and checks again whether the effect should stay; each failed check clears
    /// mValidState and returns. It never destroys mObject; only Off does that.
    /// </summary>
    public void Logic(Single tTime)
    {
        // Added before any check, so the timed kinds compare a total that includes this call's
        // step. For example, 0.95 plus 0.1 gives 1.05, which ends a kind 9 effect in this same
        // call.
        TimeForMotion += tTime;

        Int32 aMasterClientIndex;
        Int32 i;

        switch (mSortValue_1)
        {
            case 1: // Character Motion Effect

                // A null mObject means LoadPrefab produced nothing, so the effect is dropped at
                // once.
                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // The effect lasts only while the player's current action index equals the one it
                // was created for; any new action ends it.
                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 2: // Npc Motion Effect

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // NPC owners are compared against the action index in NpcInfo.
                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Npcs[aMasterClientIndex].NpcInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 3: // Monster Motion Effect

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // Enemy owners are compared against the action index in MonsterInfo.
                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Enemys[aMasterClientIndex].MonsterInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 4: // Item Motion Effect

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // Item owners are compared against the action index in ItemInfo.
                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Items[aMasterClientIndex].ItemInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 5:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // Kinds 5 to 7 end once the accumulated time is strictly greater than 3.0, so a
                // total of exactly 3.0 still passes.
                if (TimeForMotion > 3.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 6:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                if (TimeForMotion > 3.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 7:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                if (TimeForMotion > 3.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 8:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // Kind 8 lasts while any of the 11 buff rows has a nonzero first column. If the
                // loop reaches 11 without breaking, no row is active and the effect ends.
                for (i = 0; i < 11; i++)
                {
                    if (InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mSkillBuffInfo[i, 0] != 0)
                        break;
                }
                if (i == 11)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 9: // 맞으면 붉은 섬광

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // Blood kinds 9 to 11 end once the accumulated time is greater than 1.0.
                if (TimeForMotion > 1.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 10:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                if (TimeForMotion > 1.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 11:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                if (TimeForMotion > 1.0F)
                {
                    mValidState = false;
                    return;
                }

                break;
            case 12:

                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                aMasterClientIndex = GetMasterClientIndex();
                if (aMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                // The party skill marker stays only while the player's current action index is 59.
                if (InGameManager.Instance.Players[aMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex != 59)
                {
                    mValidState = false;
                    return;
                }

                break;
            default:

                // Any kind outside 1 to 12 is invalidated on the first call, including the 0 left
                // by Initialize or Off.
                mValidState = false;
                return;
        }
    }
    //=========================================================================================================
}
