// Stand-in for the Unity engine's objects and components, written from the calls in src/: a
// GameObject joins the loaded scene and holds components found by type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
  public class GameObject
  {
    public string name;
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();

    public GameObject (string name)
    {
      this.name = name;
      SceneManager.GetActiveScene().objects.Add(this);
    }

    public void SetActive (bool value) => activeSelf = value;

    public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T> () where T : Component, new()
    {
      var component = new T { gameObject = this };
      components.Add(component);
      return component;
    }

    /// <summary>The active object of that name in the loaded scene, or null.</summary>
    public static GameObject Find (string name) =>
      SceneManager.GetActiveScene().objects.FirstOrDefault(o => o.activeSelf && o.name == name);
  }

  public class Transform
  {
    public Vector3 position;
  }

  public class Component
  {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T> () => gameObject.GetComponent<T>();

    /// <summary>A new component of this type holding this one's public fields, as the inspector sets them.</summary>
    internal Component Copy ()
    {
      var copy = (Component)Activator.CreateInstance(GetType());
      foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        field.SetValue(copy, field.GetValue(this));
      return copy;
    }

    /// <summary>The physics step of this component, once a frame.</summary>
    internal virtual void Move () { }
  }

  public class MonoBehaviour : Component
  {
    internal bool started;

    /// <summary>A copy of the object, with its components' field values, put into the loaded scene.</summary>
    public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
    {
      var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
      copy.transform.position = position;
      foreach (var component in original.components)
      {
        var clone = component.Copy();
        clone.gameObject = copy;
        copy.components.Add(clone);
      }
      return copy;
    }

    public static void Destroy (GameObject obj) => SceneManager.GetActiveScene().objects.Remove(obj);
  }

  public class Rigidbody : Component
  {
    public Vector3 velocity;

    internal override void Move () => transform.position += velocity * Time.deltaTime;
  }

  /// <summary>A sphere: two colliders touch when their centres are closer than their two radii.</summary>
  public class Collider : Component
  {
    public float radius;
  }
}
