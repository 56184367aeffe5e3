/*
 * Stores a GameObject array and gives name_car a random numeric string when the component starts.
 */
using UnityEngine;

public class Cameras : MonoBehaviour
{
    public GameObject[] View;
    public string name_car;

    private void Start()
    {
        // Scaling 0–100 by 100 and rounding gives 0–10000, e.g. 42.317 → "4232".
        name_car = string.Empty + (int)Mathf.Round(Random.Range(0f, 100f) * 100f);
    }
}
