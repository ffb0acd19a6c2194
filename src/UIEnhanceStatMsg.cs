/*
 * Plays a chain of stat-change messages from ListStr. Awake shows the entry at index, and each
 * broadcast 2 from a floating UIEnhanceMsg makes EnhanceCreate spawn the next entry below, sliding
 * up to the origin, until the last entry is reached. The listener is registered only while this
 * component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEnhanceStatMsg : MonoBehaviour
{
    public UIGrid grid;
    /// <summary>
    /// Position in ListStr of the message last shown; starts at 0 and only grows.
    /// </summary>
    int index;
    public float DurationTime = 1.3f;
    public List<StatMsg> ListStr = new List<StatMsg>() {
        new StatMsg() { Stat = 2000, ChangeStat = 200 },
        new StatMsg() { Stat = 3000, ChangeStat = 300 },
        new StatMsg() { Stat = 4000, ChangeStat = 400 },
        new StatMsg() { Stat = 5000, ChangeStat = 500 },
    };

    void OnEnable()
    {
        BroadCastMessenger.AddListener(2, EnhanceCreate);
    }
    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(2, EnhanceCreate);
    }

    void EnhanceCreate()
    {
        // Stops at the last entry, so four entries allow at most three spawns by broadcast after
        // the first message.
        if (index == ListStr.Count-1)
            return;
        index++;

        GameObject go;
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            go = AssetLoad.CreateUIPrefabLoad("EnhanceMsg");
        }
        else {
            go = GameObject.Instantiate(Resources.Load("UI_Prefab/UIPopUp/EnhanceMsg")) as GameObject;
        }
        go.transform.parent = transform;
        // Starts 90 units below and tweens to the origin, so once it arrives MovePosition's y >= 0
        // test lets it float away in turn.
        go.transform.localPosition = new Vector3(0f, -90f, 0f);
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        UIEnhanceMsg temp = go.GetComponent<UIEnhanceMsg>();

        temp.TweenP.from = go.transform.localPosition;
        temp.TweenP.to = Vector3.zero;
        temp.TweenP.PlayForward();
        // Passes ChangeStat - 100 as the previous value, so each listed entry shows ▲100, e.g.
        // index 1 gives 3000 with ▲100.
        temp.SetMsg(ListStr[index].Stat, ListStr[index].ChangeStat - 100, ListStr[index].ChangeStat);
    }

    void Awake()
    {
        StartCoroutine(CoSetStatList());
    }

    /// <summary>
    /// Asks the NGUI grid to lay its children out again on its next update.
    /// </summary>
    void GridRePosition()
    {
        grid.repositionNow = true;
    }
    
    /// <summary>
    /// Creates the first message at the origin for the current index; pressing L in Update reruns
    /// it without resetting index.
    /// </summary>
    IEnumerator CoSetStatList()
    {
        GameObject go;
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            go = AssetLoad.CreateUIPrefabLoad("EnhanceMsg");
        }
        else
        {
            go = GameObject.Instantiate(Resources.Load("UI_Prefab/UIPopUp/EnhanceMsg")) as GameObject;
        }
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        UIEnhanceMsg temp = go.GetComponent<UIEnhanceMsg>();

        temp.TweenP.from = new Vector3(0f, 0f, 0f);
        temp.TweenP.to = new Vector3(0f, 85f, 0f);
        temp.SetMsg(ListStr[index].Stat, ListStr[index].ChangeStat - 100, ListStr[index].ChangeStat);
        yield break;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            StartCoroutine(CoSetStatList());
        }
        else if (Input.GetKeyDown(KeyCode.K))
        {   
        }
    }
}
