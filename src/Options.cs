/*
 * Toggles between two objects when the button is clicked; the tag of this script's own object
 * picks which one is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
  public Button yourButton;
  public GameObject cat;
  public GameObject cat2;

    // Use this for initialization
    void Start () {
      // cat starts hidden; cat2 keeps its scene state.
      cat.SetActive(false);
      Button btn = yourButton.GetComponent<Button>();
      btn.onClick.AddListener(TaskOnClick);
    }
    
    // Update is called once per frame
    void Update () {
    }

    void TaskOnClick(){
      if(this.gameObject.tag == "Hidden"){
        cat.SetActive(true);
        cat2.SetActive(false);
      }
      else if(this.gameObject.tag == "Hide"){
        cat.SetActive(false);
        cat2.SetActive(true);
      }
    }
}
