/*
 * Marks an NPC spawn point in the editor. Each gizmo draw stores the object's yaw in Angle and its
 * position in SpawnPos. It then draws a cube there and a line DirectionLenth long along the
 * object's forward axis.
 */
using UnityEngine;

public class NPCSpawnZone : MonoBehaviour
{
    public int NPC_Index;    
    public Vector3 SpawnPos;
    public float Angle;
    public Color CubeColor = new Color(1.0f, 0.2f, 0.2f, 1f);
    public Vector3 CubeSize = new Vector3(0.3f, 0.3f, 0.3f);
    public float SpawnRadius = 1.0f;
    public float DirectionLenth = 0.5f;

    void OnDrawGizmos()
    {
        Angle = transform.eulerAngles.y;
        Gizmos.color = CubeColor;
        SpawnPos = transform.position;
        Gizmos.DrawCube(transform.position, CubeSize);
        Gizmos.DrawLine(transform.position, transform.forward * DirectionLenth + transform.position);
    }
}
