using UnityEngine;

/// <summary>
/// Question-mark marker removed one second after it spawns.
/// </summary>
public class SetWenHao : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       Destroy(gameObject,1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
