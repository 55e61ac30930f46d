/*
 * Records and replays recent play using two parallel object sets: allSourceTransforms are the live
 * objects and allTargetTransforms are replay copies at the same indices. While replayStatus is
 * RECORD, FixedUpdate writes each source's position and Euler rotation into a 300-slot ring
 * buffer. stopRecord snapshots that buffer and computes the frame range to play.
 * replayPreviousRecord swaps cameras, renderers and shadows to the copies and sets Time.timeScale
 * to 0. Update then steps frames on real time until the range ends or the screen is touched, and
 * escReplay swaps everything back and restores the saved game status.
 */
using UnityEngine;

public class GameReplayController : MonoBehaviour {
	
	/// <summary>
	/// Two separate status fields use these codes: replayStatus for recording and
	/// previousReplayStatus for playback.
	/// </summary>
	public static int REPLAY_STATUS_DONT = 1;
	public static int REPLAY_STATUS_RECORD = 0;
	public static int REPLAY_STATUS_REPLAY = 2;
	public static int REPLAY_STATUS_PREVIOUSREPLAY = 3;

	public Camera mainCam;
    public Camera replayCam;
	
	/// <summary>
	/// Ring buffer size; recording at the fixed timestep, this caps how much play one replay can
	/// show.
	/// </summary>
	private int maxPoints = 300;
	
	public Transform[] allSourceTransforms;
    public Transform[] allTargetTransforms;
	
	private JCarWheelPoint[] carTransPoints;
	
	private JCarWheelPoint[] previousGoalCarTransPoints;
	
	private GameLogicControl gameLogicControl;
	
	private GameHUD gameHUD;
	
	private int index;
	
	private  GameGlobals gameGlobals;
	
	public float replayTimeDelta;
	
	public int replayStatus = REPLAY_STATUS_DONT;
	public int previousReplayStatus = REPLAY_STATUS_DONT;
	private int previousGameLogicControlStatus;
	
	private int replayMaxPoints = 300;
	private int previousReplayMaxPoints = 300;
	
	private int replayindex = 1;
	private int previousReplayindex = 1;
	private int tempPreviousReplayindex = 1;
	
	public Transform myReplayCameraPos1;
	public Transform myReplayCameraPos2;
	public Transform myReplayCameraPos3;
	public Transform myReplayCameraPos4;
	
	public Transform oppReplayCameraPos1;
	public Transform oppReplayCameraPos2;
	public Transform oppReplayCameraPos3;
	public Transform oppReplayCameraPos4;
	
	private float lastUpdateTime;
	
	public Transform[] objectsToHide;
	
	public JBallShadow jBallShadow;
	
	public Transform[] jeepShadows;
	// Use this for initialization
	void Start () {
		gameLogicControl = (GameLogicControl) FindObjectOfType(typeof(GameLogicControl));
		
		gameHUD = (GameHUD) FindObjectOfType(typeof(GameHUD));
		
		gameGlobals = (GameGlobals) FindObjectOfType(typeof(GameGlobals));
		
		carTransPoints = new JCarWheelPoint[maxPoints];
		
		previousGoalCarTransPoints = null;
		
		mainCam.enabled = true;
		replayCam.enabled = false;
		
		// Live objects are shown and replay copies hidden; for names containing "Wheel" or "ball"
		// the renderer sits on the first child. The loop counts allTargetTransforms, so
		// allSourceTransforms needs at least as many entries.
		for(int i =0; i < allTargetTransforms.Length; i++){
			if(allTargetTransforms[i].name.Contains("Wheel") || allTargetTransforms[i].name.Contains("ball")){
				allTargetTransforms[i].GetChild(0).renderer.enabled = false;
			}else{
				allTargetTransforms[i].renderer.enabled = false;
			}
			
			if(allSourceTransforms[i].name.Contains("Wheel") || allSourceTransforms[i].name.Contains("ball")){
				allSourceTransforms[i].GetChild(0).renderer.enabled = true;
			}else{
				allSourceTransforms[i].renderer.enabled = true;
			}
		}
		
		
		jBallShadow.changeToNormalPlay();
		for(int i = 0; i < jeepShadows.Length ; i++){
			jeepShadows[i].GetComponent<JJeepShadow>().changeToNormalPlay();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("replay")){
			setReplayCameraPosition(1);
			replayPreviousRecord(false);
		}
		
		
		if(Input.GetButtonDown("replayBut1")){
			setReplayCameraPosition(1);
			replayPreviousRecord(false);
		}
		
		if(Input.GetButtonDown("replayBut2")){
			setReplayCameraPosition(2);
			replayPreviousRecord(false);
		}
		
		if(Input.GetButtonDown("replayBut3")){
			setReplayCameraPosition(3);
			replayPreviousRecord(false);
		}
		
		if(Input.GetButtonDown("replayBut4")){
			setReplayCameraPosition(4);
			replayPreviousRecord(false);
		}
		
		
		
		// Any touch during playback ends the replay.
		if(iPhoneInput.touchCount > 0 && previousReplayStatus == REPLAY_STATUS_PREVIOUSREPLAY){
			escReplay();
		}
		
		
		// With timeScale at 0, FixedUpdate no longer runs, so playback advances here on unscaled
		// real time, one recorded frame per 1.1 fixed timesteps.
		if(previousReplayStatus == REPLAY_STATUS_PREVIOUSREPLAY && Time.realtimeSinceStartup - lastUpdateTime > 1.1 * Time.fixedDeltaTime){
				lastUpdateTime = Time.realtimeSinceStartup;
				previousReplayPoint();
			
		}
		
	}
    void FixedUpdate () {
		if(replayStatus == REPLAY_STATUS_RECORD){
			recordPoint();
		}
    }
	
	public void initializeAndStartRecord(){
		// Each call allocates a new buffer and sets index to 0, so recording always begins empty.
		carTransPoints = new JCarWheelPoint[maxPoints];
		index = 0;
		replayStatus = REPLAY_STATUS_RECORD;
	}
	
	public void stopRecord(){
		if(replayStatus == REPLAY_STATUS_DONT){
			return;
		}
		
		replayStatus = REPLAY_STATUS_DONT;
		
		//copy carTransPoints to previousGoalCarTransPoints
		previousGoalCarTransPoints = new JCarWheelPoint[maxPoints];
		for(int i =0 ; i < carTransPoints.Length; i++){
			previousGoalCarTransPoints[i] = carTransPoints[i];
		}
		
		// Sets the range of growing indices to play, each taken modulo 300. Under 300 frames,
		// playback runs from 1 up to index - 1. After a wrap, index 450 gives 451 to 749, which is
		// slots 151 to 299 then 0 to 149, oldest first.
		if(index < maxPoints){
			previousReplayindex = 1;
			previousReplayMaxPoints = index;
		}else{
			previousReplayindex = index + 1;
			previousReplayMaxPoints = index + maxPoints;
		}
	}
	
	private void recordPoint(){
		// index keeps growing and the modulo wraps it into the buffer, so the newest frame
		// overwrites the oldest. Each entry holds source i's position at 2i and its Euler angles
		// at 2i + 1.
		int ind = index % maxPoints;
		
		Vector3[] temp = new Vector3[carTransPoints.Length*2];
		for(int i = 0; i < allSourceTransforms.Length; i++){
			temp[i*2] = allSourceTransforms[i].position;
			temp[i*2+1] = allSourceTransforms[i].rotation.eulerAngles;
		}
		carTransPoints[ind].vect = temp;
		index++;
	}
	
	public void replayPreviousRecord(bool controlIfReplaying){
		// Nothing plays until stopRecord has run at least once. With controlIfReplaying true, as
		// in the goal sequence, a replay in progress is left alone and camera 1 is chosen here.
		// Manual calls restart from the first frame, with the camera already placed.
		if(previousGoalCarTransPoints == null){
			return;
		}
		
		if(controlIfReplaying && previousReplayStatus == REPLAY_STATUS_PREVIOUSREPLAY){
			return;
		}
		
		if(controlIfReplaying){
			setReplayCameraPosition(1);
		}
		
		previousReplayStatus = REPLAY_STATUS_PREVIOUSREPLAY;
		
		tempPreviousReplayindex = previousReplayindex;
		
		mainCam.enabled = false;
		replayCam.enabled = true;
		for(int i =0; i < allTargetTransforms.Length; i++){
			if(allTargetTransforms[i].name.Contains("Wheel") || allTargetTransforms[i].name.Contains("ball")){
				allTargetTransforms[i].GetChild(0).renderer.enabled = true;
			}else{
				allTargetTransforms[i].renderer.enabled = true;
			}
			
			
			if(allSourceTransforms[i].name.Contains("Wheel") || allSourceTransforms[i].name.Contains("ball")){
				allSourceTransforms[i].GetChild(0).renderer.enabled = false;
			}else{
				allSourceTransforms[i].renderer.enabled = false;
			}
		}
		
		
		jBallShadow.changeToRePlay();
		for(int i = 0; i < jeepShadows.Length ; i++){
			jeepShadows[i].GetComponent<JJeepShadow>().changeToRePlay();
		}
		
		gameHUD.resumeGame();
		
		// The game status is saved for escReplay to restore, and timeScale 0 freezes physics and
		// scaled time during playback.
		previousGameLogicControlStatus = gameLogicControl.gameStatus;
		Time.timeScale = 0;
	}
	
	private void previousReplayPoint(){
		// Reaching the end of the range closes the replay through escReplay.
		if(tempPreviousReplayindex >= previousReplayMaxPoints){
			escReplay();
			return;
		}
		int ind = tempPreviousReplayindex % maxPoints;
		tempPreviousReplayindex++;
		
		Vector3[] temp = previousGoalCarTransPoints[ind].vect;
		for(int i =0 ; i < allTargetTransforms.Length; i++){
			if(i == 0){
				// The replay camera stays in place and turns to follow the first object's recorded
				// position.
				replayCam.transform.LookAt(temp[i*2]);
			}
			allTargetTransforms[i].position = temp[i*2];
			allTargetTransforms[i].rotation = Quaternion.Euler(temp[i*2+1]);
		}
	}
	
	private void escReplay(){
		mainCam.enabled = true;
		replayCam.enabled = false;
		previousReplayStatus = REPLAY_STATUS_DONT;
		for(int i =0; i < allTargetTransforms.Length; i++){
			if(allTargetTransforms[i].name.Contains("Wheel") || allTargetTransforms[i].name.Contains("ball")){
				allTargetTransforms[i].GetChild(0).renderer.enabled = false;
			}else{
				allTargetTransforms[i].renderer.enabled = false;
			}
			
			if(allSourceTransforms[i].name.Contains("Wheel") || allSourceTransforms[i].name.Contains("ball")){
				allSourceTransforms[i].GetChild(0).renderer.enabled = true;
			}else{
				allSourceTransforms[i].renderer.enabled = true;
			}
			
		}
		
		jBallShadow.changeToNormalPlay();
		for(int i = 0; i < jeepShadows.Length ; i++){
			jeepShadows[i].GetComponent<JJeepShadow>().changeToNormalPlay();
		}
		
		gameLogicControl.gameStatus =  previousGameLogicControlStatus;
		gameHUD.pauseGame();
	}
	
	private void setReplayCameraPosition(int whichCamera){
		// Camera positions depend on which team scored; with neither flag set, the camera keeps
		// its last position.
		if(gameLogicControl.isMyTeamScoredGoal){
			switch (whichCamera){
				case 1 : replayCam.transform.position = myReplayCameraPos1.position;
				         break;
				case 2 : replayCam.transform.position = myReplayCameraPos2.position;
				         break;
				case 3 : replayCam.transform.position = myReplayCameraPos3.position;
				         break; 
				case 4 : replayCam.transform.position = myReplayCameraPos4.position;
				         break;      
			}
		}else if(gameLogicControl.isOppTeamScoredGoal){
			switch (whichCamera){
				case 1 : replayCam.transform.position = oppReplayCameraPos1.position;
				         break;
				case 2 : replayCam.transform.position = oppReplayCameraPos2.position;
				         break;
				case 3 : replayCam.transform.position = oppReplayCameraPos3.position;
				         break; 
				case 4 : replayCam.transform.position = oppReplayCameraPos4.position;
				         break;      
			}
		}
	}
	
	
	
	
}
