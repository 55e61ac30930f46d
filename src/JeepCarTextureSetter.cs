/*
 * Paints each team's flag texture onto the car bodies and their silhouettes. The player's side
 * gets the texture for gMyTeamId, and the opponents get the one for gOppTeamId.
 */
using UnityEngine;

public class JeepCarTextureSetter : MonoBehaviour {
	
	public Transform myJeep;
	public Transform myTeamPlayerJeep;
	public Transform oppJeep1;
	public Transform oppJeep2;
	
	
	public Transform myJeepSiluet;
	public Transform myTeamPlayerJeepSiluet;
	public Transform oppJeep1Siluet;
	public Transform oppJeep2Siluet;
	
	private GameGlobals gameGlobals;
	
	public void Start () {
		SetTextures();
	}
	
	public void SetTextures () {
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		
		// An id of -1 on either side leaves every texture untouched.
		if(gameGlobals.gMyTeamId == -1 || gameGlobals.gOppTeamId == -1){
			return;
		}
		
		// Team id 0 loads "cartext_1" from the flag_textures folder under Resources.
		string myTeamTexture = "cartext_" + (gameGlobals.gMyTeamId + 1);
		
        Texture2D t_my = (Texture2D)Resources.Load("monster-truck/flag_textures/" + myTeamTexture, typeof (Texture2D));
		
		string oppTeamTexture = "cartext_" + (gameGlobals.gOppTeamId + 1);
		Texture2D t_opp = (Texture2D)Resources.Load("monster-truck/flag_textures/" + oppTeamTexture, typeof (Texture2D));
		
		// Each CarBody renderer needs at least five materials, and all five receive the same
		// texture; unassigned transforms are skipped.
		for(int i =0; i < 5; i++){
			
			if(myJeep != null)
				myJeep.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_my;
			if(myTeamPlayerJeep != null)
				myTeamPlayerJeep.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_my;
			if(oppJeep1 != null)
				oppJeep1.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_opp;
			if(oppJeep2 != null)
				oppJeep2.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_opp;
			
			if(myJeepSiluet != null)
				myJeepSiluet.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_my;
			if(myTeamPlayerJeepSiluet != null)
				myTeamPlayerJeepSiluet.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_my;
			if(oppJeep1Siluet != null)
				oppJeep1Siluet.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_opp;
			if(oppJeep2Siluet != null)
				oppJeep2Siluet.Find("CarBody").GetComponent<MeshRenderer>().materials[i].mainTexture = t_opp;
			
		}
	}
	
	void Update () {
	
	}
}
