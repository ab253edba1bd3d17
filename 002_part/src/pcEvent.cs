/*
 * Shows a localized "turn on" prompt while the player stands in this trigger, and loads the
 * "toymaker" scene if Jump is pressed during that time. The trigger callbacks set or clear the
 * pickup field, and Update reads it to decide whether to listen for Jump. The prompt goes to the
 * object named "turnOnText", and leaving the trigger empties it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public class pcEvent : MonoBehaviour
{
	public GameObject pickup;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// pickup holds the player only between OnTriggerEnter and OnTriggerExit, so Jump is
		// ignored elsewhere.
		if (pickup)
		{
			if (CrossPlatformInputManager.GetButtonDown("Jump"))
			{
				SceneManager.LoadScene("toymaker");
			}
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player"))
		{
				pickup = other.gameObject;

				GameObject turnOnText = GameObject.Find("turnOnText");

				// Any setting other than "ita", including an unset key, falls through to the
				// English text.
				switch (PlayerPrefs.GetString("language setting"))
				{
					case "ita":
						turnOnText.GetComponent<Text>().text = "Accendi...";
						print("Accendi...");
						break;
				
					default:
						turnOnText.GetComponent<Text>().text = "Turn On";                                        
						print("Turn On");
						break;
				}

		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			pickup = null;
			print("notColliding");

			GameObject turnOnText = GameObject.Find("turnOnText");
			turnOnText.GetComponent<Text>().text = string.Empty;
		}
	}
}
