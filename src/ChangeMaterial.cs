using UnityEngine;

public class ChangeMaterial : MonoBehaviour {
	public Material[] materials;
	public Renderer rend;
	bool change;
	float time;
	float changeInterval = 0.15f;


	//will changge the materil according to a static array of materials 
	//and the time interval
	
	//ued for the exploding particle effect where it will change 
	//the material to set to be transparent and in essense fade
	//into nothing.
	//we did not use fade because that would add far too many
	//other materials to make the effect work.
	
	
	void Start()
	{  
		gameObject.SetActive(true);
		rend = GetComponent<Renderer>();
		rend.material.color =  Color.clear;
	}
	
	
	void Update() {
		
		if (materials.Length == 0)
		{
			return;
		}
		
		if(time == 0)
		{
			gameObject.SetActive(true);
		}
		if (!change)
		{		
			// The index follows global Time.time, not time since enabling, so the first material
			// depends on when this runs: at 1.0 seconds, 1.0 / 0.15 floors to 6.
			int i = Mathf.FloorToInt((Time.time / changeInterval));
			i %= materials.Length;
			rend.sharedMaterial = materials[i];
			time += Time.deltaTime;

			if (time > .6f)
			{
				// After 0.6 seconds change stays true, so re-enabling never cycles again.
				change = true;
				gameObject.SetActive(false);
                time = 0;
				return;
			}
		}
		
	}
}
