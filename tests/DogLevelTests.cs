/*
 * Each test loads the Game scene with Engine.Load, steps frames, and drives the scene through the
 * stub Input fields, Scenes.Joy, PlayerPrefs values set before the load, or objects moved straight
 * into place. It then checks what the scripts show: UI's static button state, the dog's transform
 * and animation, the prisoner counter and menus, agent speeds and the arrow's target.
 */
using UnityEngine;
using Xunit;

/// <summary>The example's Game scene: buttons, steering, catching, the waypoint AI and the arrow.</summary>
public class DogLevelTests : Start
{
    [Fact]
    public void PressAndReleaseMakeOneClickAndTheButtonSpringsBack()
    {
        // Two frames after the load, the mouse is placed on move_btn's screen point through
        // GUICamera and held for 10 frames. UI.button then names the button, butt stays 0 and the
        // button shrinks to 0.85.
        Engine.Load("Game");
        Engine.Step(2);
        Transform button = GameObject.Find("move_btn").transform;
        Input.mousePosition = Find<Camera>("GUICamera").WorldToScreenPoint(button.position);
        Input.mousePressed = true;
        Engine.Step(10);
        Assert.Equal("move_btn", UI.button);
        Assert.Equal(0, UI.butt);
        Assert.Equal(0.85f, button.localScale.x, 3);
        // Releasing gives butt 1 for exactly one frame. The next frame clears both butt and
        // UI.button, and 10 more frames bring the scale back to 1.
        Input.mousePressed = false;
        Engine.Step(1);
        Assert.Equal(1, UI.butt);
        Engine.Step(1);
        Assert.Equal(0, UI.butt);
        Assert.Null(UI.button);
        Engine.Step(10);
        Assert.Equal(1, button.localScale.x);

        // On a touchpad, a touch that begins and ends on the button clicks it too.
        UI.TouchPad = true;
        Vector3 at = Find<Camera>("GUICamera").WorldToScreenPoint(button.position);
        // The touch begins on the button in one frame and ends there in the next, at the same
        // position.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(at.x, at.y) } };
        Engine.Step(1);
        Input.touches[0].phase = TouchPhase.Ended;
        Engine.Step(1);
        Assert.Equal("move_btn", UI.button);
        Assert.Equal(1, UI.butt);
    }

    [Fact]
    public void JoystickTurnsAndRunsTheDog()
    {
        Engine.Load("Game");
        Engine.Step(1);
        Transform dog = GameObject.Find("POLICEDOG").transform;
        Animation animation = dog.GetComponent<Animation>();
        // Forward on the stick moves the dog 5 units along z in 25 frames with run playing, which
        // is 10 units a second at 0.02 seconds a frame.
        Scenes.Joy(0, 1);
        Engine.Step(25);
        Assert.Equal(5, dog.position.z, 2);
        Assert.True(animation.IsPlaying("run"));
        // Full right for 50 frames turns the dog to a yaw of 90 degrees with walk playing. Pulling
        // the stick back then leaves the position unchanged for 10 frames, and centring it gives
        // idleNormal within 2 frames.
        Scenes.Joy(1, 0);
        Engine.Step(50);
        Assert.Equal(90, dog.eulerAngles.y, 1);
        Assert.True(animation.IsPlaying("walk"));
        Vector3 at = dog.position;
        Scenes.Joy(0, -1);
        Engine.Step(10);
        Assert.Equal(at, dog.position);
        Scenes.Joy(0, 0);
        Engine.Step(2);
        Assert.True(animation.IsPlaying("idleNormal"));
    }

    [Fact]
    public void HeadCatchesPrisonersUntilTheLevelIsWon()
    {
        // Path 2 and currentLevel 2 are set before the load. prisoner5 is moved 40 units away, so
        // only prisoner2 is in reach when the dog is put 1.2 units behind it.
        Screen3.path = 2;
        PlayerPrefs.SetInt("currentLevel", 2);
        Engine.Load("Game");
        Engine.Step(30);
        Transform dog = GameObject.Find("POLICEDOG").transform;
        Transform prisoner = GameObject.Find("prisoner2").transform;
        GameObject.Find("prisoner5").transform.position = new Vector3(0, 0, 40);
        dog.position = prisoner.position - new Vector3(0, 0, 1.2f);
        // One frame later the count reads 1/2, Busted_menu is shown, and the prisoner is retagged
        // PMan, stopped and idle. It is still present 70 frames on and gone 5 frames after that,
        // with the menu hidden again.
        Engine.Step(1);
        Assert.Equal("PRISONERS: 1/2", Find<TextMesh>("prisoners_text").text);
        Assert.True(Shown("Busted_menu"));
        Assert.Equal("PMan", prisoner.gameObject.tag);
        Assert.Equal(0, prisoner.GetComponent<NavMeshAgent>().speed);
        Assert.Equal("IDLEIDLE", prisoner.GetComponent<Animator>().state);
        Engine.Step(70);
        Assert.True(prisoner != null);
        Engine.Step(5);
        Assert.True(prisoner == null);
        Assert.False(Shown("Busted_menu"));

        // The second catch makes the count 2/2. 51 frames later win_menu shows, time stops and
        // openedLevel becomes 3.
        dog.position = GameObject.Find("prisoner5").transform.position - new Vector3(0, 0, 1.2f);
        Engine.Step(1);
        Assert.Equal("PRISONERS: 2/2", Find<TextMesh>("prisoners_text").text);
        Engine.Step(51);
        Assert.True(Shown("win_menu"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("openedLevel"));
    }

    /// <summary>
    /// Each walker gets a BoxCollider, agAI and a NavMeshAgent; its tag decides which nodes it
    /// uses, as the next test checks.
    /// </summary>
    static NavMeshAgent Walker(string tag, float x, float z)
    {
        GameObject walker = new GameObject("walker");
        walker.tag = tag;
        walker.transform.position = new Vector3(x, 0, z);
        walker.AddComponent<BoxCollider>();
        walker.AddComponent<agAI>();
        return walker.AddComponent<NavMeshAgent>();
    }

    [Fact]
    public void PrisonersWalkersAndCarsTakeTheirOwnNodes()
    {
        Engine.Load("Game");
        // Two Car walkers: one away from any road node, and one on the new agNodeAICar node at
        // (0,0,-10), whose tr1 and tr2 both lead to node1.
        NavMeshAgent walker = Walker("Untagged", 8, 10);
        NavMeshAgent car = Walker("Car", -8, 10);
        NavMeshAgent carOnRoad = Walker("Car", 0, -10);
        GameObject road = new GameObject("road_node");
        road.tag = "agNodeAICar";
        road.transform.position = new Vector3(0, 0, -10);
        road.AddComponent<BoxCollider>();
        road.AddComponent<MeshRenderer>();
        agWaypoint roadNode = road.AddComponent<agWaypoint>();
        roadNode.tr1 = roadNode.tr2 = GameObject.Find("node1").transform;
        Engine.Step(1);

        // After one frame node1's renderer is off, and speeds fall in ranges by kind: prisoner 4
        // to 7.5, untagged walker 2 to 4, car off the road exactly 0.5, car on the road 7 to 12.
        Assert.False(Find<MeshRenderer>("node1").enabled);
        Assert.InRange(Find<NavMeshAgent>("prisoner1").speed, 4f, 7.5f);
        Assert.InRange(walker.speed, 2f, 4f);
        Assert.Equal(0.5f, car.speed);
        Assert.InRange(carOnRoad.speed, 7f, 12f);
        // Ten frames later the walker has moved toward -x, the car off the road has not moved in
        // x, and the road car has moved toward -x and +z.
        Engine.Step(10);
        Assert.True(walker.transform.position.x < 8 && car.transform.position.x == -8);
        Assert.True(carOnRoad.transform.position.x < 0 && carOnRoad.transform.position.z > -10);
    }

    [Fact]
    public void APrisonerTouchingThePlayerEndsTheGame()
    {
        Engine.Load("Game");
        Engine.Step(1);
        // Moving prisoner1 to the origin ends the game within one frame: end_menu shown,
        // life_start hidden, Control paused and timeScale 0.
        GameObject.Find("prisoner1").transform.position = Vector3.zero;
        Engine.Step(1);
        Assert.True(Shown("end_menu") && !Shown("life_start"));
        Assert.True(Find<Control>("GUI").Pause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ArrowTurnsToTheNearestPrisonerOnTheGround()
    {
        PlayerPrefs.SetInt("currentLevel", 2);
        Engine.Load("Game");
        // With currentLevel 2 the scene has prisoner2 and prisoner5. Within 11 frames the nearer
        // one, at (3,0,0), becomes the arrow's target, and arrow_gui's local rotation copies the
        // arrow's rotation.
        Transform far = GameObject.Find("prisoner2").transform, near = GameObject.Find("prisoner5").transform;
        far.position = new Vector3(0, 0, 50);
        near.position = new Vector3(3, 0, 0);
        Engine.Step(11);
        Transform arrow = GameObject.Find("arrow").transform;
        Assert.Equal(near, Find<Pointer1>("arrow").target);
        Assert.Equal(arrow.rotation, Find<Transform>("arrow_gui").localRotation);

        // Destroying the near prisoner hands the target to the far one at (0,0,50) within 11
        // frames, and the arrow then points almost straight along +z.
        Object.Destroy(near.gameObject);
        Engine.Step(11);
        Assert.Equal(far, Find<Pointer1>("arrow").target);
        Assert.True(arrow.forward.z > 0.99f);
    }
}
