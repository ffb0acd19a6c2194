/*
 * Unity component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class UIPetInfoPage : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
