/*
 * Plays the sprites in frames once, at one sprite per 1/framerate seconds. It uses the
 * SpriteRenderer if the object has one and the UI2DSprite otherwise. When the last frame is
 * reached it unloads the sprites, fires the onFinished callbacks and destroys the object unless
 * dontDestoryObject is set. Start caches both renderers, schedules the first frame and applies
 * customColor and customScale to the UI2DSprite. Update counts down delayStart first, then handles
 * a particle-only object, then advances at most one frame per call. RemoveOnFinished edits both
 * onFinished and the list currently being executed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI2DSpriteAnimationOnce : MonoBehaviour
{
	public int framerate = 20;
	public bool ignoreTimeScale = true;
	
	public Sprite[] frames;
	public float hpChangeDelay = 0;

	public float monsterMoveDelay = 0;
	public string monsterIconMove;
	
	public audio_manager.RuneSoundList attackSound;
	public audio_manager.RuneSoundList hitSound;

	public float delayStart = 0;

	public bool soundOnly = false;
	public bool dontDestoryObject = false;
	
	[HideInInspector]
	public string customParticle;
	
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	
	UnityEngine.SpriteRenderer mUnitySprite;
	UI2DSprite mNguiSprite;
	
	/// <summary>
	/// Index of the next frame to show; once it equals frames.Length no further frame is assigned.
	/// </summary>
	int mIndex = 0;
	/// <summary>
	/// Time, real or scaled according to ignoreTimeScale, after which the next frame may be shown.
	/// </summary>
	float mUpdate = 0f;
    /// <summary>
    /// Seconds since the first Update, counted in scaled time even while delayStart is still
    /// running.
    /// </summary>
    float delayDestroyTime = 0;

	[HideInInspector]
	public Color customColor = Color.white;
	[HideInInspector]
	public Vector3 customScale = new Vector3(1,1,1);
	[HideInInspector]
	public Vector3 customRotate = new Vector3(0,0,0);

	private ParticleSystem particleAnimate = null;

	/// <summary>
	/// Holds the callbacks being executed, so that RemoveOnFinished can also take entries out of it
	/// mid-run.
	/// </summary>
	List<EventDelegate> mTemp;
	
	// Use this for initialization
	void Start ()
	{
		mUnitySprite = GetComponent<SpriteRenderer>();
		mNguiSprite = GetComponent<UI2DSprite>();
		
		if (framerate > 0)
		{
			// At 20 fps the first frame is due 0.05 s after Start. With a negative framerate
			// mUpdate stays 0, so the first frame shows on the first eligible Update.
			mUpdate = (ignoreTimeScale ? RealTime.time : Time.time) + 1f / framerate;
		}

		if (mNguiSprite == null)
		{
			Debug.Log("mNguiSprite == null!");
		}
		else
		{
			mNguiSprite.color = customColor;
			mNguiSprite.transform.localScale = new Vector3(customScale.x, customScale.y, customScale.z);
		}

		particleAnimate = transform.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
	{
        delayDestroyTime += Time.deltaTime;
		if (delayStart > 0)
		{
			// The countdown does not move mUpdate, so once it ends any frame that is already due
			// is shown at once.
			delayStart -= Time.deltaTime;
			return;
		}

		// An object with a particle system and no frames is destroyed once no particles are alive
		// and more than one second has passed since its first Update.
		if(particleAnimate != null && particleAnimate.particleCount == 0 && frames.Length == 0 && !dontDestoryObject)
		{
            if (delayDestroyTime > 1f)
                DestroyObject(transform.gameObject);
		}
		
		if (framerate != 0 && frames != null &&  frames.Length > 0)
		{
			float time = ignoreTimeScale ? RealTime.time : Time.time;
			
			if (mUpdate < time && mIndex < frames.Length)
			{
				mUpdate = time;
				// Abs keeps the interval positive for a negative framerate; for example, -20 still
				// gives 0.05 s per frame.
				mUpdate = time + Mathf.Abs(1f / framerate);
				if (mUnitySprite != null)
				{
					// This SpriteRenderer branch wins when both renderers are present.
					mUnitySprite.sprite = frames[mIndex];
					++mIndex;
					
					if (mIndex >= frames.Length)
					{
						// free all used memory
						for (int i = 0; i < frames.Length; ++i)
						{
							Resources.UnloadAsset(frames[i]);
						}

						if (onFinished != null)
						{
							// Swapping in a fresh list before Execute sends callbacks added during
							// execution to the new list instead of the one being run.
							mTemp = onFinished;
							onFinished = new List<EventDelegate>();
							EventDelegate.Execute(mTemp);
							
							// Re-add the persistent callbacks
							for (int i = 0; i < mTemp.Count; ++i)
							{
								EventDelegate ed = mTemp[i];
								
								if (ed != null)
								{
									// Whatever Execute left in mTemp is added back with its own
									// oneShot flag, so the next run sees the same persistent
									// callbacks.
									EventDelegate.Add(onFinished, ed, ed.oneShot);
								}
							}
							mTemp = null;
						}


						if (!dontDestoryObject)
						{
							DestroyObject(transform.gameObject);
						}
					}
				}
				else if (mNguiSprite != null)
				{
					// The UI2DSprite path assigns nextSprite instead of sprite; the completion
					// handling below matches the branch above.
					mNguiSprite.nextSprite = frames[mIndex];
					++mIndex;
					
					if (mIndex >= frames.Length)
					{
						// free all used memory
						for (int i = 0; i < frames.Length; ++i)
						{
							Resources.UnloadAsset(frames[i]);
						}

						if (onFinished != null)
						{
							mTemp = onFinished;
							onFinished = new List<EventDelegate>();
							EventDelegate.Execute(mTemp);
							
							// Re-add the persistent callbacks
							for (int i = 0; i < mTemp.Count; ++i)
							{
								EventDelegate ed = mTemp[i];
								
								if (ed != null)
								{
									EventDelegate.Add(onFinished, ed, ed.oneShot);
								}
							}
							mTemp = null;
						}
						
						if (!dontDestoryObject)
						{
						  DestroyObject(transform.gameObject);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Set a delegate notification for when the animation finishes.
	/// </summary>
	public void SetOnFinished (EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished (EventDelegate del) { EventDelegate.Set(onFinished, del); }
	
	/// <summary>
	/// Add a notification delegate.
	/// </summary>
	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void AddOnFinished (EventDelegate del) { EventDelegate.Add(onFinished, del); }
	
	/// <summary>
	/// Remove the notification delegate.
	/// </summary>
	public void RemoveOnFinished (EventDelegate del)
	{
		if (onFinished != null) onFinished.Remove(del);
		// Removing from mTemp as well lets a callback remove itself or another callback while the
		// list runs, before the re-add loop copies entries back.
		if (mTemp != null) mTemp.Remove(del);
	}
}
