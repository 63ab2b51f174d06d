/*
 * Drives a step-by-step tutorial whose current step is the static TutorialIndex, loaded from the
 * PlayerPrefs key TUTORIAL. Awake snaps a saved index that falls inside a multi-step group back to
 * that group's first step, so a resumed tutorial replays the group. In Normal mode, each Update
 * runs the branch for the current index. That branch hides Tutorials[index - 1], shows
 * Tutorials[index], raises the taught widget to depths in the 50s, drops the others to low values
 * and switches buttons on or off. Update only reads TutorialIndex, so each branch reapplies its
 * settings every frame while its conditions hold.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Overlay objects indexed by step number. Awake reads entry 12 directly, and Update reaches
    /// entry 15 at the last step.
    /// </summary>
    public GameObject[] Tutorials;

    /// <summary>
    /// Static, so the step is shared by every instance and by any code reading
    /// TutorialManager.TutorialIndex.
    /// </summary>
    public static int TutorialIndex;      

    public GameObject SelectMode;
    public GameObject SelectLevelBox;
    public GameObject SelectLevel;
    public GameObject GameStart;
    public GameObject GameBegin;
    public GameObject ChangeGun;
    public GameObject SlightBtn;
    public GameObject FireBtn;
    public GameObject BloodBtn;
    public GameObject GrenadeBtn;
    public GameObject ReloadBtn;
    public UISprite BackGround;
    public UISprite ForeGround;
    public UILabel BloodValue;


    void Awake()
    {
        // Starts at step 0 when nothing has been saved.
        TutorialIndex = PlayerPrefs.GetInt("TUTORIAL", 0);

        // A save anywhere from step 9 to 12 restarts at 9; for example, a saved 11 resumes at 9.
        if(TutorialIndex == 10 || TutorialIndex == 9 || TutorialIndex == 11 ||TutorialIndex == 12)
        {
            TutorialIndex = 9;
        }

        // A saved step 4 goes back to 3 and also clears Data.descCount.
        if(TutorialIndex == 4)
        {
            TutorialIndex = 3;
            Data.descCount = 0;
        }

        if(TutorialIndex == 6 || TutorialIndex == 7)
        {
            TutorialIndex = 5;
        }

        // Checked before the 14/15 remap below, so only a saved 13 itself hides overlay 12 and
        // drops FireBtn to depth 3 on level 2.
        if(TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
        {
            Tutorials[12].SetActive(false);
            FireBtn.GetComponent<UISprite>().depth = 3;
        }

        if(TutorialIndex == 14 || TutorialIndex == 15)
        {
            TutorialIndex = 13;
        }
    }

	// Use this for initialization
	void Start () {

           
	}
	
	// Update is called once per frame
	void Update () {

        // In level 1 Normal mode during steps 0 to 8, this runs each frame while the in-game UI is
        // up and both GameBegin and SimpleTutorial are hidden. It pins health at 60 and keeps the
        // label and slider matching at 60/100 and 0.6.
        if(TutorialIndex <= 8 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1 && Data.MoShi == Data.Mode.Normal)
        {
            Player.CurLifeValue = 60;
            BloodValue.text = "60/100";
            UIGameIn.instance.BloodSlider.value = 0.6f;
        }

        // Guards every Tutorials[TutorialIndex] access; once the index reaches the array length,
        // only the step-16 branch below can run.
        if (TutorialIndex < Tutorials.Length)
        {
            if (Data.MoShi == Data.Mode.Normal)
            {
                // Step 0 needs Data.descCount below 1 and the map UI open; SelectMode and its
                // tileLabel go to depths 54 and 55.
                if (TutorialIndex == 0 && Data.descCount < 1 && UIMapSelect._instance.MapUI.activeSelf)
                {
                    SelectMode.GetComponent<UISprite>().depth = 54;
                    SelectMode.transform.FindChild("tileLabel").transform.GetComponent<UISprite>().depth = 55;
                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 1 && SelectLevel.activeInHierarchy)
                {
                    // Each branch from step 1 onward first hides the previous step's overlay and
                    // then shows its own.
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    SelectLevel.GetComponent<UISprite>().depth = 54;
                    SelectLevel.transform.FindChild("Num").transform.GetComponent<UILabel>().depth = 55;
                    Tutorials[TutorialIndex].SetActive(true);

                }
                else if (TutorialIndex == 2 && GameStart.activeInHierarchy && SelectLevel.activeInHierarchy)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    // Step 2 lifts SelectLevelBox to 54 and sets SelectLevel and GameStart to 53,
                    // with their labels at 54.
                    SelectLevelBox.GetComponent<UISprite>().depth = 54;
                    SelectLevel.GetComponent<UISprite>().depth = 53;
                    SelectLevel.transform.FindChild("Num").transform.GetComponent<UILabel>().depth = 54;
                    GameStart.GetComponent<UISprite>().depth = 53;
                    GameStart.transform.FindChild("label").transform.GetComponent<UILabel>().depth = 54;
                }
                else if (TutorialIndex == 3 && GameBegin.activeSelf)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    // Step 3 puts okBtn at 53 and its child label at 54.
                    GameBegin.transform.FindChild("okBtn").transform.GetComponent<UISprite>().depth = 53;
                    GameBegin.transform.FindChild("okBtn").transform.GetComponentInChildren<UILabel>().depth = 54;

                }
                else if (TutorialIndex == 4 && !GameBegin.activeSelf)
                {
                    // Step 4 only swaps overlays, and only once GameBegin has closed.
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 5)
                {
                    // Step 5 shows its overlay only when the in-game UI and SimpleTutorial are
                    // both visible and GameBegin is closed; it hides nothing.
                    if (UIGameIn.instance.GameInUI.activeSelf && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf)
                    {
                        Tutorials[TutorialIndex].SetActive(true);
                    }
                }
                else if (TutorialIndex == 6 && UIGameIn.instance.SimpleTutorial.activeSelf &&  UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    // Steps 6 and 7 wait while Data.ShiYongQiang is 9 or 10. Step 6 raises FireBtn
                    // to 53 and enables it.
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    FireBtn.GetComponent<UISprite>().depth = 53;   //这里加个可以点击按钮射击
                    FireBtn.GetComponent<UIButton>().isEnabled = true;
                }
                else if (TutorialIndex == 7 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    FireBtn.GetComponent<UISprite>().depth = 11;      //这里不加UI就无法变暗因为射击是在点击屏幕上的，射击界面的UI就是单独加给射击按钮，不加的话其他UI都会变成不射击源了，当然还有个置灰功能，但是置灰只有按钮置灰，其他UI控件不会置灰，所以这里是必须加的
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    // FireBtn ends this frame at depth 52, set below after the temporary 11, and
                    // stays disabled. ReloadBtn goes to 53 and is enabled, and health is set to
                    // 60.
                    FireBtn.GetComponent<UIButton>().isEnabled = false;
                    Tutorials[TutorialIndex].SetActive(true);
                    FireBtn.GetComponent<UISprite>().depth = 52;
                    ReloadBtn.GetComponent<UISprite>().depth = 53;
                    Player.CurLifeValue = 60;             //这里把血量设为60

                    ReloadBtn.GetComponent<UIButton>().isEnabled = true;
                    
                }
                else if (TutorialIndex == 8 && Player.CurLifeValue < 100 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1)
                {
                    // Step 8 requires health under 100. It lowers Fire and Reload, disables
                    // ChangeGun and Reload, lifts BloodBtn, its MedicalCount label and the health
                    // bar widgets to 53–54, and enables BloodBtn.
                    FireBtn.GetComponent<UISprite>().depth = 10;
                    ReloadBtn.GetComponent<UISprite>().depth = 11;
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    ChangeGun.GetComponent<UIButton>().isEnabled = false;
                    ReloadBtn.GetComponent<UIButton>().isEnabled = false;
                    Tutorials[TutorialIndex].SetActive(true);
                    ReloadBtn.GetComponent<UISprite>().depth = 52;
                    BloodBtn.GetComponent<UISprite>().depth = 53;
                    BloodBtn.transform.FindChild("MedicalCount").transform.GetComponent<UILabel>().depth = 54;
                    BackGround.depth = 53;
                    ForeGround.depth = 53;
                    BloodValue.depth = 53;

                    BloodBtn.GetComponent<UIButton>().isEnabled = true;
                }
                else if (TutorialIndex == 9 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10 && UIMenuBase.CurrentSelectLevel == 1)
                {
                    // Step 9 restores the health bar depths to 1, 5 and 2, drops Reload and Blood
                    // back to low depths, and gives the highlight and input to ChangeGun at 53.
                    BloodBtn.GetComponent<UIButton>().isEnabled = false;
                    BackGround.depth = 1;
                    ForeGround.depth = 5;
                    BloodValue.depth = 2;
                    ReloadBtn.GetComponent<UISprite>().depth = 9;
                    BloodBtn.GetComponent<UISprite>().depth = 11;
                    BloodBtn.transform.FindChild("MedicalCount").transform.GetComponent<UILabel>().depth = 10;
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    ChangeGun.GetComponent<UIButton>().isEnabled = true;
                    ChangeGun.GetComponent<UISprite>().depth = 53;
                
                }
                else
                {
                    // Reached at step 10 and above, and also whenever an earlier step's conditions
                    // fail; the inner checks only match steps 10 to 15.
                    if (TutorialIndex == 10)
                    {
                        // Steps 10 to 12 act only while Data.ShiYongQiang is 9 or 10.
                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {
                            ChangeGun.GetComponent<UISprite>().depth = 11;
                            ChangeGun.transform.GetChild(0).GetComponent<UISprite>().depth = 11;
                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            ChangeGun.GetComponent<UIButton>().isEnabled = false;
                            // ChangeGun and its first child drop to 11 and ChangeGun is disabled;
                            // SlightBtn rises to 54 and is enabled.
                            SlightBtn.GetComponent<UISprite>().depth = 54;
                            
                            SlightBtn.GetComponent<UIButton>().isEnabled = true;
                            
                        }
                    }
                    if (TutorialIndex == 11)
                    {

                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {
                            ChangeGun.GetComponent<UISprite>().depth = 10;    
                            SlightBtn.GetComponent<UISprite>().depth = 11;
                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            // SlightBtn ends this frame at 53, after the temporary 11 set above.
                            SlightBtn.GetComponent<UISprite>().depth = 53;
                            
                        }
                    }

                    if (TutorialIndex == 12)
                    {

                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {
                            SlightBtn.GetComponent<UISprite>().depth = 11;    
                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            // Step 12 lowers SlightBtn to 11 and returns FireBtn to 54, enabled.
                            FireBtn.GetComponent<UISprite>().depth = 54;
                            FireBtn.GetComponent<UIButton>().isEnabled = true;

                        }
                    }
                    // Step 13 here applies only on level 2. It puts GrenadeBtn and its GenageCount
                    // label at 54/55 and enables the button.
                    if (TutorialIndex == 13 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 2) 
                    {
                        FireBtn.GetComponent<UISprite>().depth = 11;               //同上
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        GrenadeBtn.GetComponent<UISprite>().depth = 54;
                        GrenadeBtn.transform.FindChild("GenageCount").transform.GetComponent<UILabel>().depth = 55;
                        GrenadeBtn.GetComponent<UIButton>().isEnabled = true;               //这里加可用手雷按钮

                    }
                    else if (TutorialIndex == 14 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                    {
                        
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        // Step 14 disables the grenade button, drops its label to 10 and sets its
                        // sprite to 53.
                        GrenadeBtn.GetComponent<UIButton>().isEnabled = false;

                        GrenadeBtn.transform.FindChild("GenageCount").transform.GetComponent<UILabel>().depth = 10;
                        GrenadeBtn.GetComponent<UISprite>().depth = 53;
                        

                    }
                    else if (TutorialIndex == 15 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                    {
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        FireBtn.GetComponent<UISprite>().depth = 53;   //这里加个射击按钮

                        FireBtn.GetComponent<UIButton>().isEnabled = true;        //射击按钮可以按

                        // Step 15 enables FireBtn and every UIButton under FireBtn's parent, plus
                        // ChangeGun, the grenade button and its BoxCollider, which returns all
                        // controls to the player.
                        for (int n = 0; n < FireBtn.transform.parent.GetComponentsInChildren<UIButton>().Length; n++)
                        {
                            FireBtn.transform.parent.GetComponentsInChildren<UIButton>()[n].isEnabled = true;
                        }

                        ChangeGun.GetComponent<UIButton>().isEnabled = true;            //这里加可用按钮
                        GrenadeBtn.GetComponent<UIButton>().isEnabled = true;
                        GrenadeBtn.GetComponent<BoxCollider>().enabled = true;
                    }

                }
                

            }
            // These checks run in any mode. The game-over UI or zero health deactivates the
            // manager, which ends its Update.
            if (UIGameOver._instance.GameOverUI.activeSelf)
            {
                this.gameObject.SetActive(false);
            }

            if (Player.CurLifeValue <= 0)
            {
                this.gameObject.SetActive(false);
            }

            // Applied every frame at step 13 after the branch chain. Both levels hide overlay 12;
            // level 1 sets FireBtn to 53 and level 2 sets it to 11.
            if(TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 1)
            {
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 53;   //这里加个射击按钮
            }

            if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
            {
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 11;   // kept below the overlay while the grenade step shows
            }
    
           

        }
        else if(TutorialIndex == 16)
        {
            // Reached only when Tutorials has 16 or fewer entries; hides overlay 15 once the step
            // is 16.
            Tutorials[TutorialIndex - 1].SetActive(false);
        }
	}

   
}
