using System.Collections.Generic;
using UnityEngine;

public class EnemyScript : MonoBehaviour {
  private float timer;
  private int seconds;
  public float Life = 30;
  private HashSet<(Collider, int)> hits = new HashSet<(Collider, int)>();

  // Update is called once per frame
  void Update()
  {
      // The timer accumulates since spawn, so each enemy has its own damage windows, not ones
      // shared with other enemies.
      timer += Time.deltaTime;
      seconds = (int)timer % 60;
  }

  void OnTriggerStay (Collider target) {
    // CanJoin stays false until a player buys the tower, so unbuilt tower triggers deal nothing.
    if(target.tag == "Tower" && target.GetComponent<TowerScript>().CanJoin){
      // Each tower hits once in a second whose value divides by 3 (or by 7 for lasers), not on every
      // physics step of it.
      if(target.GetComponent<TowerScript>().IsItArrowTower && seconds % 3 == 0 && hits.Add((target, (int)timer))){
        Life -= target.GetComponent<TowerScript>().Dmg;
        if(Life <= 0){
          Destroy(gameObject);
        }
      }
      else if(!target.GetComponent<TowerScript>().IsItArrowTower && seconds % 7 == 0 && hits.Add((target, (int)timer))){
        Life -= target.GetComponent<TowerScript>().Dmg;
        Debug.Log("Life : "+Life);
        if(Life <= 0){
          Destroy(gameObject);
        }
      }
    }
  }
}
