/*
 * Represents one card in the scene. It derives its Card value from the sprite name, slides toward
 * a target transform, and lets the human player drag a playable card upward to play it. While the
 * mouse holds a card, Update follows the pointer and ignores any movement target. OnMouseDown
 * checks with the GameController before a drag starts. OnMouseUp either reports the card as played
 * or puts it back with its old sorting.
 */
using System;
using Assets.scripts.bl.core;
using UnityEngine;

public class CardController : MonoBehaviour
{
    public enum ColliderSize { Small, Medium, Big }

    /// <summary>
    /// True only between an accepted OnMouseDown and the following OnMouseUp.
    /// </summary>
    private bool hasMouseActive;
    private Vector3 positionOnMouseDown;
    private int MouseDownSortLevel;
    private GameController gameController;
    private BoxCollider2D MyCollider;
    private Sprite cardSprite;
    public Sprite cardSpriteBackground;

    private float _waitTimeMultiplier;
    private bool _bshrinked;
    private Transform _endTransform;
    private float _speedTransform;
    public Card Card { get; private set; }

    public SpriteRenderer spriteRenderer
    {
        get { return GetComponent<SpriteRenderer>(); }
    }

    private void Start()
    {
        gameController = FindObjectOfType<GameController>();
        MyCollider = GetComponent<BoxCollider2D>();
        _waitTimeMultiplier = PlayerPrefs.GetFloat("waitTimeMultiplier", 1f);
    }

    private void Update()
    {
        if (hasMouseActive)
        {
            var mouseInScene = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only x and y follow the pointer; the card keeps its z.
            gameObject.transform.position = new Vector3(mouseInScene.x, mouseInScene.y,
                gameObject.transform.position.z);
        }
        else if (_endTransform != null)
        {
            var step = _speedTransform*Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, _endTransform.position, step);

            if (transform.position == _endTransform.position)
                _endTransform = null;
        }
    }

    public void SetAnimation(Transform end)
    {
        _endTransform = end;
        // Example: a multiplier of 2 gives 75 units per second; Start must have loaded the
        // multiplier first.
        _speedTransform = 150f/_waitTimeMultiplier;
    }

    public void SetSprite(Sprite sprite)
    {
        cardSprite = sprite;
        spriteRenderer.sprite = sprite;

        eCardColor cardColor;

        // The sprite name's first letter gives the colour and its second letter the rank, so "hz"
        // is the Herz Zehner; any other letter throws.
        switch (sprite.name[0])
        {
            default:
                throw new Exception("Falscher Name für eine Karte");
            case 'e':
                cardColor = eCardColor.Eichel;
                break;
            case 'h':
                cardColor = eCardColor.Herz;
                break;
            case 'g':
                cardColor = eCardColor.Grün;
                break;
            case 's':
                cardColor = eCardColor.Schellen;
                break;
        }

        eCardType cardType;
        switch (sprite.name[1])
        {
            default:
                throw new Exception("Falscher Name für eine Karte");
            case 'a':
                cardType = eCardType.Ass;
                break;
            case 'k':
                cardType = eCardType.König;
                break;
            case 'o':
                cardType = eCardType.Ober;
                break;
            case 'u':
                cardType = eCardType.Unter;
                break;
            case 'z':
                cardType = eCardType.Zehner;
                break;
            case '9':
                cardType = eCardType.Neuner;
                break;
            case '8':
                cardType = eCardType.Achter;
                break;
            case '7':
                cardType = eCardType.Siebener;
                break;
        }

        Card = Card.GetCard(cardType, cardColor);
    }

    private void OnMouseDown()
    {
        // A drag starts only when it is the human player's turn, play has begun and the
        // GameController allows this card.
        if (!gameController.IsHumanPlayerActive() || !gameController.IsPlayStarted() ||
            !gameController.IsCardPlayable(Card))
            return;

        hasMouseActive = true;
        positionOnMouseDown = gameObject.transform.position;
        MouseDownSortLevel = spriteRenderer.sortingOrder;
        // While dragged, the card is drawn in front of the others.
        SetSorting(20, 2);
    }

    private void OnMouseUp()
    {
        if (!hasMouseActive)
            return;

        hasMouseActive = false;

        // A drop counts as a play only when the card ends more than 0.3 units higher than where it
        // was picked up; a sideways or downward drag returns it.
        if (gameObject.transform.position.y - positionOnMouseDown.y > 0.3f)
        {
            gameController.CardPlayed(Card);
        }
        else
        {
            gameObject.transform.position = positionOnMouseDown;
            // Layer 0 is restored along with the saved order.
            SetSorting(MouseDownSortLevel, 0);
        }
    }

    public void SetSorting(int order, int layerId)
    {
        spriteRenderer.sortingOrder = order;
        spriteRenderer.sortingLayerID = layerId;
    }

    public void SetColliderSize(ColliderSize size)
    {
        // All three sizes keep the left edge near x = -1 and trim the right side: Big spans -1 to
        // 1, Medium -1.025 to 0.325, and Small -0.975 to -0.325.
        if (size == ColliderSize.Big)
        {
            MyCollider.center = new Vector2(0, 0.4f);
            MyCollider.size = new Vector2(2, 2.6f);
        }
        else if (size == ColliderSize.Medium)
        {
            MyCollider.center = new Vector2(-0.35f, 0.4f);
            MyCollider.size = new Vector2(1.35f, 2.6f);
        }
        else if (size == ColliderSize.Small)
        {
            MyCollider.center = new Vector2(-0.65f, 0.4f);
            MyCollider.size = new Vector2(0.65f, 2.6f);
        }
    }

    public void ShowCardFace(bool showFace)
    {
        // Switches between the face stored by SetSprite and the shared back sprite.
        spriteRenderer.sprite = showFace ? cardSprite : cardSpriteBackground;
    }

    public void ShrinkCard()
    {
        // The scale is applied once; later calls leave it alone.
        if (_bshrinked) 
            return;

        _bshrinked = true;
        gameObject.transform.localScale = new Vector3(0.9f, 0.9f);
    }
}
