/*
 * Handles the fire button. Pressing and releasing set Player.isPressedFire, and a click clears it.
 * A click also advances tutorial steps 6 (only while SimpleTutorial is shown), 12 and 15, saving
 * the step under the TUTORIAL key.
 */
using UnityEngine;

public class FireBtnEvent : MonoBehaviour {

    public static bool isUserShoot = false;
    void OnPress(bool bPressed)
    {
        if (Data.DanHeShangXian[Data.ShiYongQiang] <= 0)
        {
            Messenger<string>.Broadcast("showMsg", "No Bullets. Please Clice Bullet Icon To Buy.");
        }
        // The flag is still set with no bullets; the message is only a warning.
        Player.isPressedFire = bPressed;
    }
	public void OnClick()
	{
		Player.isPressedFire = false;
		if (TutorialManager.TutorialIndex == 6)
		{
			if (UIGameIn.instance.SimpleTutorial.activeSelf)
			{
				TutorialManager.TutorialIndex++;
				PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
			}
		}
		if (TutorialManager.TutorialIndex == 12)
		{
			TutorialManager.TutorialIndex++;
			PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
            
		}

	    if (TutorialManager.TutorialIndex == 15)
	    {
	        TutorialManager.TutorialIndex++;
	        PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
            
	    }
	}
}
