/*
 * Drives the city scripts frame by frame with Engine.Step and checks what they leave behind:
 * object positions, the spawners' counter arrays, menus, the pause flag and Time.timeScale.
 * Traffic, Pedestrians and Pursuit each build one shared setup and hand back the spawner whose
 * fields the assertions read. InactiveControl supplies the Control that those setups and the
 * damage tests report to. Frame counts are exact, so a spawn or removal is checked on the frame it
 * first happens, often with a check on the frame before. Static values such as Time.timeScale and
 * Screen3.path are set inside the tests that depend on them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The city: traffic, pedestrians, motorcycle pursuits, damage and cameras. It has no scene here:
/// each test builds the objects and prefabs that the scripts look up, as the host would, with the
/// level's Control on an inactive object.
/// </summary>
public class CityTests : Start
{
    /// <summary>
    /// The new object's local position is zero and the stub's parent setter keeps local values, so
    /// the child sits exactly where its parent is.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The GUI object is switched off before Control is added, and the end, busted and win menus
    /// start hidden so a test can see one appear. by_auto_btn is left active; the cop test later
    /// turns it off to end a chase.
    /// </summary>
    static Control InactiveControl()
    {
        GameObject gui = new GameObject("GUI");
        gui.SetActive(false);
        Control control = gui.AddComponent<Control>();
        control.by_auto_btn = new GameObject("by_auto_btn");
        control.end_menu = new GameObject("end_menu");
        control.busted_menu = new GameObject("Busted_menu");
        control.win_menu = new GameObject("win_menu");
        control.end_menu.SetActive(false);
        control.busted_menu.SetActive(false);
        control.win_menu.SetActive(false);
        return control;
    }

    // Two linked point_car triggers, the car prefabs, and the player's spawn area at x.
    static Res_Car Traffic(bool cop, float x)
    {
        GameObject prefab = Box("car", 0, 0, 0);
        Ai_Car car = prefab.AddComponent<Ai_Car>();
        car.cop = cop;
        car.car = Child("car_helper", prefab);
        car.migalka_sound = prefab.AddComponent<AudioSource>();
        car.migalka_red = Child("red", prefab);
        car.migalka_blue = Child("blue", prefab);
        // Registering one prefab under every name from Car/Car_Ai1 to Car/Car_Ai7 makes any of
        // them give this car, with the cop flag chosen by the caller.
        for (int n = 1; n <= 7; n++) Engine.AddPrefab("Car/Car_Ai" + n, prefab);
        // The points stand at (50,5,0) and (50,5,60), and each names the other as next, so they
        // form a two-point loop.
        GameObject a = Box("point_car", 50, 5, 0, 4), b = Box("point_car", 50, 5, 60, 4);
        a.AddComponent<Res_car_point>();
        b.AddComponent<Res_car_point>();
        a.AddComponent<Point_car>().next = b;
        b.AddComponent<Point_car>().next = a;
        Res_Car res = Box("player", x, 5, 0, 200).AddComponent<Res_Car>();
        // res.car is a one-slot counter that the tests see rise to 1 on a spawn and fall back to 0
        // on a removal.
        res.car = new int[1];
        res.control = InactiveControl();
        return res;
    }

    [Fact]
    public void TrafficSpawnsAtAFarPointDrivesOnAndGoes()
    {
        Res_Car res = Traffic(false, 0);
        // No car exists after 100 frames. The 101st frame brings Car_player1, placed exactly on
        // the nearer point (50,5,0), which is 50 units from the player at the origin against about
        // 78 for the other point.
        Engine.Step(100);
        Assert.False(Shown("Car_player1"));
        Engine.Step(1);
        Transform car = GameObject.Find("Car_player1").transform;
        Assert.Equal(new Vector3(50, 5, 0), car.position);
        Assert.Equal(1, res.car[0]);
        // Two frames on, the point the car started from reads activ false. After 50 more frames
        // the car is over 9 units along z with x still at 50, and the point is active again.
        Engine.Step(2);
        Res_car_point spawnPoint = Find<Res_car_point>("point_car");
        Assert.False(spawnPoint.activ);
        Engine.Step(50);
        Assert.True(car.position.z > 9 && Mathf.Abs(car.position.x - 50) < 0.1f);
        Assert.True(spawnPoint.activ);

        // For 100 frames the collider child is on every even frame and off every odd one, and the
        // car survives. One more frame with it on destroys the car, shows an explosion and returns
        // the counter to 0.
        GameObject hit = Child("collider", car.gameObject);
        hit.AddComponent<BoxCollider>();
        for (int i = 0; i < 100; i++)
        {
            hit.SetActive(i % 2 == 0);
            Engine.Step(1);
        }
        Assert.True(car != null);
        hit.SetActive(true);
        Engine.Step(1);
        Assert.True(car == null);
        Assert.True(Shown("Explosion(Clone)"));
        Assert.Equal(0, res.car[0]);

        // With a quarter of the time a frame, as at 200 frames a second, a touched point still
        // cools down.
        Time.timeScale = 0.25f;
        // other is the second point, reached through the loop's next link.
        Res_car_point other = spawnPoint.GetComponent<Point_car>().next.GetComponent<Res_car_point>();
        // deltaTime is now 0.02 × 0.25 = 0.005 seconds. Within 101 frames a new car shows while at
        // least one point is still inactive, and 100 frames later both points are active.
        Engine.Step(101);
        Assert.True(Shown("Car_player1"));
        Assert.False(spawnPoint.activ && other.activ);
        Engine.Step(100);
        Assert.True(spawnPoint.activ && other.activ);
    }

    [Fact]
    public void TrafficCarGoesWhenLiftedOrLeftBehind()
    {
        Res_Car res = Traffic(false, 0);
        // 103 frames put the car three frames past its spawn. Raising it 2.5 units removes it on
        // the next frame and zeroes the counter.
        Engine.Step(103);
        Transform car = GameObject.Find("Car_player1").transform;
        car.position += new Vector3(0, 2.5f, 0);
        Engine.Step(1);
        Assert.True(car == null);
        Assert.Equal(0, res.car[0]);

        // 102 more frames bring a new car. Moving the spawn area to (-100,5,0), 150 units from the
        // car at (50,5,0), removes the car one frame later.
        Engine.Step(102);
        car = GameObject.Find("Car_player1").transform;
        res.transform.position = new Vector3(-100, 5, 0);
        Engine.Step(1);
        Assert.True(car == null);
        Assert.Equal(0, res.car[0]);
    }

    [Fact]
    public void CopsChaseWithSirenAndLightsWhileByAutoIsShown()
    {
        // A cop traffic car, with the spawn area at x 5, so the player's position (5,5,0) is what
        // the cop should take as its target.
        Res_Car res = Traffic(true, 5);
        Engine.Step(101);
        Ai_Car cop = GameObject.Find("Car_player1").GetComponent<Ai_Car>();
        Engine.Step(3);
        // Three frames after the spawn frame the cop is chasing: siren playing, speedMove 0.5, red
        // light on and blue off. Three frames later the lights have swapped.
        Assert.Equal(new Vector3(5, 5, 0), cop.target);
        Assert.True(cop.migalka_sound.isPlaying);
        Assert.Equal(0.5f, cop.speedMove);
        Assert.True(cop.migalka_red.activeSelf && !cop.migalka_blue.activeSelf);
        Engine.Step(3);
        Assert.True(!cop.migalka_red.activeSelf && cop.migalka_blue.activeSelf);

        // Steps until the cop is within 10 units or 300 frames pass. speedMove then equals 0.03
        // times the distance to four places, for example 0.285 at 9.5 units.
        float distance = 50;
        for (int i = 0; i < 300 && distance > 10; i++)
        {
            Engine.Step(1);
            distance = (res.transform.position - cop.transform.position).magnitude;
        }
        Assert.Equal(distance * 0.03f, cop.speedMove, 4);

        // Hiding by_auto_btn ends the chase within one frame: the target goes back to target2,
        // speedMove drops to 0.2, and the siren and both lights go off.
        res.control.by_auto_btn.SetActive(false);
        Engine.Step(1);
        Assert.Equal(cop.target2, cop.target);
        Assert.Equal(0.2f, cop.speedMove);
        Assert.False(cop.migalka_sound.isPlaying || cop.migalka_red.activeSelf || cop.migalka_blue.activeSelf);
    }

    static Res_Man Pedestrians()
    {
        GameObject prefab = Box("man", 0, 0, 0);
        Death_man death = prefab.AddComponent<Death_man>();
        death.ai_Man = prefab.AddComponent<Ai_Man>();
        death.man = prefab;
        prefab.AddComponent<Animator>();
        prefab.AddComponent<CharacterController>();
        // One prefab serves every name from Man/Ai1 to Man/Ai7, with Death_man pointing at the
        // prefab's own Ai_Man and object.
        for (int n = 1; n <= 7; n++) Engine.AddPrefab("Man/Ai" + n, prefab);
        Res_Man res = Box("res_man", 0, 0, 0, 60).AddComponent<Res_Man>();
        res.man = new int[1];
        Box("point_man", 15, 0, 0, 3);
        Box("point_man", 8, 0, 0, 30);
        return res;
    }

    [Fact]
    public void PedestriansSpawnNearAFarPointAndWalkToAnother()
    {
        Res_Man res = Pedestrians();
        // After 11 frames one ai_man stands within a unit of (15,0,0), the point farther from
        // res_man at the origin, and the counter reads 1.
        Engine.Step(11);
        Transform man = GameObject.Find("ai_man").transform;
        Assert.InRange(man.position.x, 14f, 16f);
        Assert.InRange(man.position.z, -1f, 1f);
        Assert.Equal(1, res.man[0]);

        Animator animator = man.GetComponent<Animator>();
        Vector3 start = man.position;
        // The next frame sets the animator's switch to 1 and moves the man. The loop then waits up
        // to 1000 frames for switch to change; by then he is within 2 units of the point at
        // (8,0,0) and his speedMove is 0.01.
        Engine.Step(1);
        Assert.Equal(1, animator.GetInteger("switch"));
        Assert.NotEqual(start, man.position);
        for (int i = 0; i < 1000 && animator.GetInteger("switch") == 1; i++) Engine.Step(1);
        Assert.InRange((new Vector3(8, 0, 0) - man.position).magnitude, 0, 2);
        Assert.Equal(0.01f, man.GetComponent<Ai_Man>().speedMove);
    }

    [Fact]
    public void PedestriansGoWhenHitOrLeftBehind()
    {
        Res_Man res = Pedestrians();
        Engine.Step(11);
        GameObject man = GameObject.Find("ai_man");
        // A Car_player1 box dropped on the man removes him within one frame, leaving blood and a
        // zero counter.
        Box("Car_player1", man.transform.position.x, 0, man.transform.position.z);
        Engine.Step(1);
        Assert.True(man == null);
        Assert.True(Shown("Blood_man(Clone)"));
        Assert.Equal(0, res.man[0]);

        // 12 frames give a new man. Moving res_man 100 units away to (-100,0,0) removes him on the
        // next frame.
        Engine.Step(12);
        man = GameObject.Find("ai_man");
        res.transform.position = new Vector3(-100, 0, 0);
        Engine.Step(1);
        Assert.True(man == null);
        Assert.Equal(0, res.man[0]);
    }

    // Path points at x, z on the ground, the motorcycle prefab, and the police's Res_Moto at 0.
    static Res_Moto Pursuit(Control control, float[,] at)
    {
        // Each point gets a MeshRenderer, so the test can see it turned off, and a Path_point to
        // carry next_point links.
        GameObject[] points = new GameObject[at.GetLength(0)];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = Box("point", at[i, 0], 0, at[i, 1], 4);
            points[i].AddComponent<MeshRenderer>();
            points[i].AddComponent<Path_point>();
        }
        Path1 path = new GameObject("path").AddComponent<Path1>();
        path.points = points;
        path.dir = new int[4];
        path.control = control;
        // Mask 1 is 1 << 0, which selects the default layer 0 of a new object, so line-of-sight
        // rays can hit the point boxes.
        path.lineOfSightMask = 1;

        GameObject prefab = Box("moto", 0, 0, 0);
        Ai_moto moto = prefab.AddComponent<Ai_moto>();
        moto.car = Child("moto_helper", prefab);
        moto.dir = new int[4];
        moto.lineOfSightMask = 1;
        Engine.AddPrefab("Motorcycle/Motorcycle_7", prefab);

        Res_Moto res = new GameObject("police").AddComponent<Res_Moto>();
        res.path1 = path;
        res.control = control;
        res.enemy_text = new GameObject("counter").AddComponent<TextMesh>();
        res.pointer = new GameObject("pointer").AddComponent<Pointer>();
        res.pointer.pointer_LookAt = new GameObject("pointer_target");
        return res;
    }

    [Fact]
    public void MotorcyclesArePursuedAlongThePathUntilNoneAreLeft()
    {
        // On path 2 the pursuit ends after two catches, as the counter shows by going from 0/2 to
        // 1/2, and the win then opens level 3.
        Screen3.path = 2;
        Control control = InactiveControl();
        Res_Moto res = Pursuit(control, new float[,] { { 0, 0 }, { 60, 0 }, { -60, 0 }, { 0, 60 }, { 0, -60 } });
        Engine.Step(1);

        // After one frame the path has chosen a start point and a view point. The start's
        // next_point is the view point, the view point has a next of its own, and every point
        // keeps its name with its renderer switched off.
        Assert.True(control.start_point != null && control.view_point != null);
        Assert.Equal(control.view_point.gameObject, control.start_point.GetComponent<Path_point>().next_point);
        Assert.NotNull(control.view_point.GetComponent<Path_point>().next_point);
        foreach (GameObject point in res.path1.points)
            Assert.True(point.name == "point" && !point.GetComponent<Renderer>().enabled);

        // By frame 31 My_enemy exists, the pointer's next_point is set to it and the counter reads
        // 0/2. After 50 more frames, the axis-by-axis product of the pointer's forward and the
        // enemy's direction from the origin is longer than 0.9, so the pointer faces the enemy.
        Engine.Step(30);
        Transform enemy = GameObject.Find("My_enemy").transform;
        Assert.Equal(enemy, res.pointer.next_point);
        Assert.Equal("0/2", res.enemy_text.text);
        Engine.Step(50);
        Assert.True(Vector3.Scale(res.pointer.transform.forward, enemy.position.normalized).magnitude > 0.9f);

        // Waits up to 400 frames for busted_menu, which comes with the pause and timeScale 0.
        // Frames still run at timeScale 0, and within 60 of them the caught motorcycle is removed
        // and the counter reads 1/2.
        for (int i = 0; i < 400 && !control.busted_menu.activeSelf; i++) Engine.Step(1);
        Assert.True(control.busted_menu.activeSelf && control.Pause);
        Assert.Equal(0, Time.timeScale);
        Engine.Step(60);
        Assert.True(enemy == null);
        Assert.Equal("1/2", res.enemy_text.text);

        // Closing the menu and restoring timeScale lets the pursuit run until win_menu shows.
        // busted_menu stays hidden, and level 3 is held both in Screen3.level and in PlayerPrefs.
        control.busted_menu.SetActive(false);
        Time.timeScale = 1;
        for (int i = 0; i < 400 && !control.win_menu.activeSelf; i++) Engine.Step(1);
        Assert.True(control.win_menu.activeSelf);
        Assert.False(control.busted_menu.activeSelf);
        Assert.Equal(3, Screen3.level);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));

        // A later win on path 1 keeps level 3 open.
        Screen3.path = 1;
        res.my_enemy = 0;
        Engine.Step(1);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void PathAndMotorcycleStopAtAPointWithNoOtherInReach()
    {
        Screen3.path = 1;
        Control control = InactiveControl();
        Pursuit(control, new float[,] { { 100, 0 } });
        Engine.Step(1);
        // With a single point at (100,0,0) and no other in reach, neither a start point nor a view
        // point is chosen.
        Assert.True(control.start_point == null && control.view_point == null);
        // Waits up to 200 frames for My_enemy, then two more; its target stays at the lone point.
        for (int i = 0; i < 200 && !Shown("My_enemy"); i++) Engine.Step(1);
        Engine.Step(2);
        Assert.Equal(new Vector3(100, 0, 0), Find<Ai_moto>("My_enemy").target);
    }

    [Fact]
    public void PlayerCarLosesHealthOnCrashesAndSinksInWater()
    {
        Control control = InactiveControl();
        Damage_car damage = Box("player_car", 0, 0, 0).AddComponent<Damage_car>();
        damage.control = control;
        damage.damage_audio = damage.gameObject.AddComponent<AudioSource>();
        // The first frame runs with the car alone. The road, a box named 7 and a wall then overlap
        // it together, and one frame costs a single point of health, down to 99, with a single
        // one-shot sound.
        Engine.Step(1);
        Box("road", 0, 0, 0);
        Box("7", 0, 0, 0);
        Box("wall", 0, 0, 0);
        Engine.Step(1);
        Assert.Equal(99, damage.health);
        Assert.Equal(1, damage.damage_audio.oneShots);

        // Water takes health to 0 or below at once, with an explosion, end_menu, the pause and
        // timeScale 0.
        Box("Water", 0, 0, 0);
        Engine.Step(1);
        Assert.True(damage.health <= 0);
        Assert.True(Shown("Explosion(Clone)") && control.end_menu.activeSelf && control.Pause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PlayerOnFootDiesUnderATrafficCar()
    {
        Control control = InactiveControl();
        // body carries the renderer that the death hides; death.player points at it.
        GameObject body = new GameObject("body");
        body.AddComponent<MeshRenderer>();
        Death_player death = Box("on_foot", 0, 0, 0).AddComponent<Death_player>();
        death.control = control;
        death.player = body;
        Box("road", 0, 0, 0);
        // Two frames on the road leave on_foot in place. A Car_player1 box on it then kills the
        // player within one frame: blood, end_menu, pause, body hidden and on_foot gone.
        Engine.Step(2);
        Assert.True(Shown("on_foot"));
        Box("Car_player1", 0, 0, 0);
        Engine.Step(1);
        Assert.True(Shown("Blood_man(Clone)") && control.end_menu.activeSelf && control.Pause);
        Assert.False(body.GetComponent<Renderer>().enabled);
        Assert.False(Shown("on_foot"));
    }

    [Fact]
    public void CameraFollowsOrOrbitsBehindItsTargetUpToAWall()
    {
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(10, 0, 0);
        // The target stands at (10,0,0), turned 90 degrees about y, so it faces +x.
        target.eulerAngles = new Vector3(0, 90, 0);
        Cam cam = new GameObject("camera").AddComponent<Cam>();
        cam.target = target;
        cam.lineOfSightMask = 1 << 8;
        Cameras cameras = cam.gameObject.AddComponent<Cameras>();
        // One frame moves the camera onto the target but turns it only part way, to a yaw between
        // 8 and 9.5 degrees. name_car holds an integer from 0 to 10000.
        Engine.Step(1);
        Assert.Equal(target.position, cam.transform.position);
        Assert.InRange(cam.transform.eulerAngles.y, 8f, 9.5f);
        Assert.InRange(int.Parse(cameras.name_car), 0, 10000);

        // With Switch on, 200 frames settle the camera at x 2, 8 units behind the target along -x.
        // A wall at x 7 on layer 8, which the mask 1 << 8 = 256 selects, brings the camera in to x
        // 7.5 within one frame.
        cam.Switch = true;
        Engine.Step(200);
        Assert.Equal(2, cam.transform.position.x, 2);
        Box("wall", 7, 0, 0).layer = 8;
        Engine.Step(1);
        Assert.Equal(7.5, cam.transform.position.x, 2);
    }
}
