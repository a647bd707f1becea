/*
 * Each frame, every touch is mapped to world space. A touch ending on this door's collider in
 * December opens the door only on or after its day number, and only when it is the next door in
 * order. Opening saves progress and replaces GameMaster's picture and door.
 */
using UnityEngine;
using System;

public class luukku : MonoBehaviour {
	
	public int luukunNro;
	private GameObject master;
	private GameMaster masterScript;
	private Vector3 wp;
	private Vector2 hitPos;
	
	void Start () {
		master = GameObject.FindGameObjectWithTag("GameController");
		masterScript = master.GetComponent("GameMaster") as GameMaster;
	}
	
	void Update () {
		foreach(Touch t in Input.touches){
			
			wp = Camera.main.ScreenToWorldPoint(t.position);
			hitPos = new Vector2(wp.x,wp.y);
			
			if(collider2D.OverlapPoint(hitPos) && t.phase == TouchPhase.Ended){
				
				DateTime today = DateTime.Today;
				if(today.Month >= 12){
				
					// Example: door 5 opens from the 5th on, and only when avattuLuukku is 4.
					if(System.DateTime.Today.Day >= luukunNro && masterScript.avattuLuukku == luukunNro-1){
						
						masterScript.avattuLuukku++;
						
						PlayerPrefs.SetInt("avattu",masterScript.avattuLuukku);
						PlayerPrefs.Save();
						if(masterScript.avattuLuukku < 25){
							Destroy(masterScript.currentKuva);
							masterScript.currentKuva=(GameObject) Instantiate(masterScript.kuvat[masterScript.avattuLuukku]);
							masterScript.currentLuukku=(GameObject) Instantiate(masterScript.luukut[masterScript.avattuLuukku]);
						}
						
						Destroy(gameObject);
					}
				}else{
					Debug.Log("wrong month");
				}
			}
		}
	}
}
