/*
 * When this object is tagged Player and enters a trigger tagged hurdle1, hurdle2 or Tree1, it adds
 * damage to the shared GameManager counter and starts a coroutine that shows a warning. The
 * coroutine reads checkHurdle to pick which warning to show, and alerts lets only the newest
 * coroutine hide the warnings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class DamageCar : MonoBehaviour
{
    float damageValue;

    public GameObject hurdle1Message;
    public GameObject hurdle2Message;

    /// <summary>
    /// 0 means no warning, 1 means the hurdle1 warning and 2 means the hurdle2 warning, which Tree1
    /// also uses.
    /// </summary>
    int checkHurdle;
    int alerts;                                                             // Warnings started so far.

    void Start()
    {

        checkHurdle = 0;
        damageValue = 10f;
        hurdle1Message.SetActive(false);
        hurdle2Message.SetActive(false);
        // Resets the shared damage total each time this component starts.
        GameManager.Instance.damagePlayer = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "Player")
        {
            if(other.gameObject.CompareTag("hurdle1"))
            {
                checkHurdle = 1;
                GameManager.Instance.damagePlayer++;
                StartCoroutine(Alert_Message_CoRoutine());
                
            }

            if (other.gameObject.CompareTag("hurdle2"))
            {
                checkHurdle = 2;
                GameManager.Instance.damagePlayer = GameManager.Instance.damagePlayer + 2 ;
                StartCoroutine(Alert_Message_CoRoutine());

            }
            // 나무 장애물
            if (other.gameObject.CompareTag("Tree1"))
            {
                checkHurdle = 2;
                GameManager.Instance.damagePlayer = GameManager.Instance.damagePlayer + 2;
                StartCoroutine(Alert_Message_CoRoutine());

            }
            Debug.Log("GameManager.Instance.damagePlayer" + GameManager.Instance.damagePlayer);
        }
    }

    IEnumerator Alert_Message_CoRoutine()
    {
        // Example: hits at 0s and 2s; at 3s alerts is 2, not 1, so the first coroutine exits and
        // the second hides both messages at 5s.
        int alert = ++alerts;
        if (checkHurdle == 1)
        {
            hurdle1Message.SetActive(true);
        }
        if (checkHurdle == 2)
        {
            hurdle2Message.SetActive(true);
        }
        // Both messages hide three seconds after the newest hit.
        yield return new WaitForSeconds(3f);
        if (alert != alerts)
            yield break;
        hurdle1Message.SetActive(false);
        hurdle2Message.SetActive(false);
        checkHurdle = 0;
        StopCoroutine(Alert_Message_CoRoutine());

    }


}
