/*
 * Marks a portal in the editor, holding the target zone index, target portal index, Limit_Lv and
 * this portal's index. Each gizmo draw stores the object's yaw and position, then draws a cube and
 * a forward line. The line is DirectionLenth long, 0.5 units by default.
 */
using UnityEngine;

public class PortalSpawnZone : MonoBehaviour
{
    public int To_Zone_Index;
    public int To_Zone_Portal_Index;
    public int Limit_Lv;
    public int Portal_Index;
    public Vector3 SpawnPos;
    public float Angle;
    public Color CubeColor = new Color(1f, 0.2f, 0.2f, 1f);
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
