/*
 * Runs a guided pickup-and-delivery task on top of the base game mode. In the FREE state, entering
 * the pickup trigger brakes the car and fades the screen to black. It then schedules midblack at
 * 0.5 s, which shows the destination, its marker and path and switches to TAKEOUT. At 1 s it
 * schedules blacklater, which releases the brake, marks the car occupied and advances the
 * tutorial. In TAKEOUT, reaching the destination fades the screen again and schedules endmidblack,
 * then endlater, which opens the game-over screen. guidereset cancels any pending steps and
 * restarts the task at the pickup.
 */
using UnityEngine;

public class GuideModeController : GameModeController
{
	public UILabel[] disuilabel;
	public UISprite[] disuisprite;
	public Checkcollider takeoutman;
	public minimapFlaginfo MinimapTakeoutStartObj;
	public minimapFlaginfo MinimapDesObj;
	public Checkcollider DestinationObj;
	private DesMan desmanscript;
	public string[] hintcontent;
	public bool ishavehit;
	private float timecal;
	public static GuideModeController instance;
	private bool firstEnter = true;
	
	/// <summary>
	/// The first instance wins; OnDestroy clears the field only if it still points to this object.
	/// </summary>
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
	}
	public void midblack(){
		minimap.ClearThePath();
		DestinationObj.transform.parent.gameObject.SetActiveRecursively(true);
		Vector3 dispos=DestinationObj.transform.parent.position;
		// Converts world coordinates to minimap local space: the offset from the block map's
		// start, plus 200 on x or 100 on z, divided by 5. For example, x = 300 with startX = 0
		// gives (300 + 200) / 5 = 100.
		float x = (dispos.x-VirtualminiMapController.instance.blockMap.startX + 200) / 5;
		float z=(dispos.z-VirtualminiMapController.instance.blockMap.startY + 100) / 5;
		this.MinimapDesObj.transform.localPosition =new Vector3(x,-396,z);
		this.MinimapDesObj.gameObject.SetActiveRecursively(true);
		minimap.setMinimapDes(MinimapDesObj.transform.position,false);
		DrawThePath(dispos,MinimapDesObj.CurNearPoint);
		takeoutman.transform.parent.gameObject.SetActiveRecursively(false);
		// Re-arms the pickup trigger's firstFlag now that the pickup is hidden.
		takeoutman.firstFlag = true;
		this.MinimapTakeoutStartObj.gameObject.SetActiveRecursively(false);
		PlayerCarState.instance.CurrentState = PLAYERCARSTATE.TAKEOUT;
		timecal=0.0f;
	}
	public void endmidblack(){
		minimap.ClearThePath();
		desmanscript = DestinationObj.transform.parent.GetComponent<DesMan>();
		desmanscript.getexpresslater();
		this.MinimapDesObj.transform.localPosition = new Vector3(0f,0f,0f);
		this.MinimapDesObj.gameObject.SetActiveRecursively(false);

	}
	public void blacklater(){
		GameController.instance.currentCar.isbrake = false;
		this.isEmptyCar = false;
		GameUIControllerNew.instance.ChangeEmptycarState(isEmptyCar);
		FirstUIcontroller.instance.NextStep(null);
		this.timestop=false;
	}
	public void endlater(){
		GameUIControllerNew.instance.GameOverUIEnter(2, 0);
	}
	public void SetTakeoutStart(){
		Vector3 startpos=takeoutman.transform.parent.position;
		takeoutman.transform.parent.gameObject.SetActiveRecursively(true);
		float x = (startpos.x-VirtualminiMapController.instance.blockMap.startX + 200) / 5;
		float z=(startpos.z-VirtualminiMapController.instance.blockMap.startY + 100) / 5;
		this.MinimapTakeoutStartObj.transform.localPosition =new Vector3(x,-396,z);
		this.MinimapTakeoutStartObj.gameObject.SetActiveRecursively(true);
		minimap.setMinimapDes(MinimapTakeoutStartObj.transform.position,false);
		DrawThePath(startpos,MinimapTakeoutStartObj.CurNearPoint);
	}
	public void TakeoutStartEnter(){
		GameController.instance.currentCar.isbrake=true;
		GameUIControllerNew.instance.blackappear();
		Invoke("midblack",0.5f);
		Invoke("blacklater",1.0f);
		// The state stays FREE until midblack runs 0.5 s later. Without clearing the trigger here,
		// every update in that window would schedule the fade again.
		takeoutman.isEnter=false;
	}
	public void TakeoutTaskProcess(){
		
		if(DestinationObj.isEnter){
			
			GameUIControllerNew.instance.blackappear();
			Invoke("endmidblack",0.5f);
			Invoke("endlater",1.0f);
			// Cleared at once, because the state stays TAKEOUT and this check runs on every
			// update.
			DestinationObj.isEnter=false;
		}
	}
	
	
	public override void MyUpdate ()
	{
		base.MyUpdate ();
		// Sets both pools' counters to zero once, on this mode's first update.
		if (firstEnter) {
			AICarPoolController.instance.CurPhonetypeAIcarNum = 0;
			NPCPoolController.instance.CurPhonetypeAINum = 0;
			firstEnter = false;
		}
		switch (PlayerCarState.instance.CurrentState)
		{
		case PLAYERCARSTATE.FREE:
			if(takeoutman.isEnter){
				TakeoutStartEnter();
			}
			// Once settimebegin has armed the timer, a hint appears every 60 s while the car is
			// free and every 100 s while it carries a passenger. The timer is shared between the
			// two states and is reset by each hint and by midblack.
			if(ishavehit){
				timecal+=Time.deltaTime;
				if(timecal>60){
					FirstUIcontroller.instance.taskhintappear(hintcontent[1]);
					timecal=0;
				}
			}
			break;
		case PLAYERCARSTATE.TAKEOUT:
			if(ishavehit){
				timecal+=Time.deltaTime;
				if(timecal>100){
					FirstUIcontroller.instance.taskhintappear(hintcontent[1]);
					timecal=0;
				}
			}
			TakeoutTaskProcess();
			break;
		}
	}
	
	public override void Exit ()
	{
		base.Exit ();
	}
	
	
	public override void RetryMode ()
	{
		base.RetryMode ();
	}
	
	public override void Reset ()
	{
		base.Reset ();
		// Besides the base reset, hides every listed label and sprite.
		for(int i = 0;i<disuilabel.Length;i++) {
			disuilabel[i].enabled = false;
		}
		for(int i = 0;i<disuisprite.Length;i++) {
			disuisprite[i].enabled = false;
		}
	}
	
	public float getdisPlayerToStart(){
		return Vector3.Distance(PlayerCarController.instance.m_transform.position,takeoutman.transform.parent.position);
	}
	public float getdisPlayerToEnd(){
		return Vector3.Distance(PlayerCarController.instance.m_transform.position,DestinationObj.transform.parent.position);
	}
	public void guidereset(){
		// Drops the pickup's or the destination's queued steps and the brake the pickup set, hides
		// the destination, clears both triggers and returns to FREE, then shows the pickup, its
		// minimap marker and its path again, so the pickup can start again.
		CancelInvoke();
		GameController.instance.currentCar.isbrake=false;
		PlayerCarController.instance.resetPos();
		minimap.ClearThePath();
		takeoutman.transform.parent.gameObject.SetActiveRecursively(false);
		DestinationObj.transform.parent.gameObject.SetActiveRecursively(false);
		takeoutman.isEnter=false;
		DestinationObj.isEnter=false;
		PlayerCarState.instance.CurrentState=PLAYERCARSTATE.FREE;
		SetTakeoutStart();
	}
	public void DrawThePath(Vector3 endpos,RoadPointNew roadpp){
		// The route is drawn only above the worst quality tier.
		if(GlobalInf.CurrentQuality > Quality.Worst) {
			MinimapController.instance.Findclickwaypoint(endpos,roadpp);
			minimap.isDrawLinePath=true;
		}
	}
	public void settimebegin(){
		ishavehit=true;
		timecal=0;
	}
	
	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
}
