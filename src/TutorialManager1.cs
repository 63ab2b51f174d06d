/*
 * Runs a tutorial overlay sequence keyed by its own static TutorialIndex, loaded from the
 * PlayerPrefs key TUTORIAL in Awake and snapped back to the start of a multi-step group. Each
 * frame in Normal mode, the branch for the current step hides Tutorials[index - 1], shows
 * Tutorials[index] and moves the taught widget to depth 11 or 12, while the previously taught one
 * usually drops to 3. It changes depths only; no button is enabled or disabled here. Update reads
 * the index but never writes it, so each branch reapplies its settings every frame while its
 * conditions hold.
 */
using UnityEngine;

public class TutorialManager1 : MonoBehaviour
{
    public GameObject[] Tutorials;

    /// <summary>
    /// Static, so every instance of this component shares one step value.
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
        // Saved group positions are mapped back: 9–12 to 9, 4 to 3 (clearing Data.descCount), 6–7
        // to 5, and 14–15 to 13. For example, a saved 7 resumes at 5.
        TutorialIndex = PlayerPrefs.GetInt("TUTORIAL", 0);

        if (TutorialIndex == 10 || TutorialIndex == 9 || TutorialIndex == 11 || TutorialIndex == 12)
        {
            TutorialIndex = 9;
        }

        if (TutorialIndex == 4)
        {
            TutorialIndex = 3;
            Data.descCount = 0;
        }

        if (TutorialIndex == 6 || TutorialIndex == 7)
        {
            TutorialIndex = 5;
        }

        // Checked before the 14/15 remap, so only a saved 13 itself hides overlay 12 and drops
        // FireBtn to 3 on level 2. Tutorials needs at least 13 entries for this.
        if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
        {
            Tutorials[12].SetActive(false);
            FireBtn.GetComponent<UISprite>().depth = 3;
        }

        if (TutorialIndex == 14 || TutorialIndex == 15)
        {
            TutorialIndex = 13;
        }
    }

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

        // During steps 0 to 8 on level 1 in Normal mode, this runs while the in-game UI is up and
        // GameBegin and SimpleTutorial are hidden. It holds health at 60 every frame and shows
        // 60/100 and 0.6 on the label and slider.
        if (TutorialIndex <= 8 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1 && Data.MoShi == Data.Mode.Normal)
        {
            Player.CurLifeValue = 60;
            BloodValue.text = "60/100";
            UIGameIn.instance.BloodSlider.value = 0.6f;
        }

        // Bounds every Tutorials[TutorialIndex] access; at or beyond the array length, only the
        // step-16 branch can run.
        if (TutorialIndex < Tutorials.Length)
        {
            if (Data.MoShi == Data.Mode.Normal)
            {
                if (TutorialIndex == 0 && Data.descCount < 1 && UIMapSelect._instance.MapUI.activeSelf)
                {
                    // Step 0 needs Data.descCount below 1 and the map UI open; SelectMode and its
                    // tileLabel go to depths 11 and 12.
                    SelectMode.GetComponent<UISprite>().depth = 11;
                    SelectMode.transform.FindChild("tileLabel").transform.GetComponent<UISprite>().depth = 12;
                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 1 && SelectLevel.activeInHierarchy)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    SelectLevel.GetComponent<UISprite>().depth = 11;
                    SelectLevel.transform.FindChild("Num").transform.GetComponent<UILabel>().depth = 12;
                    Tutorials[TutorialIndex].SetActive(true);

                }
                else if (TutorialIndex == 2 && GameStart.activeInHierarchy && SelectLevel.activeInHierarchy)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                    // Step 2 moves emphasis from SelectLevel (now 3/4) to GameStart (11/12) and
                    // puts SelectLevelBox at 8.
                    SelectLevelBox.GetComponent<UISprite>().depth = 8;
                    SelectLevel.GetComponent<UISprite>().depth = 3;
                    SelectLevel.transform.FindChild("Num").transform.GetComponent<UILabel>().depth = 4;
                    GameStart.GetComponent<UISprite>().depth = 11;
                    GameStart.transform.FindChild("label").transform.GetComponent<UILabel>().depth = 12;
                }
                else if (TutorialIndex == 3 && GameBegin.activeSelf)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);

                }
                else if (TutorialIndex == 4)
                {
                    // Step 4 has no extra condition: it hides overlay 3 and shows nothing new.
                    Tutorials[TutorialIndex - 1].SetActive(false);
                }
                else if (TutorialIndex == 5 && UIGameIn.instance.GameInUI.activeSelf && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf)
                {
                    // From step 5 onward, each branch requires SimpleTutorial hidden and the
                    // in-game UI visible.
                    Tutorials[TutorialIndex].SetActive(true);
                }
                else if (TutorialIndex == 6 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    // Steps 6 and 7 wait while Data.ShiYongQiang is 9 or 10; step 6 raises FireBtn
                    // to 11.
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    FireBtn.GetComponent<UISprite>().depth = 11;
                }
                else if (TutorialIndex == 7 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    // Step 7 lowers Fire to 3, raises Reload to 11 and sets health to 60, which
                    // satisfies step 8's health-below-100 condition.
                    FireBtn.GetComponent<UISprite>().depth = 3;
                    ReloadBtn.GetComponent<UISprite>().depth = 11;
                    Player.CurLifeValue = 60;
                }
                else if (TutorialIndex == 8 && Player.CurLifeValue < 100 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 1)
                {
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    ReloadBtn.GetComponent<UISprite>().depth = 3;
                    // Step 8 lifts BloodBtn, its MedicalCount label and the three health bar
                    // widgets to 11.
                    BloodBtn.GetComponent<UISprite>().depth = 11;
                    BloodBtn.transform.FindChild("MedicalCount").transform.GetComponent<UILabel>().depth = 11;
                    BackGround.depth = 11;
                    ForeGround.depth = 11;
                    BloodValue.depth = 11;
                }
                else if (TutorialIndex == 9 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang != 9 && Data.ShiYongQiang != 10 && UIMenuBase.CurrentSelectLevel == 1)
                {
                    // Step 9 returns the health bar to depths 1, 5 and 2, drops BloodBtn and its
                    // label to 3, and raises ChangeGun to 11.
                    BackGround.depth = 1;
                    ForeGround.depth = 5;
                    BloodValue.depth = 2;
                    Tutorials[TutorialIndex - 1].SetActive(false);
                    Tutorials[TutorialIndex].SetActive(true);
                    BloodBtn.GetComponent<UISprite>().depth = 3;
                    BloodBtn.transform.FindChild("MedicalCount").transform.GetComponent<UILabel>().depth = 3;
                    ChangeGun.GetComponent<UISprite>().depth = 11;

                }
                else
                {
                    // Reached at step 10 and above, and whenever an earlier step's conditions
                    // fail; the inner checks only match steps 10 to 15.
                    if (TutorialIndex == 10)
                    {
                        // Steps 10 to 12 update the display only while Data.ShiYongQiang is 9 or
                        // 10.
                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {

                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            // ChangeGun drops to 3 and SlightBtn rises to 11. Steps 11 and 12 then
                            // lower SlightBtn to 3 and raise FireBtn to 11.
                            ChangeGun.GetComponent<UISprite>().depth = 3;
                            SlightBtn.GetComponent<UISprite>().depth = 11;

                        }
                    }
                    if (TutorialIndex == 11)
                    {

                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {

                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            SlightBtn.GetComponent<UISprite>().depth = 3;

                        }
                    }

                    if (TutorialIndex == 12)
                    {

                        if (Data.ShiYongQiang == 9 || Data.ShiYongQiang == 10)
                        {

                            Tutorials[TutorialIndex - 1].SetActive(false);
                            Tutorials[TutorialIndex].SetActive(true);
                            FireBtn.GetComponent<UISprite>().depth = 11;

                        }
                    }
                    // Step 13 applies only on level 2: FireBtn drops to 3, and GrenadeBtn with its
                    // GenageCount label rises to 11.
                    if (TutorialIndex == 13 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel == 2)
                    {
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        FireBtn.GetComponent<UISprite>().depth = 3;
                        GrenadeBtn.GetComponent<UISprite>().depth = 11;
                        GrenadeBtn.transform.FindChild("GenageCount").transform.GetComponent<UILabel>().depth = 11;

                    }
                    else if (TutorialIndex == 14 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                    {
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        // Step 14 lowers the grenade sprite and label back to 3.
                        GrenadeBtn.GetComponent<UISprite>().depth = 3;
                        GrenadeBtn.transform.FindChild("GenageCount").transform.GetComponent<UILabel>().depth = 3;

                    }
                    else if (TutorialIndex == 15 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf)
                    {
                        Tutorials[TutorialIndex - 1].SetActive(false);
                        Tutorials[TutorialIndex].SetActive(true);
                        // Step 15 raises FireBtn to 11 again.
                        FireBtn.GetComponent<UISprite>().depth = 11;

                    }

                }


            }
            // These run in any mode. The game-over UI or zero health deactivates the manager,
            // ending its Update.
            if (UIGameOver._instance.GameOverUI.activeSelf)
            {
                this.gameObject.SetActive(false);
            }

            if (Player.CurLifeValue <= 0)
            {
                this.gameObject.SetActive(false);
            }

            // At step 13 on level 1 or 2, these checks hide overlay 12 and set FireBtn to 3 each
            // frame, after the branch chain.
            if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 1)
            {
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 3;
            }

            if (TutorialIndex == 13 && UIMenuBase.CurrentSelectLevel == 2)
            {
                Tutorials[12].SetActive(false);
                FireBtn.GetComponent<UISprite>().depth = 3;
            }



        }
        else if (TutorialIndex == 16)
        {
            // Runs only when Tutorials has 16 or fewer entries; hides overlay 15.
            Tutorials[TutorialIndex - 1].SetActive(false);
        }
    }


}
