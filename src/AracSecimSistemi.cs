/*
 * Runs a vehicle selection screen with IMGUI. Start spawns a random vehicle under the spawn point.
 * Each GUI pass draws the paint bar, the mode buttons, the back and continue buttons, and then the
 * left and right arrows that step through the prefab list. Update swaps the arrow textures when
 * the index sits at either end. Every spawn path stores the new instance in secilenArac.
 */
using UnityEngine;

public class AracSecimSistemi : MonoBehaviour 
{
	//Mod
	public int miktar;
	public Texture2D miktarIcon;
	public GUIStyle miktarStyle;
	
	//Yaratma
	public GameObject[] araclar;
	/// <summary>
	/// Index into araclar of the shown vehicle; the arrows keep it between 0 and araclar.Length -
	/// 1.
	/// </summary>
	private int aracIndex=0;
	public GameObject secilenArac;
	public Transform dogacakYer;		
	
	
	//Butonlar
	public GUIStyle geriButonStyle;
	public GUIStyle devamButonStyle;
	
	public GUIStyle solButonStyle;
	public GUIStyle sagButonStyle;
	
	
	public Texture2D sagButonLimit;
	public Texture2D solButonLimit;
	
	public Texture2D sagButonNormal;
	public Texture2D solButonNormal;
	int boyut;
	
	//Boya
	public Material boyaMat;
	public GUIStyle boxStil;
	 
	int butonBoyutSec;
	
	
	void Start () 
	{
		olusturAracRastgele();
	}
	void OnGUI()
	{
		ModBoya();
		ModSecenekler();
		
		arabaSistem();
		AracDondurme();		
	}
	void arabaSistem()
	{
		boyut = Screen.height / 7;
		// With a 700-pixel-high screen boyut is 100, so the continue button sits at x = width -
		// 250, y = 550, sized 150 by 100; the back button mirrors it at x = 50.
		Rect devamRect = new Rect(Screen.width - boyut*2 - boyut/2, Screen.height - boyut- boyut/2, boyut+50, boyut);
		if(GUI.Button(devamRect, string.Empty, devamButonStyle))
		{
			// Continue loads scene index 2 and back loads scene index 0.
			Application.LoadLevel(2);
		}
		Rect geriRect = new Rect(boyut - boyut/2, Screen.height - boyut- boyut/2, boyut+50, boyut);
		if(GUI.Button(geriRect, string.Empty, geriButonStyle))
		{
			Application.LoadLevel(0);
		}
	}
	void Update()
	{
		// At index 0 the left arrow shows its limit texture, and at the last index the right arrow
		// does; otherwise both show the normal ones.
		if(aracIndex == 0)
			solButonStyle.normal.background = solButonLimit; 
		else
			solButonStyle.normal.background = solButonNormal;
		
		if(aracIndex == araclar.Length -1)
			sagButonStyle.normal.background = sagButonLimit; 
		else
			sagButonStyle.normal.background = sagButonNormal;
	}
	void AracDondurme()
	{
		boyut = Screen.height/7;
		Rect solRect = new Rect(boyut, Screen.height/2 - boyut/2, boyut, boyut);
		if(GUI.Button(solRect, string.Empty, solButonStyle))
		{
			if(transform.childCount != 0)
			{
				// Destroy takes effect at the end of the frame, so childCount stays the same
				// during this loop and every child is reached.
				for(int i=0;i<transform.childCount;i++)
				{
					Destroy(transform.GetChild(i).gameObject);
				}
			}
			
			// At the first vehicle the index stays 0, so pressing left again still replaces the
			// vehicle with a fresh copy of prefab 0.
			if(aracIndex>0)
				aracIndex--;
			
			GameObject yeniArac = Instantiate(araclar[aracIndex], transform.position, Quaternion.identity) as GameObject;
			yeniArac.transform.parent = dogacakYer.transform;
			// The new vehicle is placed at this object's position but parented to dogacakYer, and
			// it takes this object's rotation.
			yeniArac.transform.rotation = transform.rotation;	
			
			secilenArac = yeniArac;
		}
		Rect sagRect = new Rect(Screen.width - boyut*2, Screen.height/2 - boyut/2, boyut, boyut);
		if(GUI.Button(sagRect, string.Empty, sagButonStyle))
		{
			if(transform.childCount != 0)
			{
				for(int i=0;i<transform.childCount;i++)
				{
					Destroy(transform.GetChild(i).gameObject);
				}
			}
			
			if(aracIndex<araclar.Length-1)
				aracIndex++;
			GameObject yeniArac = Instantiate(araclar[aracIndex], transform.position, Quaternion.identity) as GameObject;
			yeniArac.transform.parent = dogacakYer.transform;
			yeniArac.transform.rotation = transform.rotation;	
			
			secilenArac = yeniArac;
		}
	}
	void olusturAracRastgele()
	{
		if(transform.childCount != 0)
		{
			for(int i=0;i<transform.childCount;i++)
			{
				Destroy(transform.GetChild(i).gameObject);
			}
		}
		// The random vehicle is picked from indices 0 to 3, since the upper bound is exclusive.
		aracIndex = Random.Range(0,4);
		// Unlike the arrow path, this spawn goes to dogacakYer's position; araclar must hold at
		// least four prefabs for the random index to be valid.
		GameObject yeniArac = Instantiate(araclar[aracIndex], dogacakYer.position, Quaternion.identity) as GameObject;
		yeniArac.transform.parent = dogacakYer.transform;
		yeniArac.transform.rotation = transform.rotation;		
		
		secilenArac = yeniArac;
	}
	void ModSecenekler()
	{
		GUI.BeginGroup(new Rect(0,0,Screen.width, Screen.height),string.Empty);
		//Boya
		butonBoyutSec = Screen.height/10;
		GUI.Button(new Rect(Screen.width/2 - (butonBoyutSec*3+20),0,(butonBoyutSec*2+20),butonBoyutSec),"BOYA");
		GUI.Button(new Rect(Screen.width/2 + (butonBoyutSec*2+20),0,(butonBoyutSec*2+20),butonBoyutSec),"YÜSKELT");	
		// ortaX sums the left and right button x positions, so halving it gives their midpoint; on
		// a 1000 by 700 screen butonBoyutSec is 70, the outer buttons start at 270 and 660, and
		// the middle one at 465.
		int ortaX = (Screen.width/2 - (butonBoyutSec*3+20)) + (Screen.width/2 + (butonBoyutSec*2+20));
		GUI.Button(new Rect(ortaX/2,0,(butonBoyutSec*2+20),butonBoyutSec),"JANTLAR");
		
		GUI.EndGroup();
		
		// The amount label and its icon sit near the top right, moved down by a third of the
		// button size.
		GUI.Label(new Rect(Screen.width-75, butonBoyutSec/3, 1000, 10000), miktar.ToString(), miktarStyle);
		GUI.Box(new Rect(Screen.width-40, butonBoyutSec/3, 25,25), miktarIcon, GUIStyle.none);
		
	}
	void ModBoya()
	{
		//BOYA
		int bBoyut = Screen.height/8;
		int sBoyut = Screen.height/10;
		// butonBoyutSec is set in ModSecenekler, which OnGUI calls after this method, so the bar
		// is placed with the previous pass's value, which is 0 on the very first pass.
		GUI.BeginGroup(new Rect(0,butonBoyutSec,Screen.width, Screen.height),string.Empty);
		GUI.Box(new Rect(0,0,Screen.width, bBoyut), string.Empty, boxStil);
		//1
		if(GUI.Button(new Rect(Screen.width/2 - (sBoyut*3+20),bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"1")) //SARI
		{
			// Setting the color on the material changes every renderer that shares boyaMat.
			boyaMat.color=Color.yellow;
		}//2
		if(GUI.Button(new Rect(Screen.width/2 - (sBoyut*2+10),bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"2")) //MAVÝ
		{
			boyaMat.color=Color.blue;
		}//3
		if(GUI.Button(new Rect(Screen.width/2 - sBoyut,bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"3")) //KIRMIZI
		{
			boyaMat.color=Color.red;
		}//4
		if(GUI.Button(new Rect(Screen.width/2 + 10,bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"4")) //YEÞÝL
		{
			boyaMat.color=Color.green;
		}//5
		if(GUI.Button(new Rect(Screen.width/2 + (sBoyut+20),bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"5")) //MOR
		{
			boyaMat.color=Color.magenta;
		}//6
		if(GUI.Button(new Rect(Screen.width/2 + (sBoyut*2+30),bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"6")) //SÝYAH
		{
			boyaMat.color=Color.black;
		}//7
		if(GUI.Button(new Rect(Screen.width/2 + (sBoyut*3+40),bBoyut/2 - sBoyut/2,sBoyut,sBoyut),"7")) //GRÝ
		{
			boyaMat.color=Color.gray;
		}
		
		GUI.EndGroup();	
	}
}
