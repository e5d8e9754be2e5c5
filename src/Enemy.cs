/*
 * Forwards Unity's Awake and Start to protected virtual hooks, so subclasses override SuperAwake
 * and SuperStart instead.
 */
using UnityEngine;

//基本游戏元体，用来自动调用相关功能

public class Enemy : MonoBehaviour
{

    private void Awake()
    {
        SuperAwake();
    }

    // Use this for initialization
    void Start()
    {
        SuperStart();
    }
    protected virtual void SuperAwake() { }
    protected virtual void SuperStart() { }


}
