using UnityEngine;

/// <summary>
/// Every 11 frames, points at the nearest object tagged "Prisoner".
/// </summary>
public class Pointer1 : MonoBehaviour
{
    public Transform pointer;
    Control cntrl;
    public Transform target;
    Transform[] trs;
    int ntr;
    int stepUpd;
    float dist;
    float d;
    int nd;

    void Awake()
    {
        stepUpd = 0;

        cntrl = GameObject.Find("GUI").GetComponent<Control>();
        GameObject[] gmOs;
        gmOs = GameObject.FindGameObjectsWithTag("Prisoner");
        trs = new Transform[gmOs.Length];

        for (int i = 0; i < gmOs.Length; i++)
        {
            trs[i] = gmOs[i].transform;
        }

        // Throws if no "Prisoner" object exists at Awake.
        target = trs[0];
    }

    void Update()
    {
        stepUpd += 1;

        if (stepUpd > 10)
        {
            nd = 0;
            dist = 9999999;

            for (int i = 0; i < trs.Length; i++)
            {
                if (trs[i] != null)
                {
                    // Squared distance over the ground, x and z, so height does not count.
                    d = (transform.position.x - trs[i].position.x) * (transform.position.x - trs[i].position.x) +
                        (transform.position.z - trs[i].position.z) * (transform.position.z - trs[i].position.z);
                    if (d < dist)
                    {
                        dist = d;
                        nd = i;
                    }
                }
            }

            // If every entry has been destroyed, nd stays 0 and target becomes a destroyed
            // transform.
            target = trs[nd];

            stepUpd = 0;
        }


        transform.LookAt(target);




    }
}
