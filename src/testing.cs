/*
 * Each public method stores its level number in mainmenu.currentlevel and then loads scene build
 * index 1.
 */
using UnityEngine;

public class testing : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// All these methods load the same scene; only the stored number differs, and the shown
	/// passenger scripts read mainmenu.currentlevel to index per-level arrays as currentlevel - 1.
	/// </summary>
	public void l1()
	{
		mainmenu.currentlevel = 1;
		Application.LoadLevel (1);
	}
	public void l2()
	{
		mainmenu.currentlevel = 2;
		Application.LoadLevel (1);
	}
	public void l3()
	{
		mainmenu.currentlevel = 3;
		Application.LoadLevel (1);
	}
	public void l4()
	{
		mainmenu.currentlevel = 4;
		Application.LoadLevel (1);
	}
	public void l5()
	{
		mainmenu.currentlevel = 5;
		Application.LoadLevel (1);
	}
	public void l9()
	{
		mainmenu.currentlevel = 9;
		Application.LoadLevel (1);
	}
	public void l6()
	{
		mainmenu.currentlevel = 6;
		Application.LoadLevel (1);
	}
	public void l10()
	{
		mainmenu.currentlevel = 10;
		Application.LoadLevel (1);
	}
	public void l7()
	{
		mainmenu.currentlevel = 7;
		Application.LoadLevel (1);
	}
	public void l8()
	{
		mainmenu.currentlevel = 8;
		Application.LoadLevel (1);
	}
}
