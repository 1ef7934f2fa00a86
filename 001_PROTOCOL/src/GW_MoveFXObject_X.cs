/*
 * Moves this object along its local x at movespeed while endpar is alive; once endpar dies, the
 * object snaps back to its parent, or destroys itself if it has no parent.
 */
using UnityEngine;

public class GW_MoveFXObject_X : MonoBehaviour {
	public ParticleSystem endpar;
	public float movespeed = 1.0f;

	void Update () {
		if (endpar)
		{
			if (!endpar.IsAlive())
			{
				if (gameObject.transform.parent != null)
				{
					gameObject.transform.position = gameObject.transform.parent.transform.position;
				}
				else
				{
					Destroy(gameObject);
				}
			}
			else
			{
				transform.Translate(Time.deltaTime * movespeed, 0, 0);
			}
		}
	}
}
