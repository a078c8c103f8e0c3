/*
 * Builds a player's hand slots when the scene starts. It makes Slots copies of the slot prefab,
 * parents them to this object, places them one by one and keeps them in slots for other scripts.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerHandCreator : MonoBehaviour {
	#region Public Fields
    public GameObject HandSlotVertical;
    public GameObject HandSlotHorizontal;
    public bool Vertical;
    public float Diffx = 0.8f;
    public float Diffy = 0.8f;
    public int Slots = 8;
    public readonly List<GameObject> slots = new List<GameObject> ();
	#endregion Public Fields

	#region Methods
    void Start () 
    {
        CreateSlots ();
    }

    void CreateSlots()
    {
        for (int i = 0; i < Slots; i++) 
        {
            GameObject o = (GameObject)Instantiate(HandSlotVertical);
            o.transform.parent = this.transform;
            // With 8 slots and Diffx 0.8, the slots sit at local x 0, 0.8 … 5.6. The other layout
            // turns each slot 90° and steps along y instead.
            if (Vertical)            
                o.transform.localPosition = new Vector3(i * Diffx, 0f, 1f);            
            else
            {
                o.transform.Rotate(Vector3.forward, 90f);
                o.transform.localPosition = new Vector3(0, i * Diffy, 1f);
            }

            slots.Add(o);
        }
    }
	#endregion Methods
}
