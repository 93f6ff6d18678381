using UnityEngine;

public class SetPos : MonoBehaviour
{
    public float x;
    public float y;
    public float z;

    /// <summary>
    /// Assigned in Awake, so the last instance to wake wins; read it only after Awake has run.
    /// </summary>
    public static SetPos ins;
    // Start is called before the first frame update
    private void Awake()
    {
        ins = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetGuiWeiPos()
    {
        // Sets local position, so the result is relative to the parent transform.
        this.transform.localPosition = new Vector3(x, y, z);
    }

}
