/*
 * Returns whatever the base class advises for the given hand, play, player and round, unchanged,
 * and logs that card; the constructor registers the rule for Wenz with a single-space description.
 */
namespace PlayCardAdvisor
{
	[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
    public class PlayCardAdvisorBeginnerWenzRule000 : PlayCardAdvisorBase
    {
        #region constructor

        public PlayCardAdvisorBeginnerWenzRule000()
            : base(ePlayTyp.Wenz, 10U)
        {
            this.Description = " ";
        }

        #endregion

        #region methods

        public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
        {
			var ret = base.GetPlayCard(hand, play, player, round);

			WriteDebugLog(ret, this.ToString()); /* DEBUG msg */

			return ret;
		}

        #endregion
    }
}
