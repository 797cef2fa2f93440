/*
 * Draws an immediate-mode menu GUI on every OnGUI pass: a fixed frame of navigation, ad and store
 * buttons, plus whichever panels the public flags enable. Layout comes from margins and cell sizes
 * taken from the screen size. Most buttons start MyDelay, which plays a click and then loads the
 * scene with the given name. Gold and sensitivity are read from and written to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;



public class GuiTemp: MonoBehaviour
{
	
	public string VungleAndroidID;
	public string VungleAppleID;
	
	/// <summary>
	/// OnGUI indexes this from 0 through 17, so it needs at least 18 textures or drawing throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Texture[] imgs;
	//Menu GUI Booleans
	public bool Menu;
	public bool Score;
	public bool Credits;
	public bool Settings;
	public bool LevelSelect;
	public bool GameOver;
	public bool Store;
	
	public Texture[] levelImgs;
	
	public AudioClip ButtonClicked;
	public AudioClip FailSound; 
	private int goldAmount; 
	
	public GUIStyle GoldStyle;
	public GUIStyle SliderStyle;
	
	public int GoldSize;
	public int SliderSize;
	public int LoadingSize;
	
	public float sensitivitySlider;
	
	private Rect defaultRect;
	
	//variables used to decide spacing of button placement according to Screen Resolution
	private float marg_x = Screen.width / 100f;
	private float marg_y = Screen.height / 80f;	
	private float pos_x = Screen.width / 10f;
	private float pos_y = Screen.height / 8f;
	private int width_x = Screen.width;
	private int height_y = Screen.height; 
	
	//Credits
	public string ProjectLeader;
	public string Designer;
	public string Programmer;
	public string SpecialThanks;
	
	//Boolean used to uses Unity Pro
	public bool UnityPro;
	
	//Boolean used to enable Loading Screen
	private bool isLoading;
	private GameObject LevelLoader;
	
	// Use this for initialization
	void Start () {
		
		Vungle.init(VungleAndroidID, VungleAppleID);
		
		//fixed font sizes of each label
		SliderStyle.fontSize = width_x/SliderSize;
		GoldStyle.fontSize = width_x/GoldSize;
		sensitivitySlider = PlayerPrefs.GetFloat("Sensitivity");
		
		//Sets UnityPro Preference Boolean to Int because PlayerPrefs cant save Booleans
		int UnityProStatus = System.Convert.ToInt32(UnityPro);
		PlayerPrefs.SetInt("Pro",UnityProStatus);
		
		// A missing key reads 0, which is outside the slider's 1 to 10 range, so a first run gets
		// 3 and it is stored.
		if(sensitivitySlider == 0){
			sensitivitySlider = 3;
			PlayerPrefs.SetFloat("Sensitivity", 3);
		}
		
		isLoading = false;
		
		LevelLoader = GameObject.Find("LoadingObject");
		
		// The same flag is also stored under "UnityPro", alongside "Pro" above, so both keys hold
		// 1 or 0.
		if(UnityPro){
			PlayerPrefs.SetInt("UnityPro", 1);
		} else {
			PlayerPrefs.SetInt("UnityPro", 0);
		}
		
	}
	
	void Update() {
		
		if(Application.platform == RuntimePlatform.Android){
		
			// Only on Android does releasing Escape (the back button) return to the Menu scene.
			if(Input.GetKeyUp(KeyCode.Escape)){
				Application.LoadLevel("Menu");
			}
		
		}
		
	}
	
	void OnGUI()
	{
		GUI.depth = 2;
		// A fully transparent background leaves only the button textures visible. Settings tints
		// it briefly and then restores it.
		GUI.backgroundColor = new Color (0f, 0f, 0f, 0f);
		
		// Gold is read on every pass, so gold spent or earned elsewhere shows without a restart.
		goldAmount = PlayerPrefs.GetInt("Gold");
		
		if (GUI.Button(new Rect(marg_x, marg_y, pos_x, pos_x), imgs[2]))
		{
			StartCoroutine(MyDelay("Settings", ButtonClicked));
		}
		
		if (GUI.Button(new Rect(width_x - marg_x - pos_x,marg_y, pos_x, pos_x),imgs[3]))
		{
			StartCoroutine(MyDelay("Store", ButtonClicked));
		}
		
		if (GUI.Button(new Rect(marg_x + marg_x + pos_x, height_y - marg_y - pos_x, pos_x * 3, pos_x), imgs[5]))
		{
			audio.clip = ButtonClicked;
			audio.Play();
			GameObject.Find("FreeGameObject").SendMessage("RequestPlayHavenContent");
		}
		
		if (GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x * 3, height_y - marg_y - pos_x, pos_x * 3, pos_x), imgs[6]))
		{
			audio.clip = ButtonClicked;
			audio.Play();
			GameObject.Find("MoreGameObject").SendMessage("RequestPlayHavenContent");
		}
		
		if (GUI.Button(new Rect(width_x * 0.5f - pos_x * 0.5f, height_y - marg_y - pos_y, pos_x, pos_y), imgs[7]))
		{
			StartCoroutine(MyDelay("Store", ButtonClicked));
		}
		
		GUI.Label(new Rect(width_x * 0.5f - pos_x * 0.5f, height_y - marg_y - (pos_y * 0.5f), pos_x, pos_y), "X  " + goldAmount, GoldStyle);
		
		
		if (GUI.Button(new Rect(marg_x, height_y - marg_y - pos_x, pos_x, pos_x), imgs[8]))
		{
			StartCoroutine(MyDelay("Menu", ButtonClicked));
		}
		
		if (GUI.Button(new Rect(width_x - pos_x - marg_x, height_y - marg_y - pos_x, pos_x, pos_x), imgs[9]))
		{
			StartCoroutine(MyDelay("LevelSelect", ButtonClicked));
		}
		
		// No panel flag is changed in this class, so each instance shows the panels set on it, and
		// several can draw at once.
		if (Menu)
		{	
			if (GUI.Button(new Rect(pos_x * 3, pos_y * 2.8f, pos_x * 4, pos_x *2), imgs[1]))
			{
				StartCoroutine(MyDelay("LevelSelect", ButtonClicked));

			}
			if (GUI.Button(new Rect(pos_x * 3, pos_y * 5, pos_x * 4, pos_y *2), imgs[16]))
			{
				audio.clip = ButtonClicked;
				audio.Play();
				Vungle.displayIncentivizedAdvert(true,"user");
			}
			
			if (GUI.Button(new Rect(marg_x, (height_y - marg_y * 2) - (pos_y * 2.5f), pos_x, pos_y), imgs[4]))
			{	
				StartCoroutine(MyDelay("Credits", ButtonClicked));

			}
		}
		
		if (Score)
		{
			GUI.Label(new Rect(pos_x * 2, pos_y * 2.7f, pos_x * 6, pos_x * 1.5f), imgs[10]);
						
			int numEnemyKill = PlayerPrefs.GetInt("Killed");
			string numEnemyKillString = "You Killed " + numEnemyKill.ToString() + " Enemies";
			GUI.Label(new Rect(pos_x * 2.3f, pos_y * 4.9f, pos_x * 6, pos_x), numEnemyKillString, SliderStyle);
			if (GUI.Button(new Rect(marg_x + marg_x + pos_x, height_y - marg_y - pos_x*1.9f, pos_x * 3, pos_x), imgs[13]))
			{
				// Setting this makes later OnGUI passes draw the loading image until the scene
				// changes.
				isLoading = true;
				

				audio.PlayOneShot(ButtonClicked);
				// The scene name is built from the stored level number; for example, NextLevel 3
				// gives "Level3". With UnityPro the LoadingObject loads it through LoadNextLevel;
				// otherwise Application.LoadLevel does.
				string nextLevel = "Level" + PlayerPrefs.GetInt("NextLevel").ToString();
				if(UnityPro){
					LevelLoader.SendMessage("LoadNextLevel",nextLevel);
				}
				if(!UnityPro){
					Application.LoadLevel(nextLevel);
				}
				
			}
			
			if (GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x * 3, height_y - marg_y - pos_x*1.9f, pos_x * 3, pos_x), imgs[14]))
			{
			StartCoroutine(MyDelay("Store", ButtonClicked));
			}
			
		}

		if (GameOver)
		{
			
			GUI.Label(new Rect(pos_x * 2, pos_y * 2.7f, pos_x * 6, pos_x*2), imgs[12]);
			if (GUI.Button(new Rect(marg_x + marg_x + pos_x, height_y - marg_y - pos_x*1.9f, pos_x * 3, pos_x), imgs[15]))
			{
				string currentLevel = PlayerPrefs.GetString("CurrentLevel");
				Application.LoadLevel(currentLevel);
			}
			
			if (GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x * 3, height_y - marg_y - pos_x*1.9f, pos_x * 3, pos_x), imgs[14]))
			{
				StartCoroutine(MyDelay("Store", ButtonClicked));
			}
		}
		if (Credits)
		{
			// This overwrites the size set in Start for the rest of this instance's life, so later
			// SliderStyle text, such as the Score and Settings labels, also uses width/40.
			SliderStyle.fontSize = width_x/40;
			
			GUI.Label(new Rect(pos_x * 3, pos_y * 1.75f, pos_x * 3.5f, pos_y * 1.3f), "Special Thanks to:", SliderStyle);
			
			GUI.Label(new Rect(pos_x * .5f, pos_y * 2.25f, pos_x * 3.5f, pos_y * 1.3f), "Project Manager " + ProjectLeader, SliderStyle);
			GUI.Label(new Rect(pos_x * .5f, pos_y * 2.75f, pos_x * 3.5f, pos_y * 1.3f), "Designer " + Designer, SliderStyle);
			GUI.Label(new Rect(pos_x * .5f, pos_y * 3.25f, pos_x * 3.5f, pos_y * 1.3f), "Programmer " + Programmer, SliderStyle);
			GUI.Label(new Rect(pos_x * .5f, pos_y * 3.75f, pos_x * 3.5f, pos_y * 1.3f), SpecialThanks, SliderStyle);
			
			
		}
		
		if (Settings)
		{	
			Rect sensitivityLabel = new Rect(pos_x * 3.25f,pos_y * 5,pos_x * 3.5f,pos_y * 1.3f);
			Rect sliderPosition = new Rect(pos_x * 3.25f,pos_y * 6,pos_x * 3.5f,pos_y * 1.3f);			
			GUI.backgroundColor = new Color(0.0f,200f,200f,255f);
			
			// The slider clamps to 1 through 10, and the value is written and saved on every pass.
			// The label truncates it, so 3.7 shows as 3.
			sensitivitySlider = GUI.HorizontalSlider(sliderPosition,sensitivitySlider, 1f, 10f);
			PlayerPrefs.SetFloat("Sensitivity",sensitivitySlider); 
			GUI.backgroundColor = new Color (0f, 0f, 0f, 0f);
			int sensitivityLabelNumber = (int) sensitivitySlider;
			GUI.Label(sensitivityLabel, "Sensitivity  " + sensitivityLabelNumber, SliderStyle);
			
			

			PlayerPrefs.Save();
			
			
		}
		

		if (LevelSelect)
		{	
			        
		}
		
		if(Store)
		{

		}
		
		if (GUI.Button(new Rect(pos_x, marg_y, pos_x *8, pos_x *2), imgs[0]))
			{
			StartCoroutine(MyDelay("Menu", ButtonClicked));
			}
			
		if (isLoading){
			
				if(UnityPro){
					// With UnityPro the loading image fills the screen at aspect 1.79; otherwise a
					// smaller label image is shown.
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),imgs[17],ScaleMode.ScaleToFit,true,1.79f);
				}
				
				if(!UnityPro){
					GUI.Label(new Rect(pos_x * 2, pos_y * 2.7f, pos_x * 6, pos_x*1.5f), imgs[11]);
				}
				
		}
		
	}
	/// <summary>
	/// Waits 80% of the clip length before loading, so a 0.5 s click plays for 0.4 s first. Each
	/// click starts its own coroutine, and audioVar must be non-null because its length is read.
	/// </summary>
	IEnumerator MyDelay(string levelName, AudioClip audioVar){
		audio.clip = audioVar;
		audio.Play();	
		yield return new WaitForSeconds(audio.clip.length*.8f);
		Application.LoadLevel(levelName);
	}
	
}
