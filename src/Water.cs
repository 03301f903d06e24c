using UnityEngine;

public class Water : MonoBehaviour {
	public Transform[] _Water1;
	public Transform[] _Water2;
	public Transform[] _Water3;
	float _SpeedY1=0.001f;
	float _SpeedY2=0.002f;
	float _SpeedY3=0.003f;	
	// Use this for initialization
	void Start () {


	}
	
	// Runs on the fixed step, so the scroll speed doesn't follow the frame rate.
	void FixedUpdate () {
		// _Water2 and _Water3 must be at least as long as _Water1, which sets the loop count.
		for (int i=0;i<_Water1.Length;i++)
		{

			_Water1[i].Translate(new Vector3(-0.005f,0,0));
			_Water2[i].Translate(new Vector3(-0.01f,0,0));
			_Water3[i].Translate(new Vector3(-0.02f,0,0));
			// A piece past -8.13 jumps 21.54 to the right, so the strip loops.
			if (_Water1[i].position.x<=-8.13f)
			{
				_Water1[i].Translate(new Vector3(21.54f,0,0));
			}
			if (_Water2[i].position.x<=-8.13f)
			{
				_Water2[i].Translate(new Vector3(21.54f,0,0));
			}
			if (_Water3[i].position.x<=-8.13f)
			{
				_Water3[i].Translate(new Vector3(21.54f,0,0));
			}
		}

	}
}
