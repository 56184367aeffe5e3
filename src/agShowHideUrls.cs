/*
 * Shows btn1 and btn2 while any object in menu is active and hides them otherwise, calling
 * SetActive only when a state must change.
 */
using UnityEngine;

public class agShowHideUrls : MonoBehaviour {

	
	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;
	bool anyMenu;
	
	void Update()
	{
		anyMenu=false;
		foreach( GameObject go in menu )
		{
			if( go.activeSelf ) anyMenu=true;
		}
		
		if( anyMenu )
		{
			if( !btn1.activeSelf ) btn1.SetActive(true);
			if( !btn2.activeSelf ) btn2.SetActive(true);
		}
		else
		{
			if( btn1.activeSelf ) btn1.SetActive(false);
			if( btn2.activeSelf ) btn2.SetActive(false);
		}
	}
}
