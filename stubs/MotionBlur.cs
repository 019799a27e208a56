// Stand-in for the MotionBlur image effect of Unity's standard assets: it keeps the amount, nothing
// is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount;
}
