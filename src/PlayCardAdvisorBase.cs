/*
 * Provides shared helpers for card-choosing advisors. GetPlayCard stores the hand, play, player
 * and round for one decision, and the helpers read that stored context to count trumps, filter
 * playable cards, judge the seat within the trick, find a Rufspiel partner and sum won points. An
 * override must call the base GetPlayCard before using any helper, because only it sets the
 * private Hand and Player properties, which stay null otherwise. Nullable results mark cases a
 * helper does not decide, such as another play type, a Beginner level or an unknown partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;
using UnityEngine;

/// <summary>
/// The base GetPlayCard returns null, so the actual card choice comes from subclasses, which can
/// use the protected helpers below.
/// </summary>
public class PlayCardAdvisorBase : IPlayCardAdvisor
{
    /// <summary>
    /// Seeded with the constructor's play type. PlayTyps hands out this same list instance, so
    /// anything a caller adds to it changes this advisor's list.
    /// </summary>
    readonly List<ePlayTyp> _playTypes = new List<ePlayTyp>();
    /// <summary>
    /// Protected, so only subclasses create advisors, each starting with exactly one play type.
    /// </summary>
    protected PlayCardAdvisorBase(ePlayTyp playtyp, uint wisdom)
    { _playTypes.Add(playtyp);
        Wisdom = wisdom; }

    public List<ePlayTyp> PlayTyps { get { return _playTypes; } }
    /// <summary>
    /// Set only by the constructor; it also appears in every WriteDebugLog line.
    /// </summary>
    public uint Wisdom { get; private set; }
    public ePlayerLevel PlayerLevel { get; set; }
    protected IPlay Play { get; private set; }
    private IHand Hand { get; set; }
    private IPlayer Player { get; set; }
    protected IRound Round { get; private set; }

    protected bool IsPlayer()
    {
        return Play.IsPlayer(Player);
    }

    /// <summary>
    /// Sums the hand counts for the card types and colour that each play type uses. Sie uses Ober
    /// plus Unter, a solo adds its colour, Wenz variants use Unter, Geier variants use Ober, the
    /// coloured variants add their colour, and the Rufspiel family adds Herz. Undefiniert, Schwein
    /// and any unlisted type leave 0. Example: a HerzGeier hand where GetAmount(Ober) returns 2 and
    /// GetAmountColor(Herz) returns 3 gives 5.
    /// </summary>
    protected int GetTrump()
    {
        var ret = 0;
        switch (Play.PlayTyp)
        {
            case ePlayTyp.undefiniert:
            case ePlayTyp.Schwein:
                break;
            case ePlayTyp.Sie:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter);
                break;
            case ePlayTyp.EichelSolo:
            case ePlayTyp.EichelSoloDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Eichel);
                break;
            case ePlayTyp.GrünSolo:
            case ePlayTyp.GrünSoloDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Grün);
                break;
            case ePlayTyp.HerzSolo:
            case ePlayTyp.HerzSoloDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Herz);
                break;
            case ePlayTyp.SchellenSolo:
            case ePlayTyp.SchellenSoloDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Schellen);
                break;
            case ePlayTyp.Wenz:
            case ePlayTyp.DeutscherWenz:
            case ePlayTyp.DeutscherWenzDu:
                ret = Hand.GetAmount(eCardType.Unter);
                break;
            case ePlayTyp.EichelWenz:
            case ePlayTyp.EichelWenzDu:
                ret = Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Eichel);
                break;
            case ePlayTyp.GrünWenz:
            case ePlayTyp.GrünWenzDu:
                ret = Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Grün);
                break;
            case ePlayTyp.HerzWenz:
            case ePlayTyp.HerzWenzDu:
                ret = Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Herz);
                break;
            case ePlayTyp.SchellenWenz:
            case ePlayTyp.SchellenWenzDu:
                ret = Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Schellen);
                break;
            case ePlayTyp.Geier:
            case ePlayTyp.DeutscherGeier:
            case ePlayTyp.DeutscherGeierDu:
                ret = Hand.GetAmount(eCardType.Ober);
                break;
            case ePlayTyp.EichelGeier:
            case ePlayTyp.EichelGeierDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmountColor(eCardColor.Eichel);
                break;
            case ePlayTyp.GrünGeier:
            case ePlayTyp.GrünGeierDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmountColor(eCardColor.Grün);
                break;
            case ePlayTyp.HerzGeier:
            case ePlayTyp.HerzGeierDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmountColor(eCardColor.Herz);
                break;
            case ePlayTyp.SchellenGeier:
            case ePlayTyp.SchellenGeierDu:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmountColor(eCardColor.Schellen);
                break;
            case ePlayTyp.Rufspiel:
            case ePlayTyp.MitDerAlten:
            case ePlayTyp.MitDerBlauen:
            case ePlayTyp.MitDerSchellen:
                ret = Hand.GetAmount(eCardType.Ober) + Hand.GetAmount(eCardType.Unter) + Hand.GetAmountColor(eCardColor.Herz);
                break;
        }
        return ret;
    }

    /// <summary>
    /// Walks the hand by index and keeps cards that the play allows for this player and that beat
    /// Play.HighestCardInRound. The result keeps hand order and is empty when nothing qualifies.
    /// </summary>
    protected List<ICard> GetHigherPlayableCards()
  {
    var ret = new List<ICard>();
    for (var i = 0; i < Hand.CurrentCards; i++)
    {
      var c = Hand.GetCard(i);
      if (Play.IsCardPlayable(Player, c) && Play.IsCardHigher(c, Play.HighestCardInRound)) ret.Add(c);
    }
    return ret;
  }

    /// <summary>
    /// Hand cards that Play.IsCardPlayable accepts for the stored player, in hand index order. Most
    /// other card lists below start from this one.
    /// </summary>
    protected List<ICard> GetPlayableCards()
    {
        var ret = new List<ICard>();
        for (var i = 0; i < Hand.CurrentCards; i++)
        {
            var c = Hand.GetCard(i);
            if (Play.IsCardPlayable(Player, c)) ret.Add(c);
        }
        return ret;
    }

    /// <summary>
    /// Returns true when no colour was led, that is, when there is no first card or the first card
    /// is trump. Otherwise it returns true only if every hand card is trump or differs from the led
    /// colour. An empty hand also gives true, because All holds on no elements.
    /// </summary>
    protected bool IsPlayerColorFree()
    {
        if (!IsColorPlayed()) return true;
        return Hand.GetCards().All(card => Play.IsCardTrump(card) || card.Color != Round.FirstCard.Color);
    }

    protected bool IsColorPlayed()
    {
        return Round.FirstCard != null && !Play.IsCardTrump(Round.FirstCard);
    }
    /// <summary>
    /// True when this player is winning the trick. A declarer also counts the GetPlayer(true) team.
    /// A non-declarer counts the GetPlayer(false, true) list outside a Rufspiel, and inside one
    /// only once IsRufSearched is true. In every other case the result is false, and a null list
    /// gives false as well.
    /// </summary>
    protected bool IsRoundBelongToUs()
    {
        bool ret = false;
        var isPlayer = Play.IsPlayer(Player);
        if (Player == Round.CurrentWinner) ret = true;
        else if (isPlayer)
        {
            var isRuf = Play.GetPlayer(true);
            ret = isRuf != null && isRuf.Contains(Round.CurrentWinner);
        }
        else if (!Play.IsRufspiel())
        {
            var isNoRuf = Play.GetPlayer(false, true);
            ret = isNoRuf != null && isNoRuf.Contains(Round.CurrentWinner);
        }
        else if (Play.IsRufSearched() == true)
        {
            var isNoRuf = Play.GetPlayer(false, true);
            ret = isNoRuf != null && isNoRuf.Contains(Round.CurrentWinner);
        }
        return ret;
    }

    /// <summary>
    /// Stores the four arguments for the helpers, so it must run before any of them within one
    /// decision. The base version returns no card.
    /// </summary>
    public virtual ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        Hand = hand;
        Play = play;
        Player = player;
        Round = round;
        return null;
    }

    /// <summary>
    /// Playable cards with CardValue of at least 4, cheapest first. Example: values 11, 4 and 10
    /// come back as 4, 10, 11.
    /// </summary>
    protected List<ICard> GetSchmier()
    {
        return GetPlayableCards().Where(c => c.CardValue >= 4).OrderBy(v => v.CardValue).ToList();
    }

    /// <summary>
    /// Playable cards with CardValue below 10, ordered by TrumpValue rather than by CardValue. A
    /// card worth 4 appears both here and in GetSchmier.
    /// </summary>
    protected List<ICard> GetNonSchmier()
    {
        return GetPlayableCards().Where(c => c.CardValue < 10).OrderBy(v => v.TrumpValue).ToList();
    }
    /// <summary>
    /// Examines the trick only when the current winner is in the list that Play.GetPlayer returns
    /// for this player's side, with false as the second argument. An Ober leading in a solo or
    /// Rufspiel, or an Unter leading in a Wenz, is passed to HighestCard. Every other case leaves
    /// null.
    /// </summary>
    protected bool? HasHighestCard()
    {
        // Kann ich der Höchste in my Farbe sein
        bool? ret = null;
        var isplayer2 = Play.GetPlayer(Play.GetPlayer(true).Contains(Player), false);

        if ((isplayer2 != null) && (isplayer2.Contains(Round.CurrentWinner)))
        {
            if (Round.HighestCard.Cardtype == eCardType.Ober && (Play.IsSolo() || Play.IsRufspiel()))
                ret = HighestCard(eCardType.Ober);
            if (Round.HighestCard.Cardtype == eCardType.Unter && Play.IsWenz())
                ret = HighestCard(eCardType.Unter);
            if (Player.Level == ePlayerLevel.Intermediate)
            {
                ;
            }
            if (Player.Level == ePlayerLevel.Profi)
            {
                ;
            }
        }
        return ret;
    }

    /// <summary>
    /// Colours are checked in the order Eichel, Grün, Herz, Schellen. The round's highest card
    /// counts as top when every card of the given type in the colours before its own is either
    /// already played or in this player's hand, as read through Play.GetHandForPlayer. Example: the
    /// highest card is the Herz Ober, the Eichel Ober has been played and the Grün Ober is in hand,
    /// so 1 + 1 = 2 and the result is true. Short counts and colour none leave null, not false.
    /// </summary>
    private bool? HighestCard(eCardType cardType)
    {
        bool? ret = null;
        if (cardType != eCardType.Ober && cardType != eCardType.Unter) return null;

        var playedcardsofType = Play.GetAllPlayedCards().Where(c => c.Cardtype == cardType);
        var handCardsType = Play.GetHandForPlayer(Player).GetCards().Where(c => c.Cardtype == cardType);
        switch (Round.HighestCard.Color)
        {
            case eCardColor.none:
                break;
            case eCardColor.Eichel:
                ret = true;
                break;
            case eCardColor.Grün:
                if (playedcardsofType.Count(c => c.Color == eCardColor.Eichel) + handCardsType.Count(c => c.Color == eCardColor.Eichel) == 1) ret = true;
                break;
            case eCardColor.Herz:
                if (playedcardsofType.Count(c =>c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) + handCardsType.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) == 2) ret = true;
                break;
            case eCardColor.Schellen:
                if (playedcardsofType.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün || c.Color == eCardColor.Herz)
                    + handCardsType.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün || c.Color == eCardColor.Herz) == 3) ret = true;
                break;
        }
        return ret;
    }
    protected int? GetAmountExistingHigherCards(ICard card)
    {
        int? ret = null;
        if (card == null) return null;
        if (card.Cardtype != eCardType.Ober && card.Cardtype != eCardType.Unter) return null;
        return ret;
    }
    /// <summary>
    /// Only Ober and Unter cards are judged; any other card, or a play type outside solo, Rufspiel,
    /// Wenz and Geier, gives null. In a solo or Rufspiel, an Ober is top once all Obers of earlier
    /// colours are played. An Unter is judged only for Intermediate or Profi players and needs all
    /// four Obers plus the earlier-colour Unters played. Example: a Grün Unter for a Profi with
    /// four Obers and the Eichel Unter played gives true.
    /// </summary>
    protected bool? IsHighestTrumpCard(ICard card)
    {
        bool? ret = null;
        if (card == null) return null;
        if (card.Cardtype != eCardType.Ober && card.Cardtype != eCardType.Unter) return null;

        var alreadyPlayedObers = Play.GetAllPlayedCards().ToList().Where(c => c.Cardtype == eCardType.Ober).ToList();
        var alreadyPlayedUnters = Play.GetAllPlayedCards().ToList().Where(c => c.Cardtype == eCardType.Unter).ToList();
        // List.Remove drops the first equal entry, so the card itself is not counted if it was
        // already played, and nothing changes when it was not.
        alreadyPlayedObers.Remove(card);
        alreadyPlayedUnters.Remove(card);
        if (Play.IsSolo() || Play.IsRufspiel())
        {

            switch (card.Color)
            {

                case (eCardColor.Eichel):
                    if (card.Cardtype == eCardType.Ober) ret = true;
                    else
                        if ((Player.Level == ePlayerLevel.Intermediate || Player.Level == ePlayerLevel.Profi) && card.Cardtype == eCardType.Unter)
                            ret = alreadyPlayedObers.Count() == 4;
                    break;
                case (eCardColor.Grün):
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count(c => c.Color == eCardColor.Eichel) == 1;
                    else if ((Player.Level == ePlayerLevel.Intermediate || Player.Level == ePlayerLevel.Profi) && card.Cardtype == eCardType.Unter)
                        ret = alreadyPlayedObers.Count() == 4 && alreadyPlayedUnters.Count(c => c.Color == eCardColor.Eichel) == 1;
                    break;
                case (eCardColor.Herz):
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) == 2;
                    else if ((Player.Level == ePlayerLevel.Intermediate || Player.Level == ePlayerLevel.Profi) && card.Cardtype == eCardType.Unter)
                        ret = alreadyPlayedObers.Count() == 4 && alreadyPlayedUnters.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) == 2;
                    break;
                case (eCardColor.Schellen):
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün || c.Color == eCardColor.Herz) == 3;
                    else if ((Player.Level == ePlayerLevel.Intermediate || Player.Level == ePlayerLevel.Profi) && card.Cardtype == eCardType.Unter)
                        ret = alreadyPlayedObers.Count() == 4 && alreadyPlayedUnters.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün || c.Color == eCardColor.Herz) == 3;
                    break;
            }
        }
        else if (Play.IsWenz())
        {
            switch (card.Color)
            {
                case (eCardColor.Eichel):
                    if (card.Cardtype == eCardType.Unter) ret = true;
                    break;
                case (eCardColor.Grün):
                    // In a Wenz only Unters rank. A Grün Unter needs the Eichel Unter played, and
                    // a Schellen Unter needs three other Unters played after the card's own
                    // removal.
                    if (card.Cardtype == eCardType.Unter) ret = alreadyPlayedUnters.Count(c => c.Color == eCardColor.Eichel) == 1;
                    break;
                case (eCardColor.Herz):
                    if (card.Cardtype == eCardType.Unter) ret = alreadyPlayedUnters.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) == 2;
                    break;
                case (eCardColor.Schellen):
                    if (card.Cardtype == eCardType.Unter) ret = alreadyPlayedUnters.Count() == 3;
                    break;
            }
        }
        else if (Play.IsGeier())
        {
            switch (card.Color)
            {
                case (eCardColor.Eichel):
                    if (card.Cardtype == eCardType.Ober) ret = true;
                    break;
                case (eCardColor.Grün):
                    // Geier mirrors the Wenz checks with Obers instead of Unters.
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count(c => c.Color == eCardColor.Eichel) == 1;
                    break;
                case (eCardColor.Herz):
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count(c => c.Color == eCardColor.Eichel || c.Color == eCardColor.Grün) == 2;
                    break;
                case (eCardColor.Schellen):
                    if (card.Cardtype == eCardType.Ober) ret = alreadyPlayedObers.Count() == 3;
                    break;
            }
        }
        return ret;
    }
    protected bool IsPlayerPlayed()
    {
        // True when the highest bidder from the play options has already put a card into the
        // current trick.
        return Round.PlayedPlayers.Contains(Play.PlayOptions.HighestBetPlayer);
    }

    protected bool IsColorPlayedFirstTime()
    {
        // Needs Round.FirstCard to be set, so it is only meaningful after a card has been led.
        return IsColorPlayedFirstTime(Round.FirstCard.Color);
    }


    protected bool IsFirst()
    {
        // These seat checks count cards already in the trick: 0 means leading, 1 second, 2 third.
        return Round.CardPlayed == 0;
    }
    protected bool IsSecond()
    {
        return Round.CardPlayed == 1;
    }
    protected bool IsThird()
    {
        return Round.CardPlayed == 2;
    }
    protected bool IsLast()
    {
        // The last seat is the player count minus one, so with 4 players it is true when 3 cards
        // lie in the trick.
        return Round.CardPlayed == (Play.Game.Players.Count - 1);
    }

    protected List<ICard> GetPlayableTrumpCards()
    {
        // Trumps are sorted by ascending TrumpValue and the other cards by ascending CardValue, so
        // index 0 is the lowest in each list.
        return GetPlayableCards().Where(c => Play.IsCardTrump(c)).OrderBy(c => c.TrumpValue).ToList();
    }
    protected List<ICard> GetPlayableNoneTrumpCards()
  {
        return GetPlayableCards().Where(c => !Play.IsCardTrump(c)).OrderBy(c => c.CardValue).ToList();
    }

    internal bool IsPlayerSelf()
    {
        // True when this advisor's player is the highest bidder.
        return Play.PlayOptions.HighestBetPlayer == Player;
    }

    /// <summary>
    /// Scans finished tricks (4 cards) that were led with trump. It returns true as soon as one
    /// such trick holds exactly one trump, meaning the led card was the only trump in it.
    /// </summary>
    internal bool IsNoMoreTrump()
    {
        bool ret = false;
        foreach (var round in Play.Rounds)
        {
            if (round.CardPlayed != 4) continue;
            if (!Play.IsCardTrump(round.FirstCard)) continue;
            if (round.PlayedCards.Count(c => Play.IsCardTrump(c)) == 1)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
    /// <summary>
    /// Rufspiel only, and the partner must be known. The loop covers every round except the last in
    /// Play.Rounds. Each trump-led round sets the result to true, unless the partner answered it
    /// with a non-trump, which gives false and stops the loop. The result stays null when no such
    /// round exists. Example: one earlier trump-led trick where the partner played trump, then a
    /// colour trick, then the current trick, gives true.
    /// </summary>
    protected bool? HasPartnerTrump()
    {
        bool? ret = null;
        if (!Play.IsRufspiel()) return null;

        var partner = GetPartnerForRufspiel();

        if (partner == null) return null;
        for (int idxround = 0; idxround <= Play.Rounds.ToArray().Count() - 2; idxround++)
        {
            var round = Play.Rounds.ToArray()[idxround];
            if (round.FirstCard != null && Play.IsCardTrump(round.FirstCard))
            {
                ret = true;
                for (int j = 0; j < round.CardPlayed; j++)
                    if (round.GetPlayedCard(j).Player == partner)
                    { if (!Play.IsCardTrump(round.GetPlayedCard(j).Card)) { ret = false; break; } }
            }
            if (ret == false) break;
        }

        return ret;
    }
 
    /// <summary>
    /// First pass: if this player led trump in a finished trick and that trick held only one trump,
    /// the result is false at once. Then exactly two other players must come from GetPlayer(false,
    /// false), or the result is null. Second pass: each finished trump-led trick sets true, and a
    /// trick where neither of the two played trump gives false and stops the loop. With no such
    /// trick the result stays null.
    /// </summary>
    protected bool? HasOthersTrumpRufspiel()
    {
        bool? ret = null;
        if (!Play.IsRufspiel()) return null;
        foreach (var round in Play.Rounds)
        {
            if (round.CardPlayed != 4) continue;
            if (round.FirstCard == null) continue;
            if (!Play.IsCardTrump(round.FirstCard)) continue;
            if (round.PlayedPlayers[0] != Player) continue;
            if (round.PlayedCards.Count(c => Play.IsCardTrump(c)) == 1)
            {
                return false;
            }
        }
        
        var othersplayers = Play.GetPlayer(false, false);
        if (othersplayers.Count() != 2) return null;

        foreach (var round in Play.Rounds)
        {
            if (round.CardPlayed != 4) continue;
            if (round.FirstCard == null) continue;
            if (!Play.IsCardTrump(round.FirstCard)) continue;

            ret = true;
            var count = 0;
            for (int j = 0; j < round.CardPlayed; j++)
                if (Play.IsCardTrump(round.GetPlayedCard(j).Card))
                    if (othersplayers.Contains(round.GetPlayedCard(j).Player))
                        count++;
            if (count == 0)
            { ret = false; break; }
        }

        return ret;
    }


    /// <summary>
    /// Rufspiel with a known partner: true if the partner is among the cards played so far in this
    /// trick, false if not. Every other case gives null.
    /// </summary>
    protected bool? HasPartnerPlayed()
    {
        bool? ret = null;
        if (Play.IsRufspiel())
        {
            var partner = GetPartnerForRufspiel();
            if (partner != null)
            {
                ret = false;
                for (int i = 0; i < (Round.CardPlayed); i++)
                    if (Round.GetPlayedCard(i).Player == partner)
                    {
                        ret = true; break;
                    }
            }
        }
        return ret;
    }


    protected bool? IsPartnerColorFree(eCardColor color)
    {
        return null;
    }

   /// <summary>
   /// Judges non-trump cards only; trump gives null. An Ass is always true, and a Zehner becomes
   /// true once the Ass of its colour has been played. A König is true when exactly two played
   /// cards of its colour have a Cardtype at or above Zehner in enum order. Any other type gives
   /// null.
   /// </summary>
   protected bool? IsCardBock(ICard card)
   {
      if (Play.IsCardTrump(card)) return null;
      if (card.Cardtype == eCardType.Ass) return true;
      if (card.Cardtype == eCardType.Zehner) return Play.GetAllPlayedCards().Any(c => c.Cardtype == eCardType.Ass && c.Color == card.Color);
      if (card.Cardtype == eCardType.König) return Play.GetAllPlayedCards().Count(c => (c.Cardtype >= eCardType.Zehner && c.Color == card.Color)) == 2;
      return null;
   }

    /// <summary>
    /// Beginners get null. The team is this player plus the known partner in a Rufspiel, where an
    /// unknown partner gives null. Outside a Rufspiel the team is the list from
    /// GetPlayer(IsPlayer(Player), true), which replaces the starting list. CardValues of tricks
    /// won by the team are summed in order, stopping at the first trick with fewer than 4 cards.
    /// Example: partner won 15, an opponent won 20 and the current trick is open, so the result is
    /// 15.
    /// </summary>
    protected int? OwnPoints()
    {
        int? ret = null;
        if (Player.Level == ePlayerLevel.Beginner) return null;
        var list = new List<IPlayer>();
        list.Add(Player);
        if (Play.IsRufspiel())
        {
            var partner = GetPartnerForRufspiel();
            if (partner == null) return null;
            list.Add(partner);
        }
        else
            list = Play.GetPlayer(Play.IsPlayer(Player), true);

        ret = 0;
        foreach (var round in Play.Rounds)
        {
            if (round.CardPlayed < 4) break;
            if (list.Contains(round.CurrentWinner)) ret += round.CardValues;
        }
        return ret;
    }
   /// <summary>
   /// Builds the same team as OwnPoints but sums the finished tricks won by anyone outside it. In
   /// the OwnPoints example the result is 20.
   /// </summary>
   protected int? OthersPoints()
   {
       int? ret = null;
        if (Player.Level == ePlayerLevel.Beginner) return null;
        var list = new List<IPlayer>();
        list.Add(Player);
        if (Play.IsRufspiel())
        {
            var partner = GetPartnerForRufspiel();
            if (partner == null) return null;
            list.Add(partner);
        }
        else
            list = Play.GetPlayer(Play.IsPlayer(Player), true);
        ret = 0;
        foreach (var round in Play.Rounds)
        {
            if (round.CardPlayed < 4) break;
            if (! list.Contains(round.CurrentWinner)) ret += round.CardValues;
        }
        return ret;
    }

    /// <summary>
    /// Rufspiel only; other play types give null. True when the known partner sits at the given
    /// position. If the partner is unknown and this player is the highest bidder, then while fewer
    /// than 3 rounds exist and a card has been led, the leader's seat is judged by whether the led
    /// card is trump. All other seats stay null.
    /// </summary>
    protected bool? IsPartner(eTablePosition tablePosition)
    {
        bool? ret = null;
        if (Play.IsRufspiel())
        {
            if (GetPartnerForRufspiel() != null && GetPartnerForRufspiel().Position == tablePosition)
                ret = true;

            else if (IsPlayerSelf())
                if ((Play.Rounds.Count < 3 && Play.CurRound.CardPlayed > 0))
                {
                    if (Play.CurRound.GetPlayedCard(0).Player.Position == tablePosition)
                        ret = Play.IsCardTrump(Play.CurRound.GetPlayedCard(0).Card);
                }
        }
        return ret;
    }
    /// <summary>
    /// Whichever list, GetPlayer(true) or GetPlayer(false), has exactly two members including this
    /// player yields its other member. If both lists match, the second one wins. With no match the
    /// result is null.
    /// </summary>
    protected IPlayer GetPartnerForRufspiel()
   {
        IPlayer ret = null;
        var isplayer = Play.GetPlayer(true);
        var isnotplayer = Play.GetPlayer(false);

        if (isplayer.Count() ==2 && isplayer.Contains(Player))
            ret = isplayer.FirstOrDefault(p => p != Player);

        if (isnotplayer.Count() == 2 && isnotplayer.Contains(Player))
            ret = isnotplayer.FirstOrDefault(p => p != Player);

        return ret;
    }

    protected List<ICard> LeftCards(eCardColor color)
    {
        return new List<ICard>();
    }
    protected List<ICard> LeftTrumps()
    {
        return new List<ICard>();
    }

    /// <summary>
    /// Counts seats from the trick leader, or from Play.CurrentPlayer when no card is down yet, by
    /// stepping NextPlayer twice. Example: with leader A and order A, B, C, D, player C is third.
    /// Any player not matched in the first three seats is reported as fourth.
    /// </summary>
    internal ePlayPosition GetPosition(IPlayer player)
    {
      IPlayer pl = Round.CardPlayed > 0 ? Round.GetPlayedCard(0).Player : Play.CurrentPlayer;
      ePlayPosition ret;
      if (pl == player)
      {
        ret = ePlayPosition.first;
        return ret;
      }
      IPlayer pl2 = Play.Game.NextPlayer(pl);
      if (pl2 == player)
      {
        ret = ePlayPosition.second;
        return ret;
      }
      pl2 = Play.Game.NextPlayer(pl2);
      if (pl2 == player)
      {
        ret = ePlayPosition.third;
        return ret;
      }
      ret = ePlayPosition.fourth;
      
      return ret;
    }

    /// <summary>
    /// Returns false once a finished trick was led by a non-trump card of this colour. The open
    /// trick is skipped, so a colour being led right now still counts as first time.
    /// </summary>
    internal bool IsColorPlayedFirstTime(eCardColor color)
    {
        var isFirstTime = true;
        foreach(var round in Play.Rounds)
        {
            if (round.FirstCard == null) continue;
            if (round.CardPlayed != 4) continue;
            if (color == round.FirstCard.Color && !Play.IsCardTrump(round.FirstCard))
            {
                isFirstTime = false;
                break;
            }
        }
        return isFirstTime;
    }

    /// <summary>
    /// Free text appended to each WriteDebugLog line.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Logs through Unity's Debug.Log only when a card is given and no unit test is running. The
    /// log line includes the player name, Wisdom, the caller's name and the card.
    /// </summary>
    internal void WriteDebugLog(ICard ret, string objectName)
    {
        if (ret != null && !UnitTestHelper.InsideUnitTest)
            Debug.Log((Player.Name) + " Wert: " + Wisdom + ": " + objectName + " Karte: " + ret + " " + Description + "\r\n");
    }


   /// <summary>
   /// For each playable non-trump card, counts played non-trump cards of its colour that beat it.
   /// Intermediate counts only played cards with TrumpValue of at least 4, and Beginner only those
   /// of at least 10. A card is added when its TrumpValue plus that count equals 7. Example:
   /// TrumpValue 5 with two higher cards counted gives 7, so the card is added. Other levels add
   /// nothing.
   /// </summary>
   protected List<ICard> GetPlayableBocks()
   {
      var ret = new List<ICard>();
        foreach (var card in GetPlayableNoneTrumpCards())
        {
            if (Player.Level == ePlayerLevel.Profi)
            {
                var cardcount = Play.GetAllPlayedCards().Count(c => c.Color == card.Color && !Play.IsCardTrump(c) && Play.IsCardHigher(c, card));
                 if ((card.TrumpValue + cardcount) == 7) ret.Add(card);
            }
            if (Player.Level == ePlayerLevel.Intermediate)
            {
                var cardcount = Play.GetAllPlayedCards().Where(c => c.TrumpValue >= 4).Count(c => c.Color == card.Color && !Play.IsCardTrump(c) && Play.IsCardHigher(c, card));
                if ((card.TrumpValue + cardcount) == 7)
                    ret.Add(card);
            }
            if (Player.Level == ePlayerLevel.Beginner)
            {
                var cardcount = Play.GetAllPlayedCards().Where(c => c.TrumpValue >= 10).Count(c => c.Color == card.Color && !Play.IsCardTrump(c) && Play.IsCardHigher(c, card));
                if ((card.TrumpValue + cardcount) == 7) ret.Add(card);
            }

        }
      return ret;
   }

    protected List<ICard> GetHigherPlayableTrumpCards()
    {
        // Playable trumps that beat Round.HighestCard, lowest TrumpValue first.
        return GetPlayableTrumpCards().Where(c => Play.IsCardHigher(c, Round.HighestCard)).OrderBy(c => c.TrumpValue).ToList();
    }

    /// <summary>
    /// Rufspiel only, and the team from GetPlayer(player) must have exactly two members, otherwise
    /// null. True when both members appear among this trick's played players.
    /// </summary>
    internal bool? HasPlayerPlayed(bool player)
    {
        if (!Play.IsRufspiel()) return null;
        var players = Play.GetPlayer(player);
        if (players.Count != 2) return null;
        return Round.PlayedPlayers.Intersect(players).Count() ==2;
    }

    internal bool? HasOthersTrump()
    {
        if (Play.PlayTyp != ePlayTyp.DeutscherWenz && Play.PlayTyp != ePlayTyp.DeutscherWenzDu
            && Play.PlayTyp != ePlayTyp.DeutscherGeier && Play.PlayTyp != ePlayTyp.DeutscherGeierDu)
            return null;
        var playedtrumps = Play.GetAllPlayedCards().Where(c => Play.IsCardTrump(c)).ToList();
        var owntrumps = Hand.GetCards().Count(c => Play.IsCardTrump(c));
        // Fewer played trumps plus own trumps in hand than the total trump count for this play
        // type means another player still holds trump; only the four Deutscher types are
        // evaluated, all others give null.
        return playedtrumps.Count + owntrumps < PlayTypeHelper.GetAmountOfTrump(Play.PlayTyp);
    }
    /// <summary>
    /// Returns null when there is no trick or highest card, during the first round, when the
    /// highest card is not trump, and in a Rufspiel where the partner is unknown or HasPartnerTrump
    /// is not true.
    /// </summary>
    internal bool? HasPartnerHigherTrump()
    {
        if (Round == null || Round.HighestCard == null) return null;
        if (Play.Rounds.Count == 1) return null;
        if (!Play.IsCardTrump(Round.HighestCard)) return null;
        if (Play.IsRufspiel() && GetPartnerForRufspiel() == null) return null;
        if (Play.IsRufspiel())
        {

            var partnerhastrump = HasPartnerTrump();
            if (partnerhastrump == null || partnerhastrump == false) return null;
        }

        var playedcardsoftrump = Play.GetAllPlayedCards().Where(c =>Play.IsCardHigher(c, Round.HighestCard)).ToList();
        var higherPlayedCount = playedcardsoftrump.Count();

        // Example: with 14 trumps for the play type, a highest TrumpValue of 12 plus 2 higher
        // cards already played reaches 14, so the result is false.
        if (Round.HighestCard.TrumpValue + higherPlayedCount == PlayTypeHelper.GetAmountOfTrump(Play.PlayTyp))
            return false;
        if (!Play.IsRufspiel() && IsNoMoreTrump())
            return false;
        if (!Play.IsRufspiel())
        {
            // Outside a Rufspiel, earlier trump-led tricks whose lead stayed highest are compared.
            // If none exist the result is null. If the current highest outranks the strongest such
            // lead the result is false; otherwise it is true.
            var list = Play.Rounds.Where(r => Play.IsCardTrump(r.FirstCard) && r.FirstCard == r.HighestCard && r != Play.CurRound).ToList();
            var hresult = list.OrderBy(r => r.FirstCard.TrumpValue).LastOrDefault();
            if (hresult == null) return null;
            if (Round.HighestCard.TrumpValue > hresult.FirstCard.TrumpValue)
                return false;
        }
        return true;
    }

    private bool IsTrump(ICard c)
   {
      return Play.IsCardTrump(c);
   }
}
