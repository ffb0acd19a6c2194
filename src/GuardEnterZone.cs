/*
 * Inspector-set gizmo colors, cube size and spawn radius for a guard center; a linked
 * GuardSpawnZone overwrites SpawnRadius while gizmos are drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuardEnterZone : MonoBehaviour
{
    public GuardSpawnZone GuardSpawnzone;
    int TempSpawnCount = 0;
    Vector3 randTempValue;
    Vector3 randRadius;

    List<Vector3> RandPos;

    public Color CubeColor = new Color(1.0f, 0.2f, 0.2f, 1f);
    public Color SpawnRadiusColor = new Color(0.5f,0.5f,0.5f,1f);
    public Vector3 CubeSize = new Vector3(0.3f, 0.3f, 0.3f);
    public float SpawnRadius = 1.0f;
}
