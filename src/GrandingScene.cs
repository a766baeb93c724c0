/*
 * Runs a step where a packet is poured into a mixer, followed by a timed mixing with a clock
 * before the result appears. After the localized dialog and character leave, one chain of iTween
 * oncomplete callbacks moves the mixer, packet and clock in a fixed order. The packet becomes a
 * button only once it has arrived, and a tap starts the pouring particles and sound while the bowl
 * contents grow. A six-second coroutine then stops the clock and the mixer shake, swaps the bowl
 * contents for the powder and shows the next button. Objects found by name with GameObject.Find
 * must exist and be active when each step runs.
 */
using UnityEngine;
using System.Collections;

public class GrandingScene : MonoBehaviour {

	public GameObject Par1,Par2,Par3,Par4,Character,Dialog,Packet,Mixer,InBowl,Powder,Clock,ClockNeedle,StarPar;
	void Start () {
		
		if(Application.systemLanguage.ToString()=="Chinese")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ch"));
		else if(Application.systemLanguage.ToString()=="German")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-gmn"));
		else if(Application.systemLanguage.ToString()=="Indonesian")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-ind"));
		else if(Application.systemLanguage.ToString()=="Thai")
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-thi"));
		else
			Dialog.GetComponent<tk2dSprite>().SetSprite(Dialog.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("text-en"));

		// Star particles at order 20 draw above the pouring particles at 8 and above any sprite
		// with a lower sorting order.
		StarPar.renderer.sortingOrder=20;
		Par1.renderer.sortingOrder=8;
		Par2.renderer.sortingOrder=8;
		Par3.renderer.sortingOrder=8;
		Par4.renderer.sortingOrder=8;

		iTween.MoveTo(Character,iTween.Hash("x",-1.84f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"delay",0.5f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		iTween.MoveTo(Dialog,iTween.Hash("x",0.8f,"easeType",iTween.EaseType.easeOutElastic,"time",1f,"delay",0.5f,"oncomplete","PlayAnimation","oncompletetarget",gameObject));
		// An interstitial is shown on entering; the back, next and Escape paths each call
		// InitializeAdmobInterstitial after requesting the scene change.
		AdsHandler.Instance.ShowAdmobInterstitial();

	}
	void PlayAnimation(){
		Character.GetComponent<tk2dSpriteAnimator>().Play();
		Character.GetComponent<tk2dSpriteAnimator>().AnimationCompleted=CharAnimComp;
	}
	void CharAnimComp(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		iTween.MoveTo(Character,iTween.Hash("x",-8.92f,"easeType",iTween.EaseType.easeOutQuad,"time",1f,"delay",0.5f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		iTween.MoveTo(Dialog,iTween.Hash("x",7.17f,"easeType",iTween.EaseType.easeOutElastic,"time",1f,"delay",0.5f,"oncomplete","MoveMixerUp","oncompletetarget",gameObject));
	}
	void MoveMixerUp(){
		iTween.MoveTo(Mixer,iTween.Hash("y",1.29f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","MovePacketIn","oncompletetarget",gameObject) );
	}
	void MovePacketIn(){
		iTween.MoveTo(Packet,iTween.Hash("x",2.11f,"easeType",iTween.EaseType.easeOutElastic,"time",1f,"oncomplete","AddButton","oncompletetarget",gameObject));
	}
	/// <summary>
	/// The button is added at runtime, so the packet cannot be tapped while it is still moving in.
	/// It fires on ActionDown and calls PacketBtnUp on this object.
	/// </summary>
	void AddButton(){
		Packet.AddComponent<tk2dButton>();
		Packet.GetComponent<tk2dButton>().viewCamera=tk2dCamera.Instance.camera;
		Packet.GetComponent<tk2dButton>().targetObject=gameObject;
		Packet.GetComponent<tk2dButton>().ActionDown="PacketBtnUp";
		Packet.AddComponent<ScaleBtnEffect>();
	}
	void PacketBtnUp(){
		// Stops any tween still running on the packet and disables its button, so one tap starts
		// the pour only once.
		iTween.Stop(Packet);
		Packet.GetComponent<tk2dButton>().enabled=false;
		iTween.RotateTo(Packet,iTween.Hash("z",90f,"loopType",iTween.LoopType.none,"time",.5f,"easeType",iTween.EaseType.linear,"oncomplete","StartParticle","oncompletetarget",gameObject));
	}

	void StartParticle(){
		Par1.particleSystem.Play();
		Par2.particleSystem.Play();
		Par3.particleSystem.Play();
		Par4.particleSystem.Play();
		// Checking isPlaying avoids restarting the pouring sound from the start if it is already
		// playing.
		if(!GameObject.Find("SugarPouring").audio.isPlaying)
			GameObject.Find("SugarPouring").audio.Play();
		// The bowl fill grows to full scale over 3 seconds after a 1-second delay, so pouring
		// lasts about 4 seconds before StopParticle runs.
		iTween.ScaleTo(InBowl,iTween.Hash("scale",new Vector3(1f,1f,0f),"easeType",iTween.EaseType.linear,"time",3f,"delay",1f,"oncomplete","StopParticle","oncompletetarget",gameObject));
	}
	void StopParticle(){
		InBowl.transform.localScale=new Vector2(1f,1f);
		if(GameObject.Find("SugarPouring").audio.isPlaying)
			GameObject.Find("SugarPouring").audio.Stop();
		Par1.particleSystem.Stop();
		Par2.particleSystem.Stop();
		Par3.particleSystem.Stop();
		Par4.particleSystem.Stop();
		// Rotating back to 0 undoes the 90-degree tilt from PacketBtnUp before the packet slides
		// out.
		iTween.RotateTo(Packet,iTween.Hash("z",0f,"loopType",iTween.LoopType.none,"time",.5f,"easeType",iTween.EaseType.linear,"oncomplete","MovePacketOut","oncompletetarget",gameObject));
	}
	void MovePacketOut(){
		iTween.MoveTo(Packet,iTween.Hash("x",8.71f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","CloseMixer","oncompletetarget",gameObject));
	}
	void CloseMixer(){
		iTween.MoveTo(Mixer,iTween.Hash("y",0.21f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete","MoveClockIn","oncompletetarget",gameObject) );
	}
	void MoveClockIn(){
		iTween.MoveTo(Clock,iTween.Hash("y",-0.85f,"easeType",iTween.EaseType.easeOutBounce,"time",1f,"oncomplete","StartTimer","oncompletetarget",gameObject));
		GameObject.Find("ClockDrop").audio.Play();
	}
	void StartTimer(){
		Clock.GetComponent<tk2dSpriteAnimator>().Play();
		// A looping rotation keeps the needle turning until EndScene stops it.
		iTween.RotateTo(ClockNeedle,iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",150f,"easeType",iTween.EaseType.linear));
		if(!GameObject.Find("ClockSound").audio.isPlaying)
			GameObject.Find("ClockSound").audio.Play();
		// The target y is read once, here, as 0.05 below the current height. The tween ping-pongs
		// to it every 0.01 seconds to shake the mixer until EndScene stops tweens on the mixer.
		iTween.MoveTo(Mixer,iTween.Hash("y",Mixer.transform.position.y-0.05f,"easeType",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"time",0.01f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		// Mixing ends on this coroutine's timer, not on a tween callback: six seconds after the
		// clock starts.
		StartCoroutine(EndScene());
	}
	IEnumerator EndScene(){
		yield return new WaitForSeconds(6f);
		// The looping needle and mixer tweens never finish on their own, so they are stopped here
		// before the mixer is raised back to 1.29, the open height from MoveMixerUp.
		iTween.Stop(ClockNeedle);
		iTween.Stop(Mixer);
		if(GameObject.Find("ClockSound").audio.isPlaying)
			GameObject.Find("ClockSound").audio.Stop();
		// Hides the bowl contents and sets the powder to full scale, so one takes the other's
		// place.
		InBowl.SetActive(false);
		Powder.transform.localScale=new Vector2(1f,1f);
		iTween.MoveTo(Mixer,iTween.Hash("y",1.29f,"easeType",iTween.EaseType.linear,"time",1f,"oncomplete",string.Empty,"oncompletetarget",gameObject) );
		// Moving NextBtn to this position is what reveals it.
		GameObject.Find("NextBtn").transform.position=new Vector2(3.93f,-0.28f);
		StarPar.particleSystem.Play();
		GameObject.Find("Excellant").audio.Play();
		GameObject.Find("TaskCompSound").audio.Play();
		
	}
	void BackBtnUp(){
		// Back and next step one index down or up in build order.
		Application.LoadLevel(Application.loadedLevel-1);
		AdsHandler.Instance.InitializeAdmobInterstitial();
	}
	void NextBtnUp(){
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.InitializeAdmobInterstitial();
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(Application.loadedLevel-1);
			AdsHandler.Instance.InitializeAdmobInterstitial();
		}
	}
}
