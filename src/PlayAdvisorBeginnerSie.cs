using System.Collections.Generic;

/// <summary>
/// PlayAdvisorBeginnerSie allows the CoreGameBeginner to decide, if making calling game "Sie" is a good decision
/// or not. The game "Sie" is good, if some condition are met.
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Beginner, ePlayTyp.Sie)]
public class PlayAdvisorBeginnerSie : IPlayAdvisor
{
	#region Properties

	public ePlayTyp PlayTyp
	{
		get
		{
			return ePlayTyp.Sie;
		}
	}

	public ePlayerLevel PlayerLevel
	{
		get;
		set;
	}

	#endregion


	#region Methods

	/// <summary>
	/// Sie needs all eight Obers and Unters. Any other hand passes.
	/// </summary>
	public virtual ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter) == 8)
		{
			playTyp = ePlayTyp.Sie;
		}
		return playTyp;
	}
	#endregion
}
