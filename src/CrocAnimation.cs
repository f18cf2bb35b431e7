/*
 * Plays a one-time attack animation and sound when the croc comes within 80 units ahead of the
 * ship along z. On the first run ever, it also shows a tutorial that is destroyed after 2 seconds.
 */
using UnityEngine;

public class CrocAnimation : MonoBehaviour
{
    GameObject player;
    bool animate;
    Animator anim;
    float distance;
    int i;

	int crocTut;
	public bool show;
	float counter;
	public GameObject tutorial;
    // Use this for initialization
    void Start()
	{
		player = GameObject.FindGameObjectWithTag("Ship");
		anim = GetComponent<Animator>();
		// The local flag stays 0 for this run even after 1 is saved, so the tutorial check in
		// Update still fires on the first play.
		crocTut = PlayerPrefs.GetInt("crocTut");
		if (crocTut == 0)
		{
			TutorialAgain.ShowUI();
			PlayerPrefs.SetInt("crocTut", 1);
		}

    }

    // Update is called once per frame
    void Update()
    {
		Vector3 targetPos = player.transform.position;
		Vector3 crocPos = transform.position;
		distance = crocPos.z - targetPos.z;
		if (distance < 100 & crocTut == 0)
		{
			show = true;
		
		}
		if (show)
		{
			counter += Time.deltaTime;
			if (counter > 2)
			{
				show = false;
				Destroy(tutorial, 0);
			}
		}
		// i lets the attack fire only once; e.g. croc at z 150 and ship at z 75 give distance 75,
		// which is under 80.
		if (distance < 80 && i == 0)
        {

            animate = true;
            i++;
        }

        if(animate)
        {
            anim.SetTrigger("animate");
            animate = false;
            SoundController.PlaySound("CrocAttack", GetComponent<AudioSource>());
        }
    }
}
