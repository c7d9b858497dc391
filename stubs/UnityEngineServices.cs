// Stand-in for the Unity engine's services, assets and built-in components that the game calls: time,
// prefs, logging, input, social, resources, sound, animators and particles. What a player would see
// or hear is printed, a line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    /// <summary>
    /// Kept in memory; with a file set by the host, Save writes one key=value a line (strings
    /// quoted, floats with a point) and the host loads it at the start.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string filePath;

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out var v) && (v is float || v is int) ? Convert.ToSingle(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }

        /// <summary>
        /// Writes only once Load has set a file path; otherwise the values live in memory alone.
        /// Unity's Save writes to the platform's own storage instead.
        /// </summary>
        public static void Save()
        {
            if (filePath != null)
            {
                File.WriteAllLines(filePath, values.Select(p => p.Key + "=" + (p.Value is string s ? "\"" + s + "\""
                    : p.Value is float f ? f.ToString("0.0######", CultureInfo.InvariantCulture) : p.Value.ToString())));
            }
        }

        public static void Load(string path)
        {
            filePath = path;
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                int split = line.IndexOf('=');
                string key = line.Substring(0, Math.Max(split, 0)), text = line.Substring(split + 1);
                if (split <= 0)
                {
                    continue;
                }
                if (text.StartsWith("\""))
                {
                    values[key] = text.Trim('"');
                }
                else if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                {
                    values[key] = i;
                }
                else if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
                {
                    values[key] = f;
                }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log " + message); }
        public static void LogWarning(object message) { Engine.Print("warning " + message); }
        public static void LogError(object message) { Engine.Print("error " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// Always true in this stub, whereas Unity gives false when the editor is not in play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// A fixed value here, where Unity reports the identifier set in the player settings.
        /// </summary>
        public static string bundleIdentifier { get { return "com.example.datinggame"; } }

        public static void OpenURL(string url)
        {
            Engine.Print("open url " + url);
        }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public enum KeyCode
    {
        Alpha1,
        Alpha2
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    /// <summary>
    /// No game service is signed in here: the achievements UI and each report are printed, and a
    /// report's callback hears it was not delivered.
    /// </summary>
    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Engine.Print("achievements UI");
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Print("achievement " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
            callback(false);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// Text assets come from the Resources folder beside the program.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Only files in the Resources folder are read, each as a TextAsset matched by any
        /// extension, so asking for another type such as Sprite gives null here, unlike Unity,
        /// which loads any asset type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }

        /// <summary>
        /// Empty body in this stub; Unity unloads assets that are no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        private bool playing;

        public void Play()
        {
            playing = true;
            Engine.Print("audio " + name + " play " + clip + (loop ? " looped" : ""));
        }

        public void Stop()
        {
            if (playing)
            {
                Engine.Print("audio " + name + " stop");
            }
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Engine.Print("audio " + name + " one shot " + oneShot);
        }
    }

    public class SpriteRenderer : Component
    {
        private string layer = "Default";

        public string sortingLayerName
        {
            get { return layer; }
            set
            {
                layer = value;
                Engine.Print("sorting layer " + name + " " + value);
            }
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) { Engine.Print("animator " + name + " trigger " + trigger); }
        public void SetBool(string parameter, bool value) { Engine.Print("animator " + name + " bool " + parameter + " " + value); }
        public void Play(string state) { Engine.Print("animator " + name + " play " + state); }
    }

    /// <summary>
    /// Play emits the emission rate's number of particles at the system's position; each lives one
    /// second, and the system plays while any lives.
    /// </summary>
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
            public float lifetime;
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public float rate { get { return system.emissionRate; } set { system.emissionRate = value; } }
        }

        private float emissionRate = 10f;
        [NonSerialized] private List<Particle> particles = new List<Particle>();

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public bool isPlaying { get { return particles.Count > 0; } }

        /// <summary>
        /// Emits the whole rate at once as a burst, truncated to an integer (a rate of 2.5 gives 2
        /// particles), each living one second. Unity instead emits about rate particles per second
        /// over the system's duration.
        /// </summary>
        public void Play()
        {
            Engine.Print("particles " + name + " play " + emissionRate);
            for (int i = 0; i < (int)emissionRate; i++)
            {
                particles.Add(new Particle { position = transform.position, lifetime = 1f });
            }
        }

        public int GetParticles(Particle[] buffer)
        {
            int count = Math.Min(buffer.Length, particles.Count);
            particles.CopyTo(0, buffer, 0, count);
            return count;
        }

        public void SetParticles(Particle[] buffer, int size)
        {
            particles = buffer.Take(size).ToList();
        }

        internal override void EngineUpdate()
        {
            particles = particles.Select(p => new Particle { position = p.position, lifetime = p.lifetime - Time.deltaTime })
                .Where(p => p.lifetime > 0f).ToList();
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        German,
        Italian,
        Japanese,
        Portuguese,
        Russian,
        Spanish
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
    }
}
