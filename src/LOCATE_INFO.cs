   using UnityEngine;

/// <summary>
/// One server entry: its state, address and player counts. Value type, so plain assignment already
/// copies every field.
/// </summary>
[System.Serializable]
public struct LOCATE_INFO
{
    public int mActiveState;   // 활성 상태 ( ActiveState )
    public int mServerNumber;  // 서버 접속 번호
    public string mServerIP;   // 서버 IP
    public int mServerPort;    // 서버 Port
    public int mPlayerLimitNum;  // 최대 서버 접속 인원 수
    public int mPlayerPresentNum;  // 현재 서버 접속 인원 수

    /// <summary>
    /// Resets only the state and the IP. Other fields keep whatever the struct held, which is zero
    /// for a fresh struct.
    /// </summary>
    public void Initialize()
    {
        mActiveState = 0;   // 활성 상태 ( ActiveState )
        mServerIP = string.Empty;   // 서버 IP
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(LOCATE_INFO tLOCATE_INFO)
    {
        // Copies all six fields, including the ones Initialize leaves alone.
        mActiveState = tLOCATE_INFO.mActiveState;
        mServerNumber = tLOCATE_INFO.mServerNumber;
        mServerIP = tLOCATE_INFO.mServerIP;
        mServerPort = tLOCATE_INFO.mServerPort;
        mPlayerLimitNum = tLOCATE_INFO.mPlayerLimitNum;
        mPlayerPresentNum = tLOCATE_INFO.mPlayerPresentNum;
    }
}
