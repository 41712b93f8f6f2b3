using UnityEngine;

public enum PlayerMoveStatus {
	Run,
	Jump
}

/// <summary>
/// The jump game's runner: a tap while running jumps and lands back where it was, and each berry
/// it touches scores a point.
/// </summary>
public class Player_Move : MonoBehaviour {

	public PlayerMoveStatus status;
	public float JumpHeight = 8f;
	public float JumpTime = 0.8f;
	float jumpClock;
	float groundY;

	void Update () {
		if(status == PlayerMoveStatus.Run && Input.GetMouseButtonDown(0)){
			status = PlayerMoveStatus.Jump;
			jumpClock = 0;
			groundY = transform.position.y;
		}
		if(status == PlayerMoveStatus.Jump){
			jumpClock += Time.deltaTime;
			float height = jumpClock < JumpTime ? JumpHeight * (float)System.Math.Sin(Mathf.PI * jumpClock / JumpTime) : 0;
			transform.position = new Vector3(transform.position.x, groundY + height, transform.position.z);
			if(jumpClock >= JumpTime){
				status = PlayerMoveStatus.Run;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.name != JumpManager.inst.Berry_prefab.name + "(Clone)") return;
		JumpManager.inst.Point++;
		JumpManager.inst.ScorePoint();
		Destroy(other.gameObject);
	}
}
