using UnityEngine;
using System.Collections;

public class PowerupandCoins : MonoBehaviour {


	int score;
	int coin;
	public GameObject SuperPower;
	int time=10;
	int distance;
	public bool magnet1;
	public bool health1;
	public bool shield;
	bool powerActive;
	int multiplier=1;
	
	int power;
	float maxHealth;
	int ammo = 10;
	public GameObject Shield;
	[HideInInspector]
	public bool coinAnimation;
	public bool mul;
	int scoreCoins;
	public Animator shieldAnim;
	int animState;

	// Power bar
	float currentPowerValue;
	float currentPowerMax = 1f;
	
	// Use this for initialization
	float scorecounter;
	/// <summary>
	/// Resets the HUD's static score, coin and power values and starts the half-second distance
	/// ticker.
	/// </summary>
	void Start () {
HudUI.powerSliderValue=power;
		time=10;
		maxHealth=100;
		HudUI.coins=0;
		HudUI.score=0;
	Application.targetFrameRate=30;
			distance = 0;
		coin=0;
		time=11;
		// distance counts half-second ticks, so after 10 seconds it is 20.
		InvokeRepeating("IncreaseDistance",0.5f,0.5f);
		
	}
	/// <summary>
	/// Holds an extra coin count that is added to collected coins each time HudUI.coins is written.
	/// </summary>
	internal void Check (int scoreCoin)
	{
		scoreCoins=scoreCoin;
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Multiplier") {
			score+=500;
			HudUI.score = score;
			powerActive = true;
			mul = true;
			SoundController.PlayCollectable ("SpPower");
			// The duration comes from a Global table indexed by the upgrade level. While the power
			// is active, multiplier 2 doubles coin, score and power gains in OnTriggerStay.
			time = Global.multiplierPowers [Global.multiplierLevel];
			multiplier = 2;

			HudUI.SetSelectedPower (2);
		
			// Cancelling the pending reset first means a second pickup restarts the full duration
			// instead of ending early.
			CancelInvoke ("DecreaseTime");
			Invoke ("DecreaseTime", time);
			Destroy (other.gameObject, 0);
			// The HUD bar is sized to this duration: with time 10 it shows 1.0 and falls to 0.5
			// after 5 seconds of play.
			currentPowerMax = currentPowerValue = time;
			
		} else if (other.gameObject.tag == "Magnet") {
			score+=500;
			HudUI.score = score;
			SoundController.PlayCollectable ("SpPower");
			powerActive = true;
			time = Global.magnetPowers [Global.magnetLevel];
			magnet1=true;

			CancelInvoke ("DecreaseMagnetTime");
			Invoke ("DecreaseMagnetTime", time);
			Destroy (other.gameObject, 0);
			HudUI.SetSelectedPower (1);

			currentPowerMax = currentPowerValue = time;
		} else if (other.gameObject.tag == "Shield") {
			score+=500;
			HudUI.score = score;
			SoundController.PlayCollectable ("SpPower");
			// The coroutine is started by name so that EnableShield can stop a pending
			// DisableShield by the same name.
			StartCoroutine("EnableShield");

			shield = true;
			powerActive = true;
			time = Global.shieldPowers [Global.shieldLevel];

			CancelInvoke ("DecreaseShieldTime");
			Invoke ("DecreaseShieldTime", time);
			Destroy (other.gameObject, 0);
			HudUI.SetSelectedPower (0);

			currentPowerMax = currentPowerValue = time;
		} else if (other.gameObject.tag == "Health") {
          // Health only raises the flag and leaves the pickup in the scene.
          health1 = true;
		} else if(other.gameObject.tag == "Ammo") {
			SoundController.PlayCollectable("SpPower");
			ammo++;
			Destroy(other.gameObject, 0);
		}
	}
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Coin") {
			// With multiplier 2, one coin gives 2 coins, 100 points and 2 power.
			coin += 1 * multiplier;
			score+=multiplier*50;
			HudUI.score = score;
			SoundController.PlayCollectable ("Coin");
		
			power+=1*multiplier;
			HudUI.powerSliderValue=power;
			HudUI.coins = coin + scoreCoins;
			// Hidden at once, so a later physics step in this frame does not count it again.
			other.gameObject.SetActive (false);
			Destroy (other.gameObject, 0);
		} 
	}
	
	// Update is called once per frame
	void Update () {
		if(ShipMovement.isPlay)
		{

		HudUI.coins = coin+scoreCoins;
		// Frame time accumulates until it passes 0.5; then one point is added and 0.5 is taken
		// off, keeping the remainder, which gives about two points per second.
		if(scorecounter>0.5f)
		{
			score++;
			HudUI.score = score;
			scorecounter-=0.5f;
		}
		else {
			scorecounter+=Time.deltaTime;
		}
		// At multiplier 1, fifty coins fill the meter; it then plays the sound and starts again
		// from zero.
		if(power>=50)
		{
			Debug.Log("power is: "+power);
			SoundController.PlaySound ("SuperNoah", GetComponent< AudioSource >());
			power=0;
			HudUI.powerSliderValue=power;
		}

		if (currentPowerValue > 0) {
			currentPowerValue -= Time.deltaTime;
			// The bar shows the seconds left over the full duration of the most recent power
			// pickup.
			HudUI.selectedPowerBarValue = currentPowerValue / currentPowerMax;
		}
		}
	}
	void IncreaseDistance()
	{ 
	
		distance++;
	}
	
	void DecreaseTime() 
	{
		mul = false;
		powerActive = false;
		multiplier = 1;
		
		// Also drops any other pending call of the same name.
		CancelInvoke ("DecreaseTime");
	}
	void DecreaseMagnetTime() 
	{
		
		powerActive = false;
		magnet1 = false;
		print ("magnet done");
		CancelInvoke ("DecreaseMagnetTime");
	}
	void DecreaseShieldTime() 
	{
		
		// powerActive is shared by all powers, so ending one clears it even while another runs.
		powerActive = false;
		shield = false;
		StartCoroutine("DisableShield");
		
		CancelInvoke ("DecreaseShieldTime");
	}

	IEnumerator EnableShield()
	{
		// Stops a DisableShield that is still in its half-second wait, so a shield picked up
		// during that wait is not hidden by it.
		StopCoroutine("DisableShield");
		Shield.SetActive(true);
		shield = true;

		// animState records which trigger was sent last, so repeated pickups while the shield is
		// up do not send EnableShield again.
		if(animState == 0)
		{
			shieldAnim.SetTrigger("EnableShield");
			animState = 1;
		}
		yield return 0;
	}
	IEnumerator DisableShield()
	{
		if(animState == 1)
		{
			shieldAnim.SetTrigger("DisableShield");
			animState = 0;
		}
		// The wait gives the disable animation time to play before the shield object is hidden.
		yield return new WaitForSeconds(.5f);
		Shield.SetActive(false);

	}
}
