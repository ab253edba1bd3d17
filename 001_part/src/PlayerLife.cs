/*
 * Tracks the player's life value, clamps it to 100, and shows it in the UI text object named
 * "vita" each frame. When life drops below 1, it stores the death position and loads the
 * "deadAnimation" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class PlayerLife : MonoBehaviour {
	public float playerlifevar;
	public GUIStyle style;
	public GameObject player;
	void Start () {
	}
	
	public void saveDeathPosition(){
		// Keys combine the current death count with an axis letter, so count 3 gives "3x", "3y"
		// and "3z".
		PlayerPrefs.SetFloat (PlayerPrefs.GetInt ("deaths number") + "x", player.transform.position.x);
		PlayerPrefs.SetFloat (PlayerPrefs.GetInt ("deaths number") + "y", player.transform.position.y);
		PlayerPrefs.SetFloat (PlayerPrefs.GetInt ("deaths number") + "z", player.transform.position.z);
		// The count goes up only after all three axes are saved.
		PlayerPrefs.SetInt ("deaths number", PlayerPrefs.GetInt ("deaths number") + 1);
	}
	void Update () {
		// Fractional values such as 0.5 also count as death.
		if (playerlifevar < 1 ) {
			saveDeathPosition();	
			SceneManager.LoadScene ("deadAnimation");
		}
		else if (playerlifevar > 100) {
			playerlifevar = 100;		
		}
		GameObject lifeTextObject = GameObject.Find("vita");
		int intLife = (int)playerlifevar;
		string lang = PlayerPrefs.GetString ("language setting");
		if (lang == "ita") lifeTextObject.GetComponent<Text> ().text = "Vita: " + intLife;
		else lifeTextObject.GetComponent<Text> ().text = "Life: " + intLife;
	}
	public void decreaseLife(float damage){
		playerlifevar = playerlifevar - damage;			
	}
	public void increaseLife(float cure){
		playerlifevar = playerlifevar + cure;			
	}
	/// <summary>
	/// Setting life to 0 makes the next Update treat the player as dead.
	/// </summary>
	public void kill(){
		playerlifevar = 0;			
	}
	
}
