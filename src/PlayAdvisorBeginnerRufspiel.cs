/*
 * Recommends a Rufspiel call for a beginner-level player, choosing which Ass to call, or returns
 * Weiter. GetPlay first returns Weiter when Gesperrt finds no callable color, then tries four
 * rules in order and keeps the first non-Weiter result. Every rule tests hand strength with
 * GetHaxn (Obers plus Unters) or GetTrump (those plus Herz cards). The rules then leave the choice
 * of the called color to GetCallingColor. The allowed-play list is not consulted.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
/// PlayAdvisorBeginnerRufspiel allows the CoreGameBeginner to decide, if making calling game "Rufspiel" is a good decision
/// or not. The game "Rufspiel" is good, if some condition are met.
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Beginner, ePlayTyp.Rufspiel)]
public class PlayAdvisorBeginnerRufspiel : IPlayAdvisor
{
	#region Properties

	public ePlayTyp PlayTyp
	{
		get
		{
			return ePlayTyp.Rufspiel;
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
	/// Gesperrt is false exactly when some non-Herz color has cards but no Ass, which is the same
	/// test GetCallingColor makes. So any rule that reaches GetCallingColor from here gets a
	/// non-Weiter result.
	/// </summary>
	public virtual ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (PlayAdvisorBeginnerRufspiel.Gesperrt(hand))
			return playTyp;
		
		playTyp = this.GetPlayRule0(hand, playPosition);
		if (playTyp == ePlayTyp.Weiter)
		{
			playTyp = this.GetPlayRule1(hand, playPosition);
		}
		if (playTyp == ePlayTyp.Weiter)
		{
			playTyp = this.GetPlayRule2(hand, playPosition);
		}
		if (playTyp == ePlayTyp.Weiter)
		{
			playTyp = this.GetPlayRule3(hand, playPosition);
		}
		
		return playTyp;
	}

	/// <summary>
	/// Picks a non-Herz color that has cards but not its Ass. Later assignments overwrite earlier
	/// ones, so priority rises from any such color, to a single card of it, to that single card
	/// being the Zehner; within each step, Schellen beats Grün and Grün beats Eichel. Example: two
	/// Eichel cards and a lone Grün Zehner, with neither Ass held, gives MitDerBlauen. Returns
	/// Weiter when no color qualifies.
	/// </summary>
	protected static ePlayTyp GetCallingColor(IHand hand)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!hand.HasCard(eCardType.Ass, eCardColor.Eichel) && hand.GetAmountColor(eCardColor.Eichel, false, false) > 0)
			playTyp = ePlayTyp.MitDerAlten;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Grün) && hand.GetAmountColor(eCardColor.Grün, false, false) > 0)
			playTyp = ePlayTyp.MitDerBlauen;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Schellen) && hand.GetAmountColor(eCardColor.Schellen, false, false) > 0)
			playTyp = ePlayTyp.MitDerSchellen;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Eichel) && hand.GetAmountColor(eCardColor.Eichel, false, false) == 1)
			playTyp = ePlayTyp.MitDerAlten;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Grün) && hand.GetAmountColor(eCardColor.Grün, false, false) == 1)
			playTyp = ePlayTyp.MitDerBlauen;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Schellen) && hand.GetAmountColor(eCardColor.Schellen, false, false) == 1)
			playTyp = ePlayTyp.MitDerSchellen;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Eichel) && hand.HasCard(eCardType.Zehner, eCardColor.Eichel) && hand.GetAmountColor(eCardColor.Eichel, false, false) == 1)
			playTyp = ePlayTyp.MitDerAlten;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Grün) && hand.HasCard(eCardType.Zehner, eCardColor.Grün) && hand.GetAmountColor(eCardColor.Grün, false, false) == 1)
			playTyp = ePlayTyp.MitDerBlauen;

		if (!hand.HasCard(eCardType.Ass, eCardColor.Schellen) && hand.HasCard(eCardType.Zehner, eCardColor.Schellen) && hand.GetAmountColor(eCardColor.Schellen, false, false) == 1)
			playTyp = ePlayTyp.MitDerSchellen;

		return playTyp;
	}

	/// <summary>
	/// A color drops out of the count of three when it is empty or its Ass is held. The hand is
	/// blocked when no color is left, meaning there is no color to call.
	/// </summary>
	protected static bool Gesperrt(IHand hand)
	{
		int colorCount = 3;
		if (hand.GetAmountColor(eCardColor.Eichel, false, false) == 0 || hand.HasCard(eCardType.Ass, eCardColor.Eichel))
		{
			colorCount--;
		}
		if (hand.GetAmountColor(eCardColor.Grün, false, false) == 0 || hand.HasCard(eCardType.Ass, eCardColor.Grün))
		{
			colorCount--;
		}
		if (hand.GetAmountColor(eCardColor.Schellen, false, false) == 0 || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
		{
			colorCount--;
		}
		return colorCount == 0;
	}

	/// <summary>
	/// Counts Obers, Unters and the Herz cards that GetAmountColor returns with both flags false.
	/// </summary>
	protected int GetTrump(IHand hand)
	{
		return hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter) + hand.GetAmountColor(eCardColor.Herz, false, false);
	}

	protected int GetHaxn(IHand hand)
	{
		return hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter);
	}

	/// <summary>
	/// Needs at least one Ober, though not the Schellen Ober on its own. It also needs at least 2
	/// Obers and Unters, at least 5 trumps, and at least one of Eichel, Grün or Schellen with no
	/// cards.
	/// </summary>
	private ePlayTyp GetPlayRule0(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (hand.GetAmount(eCardType.Ober) == 0)
		{
			return playTyp;
		}
		if ((hand.GetAmount(eCardType.Ober) == 1 && hand.HasCard(eCardType.Ober, eCardColor.Schellen)) || this.GetHaxn(hand) < 2 || this.GetTrump(hand) < 5 || (hand.GetAmountColor(eCardColor.Eichel, false, false) > 0 && hand.GetAmountColor(eCardColor.Grün, false, false) > 0 && hand.GetAmountColor(eCardColor.Schellen, false, false) > 0))
		{
			return playTyp;
		}
		playTyp = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Rufspiel, GetPlayRule0: mind 1 O, mind. 2 Haxen, 5 Trumpf, eine Farbe frei");
		return playTyp;
	}

	/// <summary>
	/// Accepts any hand with at least 5 Obers and Unters combined.
	/// </summary>
	private ePlayTyp GetPlayRule1(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (this.GetHaxn(hand) < 5)
		{
			return playTyp;
		}
		playTyp = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);
		
		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + " Beginner, Rufspiel, GetPlayRule1: mind. 5 Haxen\r\n");
		return playTyp;
	}

	/// <summary>
	/// Works like rule 0, but it needs at least 3 Obers and Unters, and two or more Asses outside
	/// Herz instead of an empty color.
	/// </summary>
	private ePlayTyp GetPlayRule2(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (hand.GetAmount(eCardType.Ober) == 0)
		{
			return playTyp;
		}
		if ((hand.GetAmount(eCardType.Ober) == 1 && hand.HasCard(eCardType.Ober, eCardColor.Schellen)) || this.GetHaxn(hand) < 3 || this.GetTrump(hand) < 5 || hand.GetCards(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Herz).Count() < 2)
		{
			return playTyp;
		}
		playTyp = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Rufspiel, GetPlayRule2: mind. 1 Ober (außer schelln Ober) + mind. 32 Haxen + mind. 5 Trumpf + zwei Asse");
		return playTyp;
	}

	/// <summary>
	/// Accepts any hand with at least 7 trumps as counted by GetTrump.
	/// </summary>
	private ePlayTyp GetPlayRule3(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (this.GetTrump(hand) < 7)
		{
			return playTyp;
		}
		playTyp = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Rufspiel, GetPlayRule3: mind. 7 Trumpf");
		return playTyp;
	}
	#endregion
}
