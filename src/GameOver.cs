/*
 * Button handlers: load GamePlay asynchronously, or MainMenu synchronously.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public void OnClickReplay(){
    	Application.LoadLevelAsync("GamePlay");
    }

	public void OnClickMainMenu(){
    	Application.LoadLevel("MainMenu");
    }
}
