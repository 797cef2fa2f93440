using UnityEngine;

/// <summary>
/// The level's enemies are this object's children.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    public int Children
    {
        get
        {
            return transform.childCount;
        }
    }

    public Transform this[int index]
    {
        get
        {
            return transform.GetChild(index);
        }
    }
}
