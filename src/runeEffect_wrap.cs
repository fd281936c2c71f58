/*
 * A vine segment that loses one life for each drag passing over it and reports its death to its
 * panel_wrap. It then drops under gravity and respawns later. Start records the initial life and
 * jitters the child offset. initMyTweenPos or initMyTweenPosForBigVine configures the parent tween
 * before startToMove runs it. startToFall uses Invoke to schedule resetFade, resetPosition and
 * restartDisplay, which restore the vine for another pass.
 */
using UnityEngine;

public class runeEffect_wrap : MonoBehaviour {


    public panel_wrap myControlPanel;

    public Rigidbody myBody;
    public TweenColor myTweenColor;
    public TweenPosition myPos;
    public TweenPosition myParentPos;
    public TweenAlpha myFade;
    public BoxCollider myBoxCollider;

    public ParticleSystem hitEffect;



    public UITexture myTexture;

    private float fadeDelay;

    private int myInitLife;

    /// <summary>
    /// Start copies this default into myInitLife so that restartDisplay can refill it.
    /// </summary>
    public int myLife = 8;


    public void decreaseLife()
    {
        myLife--;
        myTweenColor.Toggle();

        if (myLife <= 0)
        {
            myControlPanel.vineIsDead(this);
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_flankAttack);
        }
        else
        {
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_slash);
        }
        hitEffect.Emit(5);
    }
	void Start () 
    {
        myInitLife = myLife;

        //move random
        myPos.from = Vector3.zero;
        myPos.to = new Vector3((float)GlobatData.rndValue(-5,5), (float)GlobatData.rndValue(-5,5),0.0f);
        myPos.enabled = true;
	}

    public void initMyTweenPos(Vector3 pos, int number)
    {
        myParentPos.to = pos;
        // Duration grows with number: a base d becomes d*(number+1), so d=0.5 with number 3 gives
        // 2.0.
        myParentPos.duration += myParentPos.duration * number;

    }

    public void initMyTweenPosForBigVine(Vector3 pos, int number)
    {

        //init position
        myParentPos.from = pos;
        myParentPos.to = pos;


        // Integer division: number 5 adds 2*duration of delay, while numbers 0 and 1 add nothing.
        myParentPos.delay += myParentPos.duration * (number / 2);


         transform.localPosition = pos;

        if(myFade != null )
        {
            // Saved so that restartDisplay can restore the stagger, because resetFade sets the
            // delay to zero.
            fadeDelay =  myParentPos.duration * (number / 2);
            myFade.delay = fadeDelay;
        }
    }

    public void startToMove()
    {
        myParentPos.enabled = true;

        if (myFade != null)
        {
            myFade.enabled = true;
        }
    }



    public void startToFall(float respawnTime)
    {
       
        // With the collider off, no further hits land while the vine falls; restartDisplay turns
        // it back on.
        myBoxCollider.enabled = false;
        myBody.useGravity = true;
        myBody.AddForce(new Vector3((float)GlobatData.rndValue(-30, 30), 0.0f, 0.0f));

        if (myFade != null)
        {
            Invoke("resetFade", 2.0f);
        }
        Invoke("resetPosition", 3.0f);
        Invoke("restartDisplay", respawnTime);
    }

    public void resetFade()
    {
        if (myFade != null)
        {
            myFade.delay = 0.0f;
            myFade.PlayReverse();
        }
    }

    public void resetPosition()
    {
        myTexture.enabled = false;

        myBody.useGravity = false;
        myBody.velocity = Vector3.zero;
        myBody.angularVelocity =Vector3.zero;
        //move back
        transform.localPosition = myPos.to;
        myParentPos.ResetToBeginning();
    }

    public void restartDisplay()
    {
        myTexture.enabled = true;
        myLife = myInitLife;
        myParentPos.PlayForward();

        if (myFade != null)
        {
            myFade.delay = fadeDelay;
            myFade.PlayForward();
        }

        myBoxCollider.enabled = true;
    }

    /// <summary>
    /// NGUI sends OnDragOver while a drag passes over this collider, and each event costs one life.
    /// </summary>
    void OnDragOver()
    {
        decreaseLife();
    }
      
}
