// Stand-in for the EasyFont text mesh: it keeps the text and style the game sets; the mesh is the renderer's.
using UnityEngine;

public class EasyFontTextMesh : Component {
	public string text;
	public int FontSize;
	public float Size;
	public Color FontColorTop, FontColorBottom;
	public bool EnableShadow;
	public Color ShadowColor;
	public bool EnableOutline;
	public Color OutlineColor;
}
