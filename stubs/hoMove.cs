// Stand-in for the hoMove waypoint mover: moves its object forward along z at a steady speed from Start until Stop().
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 20;
	bool moving;

	void Start()
	{
		moving = true;
	}

	void Update()
	{
		if (moving)
			transform.position = transform.position + Vector3.forward * (speed * Time.deltaTime);
	}

	public void Stop()
	{
		moving = false;
	}
}
