using UnityEngine;

/// <summary>
/// A radar blip's target and whether the blip stays on the rim when the target is out of range.
/// </summary>
public class NavBlipReference : MonoBehaviour
{
    public Transform m_NavBlipReference;
    public bool m_EdgeMode;
}
