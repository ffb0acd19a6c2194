/*
 * Reads a version number from a content server and shows either the update panel or the advanced
 * panel.
 */
using System;
using System.Collections;
using UnityEngine;

public class UI_Temp : MonoBehaviour
{
    public GameObject GoAdvanced;
    public GameObject GoUpdate;


    /// <summary>
    /// Starts the coroutine; the panels change only after the download finishes.
    /// </summary>
    public void Init()
    {
        StartCoroutine(LoadFromCacheOrDownload());
    }

    public void Advanced()
    {
        Application.OpenURL("http://game.example/");
    }

    public void AppUpdate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public IEnumerator LoadFromCacheOrDownload()
    {
        // The content server's address is a setting; the literal is its default.
        string mURL_01 = PlayerPrefs.GetString("BUNDLE_VERSION_URL", "http://cdn.example/AssetBundle/Version/");

        // Fetches AppVersion.txt under the base address; on a download error, neither panel is
        // changed.
        WWW tWWW = new WWW(mURL_01 + "AppVersion.txt");
        yield return tWWW;

        if (tWWW.error == null)
        {
            // The text must parse as an integer, or Int32.Parse throws and the coroutine stops; a
            // value of 2 selects the update panel.
            if (Int32.Parse(tWWW.text) == 2)
            {
                GoAdvanced.SetActive(false);
                GoUpdate.SetActive(true);
            }
            else
            {
                GoAdvanced.SetActive(true);
                GoUpdate.SetActive(false);
            }

            // Waits until Unity's asset cache reports ready before the coroutine ends.
            while (!Caching.ready)
                yield return null;
        }
    }
}
