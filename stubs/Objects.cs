// A stand-in of the Unity engine, not the engine: objects, components, the frame loop and a plain
// physics of box overlaps and gravity. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // equality stays by reference; only == and != treat destroyed as null
    public class Object
    {
        public string name;
        internal bool _destroyed;

        public static void Destroy(Object aObject)
        {
            // Destruction here takes effect at once and leaves objects parented through
            // Transform.parent alive; Unity delays it to the end of the frame and destroys the
            // children too.
            aObject._destroyed = true;
            if (aObject is GameObject lObject)
            {
                lObject._components.ForEach(aComponent => aComponent._destroyed = true);
                Engine.objects.Remove(lObject);
            }
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object aLeft, Object aRight)
        {
            bool lLeftGone = aLeft is null || aLeft._destroyed;
            return lLeftGone ? aRight is null || aRight._destroyed : ReferenceEquals(aLeft, aRight);
        }

        public static bool operator !=(Object aLeft, Object aRight) => !(aLeft == aRight);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string aName)
        {
            name = aName;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T lComponent = new T { gameObject = this };
            _components.Add(lComponent);
            return lComponent;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public void SetActive(bool aValue) => activeSelf = aValue;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // A child's position follows its parent's.
    public class Transform : Component
    {
        /// <summary>
        /// Setting parent here keeps the local position, so the world position jumps with the new
        /// parent; Unity's parent setter keeps the world position instead.
        /// </summary>
        public Transform parent;
        public Vector2 localPosition;

        public Vector2 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool _awoken;
        internal bool _started;

        // Handlers are private methods, called by name.
        internal void Send(string aName, params object[] aArgs) => GetType().GetMethod(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, aArgs);
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1;
        public Vector2 velocity;
        private Vector2? _moveTo;

        public Vector2 position => transform.position;

        // The move happens at the next physics step.
        public void MovePosition(Vector2 aPosition) => _moveTo = aPosition;

        internal void Step(float aDelta)
        {
            if (_moveTo != null)
            {
                transform.position = _moveTo.Value;
                _moveTo = null;
            }
            else if (constraints != RigidbodyConstraints2D.FreezeAll)
            {
                velocity = velocity + new Vector2(0, -9.81f * gravityScale * aDelta);
                transform.position = transform.position + velocity * aDelta;
            }
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // A box of the given size around the position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class Collision2D
    {
    }

    // The host's side of the engine: the objects of the scene and one frame at a time.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();

        // Awake, then Start for new scripts; physics while time runs; then Update.
        public static void Frame()
        {
            List<MonoBehaviour> lScripts = All<MonoBehaviour>();
            foreach (MonoBehaviour lScript in lScripts.Where(aScript => !aScript._awoken))
            {
                lScript._awoken = true;
                lScript.Send("Awake");
            }
            foreach (MonoBehaviour lScript in lScripts.Where(aScript => aScript != null && !aScript._started))
            {
                lScript._started = true;
                lScript.Send("Start");
            }
            if (Time.timeScale > 0)
            {
                Physics();
            }
            foreach (MonoBehaviour lScript in lScripts.Where(aScript => aScript != null))
            {
                lScript.Send("Update");
            }
        }

        private static List<T> All<T>() => objects.Where(aObject => aObject.activeSelf).SelectMany(aObject => aObject._components.OfType<T>()).ToList();

        private static void Physics()
        {
            // Physics steps once per frame here, by fixedDeltaTime; Unity may run several fixed
            // steps in one frame, or none.
            All<Rigidbody2D>().ForEach(aBody => aBody.Step(Time.fixedDeltaTime));

            List<BoxCollider2D> lBoxes = All<BoxCollider2D>();
            HashSet<(Collider2D, Collider2D)> lTouching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < lBoxes.Count; i++)
            {
                for (int j = i + 1; j < lBoxes.Count; j++)
                {
                    // Any two overlapping boxes raise enter messages here, even with no
                    // Rigidbody2D on either, and solid boxes are never pushed apart; Unity needs a
                    // Rigidbody2D on at least one of them and separates solid colliders.
                    if (Overlap(lBoxes[i], lBoxes[j]) && lTouching.Add((lBoxes[i], lBoxes[j])) && !_touching.Contains((lBoxes[i], lBoxes[j])))
                    {
                        bool lTrigger = lBoxes[i].isTrigger || lBoxes[j].isTrigger;
                        Enter(lBoxes[i], lBoxes[j], lTrigger);
                        Enter(lBoxes[j], lBoxes[i], lTrigger);
                    }
                }
            }
            _touching = lTouching;
        }

        private static bool Overlap(BoxCollider2D aFirst, BoxCollider2D aSecond)
        {
            Vector2 lFirst = aFirst.transform.position;
            Vector2 lSecond = aSecond.transform.position;
            return System.Math.Abs(lFirst.x - lSecond.x) * 2 < aFirst.size.x + aSecond.size.x
                && System.Math.Abs(lFirst.y - lSecond.y) * 2 < aFirst.size.y + aSecond.size.y;
        }

        // Tells the scripts on the collider's object that the other one started to overlap it.
        private static void Enter(Collider2D aCollider, Collider2D aOther, bool aTrigger)
        {
            foreach (MonoBehaviour lScript in aCollider.gameObject._components.OfType<MonoBehaviour>().ToList())
            {
                if (aTrigger)
                {
                    lScript.Send("OnTriggerEnter2D", aOther);
                }
                else
                {
                    lScript.Send("OnCollisionEnter2D", new Collision2D());
                }
            }
        }
    }
}
