using UnityEngine;
using Planetarium;

public class NewBehaviourScript : MonoBehaviour {
	// Use this for initialization
	public event EmptyEvent abilitySelectEvent;

	void Start () {
								
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
