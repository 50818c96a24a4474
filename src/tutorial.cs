/*
 * In mode 1, runs a control tutorial: all buttons are disabled, then after a two-second delay one
 * button at a time is re-enabled with its popup attached beside it. Releasing the shown button
 * (onButtonUp) hides the popup, turns that button's trigger off and schedules the next step.
 * disablePlayerButtons restarts the sequence for a second set of popups offset by five.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
public class tutorial : MonoBehaviour {
	public GameObject[] buttons;
	public GameObject[] tutPopups;
	/// <summary>
	/// Current step; it indexes buttons, and count+popupOffset indexes tutPopups.
	/// </summary>
	int count;
	bool isButtonShown;
	int stepCount;
	int popupOffset;
	// Use this for initialization
	void Start () {
		if (GameManager.Instance.selectedMode == 1) 
		{
			if(!GameManager.Instance.isPlayerEnabled)
			{
				// Five steps when the player is not enabled, two when it is.
				stepCount=5;
			}
			else
			{
				stepCount=2;
			}
			for(int i=0;i<stepCount;i++)
			{
				// Only slots already filled are replaced by the matching child of mainControls;
				// null slots stay null.
				if(buttons[i] != null)
				{
					buttons[i]=GameObject.Find("mainControls").transform.GetChild(i).gameObject;
				}
				
			}
			disableAllButtons();
			StartCoroutine(showNextButton());
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator showNextButton()
	{
		Debug.Log("inside show next button");
		if (GameManager.Instance.selectedMode == 1) 
		{
			yield return new WaitForSeconds(2f);
			if(count<stepCount)
			{
				Debug.Log("counter :"+count);
				if(!GameManager.Instance.isPlayerEnabled)
				{
					buttons[count].GetComponent<RCCUIController>().enabled=true;
					buttons[count].GetComponent<UnityEngine.UI.Button>().enabled=true;
				}
				
				buttons[count].GetComponent<EventTrigger>().enabled=true;
				tutPopups[count+popupOffset].SetActive(true);
				tutPopups[count+popupOffset].transform.parent=buttons[count].transform;
				tutPopups[count+popupOffset].transform.localPosition=new Vector3(0,0,0);
				// Steps 0, 1, 4, 5 and 6 put the popup 80 left of the button, and steps 2 and 3
				// put it 20 right and 40 up. Any other count keeps the zero position set just
				// above.
				if(count == 0 || count == 1 || count == 4 || count == 5 || count == 6)
				{
					tutPopups[count+popupOffset].GetComponent<RectTransform>().localPosition = new Vector3(-80f,0f,0f);
				}
				if(count == 2 || count == 3)
				{
					tutPopups[count+popupOffset].GetComponent<RectTransform>().localPosition = new Vector3(20f,40f,0f);
				}
				isButtonShown=true;
			}
		}
	}
	void disableAllButtons()
	{
		if (GameManager.Instance.selectedMode == 1) 
		{
			// The loop runs over five slots whatever stepCount is, so buttons needs at least five
			// entries.
			for(int i=0;i<5;i++)
			{
				if(buttons[i] != null)
				{
					buttons[i].GetComponent<RCCUIController>().enabled=false;
					buttons[i].GetComponent<UnityEngine.UI.Button>().enabled=false;
					buttons[i].GetComponent<EventTrigger>().enabled=false;
				}
			}
		}
	}
	public void onButtonUp()
	{
		if(isButtonShown)
		{
			
			isButtonShown=false; 
		tutPopups[count+popupOffset].SetActive(false);
			if(!GameManager.Instance.isPlayerEnabled)
			{
		buttons[count].GetComponent<EventTrigger>().enabled=false;
		}
		else
		{			SetEventTriggerState(buttons [count].gameObject.GetComponent<EventTrigger> (), EventTriggerType.PointerUp, "onButtonUp", UnityEngine.Events.UnityEventCallState.Off);
		}
		Debug.Log("counter :"+count);
		// count can reach stepCount here, after which showNextButton shows nothing more.
		if(count<stepCount)
		{
			count++;
			StartCoroutine(showNextButton());
		}
		}
	}
	public void assignValues()
	{
		for(int i=0;i<2;i++)
		{
			if(buttons[i] != null)
			{
				// Filled slots are replaced by children 1 and 2 of DualTouchControls (1), and
				// those children's triggers are disabled.
				buttons[i]=GameObject.Find("DualTouchControls (1)").transform.GetChild(i+1).gameObject;
				if(i != 2)
				{
				GameObject.Find("DualTouchControls (1)").transform.GetChild(i+1).GetComponent<EventTrigger>().enabled=false;
				}
			}
			
		}
	}
	public void disablePlayerButtons()
	{
		count=0;
		popupOffset=5;
		
		if (GameManager.Instance.selectedMode == 1) 
		{
			stepCount=2;
			Debug.Log("inside disable buttons");
			StartCoroutine(showNextButton());
			for(int i=0;i<2;i++)
			{
				
				if(buttons[i] != null)
				{
					if(i!=0){
						buttons[i].GetComponent<EventTrigger>().enabled=false;
					}
					
				}
				
			}
		}
	}
	/// <summary>
	/// Walks every trigger entry and its persistent listeners, switching the call state only for
	/// listeners whose method name and event type both match.
	/// </summary>
	static void SetEventTriggerState(EventTrigger ET, EventTriggerType ETType, string MethodName, UnityEngine.Events.UnityEventCallState NewState)
	{
		for (int i = 0; i < ET.triggers.Count; i++)
		{
			EventTrigger.Entry Trigger = ET.triggers[i];
			Debug.Log("    Triggers[i] " + Trigger);
			Debug.Log("    eventID " + Trigger.eventID);
			EventTrigger.TriggerEvent TEvent = Trigger.callback;
			Debug.Log("    callback " + TEvent);
			for (int i2 = 0; i2 < TEvent.GetPersistentEventCount(); i2++)
			{
				Debug.Log("        " + TEvent.GetPersistentMethodName(i2) + " " + TEvent.GetPersistentTarget(i2) + " " + Trigger.eventID);
				if (TEvent.GetPersistentMethodName(i2) == MethodName && Trigger.eventID == ETType)
				{
					Debug.Log("Set State to "+NewState);
					TEvent.SetPersistentListenerState(i2, NewState);
				}
			}
		}
	}
}
