// Stand-in for 2D Toolkit (tk2d), the renderer's sprites: only the values the game sets.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
