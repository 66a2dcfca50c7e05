/*
 * Drives the game through Program.Line, as typed input would, and checks scenes, positions, gold,
 * tower state and console output. Each test loads its own scene first, since LoadScene replaces
 * every object, and counts frames of the stub's fixed 0.1 seconds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so every test sits in this one class and they run one at a time.
public class GameTests
{
  readonly StringWriter log = new StringWriter();

  /// <summary>
  /// xUnit builds a new instance for each test, so each test's log starts empty; Register must run
  /// before any LoadScene, which indexes the build list.
  /// </summary>
  public GameTests ()
  {
    Console.SetOut(log);
    Program.Register();
  }

  /// <summary>
  /// Throws when no active object has that name, since GameObject.Find then gives null.
  /// </summary>
  static T Find<T> (string name) => GameObject.Find(name).GetComponent<T>();

  static bool InScene (GameObject obj) => SceneManager.GetActiveScene().objects.Contains(obj);

  [Fact]
  public void StartLoadsTheGame ()
  {
    SceneManager.LoadScene(0);
    Program.Line("click Start");
    Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
  }

  [Fact]
  public void OptionsAndBackSwapThePanels ()
  {
    SceneManager.LoadScene(0);
    var main = GameObject.Find("Main panel");
    var panel = GameObject.Find("Options panel");
    Program.Line("click Options");
    Assert.Equal((true, false), (panel.activeSelf, main.activeSelf));
    Program.Line("click Back");
    Assert.Equal((false, true), (panel.activeSelf, main.activeSelf));
  }

  [Fact]
  public void GraphicsLogsItsClick ()
  {
    SceneManager.LoadScene(0);
    Program.Line("click Graphics");
    Assert.Equal("You have clicked the button!", log.ToString().Trim());
  }

  [Fact]
  public void ExitLogsAndQuits ()
  {
    bool quit = false;
    Application.quitting += () => quit = true;
    SceneManager.LoadScene(0);
    Program.Line("click Exit");
    Assert.Equal("exit", log.ToString().Trim());
    Assert.True(quit);
  }

  [Fact]
  public void KeysMoveThePlayersOnlyWhileHeld ()
  {
    SceneManager.LoadScene(1);
    var a = GameObject.Find("Player A").transform;
    var b = GameObject.Find("Player B").transform;
    foreach (var (keys, player, position) in new[] {
      ("W", a, "(13.0, 0.0, -5.0)"), ("A", a, "(13.0, 0.0, 0.0)"), ("S", a, "(8.0, 0.0, 0.0)"), ("D", a, "(8.0, 0.0, -5.0)"),
      ("UpArrow", b, "(13.0, 0.0, 5.0)"), ("LeftArrow", b, "(13.0, 0.0, 10.0)"), ("DownArrow", b, "(8.0, 0.0, 10.0)"), ("RightArrow", b, "(8.0, 0.0, 5.0)") })
    {
      // Ten frames with the key held, then ten with none, so the check also shows that the player
      // stops on release. Each case starts where the last ended: W takes A from (8, -5) to (13,
      // -5).
      Program.Line("10 " + keys);
      Program.Line("10");
      Assert.Equal(position, player.position.ToString());
    }
  }

  [Fact]
  public void WavesSpawnOneEnemyALaneTwelveInRoundOneAndTwelveFromTwentySeconds ()
  {
    SceneManager.LoadScene(1);
    var controller = Find<Controller>("Controller");
    var lanes = new[] { controller.Enemies, controller.Enemies2, controller.Enemies3 };
    Program.Line("10");
    // After 10 frames, each lane's single enemy sits at x 3.5 on its target's z. That is ten moves
    // at the stub agent's default speed of 3.5 for 0.1 seconds each.
    for (int lane = 0; lane < 3; lane++)
      Assert.Equal(new Vector3(3.5f, 0, controller.Targets[lane].transform.position.z).ToString(), lanes[lane].Single().transform.position.ToString());
    // The frames add up, so the checks fall at 2.1, 7, 19, 29 and 59 seconds: two enemies per lane
    // by 2.1 s, four through 19 s, and eight from 29 s on.
    foreach (var (frames, count) in new[] { (11, 2), (49, 4), (120, 4), (100, 8), (300, 8) })
    {
      Program.Line(frames.ToString());
      Assert.All(lanes, lane => Assert.Equal(count, lane.Count));
    }
  }

  [Fact]
  public void PlayersBuyTowersWithTheirOwnKeysAndGold ()
  {
    SceneManager.LoadScene(1);
    var a = Find<PlayerA>("Player A");
    var b = Find<PlayerB>("Player B");
    var towerA = Find<TowerScript>("Tower 1");
    var towerB = Find<TowerScript>("Tower 2");
    // One frame lets every script run Start and Update before the prompt is checked.
    Program.Line("1");
    Assert.False(towerA.TextA.activeSelf);
    // S and DownArrow each move a player 5 back in x, to (3, -5) and (3, 5). That leaves each
    // about 3.2 from tower 1 at (2, -2) or tower 2 at (2, 8), inside the 4 plus 0.5 reach.
    Program.Line("10 S");
    Program.Line("10 DownArrow");
    Assert.True(towerA.TextA.activeSelf && towerB.TextB.activeSelf);
    Program.Line("1 R");
    Assert.Equal((15, 10, true, true), (a.GoldA, towerA.Dmg, towerA.CanJoin, towerA.IsItArrowTower));
    Program.Line("1 F");
    Assert.Equal((0, 3, false), (a.GoldA, towerA.Dmg, towerA.IsItArrowTower));
    Program.Line("1 K");
    Assert.Equal((15, 10, true, true), (b.GoldB, towerB.Dmg, towerB.CanJoin, towerB.IsItArrowTower));
    Program.Line("1 L");
    Assert.Equal((0, 3, false), (b.GoldB, towerB.Dmg, towerB.IsItArrowTower));
    // A frame with nothing held comes first, since L was held in the frame before and GetKeyDown
    // counts only a key not held in the previous frame.
    Program.Line("1");
    Program.Line("1 F L");
    // Two messages split the log into three pieces.
    Assert.Equal(2, log.ToString().Split("Not enough gold ").Length - 1);
    Assert.Equal((0, 3, false, 0, 3, false), (a.GoldA, towerA.Dmg, towerA.IsItArrowTower, b.GoldB, towerB.Dmg, towerB.IsItArrowTower));
    Program.Line("10 W");
    Assert.False(towerA.TextA.activeSelf);
  }

  [Fact]
  public void OnlyABoughtTowerDamagesTheEnemiesInItsRange ()
  {
    SceneManager.LoadScene(1);
    var controller = Find<Controller>("Controller");
    Program.Line("10 S");
    Program.Line("1 R");
    for (int i = 0; i < 30 && controller.Enemies2.Count < 2; i++)
      Program.Line("1");
    var hit = controller.Enemies2[1].GetComponent<EnemyScript>();
    Assert.Equal(20, hit.Life);
    Program.Line("10");
    Assert.Equal(20, hit.Life);
    Assert.Equal(30, controller.Enemies[1].GetComponent<EnemyScript>().Life);
  }

  [Fact]
  public void AnEnemyAtTheGoalIsRemovedAndCostsOneLife ()
  {
    SceneManager.LoadScene(1);
    var controller = Find<Controller>("Controller");
    // Sixty frames is six seconds. The middle lane's first enemy needs x past 17.5 to come within
    // the goal's 12 plus 0.5, while an outer one, 10 off in z, needs x past 22.5.
    Program.Line("60");
    Assert.Equal(29, Find<Trigger_Enemy>("Goal").life);
    Assert.False(InScene(controller.Enemies2[0]));
    Assert.True(InScene(controller.Enemies[0]));
  }

  [Fact]
  public void TheHudShowsLifeAndGoldAndGoesBackToTheMenuWhenLifeIsGone ()
  {
    SceneManager.LoadScene(1);
    Program.Line("10 S");
    Program.Line("1 F");
    Program.Line("1");
    // "Gold A : 10" is A's 25 less the 15-gold laser; B bought nothing.
    Assert.Equal(("30/30", "Gold A : 10", "Gold B : 25"), (Find<Text>("Life").text, Find<Text>("Gold A").text, Find<Text>("Gold B").text));
    // The middle lane's enemy takes life to 1, then the two outer lanes' enemies arrive together.
    Find<Trigger_Enemy>("Goal").life = 2;
    Program.Line("50");
    Assert.Equal("1/30", Find<Text>("Life").text);
    Program.Line("10");
    Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
  }
}
