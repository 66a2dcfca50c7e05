/*
 * Quits the built application when the exit button is clicked; the editor ignores
 * Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit : MonoBehaviour
{
  public Button Exit;
  // Use this for initialization
  void Start () {
    Button btn = Exit.GetComponent<Button>();
    btn.onClick.AddListener(TaskOnClick);
  }

  void TaskOnClick(){
    Debug.Log("exit");
    Application.Quit();
  }
}
