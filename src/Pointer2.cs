/*
 * Copies the world rotation of pointer into this object's local rotation every frame.
 */
using UnityEngine;

public class Pointer2 : MonoBehaviour
{
    public Transform pointer;

    void Update()
    {
        transform.localRotation = pointer.rotation;
    }
}
