using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDunPai : MonoBehaviour
{
    public GameObject dunpai;



    // Start is called before the first frame update
    void Start()
    {

            
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame, so the shield hides one second after it appears and
        // stays hidden from then on.
        StartCoroutine(wait());

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        dunpai.SetActive(false);
    }


}
