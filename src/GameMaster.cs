/*
 * Restores the opened-door count from PlayerPrefs at startup and spawns the matching door and
 * picture, state that luukku later advances.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {
	
	public int avattuLuukku;
	public GameObject[] luukut;
	public GameObject[] kuvat;
	public GameObject currentLuukku;
	public GameObject currentKuva;
	
	void Start () {
		
		if(PlayerPrefs.HasKey("avattu")){
			avattuLuukku = PlayerPrefs.GetInt("avattu");
		}
		
		// Past 24, only the last picture spawns.
		if(avattuLuukku <= 24){
			currentLuukku=(GameObject) Instantiate(luukut[avattuLuukku]);
		
			currentKuva=(GameObject) Instantiate(kuvat[avattuLuukku]);
		}else{
			currentKuva=(GameObject) Instantiate(kuvat[24]);
		}
	}
}
