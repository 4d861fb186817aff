/*
 * Pickup trigger for objects tagged Player. The pickup's layer chooses the sound and the amount
 * added to GameManager._bountyEarned: layer 11 adds 50, layer 12 adds 100 and layer 13 adds 500
 * with the bag sound. Each pickup then refreshes the bounty text, and other layers do nothing.
 */
using UnityEngine;

public class Collectible : MonoBehaviour {
	
	private static AudioSource Coin_sound;
	private static AudioSource Bag_sound;
	
	private static GUIText debug_bounty;
	
	private bool _isEndlessMode;
		
	/// <summary>
	/// Every instance's Awake reassigns these statics. The scene must contain _BagSound, _CoinSound
	/// and _Debug_Bounty, or Awake fails on a null result from Find.
	/// </summary>
	void Awake () {
		Bag_sound = GameObject.Find("_BagSound").audio;
		Coin_sound = GameObject.Find("_CoinSound").audio;
		debug_bounty = GameObject.Find("_Debug_Bounty").guiText;
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.tag == "Player") {
			if (gameObject.layer == 11) {
				Coin_sound.Play();
				GameManager._bountyEarned += 50;
				debug_bounty.text = "Bounty: $ " + GameManager._bountyEarned.ToString();
			} else if (gameObject.layer == 12) {
				Coin_sound.Play();
				GameManager._bountyEarned += 100;
				debug_bounty.text = "Bounty: $ " + GameManager._bountyEarned.ToString();
			} else if (gameObject.layer == 13) {
				Bag_sound.Play();
				GameManager._bountyEarned += 500;
				debug_bounty.text = "Bounty: $ " + GameManager._bountyEarned.ToString();
			}
		}
	}
}
