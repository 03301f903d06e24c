/*
 * Spins this object about its local up axis each physics step while enabled and the game has
 * started and is not over.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	Transform _Transform;

	public int _RotateDirection;
	public float _RotateSpeed;
	public bool _IsRotateEnable;

	void Start () {
		_Transform = transform;
	}

	void Update () {
	}

	void FixedUpdate()
	{
		if (_IsRotateEnable && GameScene._Instance._IsGameStart && !GameScene._Instance._IsGameOver) {
			// Degrees per fixed step, so -1 reverses the spin and 0 stops it.
			_Transform.Rotate (Vector3.up, _RotateSpeed * _RotateDirection);
		}
	}
}
