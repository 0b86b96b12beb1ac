/*
 * Scales the button exactly as ButtonAnimationScript does, using the same ButtonProcess coroutine
 * and state fields: shrink to 0.93 on press, grow to 1.05 and settle to 1 on click, snap to 1 on
 * release or drag-out. It adds hold-to-repeat. OnPress copies the pressed state into
 * PressUpgradeFlag and starts PressUpgrade. When DataManager.instance.m_nLastPlayWave is 6 or
 * more, PressUpgrade keeps calling parentObject.UpgradeButtonClick while the button stays held.
 */
using UnityEngine;
using System.Collections;

public class StatUpButtonAnim : MonoBehaviour {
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
	
	private float m_fAnimationTime;
	private float m_fBackupButtonSize;
	private int ButtonProcessCount;
	
	/// <summary>
	/// Mirrors the latest OnPress argument; PressUpgrade loops only while it stays true.
	/// </summary>
	private bool PressUpgradeFlag;
	
	/// <summary>
	/// Target of the repeated UpgradeButtonClick calls; if it is null, the first repeat throws
	/// NullReferenceException.
	/// </summary>
	public CharacterCellObject parentObject;
	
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
				// Same shrink as the click-free press: 0.965 at 0.025 s, held at 0.93 from 0.05 s.
				fSizePercent = m_fAnimationTime / 0.05f;
				fSizePercent = (fSizePercent >= 1f ? 1f : fSizePercent);
				fSize = 1f - 0.07f * fSizePercent;				
				buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
				
				if(m_fAnimationTime >= 0.05f)
				{
					buttonTransform.localScale = new Vector3(0.93f, 0.93f, 0f);					
				}				
				break;
			case eButtonState.DragOut:				
				break;
			case eButtonState.Click:
				switch(eFadeState)
				{
				case eFade.FadeIn:
					// From a captured scale of 0.93, gab is 0.12, giving 0.99 at 0.04 s and 1.05
					// at 0.08 s.
					float gab = 1.05f - m_fBackupButtonSize;
				
					fSizePercent = m_fAnimationTime / 0.08f;
					fSizePercent = (fSizePercent >= 1f ? 1f : fSizePercent);
					fSize = m_fBackupButtonSize + gab * fSizePercent;
					buttonTransform.localScale = new Vector3(fSize, fSize, 0f);
					
					if(m_fAnimationTime >= 0.08f)
					{
						buttonTransform.localScale = new Vector3(1.05f, 1.05f, 0f);
						eFadeState = eFade.FadeOut;
						m_fAnimationTime = 0f;
					}
					break;
				case eFade.FadeOut:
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
		
		// Runs once the flag clears, restoring scale 1 and the idle state.
		ButtonProcessCount--;
		buttonTransform.localScale = new Vector3(1f, 1f, 0f);						
				
		eFadeState = eFade.None;
		m_fAnimationTime = 0f;
		ButtonProcessFlag = false;
		eState = eButtonState.None;
	}
	
	void OnPress(bool isPressed)
	{
		// Set on every call, so a release stops a running PressUpgrade loop on its next frame
		// whatever the animation state.
		PressUpgradeFlag = isPressed;
		if(isPressed && eState == eButtonState.None)
		{
			m_fAnimationTime = 0f;
			ButtonProcessFlag = true;
			StartCoroutine(ButtonProcess());
			ButtonProcessCount++;
			eState = eButtonState.Press;	
			
			if(isPressed)
			{
				// Started only together with a new animation from idle; a press during a click
				// animation gets no repeat.
				StartCoroutine(PressUpgrade());
			}			
		}
		else if(!isPressed)
		{
			buttonTransform.localScale = new Vector3(1f, 1f, 0f);						
			
			eFadeState = eFade.None;
			m_fAnimationTime = 0f;
			ButtonProcessFlag = false;
			eState = eButtonState.None;
		}	
	}
	
	IEnumerator PressUpgrade()
	{		
		float pressTime = 0f;
		float pressDelayTime = 0f;
		// Checked once, at press time: below wave 6 the coroutine ends at once and holding does
		// nothing.
		if(DataManager.instance.m_nLastPlayWave < 6)
		{
			yield break;
		}
		
		while(PressUpgradeFlag)
		{
			// Uses scaled Time.deltaTime, unlike the scale animation, so the repeat stops
			// advancing while the time scale is 0.
			pressTime += Time.deltaTime;
			// After 0.5 s of holding, a call fires every 0.2 s, so the first comes about 0.7 s
			// after the press and a 1.5 s hold gives about five calls, at 0.7, 0.9, 1.1, 1.3 and
			// 1.5 s. Resetting pressDelayTime to 0 drops the overshoot, so each gap runs slightly
			// past 0.2 s.
			if(pressTime >= 0.5f)
			{
				pressDelayTime += Time.deltaTime;
				if(pressDelayTime >= 0.2f)
				{
					pressDelayTime = 0f;
					parentObject.UpgradeButtonClick();
				}
				
			}
			yield return null;
		}
	}
	
	void OnClick()
	{		
		eState = eButtonState.Click;
		eFadeState = eFade.FadeIn;
		m_fAnimationTime = 0f;
		m_fBackupButtonSize = buttonTransform.localScale.x;
		// A coroutine that is still counted, whose flag OnPress(false) has just cleared, is
		// revived by setting the flag again rather than by starting a second one.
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
		// Moving back over the button after a drag-out restarts the shrink from time 0.
		if(eState == eButtonState.DragOut)
		{
			m_fAnimationTime = 0f;
			eState = eButtonState.Press;
		}		
	}
}
