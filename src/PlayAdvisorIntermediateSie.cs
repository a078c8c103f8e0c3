using System.Collections.Generic;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Sie"-Spiel, Schwierigkeit: Fortgeschritten
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Intermediate, ePlayTyp.Sie)]
public class PlayAdvisorIntermediateSie : PlayAdvisorBeginnerSie
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        // Adds no rules of its own; the result is exactly the beginner's, including its handling
        // of allowed types.
        return base.GetPlay(hand, allowedPlayTypes, playPosition);
    }
}
