// Stand-in for 2D Toolkit (outside code, not served by any registry; its art is missing): sprites
// keep their sprite names and colours, animators their clip, text meshes their text, and buttons
// raise their events when the host presses and releases them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	static List<string> names = new List<string> ();
	public Color color = Color.white;
	public int spriteId = -1;

	public string spriteName { get { return spriteId < 0 ? null : names[spriteId]; } }

	public int GetSpriteIdByName (string name) {
		if (!names.Contains (name))
			names.Add (name);
		return names.IndexOf (name);
	}

	public void SetSprite (string name) {
		spriteId = GetSpriteIdByName (name);
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dSlicedSprite : tk2dBaseSprite {
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clip;

	public void Play (string clip) {
		this.clip = clip;
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}

public class tk2dUIItem : MonoBehaviour {
	public event Action OnDown, OnUp, OnClick;

	public void Press () {
		if (OnDown != null)
			OnDown ();
	}

	public void Release () {
		if (OnUp != null)
			OnUp ();
		if (OnClick != null)
			OnClick ();
	}
}

public class tk2dCamera : MonoBehaviour {
	public tk2dCameraResolutionOverride[] resolutionOverride;
}

public class tk2dCameraResolutionOverride {
	public enum AutoScaleMode { FitWidth, FitHeight }

	public AutoScaleMode autoScaleMode;
}
