/*
 * Edit-mode tool: ticking runFlag visits each light point in ls, sets the matching flag on its
 * non-null cross and dummy cross points, and links each one back to that light point.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CopyDummyPoint : MonoBehaviour {
	public bool runFlag;
	public LightSystem ls;
	void Update(){
		if(runFlag){
			runFlag=false;
			print("ffffffffff");
			for (int i = 0; i < ls.lightpoint.Count; i++) {
				for (int j = 0; j < ls.lightpoint[i].CrossPoint.Count; j++) {
					if(ls.lightpoint[i].CrossPoint[j]!=null){
					ls.lightpoint[i].CrossPoint[j].CrossPoint=true;
					ls.lightpoint[i].CrossPoint[j].lightpointsystem=ls.lightpoint[i];}
				}
				for (int j = 0; j < ls.lightpoint[i].dummyCrossPoint.Count; j++) {
					if(ls.lightpoint[i].dummyCrossPoint[j]!=null){
						ls.lightpoint[i].dummyCrossPoint[j].dummyCrossPoint=true;
						ls.lightpoint[i].dummyCrossPoint[j].lightpointsystem=ls.lightpoint[i];}
				}
			}
		}
	}
}
