/*
 * Blanks the assigned label's text once, five seconds after the component starts, through a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class Dissapear : MonoBehaviour {

	public UILabel UItext;

	// Use this for initialization
	void Start () 
	{	
		StartCoroutine(WaitAndPrint());
	}

	private IEnumerator WaitAndPrint() 
	{
		yield return new WaitForSeconds(5);
	    UItext.text = string.Empty;
	}
}
