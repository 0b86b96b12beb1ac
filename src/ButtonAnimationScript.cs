/*
 * Animates a button by scaling its transform. A press shrinks it to 0.93 over 0.05 s. A click
 * grows it from its current size to 1.05 over 0.08 s and then settles it to 1 over 0.05 s. Release
 * or drag-out snaps it back to 1. The event handlers only set eState, eFadeState and
 * m_fAnimationTime, while one ButtonProcess coroutine reads those fields each frame and writes
 * localScale for as long as ButtonProcessFlag stays true.
 */
using UnityEngine;
using System.Collections;

public class ButtonAnimationScript : MonoBehaviour 	
{
	enum eButtonState
	{
		None,
		Press,
		DragOut,
		DragOver,
		Click,
		Max,
	}
	
	enum eFade
	{
		None,
		FadeIn,
		FadeOut,
	};
	
	private eButtonState eState;
	private eFade eFadeState;
	private bool ButtonProcessFlag;
	private Transform buttonTransform;
	
	/// <summary>
	/// Seconds spent in the current animation phase; every handler and each phase change sets it
	/// back to 0, so each phase's ratio starts from zero.
	/// </summary>
	private float m_fAnimationTime;
	/// <summary>
	/// Scale x captured by OnClick and used as the start of the click grow; after a finished press
	/// shrink it is 0.93.
	/// </summary>
	private float m_fBackupButtonSize;
	/// <summary>
	/// Count of ButtonProcess coroutines that have started but not yet finished; the starter
	/// increments it and the coroutine decrements it on exit.
	/// </summary>
	private int ButtonProcessCount;
	
	void Start () {
		buttonTransform = gameObject.transform;
	}
	
	void Update () {
	
	}
	
	IEnumerator ButtonProcess()
	{
		float fSizePercent = 0f;
		float fSize = 1f;
		
		while(ButtonProcessFlag)
		{
			// Advances by each frame's real time, so the durations hold at any frame rate, and
			// while the game is paused.
			m_fAnimationTime += Time.unscaledDeltaTime;
			switch(eState)
			{
			case eButtonState.Press:
				// The ratio is clamped to 1 after 0.05 s; at 0.025 s a ratio of 0.5 gives 1 -
				// 0.035 = 0.965, and the scale ends at 0.93.
				fSizePercent = m_fAnimationTime / 0.05f;
				fSizePercent = (fSizePercent >= 1f ? 1f : fSizePercent);
				fSize = 1f - 0.07f * fSizePercent;				
				buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
				
				if(m_fAnimationTime >= 0.05f)
				{
					buttonTransform.localScale = new Vector3(0.93f, 0.93f, 0f);					
				}				
				break;
			// Nothing is drawn here because OnDragOut already set scale 1; the loop keeps running
			// so that OnDragOver can resume the shrink.
			case eButtonState.DragOut:				
				break;
			case eButtonState.Click:
				switch(eFadeState)
				{
				case eFade.FadeIn:
					// Grows from the scale captured at click to 1.05 over 0.08 s; from 0.93, gab
					// is 0.12, so at 0.04 s the size is 0.93 + 0.06 = 0.99.
					float gab = 1.05f - m_fBackupButtonSize;
				
					fSizePercent = m_fAnimationTime / 0.08f;
					fSizePercent = (fSizePercent >= 1f ? 1f : fSizePercent);
					fSize = m_fBackupButtonSize + gab * fSizePercent;
					buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
					
					// Snaps to exactly 1.05 so that FadeOut starts from a known size, with its
					// timer reset.
					if(m_fAnimationTime >= 0.08f)
					{
						buttonTransform.localScale = new Vector3(1.05f, 1.05f, 0f);
						eFadeState = eFade.FadeOut;
						m_fAnimationTime = 0f;
					}
					break;
				case eFade.FadeOut:
					// Settles from 1.05 to 1 over 0.05 s, for example 1.025 at 0.025 s; clearing
					// the flag at the end ends the loop after this frame's yield.
					fSizePercent = m_fAnimationTime / 0.05f;
					fSizePercent = fSizePercent >= 1f ? 1f : fSizePercent;
					fSize = 1.05f - 0.05f * fSizePercent;
				
					buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
					
					if(m_fAnimationTime >= 0.05f)
					{
						buttonTransform.localScale = new Vector3(1f, 1f, 0f);						
				
						eFadeState = eFade.None;
						m_fAnimationTime = 0f;
						ButtonProcessFlag = false;
						eState = eButtonState.None;
					}
					break;
				}
				
				break;
			}
			
			yield return null;
		}
		
		// Reached once the flag is cleared, either by FadeOut finishing or by OnPress(false);
		// restores scale 1 and the idle state even if the loop stopped mid-animation.
		ButtonProcessCount--;
		buttonTransform.localScale = new Vector3(1f, 1f, 0f);						
				
		eFadeState = eFade.None;
		m_fAnimationTime = 0f;
		ButtonProcessFlag = false;
		eState = eButtonState.None;
	}
	
	void OnPress(bool isPressed)
	{
		// A press starts an animation only from idle, so a press during a click animation is
		// ignored.
		if(isPressed && eState == eButtonState.None)
		{
			m_fAnimationTime = 0f;
			ButtonProcessFlag = true;
			// StartCoroutine runs the body up to its first yield at once, so that first pass still
			// sees eState as None and only advances the timer; the shrink begins on the next
			// frame.
			StartCoroutine(ButtonProcess());
			ButtonProcessCount++;
			eState = eButtonState.Press;			
		}
		else if(!isPressed)
		{
			// Release cancels whatever is running: scale goes back to 1 and the flag is cleared,
			// so the coroutine leaves its loop when it next resumes.
			buttonTransform.localScale = new Vector3(1f, 1f, 0f);						
			
			eFadeState = eFade.None;
			m_fAnimationTime = 0f;
			ButtonProcessFlag = false;
			eState = eButtonState.None;
		}	
	}
	
	void OnClick()
	{		
		eState = eButtonState.Click;
		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0f;
		m_fBackupButtonSize = buttonTransform.localScale.x;
		// If OnPress(false) has just cleared the flag, the coroutine has not resumed yet and the
		// count is still 1; setting the flag again keeps that coroutine alive for the click
		// instead of starting a second one.
		if(!ButtonProcessFlag && ButtonProcessCount == 0)
		{
			ButtonProcessFlag = true;
			StartCoroutine(ButtonProcess());
			ButtonProcessCount++;
		}
		else
		{
			ButtonProcessFlag = true;
		}		
	}
	
	void OnDragOut()
	{
		eState = eButtonState.DragOut;
		m_fAnimationTime = 0f;
		buttonTransform.localScale = new Vector3(1f, 1f, 0f);		
	}
	
	void OnDragOver()
	{
		// Moving back over the button after a drag-out restarts the shrink from time 0; in any
		// other state this does nothing.
		if(eState == eButtonState.DragOut)
		{
			m_fAnimationTime = 0f;
			eState = eButtonState.Press;
		}		
	}
}
