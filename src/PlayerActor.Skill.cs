/*
 * Turns a skill request for the locally controlled avatar into an action packet and, on some
 * paths, a local motion change. DO_SKILL tests the skill index against S03_DATA_OBJECT lookups in
 * a fixed order, and the first match decides which gates run: whether an action command is
 * possible, pending-packet flags, skill ownership, mana and, for targeted skills, a target stored
 * in the shared mAttackObjectSort, mAttackObjectServerIndex and mAttackObjectUniqueNumber fields.
 * Each accepted path builds a G_ACTION_INFO from the avatar's current action state and sends it
 * through S02_NETWORK_OBJECT.T_G_ACTION_INFO_1 before it changes AvatarInfo.mG_ACTION_INFO. If a
 * send fails, the method returns false and the avatar's action info is left as it was. A targeted
 * skill either acts in place facing its target or, when the target is out of reach, sends a
 * run-toward-target action instead.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Returns true only when the matched branch passes its gates and its action packet is sent;
    /// every refusal returns false, and a skill index matching no category also returns false.
    /// tCheckMessageState decides whether refusals show a UI message, so automatic callers can fail
    /// silently. tCheckPresentTarget lets targeted skills keep the current valid target instead of
    /// searching again. tAutoState, tMoveState and tLimitAttackObjectNum are passed on to target
    /// selection, and tMoveState also changes the reach rules for two attack skills. Calls made
    /// while a packet is pending are refused rather than queued.
    /// </summary>
    public bool DO_SKILL(int tSkillIndex, bool tCheckMessageState, bool tCheckPresentTarget, int tAutoState, int tMoveState, int tLimitAttackObjectNum)
    {
        // Only the avatar at client index 0 may start skills here. Any other PlayerActor instance
        // returns false before it reads data tables or touches the network.
        if (ClientIndex != 0) return false;

        // Element 1 of mLifeInfo is used as the current life. Zero or negative life refuses every
        // skill, and this check runs before the skill is classified.
        if (AvatarInfo.mLifeInfo[1] <= 0) return false;

        // These locals are shared by all branches. sType and sLevel are reused for the mana total
        // in the weapon-buff branch. sIndex and sTargetCoord hold the chosen target's slot and
        // position. sCheck is true when that target is out of reach and the avatar must run toward
        // it first.
        int sType;
        int sIndex;
        int sLevel;
        int sManaPivot;
        Vector3 sTargetCoord;
        bool sCheck;

        G_ACTION_INFO sTargetInfo;

        // Categories are tested in this order: party skill, the tribe's damage skill, the
        // tribe-and-weapon buff skill, the recovery skill, the jump skill, then the lock, free and
        // attack checks. A skill index that matches more than one lookup is handled only by the
        // first match. The party test compares the lookup result against 1 rather than treating it
        // as a bool.
        if (S03_DATA_OBJECT.Instance.CheckPartySkillIndex(tSkillIndex) == 1)
        {
            // The true argument is passed the same way in every branch except the mid-air jump
            // continuation, which skips this check.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            // Either pending flag blocks the skill. This keeps a second action packet from being
            // sent while an earlier request or action reply is outstanding.
            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            // The skill must be owned. Its grade, read next, picks the mana cost row.
            if (!this.CheckSkillExist(tSkillIndex)) return false;

            // Element 1 of mManaInfo is compared with the cost at the owned grade. Mana equal to
            // the cost passes; for example, mana 30 against cost 30 continues, while mana 29 is
            // refused. Mana is not subtracted here.
            if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
            {
                // Shows the insufficient-mana message only when the caller asked for messages. The
                // same text is used in every branch that checks mana.
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                return false;
            }

            // The party skill also needs a non-empty party name. The comparison is against
            // string.Empty, so a null name would pass this test.
            if (AvatarInfo.mPartyName == string.Empty)
            {
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("동행이 없어서 시전할 수 없습니다.");

                return false;
            }

            // Builds an in-place action. It copies the avatar's facing and position, has no target
            // and has zero speed. The skill itself is carried in mSkillIndex and the motion index.
            sTargetInfo = new G_ACTION_INFO();

            // The motion index comes from the skill, not from the current action, so the server
            // receives the cast motion.
            sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
            sTargetInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
            // Fresh arrays are allocated, so writes to sTargetInfo never go into the avatar's own
            // coordinate arrays.
            sTargetInfo.mCoord_1 = new float[3];
            sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            // The end coordinate equals the start coordinate, both taken from the avatar's current
            // position, so this action describes no travel.
            sTargetInfo.mCoord_2 = new float[3];
            sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mSpeed = 0.0f;
            sTargetInfo.mSkillIndex = tSkillIndex;
            // Zero in all three target fields means the action has no target object.
            sTargetInfo.mTargetObjectSort = 0;
            sTargetInfo.mTargetObjectServerIndex = 0;
            sTargetInfo.mTargetObjectUniqueNumber = 0;

            // The packet is sent before any local change. If the send reports failure, the method
            // returns false and the avatar's action info is left alone.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                              sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                              sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                              sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                              sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

            // The local motion changes only when CHECK_MOVE_ACTION_STATE reports true. Otherwise
            // the avatar keeps its current local action and only the packet has gone out. The
            // built sTargetInfo is not assigned locally on this path.
            if (CHECK_MOVE_ACTION_STATE())
            {
                // The execute action is chosen per weapon as an offset from EXECUTE_00. Weapon 1
                // gives EXECUTE_00 itself, and weapon 3 gives EXECUTE_00 + 2, so mWeapon is
                // expected to start at 1.
                AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                // Each argument is a constant comparison, and all four evaluate to false.
                PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
            }
        }
        else if (tSkillIndex == S03_DATA_OBJECT.Instance.GetDamageSkillIndex(AvatarInfo.mTribe[0]))
        {
            // The tribe's damage skill uses the same gates and packet as the party skill, minus
            // the party-name requirement.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            if (!this.CheckSkillExist(tSkillIndex)) return false;

            if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                return false;
            }

            // Same in-place action as the party branch, with this skill's motion index and skill
            // number.
            sTargetInfo = new G_ACTION_INFO();

            sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
            sTargetInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
            sTargetInfo.mCoord_1 = new float[3];
            sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mCoord_2 = new float[3];
            sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mSpeed = 0.0f;
            sTargetInfo.mSkillIndex = tSkillIndex;
            sTargetInfo.mTargetObjectSort = 0;
            sTargetInfo.mTargetObjectServerIndex = 0;
            sTargetInfo.mTargetObjectUniqueNumber = 0;

            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                              sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                              sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                              sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                              sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

            // As in the party branch, the local state changes only through the execute index and
            // PLAY_MOTION. sTargetInfo is not assigned to the avatar.
            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
            }
        }
        else if (tSkillIndex == S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
        {
            // The weapon buff branch skips the ownership check and never refuses for low mana.
            // Instead it adds up the costs of a fixed set of buffs and may use a mana potion
            // first.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            // sManaPivot collects the total mana cost of the listed buffs the avatar has learned,
            // each at its own grade.
            sManaPivot = 0;

            // The first term is the tribe's common buff skill.
            sType = S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(AvatarInfo.mTribe[0]);
            sLevel = this.GetSkillGrade(sType);
            // A grade of 0 or less counts as not learned and adds nothing to the total.
            if (sLevel > 0) sManaPivot += S03_DATA_OBJECT.Instance.GetManaSize(sType, sLevel);

            // The second term is the same weapon buff skill that matched this branch, so its cost
            // is always part of the total when it is learned.
            sType = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);
            sLevel = this.GetSkillGrade(sType);
            if (sLevel > 0) sManaPivot += S03_DATA_OBJECT.Instance.GetManaSize(sType, sLevel);

            // Skill indices 82, 83 and 105 are fixed rather than looked up. Each is added under
            // the same grade-above-zero rule as the two looked-up buffs.
            sType = 82;
            sLevel = GetSkillGrade(sType);
            if (sLevel > 0) sManaPivot += S03_DATA_OBJECT.Instance.GetManaSize(sType, sLevel);

            sType = 83;
            sLevel = GetSkillGrade(sType);
            if (sLevel > 0) sManaPivot += S03_DATA_OBJECT.Instance.GetManaSize(sType, sLevel);

            sType = 105;
            sLevel = GetSkillGrade(sType);
            if (sLevel > 0) sManaPivot += S03_DATA_OBJECT.Instance.GetManaSize(sType, sLevel);

            // A potion is used only when current mana is below the total and a potion slot exists
            // (-1 means none). Example: buffs costing 20 and 15 with the others unlearned give 35;
            // with 30 mana and a potion slot, the potion is used. With 40 mana it is not.
            if (AvatarInfo.mManaInfo[1] < sManaPivot && GetUseManaPotionSlotIndex() != -1)
            {
                // Life is checked again here before the potion use.
                if (AvatarInfo.mLifeInfo[1] > 0)
                {
                    // The hotkey number is the slot index plus one, so slot 0 is hotkey 1. The
                    // slot lookup is called again here rather than reused. A failed hotkey send
                    // returns false before any action packet goes out.
                    if (!S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(GetUseManaPotionSlotIndex() + 1)) return false;

                    // The click sound plays only after the hotkey request was sent successfully.
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)SOUND_UI.CLICK_00);
                }
            }

            // The action packet is built whether or not a potion was used, and even when mana is
            // short with no potion available.
            sTargetInfo = new G_ACTION_INFO();

            sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
            sTargetInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
            sTargetInfo.mCoord_1 = new float[3];
            sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mCoord_2 = new float[3];
            sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mSpeed = 0.0f;
            // Unlike the other in-place casts, this packet carries 0 in mSkillIndex. The buff is
            // identified only through the motion index taken from the skill.
            sTargetInfo.mSkillIndex = 0;
            sTargetInfo.mTargetObjectSort = 0;
            sTargetInfo.mTargetObjectServerIndex = 0;
            sTargetInfo.mTargetObjectUniqueNumber = 0;

            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                              sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                              sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                              sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                              sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

            // The local follow-up is the same execute-motion step used by the other in-place
            // casts.
            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
            }
        }
        else if (tSkillIndex == S03_DATA_OBJECT.Instance.GetRecoverySkillIndex(AvatarInfo.mTribe[0]))
        {
            // The recovery skill checks ownership but has no mana check, so it is sent regardless
            // of current mana.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            if (!this.CheckSkillExist(tSkillIndex)) return false;

            // Same in-place action layout as the party and damage branches.
            sTargetInfo = new G_ACTION_INFO();

            sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
            sTargetInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
            sTargetInfo.mCoord_1 = new float[3];
            sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mCoord_2 = new float[3];
            sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
            sTargetInfo.mSpeed = 0.0f;
            sTargetInfo.mSkillIndex = tSkillIndex;
            sTargetInfo.mTargetObjectSort = 0;
            sTargetInfo.mTargetObjectServerIndex = 0;
            sTargetInfo.mTargetObjectUniqueNumber = 0;

            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                              sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                              sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                              sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                              sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
            }
        }
        else if (tSkillIndex == S03_DATA_OBJECT.Instance.GetJumpSkillIndex(AvatarInfo.mTribe[0]))
        {
            // While the avatar is already in JUMP_UP or JUMP_DOING, the jump skill continues the
            // jump instead of starting a new one.
            if (AvatarInfo.mG_ACTION_INFO.mIndex == (int)ACTION_OBJECT.JUMP_UP || AvatarInfo.mG_ACTION_INFO.mIndex == (int)ACTION_OBJECT.JUMP_DOING)
            {
                // This continuation skips CHECK_ACTION_COMMAND_POSSIBLE and the mana check. Only
                // the pending-packet flags and ownership gate it.
                if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

                if (!this.CheckSkillExist(tSkillIndex)) return false;

                sTargetInfo = new G_ACTION_INFO();

                // The packet sets the action to JUMP_DOING directly instead of a skill motion,
                // with the current facing and position.
                sTargetInfo.mIndex = (int)ACTION_OBJECT.JUMP_DOING;
                sTargetInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mSpeed = 0.0f;
                // Skill index 0 is sent for the continuation, unlike the jump start below, which
                // carries the jump skill.
                sTargetInfo.mSkillIndex = 0;
                sTargetInfo.mTargetObjectSort = 0;
                sTargetInfo.mTargetObjectServerIndex = 0;
                sTargetInfo.mTargetObjectUniqueNumber = 0;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                // Unlike the cast branches, the sent info is assigned to the avatar right away, so
                // the local action becomes JUMP_DOING in the same call.
                AvatarInfo.mG_ACTION_INFO.Assign(sTargetInfo);

                // The first two arguments are false and the last two are true, which differs from
                // the all-false call used for casts.
                PLAY_MOTION(0 == 1, 0 == 1, 1 == 1, 1 == 1);

                // mJumpPresentSpeed is reset to 50 on every mid-air continuation.
                mJumpPresentSpeed = 50.0f;
            }
            else
            {
                // A jump from any other state goes through the full set of gates, including the
                // mana check.
                if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

                if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

                if (!this.CheckSkillExist(tSkillIndex)) return false;

                if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
                {
                    if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                    return false;
                }

                sTargetInfo = new G_ACTION_INFO();

                // The start action is JUMP_START rather than a motion taken from the skill table.
                sTargetInfo.mIndex = (int)ACTION_OBJECT.JUMP_START;
                // The jump faces the main camera's horizontal angle (_angle.x) instead of the
                // avatar's stored facing. This requires a main camera carrying S12_CAMERA_OBJECT.
                sTargetInfo.mFront = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x;
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                // The jump speed is the tribe's run-skill speed at the avatar's grade of that run
                // skill, not a value tied to the jump skill.
                sTargetInfo.mSpeed = S03_DATA_OBJECT.Instance.GetRunSpeed(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0]), this.GetSkillGrade(S03_DATA_OBJECT.Instance.GetRunSkillIndex(AvatarInfo.mTribe[0])));
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = 0;
                sTargetInfo.mTargetObjectServerIndex = 0;
                sTargetInfo.mTargetObjectUniqueNumber = 0;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                 sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                 sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                 sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                 sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                // JUMP_START is not assigned locally. As in the cast branches, only the execute
                // index and PLAY_MOTION change local state when CHECK_MOVE_ACTION_STATE is true.
                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                    PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
                }
            }
        }
        else if (CheckLockSkill(tSkillIndex))
        {
            // The lock skill has no ownership check. It does check mana and needs a target within
            // the attack radius for this tribe, weapon and skill.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                return false;
            }

            // With tCheckPresentTarget set, the current target is kept if it still passes
            // VALID_ATTACK_TARGET. Otherwise, or when the flag is clear, a new target is searched.
            if (tCheckPresentTarget)
            {
                // Validity is judged with tMoveState and this skill's attack radius, the same
                // radius later used for the reach test.
                if (VALID_ATTACK_TARGET(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                                        AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                                        AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber,
                                        tMoveState,
                                        S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex)))
                {
                    // Copies the current target into the shared attack fields.
                    // GET_OBJECT_CLIENT_INDEX, GET_FRONT_ANGLE and the packet read these fields
                    // below.
                    mAttackObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                    mAttackObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                    mAttackObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                }
                else
                {
                    // The search is limited to 1 object here, regardless of tLimitAttackObjectNum.
                    // It writes its result into the mAttackObject fields.
                    this.SET_TARGET_FOR_ATTACK(tAutoState,
                                               tMoveState,
                                               S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex),
                                               1);
                    // A target sort of 0 after the search means nothing suitable was found.
                    if (mAttackObjectSort == 0)
                    {
                        // Shows the message that no target for this skill is nearby, only when
                        // messages were requested.
                        if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 점혈할 수 있는 대상이 없습니다.");

                        return false;
                    }
                }
            }
            else
            {
                // Without tCheckPresentTarget, the search always runs, even if the current target
                // is valid.
                this.SET_TARGET_FOR_ATTACK(tAutoState,
                                           tMoveState,
                                           S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex),
                                           1);
                if (mAttackObjectSort == 0)
                {
                    if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 점혈할 수 있는 대상이 없습니다.");

                    return false;
                }
            }

            // Sort 1 looks up the target in Players, and every other sort looks it up in Enemys.
            // This branch has no Npcs case.
            if (mAttackObjectSort == 1)
            {
                // The target's server identity is converted to a client slot, which indexes the
                // manager's list.
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Players[sIndex].GetCoord1();

                // sCheck is set when the distance is strictly greater than the skill radius plus
                // the target's own radius. Example: radius 3 and target radius 0.5 give 3.5; at
                // distance 4 the avatar must approach first, while at exactly 3.5 it casts in
                // place.
                if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Players[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                {
                    sCheck = true;
                }
                else
                {
                    sCheck = false;
                }
            }
            else
            {
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Enemys[sIndex].GetCoord1();

                if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Enemys[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                {
                    sCheck = true;
                }
                else
                {
                    sCheck = false;
                }
            }

            // When the target is in reach, the skill is cast in place, turned toward the target.
            if (!sCheck)
            {
                sTargetInfo = new G_ACTION_INFO();

                sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
                // GET_FRONT_ANGLE gets the avatar's current facing and the target identity, and
                // the result becomes the facing of the cast.
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mSpeed = 0.0f;
                sTargetInfo.mSkillIndex = tSkillIndex;
                // Unlike the untargeted casts, the packet carries the chosen target's sort, server
                // index and unique number.
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                    PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
                }
            }
            else
            {
                // When the target is out of reach, a run action is sent. It starts at the avatar's
                // position and ends at the target's position as it was read above.
                sTargetInfo = new G_ACTION_INFO();

                // The run action is also picked per weapon, as an offset from RUN_SKILL; for
                // example, weapon 2 gives RUN_SKILL + 1.
                sTargetInfo.mIndex = (int)ACTION_OBJECT.RUN_SKILL + (AvatarInfo.mWeapon - 1);
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                // The end coordinate is the target's position from GetCoord1, so the run heads to
                // where the target stood when the skill was requested.
                sTargetInfo.mCoord_2[0] = sTargetCoord.x;
                sTargetInfo.mCoord_2[1] = sTargetCoord.y;
                sTargetInfo.mCoord_2[2] = sTargetCoord.z;
                // The run speed is a base of 7 raised by the good move buff as a percentage. A
                // buff value of 20 gives 7 × 1.2 = 8.4, and 0 leaves it at 7.
                sTargetInfo.mSpeed = 7.0f * (1.0f + AvatarInfo.mSkillBuffInfo[(int)BUFF_SORT.MOVE, (int)BUFF_QUALITY.GOOD] * 0.01f);
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                // The run action becomes the avatar's local action immediately, unlike the
                // in-place cast.
                AvatarInfo.mG_ACTION_INFO.Assign(sTargetInfo);

                // Only the third argument is true here.
                PLAY_MOTION(0 == 1, 0 == 1, 1 == 1, 0 == 1);

                // Starting a skill run turns off the global auto-move state. ClientIndex is
                // already known to be 0 at this point, so the condition holds.
                if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
            }
        }
        else if (CheckFreeSkill(tSkillIndex))
        {
            // The free skill mirrors the lock branch: no ownership check, a mana check, then a
            // target and a reach test.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                return false;
            }

            if (tCheckPresentTarget)
            {
                // VALID_FREE_TARGET gets only the target identity, with no move state or radius,
                // unlike the attack validity check.
                if (VALID_FREE_TARGET(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                                      AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                                      AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber))
                {
                    mAttackObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                    mAttackObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                    mAttackObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                }
                else
                {
                    // SET_TARGET_FOR_FREE takes no arguments and reports its result through the
                    // same mAttackObject fields. A sort of 0 means nothing was found.
                    this.SET_TARGET_FOR_FREE();
                    if (mAttackObjectSort == 0)
                    {
                        // The free skill's no-target message, shown only when messages were
                        // requested.
                        if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 해혈할 수 있는 대상이 없습니다.");

                        return false;
                    }
                }
            }
            else
            {
                this.SET_TARGET_FOR_FREE();
                if (mAttackObjectSort == 0)
                {
                    if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 해혈할 수 있는 대상이 없습니다.");

                    return false;
                }
            }

            // As in the lock branch, sort 1 means Players and any other sort means Enemys. Reach
            // is still measured with the attack radius for this skill.
            if (mAttackObjectSort == 1)
            {
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Players[sIndex].GetCoord1();

                // Same strict reach test as the lock skill: out of reach only when the distance
                // exceeds the skill radius plus the target's radius.
                if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Players[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                {
                    sCheck = true;
                }
                else
                {
                    sCheck = false;
                }
            }
            else
            {
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Enemys[sIndex].GetCoord1();

                if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Enemys[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                {
                    sCheck = true;
                }
                else
                {
                    sCheck = false;
                }
            }

            if (!sCheck)
            {
                // The in-place free cast is turned toward the target and carries the target
                // identity, with speed 0.
                sTargetInfo = new G_ACTION_INFO();

                sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mSpeed = 0.0f;
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                    PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
                }
            }
            else
            {
                // The out-of-reach free cast becomes a run to the target's position, with the same
                // buffed speed and immediate local assignment as the lock branch.
                sTargetInfo = new G_ACTION_INFO();

                sTargetInfo.mIndex = (int)ACTION_OBJECT.RUN_SKILL + (AvatarInfo.mWeapon - 1);
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = sTargetCoord.x;
                sTargetInfo.mCoord_2[1] = sTargetCoord.y;
                sTargetInfo.mCoord_2[2] = sTargetCoord.z;
                sTargetInfo.mSpeed = 7.0f * (1.0f + AvatarInfo.mSkillBuffInfo[(int)BUFF_SORT.MOVE, (int)BUFF_QUALITY.GOOD] * 0.01f);
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                AvatarInfo.mG_ACTION_INFO.Assign(sTargetInfo);

                PLAY_MOTION(0 == 1, 0 == 1, 1 == 1, 0 == 1);

                // Auto-move is turned off as soon as the run toward the target starts.
                if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
            }
        }
        else if (CheckAttackSkill(tSkillIndex))
        {
            // Ordinary attack skills use the full target limit from the caller and handle three
            // target sorts, including NPCs.
            if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

            if (S02_NETWORK_OBJECT.Instance.mWaitForPacketResult || S02_NETWORK_OBJECT.Instance.mWaitForActionPacket) return false;

            if (AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(tSkillIndex, this.GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");

                return false;
            }

            // Keeping or searching for a target works as in the lock branch, but the search is
            // capped by tLimitAttackObjectNum instead of 1.
            if (tCheckPresentTarget)
            {
                if (VALID_ATTACK_TARGET(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
                                        AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
                                        AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber,
                                        tMoveState,
                                        S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex)))
                {
                    mAttackObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                    mAttackObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                    mAttackObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
                }
                else
                {
                    // tLimitAttackObjectNum is passed to the search here, and also to the region
                    // test for the enemy case below.
                    this.SET_TARGET_FOR_ATTACK(tAutoState,
                                               tMoveState,
                                               S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex),
                                               tLimitAttackObjectNum);
                    if (mAttackObjectSort == 0)
                    {
                        // The attack branch's no-target message, shown only when messages were
                        // requested.
                        if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 공격할 수 있는 대상이 없습니다.");

                        return false;
                    }
                }
            }
            else
            {
                this.SET_TARGET_FOR_ATTACK(tAutoState,
                                           tMoveState,
                                           S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex),
                                           tLimitAttackObjectNum);
                if (mAttackObjectSort == 0)
                {
                    if (tCheckMessageState) S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("주변에 공격할 수 있는 대상이 없습니다.");

                    return false;
                }
            }

            // Sort 1 reads Players, sort 2 reads Npcs, and any other sort reads Enemys. Each has
            // the same reach logic.
            if (mAttackObjectSort == 1)
            {
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Players[sIndex].GetCoord1();

                // Most attack skills use the plain reach test. The tribe-and-weapon Attack03 and
                // Attack08 skills follow the two special rules below instead.
                if (tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) &&
                    tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Players[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                    {
                        sCheck = true;
                    }
                    else
                    {
                        sCheck = false;
                    }
                }
                else
                {
                    // For Attack03 and Attack08 with tMoveState 1, an out-of-reach target refuses
                    // the skill instead of sending a run action. An in-reach target casts in
                    // place.
                    if (tMoveState == 1)
                    {
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Players[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            // This refusal shows no message, even when tCheckMessageState is set.
                            return false;
                        }

                        sCheck = false;
                    }
                    else
                    {
                        // For Attack03 and Attack08 with any other tMoveState, only half the skill
                        // radius counts. Example: radius 6, target radius 1, distance 5: the
                        // threshold is 3 + 1 = 4, so the avatar runs in. A plain attack skill
                        // would use 6 + 1 = 7 and cast in place.
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.5f + InGameManager.Instance.Players[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            sCheck = true;
                        }
                        else
                        {
                            sCheck = false;
                        }
                    }
                }
            }
            else if (mAttackObjectSort == 2)
            {
                // NPC targets are looked up in Npcs through the same client-index conversion.
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Npcs[sIndex].GetCoord1();

                // Same Attack03 and Attack08 split as for player targets.
                if (tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && 
                    tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Npcs[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                    {
                        sCheck = true;
                    }
                    else
                    {
                        sCheck = false;
                    }
                }
                else
                {
                    // With tMoveState 1, an out-of-reach NPC refuses the skill silently, and no
                    // region test is made.
                    if (tMoveState == 1)
                    {
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Npcs[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            return false;
                        }

                        sCheck = false;
                    }
                    else
                    { 
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.5f + InGameManager.Instance.Npcs[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            sCheck = true;
                        }
                        else
                        {
                            sCheck = false;
                        }
                    }
                }
            }
            else
            {
                // Every sort other than 1 and 2 reads from Enemys.
                sIndex = GET_OBJECT_CLIENT_INDEX(mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetCoord = InGameManager.Instance.Enemys[sIndex].GetCoord1();

                if (tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) &&
                    tSkillIndex != S03_DATA_OBJECT.Instance.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Enemys[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                    {
                        sCheck = true;
                    }
                    else
                    {
                        sCheck = false;
                    }
                }
                else
                {
                    // For enemies, tMoveState 1 adds a region test after the reach test.
                    if (tMoveState == 1)
                    {
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + InGameManager.Instance.Enemys[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            return false;
                        }

                        // Attack03 and Attack08 are refused unless
                        // REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT accepts this skill's radius and the
                        // caller's object limit. This test exists only in the enemy case.
                        if (!REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT(S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex), tLimitAttackObjectNum)) return false;

                        sCheck = false;
                    }
                    else
                    {
                        // The half-radius threshold decides whether the avatar runs in first, as
                        // for the other target sorts.
                        if (S03_DATA_OBJECT.Instance.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.5f + InGameManager.Instance.Enemys[sIndex].GetObjectRadius() < Vector3.Distance(this.GetCoord1(), sTargetCoord))
                        {
                            sCheck = true;
                        }
                        else
                        {
                            sCheck = false;
                        }
                    }
                }
            }

            // In reach: the attack is cast in place, turned toward the target, and carries the
            // target identity.
            if (!sCheck)
            {
                sTargetInfo = new G_ACTION_INFO();

                sTargetInfo.mIndex = GetSkillMotionIndex(tSkillIndex);
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mSpeed = 0.0f;
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                  sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                  sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                  sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                  sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                // As with the other in-place casts, the local state changes only through the
                // execute index and PLAY_MOTION when CHECK_MOVE_ACTION_STATE is true.
                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = (int)ACTION_OBJECT.EXECUTE_00 + (AvatarInfo.mWeapon - 1);

                    PLAY_MOTION(0 == 1, 0 == 1, 0 == 1, 0 == 1);
                }
            }
            else
            {
                // Out of reach: a run-to-target action is sent, carrying the skill index and
                // target identity.
                sTargetInfo = new G_ACTION_INFO();

                sTargetInfo.mIndex = (int)ACTION_OBJECT.RUN_SKILL + (AvatarInfo.mWeapon - 1);
                sTargetInfo.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, mAttackObjectSort, mAttackObjectServerIndex, mAttackObjectUniqueNumber);
                sTargetInfo.mCoord_1 = new float[3];
                sTargetInfo.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                sTargetInfo.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                sTargetInfo.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
                sTargetInfo.mCoord_2 = new float[3];
                sTargetInfo.mCoord_2[0] = sTargetCoord.x;
                sTargetInfo.mCoord_2[1] = sTargetCoord.y;
                sTargetInfo.mCoord_2[2] = sTargetCoord.z;
                // Same buffed run speed as the lock and free branches: 7 times one plus the good
                // move buff percentage.
                sTargetInfo.mSpeed = 7.0f * (1.0f + AvatarInfo.mSkillBuffInfo[(int)BUFF_SORT.MOVE, (int)BUFF_QUALITY.GOOD] * 0.01f);
                sTargetInfo.mSkillIndex = tSkillIndex;
                sTargetInfo.mTargetObjectSort = mAttackObjectSort;
                sTargetInfo.mTargetObjectServerIndex = mAttackObjectServerIndex;
                sTargetInfo.mTargetObjectUniqueNumber = mAttackObjectUniqueNumber;

                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(sTargetInfo.mIndex, sTargetInfo.mFront,
                                                                 sTargetInfo.mCoord_1[0], sTargetInfo.mCoord_1[1], sTargetInfo.mCoord_1[2],
                                                                 sTargetInfo.mCoord_2[0], sTargetInfo.mCoord_2[1], sTargetInfo.mCoord_2[2],
                                                                 sTargetInfo.mSpeed, sTargetInfo.mSkillIndex,
                                                                 sTargetInfo.mTargetObjectSort, sTargetInfo.mTargetObjectServerIndex, sTargetInfo.mTargetObjectUniqueNumber)) return false;

                // The run action is assigned locally after the send succeeds, and the run motion
                // is played.
                AvatarInfo.mG_ACTION_INFO.Assign(sTargetInfo);

                PLAY_MOTION(0 == 1, 0 == 1, 1 == 1, 0 == 1);

                // The run toward an attack target also turns off global auto-move.
                if (ClientIndex == 0) S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
            }
        }
        else return false;

        // Reached only after the matched branch sent its packet. Local motion may or may not have
        // changed, depending on the branch and CHECK_MOVE_ACTION_STATE.
        return true;
    }
}
