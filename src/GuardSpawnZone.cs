/*
 * Guard spawn settings placed in the scene. During each editor gizmo pass with a linked
 * GuardEnterZone, it stores this object's position and copies SpawnRadius into that zone.
 * SpawnRadius defaults to 1.0, the same default the zone uses.
 */
using UnityEngine;

public class GuardSpawnZone : MonoBehaviour
{
    public int Guard_Index;
    public Vector3 SpawnPos;
    public int SpawnCount;    
    public GuardEnterZone GuardSpawnCenter;
    public float ReSpawnTime;
    public float SpawnRadius = 1.0f;

    void OnDrawGizmos()
    {
        if (null != GuardSpawnCenter)
        {
            SpawnPos = transform.position;
            GuardSpawnCenter.SpawnRadius = SpawnRadius;
        }
    }
}
