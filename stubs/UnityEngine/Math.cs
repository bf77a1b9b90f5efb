// Stand-in for the Unity engine's value types: Vector2, Vector3 and Color.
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

        public override string ToString() => $"({x:0.00}, {y:0.00})";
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // The vectors are directions: the direction turns by t of the angle between them, the
        // length goes linearly from one length to the other.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lengthA = a.magnitude, lengthB = b.magnitude;
            if (lengthA < 1e-5f || lengthB < 1e-5f)
                return a + (b - a) * t;
            float length = lengthA + (lengthB - lengthA) * t;
            Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
            double cos = Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1.0, 1.0);
            if (cos > 0.99999)
                return a + (b - a) * t;
            if (cos < -0.99999)
            {
                // Opposite directions: turn through a direction at right angles to the first.
                Vector3 side = Math.Abs(from.z) < 0.9f ? new Vector3(-from.y, from.x, 0) : new Vector3(0, -from.z, from.y);
                to = side * (1 / side.magnitude);
                cos = 0;
                t *= 2;
                if (t > 1)
                {
                    from = to;
                    to = b * (1 / lengthB);
                    t -= 1;
                }
            }
            double angle = Math.Acos(cos), sin = Math.Sin(angle);
            Vector3 direction = from * (float)(Math.Sin((1 - t) * angle) / sin) + to * (float)(Math.Sin(t * angle) / sin);
            return direction * length;
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }
}
