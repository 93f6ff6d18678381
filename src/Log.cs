/*
 * Splash scene: Start initialises TopOnManager and then, after three scaled seconds, loads the
 * Main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Log : MonoBehaviour {
    void Start () {
        StartCoroutine(wait());
        TopOnManager.Init();
    }

    void Update () {
    }
    //等待3秒进入主界面
    IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Main");
    }
}
