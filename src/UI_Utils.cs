/*
 * Static helpers for building screens. They load and instantiate prefabs from the Resources
 * folders listed in ResourcePath, parent instances with a reset local transform, fetch or add
 * components, and check user text. CreateUI resolves the folder with ResourcePathCheck, loads the
 * prefab by the joined path, instantiates it and returns the requested component from the
 * instance.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class UI_Utils
{
    /// <summary>
    /// ResourcePathCheck returns the first entry containing the given text, so order matters: "UI"
    /// matches "Prefab/UI/" before any subfolder.
    /// </summary>
    public static string[] ResourcePath = new string[] { "Prefab/UI/", "Prefab/UI/Main/", "Prefab/UI/Sub/", "Prefab/UI/Temp/" };
    public static string[] ResourceItemAtlas = new string[] { "Atlas/ItemIcon_1", "Atlas/ItemIcon_2", "Atlas/ItemIcon_3", "Atlas/ItemIcon_4" };

    /// <summary>
    /// The instance is created at the scene root; GetComponent yields null when the instance has no
    /// T.
    /// </summary>
    public static T CreateUI<T>(string basePath, string prefabName) where T : Component
    {
        StringBuilder sbResourceNamme = new StringBuilder();
        sbResourceNamme.Append(ResourcePathCheck(basePath));
        sbResourceNamme.Append(prefabName);

        var prefab = Resources.Load(sbResourceNamme.ToString()) as GameObject;
        var create = UnityEngine.GameObject.Instantiate(prefab);

        return create.GetComponent<T>();
    }

    /// <summary>
    /// parent has a prefab instance, this path
    /// </summary>
    public static T CreateUI<T>(string basePath, string prefabName, Transform parent) where T : Component
    {
        // Same as the overload above, except that AttachUI puts the instance under parent with
        // zero local position, identity rotation and unit scale before T is fetched.
        StringBuilder sbResourceNamme = new StringBuilder();
        sbResourceNamme.Append(ResourcePathCheck(basePath));
        sbResourceNamme.Append(prefabName);

        var prefab = Resources.Load(sbResourceNamme.ToString()) as GameObject;
        var create = UnityEngine.GameObject.Instantiate(prefab);

        AttachUI(parent, create.transform);

        return create.GetComponent<T>();
    }

    /// <summary>
    /// Array.Find returns null when no entry contains basePath, e.g. "Main" gives
    /// "Prefab/UI/Main/". Appending a null string adds nothing, so the prefab name alone becomes
    /// the path.
    /// </summary>
    public static string ResourcePathCheck(string basePath)
    {
        return Array.Find(ResourcePath, x => x.Contains(basePath));
    }

    #region AttachUI
    /// <summary>
    /// Returns obj cast to T only when it is a GameObject or a Transform; any other object, or a
    /// failed cast to T, gives null.
    /// </summary>
    private static T AttachUI<T>(UnityEngine.Object obj) where T : class
    {
        if (obj as GameObject != null)
            return obj as T;

        if (obj as Transform != null)
            return obj as T;

        return null;
    }

    /// <summary>
    /// Transform NGUI 붙이기
    /// </summary>
    private static void AttachUI(Transform p, Transform c)
    {
        // Setting parent keeps the world pose, so the local values are overwritten afterwards to
        // place the child at the parent's origin with unit scale.
        c.parent = p;
        c.localPosition = Vector3.zero;
        c.localRotation = Quaternion.identity;
        c.localScale = Vector3.one;
    }

    /// <summary>
    /// GameObject NGUI 붙이기
    /// </summary>
    private static void AttachUI(GameObject p, GameObject c)
    {
        c.transform.parent = p.transform;
        c.transform.localPosition = Vector3.zero;
        c.transform.localRotation = Quaternion.identity;
        c.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Dispatches on runtime types. With a GameObject parent, either child type gets its local pose
    /// reset. With a Transform parent, a Transform child is only reparented and keeps its world
    /// pose, while a GameObject child is reset. Other combinations do nothing.
    /// </summary>
    public static void AttachUI(UnityEngine.Object pObj, UnityEngine.Object cObj)
    {
        if (pObj as GameObject != null)
        {
            var p = pObj as GameObject;

            if (cObj as GameObject != null)
                AttachUI(p, cObj as GameObject);
            else if (cObj as Transform != null)
            {
                Transform c = cObj as Transform;
                c.parent = p.transform;

                c.localPosition = Vector3.zero;
                c.localRotation = Quaternion.identity;
                c.localScale = Vector3.one;
            }
        }
        else if (pObj as Transform != null)
        {
            Transform p = pObj as Transform;

            if (cObj as Transform != null)
                (cObj as Transform).parent = p.transform;
            else if (cObj as GameObject != null)
            {
                GameObject c = cObj as GameObject;
                c.transform.parent = p;

                c.transform.localPosition = Vector3.zero;
                c.transform.localRotation = Quaternion.identity;
                c.transform.localScale = Vector3.one;
            }
        }
    }
    #endregion

    #region GetComponent
    /// <summary>
    /// Returns the existing T on go, adding one only when none is found.
    /// </summary>
    public static T UIGetComponent<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (null == t)
            t = go.AddComponent<T>();
        return t;
    }
    #endregion

    #region Utility
    /// <summary>
    /// A null go returns the fixed text "Null Component"; otherwise the type name of the T found on
    /// go is returned as a new string.
    /// </summary>
    public static string UIGetComponentName<T>(GameObject go) where T : Component
    {
        if (null == go)
            return "Null Component";

        return new string(go.GetComponent<T>().GetType().Name.ToCharArray());
    }

    /// <summary>
    /// Returns true at the first character whose Unicode category is OtherLetter, which covers
    /// Hangul syllables and also other scripts such as CJK ideographs. Latin letters and digits
    /// give false.
    /// </summary>
    public static bool IsContainKorLangauge(string text)
    {
        char[] tCHAR_ARR = text.ToCharArray();
        foreach (var c in tCHAR_ARR)
        {
            UnicodeCategory cate = Char.GetUnicodeCategory(c);

            if (cate == UnicodeCategory.OtherLetter)
                return true;
        }

        return false;
    }

    /// <summary>
    /// True when text contains any character in the class, such as ~, @, a double quote or a
    /// backslash; letters, spaces, hyphens and underscores do not match. A new Regex is built on
    /// every call.
    /// </summary>
    public static bool CheckingSpecialText(string text)
    {
        //정규식 필터링
        string pattern = @"[~!@\#$%^&*\()\=+|\\/:;?""<>']";
        Regex regex = new Regex(pattern);

        //특수문자가 있다면 return true
        return regex.IsMatch(text);
    }
    #endregion

    /// <summary>
    /// 1 ~ 4
    /// </summary>
    public static UIAtlas GetItemAtlas(int Index)
    {
        StringBuilder sbPath = new StringBuilder();

        // Indices outside 1 to 4 log and return null before anything is loaded.
        switch (Index)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            default:
                Debug.Log("Not Found Atlas Index");
                return null;
        }

        return UnityEngine.Object.Instantiate(Resources.Load(sbPath.ToString())) as UIAtlas;
    }
}
