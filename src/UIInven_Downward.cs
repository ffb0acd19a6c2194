using UnityEngine;

/// <summary>
/// Container panel with no behaviour of its own.
/// </summary>
public class UIInven_Downward : UIObjContents
{
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
