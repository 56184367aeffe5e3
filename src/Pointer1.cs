/*
 * Turns this object to face the nearest prisoner. Awake caches the GUI's Control and the transform
 * of every object tagged "Prisoner". Every eleventh frame, Update picks the closest surviving
 * prisoner by ground distance. LookAt aims at the current target every frame.
 */
using UnityEngine;

public class Pointer1 : MonoBehaviour
{
    public Transform pointer;
    Control cntrl;
    public Transform target;
    Transform[] prisoners;
    int stepUpd;
    float dist;
    float d;
    int nearest;

    void Awake()
    {
        stepUpd = 0;

        cntrl = GameObject.Find("GUI").GetComponent<Control>();
        GameObject[] prisonerObjects = GameObject.FindGameObjectsWithTag("Prisoner");
        prisoners = new Transform[prisonerObjects.Length];

        for (int i = 0; i < prisonerObjects.Length; i++)
        {
            prisoners[i] = prisonerObjects[i].transform;
        }

        // Requires at least one tagged prisoner at Awake, since index 0 is read unconditionally.
        target = prisoners[0];
    }

    void Update()
    {
        stepUpd += 1;

        // The counter must reach 11 before a search runs, so the target is refreshed every
        // eleventh frame.
        if (stepUpd > 10)
        {
            nearest = 0;
            // A prisoner farther than about 3162 units over the ground never beats this start
            // value, so it cannot displace index 0.
            dist = 9999999;

            for (int i = 0; i < prisoners.Length; i++)
            {
                // Destroyed prisoners compare equal to null under Unity's overloaded operator and
                // are skipped.
                if (prisoners[i] != null)
                {
                    // Squared distance over the ground, x and z, so height does not count.
                    d = (transform.position.x - prisoners[i].position.x) * (transform.position.x - prisoners[i].position.x) +
                        (transform.position.z - prisoners[i].position.z) * (transform.position.z - prisoners[i].position.z);
                    if (d < dist)
                    {
                        dist = d;
                        nearest = i;
                    }
                }
            }

            // If every entry has been destroyed, nearest stays 0 and target becomes a destroyed
            // transform.
            target = prisoners[nearest];

            stepUpd = 0;
        }


        transform.LookAt(target);




    }
}
