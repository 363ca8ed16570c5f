// Stand-in for 2D Toolkit (tk2d), written for this project: a sprite is a name with a colour and a sorting
// order; an animator plays its default clip on the frame loop, and a clip that does not loop ends after its
// length and calls AnimationCompleted; a button, when tapped and enabled, sends its message to its target.
using System;
using UnityEngine;

public class tk2dSprite : Renderer {
	public Color color = new Color(1, 1, 1, 1);

	public string spriteName { get; private set; }

	public void SetSprite(string name) => spriteName = name;
}

public class tk2dSpriteAnimationClip {
	public string name;
	public float length;
	public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	tk2dSpriteAnimationClip current;
	float played;

	public tk2dSpriteAnimationClip DefaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	/// <summary>True while a clip is current, paused or not.</summary>
	public bool Playing => current != null;
	public bool Paused { get; private set; }

	public bool IsPlaying(string name) => current != null && current.name == name;

	/// <summary>Starts the default clip from its start.</summary>
	public void Play() {
		current = DefaultClip;
		played = 0;
		Paused = false;
	}

	public void Pause() => Paused = true;

	public void Resume() => Paused = false;

	public void Stop() {
		current = null;
		Paused = false;
	}

	void Update() {
		if (current == null || Paused || current.loop)
			return;
		played += Engine.FrameTime;
		if (played < current.length)
			return;
		var clip = current;
		Stop();
		AnimationCompleted?.Invoke(this, clip);
	}
}

public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;
	/// <summary>Sent with the message when set.</summary>
	public object messageArgument;

	public void Tap() {
		if (enabled && gameObject.activeInHierarchy)
			targetObject.SendMessage(messageName, messageArgument);
	}
}
