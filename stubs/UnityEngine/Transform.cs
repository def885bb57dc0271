// Stand-in for Unity's Transform, RectTransform and math types (Vector2, Vector3, Quaternion, Color,
// RectOffset): not Unity, only what src/ calls. A position is its parent's position plus its local
// position; rotations are kept as Euler angles, of which the game uses z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent => parentField;

        public Vector3 position
        {
            // Only parent positions add up here; Unity also applies the parents' rotation and
            // scale to the local position.
            get => parentField is null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField is null ? value : value - parentField.position;
        }

        /// <summary>The object's up axis in the world: (0, 1) turned by its and its parents' z angles.</summary>
        public Vector3 up
        {
            get
            {
                double radians = Angle * Math.PI / 180.0;
                // The result uses only the z angles of this transform and its parents; Unity
                // rotates the axis by the full rotation.
                return new Vector3((float)-Math.Sin(radians), (float)Math.Cos(radians), 0f);
            }
        }

        private float Angle => localRotation.eulerAngles.z + (parentField is null ? 0f : parentField.Angle);

        public int childCount => children.Count;

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            Link(parent);
            if (worldPositionStays) position = world;
            gameObject.Wake();
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a child by name, or a descendant by a path such as "GoldPanel/gold_text".</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found is null) return null;
            }
            return found;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
        }

        internal void Link(Transform parent)
        {
            parentField?.children.Remove(this);
            parentField = parent;
            parent?.children.Add(this);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => default;

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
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

        public static Vector3 zero => default;
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>A rotation kept as its Euler angles.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// Angles are kept as set, so -90 reads back as -90, whereas Unity's eulerAngles gives
        /// angles in 0 to 360, so -90 reads as 270.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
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

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public class RectOffset
    {
        public int top;
        public int bottom;
    }
}
