// Stand-in for the Unity engine's navigation, UI, event and scene namespaces, written from the
// calls in src/.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.AI
{
  /// <summary>Walks straight to the point given to SetDestination.</summary>
  public class NavMeshAgent : Component
  {
    public float speed = 3.5f;
    bool hasPath;
    Vector3 destination;

    public bool SetDestination (Vector3 target)
    {
      destination = target;
      return hasPath = true;
    }

    internal override void Move ()
    {
      if (!hasPath)
        return;
      var way = destination - transform.position;
      float step = speed * Time.deltaTime;
      transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
    }
  }
}

namespace UnityEngine.Events
{
  public class UnityEvent
  {
    Action listeners;

    public void AddListener (Action call) => listeners += call;

    public void Invoke () => listeners?.Invoke();
  }
}

namespace UnityEngine.UI
{
  public class Button : Component
  {
    public UnityEvent onClick = new UnityEvent();
  }

  public class Text : Component
  {
    public string text;
  }
}

namespace UnityEngine.SceneManagement
{
  public class Scene
  {
    public int buildIndex;
    public List<GameObject> objects = new List<GameObject>();
  }

  public static class SceneManager
  {
    /// <summary>The build list, set by the host: each entry builds that scene.</summary>
    public static Action[] scenesInBuild;
    static Scene active = new Scene();

    public static Scene GetActiveScene () => active;

    /// <summary>Replaces the loaded scene's objects with a fresh scene of that build index.</summary>
    public static void LoadScene (int sceneBuildIndex)
    {
      active = new Scene { buildIndex = sceneBuildIndex };
      scenesInBuild[sceneBuildIndex]();
    }
  }
}
