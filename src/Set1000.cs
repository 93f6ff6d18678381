using UnityEngine;

public class Set1000 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The flag is read once at Start, so later changes are not seen here.
        int _is = DataUI.Instance.GetDataADSkaiguan();
        if (_is == 0)
        {

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
