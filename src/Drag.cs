/*
 * Lets the player drag an object with the mouse and, by the object's name, triggers a game step
 * when it enters a target rectangle in local coordinates. The steps are filling and emptying the
 * spoon, putting a cream box in the freezer, and placing the dough or its cover on the tray.
 * Progress is kept in the shared GameManager flags and counters. Each successful drop calls a
 * method on the matching scene object, which is found by name.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))] //So this script can only be added to an object with a collider component

public class Drag : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;

	private void OnMouseDown()
	{
		// Stores the gap between the object and the world point under the cursor, so OnMouseDrag
		// can add it back and the object does not jump onto the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
			new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		//setting up a callback when the Action event is fired on the item
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}	
	}

	private void OnMouseDrag()
	{
		Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

		// Cream boxes are held at z = -1 while dragged, while other objects take the full
		// projected position, z included.
		if(gameObject.transform.name == "CreamBox1" ||
		   gameObject.transform.name == "CreamBox2" ||
		   gameObject.transform.name == "CreamBox3" ||
		   gameObject.transform.name == "CreamBox4")
		{
			gameObject.transform.position = new Vector3 (currentPosition.x, currentPosition.y, -1);
		}
		else
		{
			gameObject.transform.position = currentPosition;
		}

		if(gameObject.transform.name == "Spoon"){
			//Filling the spoon with cream from the machine
			if(gameObject.transform.localPosition.x > -0.8164997f){
				// The fill area is x in (-0.8165, 0.8202), y in (0.6052, 0.9997). A fill needs an
				// empty spoon and fewer than 5 spoons taken, so the bowl's y scale drops by 0.2 at
				// most five times, 1.0 in all.
				if(gameObject.transform.localPosition.y > 0.6051648f)
				{
					if(gameObject.transform.localPosition.x < 0.8201747f)
					{
						if(gameObject.transform.localPosition.y < 0.9996811f &&
						   !GameManager.Instance.b_IsSpoonFilled &&
						   GameManager.Instance.i_SpoonCounter < 5)
						{
							// Setting the flag first stops later drag frames from filling again
							// while the spoon stays inside the area.
							GameManager.Instance.b_IsSpoonFilled = true;
							GameManager.Instance.i_SpoonCounter++;

							SoundManager.Instance.PlaySound("BowlSound");

							//Filling the cream to the spoon
							GameObject.Find("CreamSpoon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1.0f);

							GameObject.Find("CreamInBowl").transform.localScale = new Vector2(GameObject.Find("CreamInBowl").transform.localScale.x,
							                                                                  GameObject.Find("CreamInBowl").transform.localScale.y - 0.2f);
						}
					}
				}
			}
			//Unfiiling the spoon
			if(gameObject.transform.localPosition.x > 2.298388f)
			{
				// Emptying happens in x (2.2984, 3.1665), y (2.3296, 4.0211) only with a full
				// spoon. It hides the spoon's cream with zero alpha, shows the machine's cream and
				// asks MixingScene to animate it.
				if(gameObject.transform.localPosition.y > 2.329559f)
				{
					if(gameObject.transform.localPosition.x < 3.166518f)
					{
						if(gameObject.transform.localPosition.y < 4.021108f && GameManager.Instance.b_IsSpoonFilled)
						{
							GameManager.Instance.b_IsSpoonFilled = false;

							//Filling the nothin to the spoon
							GameObject.Find("CreamSpoon").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.0f);

							//Filling the cream to the spoon
							GameObject.Find("CreamMachine").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1.0f);

							GameObject.Find("MixingScene").GetComponent<MixingScene>().MoveCreamInMachine();
						}
					}
				}
			}
		}

		if(gameObject.transform.name == "CreamBox1" ||
		   gameObject.transform.name == "CreamBox2" ||
		   gameObject.transform.name == "CreamBox3" ||
		   gameObject.transform.name == "CreamBox4"){
			//Putting the box into the freezer
			if(gameObject.transform.localPosition.x > -4.61f){
				// The freezer area is x (-4.61, 0.01), y (-0.02, 1.78). Removing Drag and the
				// collider stops mouse events from later frames, so each box is handed to
				// FreezerScene once.
				if(gameObject.transform.localPosition.y > -0.02f)
				{
					if(gameObject.transform.localPosition.x < 0.01f)
					{
						if(gameObject.transform.localPosition.y < 1.78f)
						{
							Destroy(gameObject.GetComponent<Drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());

							GameObject.Find("FreezerScene").GetComponent<FreezerScene>().MoveBoxInFreezer(gameObject);
						}
					}
				}
			}
		}

		if(gameObject.transform.name == "DoughDrag"){
			//Putting the Dough Bubb's on tray
			if(gameObject.transform.localPosition.x > -1.82f){
				if(gameObject.transform.localPosition.y > -1.55f)
				{
					if(gameObject.transform.localPosition.x < 1.96f)
					{
						// Dough and cover share the tray area x (-1.82, 1.96), y (-1.55, 0.78).
						// Each done flag keeps its step from firing twice.
						if(gameObject.transform.localPosition.y < 0.78f && !GameManager.Instance.b_IsDoughDone)
						{
							Destroy(gameObject.GetComponent<Drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());

							GameManager.Instance.b_IsDoughDone = true;

							GameObject.Find("ConeScene").GetComponent<ConeScene>().DoughInRect();
						}
					}
				}
			}
		}

		if(gameObject.transform.name == "CoverDrag"){
			//Putting the cover on Dugh Bubb
			if(gameObject.transform.localPosition.x > -1.82f){
				if(gameObject.transform.localPosition.y > -1.55f)
				{
					if(gameObject.transform.localPosition.x < 1.96f)
					{
						if(gameObject.transform.localPosition.y < 0.78f && !GameManager.Instance.b_IsCoverDone)
						{
							Destroy(gameObject.GetComponent<Drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());

							GameManager.Instance.b_IsCoverDone = true;

							GameObject.Find("ConeScene").GetComponent<ConeScene>().IsCoverDone();
						}
					}
				}
			}
		}

		//setting up a callback when the Action event is fired
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}	
	}

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	private void OnMouseUp()
	{
		Screen.showCursor = true;

		if(gameObject.transform.name == "Spoon")
		{
			// On release the spoon and any cream box still carrying this component snap back to
			// fixed local home positions.
			gameObject.transform.localPosition = new Vector2(0.4236012f, 1.961297f);
		}

		if(gameObject.transform.name == "CreamBox1" ||
		   gameObject.transform.name == "CreamBox2" ||
		   gameObject.transform.name == "CreamBox3" ||
		   gameObject.transform.name == "CreamBox4")
		{
			gameObject.transform.localPosition = new Vector2(3.0f, -1.56f);
		}

		//setting up a callback when the Action event is fired
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
