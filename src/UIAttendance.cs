/*
 * While enabled, subscribes SetEventListDlg to integer broadcasts sent on key 3 and branches on
 * the received event index.
 */
using UnityEngine;

public class UIAttendance : MonoBehaviour
{
    public enum UI_ATTENDANCE_TYPE
    {
        e_None,

        e_AttendanceBook,
        e_WeeklyConectReward,

        e_LevelAchive,
        e_ConectionKeep,

        e_SilverConsume,
        e_GoldConsume
    }

    UI_ATTENDANCE_TYPE eAttendanceType;

    public GameObject AttendanceObj;
    public GameObject EtcScrollViewObj;

    private void OnEnable()
    {
        // Paired with RemoveListener in OnDisable, so a disabled object stops receiving these
        // broadcasts.
        BroadCastMessenger<int>.AddListener(3, SetEventListDlg);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(3, SetEventListDlg);
    }

    private void SetEventListDlg(int eventIndex)
    {
        switch(eventIndex)
        {
            // 출석부
            case 1:


                break;

            // 연착 보상
            case 2:
                break;            
        }
    }
}
