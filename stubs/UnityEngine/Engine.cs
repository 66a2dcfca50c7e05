// Stand-in for the Unity engine's frame loop, input, time and physics: the host (example/) calls
// Engine.Frame with the keys held in each frame. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
  public static class Engine
  {
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    /// <summary>
    /// One frame: input, Start before each script's first Update, Update, then one physics step:
    /// FixedUpdate, the moves and the trigger messages.
    /// </summary>
    public static void Frame (params KeyCode[] held)
    {
      Input.Hold(held);
      foreach (var script in Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
      {
        if (!script.started && Live(script.gameObject))
        {
          script.started = true;
          Send(script, "Start");
        }
        if (Live(script.gameObject))
          Send(script, "Update");
      }
      foreach (var script in Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
        Send(script, "FixedUpdate");
      foreach (var component in Live().SelectMany(o => o.components).ToList())
        component.Move();
      var colliders = Live().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
      var now = new HashSet<(Collider, Collider)>();
      for (int i = 0; i < colliders.Count; i++)
        for (int j = i + 1; j < colliders.Count; j++)
          if ((colliders[i].transform.position - colliders[j].transform.position).magnitude < colliders[i].radius + colliders[j].radius)
            now.Add((colliders[i], colliders[j]));
      foreach (var (a, b) in now)
        Touch(a, b, "OnTriggerStay");
      foreach (var (a, b) in touching.Except(now))
        Touch(a, b, "OnTriggerExit");
      touching = now;
    }

    static IEnumerable<GameObject> Live () => SceneManager.GetActiveScene().objects.Where(o => o.activeSelf);

    static bool Live (GameObject obj) => obj.activeSelf && SceneManager.GetActiveScene().objects.Contains(obj);

    static void Touch (Collider a, Collider b, string message)
    {
      foreach (var (receiver, other) in new[] { (a, b), (b, a) })
        foreach (var script in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
          if (Live(a.gameObject) && Live(b.gameObject))
            Send(script, message, other);
    }

    /// <summary>Calls the message on the script, private or not, as the engine sends it.</summary>
    static void Send (MonoBehaviour script, string message, params object[] args) =>
      script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
  }

  public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, R, F, K, L }

  public static class Input
  {
    static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

    internal static void Hold (KeyCode[] keys)
    {
      before = now;
      now = new HashSet<KeyCode>(keys);
    }

    public static bool GetKey (KeyCode key) => now.Contains(key);

    public static bool GetKeyDown (KeyCode key) => now.Contains(key) && !before.Contains(key);
  }

  public static class Time
  {
    public static float deltaTime => 0.1f;
  }

  public static class Debug
  {
    public static void Log (object message) => Console.WriteLine(message);
  }

  public static class Application
  {
    public static event Action quitting;

    public static void Quit () => quitting?.Invoke();
  }

  public static class Gizmos
  {
    /// <summary>Only the editor draws gizmos; this stand-in draws nothing.</summary>
    public static void DrawWireSphere (Vector3 center, float radius) { }
  }
}
