using UnityEngine;

/// <summary>
/// An NPC in the world: a fixed index and its current action.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_NPC
{
    public int mIndex;    // NPC 인덱스 // 변하지 않는 정보
    public G_ACTION_INFO mG_ACTION_INFO;    // 행동 정보

    public void Initialize()
    {
		// Resets the index, and the nested action gets fresh coordinate arrays.
		mIndex = 0;   // NPC 인덱스
		
        // 행동 정보
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
    {
        // The action is copied in place and needs the coordinate arrays from Initialize.
        mIndex = tG_OBJECT_FOR_NPC.mIndex;  // NPC 인덱스 // 변하지 않는 정보

        // 행동 정보
        mG_ACTION_INFO.Assign(tG_OBJECT_FOR_NPC.mG_ACTION_INFO);
    }
}
