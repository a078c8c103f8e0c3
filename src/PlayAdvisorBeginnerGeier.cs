/*
 * Recommends a Geier variant for a beginner-level player from the cards in a hand, or Weiter when
 * none fits. GetPlay runs numbered rule methods in a fixed order. Rules 0 to 7 form a fallback
 * chain, where each runs only while the result is still Weiter or not in the allowed list; rules 8
 * and 9 always run afterwards and may replace that result. The rules share two counting helpers:
 * GetTrump for Obers plus one color, and GetSeries for an unbroken run of Obers. Rules 8 and 9
 * call Card.SetCardsTrumpValue before they read card trump values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
/// PlayAdvisorBeginnerGeier allows the CoreGameBeginner to decide, if making calling game "Geier" is a good decision
/// or not. The game "Geier" is good, if some condition are met.
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Beginner, ePlayTyp.Geier)]
public class PlayAdvisorBeginnerGeier : IPlayAdvisor
{
	#region Properties

	public ePlayTyp PlayTyp
	{
		get
		{
			return ePlayTyp.Geier;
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
	/// Adds the hand's Ober count to the count GetAmountColor gives for the color with flags false
	/// and true. The color rules compare this sum with exact values such as 8, 7 or 6, so a hand
	/// one above a rule's value does not pass that rule.
	/// </summary>
	protected int GetTrump(IHand hand, eCardColor color)
	{
		return hand.GetAmount(eCardType.Ober) + hand.GetAmountColor(color, false, true);
	}

	/// <summary>
	/// Result priority is rule 9, then rule 8, then the first of rules 0 to 7 that gives an allowed
	/// play. Example: if rule 0 gives DeutscherGeier and rule 8 gives DeutscherGeierDu, and both
	/// are allowed, DeutscherGeierDu is returned.
	/// </summary>
	public virtual ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		playTyp = GetPlayRule0(hand, playPosition);

		// Each later rule is tried when the current result is Weiter or not allowed, so a rejected
		// pick from one rule falls through to the next instead of ending the search.
		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule1(hand, allowedPlayTypes, playPosition);

		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule2(hand, playPosition);

		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule3(hand, allowedPlayTypes, playPosition);

		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule4(hand, allowedPlayTypes, playPosition);

		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule5(hand, allowedPlayTypes, playPosition);

		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule6(hand, allowedPlayTypes, playPosition);

		// Rule 7's result is not checked against the allowed list here; the check at the end turns
		// a disallowed result into Weiter.
		if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
			playTyp = GetPlayRule7(hand, playPosition);

		// Rules 8 and 9 run whatever the chain produced, and they overwrite it only with an
		// allowed, non-Weiter play.
		ePlayTyp play = GetPlayRule8(hand, playPosition);
		if ((play != ePlayTyp.Weiter) && allowedPlayTypes.Contains(play))
			playTyp = play;

		play = GetPlayRule9(hand, playPosition);
		if ((play != ePlayTyp.Weiter) && allowedPlayTypes.Contains(play))
			playTyp = play;

		// Makes sure the return value is either allowed or Weiter. This also covers rule 7 and the
		// case where every rule returned a disallowed play.
		if (!allowedPlayTypes.Contains(playTyp))
			playTyp = ePlayTyp.Weiter;

		return playTyp;
	}

	/// <summary>
	/// Counts Obers held in the fixed order Eichel, Grün, Herz, Schellen and stops at the first one
	/// missing. Example: Eichel and Herz Obers without the Grün Ober gives 1, and no Eichel Ober
	/// gives 0 whatever else is held.
	/// </summary>
	protected int GetSeries(IHand hand)
	{
		int series = 0;
		if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Eichel))
			return series;
		series++;

		if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Grün))
			return series;
		series++;

		if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Herz))
			return series;
		series++;

		if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Schellen))
			return series;
		series++;

		return series;
	}

	/// <summary>
	/// Suggests DeutscherGeier for at least 3 Obers together with at least 3 Asses.
	/// </summary>
	private ePlayTyp GetPlayRule0(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;

		if (hand.GetAmount(eCardType.Ober) < 3)
			return playTyp;

		if (hand.GetAmount(eCardType.Ass) >= 3)
			playTyp = ePlayTyp.DeutscherGeier;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule0: mind. 3 Ober, mind. 3 Asse\r\n");
		return playTyp;
	}

	/// <summary>
	/// Looks for a color whose GetTrump sum is exactly 8. It returns Weiter unless EichelGeier is
	/// in the allowed list, even when a different color matches. When several colors match, the
	/// last one checked wins, in the order Eichel, Herz, Grün, Schellen.
	/// </summary>
	private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
			return playTyp;

		if (GetTrump(hand, eCardColor.Eichel) == 8)
			playTyp = ePlayTyp.EichelGeier;

		if (GetTrump(hand, eCardColor.Herz) == 8)
			playTyp = ePlayTyp.HerzGeier;

		if (GetTrump(hand, eCardColor.Grün) == 8)
			playTyp = ePlayTyp.GrünGeier;

		if (GetTrump(hand, eCardColor.Schellen) == 8)
			playTyp = ePlayTyp.SchellenGeier;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule1: 8 Trumpf\r\n");
		return playTyp;
	}

	/// <summary>
	/// Suggests DeutscherGeier for at least 4 Obers and at least 2 Asses. Rule 1 is tried before
	/// it, so an allowed color Geier with 8 trumps takes precedence.
	/// </summary>
	private ePlayTyp GetPlayRule2(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;

		if (hand.GetAmount(eCardType.Ober) < 4)
			return playTyp;

		if (hand.GetAmount(eCardType.Ass) >= 2)
			playTyp = ePlayTyp.DeutscherGeier;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule0: 4 Ober + 2 Asse");
		return playTyp;
	}

	/// <summary>
	/// Needs a color with a GetTrump sum of exactly 7 and an Ass of at least one other color. Like
	/// rule 1, it needs EichelGeier to be allowed. Matches overwrite in the order Herz, Eichel,
	/// Schellen, Grün, so Grün wins when several colors match.
	/// </summary>
	private ePlayTyp GetPlayRule3(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
			return playTyp;

		if (GetTrump(hand, eCardColor.Herz) == 7)
		{
			if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
				playTyp = ePlayTyp.HerzGeier;
		}

		if (GetTrump(hand, eCardColor.Eichel) == 7)
		{
			if (hand.HasCard(eCardType.Ass, eCardColor.Herz) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
				playTyp = ePlayTyp.EichelGeier;
		}

		if (GetTrump(hand, eCardColor.Schellen) == 7)
		{
			if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Herz))
				playTyp = ePlayTyp.SchellenGeier;
		}

		if (GetTrump(hand, eCardColor.Grün) == 7)
		{
			if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Herz) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
				playTyp = ePlayTyp.GrünGeier;
		}

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule1: 7 Trumpf + Ass\r\n");
		return playTyp;
	}

	/// <summary>
	/// Needs a color with a GetTrump sum of exactly 6 and exactly two Asses of other colors. A
	/// third Ass of another color makes the count 3, and that color then fails.
	/// </summary>
	private ePlayTyp GetPlayRule4(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
			return playTyp;

		if (GetTrump(hand, eCardColor.Herz) == 6)
		{
			if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Herz) == 2)
				playTyp = ePlayTyp.HerzGeier;
		}

		if (GetTrump(hand, eCardColor.Eichel) == 6)
		{
			if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Eichel) == 2)
				playTyp = ePlayTyp.EichelGeier;
		}

		if (GetTrump(hand, eCardColor.Schellen) == 6)
		{
			if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Schellen) == 2)
				playTyp = ePlayTyp.SchellenGeier;
		}

		if (GetTrump(hand, eCardColor.Grün) == 6)
		{
			if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Grün) == 2)
				playTyp = ePlayTyp.GrünGeier;
		}

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule2: 6 Trumpf + Ass + Ass\r\n");
		return playTyp;
	}

	/// <summary>
	/// Needs a GetSeries run of at least 2, which means holding both the Eichel and the Grün Ober,
	/// plus a color with a GetTrump sum of exactly 7. It uses the same EichelGeier gate and
	/// overwrite order as rule 3.
	/// </summary>
	private ePlayTyp GetPlayRule5(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
			return playTyp;

		if (GetSeries(hand) >= 2)
		{
			if (GetTrump(hand, eCardColor.Herz) == 7)
				playTyp = ePlayTyp.HerzGeier;

			if (GetTrump(hand, eCardColor.Eichel) == 7)
				playTyp = ePlayTyp.EichelGeier;

			if (GetTrump(hand, eCardColor.Schellen) == 7)
				playTyp = ePlayTyp.SchellenGeier;

			if (GetTrump(hand, eCardColor.Grün) == 7)
				playTyp = ePlayTyp.GrünGeier;
		}

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule3: 7 Trumpf + mind. 2 Läufer\r\n");
		return playTyp;
	}

	/// <summary>
	/// Needs all four Obers in series and a color with a GetTrump sum of exactly 6.
	/// </summary>
	private ePlayTyp GetPlayRule6(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;
		if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
			return playTyp;

		if (GetSeries(hand) >= 4)
		{
			if (GetTrump(hand, eCardColor.Herz) == 6)
				playTyp = ePlayTyp.HerzGeier;

			if (GetTrump(hand, eCardColor.Eichel) == 6)
				playTyp = ePlayTyp.EichelGeier;

			if (GetTrump(hand, eCardColor.Schellen) == 6)
				playTyp = ePlayTyp.SchellenGeier;

			if (GetTrump(hand, eCardColor.Grün) == 6)
				playTyp = ePlayTyp.GrünGeier;
		}

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule6: 7 Trumpf + mind. 2 Läufer\r\n");

		return playTyp;
	}

	/// <summary>
	/// Last fallback of the chain: DeutscherGeier for at least 2 Obers and at least 4 Asses.
	/// </summary>
	private ePlayTyp GetPlayRule7(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;

		if (hand.GetAmount(eCardType.Ober) < 2)
			return playTyp;

		if (hand.GetAmount(eCardType.Ass) >= 4)
			playTyp = ePlayTyp.DeutscherGeier;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule7: 2 Ober + 4 Asse");
		return playTyp;
	}

	/// <summary>
	/// Suggests DeutscherGeierDu for at least 4 Obers when every color passes a high-card test. For
	/// a color with count n above zero, at least n non-Ober cards of that color must have a
	/// TrumpValue above 7 - n. Example: n = 2 in Herz gives a bound of 5, so both Herz cards need a
	/// TrumpValue of 6 or more. A color with n = 0 is skipped.
	/// </summary>
	private ePlayTyp GetPlayRule8(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;

		if (hand.GetAmount(eCardType.Ober) < 4)
			return playTyp;

		int nEichel = hand.GetAmountColor(eCardColor.Eichel, false, true);
		int nHerz = hand.GetAmountColor(eCardColor.Herz, false, true);
		int nSchelln = hand.GetAmountColor(eCardColor.Schellen, false, true);
		int nGrün = hand.GetAmountColor(eCardColor.Grün, false, true);
		// Sets the Geier trump values before the filters below read TrumpValue, so the comparisons
		// use the Geier values.
		Card.SetCardsTrumpValue(ePlayTyp.Geier);

		if (nEichel > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nEichel) < nEichel)
			return playTyp;

		if (nHerz > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nHerz) < nHerz)
			return playTyp;

		if (nSchelln > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nSchelln) < nSchelln)
			return playTyp;

		if (nGrün > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nGrün) < nGrün)
			return playTyp;

		playTyp = ePlayTyp.DeutscherGeierDu;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule8: 4 Ober + 4 hohe Karten");
		return playTyp;
	}

	/// <summary>
	/// Applies the same high-card test as rule 8. Instead of 4 Obers, it needs the player in the
	/// first position and a series of at least 2, which means holding both the Eichel and the Grün
	/// Ober.
	/// </summary>
	private ePlayTyp GetPlayRule9(IHand hand, ePlayPosition playPosition)
	{
		ePlayTyp playTyp = ePlayTyp.Weiter;

		if (playPosition != ePlayPosition.first)
			return playTyp;

		if (GetSeries(hand) < 2)
			return playTyp;

		int nEichel = hand.GetAmountColor(eCardColor.Eichel, false, true);
		int nHerz = hand.GetAmountColor(eCardColor.Herz, false, true);
		int nSchelln = hand.GetAmountColor(eCardColor.Schellen, false, true);
		int nGrün = hand.GetAmountColor(eCardColor.Grün, false, true);
		Card.SetCardsTrumpValue(ePlayTyp.Geier);

		if (nEichel > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nEichel) < nEichel)
			return playTyp;

		if (nHerz > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nHerz) < nHerz)
			return playTyp;

		if (nSchelln > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nSchelln) < nSchelln)
			return playTyp;

		if (nGrün > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Ober && c.TrumpValue > 7 - nGrün) < nGrün)
			return playTyp;

		playTyp = ePlayTyp.DeutscherGeierDu;

		if (playTyp != ePlayTyp.Weiter)
			UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Geier, GetPlayRule9: 2 Läufer + 6 hohe Karten + Ausspieler");
		return playTyp;
	}

	#endregion
}
