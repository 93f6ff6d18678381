using UnityEngine;

/// <summary>
/// Short-lived effect removed 0.3 seconds after spawning.
/// </summary>
public class circleEnemy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject,0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
