/*
 * A bonus box that falls by Speed each frame while the game is unpaused. After the player touches
 * it, it flies in a straight line toward (HedefKonumX, HedefKonumY). Once it passes that y it
 * applies its effect to the player or to the coin count, then destroys itself. Leaving the camera
 * bounds also destroys it. Movement is per frame and not scaled by frame time.
 */
using UnityEngine;

public class GiftBox : MonoBehaviour
{
    public float Speed;

    public enum GIFTBOXTYPE
    {
        HEALTH,
        MULTISHOT,
        DAMESHOT,
        SPEEDSHOT,
        COIN
    }

    public GameObject SoundSuperPower;

    //プレイヤーオブジェクト
    private GameObject PlayerGameObject
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    public float HedefKonumX;  //移動する場所
    public float HedefKonumY;
    public float HedefHiz;
    /// <summary>
    /// Set once on the first player contact; it switches the box from falling to flying toward the
    /// target.
    /// </summary>
    bool carpisma;
    float KacisX;
    float KacisY;

    public GiftBox.GIFTBOXTYPE GiftBoxType;  //入力する

    void Start()
    {
    }

    void Update()
    {
        // Only moves and checks anything while Paused equals 1.
        if (UIBTNPauseGame.Paused == 1f)
        {
            if (carpisma == false)
            {
                transform.position -= new Vector3(0, Speed, 0);
            }
            else
            {
                transform.position += new Vector3(KacisX, KacisY, 0);
            }


            // Above the top, the box may go up to 1.2 times CameraSize.top before it is removed.
            if (transform.position.x > CameraSize.right || transform.position.x < CameraSize.left || transform.position.y > CameraSize.top * 1.2f || transform.position.y < CameraSize.bottom)
            {
                Destroy(gameObject);
            }
            // COIN boxes finish once above HedefKonumY and other types once below it, and only
            // after player contact.
            if (GiftBoxType == GiftBox.GIFTBOXTYPE.COIN)
            {
                if (transform.position.y > HedefKonumY)
                {
                    if (carpisma == true)
                    {
                        Done();
                    }
                }
            }
            else
            {
                if (transform.position.y < HedefKonumY)
                {
                    if (carpisma == true)
                    {
                        Done();
                    }
                }
            }
        }
    }

    //Playerとあたったときはプレイヤーにパワーアップを付与する
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player" && carpisma == false)
        {
            Instantiate(SoundSuperPower); //パワーアップ効果音
            // Each frame covers HedefHiz percent of the original offset, so HedefHiz 5 reaches the
            // target in 20 frames.
            KacisX = (HedefKonumX - transform.position.x) / (100 / HedefHiz);
            KacisY = (HedefKonumY - transform.position.y) / (100 / HedefHiz);
            // Set after computing the step, so later overlaps with the player are ignored.
            carpisma = true;
        }
    }

    void Done()
    {
        // Each effect adds 1 to one counter on the player's components or to the static coin
        // total.
        switch (GiftBoxType)  //パワーアップの効果
        {
            case GIFTBOXTYPE.DAMESHOT:
                PlayerGameObject.GetComponent<PlayerShot>().DameBullet += 1;
                break;
            case GIFTBOXTYPE.HEALTH:
                PlayerGameObject.GetComponent<PlayerHealth>().Health += 1;
                break;
            case GIFTBOXTYPE.MULTISHOT:
                PlayerGameObject.GetComponent<PlayerShot>().MultiBullet += 1;
                break;
            case GIFTBOXTYPE.SPEEDSHOT:
                PlayerGameObject.GetComponent<PlayerShot>().BulletSpeed += 1;
                break;
            case GIFTBOXTYPE.COIN:
                GameManager.Coin += 1;
                break;
            default:
                break;
        }

        // When present, SetPlayerBullet applies the changed shot values.
        if(GetComponent<SetPlayerBullet>() != null)
        {
            GetComponent<SetPlayerBullet>().SetBullet();
        }
        
        Destroy(gameObject);  //パワーアップ箱を消去
    }

}
