using UnityEngine;

public class AracEngelKontrol : MonoBehaviour
{

	void Update ()
	{
		// Force is applied per frame rather than per physics step, so the push depends on frame
		// rate.
		rigidbody.AddForce(Vector3.back*5000);
	}
}
