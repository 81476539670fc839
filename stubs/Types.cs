// A stand-in of the Unity engine, not the engine: values, assets, input, time, sound and scenes.
// Sounds and logs are printed; nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float aX, float aY)
        {
            x = aX;
            y = aY;
        }

        public static Vector2 operator +(Vector2 aLeft, Vector2 aRight) => new Vector2(aLeft.x + aRight.x, aLeft.y + aRight.y);

        public static Vector2 operator -(Vector2 aLeft, Vector2 aRight) => new Vector2(aLeft.x - aRight.x, aLeft.y - aRight.y);

        public static Vector2 operator *(Vector2 aVector, float aFactor) => new Vector2(aVector.x * aFactor, aVector.y * aFactor);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float aR, float aG, float aB, float aA)
        {
            r = aR;
            g = aG;
            b = aB;
            a = aA;
        }

        public static Color black => new Color(0, 0, 0, 1);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Color32
    {
        private readonly Color _color;

        public Color32(byte aR, byte aG, byte aB, byte aA) => _color = new Color(aR / 255f, aG / 255f, aB / 255f, aA / 255f);

        public static implicit operator Color(Color32 aColor) => aColor._color;
    }

    // Art is a placeholder: an asset is only its name.
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip aClip) => Console.WriteLine("sound: " + aClip.name);
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        // The maximum is excluded.
        public static int Range(int aMin, int aMax) => _random.Next(aMin, aMax);
    }

    // The host sets the values of axes and buttons; a button is held while its value is not 0.
    public static class Input
    {
        public static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetAxis(string aName) => values.TryGetValue(aName, out float lValue) ? lValue : 0;

        public static bool GetButton(string aName) => GetAxis(aName) != 0;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object aMessage) => Console.WriteLine(aMessage);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();

        // The host registers a builder for each scene.
        public static void Register(string aName, Action aBuild) => _scenes[aName] = aBuild;

        // Destroys the current objects and builds the named scene.
        public static void LoadScene(string aName)
        {
            Array.ForEach(Engine.objects.ToArray(), Object.Destroy);
            _scenes[aName]();
        }
    }
}
