using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bonus in a spawn area: a tap adds DNA points. It goes away when tapped or when its time to live
/// is over, taking its area out of the list of panels that blink.
/// </summary>
public class BonusPopup : MButton
{
	public int baseID;
	public event BonusEvent BonusRemoved;

	private float life = 0;

	public override void Start()
	{
		base.Start();
		onClick += delegate
		{
			Game.Dna += Random.Range(StaticData.minPopupDnaPoints, StaticData.maxPopupDnaPoints + 1);
			remove();
		};
	}

	void Update()
	{
		life += Time.deltaTime;
		if (life >= StaticData.timeToLiveBonusPopups) remove();
	}

	private void remove()
	{
		List<int> panels = Game.instance.getListOfPanels();
		panels.Remove(baseID);
		// The panel blinks on while another bonus is in its area.
		if (!panels.Contains(baseID)) Game.instance.Panels[baseID].StopBlink();
		if (BonusRemoved != null) BonusRemoved(this);
		Destroy(gameObject);
	}
}
