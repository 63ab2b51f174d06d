/*
 * Runs a timed mine. A countdown measured from Awake makes it explode, while a player standing
 * inside its trigger fills a disarm slider that ends the level as a win once full. When the
 * countdown expires, Update shows Fire, runs MineBomb on nearby objects, broadcasts showGameOver
 * with false and deactivates the mine. The trigger callbacks share PeopleStartTime, so
 * OnTriggerEnter must run before OnTriggerStay for progress to start from zero.
 */
using UnityEngine;

public class MineManager : MonoBehaviour
{
    private float PlayerTime;             //记录时间变量
    public int CountDown;              //倒计时变量
    private int CountDownTime;
    public float TimeForDismantle;
    private float TheSliderValue;
    
    private float PeopleStartTime;
    private float PeopleStayTime;

    public GameObject Fire;


    /// <summary>
    /// Static handle assigned in Awake; with several mines it holds whichever one woke last.
    /// </summary>
    public static MineManager _instance;
    
    void Awake()
    {
        _instance = this;
        PlayerTime = Time.time; //把获取的时间赋值给变量
    }
    
	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {

        // Truncated to whole seconds. With CountDown 30 and PlayerTime 2.0, the mine fires once
        // Time.time reaches 32.0.
        CountDownTime = (int)(Time.time - PlayerTime);
        if (CountDownTime >= CountDown)                        //如果玩家游戏时间内没拆除炸弹并且倒计时到了
        {
            Fire.SetActive(true);
            MineBomb();
            Messenger<bool>.Broadcast("showGameOver", false);		// 此方法用来显示游戏失败的界面
            // Deactivating stops Update, so the explosion and the broadcast happen only once.
            this.gameObject.SetActive(false);
        }
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = 0;
            UIGameIn.instance.MineDesmantle.SetActive(true);

            PeopleStartTime = Time.time;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            PeopleStayTime = Time.time - PeopleStartTime;
            // Fraction of the hold time completed. With TimeForDismantle 5, staying 2.5 s gives
            // 0.5, and reaching 1 disarms the mine.
            TheSliderValue = PeopleStayTime / TimeForDismantle;
            UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = TheSliderValue;

            if (TheSliderValue >= 1)
            {
                Messenger<bool>.Broadcast("showGameOver", true);		// 此方法用来显示游戏成功的界面
                this.gameObject.SetActive(false); //这里把自己隐藏掉
                UIGameIn.instance.MineDesmantle.SetActive(false);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            // Leaving the trigger clears progress, and re-entering starts again from zero because
            // OnTriggerEnter resets PeopleStartTime.
            UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = 0;
            UIGameIn.instance.MineDesmantle.SetActive(false);
        }
    }


    void MineBomb()   //地雷爆炸
    {
        GameObject[] Gangsters = GameObject.FindGameObjectsWithTag("Gangsters");
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        for (int i = 0; i < Gangsters.Length; i++)
        {
            GameObject Gangster = Gangsters[i];

            float distance = Vector3.Distance(Gangster.transform.position, transform.position);
            if (distance <= 5)
            {
                Vector3 dir = Vector3.Normalize(Gangster.transform.position - transform.position);
                // Lift equals the larger horizontal component, so dir (0.6, 0, 0.8) becomes (0.6,
                // 0.8, 0.8) and throws the body upward as well as outward.
                if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
                {
                    dir.y = Mathf.Abs(dir.z);
                }
                else  dir.y = Mathf.Abs(dir.x);

                Gangster.SendMessage("ApplyDamage", false);
                //apply explosion force
                Rigidbody gangsterBody = Gangster.AddComponent("Rigidbody") as Rigidbody;
                gangsterBody.mass = 10;
                // Force shrinks with distance: the scale is 5000 at 0 units and 2500 at the 5-unit
                // limit, multiplied by the lifted direction.
                Gangster.rigidbody.AddForce(dir * 5000 * (10 - distance) * 0.1f);
            }
        }


        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if (playerDistance <= 5)
        {
            Vector3 playerDir = Vector3.Normalize(player.transform.position - transform.position);
            if (Mathf.Abs(playerDir.z) > Mathf.Abs(playerDir.x))
            {
                playerDir.y = Mathf.Abs(playerDir.z);
            }
            else playerDir.y = Mathf.Abs(playerDir.x);

            // A player within 5 units gets zero health and is then thrown using the same formula
            // as the gangsters.
            Player.CurLifeValue = 0;
            //apply explosion force
            Rigidbody playerBody = player.AddComponent("Rigidbody") as Rigidbody;
            playerBody.mass = 10;
            player.rigidbody.AddForce(playerDir * 5000 * (10 - playerDistance) * 0.1f);
        }

    }


}
