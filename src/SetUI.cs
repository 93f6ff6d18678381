/*
 * Start passes a gif path to GifManager; OnSetjuese only writes a log message.
 */
using UnityEngine;

public class SetUI : MonoBehaviour {
    public string pathUI;
    void Start () {
        GifManager.ins.SetGifPath("Resources/gif/player.gif");
    }

    void Update () {
    }
    public void OnSetjuese()
    {
        Debug.Log("123");
    }
}
