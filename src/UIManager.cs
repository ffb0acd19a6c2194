/*
 * Keeps one persistent UIManager component, reached through a static Instance that is resolved on
 * first use, along with HP and MP values whose setters pass each new value on to SetHP and SetMP.
 * On Start it builds three bare objects carrying UIPrefabInfo depths and registers them with
 * UI_Prefab_Pool_Manager under UI types. DicUIStack maps UI types to objects whose depths SetText
 * can log.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour 
{
    static UIManager _Instance = null;

    public Dictionary<GlobalEnumList.UI_TYPE, GameObject> DicUIStack = new Dictionary<GlobalEnumList.UI_TYPE, GameObject>(); 

    int _HP;
    int _MP;
    
    public static UIManager Instance
    {
        get
        {
            // The first access searches the scene and, only if nothing is found, creates a
            // GameObject named UIManager holding the component. Either way the object is marked
            // DontDestroyOnLoad, so later calls return the same instance across scene loads.
            if(_Instance == null)
            {
                _Instance = FindObjectOfType(typeof(UIManager)) as UIManager;
                
                if(_Instance == null)
                {
                    GameObject container = new GameObject();
                    container.name = "UIManager";
                    _Instance = container.AddComponent<UIManager>();
                }

                DontDestroyOnLoad(_Instance.gameObject);
            }
        
            return _Instance;
        }
    }


    public int HP
    {
        get { return _HP; }
        set {
            // The assignment expression stores value in _HP and evaluates to it, so SetHP runs
            // after the field already holds the new value.
            SetHP(_HP = value);
        }

    }

    public int MP
    {
        get {return _MP;}
        set 
        {
            // _MP is updated before SetMP runs, as with HP.
            SetMP(_MP = value);
        }
    }

    public void SetHP(int hp)
    {
    }

    public void SetMP(int mp)
    { 
    }
    
    public void SetGameMoney(int gameMoney) {
    }
    public void SetCashMoney(int cashMoney) {
    }

	public void Start() 
    {
        GameObject UI_Prefab_01 = new GameObject();
        UI_Prefab_01.AddComponent<UIPrefabInfo>();
        UI_Prefab_01.GetComponent<UIPrefabInfo>().Depth = 2;

        GameObject UI_Prefab_02 = new GameObject();
        UI_Prefab_02.AddComponent<UIPrefabInfo>();
        UI_Prefab_02.GetComponent<UIPrefabInfo>().Depth = 4;

        GameObject UI_Prefab_03 = new GameObject();
        UI_Prefab_03.AddComponent<UIPrefabInfo>();
        UI_Prefab_03.GetComponent<UIPrefabInfo>().Depth = 6;

        // The pairing is not in creation order: character detail info gets depth 6, bundle patch
        // gets 2 and channel gets 4.
        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_CHARACTER_DETAIL_INFO, UI_Prefab_03);
        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_BUNDLE_PATCH, UI_Prefab_01);
        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_CHANNEL, UI_Prefab_02);
    }

    void SetText()
    {
        foreach (KeyValuePair<GlobalEnumList.UI_TYPE, GameObject> pair in DicUIStack)
	    {
            // Every value in DicUIStack needs a UIPrefabInfo component; otherwise GetComponent
            // returns null and reading Depth throws.
            Debug.Log("Depth : " + pair.Value.GetComponent<UIPrefabInfo>().Depth);
	    }
    }

	void Update () 
    {
	}
}
