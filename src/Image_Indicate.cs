/*
 * Drives a picture-by-picture help sequence that shows once across sessions, remembered by the
 * "image" PlayerPrefs flag. Start hides the help and its buttons when the flag is already 1.
 * ImageChange advances through Images and stores the flag at the last picture. After the first
 * step it pauses until HelpScreen_Active reopens the help. Specification sets three bar fills from
 * a fixed table chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Image_Indicate : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so it refers to the most recently started component and is unset before
	/// any Start runs.
	/// </summary>
	public static Image_Indicate instance ; 
	public GameObject[] Images;
	public GameObject B1;
	public GameObject B2;
	/// <summary>
	/// Index of the picture currently shown; ImageChange assumes Images[Count] is the active one.
	/// </summary>
	public int Count  ;
	public GameObject Help_Scree ;
	public GameObject Nxt_Button; 
	public GameObject Nxt_Button2; 
	public Image BarImag1 ;
	public Image BarImage2 ;
	public Image BarImage3 ; 
	public float WaitTime ; 
	bool stopAtFirstPicture = true ;
	bool canStep = true ; 
	void Start () {
		instance = this ;

		// GetInt returns 0 for a missing key, so the help shows until ImageChange stores 1 under
		// "image" at the last picture.
		if (PlayerPrefs.GetInt ("image") == 1) {
			Help_Scree.SetActive (false);	
			B1.SetActive(false);
			B2.SetActive(false);
			Nxt_Button.SetActive(false);
			Nxt_Button2.SetActive(true);
		}
	}

	public void ImageChange()
	{
		// canStep drops after the first step to picture 1, so further calls do nothing until
		// HelpScreen_Active sets it again; stopAtFirstPicture never resets, so later rounds keep
		// stepping.
		if(PlayerPrefs.GetInt("image") == 0 && canStep)
		{
			
				// Reaching the last picture ends the help below, so Count + 1 stays within Images.
				Images[Count].SetActive(false);
				Count++;
				Images[Count].SetActive(true);
				// Example: the first call from Count 0 hides Images[0], shows Images[1] and clears
				// both flags.
				if (Count == 1 && stopAtFirstPicture) {
					stopAtFirstPicture = false ; 
					canStep = false ; 
				}


				

				// With five pictures, the flag is stored when Count reaches 4, and the buttons
				// swap exactly as Start swaps them on later launches.
				if (Count == Images.Length - 1) {
					PlayerPrefs.SetInt ("image", 1);
					Nxt_Button.SetActive(false);
					Nxt_Button2.SetActive(true);
				}

		}
	}

	public void Specification(int value)
	{
		// Values outside 0 to 8 match no case and leave the bars unchanged.
		switch(value)
		{

		case 0: 
			// Division binds before addition, so with WaitTime 2 and deltaTime 0.02 this gives
			// 0.12.
			BarImag1.fillAmount = 0.2f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.4f / WaitTime + Time.deltaTime  ;
			break ; 
		case 1: 
			BarImag1.fillAmount = 0.3f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.4f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			break ; 
		case 2: 

			BarImag1.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.4f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.3f / WaitTime + Time.deltaTime  ;
			break ; 
		
		
		case 3: 
			BarImag1.fillAmount = 0.5f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.3f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			break ; 


		case 4: 
			BarImag1.fillAmount = 0.9f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.8f / WaitTime + Time.deltaTime  ;
			break ; 

		case 5: 
			BarImag1.fillAmount = 0.5f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.9f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.2f / WaitTime + Time.deltaTime  ;
			break ; 
		case 6: 
			BarImag1.fillAmount = 0.6f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.5f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.9f / WaitTime + Time.deltaTime  ;
			break ; 

		case 7: 
			BarImag1.fillAmount = 0.7f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.3f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.5f / WaitTime + Time.deltaTime  ;
			break ; 

		case 8: 
			BarImag1.fillAmount = 0.3f / WaitTime + Time.deltaTime  ;
			BarImage2.fillAmount = 0.6f / WaitTime + Time.deltaTime  ;
			BarImage3.fillAmount = 0.8f / WaitTime + Time.deltaTime  ;
			break ; 



		}
	}

	public void HelpScreen_Active()
	{
		// Needs CharSelection_627.ins_char to be assigned before the help can open.
		CharSelection_627.ins_char.PlayersOff();
			Help_Scree.SetActive (true);
		canStep = true ; 
		
	}
}
