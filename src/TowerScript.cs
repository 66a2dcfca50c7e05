/*
 * Lets a player standing in a tower's trigger buy it as an arrow tower (10 gold, damage 10) or a
 * laser tower (15 gold, damage 3). A purchase sets the Dmg, CanJoin and IsItArrowTower fields that
 * EnemyScript reads. Player A, tagged Player, buys with R or F from PlayerA gold; player B, tagged
 * PlayerB, buys with K or L from PlayerB gold. Each player's prompt text shows while that player
 * is inside.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerScript : MonoBehaviour {
  public GameObject myPrefab;
  public int Dmg;
  public bool CanJoin;
  public GameObject TextA;
  public GameObject TextB;
  public bool IsItArrowTower;
  private List<GameObject> ArrowTowers = new List<GameObject>();
  /// <summary>
  /// Set on the first R press by player A, even if gold was short, so R does nothing on this tower
  /// afterwards.
  /// </summary>
  private bool PressedOnce;
  // F, K and L presses are read each frame and kept for the next physics step, which may come a
  // frame later or several times in one frame.
  private bool pressF, pressK, pressL, buyF, buyK, buyL;
  // Use this for initialization
  void Start () {
    TextA.SetActive(false);
    TextB.SetActive(false);
  }
  void Update () {
    pressF |= Input.GetKeyDown(KeyCode.F);
    pressK |= Input.GetKeyDown(KeyCode.K);
    pressL |= Input.GetKeyDown(KeyCode.L);
  }
  void FixedUpdate () {
    // Each buy flag is true for one physics step per press; a press made while no player is inside
    // is lost.
    buyF = pressF;
    buyK = pressK;
    buyL = pressL;
    pressF = pressK = pressL = false;
  }
  void OnDrawGizmos()
    {
      Gizmos.DrawWireSphere(transform.position, 4.0f);
  }
  void OnTriggerStay (Collider target) {
    if (target.tag == "Player"){
      TextA.SetActive(true);
        // R is read directly as held, so the purchase happens in the first physics step it is
        // down.
        if (Input.GetKey(KeyCode.R) && PressedOnce == false)
        {
          if(target.GetComponent<PlayerA>().GoldA >= 10)
          {
            Dmg = 10;
            CanJoin = true;
            IsItArrowTower = true;
            Debug.Log("Arrow Turret Created !" );
            target.GetComponent<PlayerA>().GoldA -= 10;
            Debug.Log("gold " + target.GetComponent<PlayerA>().GoldA);
          }
          else{
            Debug.Log("Not enough gold ");
          }
          PressedOnce = true;
        }
        // Each press of F, K or L buys again and overwrites the tower type, charging again.
        if(buyF)
        {
          // With the starting 25 gold, F leaves 10, which is enough for one arrow tower with R.
          if(target.GetComponent<PlayerA>().GoldA >= 15)
          {
            Dmg =3; 
            CanJoin = true;
            IsItArrowTower = false;
            target.GetComponent<PlayerA>().GoldA -= 15;
            Debug.Log("Laser Turret Created !");
          }
          else{
            Debug.Log("Not enough gold ");
          }
          
        }
    } 
      
    
    else if (target.tag == "PlayerB") {
      TextB.SetActive(true);
        if (buyK)
        {
          if(target.GetComponent<PlayerB>().GoldB >= 10)
          {
            Dmg = 10;
            CanJoin = true;
            IsItArrowTower = true;
            Debug.Log("Arrow Turret Created !" );
            target.GetComponent<PlayerB>().GoldB -= 10;
          }
          else{
            Debug.Log("Not enough gold ");
          }
        }
        if(buyL)
        {
          if(target.GetComponent<PlayerB>().GoldB >= 15)
          {
            Dmg =3; 
            CanJoin = true;
            IsItArrowTower = false;
            Debug.Log("Laser Turret Created !");
            target.GetComponent<PlayerB>().GoldB -= 15;
          }
          else{
            Debug.Log("Not enough gold ");
          }
        }
    }
  }
  /// <summary>
  /// Leaving hides the prompt only; a bought tower keeps its type.
  /// </summary>
  void OnTriggerExit (Collider target){
    if (target.tag == "Player"){
      TextA.SetActive(false);
    }
    else if (target.tag == "PlayerB") {
      TextB.SetActive(false);
    }
  }
}
