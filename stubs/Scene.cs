// Stand-in for the Unity engine: values, the pointer's ray, colliders, renderers and legacy
// animation, with only the members that the scripts in src/ and the host in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear => new Color(0, 0, 0, 0);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color blue => new Color(0, 0, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        Color value = new Color(1, 1, 1, 1);

        public Color color
        {
            get => value;
            set
            {
                this.value = value;
                colorSet = true;
            }
        }

        // Stand-in only: whether a script has set the colour, so the host can show it.
        public bool colorSet { get; private set; }
    }

    public class MeshRenderer : Component
    {
        // The renderer's own material instances.
        public Material[] materials { get; set; } = { new Material() };
        public Material material => materials[0];
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.gameObject.activeInHierarchy);

        // The ray runs from the camera straight into the scene through the pointer.
        public Ray ScreenPointToRay(Vector3 position) => new Ray
        {
            origin = new Vector3(position.x, position.y, transform.position.z),
            direction = new Vector3(0, 0, 1),
        };
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled collider of an active object whose box, its position and
        /// size, holds the ray.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (Collider collider in Engine.All<Collider>())
            {
                Vector3 at = collider.transform.position;
                Vector3 size = collider.transform.localScale;
                if (!collider.enabled || !collider.gameObject.activeInHierarchy || at.z < ray.origin.z
                    || Math.Abs(ray.origin.x - at.x) > size.x / 2 || Math.Abs(ray.origin.y - at.y) > size.y / 2)
                {
                    continue;
                }
                if (hitInfo.collider == null || at.z < hitInfo.collider.transform.position.z)
                {
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AnimationState
    {
        internal float length, time;
        internal bool playing;

        public string name { get; internal set; }
        public float normalizedTime => time / length;

        internal void Rewind()
        {
            playing = false;
            time = 0;
        }
    }

    /// <summary>
    /// Legacy animation: clips with a length, added by the host, that play in game time.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public void AddClip(string name, float length)
        {
            states.Add(new AnimationState { name = name, length = length });
        }

        public int GetClipCount() => states.Count;

        public bool IsPlaying(string name) => this[name]?.playing == true;

        // Stops and rewinds the other clips; a clip already playing goes on.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states.Where(s => s != state))
            {
                other.Rewind();
            }
            state.playing = true;
            return true;
        }

        public void Stop()
        {
            states.ForEach(s => s.Rewind());
        }

        public IEnumerator GetEnumerator() => states.GetEnumerator();

        // A clip stops and rewinds at its end.
        internal void Advance(float step)
        {
            foreach (AnimationState state in states.Where(s => s.playing))
            {
                state.time += step;
                if (state.time >= state.length)
                {
                    state.Rewind();
                }
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
    }
}
