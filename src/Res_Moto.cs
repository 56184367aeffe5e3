/*
 * Runs the chase: spawns one motorcycle target at a time, counts catches and declares the win.
 * enemy starts at Screen3.path and counts the targets left. my_enemy must be 0 for a spawn and is
 * set to 1 here. t holds everything back until ten fixed steps have passed.
 */
using UnityEngine;

public class Res_Moto : MonoBehaviour
{
    public int enemy;
    public int my_enemy;

    public Path1 path1;
    public Control control;

    int enemyTotal;
    int caught;
    public TextMesh enemy_text;

    public Pointer pointer;
    public Transform police;

    int t;

    void Start()
    {
        enemy = Screen3.path;
        enemyTotal=enemy;
        // It starts at -1 because the first spawn increments it, so the text reads 0/total while
        // the first target is out.
        caught = -1;
        t = 0;
    }

    void FixedUpdate()
    {
        if (t < 10)
        {
            t++;
        }
    }

    void LateUpdate()
    {
        
        enemy_text.text = "" + caught+"/"+enemyTotal;
        if (my_enemy == 0 && enemy > 0 && t == 10) 
        {
            for (int i = 0; i < path1.points.Length; i++) //случайный стартовая точки
            {
                Vector3 direction = path1.points[i].transform.position - transform.position;
                float distance = direction.magnitude;
                // Each point has a one-in-ten chance and must be over 50 units away, so a pass can
                // spawn nothing and try again next frame.
                if (Random.Range(0, 10) == 5 && distance > 50)
                {
                    GameObject clone = (GameObject)Instantiate(Resources.Load("Motorcycle/Motorcycle_7", typeof(GameObject)));
                    clone.name = "My_enemy";
                    clone.transform.position = new Vector3(path1.points[i].transform.position.x, path1.points[i].transform.position.y+1, path1.points[i].transform.position.z);

                    Ai_moto ai_moto = clone.GetComponent<Ai_moto>();
                    ai_moto.res_moto = GetComponent<Res_Moto>();
                    ai_moto.player = transform;
                    // Aims the on-screen pointer at the new target.
                    pointer.next_point = clone.transform;
                    ai_moto.control = control;
                    my_enemy=1;
                    caught++;
                    enemy--;
                    break;
                }
            }
            
        }
        else if (my_enemy == 0 && enemy <= 0 && t == 10)
        {
            my_enemy = 1;
            // This last increment counts the final target, so with path 5 the text ends at 5/5.
            caught++;
            control.Pause = true;
            Time.timeScale = 0;
            control.win_menu.SetActive(true);

            // Only paths 1 and 2 unlock a level, and only a higher one; otherwise level stays.
            if(Screen3.path==1)
                Screen3.level = Mathf.Max(Screen3.level, 2);
            if (Screen3.path == 2)
                Screen3.level = Mathf.Max(Screen3.level, 3);

            PlayerPrefs.SetInt("level",Screen3.level);

        }
    }
}
