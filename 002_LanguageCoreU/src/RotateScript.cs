/*
 * Spins its object each physics step at v degrees per second.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotateScript : MonoBehaviour {
    public Vector3 //每次旋转几度 全局变量 可以拖动
         v;

    void Start () {

    }

    void FixedUpdate () {
        transform.Rotate (v * Time.deltaTime);
    }
}
