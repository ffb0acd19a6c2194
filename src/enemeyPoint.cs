/*
 * Holds an enemy index, its position and an active flag as plain data.
 */
using UnityEngine;

public class enemeyPoint
{
    public int enemeyIndex = 0;
    public bool isActive = false;
    public Vector3 position = new Vector3(0, 0, 0);
}
