using UnityEngine;

public class Trigger_Enemy : MonoBehaviour {
  /// <summary>
  /// Starting value comes from the inspector; UIGame reads it each frame.
  /// </summary>
  public int life;
  void OnTriggerStay(Collider trigger_hit){
    if(trigger_hit.tag == "Enemy"){
      // Each enemy reaching the goal costs one life; it is hidden at once, as the destroy waits for
      // the end of the frame and another physics step could count it again.
      trigger_hit.gameObject.SetActive(false);
      Destroy(trigger_hit.gameObject);
      life--;
    }
  }
}
