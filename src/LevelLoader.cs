using UnityEngine;

/// <summary>
/// Sits on the object named LoadingObject and loads the level that GuiTemp or LevelButton sends it.
/// </summary>
public class LevelLoader : MonoBehaviour {
	
	void LoadNextLevel (string levelName) {
		Application.LoadLevel(levelName);
	}
}
