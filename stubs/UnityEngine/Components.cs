// Stand-in for the Unity engine: the components that the scripts use. Sound, animation and drawing
// belong to the engine, so they are kept here as plain state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    // An axis-aligned box, scaled with its transform.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min => Center - Extents;
        internal Vector3 Max => Center + Extents;
        Vector3 Center => transform.position + Vector3.Scale(transform.lossyScale, center);
        Vector3 Extents
        {
            get { Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
        }
    }

    public class Rigidbody : Component { }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This stays true until Stop is called, while in Unity it turns false by itself when a
        /// clip that does not loop ends.
        /// </summary>
        public bool isPlaying;
        public int oneShots;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers;
        public string state;
        public void Play(string stateName) => state = stateName;
        public void SetInteger(string name, int value) => (integers ??= new Dictionary<string, int>())[name] = value;
        public int GetInteger(string name) => integers?.GetValueOrDefault(name) ?? 0;
    }

    public class Animation : Behaviour
    {
        string playing;
        public void CrossFade(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position += motion;
    }

    // Moves straight toward its destination; there is no navigation mesh.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        void Update()
        {
            if (destination == null) return;
            Vector3 way = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            // The agent reaches full speed at once and never turns the object, unlike Unity's
            // agent, which accelerates and by default rotates toward its way.
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
        }
    }

    // An orthographic camera looking along its forward.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        Vector3 HalfView => new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1);

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 half = HalfView;
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half.x, (position.y / Screen.height * 2 - 1) * half.y, 0);
            return new Ray(transform.position + transform.rotation * local, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 half = HalfView, local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / half.x + 1) / 2 * Screen.width, (local.y / half.y + 1) / 2 * Screen.height, local.z);
        }
    }
}

namespace UnityEngine.UI
{
    // Two scripts import this namespace and use nothing from it.
    internal class Empty { }
}
