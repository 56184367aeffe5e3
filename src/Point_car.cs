using UnityEngine;

/// <summary>
/// Waypoint link: a car spawned here drives toward next.
/// </summary>
public class Point_car : MonoBehaviour
{
    public GameObject next; //следующие точки
}
