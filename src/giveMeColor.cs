/*
 * Each color() call moves colorNr through 0, 1, 2 and 3, then back to 0.
 */
using UnityEngine;

public class giveMeColor : MonoBehaviour
{
	public int colorNr;

	public void color()
	{
		colorNr = colorNr + 1;
		if(colorNr > 3)
		{
			colorNr = 0;
		}
	}
}
