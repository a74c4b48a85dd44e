/*
 * Builds an endless road. A trigger tagged Yarat spawns a random road piece 20 units further along
 * z, Sil destroys the touched object, and AracEngel receives a Create message.
 */
using UnityEngine;

public class SinirsizYol : MonoBehaviour
{
	public Vector3 pos;
	public GameObject[] yol;
	int yolNumarasi = 2;
	void Start ()
	{
		// The first spawned piece lands at z 100 and is named Yol3, since the counter starts at 2.
		pos.z=80;
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag=="Yarat")
		{
			yolNumarasi++;
			pos.z +=20;
			int yolIndex = Random.Range(0,yol.Length);
			GameObject yeniYol = Instantiate(yol[yolIndex], pos, Quaternion.identity) as GameObject;
			yeniYol.name = "Yol"+yolNumarasi;
		}
		if(col.gameObject.tag=="Sil")
		{
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="AracEngel")
		{
			col.gameObject.SendMessage("Create");
		}
	}
	void OnGUI()
	{
		// Shows the live accelerometer x and y readings on screen.
		GUILayout.Label("X Pos : " + Input.acceleration.x);
		GUILayout.Label("Y Pos : " + Input.acceleration.y);
	}
}
