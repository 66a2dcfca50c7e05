using UnityEngine;
using UnityEngine.UI;

public class graphics : MonoBehaviour
{
public Button yourButton;

    // Use this for initialization
    void Start () {
      Button btn = yourButton.GetComponent<Button>();
      btn.onClick.AddListener(TaskOnClick);
    }

    // Update is called once per frame
    void Update () {
    }

    void TaskOnClick()
      {
        // Click only logs; the button has no other effect.
        Debug.Log("You have clicked the button!");
    }
}
