// Stand-in for the Unity engine (UnityEngine.Vector2): not Unity's code, only what the game calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override bool Equals(object other) { return other is Vector2 v && x == v.x && y == v.y; }

        public override int GetHashCode() { return HashCode.Combine(x, y); }

        public override string ToString() { return ((Vector3)this).ToString(); }
    }
}
