/*
 * Loops the "fly" animation whenever the object is enabled. When rotate is set, it spins about the
 * vertical axis at 50 degrees per second; otherwise resetRotation holds it at identity rotation.
 */
using UnityEngine;

public class PresentationBird : MonoBehaviour {
	public bool rotate=true;
	public bool resetRotation=true;
	// Use this for initialization
	void OnEnable () {
		if(resetRotation){
			transform.rotation = Quaternion.identity;
		}
		animation["fly"].wrapMode = WrapMode.Loop;
		animation["fly"].speed=1;
		animation.Play("fly");


	}
	
	// Update is called once per frame
	void Update () {
		if(rotate){
			transform.Rotate(Vector3.down*Time.deltaTime*50);
		}else if(resetRotation){
			transform.rotation = Quaternion.identity;
		}
	}

	public bool Rotate {
		get {
			return rotate;
		}
		set {
			rotate = value;
		}
	}
}
