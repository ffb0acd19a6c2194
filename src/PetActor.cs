using UnityEngine;

/// <summary>
/// Pet model loaded by PlayerActor.LOAD_PET_SKIN; it is told which player owns it.
/// </summary>
public class PetActor : MonoBehaviour
{
	public PlayerActor mOwner;

	public void GetOwnerInfo(PlayerActor tOwner)
	{
		mOwner = tOwner;
	}
}
