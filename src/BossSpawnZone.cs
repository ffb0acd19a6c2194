/*
 * Boss spawn settings placed in the scene. Each time the editor draws gizmos and a center is
 * linked, it copies this object's position into SpawnPos and pushes its SpawnRadius into that
 * center.
 */
using UnityEngine;

public class BossSpawnZone : MonoBehaviour
{
    public int BossIndex;
    public Vector3 SpawnPos;
    public int SpawnCount;
    public float ReSpawnTime;
    public BossCenterZone BossSpawnCenter;
    public float SpawnRadius;


    void OnDrawGizmos()
    {
        if (null != BossSpawnCenter)
        {
            SpawnPos = transform.position;
            BossSpawnCenter.SpawnRadius = SpawnRadius;
        }
    }
}
