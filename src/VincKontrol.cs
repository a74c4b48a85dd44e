/*
 * Drives a crane from on-screen GUITexture buttons by touch. FixedUpdate hands control to Pencere,
 * which tests every active touch against each button and moves the crane parts in steps of
 * iplikIndirmeHizi. Buttons that move parts act on every physics step a touch rests on them. Scene
 * loading and camera switching react only to a touch that begins there. OnGUI and Pencere keep
 * only the selected entry of kameralar active.
 */
using UnityEngine;

public class VincKontrol : MonoBehaviour 
{
	
	
	public GameObject donecekObje; //tüm hareket edecek olan vinç
	public GameObject yukariKalacakObje;
	private float kaldirLimitA=230.0f;
	private float indirLimitA=182.2f;	
	/// <summary>
	/// Tracks the arm lift against its limits, starting at the lower limit of 182.2; at the default
	/// step of 0.1, a full lift to 230 takes 478 steps.
	/// </summary>
	private float kaldirDeger=182.2f;	
	public GameObject parca1;
	public GameObject parca2;
	public GameObject parca3;
	public float uzatDeger1;
	public float uzatDeger2;
	private float uzatLimit=50.0f;
	
	//Buton GUI
	public GUITexture home;
	public GUITexture sssYukariKaldir;
	public GUITexture sssAssagIndir;
	public GUITexture sssSolaDondur;
	public GUITexture sssSagaDondur;
	public GUITexture direksiyonaDon;
	public GUITexture pauseMenusu;
	public GUITexture kameraDegistir;
	public GameObject[] kameralar;
	int secilenKamera = 0;	
	public GUITexture ipYukari;
	public GUITexture ipAssag;
	public GUITexture uzat;
	public GUITexture kisalt;
	public GameObject iplik;
	/// <summary>
	/// Rope length let out so far, kept between 0 and ipSinir.
	/// </summary>
	private float ipDeger;
	/// <summary>
	/// Upper bound for ipDeger; raising the arm adds to it and lowering the arm subtracts from it,
	/// by the same step.
	/// </summary>
	private float ipSinir=10.0f;
	public float iplikIndirmeHizi=0.1f;
	
	
	void FixedUpdate() 
	{		
		//Butonlar (Pencere)
		Pencere();				
	}
	void OnGUI()
	{
		for(int i=0; i<kameralar.Length; i++)
			if(secilenKamera!=i)
				kameralar[i].SetActive(false);
			else
				kameralar[i].SetActive(true);
	}
	
	
	void Pencere()
	{	
		// This loop runs once per touch, and each button is checked at that touch's own position.
		for(int i=0;i<Input.touchCount;i++)
		{
			
			
			//Ana sahneye gider.
			if(home.HitTest(Input.GetTouch(i).position))
			{
				if(Input.GetTouch(i).phase==TouchPhase.Began)
				{
					Debug.Log("basıldı");
					Application.LoadLevel(0);
				}
			}
			
			//Yukarý Kaldýrýr;
			if(sssYukariKaldir.HitTest(Input.GetTouch(i).position))
			{
				// Each touch resting on the button adds one step, so two fingers on it lift twice
				// as fast within a physics step.
				if(kaldirDeger<kaldirLimitA)
				{	
					yukariKalacakObje.transform.Rotate(0.0f, iplikIndirmeHizi, 0.0f);
					kaldirDeger+=iplikIndirmeHizi;
					ipSinir+=iplikIndirmeHizi;
				}
			}			
			//Aţađý Ýndirir.
			if(sssAssagIndir.HitTest(Input.GetTouch(i).position))
			{
				if(kaldirDeger>indirLimitA)
				{
					yukariKalacakObje.transform.Rotate(0.0f, -iplikIndirmeHizi, 0.0f);
					kaldirDeger-=iplikIndirmeHizi;	
					ipSinir-=iplikIndirmeHizi;
					// Lowering the arm also reels the rope in by one step while any rope is out,
					// moving it up the same way ipYukari does.
					if(ipDeger>0)
					{
						iplik.transform.Translate(0.0f,iplikIndirmeHizi,0.0f);
						ipDeger-=iplikIndirmeHizi;
					}
				}
			}
			//Sola Döndürür
			if(sssSolaDondur.HitTest(Input.GetTouch(i).position))
			{
				// Rotation responds only to a touch whose phase is Moved, so a finger held still
				// on the button does not turn the crane.
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					donecekObje.transform.Rotate(0.0f, -0.5f, 0.0f);
				}
			}
			//Sađa Döndürür
			if(sssSagaDondur.HitTest(Input.GetTouch(i).position))
			{
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					donecekObje.transform.Rotate(0.0f, 0.5f, 0.0f);
			
				}
			}
			
			//Direksiyona geri döner
			if(direksiyonaDon.HitTest(Input.GetTouch(i).position))
			{
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					// Disabling this component stops FixedUpdate and OnGUI, so buttons and camera
					// switching stay inactive until it is enabled again.
					enabled=false;			
				}
			}
			
			//Pause Menusu
			if(pauseMenusu.HitTest(Input.GetTouch(i).position))
			{
				if(Input.GetTouch(i).phase==TouchPhase.Began)
				{
				}
			}
			
			//Kamera De­i­tir
			if(kameraDegistir.HitTest(Input.GetTouch(i).position))
			{
				if(Input.GetTouch(i).phase==TouchPhase.Began)
				{
					secilenKamera++;
					// The index wraps to 0 after the last camera; with three cameras it cycles 0,
					// 1, 2, 0.
					if(secilenKamera == kameralar.Length)
						secilenKamera = 0; 
				}
			}
			// Applies the camera choice within the same physics step instead of waiting for the
			// next GUI pass.
			for(int j=0; j<kameralar.Length; j++)
			if(secilenKamera!=j)
				kameralar[j].SetActive(false);
			else
				kameralar[j].SetActive(true);
			

			
			
			
			//Ip Yukari Kaldýrýr;
			if(ipYukari.HitTest(Input.GetTouch(i).position))
			{
				if(ipDeger>0)
				{
					iplik.transform.Translate(0.0f,iplikIndirmeHizi,0.0f);
					ipDeger-=iplikIndirmeHizi;
				}
			}			
			//Ip Aţađý Ýndirir.
			if(ipAssag.HitTest(Input.GetTouch(i).position))
			{
				if(ipDeger<ipSinir)
				{
					// Moving down on local y lets rope out; ipDeger counts it and stops at
					// ipSinir.
					iplik.transform.Translate(0.0f,-iplikIndirmeHizi,0.0f);
					ipDeger+=iplikIndirmeHizi;		
				}
			}
			
			//Uzat
			if(uzat.HitTest(Input.GetTouch(i).position))
			{
				// Extension fills parca1 up to uzatLimit of 50 before moving parca2, which at a
				// step of 0.1 takes 500 steps each.
				if(uzatDeger1 < uzatLimit)
				{
					parca1.transform.Translate(iplikIndirmeHizi,0.0f,0.0f);
					uzatDeger1+=iplikIndirmeHizi;					
				}
				else if(uzatDeger2 < uzatLimit)
				{
					parca2.transform.Translate(iplikIndirmeHizi,0.0f,0.0f);
					uzatDeger2+=iplikIndirmeHizi;	
				}
			}			
			//Kýsalt
			if(kisalt.HitTest(Input.GetTouch(i).position))
			{
				// Shortening reverses the extension order, retracting parca2 first and only then
				// parca1.
				if(uzatDeger2>0)
				{
					parca2.transform.Translate(-iplikIndirmeHizi,0.0f,0.0f);
					uzatDeger2-=iplikIndirmeHizi;					
				}
				else if(uzatDeger1>0)
				{
					parca1.transform.Translate(-iplikIndirmeHizi,0.0f,0.0f);
					uzatDeger1-=iplikIndirmeHizi;	
				}
				
				
			}
			
		}
	}
}
