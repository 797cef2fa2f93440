using UnityEngine;
using Ionic.Zip;

public class LevelButton : MonoBehaviour {



    public string LevelToLoad;
    public float offsetx;
    public float offsety;
    public GUIStyle LevelStyle;
    GameObject LevelLoader;


    private GameObject currentObject;
    private Vector3 offset;
    private Vector3 pos;
    private int UnityProInt;
    private bool isLoading = false;
  private Camera cam;

  void Start() {
    UnityProInt = PlayerPrefs.GetInt("UnityPro");
     cam = Camera.main;
     // These assignments override any inspector values for the label offset.
     offsetx = -0.7f;
    offsety = -0.4f;
        
    // if no LevelToLoad is specified, assume the name of the Gameobject is the scene to load
    if (string.IsNullOrEmpty(LevelToLoad))
      LevelToLoad = transform.gameObject.name;
    LevelLoader = GameObject.Find("LoadingObject");
    currentObject = transform.gameObject;




        
    // size the font relative to the screen width
    LevelStyle.fontSize = Screen.width / 45;
        
    // load the font from the Resources folder
    LevelStyle.font = (Font) Resources.Load("Minecrafter");

    LevelStyle.normal.textColor = Color.white;
  }
    void OnGUI(){
    offset.x = offsetx;
    offset.y = offsety;
    GUI.backgroundColor = new Color(0, 0, 0, 0);

    pos = Camera.main.WorldToScreenPoint(currentObject.transform.position + offset);

    // GUI y runs down from the top while screen points run up from the bottom, so y is flipped
    // against Screen.height.
    GUI.Label(new Rect(pos.x+2, Screen.height - pos.y+2, 1, 1),LevelToLoad, LevelStyle);


    }

  void OnMouseDown() {
    isLoading = true;
    // PlayerPrefs returns 0 for a missing key, so direct loading is the default.
    if (UnityProInt == 0){
      Application.LoadLevel(LevelToLoad);
    }
    if (UnityProInt == 1){
      // Needs an object named LoadingObject in the scene.
      LevelLoader.SendMessage("LoadNextLevel", LevelToLoad);
    }
  }
}
