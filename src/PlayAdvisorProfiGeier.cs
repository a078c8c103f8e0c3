using System.Collections.Generic;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Geier"-Spiel, Schwierigkeit: Profi
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Profi, ePlayTyp.Geier)]
public class PlayAdvisorProfiGeier : PlayAdvisorIntermediateGeier
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        // Adds no rules; the Profi Geier decides exactly as the Intermediate one.
        return base.GetPlay(hand, allowedPlayTypes, playPosition);
    }
}
