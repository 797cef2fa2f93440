using UnityEngine;

/// <summary>
/// Finds the scene's live object of a type; null when there is none.
/// </summary>
public static class Locator
{
    public static T Get<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
