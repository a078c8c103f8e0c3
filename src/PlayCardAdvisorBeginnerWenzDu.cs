/*
 * In WenzDu, a non-declarer who leads plays a card from the colour with the most playable
 * non-Unter cards. Unter cards are left out of both the counting and the choice. Any other seat
 * gets null, which is still passed to the debug log.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Ausspiel
///     => Längste Farbe spielen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzDu : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzDu()
        : base(ePlayTyp.WenzDu, 0)
    {
        this.Description = "Nichtspieler + Ausspieler => längste Farbe";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsFirst() && !this.IsPlayer())
        {
            // The per-colour counts ignore every Unter. For example, an Eichel Ober, Eichel Ass
            // and Eichel Unter count as 2 for Eichel.
            var cardsInEichel =
                this.GetPlayableCards().Where(c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Unter).Count();
            var cardsInGrün =
                this.GetPlayableCards().Where(c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Unter).Count();
            var cardsInHerz =
                                this.GetPlayableCards().Where(c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Unter).Count();
            var cardsInSchellen =                    this.GetPlayableCards().Where(c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Unter).Count();

            // The four checks are not exclusive: each colour whose count equals the maximum
            // assigns a card, and later checks overwrite earlier ones. A tie therefore goes to the
            // last tied colour in the order Eichel, Grün, Herz, Schellen; for example, Eichel 3
            // and Herz 3 give Herz. The colour holding the maximum always passes its own check.
            if (cardsInEichel >= cardsInGrün && cardsInEichel >= cardsInHerz && cardsInEichel >= cardsInSchellen)
            {
                // Takes the first non-Unter Eichel card in the order GetPlayableCards returns, not
                // the highest or lowest one.
                result = this.GetPlayableCards().FirstOrDefault(
                    c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Unter);
            }

            if (cardsInGrün >= cardsInEichel && cardsInGrün >= cardsInHerz && cardsInGrün >= cardsInSchellen)
            {
                result = this.GetPlayableCards().FirstOrDefault(
                    c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Unter);
            }

            if (cardsInHerz >= cardsInEichel && cardsInHerz >= cardsInGrün && cardsInHerz >= cardsInSchellen)
            {
                result = this.GetPlayableCards().FirstOrDefault(
                    c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Unter);
            }

            if (cardsInSchellen >= cardsInEichel && cardsInSchellen >= cardsInGrün && cardsInSchellen >= cardsInHerz)
            {
                // When no non-Unter card is playable, every count is 0, so all four checks pass
                // and this last FirstOrDefault leaves the result null.
                result = this.GetPlayableCards().FirstOrDefault(
                    c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Unter);
            }
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
