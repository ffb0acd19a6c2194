/*
 * Enemy spawn settings placed in the scene. During each editor gizmo pass with a linked center, it
 * stores this object's position in SpawnPos and copies SpawnRadius into that center.
 */
using UnityEngine;

public class EnemySpawnZone : MonoBehaviour
{
    public int MonsterIndex;
    public Vector3 SpawnPos;
    public int SpawnCount;
    public float ReSpawnTime;
    public EnemyCenterZone EnemySpawnCenter;
    public float SpawnRadius;



    void OnDrawGizmos()
    {
        if (null != EnemySpawnCenter)
        {
            SpawnPos = transform.position;
            EnemySpawnCenter.SpawnRadius = SpawnRadius;
        }
    }
}
