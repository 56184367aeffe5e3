using UnityEngine;

/// <summary>
/// Turns toward next_point smoothly: a helper snaps to the target, and this object eases 10% toward
/// it each physics step.
/// </summary>
public class Pointer : MonoBehaviour {

    public Transform next_point; //следующая точка для направления
    public GameObject pointer_LookAt; //цель для поворота

    void Update()
    {
        pointer_LookAt.transform.LookAt(next_point); //цель - следующая
    }

    void FixedUpdate()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, pointer_LookAt.transform.rotation, 0.1f); //поворот
    }
}
