using UnityEngine;

public class PlayerA : MonoBehaviour {
  /// <summary>
  /// Starting gold for player A; TowerScript spends from this field directly.
  /// </summary>
  public int GoldA = 25;

	// Use this for initialization
	void Start () {

    }
    
    // Update is called once per frame
    void Update () {
    }

}
