/*
 * On screens other than 4:3, scales and moves the direct children to match parentWidget's current
 * size against the design size in parentWidth and parentHeight, then disables itself. Position
 * offsets use the raw ratio. Scale, font size and tween targets use a ratio that is 1 unless its
 * scale flag is set, and is then rounded by GlobatData.Round.
 */
using UnityEngine;

public class adjustToMatchBackground : MonoBehaviour {
		public UIWidget parentWidget;
		public bool adjustX = false;
		public bool adjustY = false;
		public bool scaleXflg = false;
		public bool scaleYflg = false;
		public bool XmovePlus = false;
		public bool YmovePlus = false;
		public bool modifyTween = false;
	
		/// <summary>
		/// Design size that the ratios divide by; it must be nonzero for the ratio to be finite.
		/// </summary>
		public float parentWidth = 0;
		public float parentHeight = 0;


// Use this for initialization
		void Awake () {
	
		}

		void Start () {
			if(GlobatData.gv().is43ratio)
			{
				this.enabled = false;
			}
		}

// Update is called once per frame
		void Update () {

			float offsetX = 0;
			float offsetY = 0;

			if(parentWidget == null)
			{
				Debug.Log("parentWidget == null! "+ transform.name);
				return;
			}

			float xRatio = (float)parentWidget.width / (float)parentWidth;
			float yRatio = (float)parentWidget.height / (float)parentHeight;

			float moveXRatio = xRatio;
			float moveYRatio = yRatio;

			foreach (Transform child in transform)
			{
				if(adjustX)
				{
					if(XmovePlus)
					{
						// With x at 100 and a ratio of 1.2, the offset is -20 with XmovePlus,
						// moving the child to 80. Without XmovePlus it is +20, moving the child to
						// 120, which is ratio times x.
						offsetX = child.localPosition.x - moveXRatio * child.localPosition.x;
					}
					else
					{
						offsetX = -( child.localPosition.x - moveXRatio * child.localPosition.x );
					}
				}
				if(adjustY)
				{
					if(YmovePlus)
					{
						offsetY = child.localPosition.y - moveYRatio * child.localPosition.y;
					}
					else
					{
						offsetY = -( child.localPosition.y - moveYRatio * child.localPosition.y );
					}
				}
				// xRatio is overwritten here, which is why the offsets read the saved copies
				// moveXRatio and moveYRatio.
				if(!scaleXflg) xRatio = 1;
				if(!scaleYflg) yRatio = 1;

				xRatio = GlobatData.Round(xRatio);
				yRatio = GlobatData.Round(yRatio);

				if(child.GetComponent<adjustFontSize>()!= null)
				{
					UILabel lUILabel = child.GetComponent<UILabel>();
					if(lUILabel != null)
					{
						// This runs before the doNotAdjust check, so a child with both markers
						// still has its font scaled.
						lUILabel.fontSize = (int) (lUILabel.fontSize * xRatio );
					}
				}

				if(child.GetComponent<doNotAdjust>()!= null)
				{
					continue;
				}
							
				// Offsets are truncated to whole units before being added.
				child.transform.localPosition = new Vector3( child.transform.localPosition.x + (int)offsetX, child.transform.localPosition.y + (int)offsetY, child.transform.localPosition.z);
				child.transform.localScale = new Vector3( child.transform.localScale.x * xRatio, child.transform.localScale.y * yRatio, child.transform.localScale.z);

				TweenPosition lTween = child.GetComponent<TweenPosition>();
				if(lTween != null && modifyTween)
				{
					// The tween restarts from the adjusted position; both the x and y of its
					// target are scaled by xRatio.
					lTween.from = new Vector3(child.transform.localPosition.x , child.transform.localPosition.y, child.transform.localPosition.z ); 
					lTween.to = new Vector3(xRatio * lTween.to.x, xRatio * lTween.to.y, lTween.to.z); 
					lTween.enabled = true;
				}

				TweenByPosition lTweenBy = child.GetComponent<TweenByPosition>();
				if(lTweenBy != null && modifyTween)
				{
					lTweenBy.to = new Vector3(xRatio * lTweenBy.to.x, xRatio * lTweenBy.to.y, lTweenBy.to.z); 
				}
			}

			enabled = false;
		}
}
