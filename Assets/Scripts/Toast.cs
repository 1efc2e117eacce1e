/*
 * Passes a message and a duration to an Android Java object built through Unity's bridge.
 */
using UnityEngine;

public class Toast  {


	static public  int  LENGTH_LONG =1;
	static public  int LENGTH_SHORT =0;


	public static void showText(string message,int duration)
	{
		new AndroidJavaObject("admob.admob",message,duration);
	}

}
