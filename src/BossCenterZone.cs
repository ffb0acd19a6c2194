/*
 * Inspector-set gizmo colors, cube size and spawn radius for a boss spawn center; a linked
 * BossSpawnZone overwrites SpawnRadius.
 */
using UnityEngine;

public class BossCenterZone : MonoBehaviour
{
    public Color CubeColor = new Color(1.0f, 0.2f, 0.2f, 1f);
    public Color SpawnRadiusColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public Vector3 CubeSize = new Vector3(0.3f, 0.3f, 0.3f);
    public float SpawnRadius = 1.0f;
}
