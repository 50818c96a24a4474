/*
 * Resets two GameManager values at start, then polls GameManager's setProgress flag every frame.
 * It clears the flag before calling setLevelProgress, so each request produces exactly one call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Testing : MonoBehaviour
{
	public GameObject tyrerotate1;
	public GameObject tyrerotate2;
	public GameObject tyrerotate3;
	public GameObject tyrerotate4;
	public GameObject tyrerotate5;
	public GameObject tyrerotate6;
    GameObject UpperBar;

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.beforevan = -1;
        GameManager.Instance.beforelife = 2;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.Instance.setProgress)
        {
            GameManager.Instance.setProgress = false;
            setLevelProgress();
        }
    }


    public void setLevelProgress()
    { 
    }

}
