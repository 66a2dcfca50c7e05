/*
 * Drives two players' movement from the keyboard and spawns enemy waves on a clock. Each frame
 * Update zeroes both rigidbody velocities, applies WASD to player A and the arrow keys to player
 * B, then checks the timer. In every even second, one wave puts an enemy at each of the three
 * spawn points, each sent by NavMesh to the target with the same index. GotOnce limits this to one
 * wave per even second and is cleared in odd seconds. Round 1 runs four waves, round 2 runs four
 * more from second 20, and then spawning stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Controller : MonoBehaviour
{
  public GameObject PLA;
  public GameObject PLB;
  public GameObject enemyPrefab;
  public GameObject[] Targets;
  public GameObject[] Spawns;
  /// <summary>
  /// Units per second for both players.
  /// </summary>
  private float speed = 5f;
  private Rigidbody rbA;
  private Rigidbody rbB;
  /// <summary>
  /// One list per lane, where a lane is a spawn point and the target with the same index.
  /// </summary>
  public List<GameObject> Enemies = new List<GameObject>();
  public List<GameObject> Enemies2 = new List<GameObject>();
  public List<GameObject> Enemies3 = new List<GameObject>();
  private bool TimeIsUp;
  private int round = 1;
  private float timer;
  private NavMeshAgent agentEnemy;
  private bool GotOnce;
  private int CountWaves = 0;
  private bool theEnd = false;
  // Use this for initialization
  void Start()
  {
    rbA = PLA.GetComponent<Rigidbody>();
    rbB = PLB.GetComponent<Rigidbody>();
  }

  // Update is called once per frame
  void Update()
  {
    timer += Time.deltaTime;
    // Whole seconds modulo 60; only its parity gates spawning, while the start of round 2 reads
    // the raw timer.
    int seconds = (int)timer % 60;

    // Later keys overwrite earlier ones within a frame, so D wins over A and W over S; velocity is
    // reset first, so each player moves only while a key is held.
    rbA.velocity = Vector3.zero;
    rbB.velocity = Vector3.zero;
    if (Input.GetKey(KeyCode.S))
    {
      rbA.velocity = Vector3.left * speed;
    }
    if (Input.GetKey(KeyCode.W))
    {
      rbA.velocity = Vector3.right * speed;
    }
    if (Input.GetKey(KeyCode.A))
    {
      rbA.velocity = Vector3.forward * speed;
    }
    if (Input.GetKey(KeyCode.D))
    {
      rbA.velocity = Vector3.back * speed;
    }

    if (Input.GetKey(KeyCode.DownArrow))
    {
      rbB.velocity = Vector3.left * speed;
    }
    if (Input.GetKey(KeyCode.UpArrow))
    {
      rbB.velocity = Vector3.right * speed;
    }
    if (Input.GetKey(KeyCode.LeftArrow))
    {
      rbB.velocity = Vector3.forward * speed;
    }
    if (Input.GetKey(KeyCode.RightArrow))
    {
      rbB.velocity = Vector3.back * speed;
    }

    //TIMECHECK
    if (seconds % 2 == 0 && GotOnce == false && theEnd == false)
    {
      // Round 1 spawns at seconds 0, 2, 4 and 6. At second 8 CountWaves is 4, so the else branch
      // switches to round 2 without setting GotOnce.
      if (CountWaves < 4)
      {
        if (round == 1)
        {
          var Enemy = Instantiate(enemyPrefab, Spawns[0].transform.position, Quaternion.identity);
          agentEnemy = Enemy.GetComponent<NavMeshAgent>();
          agentEnemy.SetDestination(Targets[0].transform.position);
          Enemies.Add(Enemy);

          var Enemy2 = Instantiate(enemyPrefab, Spawns[1].transform.position, Quaternion.identity);
          agentEnemy = Enemy2.GetComponent<NavMeshAgent>();
          agentEnemy.SetDestination(Targets[1].transform.position);
          Enemies2.Add(Enemy2);

          var Enemy3 = Instantiate(enemyPrefab, Spawns[2].transform.position, Quaternion.identity);
          agentEnemy = Enemy3.GetComponent<NavMeshAgent>();
          agentEnemy.SetDestination(Targets[2].transform.position);
          Enemies3.Add(Enemy3);
          GotOnce = true;
          CountWaves++;
        }
        else if(round == 2){
          // Round 2 waits until the whole timer reads 20. TimeIsUp then stays true, so waves
          // follow at 20, 22, 24 and 26.
          if((int)timer == 20)
          {
            TimeIsUp = true;
            Debug.Log("timeisup");
          }
          if(TimeIsUp)
          {
            var Enemy = Instantiate(enemyPrefab, Spawns[0].transform.position, Quaternion.identity);
            agentEnemy = Enemy.GetComponent<NavMeshAgent>();
            agentEnemy.SetDestination(Targets[0].transform.position);
            Enemies.Add(Enemy);

            var Enemy2 = Instantiate(enemyPrefab, Spawns[1].transform.position, Quaternion.identity);
            agentEnemy = Enemy2.GetComponent<NavMeshAgent>();
            agentEnemy.SetDestination(Targets[1].transform.position);
            Enemies2.Add(Enemy2);

            var Enemy3 = Instantiate(enemyPrefab, Spawns[2].transform.position, Quaternion.identity);
            agentEnemy = Enemy3.GetComponent<NavMeshAgent>();
            agentEnemy.SetDestination(Targets[2].transform.position);
            Enemies3.Add(Enemy3);
            CountWaves++;
            GotOnce = true;
          }
          // The fourth round 2 wave ends all spawning for the rest of the scene.
          if(CountWaves >= 4)
            theEnd = true;

        }
      }
      else if(CountWaves >= 4){
        CountWaves = 0;
        round = 2;
        Debug.Log("R2");
      }
    }
    // Clearing in odd seconds re-arms spawning for the next even second.
    if (seconds % 2 != 0)
    {
      GotOnce = false;
    }
    //TimeCheck
  }

}
