/*
 * Runs the mixing scene as a chain of steps. Each step starts an iTween animation whose oncomplete
 * string names the next method, and iTween calls that method on this object by message. So the
 * method names are part of the control flow: renaming one silently breaks the chain. Player input
 * enters through tk2dButton messages: the switch, the bowl and sugar buttons added at runtime, the
 * machine button and the fill button. The public MoveCreamInMachine advances the chain once the
 * shared spoon counter reaches 5. Spoon and box counters, fill flags and a timer flag live in
 * GameManager.Instance. Update drives the box filling: while the fill button is held, it grows the
 * current box's cream, then swaps in the next box.
 */
using UnityEngine;
using System.Collections;

public class MixingScene : MonoBehaviour {

	//Particles
	public GameObject Par1 ;
	/// <summary>
	/// Particle objects are shown above the scene sprites by the sorting orders set in Start.
	/// </summary>
	public GameObject Par2 ;
	public GameObject Par3 ;
	public GameObject Par4 ;
	public GameObject StarPar1 ;
	public GameObject ParSugar ;
	public GameObject ParFilling ;

	//Buttons and Sprites
	public GameObject Sugar ;
	public GameObject Switch ;
	public GameObject Light ;
	public GameObject Bowl ;
	public GameObject InBowl ;
	public GameObject Character ;
	public GameObject Dialog ;
	public GameObject CreamMachine ;
	public GameObject Spoon ;
	public GameObject CreamBowl ;
	public GameObject BtnOn ;
	public GameObject BtnFill ;
	public GameObject CreamSpoon ;
	public GameObject Machine ;
	/// <summary>
	/// Box1 to Box4 come in one at a time to the same x. Cream1 to Cream4 are their fill sprites,
	/// which Update grows in that same order.
	/// </summary>
	public GameObject Box1 ;
	public GameObject Box2 ;
	public GameObject Box3 ;
	public GameObject Box4 ;
	public GameObject Cream1 ;
	public GameObject Cream2 ;
	public GameObject Cream3 ;
	public GameObject Cream4 ;


	// Use this for initialization
	void Start () {

		// The dialog sprite is chosen from the system language's enum name. Any language not
		// listed here, English included, falls back to text-en.
		if (Application.systemLanguage.ToString () == "Chinese") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ch"));
		}else if (Application.systemLanguage.ToString ()== "German") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-gmn"));
		}else if (Application.systemLanguage.ToString ()== "Indonesian") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ind"));
		}else if (Application.systemLanguage.ToString ()== "Thai") {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-thi"));
		} else {
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-en"));
		}


		//Settings for MixingScene
		GameManager.Instance.b_IsSpoonFilled = false;
		// The shared GameManager state is reset each time this scene starts, so a revisit does not
		// begin with boxes marked filled or counters above zero.
		GameManager.Instance.b_IsBoxFillEnable = false;
		GameManager.Instance.b_IsBox1Filled = false;
		GameManager.Instance.b_IsBox2Filled = false;
		GameManager.Instance.b_IsBox3Filled = false;
		GameManager.Instance.b_IsBox4Filled = false;
		GameManager.Instance.i_BoxFillCounter = 0;
		GameManager.Instance.i_SpoonCounter = 0;

		// Pour particles sit at order 3, the filling stream at 12 and the success stars at 20, so
		// the stars draw over everything else here.
		Par1.renderer.sortingOrder = 3;
		Par2.renderer.sortingOrder = 3;
		Par3.renderer.sortingOrder = 3;
		Par4.renderer.sortingOrder = 3;
		StarPar1.renderer.sortingOrder = 20;
		ParSugar.renderer.sortingOrder = 3;
		ParFilling.renderer.sortingOrder = 12;
		// The filling stream stays hidden until the fill button is held. BtnOn and the fill button
		// start disabled, so the machine and fill steps cannot run before their turn.
		ParFilling.SetActive (false);
		BtnOn.GetComponent<tk2dButton> ().enabled = false; 
		DisableFillBtn ();

	}

	/// <summary>
	/// Plays the character's clip. CharAnimComp then runs when the clip ends.
	/// </summary>
	private void PlayAnimation(){

		Character.GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning the handler, rather than adding it, replaces any handler set earlier.
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CharAnimComp;

	}

	private void CharAnimComp (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		// Moves the character and the dialog off screen. The dialog tween's oncomplete then brings
		// the cream bowl in.
		iTween.MoveTo (Character, iTween.Hash ("x", -8.92f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));
		iTween.MoveTo (Dialog, iTween.Hash ("x", 7.17f, "easeType", iTween.EaseType.easeOutElastic, "time", 1f, "delay", 0.5f, "oncomplete", "MoveCreamBowlIn", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Disables the switch button first, so a second tap cannot restart the intro. The switch and
	/// light then show their on sprites, and the character and dialog slide in; the dialog's
	/// oncomplete starts PlayAnimation.
	/// </summary>
	private void SwitchBtnDown(){
		Switch.GetComponent<tk2dButton>().enabled = false;
		iTween.Stop(Switch);
		Switch.GetComponent<tk2dSprite>().SetSprite(Switch.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on"));
		Light.GetComponent<tk2dSprite>().SetSprite(Light.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("light on"));
		Light.GetComponent<tk2dSprite>().SortingOrder = 0;
		iTween.MoveTo(Character, iTween.Hash("x", -1.77f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "delay", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Dialog, iTween.Hash("y", -0.08f, "easeType", iTween.EaseType.easeOutElastic, "time", 1f, "delay", 0.5f, "oncomplete", "PlayAnimation", "oncompletetarget", this.gameObject));
	}

	private void MoveCreamBowlIn(){
		iTween.MoveTo (CreamBowl, iTween.Hash ("x", -2.58f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "oncomplete", "", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Each call replays the cream drop from its start point, and CreamComp hides and resets it so
	/// the next call can drop again. The counter is compared with exactly 5, so only the call that
	/// sees 5 ends the spoon step.
	/// </summary>
	public void MoveCreamInMachine(){
		iTween.MoveTo (CreamMachine, iTween.Hash ("y", 0.69f, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "CreamComp", "oncompletetarget", this.gameObject));
		if (GameManager.Instance.i_SpoonCounter == 5) {
			// Removing Drag and the collider stops the spoon from being dragged or hit again, and
			// it is parked at a fixed spot.
			Destroy (Spoon.GetComponent<Drag> ());
			Destroy (Spoon.GetComponent<BoxCollider> ());
			Spoon.transform.localPosition = new Vector2 (0.4236012f, 1.961297f);
			SoundManager.Instance.PlaySound ("TaskCompSound");
			MoveBowlOut ();
		}
	}

	private void CreamComp(){
		// Alpha 0 hides the cream without deactivating it, and the position reset readies it for
		// the next drop.
		CreamMachine.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		CreamMachine.transform.position = new Vector2 (0.3f, 1.83f);
	}

	/// <summary>
	/// Starts the powder step: the bowl leaves, MovePowderIn brings the powder bowl in, and
	/// AddButton makes it tappable.
	/// </summary>
	public void MoveBowlOut(){
		iTween.MoveTo (CreamBowl, iTween.Hash ("x", -10.79f, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "MovePowderIn", "oncompletetarget", this.gameObject));
	}

	private void MovePowderIn(){
		iTween.MoveTo (Bowl, iTween.Hash ("x", 0.7885599f, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "AddButton", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// The button is added only after the bowl arrives, so it cannot be tapped mid-move. ActionDown
	/// names the message BowlBtnUp that it sends to this object.
	/// </summary>
	private void AddButton(){
		Bowl.AddComponent<tk2dButton> ();
		Bowl.GetComponent<tk2dButton> ().viewCamera = tk2dCamera.Instance.camera;
		Bowl.GetComponent<tk2dButton> ().targetObject = this.gameObject;
		Bowl.GetComponent<tk2dButton> ().ActionDown = "BowlBtnUp";

		Bowl.AddComponent<ScaleBtnEffect> ();
	}

	private void BowlBtnUp(){
		// Ends any running tween on the bowl before the pour rotation. The button is disabled so a
		// second tap cannot restart the pour.
		iTween.Stop (Bowl);
		Bowl.GetComponent<tk2dButton> ().enabled = false;
		iTween.RotateTo (Bowl, iTween.Hash ("z", 90f, "loopType", iTween.LoopType.none, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "StartParticle", "oncompletetarget", this.gameObject));
		SoundManager.Instance.PlaySound ("PopSound");
	}

	private void StartParticle(){
		Par1.particleSystem.Play ();
		Par2.particleSystem.Play ();
		Par3.particleSystem.Play ();
		Par4.particleSystem.Play ();
		// InBowl shrinks to zero over 3 seconds after a 1 second delay, so StopParticle runs about
		// 4 seconds after the pour starts.
		iTween.ScaleTo (InBowl, iTween.Hash ("scale", new Vector3(0,0,0), "easeType", iTween.EaseType.linear, "time", 3f, "delay", 1f, "oncomplete", "StopParticle", "oncompletetarget", this.gameObject));
		SoundManager.Instance.PlaySound ("SugarPouring");
	}

	private void StopParticle(){
		// Forces an exact zero scale in case the tween stopped just short of it.
		InBowl.transform.localScale = new Vector2 (0, 0);
		Par1.particleSystem.Stop ();
		Par2.particleSystem.Stop ();
		Par3.particleSystem.Stop ();
		Par4.particleSystem.Stop ();
		SoundManager.Instance.StopSound ("SugarPouring");
		// Tilts the bowl back upright. MovePacketOut then sends it off, and MoveSugarIn brings the
		// sugar in.
		iTween.RotateTo (Bowl, iTween.Hash ("z", 0f, "loopType", iTween.LoopType.none, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "MovePacketOut", "oncompletetarget", this.gameObject));
	}

	private void MovePacketOut(){
		iTween.MoveTo (Bowl, iTween.Hash ("x", 8.71f, "easeType", iTween.EaseType.linear, "time", 1f, "oncomplete", "MoveSugarIn", "oncompletetarget", this.gameObject));
	}

	private void MoveSugarIn(){
		iTween.MoveTo (Sugar, iTween.Hash ("x", 0.5189886f, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "AddSugarButton", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Follows the same pattern as AddButton: the sugar becomes tappable only after it arrives, and
	/// taps send SugarBtnUp.
	/// </summary>
	private void AddSugarButton(){
		Sugar.AddComponent<tk2dButton> ();
		Sugar.GetComponent<tk2dButton> ().viewCamera = tk2dCamera.Instance.camera;
		Sugar.GetComponent<tk2dButton> ().targetObject = this.gameObject;
		Sugar.GetComponent<tk2dButton> ().ActionDown = "SugarBtnUp";

		Sugar.AddComponent<ScaleBtnEffect> ();
	}

	private void SugarBtnUp(){
		iTween.Stop (Sugar);
		Sugar.GetComponent<tk2dButton> ().enabled = false;
		// Tilts the sugar 120 degrees to pour. StartSugarParticle begins once the tilt ends.
		iTween.RotateTo (Sugar, iTween.Hash ("z", 120f, "loopType", iTween.LoopType.none, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "StartSugarParticle", "oncompletetarget", this.gameObject));
		SoundManager.Instance.PlaySound ("PopSound");
	}

	private void StartSugarParticle(){
		ParSugar.particleSystem.Play ();
		SoundManager.Instance.PlaySound ("SugarPouring");
		// The sugar pour is timed by a coroutine rather than a tween; SugarTimer ends it after 4
		// seconds.
		StartCoroutine (SugarTimer ());
	}

	private IEnumerator SugarTimer(){
		yield return new WaitForSeconds(4f);
		ParSugar.particleSystem.Stop ();
		SoundManager.Instance.StopSound ("SugarPouring");
		iTween.RotateTo (Sugar, iTween.Hash ("z", 0f, "loopType", iTween.LoopType.none, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "MoveSugarOut", "oncompletetarget", this.gameObject));
	}

	private void MoveSugarOut(){
		iTween.MoveTo (Sugar, iTween.Hash ("x", 6f, "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "", "oncompletetarget", this.gameObject));

		// Finds BtnOn by object name to add the pulse effect, then re-enables the machine button
		// that Start disabled.
		GameObject.Find ("BtnOn").AddComponent<ScaleBtnEffect> (); 
		BtnOn.GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Disables BtnOn so the machine starts only once, and sets the shared timer flag.
	/// </summary>
	private void MachineBtnOn(){
		iTween.Stop (GameObject.Find ("BtnOn"));
		BtnOn.GetComponent<tk2dButton> ().enabled = false;
		StartCoroutine (StartMachine ());
		GameManager.Instance.b_IsTimeEnable = true;
		SoundManager.Instance.PlaySound ("PopSound");
	}

	private IEnumerator StartMachine(){
		// The shake is set to run for 40 seconds, but this coroutine stops it after 7.
		iTween.ShakeRotation (Machine, iTween.Hash ("amount", new Vector3(5f, 5f, 0f), "time", 40f, "easetype", iTween.EaseType.punch, "looptype", iTween.LoopType.pingPong, "OnComplete", "", "OnCompletetarget", this.gameObject));
		SoundManager.Instance.PlaySound ("ClockSound");
		yield return new WaitForSeconds(7);
		iTween.Stop (Machine);
		SoundManager.Instance.StopSound ("ClockSound");
		// Box1 slides in, and FillBtnOn1 then enables filling and raises the box counter from 0 to
		// 1.
		iTween.MoveTo (Box1, iTween.Hash ("x", 1.185709f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "oncomplete", "FillBtnOn1", "oncompletetarget", this.gameObject));
		BtnFill.AddComponent<ScaleBtnEffect> ();
	}

	/// <summary>
	/// Each FillBtnOn method enables the fill button and raises the box counter. Because boxes
	/// arrive in order from a counter of 0, the counter equals the number of the box in place.
	/// </summary>
	private void FillBtnOn1(){
		EnableFillBtn ();
		GameManager.Instance.i_BoxFillCounter++;
	}

	/// <summary>
	/// Held-button pair: BtnFillDown turns filling on and shows the stream, and BtnFillUp turns
	/// both off, so Update grows cream only while the button is held.
	/// </summary>
	private void BtnFillDown(){
		// The stream is activated only when it is not currently seen by a camera, which avoids
		// calling SetActive on an already shown stream.
		if (ParFilling.renderer.isVisible == false) {
			ParFilling.SetActive (true);
		}
		GameManager.Instance.b_IsBoxFillEnable = true;
	}

	private void BtnFillUp(){
		if (ParFilling.renderer.isVisible == true) {
			ParFilling.SetActive (false);
		}
		GameManager.Instance.b_IsBoxFillEnable = false;
	}

	/// <summary>
	/// Update calls this after box 1 is full. FillBtnOn2 then moves the counter to 2.
	/// </summary>
	private void MoveSecondBoxIn(){
		iTween.MoveTo (Box2, iTween.Hash ("x", 1.185709f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "oncomplete", "FillBtnOn2", "oncompletetarget", this.gameObject));
	}

	private void FillBtnOn2(){
		EnableFillBtn ();
		GameManager.Instance.i_BoxFillCounter++;
	}

	private void MoveThirdBoxIn(){
		iTween.MoveTo (Box3, iTween.Hash ("x", 1.185709f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "oncomplete", "FillBtnOn3", "oncompletetarget", this.gameObject));
	}

	private void MoveFourthBoxIn(){
		iTween.MoveTo (Box4, iTween.Hash ("x", 1.185709f, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5f, "oncomplete", "FillBtnOn4", "oncompletetarget", this.gameObject));
	}

	private void FillBtnOn3(){
		EnableFillBtn ();
		GameManager.Instance.i_BoxFillCounter++;
	}

	private void FillBtnOn4(){
		EnableFillBtn ();
		GameManager.Instance.i_BoxFillCounter++;
	}

	/// <summary>
	/// Only the button component is toggled. The fill state itself is held in
	/// GameManager.Instance.b_IsBoxFillEnable.
	/// </summary>
	private void EnableFillBtn(){
		BtnFill.GetComponent<tk2dButton> ().enabled = true;
	}

	private void DisableFillBtn(){
		BtnFill.GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Ends the scene's task: the NextBtn object is moved into view instead of being activated, and
	/// sounds and stars play.
	/// </summary>
	private void ShowNextBtn(){
		iTween.Stop (BtnFill);
		GameObject.Find("NextBtn").transform.position = new Vector2(4.08f, -0.12f);
		SoundManager.Instance.PlaySound ("GreatJob");
		SoundManager.Instance.PlaySound ("TaskCompSound");
		StarPar1.particleSystem.Play ();
	}

	/// <summary>
	/// Back and Next step by build index, so the scene order in the build settings decides where
	/// they lead.
	/// </summary>
	private void BackBtnUp(){
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	private void NextBtnUp(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	// Update is called once per frame
	void Update () {
		// Only runs while the fill button is held. The box counter selects which cream sprite
		// grows.
		if (GameManager.Instance.b_IsBoxFillEnable == true) {
			// The filled flag keeps this branch from running again while the finished box is still
			// tweening out.
			if(GameManager.Instance.i_BoxFillCounter == 1 && GameManager.Instance.b_IsBox1Filled == false){
				if(Cream1.transform.localScale.y < 1){
					// Grows the cream by 0.005 per frame, not per second. From a y scale of 0 it
					// reaches 1 after 200 held frames. Assigning a Vector2 sets the z scale to 0.
					Cream1.transform.localScale = new Vector2(Cream1.transform.localScale.x, Cream1.transform.localScale.y + 0.005f);
				}else {
					// The box is marked full, and the fill button and flag are turned off, before
					// the exit tween, so no further frames grow it. The tween's oncomplete brings
					// the next box in.
					GameManager.Instance.b_IsBox1Filled = true;
					DisableFillBtn();
					iTween.MoveTo (Box1, iTween.Hash ("x", -10f, "easeType", iTween.EaseType.easeInElastic, "time", 0.5f, "oncomplete", "MoveSecondBoxIn", "oncompletetarget", this.gameObject));
					GameManager.Instance.b_IsBoxFillEnable = false;
					if(ParFilling.particleSystem.isPlaying){
						ParFilling.particleSystem.Stop();
					}
					if(ParFilling.renderer.isVisible == true) {
						ParFilling.SetActive(false);
					}
				}
			}else if(GameManager.Instance.i_BoxFillCounter == 2 && GameManager.Instance.b_IsBox2Filled == false){
				if(Cream2.transform.localScale.y < 1){
					Cream2.transform.localScale = new Vector2(Cream2.transform.localScale.x, Cream2.transform.localScale.y + 0.005f);
				}else {
					GameManager.Instance.b_IsBox2Filled = true;
					DisableFillBtn();
					iTween.MoveTo (Box2, iTween.Hash ("x", -10f, "easeType", iTween.EaseType.easeInElastic, "time", 0.5f, "oncomplete", "MoveThirdBoxIn", "oncompletetarget", this.gameObject));
					GameManager.Instance.b_IsBoxFillEnable = false;
					if(ParFilling.particleSystem.isPlaying){
						ParFilling.particleSystem.Stop();
					}
					if(ParFilling.renderer.isVisible == true) {
						ParFilling.SetActive(false);
					}
				}
			}else if(GameManager.Instance.i_BoxFillCounter == 3 && GameManager.Instance.b_IsBox3Filled == false){
				if(Cream3.transform.localScale.y < 1){
					Cream3.transform.localScale = new Vector2(Cream3.transform.localScale.x, Cream3.transform.localScale.y + 0.005f);
				}else {
					GameManager.Instance.b_IsBox3Filled = true;
					DisableFillBtn();
					iTween.MoveTo (Box3, iTween.Hash ("x", -10f, "easeType", iTween.EaseType.easeInElastic, "time", 0.5f, "oncomplete", "MoveFourthBoxIn", "oncompletetarget", this.gameObject));
					GameManager.Instance.b_IsBoxFillEnable = false;
					if(ParFilling.particleSystem.isPlaying){
						ParFilling.particleSystem.Stop();
					}
					if(ParFilling.renderer.isVisible == true) {
						ParFilling.SetActive(false);
					}
				}
			}else if(GameManager.Instance.i_BoxFillCounter == 4 && GameManager.Instance.b_IsBox4Filled == false){
				if(Cream4.transform.localScale.y < 1){
					Cream4.transform.localScale = new Vector2(Cream4.transform.localScale.x, Cream4.transform.localScale.y + 0.005f);
				}else {
					GameManager.Instance.b_IsBox4Filled = true;
					DisableFillBtn();
					// The last box leads to ShowNextBtn instead of another box.
					iTween.MoveTo (Box4, iTween.Hash ("x", -10f, "easeType", iTween.EaseType.easeInElastic, "time", 0.5f, "oncomplete", "ShowNextBtn", "oncompletetarget", this.gameObject));
					GameManager.Instance.b_IsBoxFillEnable = false;
					if(ParFilling.particleSystem.isPlaying){
						ParFilling.particleSystem.Stop();
					}
					if(ParFilling.renderer.isVisible == true) {
						ParFilling.SetActive(false);
					}
				}
			}
		}
		// Escape goes back one build index, the same as BackBtnUp.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel-1);
		}

	}
}
