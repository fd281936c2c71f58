/*
 * Moves the object along a quadratic Bezier curve from a start point through a control point to a
 * random end point inside half the screen size. BezierTime is the curve parameter; with TotalTime
 * 1 and t = 0.5 the point is 0.25·start + 0.5·control + 0.25·end. Update picks a new start and end
 * point only once, and the position is the curve value doubled.
 */
using UnityEngine;

//重复 算贝塞尔曲线拿到的值

public class randomMoveObject : MonoBehaviour {
	public float ControlPointX = 20;
	public float ControlPointY = 50;
	public float EndPointX = 50;
	public float EndPointY;
	public float BezierTime;
	public float TotalTime = 1;
	public float StartPointX;
	public float StartPointY;

	//target value
	public float CurveX;
	public float CurveY;
	private int xPos;
	private int yPos;
	private int totalDirectionChange;

	void Start () {
		xPos = (int)GlobatData.getScreenWidth() / 2;
		yPos = (int)GlobatData.getScreenHeight() / 2;

		EndPointX = GlobatData.rndValue(-xPos,xPos);
		EndPointY = GlobatData.rndValue(-yPos,yPos);
		Debug.Log("xPos = " + xPos + ", yPos = " + yPos);
	}

	// Update is called once per frame
	void Update () {
		BezierTime += Time.deltaTime;
		// totalDirectionChange limits this to a single re-aim.
		if (BezierTime >= TotalTime && totalDirectionChange < 1) {
			BezierTime = 0;
			StartPointX = transform.localPosition.x;
			StartPointY = transform.localPosition.y;
			EndPointX = GlobatData.rndValue(-xPos,xPos);
			EndPointY = GlobatData.rndValue(-yPos,yPos);
			totalDirectionChange++;
		}

		CurveX = (TotalTime-BezierTime)*(TotalTime-BezierTime)*StartPointX + 2*BezierTime*(TotalTime-BezierTime)*ControlPointX + BezierTime*BezierTime*EndPointX;
		CurveY = (TotalTime-BezierTime)*(TotalTime-BezierTime)*StartPointY + 2*BezierTime*(TotalTime-BezierTime)*ControlPointY + BezierTime*BezierTime*EndPointY;

		transform.localPosition = new Vector3(CurveX*2,CurveY*2,1);

	}
}
