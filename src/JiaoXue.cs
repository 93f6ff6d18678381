/*
 * Both Start and Update are empty, so this component adds no behaviour.
 */
using UnityEngine;

public class JiaoXue : MonoBehaviour {
    void Start () {
    }

    void Update () {
    }
}
