// Plays the engine's part for the game in src/: builds the menu and game scenes as the editor
// holds them, then turns typed lines into frames and clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
  static bool quit;

  static void Main ()
  {
    Register();
    Application.quitting += () => quit = true;
    SceneManager.LoadScene(0);
    string line;
    while (!quit && (line = Console.ReadLine()) != null)
    {
      Line(line);
      Screen();
    }
  }

  /// <summary>The build list: 0 the menu, 1 the game.</summary>
  public static void Register () => SceneManager.scenesInBuild = new Action[] { Menu, Game };

  /// <summary>`N KEY...` holds those keys for N frames; `click NAME` clicks that active button after one frame.</summary>
  public static void Line (string line)
  {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click")
    {
      Engine.Frame();
      var button = GameObject.Find(words[1])?.GetComponent<Button>();
      if (button == null)
        Console.WriteLine("no active button " + words[1]);
      else
        button.onClick.Invoke();
      return;
    }
    var keys = words.Skip(1).Select(word => Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key) ? key : (KeyCode?)null).ToArray();
    if (words.Length == 0 || !int.TryParse(words[0], out int frames) || keys.Contains(null))
    {
      Console.WriteLine("cannot read: " + line);
      return;
    }
    var held = keys.Select(key => key.Value).ToArray();
    for (int i = 0; i < frames; i++)
      Engine.Frame(held);
  }

  static void Screen ()
  {
    Console.WriteLine("[scene " + SceneManager.GetActiveScene().buildIndex + "]");
    foreach (var obj in SceneManager.GetActiveScene().objects.Where(o => o.activeSelf))
    {
      var label = obj.GetComponent<Text>();
      Console.WriteLine("  " + obj.name + " " + obj.transform.position + (label == null ? "" : " \"" + label.text + "\""));
    }
  }

  static GameObject Put (string name, float x = 0, float z = 0, float radius = 0, string tag = "Untagged")
  {
    var obj = new GameObject(name) { tag = tag };
    obj.transform.position = new Vector3(x, 0, z);
    if (radius > 0)
      obj.AddComponent<Collider>().radius = radius;
    return obj;
  }

  static void Menu ()
  {
    var main = Put("Main panel");
    var panel = Put("Options panel");
    var start = Put("Start").AddComponent<Button>();
    start.gameObject.AddComponent<Start_game>().start = start;
    var settings = Put("Graphics").AddComponent<Button>();
    settings.gameObject.AddComponent<graphics>().yourButton = settings;
    var quitButton = Put("Exit").AddComponent<Button>();
    quitButton.gameObject.AddComponent<exit>().Exit = quitButton;
    foreach (var (name, tag) in new[] { ("Options", "Hidden"), ("Back", "Hide") })
    {
      var button = Put(name, tag: tag).AddComponent<Button>();
      var options = button.gameObject.AddComponent<Options>();
      options.yourButton = button;
      options.cat = panel;
      options.cat2 = main;
    }
  }

  /// <summary>
  /// Three lanes along x, at z -10, 0 and 10, from the spawns at x 0 to the targets at x 30; the
  /// goal's range takes in all three targets, and a tower stands by each lane near its spawn, where
  /// enemies walk in their first second.
  /// </summary>
  static void Game ()
  {
    var playerA = Put("Player A", 8, -5, 0.5f, "Player");
    playerA.AddComponent<Rigidbody>();
    playerA.AddComponent<PlayerA>();
    var playerB = Put("Player B", 8, 5, 0.5f, "PlayerB");
    playerB.AddComponent<Rigidbody>();
    playerB.AddComponent<PlayerB>();
    var enemy = Put("Enemy", radius: 0.5f, tag: "Enemy");
    enemy.AddComponent<NavMeshAgent>();
    enemy.AddComponent<EnemyScript>();
    SceneManager.GetActiveScene().objects.Remove(enemy); // a prefab: an asset, not in the running scene
    var controller = Put("Controller").AddComponent<Controller>();
    controller.PLA = playerA;
    controller.PLB = playerB;
    controller.enemyPrefab = enemy;
    controller.Spawns = new GameObject[3];
    controller.Targets = new GameObject[3];
    for (int lane = 0; lane < 3; lane++)
    {
      float z = 10 * lane - 10;
      controller.Spawns[lane] = Put("Spawn " + lane, 0, z);
      controller.Targets[lane] = Put("Target " + lane, 30, z);
      var tower = Put("Tower " + lane, 2, z - 2, 4, "Tower").AddComponent<TowerScript>();
      tower.TextA = Label("Tower " + lane + " prompt A", "A: R arrow 10 gold, F laser 15 gold").gameObject;
      tower.TextB = Label("Tower " + lane + " prompt B", "B: K arrow 10 gold, L laser 15 gold").gameObject;
    }
    var goal = Put("Goal", 30, 0, 12).AddComponent<Trigger_Enemy>();
    goal.life = 30;
    var hud = Put("HUD").AddComponent<UIGame>();
    hud.PlayerA = playerA;
    hud.PlayerB = playerB;
    hud.te = goal;
    hud.Life = Label("Life", "");
    hud.GoldA = Label("Gold A", "");
    hud.GoldB = Label("Gold B", "");
  }

  static Text Label (string name, string text)
  {
    var label = Put(name).AddComponent<Text>();
    label.text = text;
    return label;
  }
}
