/*
 * Maintains UIManager's DicUIStack, which maps each UI type to its GameObject, along with the
 * Depth stored in each object's UIPrefabInfo.
 */
using System;
using System.Linq;
using UnityEngine;

public static class UI_Prefab_Pool_Manager
{
    /// <summary>
    /// A type already present stays mapped to its first object; only a log is written.
    /// </summary>
    public static void Add(GlobalEnumList.UI_TYPE eType, GameObject go)
    {
        if (UIManager.Instance.DicUIStack.ContainsKey(eType) == false)
        {
            UIManager.Instance.DicUIStack.Add(eType, go);
        }
        else
        {
            Debug.Log("Already UI Type");
        }
    }

    public static void Remove(GlobalEnumList.UI_TYPE eType)
    {
        if (UIManager.Instance.DicUIStack.ContainsKey(eType))
        {
            UIManager.Instance.DicUIStack.Remove(eType);
            DepthSort();
        }
        else
        {
            Debug.Log("Not Found UI Type");
        }
    }

    /// <summary>
    /// Returns the last entry's Depth plus 2, e.g. 8 gives 10; the stack must not be empty, since
    /// Last throws on an empty sequence.
    /// </summary>
    static int AsSignDepth()
    {
        return UIManager.Instance.DicUIStack.Last().Value.GetComponent<UIPrefabInfo>().Depth + 2;
    }

    /// <summary>
    /// Depths are assigned in enumeration order and double at each step, so three entries get 2, 4
    /// and 8. The dictionary is then rebuilt from the entries ordered by that Depth.
    /// </summary>
    static void DepthSort()
    {
        int currentDepth = 2;

        foreach(var ui in UIManager.Instance.DicUIStack)
        {
            ui.Value.GetComponent<UIPrefabInfo>().Depth = currentDepth;
            currentDepth += currentDepth;
        }

        var sortUi = UIManager.Instance.DicUIStack.OrderBy(x => x.Value.GetComponent<UIPrefabInfo>().Depth);
        UIManager.Instance.DicUIStack = sortUi.Select(x => new { x.Key, x.Value }).ToDictionary(x => x.Key, x => x.Value);
    }

    /// <summary>
    /// Loads and instantiates the prefab through UI_Utils and discards the component it returns.
    /// </summary>
    public static void CreateUI(string basePath, string name)
    {
        global::UI_Utils.CreateUI<UnityEngine.MonoBehaviour>(basePath, name);
    }
}
