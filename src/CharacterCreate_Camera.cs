/*
 * Moves the camera between a normal and a character-create local position. Awake places it at the
 * create position. Each public method sets the TweenPosition endpoints for one direction and
 * restarts the tween.
 */
using UnityEngine;

public class CharacterCreate_Camera : MonoBehaviour
{
    public TweenPosition TPCamera;

    public Vector3 Vec3CameraNormal = new Vector3(-0.0080003f, 0.819997f, 4.450012f);
    public Vector3 Vec3CameraCreate = new Vector3(-0.0080003f, 0.3369999f, 3.554016f);

    void Awake()
    {
        // The camera begins at the create position, whatever local position the scene gave it.
        transform.localPosition = Vec3CameraCreate;   
    }

    public void CameraNormalToCreate()
    {
        if (null == TPCamera)
            return;

        TPCamera.from = Vec3CameraNormal;
        TPCamera.to = Vec3CameraCreate;
        // Rewinding before enabling makes the tween play from its start even if it already
        // finished an earlier run.
        TPCamera.ResetToBeginning();
        TPCamera.enabled = true;
    }

    public void CameraCreateToNormal()
    {
        if (null == TPCamera)
            return;

        TPCamera.to = Vec3CameraNormal;
        TPCamera.from = Vec3CameraCreate;
        TPCamera.ResetToBeginning();
        TPCamera.enabled = true;
    }
}   
