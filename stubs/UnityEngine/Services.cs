// Stand-in for the Unity engine (UnityEngine): its values and services. Time follows EngineHost's
// frames, PlayerPrefs is kept in memory, touches are the host's, GUI draws nothing, and Social is a
// sign-in stand-in that is signed out unless a test signs it in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// A zero vector comes back unchanged, as in Unity. Unity also returns zero for lengths
        /// below a tiny epsilon, but this stub normalizes any length above zero.
        /// </summary>
        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
            }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        /// <summary>
        /// The generator starts from seed 0, so runs repeat exactly unless InitState reseeds it.
        /// Unity seeds its generator differently on each launch.
        /// </summary>
        private static System.Random _random = new System.Random(0);

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return Math.Min(max, min + (float)_random.NextDouble() * (max - min));
        }

        /// <summary>
        /// The max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            _values[key] = value;
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName { get; internal set; }
        public static string openedURL { get; internal set; }

        /// <summary>
        /// This stub only records the URL and prints it, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            EngineHost.LoadLevel(name);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// The screen size is fixed at 1280 by 720 here, whereas Unity reports the real display's
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public struct Touch
    {
        /// <summary>
        /// Pixels from the bottom left of the screen.
        /// </summary>
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
    }

    public static class GUI
    {
        /// <summary>
        /// What this frame's OnGUI drew, for the host to read.
        /// </summary>
        public static readonly List<Texture2D> Drawn = new List<Texture2D>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            Drawn.Add(image);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        /// <summary>
        /// Each score and achievement progress reported, by its id.
        /// </summary>
        public static readonly List<KeyValuePair<string, double>> Reported = new List<KeyValuePair<string, double>>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Reported.Add(new KeyValuePair<string, double>(board, score));
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reported.Add(new KeyValuePair<string, double>(achievementID, progress));
            callback(localUser.authenticated);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated;
    }
}
