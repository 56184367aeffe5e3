using UnityEngine;

/// <summary>
/// Chooses a random start point and chains path points together by raycasting from point to point.
/// </summary>
public class Path1 : MonoBehaviour 
{

    public GameObject[] points; //пути от старта
    public int[] dir;//направление

    private int point;//индекс старта
    private int building_step; //длина пути
    private int dir_step; //шаг
    private int dir1; //направление
    private int failed; //неудачные направления, по биту
    private GameObject next_point;
    public Control control; //интерфейс

    public LayerMask lineOfSightMask = 0;



    void Start()
    {
        dir_step = 0;
        
        
        // Each point is taken with a chance of one in the points left, so one is always taken,
        // each as likely as the others.
        for (int i = 0; i < points.Length; i++) //случайный стартовая точки
        {
            if (Random.Range(0, points.Length - i) == 0)
            {
                point = i;
                next_point = points[i];
                break;
            }
        }
       
        // Builds two steps; the points renamed "2" and then "1" become the view and start points.
        building_step = 2; //длина пути

        //рекурсивный метод
        BuildingPath(points[point].transform.position, building_step);


        

        for (int i = 0; i < points.Length; i++) //назначить точки. убрать видимость путей
        {
            if (points[i].name == "1")
            {
                control.start_point = points[i].transform;
                points[i].name = "point";
            }
            else if (points[i].name == "2")
            {
                control.view_point = points[i].transform;
                points[i].name = "point";
            }

            points[i].GetComponent<Renderer>().enabled = false;

           
        }

        

    }

    /// <summary>
    /// Each success renames the hit point to the remaining length and links it back to the previous
    /// point through Path_point.next_point.
    /// </summary>
    void BuildingPath(Vector3 target, int length) //рекурсивный метод постройки пути
    {
        
        // failed holds a bit for each direction that found no point from here; 30 is all four.
        if (building_step > 0 && failed != 30) //пока не длина пути не достигнута, если достигнута то досвидос
        {

            
            // Integer Random.Range(1, 5) yields one of the four directions, 1..4.
            dir1=Random.Range(1, 5); //случайное направление

            // A direction already tried moves on to the next value, wrapping 4 back to 1.
            for(int i=0;i<dir.Length;i++)
            {
                if(dir[i]==dir1)
                {
                    dir1 = dir1 + 1;
                    if (dir1 > 4)
                    {
                        dir1 = 1;
                    }
                   
                }
            }
 
            Vector3 v;

             if(dir1==4)
             {
                 v = Vector3.forward;
             }
             else if (dir1 == 3)
             {
                 v = Vector3.back;
             }
             else if (dir1 == 2)
             {
                 v = Vector3.left;
             }
             else
             {
                 v = Vector3.right;
             }
            failed |= 1 << dir1;

            

            RaycastHit hit;

            
            // Only colliders on lineOfSightMask within 200 units can continue the path.
            if(Physics.Raycast(target, v, out hit, 200, lineOfSightMask.value)) //попадает ли в объект "point"
            {
                if (hit.collider.name == "point")
                {
                    Path_point path_point=hit.collider.GetComponent<Path_point>();
                    path_point.next_point = next_point;

                    next_point = hit.collider.gameObject;
                    hit.collider.name=""+length;
                    building_step = length - 1; //длину -
                    dir_step = 0; //начала совпадения направлений
                    failed = 0;
                    BuildingPath(hit.transform.position, building_step); //продолжаем
                    return;
                }
                else //иначе
                {

                    



                    // Records the failed direction; dir must hold at least four entries, since
                    // dir_step reaches 3.
                    dir[dir_step] = dir1;
                    if (dir_step < 3)
                    {
                        dir_step++;

                    }
                    else if (dir_step > 0) //иначе последние напранления до совпадения обнуляем
                    {
                        dir_step--;
                    }
                    // Retries from the same point until every direction has failed.
                    BuildingPath(target, building_step); //продолжаем

                }
            }
            else //иначе
            {
                dir[dir_step] = dir1;
                if (dir_step < 3)
                {
                    dir_step++;
                    
                }
                else if (dir_step > 0) //иначе последние напранления до совпадения обнуляем
                {
                    dir_step--;
                }
                BuildingPath(target, building_step); //продолжаем

            }
        }
    }
   
}
