using UnityEngine;

public class Trigger_Enemy : MonoBehaviour {
  /// <summary>
  /// Starting value comes from the inspector; UIGame reads it each frame.
  /// </summary>
  public int life;
  void OnTriggerStay(Collider trigger_hit){
    if(trigger_hit.tag == "Enemy"){
      // Each enemy reaching the goal costs one life and is removed at once.
      Destroy(trigger_hit.gameObject);
      life--;
    }
  }
}
