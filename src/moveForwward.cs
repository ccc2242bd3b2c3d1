/*
 * Moves this object toward negative z every frame and loops an animation chain. stunt1 runs first,
 * then DriveLeft, DriveRight, onewheeling and stunt2, each scheduled by Invoke after the previous
 * clip's length. kicking re-arms the loop. A pass-by sound plays when the object nears other.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class moveForwward : MonoBehaviour
{
	public AnimationClip stunt1 ;
	public AnimationClip stunt2 ;
	public AnimationClip onewheeling ; 
	public AnimationClip DriveLeft;
	public AnimationClip DriveRight;
	public Transform player ; 
	public Transform other ;
	public AudioClip passBySound;
	private bool startAnimation ; 
	private bool playOnce;
	private Animation anim;
	private Vector3 startPos;
	private AudioSource audio;

	// Use this for initialization
	void Start ()
	{
		playOnce = true;
		startAnimation = true ;
		player = transform ; 
		startPos = transform.localPosition;
		anim = player.GetComponent<Animation> ();
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (MainMenuScript.isPlay)
			audio.enabled = false;
		else
			audio.enabled = true;	
		
		// A fixed 0.25 units per frame, not scaled by Time.deltaTime, so speed follows frame rate:
		// 60 fps gives 15 units a second.
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.25f);

		if (startAnimation)
		{
			anim.Play (stunt1.name, PlayMode.StopAll);
			Invoke ("driveleft", stunt1.length);
			// Cleared so stunt1 starts only once per loop; kicking sets it again after stunt2
			// ends.
			startAnimation = false;
		}

		float distance = Vector3.Distance (other.position, transform.position);
		// Plays within 20 units and re-arms only beyond 30, so hovering near 20 doesn't replay it;
		// between 20 and 30 playOnce keeps its value.
		if (distance < 20 && playOnce) 
		{
			audio.PlayOneShot (passBySound);
			playOnce = false;
		} 
		else if (distance > 30)
			playOnce = true;
			
	}
	void driveleft()
	{
		anim.CrossFade (DriveLeft.name, 0.2f, PlayMode.StopAll) ; 
		Invoke ("driveright", DriveLeft.length) ; 
	}

	void driveright()
	{
		CancelInvoke ("driveleft") ; 
		anim.CrossFade (DriveRight.name, 0.2f, PlayMode.StopAll) ; 
		Invoke ("onewheelingon" , DriveRight.length) ; 
	}

	void onewheelingon()
	{
		CancelInvoke ("driveright") ;
		anim.CrossFade (onewheeling.name , 0.2f, PlayMode.StopAll) ;
		Invoke ("waving" , onewheeling.length) ; 

	}
	void waving()
	{
		CancelInvoke ("onewheelingon") ; 
		anim.CrossFade (stunt2.name , 0.2f , PlayMode.StopAll) ; 
		Invoke ("kicking" , stunt2.length) ; 
	}

	void kicking()
	{
		CancelInvoke ("waving") ; 
		startAnimation = true ; 
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.name.Equals ("Reset")) 
		{
			transform.position = startPos;
		}
	}
}
