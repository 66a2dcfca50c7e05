/*
 * Mirrors the Trigger_Enemy life and both players' gold into UI text each frame, and reloads scene
 * 0 once life reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGame : MonoBehaviour
{
  public GameObject PlayerA;
  public GameObject PlayerB;
  public Trigger_Enemy te;
  private int goldA;
  private int goldB;
  private int Life_current;
  public Text Life;
  public Text GoldA;
  public Text GoldB;
  public int life = 30;
  // Use this for initialization
  void Start () {
    Life_current = life;
    // The /30 maximum is fixed text, not taken from life.
    Life.text = life.ToString() + "/30";
  }
  
  // Update is called once per frame
  void Update () {
    // Start's value is replaced at once, so te.life sets what is shown.
    Life_current = te.life;
    Life.text = Life_current.ToString() + "/30"; 
    goldA = this.PlayerA.GetComponent<PlayerA>().GoldA;
    goldB = this.PlayerB.GetComponent<PlayerB>().GoldB;
    GoldA.text = "Gold A : " + goldA.ToString();
    GoldB.text = "Gold B : " + goldB.ToString();
    if(Life_current <= 0){
      SceneManager.LoadScene(0);
    }
  }
}
