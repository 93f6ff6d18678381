using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All instances share one static mesh object, so every sector drawn overwrites the last one.
/// </summary>
public class DrawSectorSolid : MonoBehaviour
{
    //绘制实心扇形
    public static GameObject go = null;
    public static MeshFilter mf;
    public static MeshRenderer mr;
    public static Shader shader;

    // Update is called once per frame
    void Update()
    {
        // Draws a 60 degree sector with radius 7 every frame.
        ToDrawSectorSolid(transform, transform.localPosition, 60, 7);
    }

    //绘制网格
    static GameObject CreateMesh(List<Vector3> vertices)
    {
        Mesh mesh = new Mesh();
        //构造三角形的方法，沿用第一点、圆弧点为基础构造三角形
        int[] triangles;
        // A fan of n vertices with the center at index 0 gives n - 2 triangles.
        int count = vertices.Count - 2;//三角形的个数等于，圆弧点个数-1.
        triangles = new int[3 * count];
        for (int i = 0; i < count; i++)
        {
            triangles[3 * i] = 0;
            triangles[3 * i + 1] = i + 1;
            triangles[3 * i + 2] = i + 2;
        }
        // The mesh object is built once and then reused.
        if (go == null)
        {
            go = new GameObject("mesh");
            go.transform.position = new Vector3(0, 0.1f, 0);
            mf = go.AddComponent<MeshFilter>();
            mr = go.AddComponent<MeshRenderer>();
            shader = Shader.Find("Sprites/Default");

        }
        //通过三角形赋值
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles;

        Destroy(mf.sharedMesh);// Frees the previous frame's mesh.
        mf.mesh = mesh;
        mr.material.shader = shader;
        // Alpha 0.2 keeps the cone see-through.
        mr.material.color = new Color(1, 1, 1, 0.2f);
        return go;
    }

    /// <summary>
    /// 以中心点开始，获得扇形状网格坐标
    /// </summary>
    /// <param name="t">敌人所在坐标（变换矩阵transform）（也就是扇形中心点）</param>
    /// <param name="center">扇形中心点</param>
    /// <param name="angle">扇形角度</param>
    /// <param name="radius">半径（长度）</param>
    public static void ToDrawSectorSolid(Transform t, Vector3 center, float angle, float radius)
    {
        // With the loop below, 102 points are added: the center plus 101 on the arc, -angle/2 to angle/2.
        int pointCount = 100;
        //画一个类似扇形的三角面
        //计算扇形面积，切分扇形
        float dangle = angle / pointCount;/*获得每一份的扇形角度*/
        Vector3 forward = t.forward;/*获得面向的前方的向量，右手和手掌一样面向前方*/
        List<Vector3> vertices = new List<Vector3>();/*定义扇形点列表，用于接收点的坐标信息添加*/
        vertices.Add(center);/*开始第一个点为圆心，圆弧第一个点与圆心重合，后续逆时针沿圆弧开始*/
        for (int i = 1; i <= pointCount + 1; i++)/*去掉第一个，将圆弧第一个点与圆心重合，因此减完*/
        {
            /*获得某个角度下的扇形边缘的点，是变换矩阵前方向量的偏移值。（euler中，X对应x轴-右手-红色的箭头，Y轴对应heading-上方-绿色箭头-自转，Z轴对应反方向-蓝色向前的箭头）*/
            Vector3 pos = Quaternion.Euler(0, -angle / 2 + dangle * (i - 1), 0) * forward * radius + center;
            vertices.Add(pos);
        }
        //把这个列表画成一个mesh
        CreateMesh(vertices);
    }



}
