// Stand-in for Unity's vector and rotation maths (UnityEngine.Vector3, Quaternion): Unity's
// left-handed axes, Euler angles applied in Unity's order (z, then x, then y).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        const float Aste = (float)(Math.PI / 180);

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion qx = new Quaternion((float)Math.Sin(x * Aste / 2), 0, 0, (float)Math.Cos(x * Aste / 2));
            Quaternion qy = new Quaternion(0, (float)Math.Sin(y * Aste / 2), 0, (float)Math.Cos(y * Aste / 2));
            Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(z * Aste / 2), (float)Math.Cos(z * Aste / 2));
            return qy * qx * qz;
        }
        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
                return new Vector3(Kulma(Math.Asin(Math.Clamp(-m12, -1, 1))), Kulma(Math.Atan2(m02, m22)), Kulma(Math.Atan2(m10, m11)));
            }
        }
        static float Kulma(double radiaanit) { float a = (float)(radiaanit / Aste); return a < 0 ? a + 360 : a; }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
        public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 1 - 1e-6f; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        static Quaternion Normalisoi(Quaternion q)
        {
            float m = (float)Math.Sqrt(Dot(q, q));
            if (m < 1e-6f) return identity;
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float s = Dot(a, b) < 0 ? -1 : 1;
            return Normalisoi(new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t));
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float d = Math.Min(Math.Abs(Dot(from, to)), 1);
            float kulma = (float)(Math.Acos(d) * 2 / Aste);
            if (kulma < 1e-3f) return to;
            float t = Math.Min(1, maxDegreesDelta / kulma);
            if (Dot(from, to) < 0) to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
            double puoli = Math.Acos(d), sa = Math.Sin(puoli);
            float wa = (float)(Math.Sin((1 - t) * puoli) / sa), wb = (float)(Math.Sin(t * puoli) / sa);
            return new Quaternion(from.x * wa + to.x * wb, from.y * wa + to.y * wb, from.z * wa + to.z * wb, from.w * wa + to.w * wb);
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward vector gives the identity rotation here with no message, unlike
            // Unity, which also logs that the look rotation viewing vector is zero.
            if (forward.sqrMagnitude < 1e-10f) return identity;
            Vector3 vz = forward.normalized, vx = Vector3.Cross(upwards, vz).normalized;
            if (vx.sqrMagnitude < 1e-10f) vx = Vector3.Cross(Vector3.right, vz).normalized;
            Vector3 vy = Vector3.Cross(vz, vx);
            float jalki = vx.x + vy.y + vz.z;
            if (jalki > 0)
            {
                float s = (float)Math.Sqrt(jalki + 1) * 2;
                return new Quaternion((vy.z - vz.y) / s, (vz.x - vx.z) / s, (vx.y - vy.x) / s, s / 4);
            }
            if (vx.x > vy.y && vx.x > vz.z)
            {
                float s = (float)Math.Sqrt(1 + vx.x - vy.y - vz.z) * 2;
                return new Quaternion(s / 4, (vy.x + vx.y) / s, (vz.x + vx.z) / s, (vy.z - vz.y) / s);
            }
            if (vy.y > vz.z)
            {
                float s = (float)Math.Sqrt(1 + vy.y - vx.x - vz.z) * 2;
                return new Quaternion((vy.x + vx.y) / s, s / 4, (vz.y + vy.z) / s, (vz.x - vx.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + vz.z - vx.x - vy.y) * 2;
            return new Quaternion((vz.x + vx.z) / s2, (vz.y + vy.z) / s2, s2 / 4, (vx.y - vy.x) / s2);
        }
    }
}
