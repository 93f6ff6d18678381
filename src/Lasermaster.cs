/*
 * Debug view of a three-ray vision fan: each frame it casts a centre ray along the object's facing
 * and two rays turned ±30° (half of _fowardSector) around the local vertical axis. Each of them
 * reaches up to _detectionLength. A yellow line is drawn to every hit point, which is the only
 * effect.
 */
using UnityEngine;

public class Lasermaster : MonoBehaviour
{

    #region 1.定义脚本变量
    //射线的开始位置
    public Vector3 originPos;
    //射线发射方向
    public Vector3 direction;
    //射线的最远距离
    public float maxDistance;
    #endregion

    #region 1.扇形参数
    [SerializeField]
    private float _fowardSector = 60;
    #endregion

    #region 2.射线检测的长度
    [SerializeField]
    private float _detectionLength = 10;
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        // Raycasts in Update use _detectionLength, not maxDistance.
        maxDistance = 10;

    }

    // Update is called once per frame
    void Update()
    {
        #region 3.射线检测的源点和方向
        //射线长度
        float Length = Vector3.Distance(transform.forward * _detectionLength, transform.position);
        //射线的方向
        Quaternion rightRotation = transform.rotation * Quaternion.AngleAxis(_fowardSector / 2, Vector3.up);
        // With the default of 60, the side rays point 30° to the left and to the right of the
        // facing.
        Quaternion leftRotation = transform.rotation * Quaternion.AngleAxis(_fowardSector / 2, Vector3.down);
        //确定射线
        Vector3 startPos = Vector3.forward * Length;
        Vector3 endPosLeft = leftRotation * startPos;
        Vector3 endPosRight = rightRotation * startPos;
        //Ray
        Ray ray1 = new Ray(gameObject.transform.position, endPosLeft);
        Ray ray2 = new Ray(gameObject.transform.position, transform.forward);
        Ray ray3 = new Ray(gameObject.transform.position, endPosRight);
        //Ray数组
        Ray[] rayArray = { ray1, ray2, ray3 };
        #endregion

        #region 4.射线检测
        //检测三条射线是否有射中指定目标物体
        foreach (Ray item in rayArray)
        {
            RaycastHit hit;
            // Only rays that hit something draw a line; a ray that misses leaves no trace in the
            // Scene view.
            if (Physics.Raycast(item, out hit, _detectionLength))
            {
                Debug.DrawLine(item.origin, hit.point, Color.yellow);
            }
        }
        #endregion
    }
}
