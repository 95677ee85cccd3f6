// Stand-in for Unity's engine: only the members that the project calls.
using System;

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

        public override string ToString() => $"({x}, {y})";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
