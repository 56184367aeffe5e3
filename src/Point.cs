/*
 * Hides the object's renderer at start, leaving it present but invisible.
 */
using UnityEngine;

public class Point : MonoBehaviour
{
    

    void Start()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
