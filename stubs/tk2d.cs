// Stand-in for 2D Toolkit's sprites and UI mask: they keep what the game sets; drawing is the renderer's.
using UnityEngine;

public class tk2dBaseSprite : Component {
	public string spriteName;
	public Vector3 scale = Vector3.one;
	public void SetSprite(string name){ spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite {}

public class tk2dSlicedSprite : tk2dBaseSprite {}

public class tk2dUIMask : Component {
	public Vector2 size;
	// Rebuilds the mask's mesh from size: the renderer's work, nothing to do here.
	public void Build(){}
}
