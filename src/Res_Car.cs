/*
 * Spawns AI traffic cars near this object. In the car slot table, 0 means free and 1 means taken.
 * While the timer is above 100, a "point_car" trigger farther than spawnDistance with an active
 * Res_car_point gets a random Car_Ai prefab in the first free slot. The car is aimed at the
 * point's next point, and the point is then made inactive.
 */
using UnityEngine;

public class Res_Car : MonoBehaviour {


    public int[] car;

    public int cop;
    public Control control;
    int copMax;

    void Start()
    {
        // Only path values 5, 10 and 15 allocate car; all three give ten slots and differ only in
        // copMax.
        if (Screen3.path == 5)
        {
            car = new int[10];
            copMax = 2;
        }
        if (Screen3.path == 10)
        {
            car = new int[10];
            copMax = 3;
        }
        if (Screen3.path == 15)
        {
            car = new int[10];
            copMax = 5;
        }
        // This overrides the field initializer of 20, so a spawn point must be more than 40 units
        // away.
        spawnDistance = 40;
        timer = 0;

        cop = 0;

        for (int i = 0; i < car.Length; i++)
            car[i] = 0;

    }

    float spawnDistance=20;
    int timer;

    void FixedUpdate()
    {
        
        // The timer reaches 101 and resets on the following step, so spawning is possible during
        // about one fixed step in every 102.
        if (timer > 100)
        {
            timer = 0;
        }
        else
        {
            timer++;
        }
    }
    void OnTriggerStay(Collider other) //создание машины
    {


        if (timer > 100)
            if (other.name == "point_car")
            {
                Vector3 direction = other.transform.position - transform.position;
                float distance = direction.magnitude;
                if (distance > spawnDistance)
                {
                    Res_car_point res_car_point = other.GetComponent<Res_car_point>();
                    if (res_car_point.activ)
                    {



                        for (int i = 0; i < car.Length; i++)
                        {
                            if (car[i] == 0)
                            {
                                // The integer Random.Range excludes its upper bound, so n is 1 to
                                // 7 and selects Car_Ai1 to Car_Ai7.
                                int n = Random.Range(1, 8);
                                GameObject clone = (GameObject)Instantiate(Resources.Load("Car/Car_Ai" + n, typeof(GameObject)));
                                // This name makes Death_player and Res_car_point react to the
                                // clone as a car.
                                clone.name = "Car_player1";
                                // The clone keeps this object's height and takes only x and z from
                                // the spawn point.
                                clone.transform.position = new Vector3(other.transform.position.x, transform.position.y, other.transform.position.z);
                                clone.transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);


                                Point_car point_car = other.GetComponent<Point_car>();

                                Ai_Car ai_Car = clone.GetComponent<Ai_Car>();
                                ai_Car.res_Car = GetComponent<Res_Car>();
                                ai_Car.i = i;
                                ai_Car.target = new Vector3(point_car.next.transform.position.x, transform.position.y, point_car.next.transform.position.z);
                                car[i] = 1;
                                // Deactivating the point stops it spawning again until its own
                                // timer reactivates it.
                                res_car_point.activ = false;
                                break;
                            }
                        }

                        
                    }
                }
            }
    }
}
