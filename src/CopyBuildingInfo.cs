/*
 * Edit-mode tool: ticking runFlag copies every block's building list from source into target once.
 * Loops follow target's sizes, so source needs at least as many lines and blocks.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CopyBuildingInfo : MonoBehaviour {
	public bool runFlag;
	public BlockMapDateNew source;
	public BlockMapDateNew target;
	public void Copy(){
		for (int i = 0; i < target.blockLine.Length; i++) {
			for (int j = 0; j < target.blockLine[i].blockLine.Length; j++) {
				// Cleared first, so a null source list leaves target null too.
				target.blockLine[i].blockLine[j].buildingList=null;
				if(source.blockLine[i].blockLine[j].buildingList!=null){
					target.blockLine[i].blockLine[j].buildingList=new BuildingInfo[source.blockLine[i].blockLine[j].buildingList.Length];
					for (int k = 0; k < target.blockLine[i].blockLine[j].buildingList.Length; k++) {
						target.blockLine[i].blockLine[j].buildingList[k]=source.blockLine[i].blockLine[j].buildingList[k];
					}
				}
			}
		}
	}
	void Update(){
		if(runFlag){
			// Reset before copying so a single tick runs once.
			runFlag=false;
			Copy();
			print("run");}
	}
}
