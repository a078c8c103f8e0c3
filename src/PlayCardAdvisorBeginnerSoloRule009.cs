/*
 * Applies in Solo and Wenz to a non-declarer who is not leading. It fires on the first lead of a
 * colour, when this player cannot follow, an Ass holds the trick and the trick is ours. The player
 * then discards the highest-valued non-trump card whose CardValue is not 11. Because the guards
 * run in order, round.HighestCard is only read after a colour lead is confirmed.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler+
///     Farbe gespielt +
///     erste mal gespielt +
///     dann drauf +
///     Ass drin +
///     bin frei +
///     gehört uns=>
///     schmieren (keine Ass)
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule009 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule009()
        : base(ePlayTyp.Solo, 80)
    {
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.Description = " Nichtspieler+ Farbe gespielt + erste mal gespielt + Ass drin + bin frei + gehört uns=> schmieren (keine Ass)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (this.IsFirst())
        {
        }
        else if (this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsColorPlayedFirstTime())
        {
        }
        else if (!this.IsPlayerColorFree())
        {
        }
        else if (round.HighestCard.Cardtype != eCardType.Ass)
        {
        }
        else if (!this.IsRoundBelongToUs())
        {
        }
        else
        {
            // Filters GetSchmier to non-trumps, drops CardValue 11, then takes the largest
            // CardValue with OrderBy and LastOrDefault. For example, values 10 and 4 give the 10,
            // and an empty set gives null.
            result =
                               this.GetSchmier()
                               .Where(
                                   c => play.IsCardTrump(c) == false
                                    && c.CardValue != 11)
                               .OrderBy(c => c.CardValue).LastOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
