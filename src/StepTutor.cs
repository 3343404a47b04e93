/// <summary>
/// The tutorial's steps in order; Tutorial switches on their integer values.
/// </summary>
public enum StepTutor
{
	Show_bodyPart = 0,
	Show_bonus,
	Show_disease,
	Show_ability,
	Show_evolve,
	Show_exit,
	PROFIT
}
