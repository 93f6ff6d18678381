/*
 * Makes the camera follow the object tagged "player" at the offset it had in Awake, then clamps
 * the camera inside a fixed box every frame. Set eases toward the target before Update clamps, so
 * the clamp has the last word.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
    public float MaxX;
    public float MinX;
    public float MaxZ;
    public float MinZ;
    public Transform playerTransform;
    private Vector3 offset;
    public static CameraMovement ins;
    public float smoothing = 5;

    /// <summary>
    /// These bounds overwrite any values set in the Inspector.
    /// </summary>
    void Start () {
        MaxX = 11.7f;
        MinX = 7.8f;
        MaxZ = 30;
        MinZ = 9;
    }

    void Update () {
        // After the follow step, Y is forced to 32.5 and X and Z are clamped to [7.8, 11.7] and
        // [9, 30], which overrides the height the offset would give.
        Set();
        //限制相机移动范围
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinX, MaxX), 32.5f, Mathf.Clamp(transform.position.z, MinZ, MaxZ));
    }
    private void Awake()
    {
        ins = this;
        playerTransform = GameObject.FindGameObjectWithTag("player").transform;
        offset = transform.position - playerTransform.position;
    }
    //相机跟随玩家
    private void Set()
    {
        if (playerTransform == null)
        {
            return;
        }
        Vector3 targetPos = playerTransform.position + offset;
        // The factor smoothing * deltaTime closes part of the remaining gap each frame: with
        // smoothing 5 at 60 fps, that is about 0.083 of the gap.
        transform.position = Vector3.Lerp(transform.position, targetPos, smoothing * Time.deltaTime);
    }
}
