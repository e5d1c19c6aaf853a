// A plain stand-in for Unity, written from the calls in src/: Unity is a whole engine that no
// registry serves, so this only lets the game's own scripts run. Here: logging, maths, colours,
// the window, JSON and the memory figures.
using System;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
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
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    /// <summary>
    /// The window: SetResolution keeps its size.
    /// </summary>
    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>
    /// Public fields to and from JSON, handed on to System.Text.Json.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.Profiling
{
    /// <summary>
    /// Memory figures taken from the .NET garbage collector.
    /// </summary>
    public static class Profiler
    {
        /// <summary>
        /// The heap as the last collection left it, and never less than what is in use (before the
        /// first collection the GC reports no heap).
        /// </summary>
        public static long GetMonoHeapSizeLong() => Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GC.GetTotalMemory(false));

        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);

        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalAllocatedBytes();
    }
}
