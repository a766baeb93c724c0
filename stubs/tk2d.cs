// Stand-in for the 2D Toolkit sprite kit (tk2d*), with only the members that src/ calls. The art is
// missing, so the sprite collection is a blank placeholder and every animation a 1 s placeholder clip.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	internal static readonly List<string> names = new List<string>();

	/// <summary>Each new sprite name gets the next id.</summary>
	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name))
			names.Add(name);
		return names.IndexOf(name);
	}
}

public class tk2dSprite : MonoBehaviour
{
	static readonly tk2dSpriteCollectionData placeholder = new tk2dSpriteCollectionData();
	internal int spriteId = -1;

	public Color color = new Color(1f, 1f, 1f, 1f);
	public int SortingOrder { get; set; }
	public tk2dSpriteCollectionData Collection { get { return placeholder; } }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	/// <summary>The name of the sprite shown.</summary>
	internal string spriteName { get { return spriteId < 0 ? "" : tk2dSpriteCollectionData.names[spriteId]; } }
}

public class tk2dSpriteAnimationClip { }

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	readonly tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
	int framesLeft;

	public void Play() { framesLeft = 60; }

	void Update()
	{
		if (framesLeft > 0 && --framesLeft == 0 && AnimationCompleted != null)
			AnimationCompleted(this, clip);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance;

	void Awake() { Instance = this; }
}

/// <summary>While enabled, a press sends ActionDown and a release ActionUp to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public Camera viewCamera;
	public GameObject targetObject;
	public string ActionDown = "";
	public string ActionUp = "";

	void OnMouseDown() { Send(ActionDown); }

	void OnMouseUp() { Send(ActionUp); }

	void Send(string action)
	{
		if (targetObject != null)
			targetObject.SendMessage(action);
	}
}
