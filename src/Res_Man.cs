/*
 * Spawns AI pedestrians around this object using the slot table man, where 0 is free and 1 is
 * taken; Death_man frees a slot when its pedestrian dies. The timer counts fixed steps and resets
 * after passing 10. While it is above 10, a "point_man" trigger more than 10 units away gets a
 * random Ai prefab in the first free slot.
 */
using UnityEngine;

public class Res_Man : MonoBehaviour {

    public int[] man;
    
    float spawnDistance=10; //расстояние до появления 
    int timer;


	void Start () {
        spawnDistance = 10; //расстояние до появления 
        timer = 0;
        // man is not allocated here, so its length comes from the Inspector, and a length of zero
        // means nothing ever spawns.
        for (int i = 0; i < man.Length; i++) man[i] = 0;
	}

    void FixedUpdate()
    {
        if (timer > 10)
        {
            timer = 0;
        }
        else
        {
            timer++;
        }
    }
    void OnTriggerStay(Collider other)
    {

        if (timer > 10)
            if (other.name == "point_man")
            {
                
                    
                Vector3 direction = other.transform.position - transform.position;
                float distance = direction.magnitude;
                if (distance > spawnDistance)
                {



                    for (int i = 0; i < man.Length; i++)
                    {
                        if (man[i] == 0)
                        {
                            int n = Random.Range(1, 8);
                            GameObject clone = (GameObject)Instantiate(Resources.Load("Man/Ai" + n, typeof(GameObject)));
                            clone.name = "ai_man";
                            // Scatters the spawn within one unit of the point on x and z, at this
                            // object's height.
                            clone.transform.position = new Vector3(Random.Range(other.transform.position.x - 1, other.transform.position.x + 1),
                                                                   transform.position.y,
                                                                   Random.Range(other.transform.position.z - 1, other.transform.position.z + 1));
                            clone.transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);

                            Ai_Man ai_Man = clone.GetComponent<Ai_Man>();
                            ai_Man.res_Man = GetComponent<Res_Man>();
                            ai_Man.i = i;
                            man[i] = 1; //чекер

                            break;
                        }
                    }
                }
            }
    }
}
