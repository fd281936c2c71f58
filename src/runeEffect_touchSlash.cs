/*
 * Places a slash target at the given x with a random y, then tweens it vertically over one second.
 * destoryMySelf marks it slashed, fades it out and swaps its steady particles for a one-off burst.
 */
using UnityEngine;

public class runeEffect_touchSlash : MonoBehaviour {

    public int myNo;

    public panel_touchSlash controlScript;

    public TweenAlpha myFade;
    public TweenPosition myPos;

    public bool beenSlash = false;

    public ParticleSystem circleParticle;
    public ParticleSystem trailParticle;
    public ParticleSystem destoryParticle;
    // Use this for initialization
    void Start () {

    }

    public void setPos(float xPos)
    {
        // The start and end y values are drawn separately, so the tween moves only vertically
        // along x = xPos.
        int yPos = GlobatData.rndValue(-200, 200);
        transform.localPosition = new Vector3(xPos, (float)yPos, 0.0f);

        myPos.from = new Vector3(xPos, (float)yPos, 0.0f);

        yPos = GlobatData.rndValue(-200, 200);
        myPos.to = new Vector3(xPos, (float)yPos, 0.0f);
        myPos.duration = 1.0f;
        myPos.enabled = true;
    }

    public void destoryMySelf()
    {
        beenSlash = true;
        myFade.PlayReverse();
        circleParticle.enableEmission = false;
        trailParticle.enableEmission = false;
        destoryParticle.Emit(15);
    }
}
