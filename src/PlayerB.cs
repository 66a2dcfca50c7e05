using UnityEngine;

public class PlayerB : MonoBehaviour {
  /// <summary>
  /// Starting gold for player B; TowerScript spends from this field directly.
  /// </summary>
  public int GoldB = 25;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

}
