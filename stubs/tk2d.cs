// Stand-in for the 2D toolkit's text mesh: a component that holds its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
