// Stand-in for the Unity engine's Vector3 and Quaternion, with only what src/ and the physics
// stand-in use.
using System;
using System.Globalization;

namespace UnityEngine
{
  public struct Vector3
  {
    public float x, y, z;

    public Vector3 (float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString () =>
      string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
  }

  public struct Quaternion
  {
    /// <summary>
    /// Unity's Quaternion.identity is (0, 0, 0, 1), but this stub's Quaternion holds no components,
    /// so identity carries no rotation.
    /// </summary>
    public static Quaternion identity => new Quaternion();
  }
}
