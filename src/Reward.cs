using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Coin pickup: half a second after spawning, it moves toward the player and credits one coin.
/// </summary>
public class Reward : MonoBehaviour
{
    public static int Coin;//金币变量
    public int HighCoin;//本地保存的金币
    public GameObject pos;
    public static Reward ins;
    public int cionNum;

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
        // A coroutine starts every frame, so CionMove runs once per frame after 0.5 seconds until
        // Destroy takes effect 0.2 seconds later; only the first credits the coin.
        StartCoroutine(Wait());
    }

    public void CionMove()
    {
        if (GameObject.FindGameObjectWithTag("player") == null)
        {
            return;
        }
        pos = GameObject.FindGameObjectWithTag("player");
        transform.position = Vector3.MoveTowards(transform.position, pos.transform.position, 100 * Time.deltaTime);
        if (cionNum == 0) AddCoin();
        Destroy(gameObject, 0.2f);
    }

    IEnumerator Wait()
    {

        yield return new WaitForSeconds(0.5f);
        CionMove();

    }



    /// <summary>
    /// Each call adds one to the saved total, the static session count and this instance's count.
    /// </summary>
    public void AddCoin()
    {

            HighCoin = DataUI.Instance.GetDataCoin();
            HighCoin++;
            Coin++;
            DataUI.Instance.SaveDataCoin(HighCoin);
        cionNum++;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "player")
        {
        }
    }
}
