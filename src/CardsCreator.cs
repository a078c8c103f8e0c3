/*
 * Creates one card object per sprite under this object at start, and lets each CardController work
 * out its card from the sprite name.
 */
using UnityEngine;

public class CardsCreator : MonoBehaviour
{
	public GameObject cardPrefab;

	public Sprite[] cardSprites;

	void Start()
	{
		foreach (Sprite sprite in cardSprites)
		{
			var go = Instantiate(cardPrefab) as GameObject;
			go.transform.parent = transform;
			var cardController = go.GetComponent<CardController>();
			// SetSprite runs right after Instantiate, before the card's own Start, and needs only
			// its SpriteRenderer; a sprite with an unknown name throws here.
			cardController.SetSprite(sprite);
		}
	}
}
