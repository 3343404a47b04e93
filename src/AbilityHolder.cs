/// <summary>
/// VIRUS: a body system's symptom; STUDY: an upgrade of the virus.
/// </summary>
public enum AbilityType
{
	VIRUS,
	STUDY
}

/// <summary>
/// One upgrade of the virus menu with its button, level and price.
/// </summary>
public class AbilityHolder
{
	public int id;
	public int abilityLevel = 0;
	private MButton button;
	private AbilityType type;
	private int initialCost;
	private int cost;

	public AbilityHolder(int id, MButton button, int cost, AbilityType type)
	{
		this.id = id;
		this.button = button;
		this.initialCost = cost;
		this.cost = cost;
		this.type = type;
	}

	public MButton getButton()
	{
		return button;
	}

	public AbilityType getType()
	{
		return type;
	}

	/// <summary>
	/// A symptom has five levels; a study upgrade has three texts, so three levels.
	/// </summary>
	public int getMaxLevel()
	{
		return type == AbilityType.VIRUS ? 5 : 3;
	}

	public bool isMaxLevel()
	{
		return abilityLevel >= getMaxLevel();
	}

	/// <summary>
	/// The price of the next level.
	/// </summary>
	public int getCurrentCostOfAbilty()
	{
		return cost;
	}

	/// <summary>
	/// Each level bought raises the price by the initial price.
	/// </summary>
	public void evolveAbility()
	{
		cost += initialCost;
	}

	public void levelUp()
	{
		abilityLevel++;
	}
}
