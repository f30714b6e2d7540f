using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha starts at 1 and moves in fadeDir, so the scene fades in
/// from opaque.
/// </summary>
public class SceneFading : MonoBehaviour
{	//https://unity3d.com/learn/tutorials/modules/beginner/2d/scene-transitions?playlist=17093
	public Texture2D fadeOutTexture;	// the texture that will overlay the screen. This can be a black image or a loading graphic
	public float fadeSpeed = 0.8f;		// the fading speed

	private int drawDepth = -1000;		// the texture's order in the draw hierarchy: a negative number means on top
	private float alpha = 1.0f;			// the texture's alpha value between 0 and 1
	private int fadeDir = -1;

	/// <summary>
	/// OnGUI can run more than once per frame, so alpha advances only on the repaint event.
	/// </summary>
	void OnGUI()
	{
		// fade out/ in the alpha value using a direction, a speed and Time.deltaTime to convert the operation to seconds
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
		// force (clamp) the number between 0 and 1 because GUI.color uses alpha values between 0 and 1
		alpha = Mathf.Clamp01(alpha);

		// set the color of our GUI (in this case the texture).
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// make sure the texture is drawn on top of everything else
		GUI.depth = drawDepth;
		// draw the full screen texture
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fadeOutTexture);
	}

	// sets fadeDir to the direction parameter making the scene fade in if -1 and out if 1
	public float BeginFade (int direction)
	{
		fadeDir = direction;
		// A full 0-to-1 fade takes 1/fadeSpeed seconds: 1.25 s at 0.8.
		return(fadeSpeed);
	}
		
	// OnLevelWasLoaded is called when a level is loaded
	void OnLevelWasLoaded()
	{
		BeginFade(-1);
	}
	public void StopFade (){
		// Same as a fade in: the overlay goes back toward transparent.
		BeginFade (-1);
	}
}
