/*
 * Spawns obstacle vehicles: each Create call moves the stored position 50 units along z, which
 * OnGUI writes back to the transform, and instantiates two random prefabs at randomly chosen spawn
 * points.
 */
using UnityEngine;

public class AracEngel : MonoBehaviour
{
	Vector3 pos;
	public float[] yanPoslar = {-9.7f,-6.5f,-2.8f,0.4f};
	public int[] duzPoslar = {30,40,50,60};
	public GameObject[] engelAraclar;
	
	public Transform[] engelPos;
	public Vector3[] rastgelePos;

	void Start ()
	{
		pos = transform.position;
		
	}
	void OnGUI()
	{
		transform.position = pos;
	}
	void Create ()
	{
		pos.z +=50;
		for(int i=0; i<2;i++)
		{
			int selectCar = Random.Range(0,engelAraclar.Length);
			int rndPos = Random.Range(0,engelPos.Length);
			GameObject engelArac = Instantiate(engelAraclar[selectCar], engelPos[rndPos].position, engelPos[rndPos].rotation) as GameObject;
			
			// Each spawned vehicle is destroyed 25 seconds after it is created.
			Destroy(engelArac,25);
		}
	}
}
