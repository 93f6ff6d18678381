/*
 * Start stores the object tagged "UIjinbi" in mubiao; Update does nothing.
 */
using UnityEngine;

public class SetMove : MonoBehaviour {
    public GameObject mubiao;
    // Use this for initialization
    void Start () {
        mubiao = GameObject.FindGameObjectWithTag("UIjinbi");
    }

    void Update () {
    }
}
