/*
 * Loads the next scene in build order, one index past the active scene, when the start button is
 * clicked.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Start_game : MonoBehaviour
{
  public Button start;
    // Use this for initialization
    void Start () {
      Button btn = start.GetComponent<Button>();
      btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick(){
      Debug.Log("Change Scene");
      SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }
}
