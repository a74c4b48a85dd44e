using UnityEngine;

public class EngelArac : MonoBehaviour
{

	void Update ()
	{
		// Pushes forward every frame, against the backward push on other obstacles.
		rigidbody.AddForce(Vector3.forward * 15);
	}
}
