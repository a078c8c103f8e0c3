/*
 * Registers a Profi-level play advisor for Wenz that hands every GetPlay call unchanged to the
 * intermediate Wenz advisor it extends.
 */
using System.Collections.Generic;

[PlayAdvisorAttributes(ePlayerLevel.Profi, ePlayTyp.Wenz)]
public class PlayAdvisorProfiWenz : PlayAdvisorIntermediateWenz
{
    public PlayAdvisorProfiWenz()
    {

    }

    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        return base.GetPlay(hand, allowedPlayTypes, playPosition);
    }

}
