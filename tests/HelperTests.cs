/*
 * Builds a small setup from scratch for each script or group of scripts, steps frames, and checks
 * which objects end up active, where they sit and whether they survive. Timing is read off exact
 * frame counts at the stub's 0.02 seconds a frame, and pausing is tested by setting Time.timeScale
 * to 0. Static stub state such as the screen size, Input.keysDown and Screen.sleepTimeout is set
 * inside the tests that read it.
 */
using UnityEngine;
using Xunit;

/// <summary>The police lights, distance culling, the car-theft prompt and the scene helpers.</summary>
public class HelperTests : Start
{
    [Fact]
    public void PoliceLightsAlternateAtTheirRatesWhileNotPaused()
    {
        GameObject police = new GameObject("police");
        migalka fast = police.AddComponent<migalka>();
        fast.migalka_sound = police.AddComponent<AudioSource>();
        fast.migalka_red = new GameObject("red");
        fast.migalka_blue = new GameObject("blue");
        Migalka slow = police.AddComponent<Migalka>();
        slow.migalka_red = new GameObject("red2");
        slow.migalka_blue = new GameObject("blue2");
        // After 3 frames the fast lights show red with the siren playing, and after 6 they show
        // blue. The slow pair reaches red only after 10 frames.
        Engine.Step(3);
        Assert.True(fast.migalka_sound.isPlaying);
        Assert.True(fast.migalka_red.activeSelf && !fast.migalka_blue.activeSelf);
        Engine.Step(3);
        Assert.True(!fast.migalka_red.activeSelf && fast.migalka_blue.activeSelf);
        Engine.Step(4);
        Assert.True(slow.migalka_red.activeSelf && !slow.migalka_blue.activeSelf);

        // At timeScale 0 deltaTime is 0, so 20 frames leave the slow red light on. 10 frames at
        // full speed then switch it to blue.
        Time.timeScale = 0;
        Engine.Step(20);
        Assert.True(slow.migalka_red.activeSelf);
        Time.timeScale = 1;
        Engine.Step(10);
        Assert.True(!slow.migalka_red.activeSelf && slow.migalka_blue.activeSelf);
    }

    [Fact]
    public void OnlyWhatIsWithin100UnitsShows()
    {
        GameObject viewer = new GameObject("viewer");
        GameObject[] districts = { new GameObject("district1"), new GameObject("district2") };
        GameObject[] cars = { new GameObject("car1"), new GameObject("car2") };
        // Index 1 of each array sits at (150,0,0), so from the origin index 0 is in range and
        // index 1 is out. From (100,0,0), the first objects are exactly 100 away and hidden while
        // the second are 50 away and shown, so a distance of 100 counts as out.
        districts[1].transform.position = cars[1].transform.position = new Vector3(150, 0, 0);
        viewer.AddComponent<City_district>().district = districts;
        viewer.AddComponent<Hide_car>().car = cars;
        Engine.Step(1);
        Assert.True(districts[0].activeSelf && !districts[1].activeSelf && cars[0].activeSelf && !cars[1].activeSelf);
        viewer.transform.position = new Vector3(100, 0, 0);
        Engine.Step(1);
        Assert.True(!districts[0].activeSelf && districts[1].activeSelf && !cars[0].activeSelf && cars[1].activeSelf);
    }

    [Fact]
    public void TheftPromptShowsWhileATrafficCarStaysInTheTrigger()
    {
        Car_detected detector = Box("Car_detected", 0).AddComponent<Car_detected>();
        detector.ugon = new GameObject("ugon");
        // An ai_man box in the trigger does not raise the prompt. A Car_player1 box 0.5 away
        // raises it within 3 frames, and moving that car to x 50 drops it within 2.
        Box("ai_man", 0);
        Engine.Step(2);
        Assert.False(detector.ugon.activeSelf);
        GameObject car = Box("Car_player1", 0.5f);
        Engine.Step(3);
        Assert.True(detector.ugon.activeSelf);
        car.transform.position = new Vector3(50, 0, 0);
        Engine.Step(2);
        Assert.False(detector.ugon.activeSelf);
    }

    [Fact]
    public void InitCopiesOnAwakeAndOnKeepsItsObjectAcrossALoad()
    {
        Screen.sleepTimeout = 0;
        GameObject keeper = new GameObject("keeper");
        // keeper is both the registered prefab and the entry in Init.g. After one frame its copy
        // keeper(Clone) exists and the screen is set never to sleep.
        keeper.AddComponent<ON>();
        Engine.AddPrefab("keeper", keeper);
        new GameObject("init").AddComponent<Init>().g = new[] { keeper };
        Engine.Step(1);
        GameObject copy = GameObject.Find("keeper(Clone)");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Loading Screen1 keeps the copy made on the first frame and removes the init object.
        Engine.Load("Screen1");
        Assert.True(copy != null);
        Assert.False(Shown("init"));
    }

    [Fact]
    public void EffectsGoMarkersHideButtonsFitTheScreenAndLinksFollowMenus()
    {
        GameObject effect = new GameObject("effect");
        effect.AddComponent<Del>();
        GameObject marker = Box("marker", 0);
        marker.AddComponent<MeshRenderer>();
        marker.AddComponent<Point>();
        GameObject button = new GameObject("button");
        button.transform.position = new Vector3(3, 1, 0);
        Screen.width = 1600;
        Screen.height = 900;
        // agResizer moves the button from x 3 to x 4 at 1600×900 and back to 3 at 800×600; 4
        // equals 3 × (16/9) ÷ (4/3).
        new GameObject("resizer").AddComponent<agResizer>().btn = new[] { button };
        agShowHideUrls urls = new GameObject("urls").AddComponent<agShowHideUrls>();
        urls.menu = new[] { new GameObject("menu") };
        urls.btn1 = new GameObject("btn1");
        urls.btn2 = new GameObject("btn2");
        // The menu starts hidden, so after the first frame both links are hidden. U is pressed and
        // the menu shown before the next frame, which then shows both links.
        urls.menu[0].SetActive(false);

        Engine.Step(1);
        // Point hides the marker's renderer, but its BoxCollider stays.
        Assert.False(marker.GetComponent<Renderer>().enabled);
        Assert.True(marker.GetComponent<BoxCollider>() != null);
        Assert.Equal(4, button.transform.position.x, 4);
        Assert.False(urls.btn1.activeSelf || urls.btn2.activeSelf);

        Screen.width = 800;
        Screen.height = 600;
        Input.keysDown.Add(KeyCode.U);
        urls.menu[0].SetActive(true);
        Engine.Step(1);
        Assert.Equal(3, button.transform.position.x, 4);
        Assert.True(urls.btn1.activeSelf && urls.btn2.activeSelf);

        // The Del effect is still present after 99 frames and gone after 100.
        Engine.Step(98);
        Assert.True(effect != null);
        Engine.Step(1);
        Assert.True(effect == null);
    }
}
