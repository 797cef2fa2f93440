/*
 * Gives the name of the level that was last loaded.
 */
using UnityEngine;

public static class SceneManagement
{
    public static string Name
    {
        get
        {
            return Application.loadedLevelName;
        }
    }
}
