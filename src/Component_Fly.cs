/*
 * Flings a piece off screen. On enable it picks random upward, sideways and gravity values, with
 * the sideways direction taken from the parent Monster_Component. Each frame it spins the child
 * and moves the piece, and once the piece leaves the scene bounds it asks the parent to remove it.
 */
using UnityEngine;

public class Component_Fly : MonoBehaviour {
	public Transform componentChild;
	private bool isMove;
	private float upSpeed;//向上飞的移动距离
	private float downSpeed;//向下飞的移动距离
	private Vector2 sceneSize = Vector2.zero;
	private float rotateIncrement = 1f;
	private float leftSpeed;
	private float rightSpeed;
	private float downAcceleration;//重力加速度

	private void OnEnable () {
		initMove ();
	}

	public void initMove () {
		sceneSize = GameManager.instance.getSceneSize ();
		upSpeed = Random.Range (0.12f, 0.16f);
		downSpeed = 0.05f;
		float speed = Random.Range (0.2f, 0.3f);
		// Left-facing pieces drift left and spin +0.3 degrees per frame; all others drift right
		// and spin -0.3.
		if (transform.parent.GetComponent<Monster_Component> ().getDirection () == ComponentDirection.ComponentDirection_Left) {
			rotateIncrement = 0.3f;
			leftSpeed = speed;
			rightSpeed = 0f;
		} else {
			rotateIncrement = -0.3f;
			leftSpeed = 0f;
			rightSpeed = speed;
		}
		downAcceleration = Random.Range (4f, 5f);
		isMove = true;
	}

	private void Update () {
		componentChild.eulerAngles = new Vector3 (componentChild.eulerAngles.x, componentChild.eulerAngles.y, componentChild.eulerAngles.z + rotateIncrement);
		if (isMove) {
			// downSpeed grows by itself times deltaTime times downAcceleration, so it rises
			// exponentially. At 60 fps and an acceleration of 4.5 it gains about 7.5% a frame, and
			// starting from 0.05 it passes upSpeed (0.12 to 0.16) after about 12 to 16 frames,
			// when the piece starts falling.
			downSpeed += downSpeed * Time.deltaTime * downAcceleration;
			transform.Translate (Vector3.up * upSpeed);
			transform.Translate (Vector3.down * downSpeed);
			transform.Translate (Vector3.left * leftSpeed);
			transform.Translate (Vector3.right * rightSpeed);
		}
		//移出屏幕范围
		if (transform.position.y > sceneSize.y / 2 || transform.position.y < -sceneSize.y / 2 || transform.position.x > sceneSize.x / 2 || transform.position.x < -sceneSize.x / 2) {
			isMove = false;
			transform.parent.GetComponent<Monster_Component> ().removeComponent(gameObject);
		}
	}
}
