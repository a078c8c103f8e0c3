/*
 * Lets a panel be pulled downward with the mouse. Start stores the resting position, and the mouse
 * handlers switch a flag that Update reads each frame. While dragging, the panel follows the
 * pointer's world y below that position and snaps back above it.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		originPosition = this.gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
		if(hasMouseActive)
		{
			Vector3 mousePos2d = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float posY = mousePos2d.y;
			if(posY < originPosition.y)			
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, posY, this.gameObject.transform.position.z);
			else
				this.gameObject.transform.position = originPosition;					
			
			Debug.Log(mousePos2d.y + "transform.position.y=" + this.gameObject.transform.localPosition.y);
		}
			
    }

	private Vector3 originPosition;

	private bool hasMouseActive;

	void OnMouseDown()
	{
		hasMouseActive = true;
	}

	void OnMouseUp ()
	{
		hasMouseActive = false;

		Vector3 mousePos2d = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		float posY = mousePos2d.y;

		// For example, with a resting y of 4, a release at y 3 (above 2) snaps the panel home,
		// while a release at y 1 leaves it at y 1.
		if(posY > originPosition.y/2)
			this.gameObject.transform.position = originPosition;
		else if(posY < originPosition.y)			
			this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, posY, this.gameObject.transform.position.z);		
	}
}
