/*
 * Drives the world-map screen: each zone button opens the UIMapDescription panel for that zone,
 * and the exit button hides it. Showing the screen first moves the MyPoint marker under the
 * PortalPoint entry for the avatar's current zone, then activates the object. Initialize and Reset
 * hide both the marker and the screen, and Reset also hides the description panel.
 */
using UnityEngine;

public class WorldMapPortal : MonoBehaviour {

	public UIMapDescription WorldMapPortalInfo;

	public Transform MyPoint;
	public Transform[] PortalPoint;

	public void OnClickZ001()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z001);
		}
	}
	public void OnClickZ002()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z002);
		}
	}
	public void OnClickZ003()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z003);
		}
	}
	public void OnClickZ004()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z004);
		}
	}
	public void OnClickZ005()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z005);
		}
	}
	public void OnClickZ006()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z006);
		}
	}
	public void OnClickZ007()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z007);
		}
	}
	public void OnClickZ008()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z008);
		}
	}
	public void OnClickZ009()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z009);
		}
	}
	public void OnClickZ010()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z010);
		}
	}
	public void OnClickZ011()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z011);
		}
	}
	public void OnClickZ012()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z012);
		}
	}
	public void OnClickZ022()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z022);
		}
	}
	public void OnClickZ023()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z023);
		}
	}
	public void OnClickZ024()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z024);
		}
	}
	public void OnClickZ025()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.SetActive(true, (int)eZONE_INDEX.E_Z025);
		}
	}
	public void OnClickExit()
	{
		if(null != WorldMapPortalInfo)
		{
			// Hiding passes 0 as the zone, which SetActive ignores when hiding.
			WorldMapPortalInfo.SetActive(false, 0);
		}
	}

	public void SetActive(bool isActive)
	{
		setActivate(isActive);
	}

	public void Initialize()
	{	
		initialize();
	}
	public void Reset()
	{
		if(null != WorldMapPortalInfo)
		{
			WorldMapPortalInfo.Reset();
		}

		reset();
	}

	private void moveMyPointTransform(int portalTransformIndex)
	{
		// Indexes 12 to 20 and 25 to 27 have no marker slot and leave the marker where it was.
		// Other indexes map to PortalPoint slots: 0 and below use slot 0, 1 to 11 keep their
		// value, and 21 and above move down 9, so zone number 22 (index 21) uses slot 12.
		if(portalTransformIndex >= 12 && portalTransformIndex <= 20 || 
		   portalTransformIndex >= 25 && portalTransformIndex <= 27 )
		{
			return;
		}

		int index = portalTransformIndex;
		if(index <= 0)
		{
			index = 0;
		}
		else if(index >= 12)
		{
			index -= 9;
		}

		// PortalPoint must be long enough for the mapped slot, because the null checks do not
		// bound the index.
		if(null != PortalPoint && null != PortalPoint[index] && null != MyPoint)
		{
			// Re-parenting and then zeroing localPosition places the marker exactly on the portal
			// point.
			MyPoint.transform.parent = PortalPoint[index];
			MyPoint.transform.localPosition = Vector3.zero;

			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MyPoint.gameObject);
		}
	}

	private void initialize()
	{
		if(null != WorldMapPortalInfo)
			WorldMapPortalInfo.Initialzie();
		reset();
	}

	private void setActivate(bool isActive)
	{
		if(isActive)
		{
			// Zone numbers start at 1 here, so zone 1 maps to index 0.
			moveMyPointTransform(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER  - 1);
		}

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}
	private void reset()
	{
		if(null != MyPoint)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MyPoint.gameObject);
		}
		// setActivate(false) skips the marker move, so a reset leaves MyPoint's parent unchanged.
		setActivate(false);
	}
}
