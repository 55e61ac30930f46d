/*
 * Holds a text popup's string and screen position, stamping Time.time at construction so its age
 * can be measured.
 */
using UnityEngine;

public class ScoreOverlay  {
	public string overlayString;
	public float creationTime;
	public int posX;
	public float posY;
	
	public ScoreOverlay(string overlayString, int posX, float posY) {
		this.overlayString=overlayString;
		this.posX=posX;
		this.posY=posY;
		creationTime=Time.time;
	}
}
