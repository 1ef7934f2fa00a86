/*
 * An empty Unity component; its Start and Update hold no code.
 */
using UnityEngine;

public class MailUnitAttributeDlg : MonoBehaviour {
		
	void Start () {
	
	}
	
	void Update () {
	
	}
}
