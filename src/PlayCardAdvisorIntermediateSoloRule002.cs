using System.Linq;

[PlayCardAdvisorAttributes( ePlayerLevel.Intermediate )]
public class PlayCardAdvisorIntermediateSoloRule002 : PlayCardAdvisorBase
{
    public PlayCardAdvisorIntermediateSoloRule002( ) : base( ePlayTyp.Solo, 130 )
    {
        Description = " Nichtspieler + Trumpf gespielt + gehört nicht uns + höchster Trumpf + mein Trumpf wäre höchste => andere Karte nehmen";
    }

    /// <summary>
    /// returns the found and selected Card
    /// </summary>
    /// <param name="hand">The hand where to found the card</param>
    /// <param name="play">The play which is played</param>
    /// <param name="player">The player which is processed</param>
    /// <param name="round">The round which is played</param>
    /// <returns>The card which was found</returns>
    public override ICard GetPlayCard( IHand hand, IPlay play, IPlayer player, IRound round )
    {
        ICard returnValue = base.GetPlayCard( hand, play, player, round );

        // Applies only when following a trump lead, as a defender, with the trick held by the
        // other side by what counts as the highest trump.
        if ( IsFirst( ) == false &&
            IsPlayer( ) == false &&
            IsColorPlayed( ) == false &&
            IsRoundBelongToUs( ) == false &&
            IsHighestTrumpCard( round.HighestCard ) == true )
        {
            // Cards with CardValue 10 or more are excluded, so the weakest low trump is looked
            // for; null when no such trump is playable.
            ICard weakestTrumpCard = GetPlayableTrumpCards( ).Where( c => c.CardValue < 10 ).OrderBy( c => c.TrumpValue ).FirstOrDefault( );

            if ( weakestTrumpCard != null )
            {
                // If even that weakest trump would top the trick, trumping gains nothing, so the
                // lowest-ranked playable card is given instead.
                if ( IsHighestTrumpCard( weakestTrumpCard ) == true )
                {
                    // try to catch small tax with color
                    returnValue = GetPlayableCards( ).OrderBy( c => c.TrumpValue ).FirstOrDefault( );
                }
            }
        }
        WriteDebugLog( returnValue, ToString( ) );

        //return the found or advised card
        return returnValue;
    }
}
