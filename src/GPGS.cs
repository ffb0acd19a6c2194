using UnityEngine;
using GooglePlayGames;

public class GPGS : MonoBehaviour
{
    public UI_Temp Advanced;

    // Use this for initialization
    void Start()
    {
        GPGS_Init();
    }

    void GPGS_Init()
    {
        GPGS_Login();
    }

    public void GPGS_Login()
    {
        // Play 게임 서비스에 로그인 및 승인
        Social.localUser.Authenticate((bool result) =>
        {
            // Authentication is asynchronous; the result arrives later through this callback, not
            // when Authenticate returns.
            LoginCallbackGPGS(result);
        });
    }

    void LoginCallbackGPGS(bool result)
    {
        // The interface is only initialized after a successful sign-in; a failed sign-in leaves it
        // uninitialized.
        if (result)
        {
            // 로그인 성공 - UI_Temp의 Init() 메서드를 호출합니다.
            Advanced.Init();
        }
        else
        {
        }
    }

    // 로그아웃
    public void GPGS_LogOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }
}
