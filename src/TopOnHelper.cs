using UnityEngine;

public class TopOnHelper : MonoBehaviour
{
    public static bool banner_close = true;

    public static TopOnHelper Instance;
    public int _count = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Instance points to the most recently started copy, and that object survives scene loads.
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
