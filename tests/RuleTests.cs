/*
 * Checks game rules in two ways: direct calls on Hyphenation and AbilityHolder, and scene tests
 * that start "Game", wait briefly, tap named objects, then read labels, DNA, touchability and
 * blinking.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: wrapping, levels and prices, bonuses sharing an area, the last level.
/// </summary>
public class RuleTests
{
	[Fact]
	public void WordWrap_BreaksAtSpaces_HyphenatesLongWords_KeepsLineBreaks()
	{
		Assert.Equal("short text", Hyphenation.WordWrap("short text", 25));
		// "aaa bbb" is exactly 7 characters, so it still fits and the break falls at the next
		// space.
		Assert.Equal("aaa bbb\nccc", Hyphenation.WordWrap("aaa bbb ccc", 7));
		// A word wider than the line is cut with a hyphen: six letters plus "-" fill the 7
		// columns.
		Assert.Equal("abcdef-\nghij", Hyphenation.WordWrap("abcdefghij", 7));
		Assert.Equal("You lose.\nClose this window", Hyphenation.WordWrap("You lose.\nClose this window", 25));
		// Every wrapped line of a real advice text must hold 1 to 25 characters, so no line is
		// empty.
		foreach (string line in StaticData.Advices[4].textAdvice.Split('\n')) Assert.InRange(line.Length, 1, 25);
	}

	[Fact]
	public void AbilityHolder_SymptomsHaveFiveLevels_StudiesThree_PricesRiseByTheFirst()
	{
		AbilityHolder symptom = new AbilityHolder(0, null, 7, AbilityType.VIRUS);
		List<int> prices = new List<int>();
		// Each price is read before levelling up, so five passes give the base cost times levels 1
		// to 5.
		while (!symptom.isMaxLevel())
		{
			prices.Add(symptom.getCurrentCostOfAbilty());
			symptom.evolveAbility();
			symptom.levelUp();
		}
		Assert.Equal(new int[] { 7, 14, 21, 28, 35 }, prices);

		AbilityHolder study = new AbilityHolder(8, null, 10, AbilityType.STUDY);
		for (int i = 0; i < 3; i++)
		{
			Assert.False(study.isMaxLevel());
			study.evolveAbility();
			study.levelUp();
		}
		// After three levels the cost reads 40, four times the base of 10.
		Assert.True(study.isMaxLevel());
		Assert.Equal(40, study.getCurrentCostOfAbilty());
	}

	[Fact]
	public void Evolve_StopsAtTheLastLevel()
	{
		Play.Start("Game");
		Play.Do("wait 0.1");
		Game.Dna = 100;
		// The three evolves spend 60 DNA in all (100 down to 40).
		Play.Do("tap VirusBtn", "tap SymptomsBtn", "tap VirusSystemBtn8", "tap Evolve", "tap Evolve", "tap Evolve");
		Assert.Equal(40, Game.Dna);
		Assert.False(Host.Touchable(Play.Find("Evolve")));
		// Reselecting the maxed item leaves the cost label empty and shows the level 3 text.
		Play.Do("tap VirusSystemBtn8");
		Assert.Equal("", Play.Text("LabelCost"));
		Assert.StartsWith("LEVEL 3.\nPatient is now taking", Play.Text("Description"));
		Assert.False(Host.Touchable(Play.Find("Evolve")));
	}

	[Fact]
	public void BonusPopups_InOneArea_PanelBlinksUntilTheLastGoes()
	{
		Play.Start("Game");
		Play.Do("wait 0.1");
		List<BonusPopup> removed = new List<BonusPopup>();
		Game.instance.BonusRemoved += removed.Add;
		// Two popups share area 3, so panel 3 stays listed and blinking until the second is
		// tapped.
		Game.instance.createBonusPopup(3);
		Game.instance.createBonusPopup(3);

		Play.Do("tap BonusPopup(Clone)");
		Assert.Single(removed);
		Assert.Equal(new List<int> { 3 }, Game.instance.getListOfPanels());
		Assert.True(Play.Blinks(Game.instance.Panels[3]));
		Play.Do("tap BonusPopup(Clone)");
		Assert.Equal(2, removed.Count);
		Assert.Empty(Game.instance.getListOfPanels());
		Assert.False(Play.Blinks(Game.instance.Panels[3]));
		// This value is never set here, so it relies on the DNA the started scene gives plus the
		// two popups.
		Assert.InRange(Game.Dna, 4, 10);
	}
}
