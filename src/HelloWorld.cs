/*
 * Prints a greeting to the Unity console once, when the object starts.
 */
using UnityEngine;

public class HelloWorld : MonoBehaviour
{
    void Start()
    {
        print("HelloWorld!!"); //第1个输出
    }
}
